/*
 * Workflow activity that recognizes speech in an audio file through
 * Plgn_Speech.speech_to_text_by_audio_file, which passes "en-US". It takes a required audio path
 * and a models directory that is not marked required, and returns the recognized text. Both values
 * go through exactly as the workflow supplies them: unlike RunCommand, there is no null-spelling
 * mapping and no FileTools.GetFullPathFromScriptFolder step, so the path must already be usable as
 * given.
 */
using System.Activities;
using System.ComponentModel;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;
using Plgn_Speech_Object.Work.Helper;

namespace XHEActivity.Plgn.SpeechPlugin.SpeechRecognitionCategory
{
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SpeechToTextByAudioFile))]
    [LocalizedCategory("ActivityCategory_SpeechRecognition", typeof(SpeechToTextByAudioFile))]
    [LocalizedDisplayName("ActivityDisplayName_SpeechToTextByAudioFile", typeof(SpeechToTextByAudioFile))]
    [LocalizedDescription("ActivityDescription_SpeechToTextByAudioFile", typeof(SpeechToTextByAudioFile))]
    [Export(typeof(Activity))]
    public sealed class SpeechToTextByAudioFile : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(SpeechToTextByAudioFile))]
        [LocalizedCategory("Main", typeof(SpeechToTextByAudioFile))]
        [LocalizedDisplayName("Path", typeof(SpeechToTextByAudioFile))]
        [LocalizedDescription("Description_Path", typeof(SpeechToTextByAudioFile))]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(SpeechToTextByAudioFile))]
        [LocalizedCategory("Main", typeof(SpeechToTextByAudioFile))]
        [LocalizedDisplayName("Modelsdir", typeof(SpeechToTextByAudioFile))]
        [LocalizedDescription("Description_Modelsdir", typeof(SpeechToTextByAudioFile))]
        public InArgument<string> Modelsdir { get; set; }
        // Constructor
        public SpeechToTextByAudioFile()
        {
            // Joins the plugin display name and the activity display name with a colon.
            DisplayName = Plgn_Speech_Object.Properties.Resources.plugin_display_name + ":" + Plgn_Speech_Object.Properties.Resources.ActivityDisplayName_SpeechToTextByAudioFile;
        }

        protected override string Execute(CodeActivityContext context)
        {
            // Reads both arguments from the context and calls recognition synchronously; its
            // string is the activity result.
            return Plgn_Speech_Object.Work.Plgn_Speech.speech_to_text_by_audio_file(Path.Get(context), Modelsdir.Get(context));
        }
    }
}
