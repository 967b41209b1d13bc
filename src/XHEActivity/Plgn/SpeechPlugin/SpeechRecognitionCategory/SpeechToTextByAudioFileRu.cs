/*
 * Workflow activity that recognizes speech in an audio file through
 * Plgn_Speech.speech_to_text_by_audio_file_ru, which passes "ru-RU", and returns the text. The
 * audio path is a required argument and the models directory is not. Execute passes both values
 * exactly as bound, without the null-spelling mapping or FileTools.GetFullPathFromScriptFolder
 * step used by RunCommand, so the path has to be usable as given.
 */
using System.Activities;
using System.ComponentModel;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;
using Plgn_Speech_Object.Work.Helper;

namespace XHEActivity.Plgn.SpeechPlugin.SpeechRecognitionCategory
{
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SpeechToTextByAudioFileRu))]
    [LocalizedCategory("ActivityCategory_SpeechRecognition", typeof(SpeechToTextByAudioFileRu))]
    [LocalizedDisplayName("ActivityDisplayName_SpeechToTextByAudioFileRu", typeof(SpeechToTextByAudioFileRu))]
    [LocalizedDescription("ActivityDescription_SpeechToTextByAudioFileRu", typeof(SpeechToTextByAudioFileRu))]
    [Export(typeof(Activity))]
    public sealed class SpeechToTextByAudioFileRu : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(SpeechToTextByAudioFileRu))]
        [LocalizedCategory("Main", typeof(SpeechToTextByAudioFileRu))]
        [LocalizedDisplayName("Path", typeof(SpeechToTextByAudioFileRu))]
        [LocalizedDescription("Description_Path", typeof(SpeechToTextByAudioFileRu))]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }

        [LocalizedPluginDisplayName("plugin_display_name", typeof(SpeechToTextByAudioFileRu))]
        [LocalizedCategory("Main", typeof(SpeechToTextByAudioFileRu))]
        [LocalizedDisplayName("Modelsdir", typeof(SpeechToTextByAudioFileRu))]
        [LocalizedDescription("Description_Modelsdir", typeof(SpeechToTextByAudioFileRu))]
        public InArgument<string> Modelsdir { get; set; }
        // Constructor
        public SpeechToTextByAudioFileRu()
        {
            // Joins the plugin display name and the activity display name with a colon.
            DisplayName = Plgn_Speech_Object.Properties.Resources.plugin_display_name + ":" + Plgn_Speech_Object.Properties.Resources.ActivityDisplayName_SpeechToTextByAudioFileRu;
        }

        protected override string Execute(CodeActivityContext context)
        {
            // Reads both arguments and runs recognition synchronously; the result string is the
            // activity output.
            return Plgn_Speech_Object.Work.Plgn_Speech.speech_to_text_by_audio_file_ru(Path.Get(context), Modelsdir.Get(context));
        }
    }
}
