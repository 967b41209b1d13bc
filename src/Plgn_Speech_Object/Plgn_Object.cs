/*
 * Exposes speech recognition and synthesis to the plugin host by mapping a command name plus a
 * string argument collection onto static methods of Plgn_Speech, which hand a culture string and
 * paths on to SpeechTools. RunCommand picks the branch, and each branch runs through
 * RunInBackground so the work happens on a thread-pool task. GetFilePathArgument turns raw path
 * arguments into full paths using the FilePath attribute declared on the matching Plgn_Speech
 * parameter. Because that lookup uses reflection, the command and argument names used in
 * RunCommand have to equal Plgn_Speech method and parameter names exactly.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.Composition;
using System.Reflection;
using XHEPluginsCommon;
using XHEPluginsCommon.ForTests;
using XHEPluginsCommon.Attributes;
using XHE.Plugin;
using XHE.Plugin.Tools;
using Plgn_Speech_Object.Work;
using Plgn_Speech_Object.Work.Helper;

namespace Plgn_Speech_Object
{
    [Plugin]
    [Export(typeof(PluginBase))]
    public sealed class Plgn_Speech_Object : PluginBase
    {
        /// <summary>
        /// Four sample files under the Properties folder, three audio (.wav, .mp3) and one .txt,
        /// handed to the base constructor as test content.
        /// </summary>
        private static readonly TestContentItem[] _testContentItems = new TestContentItem[]
        {
            TestContentItemFactory.CreateManualItem(Path.Combine("Properties", "hello_world_audio.wav")),
            TestContentItemFactory.CreateManualItem(Path.Combine("Properties", "python_example_test.wav")),
            TestContentItemFactory.CreateManualItem(Path.Combine("Properties", "Pud_ability_hook_miss_03_ru.mp3")),
            TestContentItemFactory.CreateManualItem(Path.Combine("Properties", "synthesize_speech_sample.txt"))
        };

        /// <summary>
        /// Each listed name has a matching case in RunCommand; "InitTest" is handled there too but
        /// is not listed here.
        /// </summary>
        public override ICollection<PluginCommandInfo> Commands { get; } = new PluginCommandInfo[]
        {
            new PluginCommandInfo("speech_to_text_by_audio_file"),
            new PluginCommandInfo("speech_to_text_by_audio_file_ru"),
            new PluginCommandInfo("input_speech_to_text"),
            new PluginCommandInfo("input_speech_to_text_ru"),
            new PluginCommandInfo("synthesize_speech_by_text"),
            new PluginCommandInfo("synthesize_speech_by_file")
        };

        // Constructor
        public Plgn_Speech_Object() : base(Properties.Resources.ResourceManager, _testContentItems)
        {
        }

        /// <summary>
        /// The language argument is ignored, so every language gets the same name.
        /// </summary>
        public override string GetFullName(string language)
        {
            return "Plgn_Speech";
        }

        public override int PluginContentFlags
        {
            get { return 9; }
        }

        /// <summary>
        /// Both inputs are checked first, so a null command or null args throws
        /// ArgumentNullException instead of reaching the default branch; an unknown command name
        /// returns the text "command not found" rather than throwing.
        /// </summary>
        public override async Task<string> RunCommand(string command, NameValueCollection args)
        {
            if (command == null)
                throw new ArgumentNullException("command");
            if (args == null)
                throw new ArgumentNullException("args");

            switch (command)
            {
                // Awaits the base class test setup directly, outside RunInBackground, so the empty
                // result is not passed through the string converter.
                case "InitTest":
                    await InitTest();
                    return "";
                case "speech_to_text_by_audio_file":
                    return await RunInBackground(async () =>
                    {
                        // "path" and "modelsDir" must equal the parameter names of
                        // speech_to_text_by_audio_file, because GetFilePathArgument finds the
                        // FilePath attribute by parameter name.
                        string path = await GetFilePathArgument(args, "path", "speech_to_text_by_audio_file");
                        string modelsDir = await GetFilePathArgument(args, "modelsDir", "speech_to_text_by_audio_file");
                        return Plgn_Speech.speech_to_text_by_audio_file(path, modelsDir);
                    });
                case "speech_to_text_by_audio_file_ru":
                    return await RunInBackground(async () =>
                    {
                        string path = await GetFilePathArgument(args, "path", "speech_to_text_by_audio_file_ru");
                        string modelsDir = await GetFilePathArgument(args, "modelsDir", "speech_to_text_by_audio_file_ru");
                        return Plgn_Speech.speech_to_text_by_audio_file_ru(path, modelsDir);
                    });
                case "input_speech_to_text":
                    return await RunInBackground(async () =>
                    {
                        // Only the models directory is resolved; an argument such as "None"
                        // reaches the resolver as null.
                        string modelsDir = await GetFilePathArgument(args, "modelsDir", "input_speech_to_text");
                        return Plgn_Speech.input_speech_to_text(modelsDir);
                    });
                case "input_speech_to_text_ru":
                    return await RunInBackground(async () =>
                    {
                        string modelsDir = await GetFilePathArgument(args, "modelsDir", "input_speech_to_text_ru");
                        return Plgn_Speech.input_speech_to_text_ru(modelsDir);
                    });
                case "synthesize_speech_by_text":
                    return await RunInBackground(async () =>
                    {
                        // The text argument is content, not a path, so it goes straight through
                        // convert_from_string with no null-spelling check or path resolution.
                        return await Plgn_Speech.synthesize_speech_by_text(StringObjectConverter.convert_from_string<string>(args["text"]));
                    });
                case "synthesize_speech_by_file":
                    return await RunInBackground(async () =>
                    {
                        string path = await GetFilePathArgument(args, "path", "synthesize_speech_by_file");
                        // The resolved path must point at a readable file, since
                        // synthesize_speech_by_file reads its whole text before synthesizing.
                        return await Plgn_Speech.synthesize_speech_by_file(path);
                    });
                default:
                    return "command not found";
            }
        }

        /// <summary>
        /// Task.Run with a Func&lt;Task&lt;string&gt;&gt; returns a task that finishes only when
        /// the inner async work finishes, so the continuation sees the final string. Reading
        /// x.Result inside ContinueWith means a faulted or cancelled inner task makes the returned
        /// task fault with an AggregateException instead of producing a string. On success the
        /// string goes through convert_to_string before RunCommand returns it.
        /// </summary>
        private static Task<string> RunInBackground(Func<Task<string>> action)
        {
            return Task.Run(action).ContinueWith(x => StringObjectConverter.convert_to_string<string>(x.Result));
        }

        /// <summary>
        /// Matches four exact spellings, case-sensitively: "Null" or "none" count as real values. A
        /// missing key gives null from the collection, which fails every comparison but is passed
        /// on as null anyway.
        /// </summary>
        private static bool IsNullArgument(string value)
        {
            return value == "null" || value == "null!" || value == "NULL" || value == "None";
        }

        /// <summary>
        /// Reads the raw value, maps the null spellings to null, then finds the Plgn_Speech method
        /// called methodName, takes its parameter whose name equals name, and reads that
        /// parameter's FilePathAttribute (null if it has none).
        /// FileTools.GetFullPathFromScriptFolder receives the value, the plugin's _Connector and
        /// that attribute, and its answer is converted back with convert_from_string. Example: name
        /// "modelsDir" with "input_speech_to_text" picks up the attribute built from
        /// SpeechTools.STANDARD_SPEECH_MODELS_DIR, while "path" picks up a FilePath attribute with
        /// no arguments.
        /// </summary>
        private static async Task<string> GetFilePathArgument(NameValueCollection args, string name, string methodName)
        {
            string value = args[name];
            bool isNull = IsNullArgument(value);
            // GetMethod returns null for an unknown method name and First throws
            // InvalidOperationException when no parameter matches, so a misspelled name fails here
            // with an exception.
            FilePathAttribute attribute = typeof(Plgn_Speech).GetMethod(methodName).GetParameters().First(x => x.Name.Equals(name)).GetCustomAttribute<FilePathAttribute>();
            string fullPath = await FileTools.GetFullPathFromScriptFolder(isNull ? null : value, _Connector, attribute);
            return StringObjectConverter.convert_from_string<string>(fullPath);
        }
    }
}

namespace Plgn_Speech_Object.Work
{
    /// <summary>
    /// Static entry points called both by the host commands above and by the workflow activities;
    /// each recognition method differs from its pair only in the culture string it passes.
    /// </summary>
    [WorkClass()]
    public sealed class Plgn_Speech
    {
        /// <summary>
        /// Passes "en-US" as the culture; modelsDir is null when the caller omits it.
        /// </summary>
        [CodeGeneration("SpeechRecognition", "Translate speech to text by audio file path", "", false, false)]
        public static string speech_to_text_by_audio_file([FilePath()] string path, [FilePath(SpeechTools.STANDARD_SPEECH_MODELS_DIR)] string modelsDir = null)
        {
            return SpeechTools.SpeechToTextByAudioFile(path, "en-US", modelsDir);

        }

        /// <summary>
        /// Same call as the English version, but with "ru-RU"; its CodeGeneration description text
        /// is identical to the English one.
        /// </summary>
        [CodeGeneration("SpeechRecognition", "Translate speech to text by audio file path", "", false, false)]
        public static string speech_to_text_by_audio_file_ru([FilePath()] string path, [FilePath(SpeechTools.STANDARD_SPEECH_MODELS_DIR)] string modelsDir = null)
        {
            return SpeechTools.SpeechToTextByAudioFile(path, "ru-RU", modelsDir);
        }

        /// <summary>
        /// Takes no audio path, only the models directory, and passes "en-US" to the input handler.
        /// </summary>
        [CodeGeneration("SpeechRecognition", "Translate input speech to text", "", false, false)]
        public static string input_speech_to_text([FilePath(SpeechTools.STANDARD_SPEECH_MODELS_DIR)] string modelsDir = null)
        {
            return SpeechTools.InputSpeechToTextHandler("en-US", modelsDir);
        }

        /// <summary>
        /// Russian counterpart of input_speech_to_text, passing "ru-RU".
        /// </summary>
        [CodeGeneration("SpeechRecognition", "Translate input speech to text", "", false, false)]
        public static string input_speech_to_text_ru([FilePath(SpeechTools.STANDARD_SPEECH_MODELS_DIR)] string modelsDir = null)
        {
            return SpeechTools.InputSpeechToTextHandler("ru-RU", modelsDir);
        }

        [CodeGeneration("SpeechSynth", "Synthesize speech by text", "", false, false)]
        public async static Task<string> synthesize_speech_by_text(string text)
        {
            return await SpeechTools.SynthesizeSpeechByText(text);
        }

        /// <summary>
        /// File.ReadAllText loads the whole file, so the file's contents, not its path, are
        /// synthesized; inside this async method a missing file surfaces as a faulted task rather
        /// than a direct throw.
        /// </summary>
        [CodeGeneration("SpeechSynth", "Synthesize speech by text file path", "", false, false)]
        public async static Task<string> synthesize_speech_by_file([FilePath()] string path)
        {
            return await SpeechTools.SynthesizeSpeechByText(File.ReadAllText(path));
        }
    }
}
