/*
 * Workflow activity that returns recognized text by calling Plgn_Speech.input_speech_to_text_ru,
 * which uses the "ru-RU" culture, with the activity's models-directory argument. Its labels come
 * from plugin resources. Execute passes the value as read from the context, skipping the
 * null-spelling and script-folder path handling that RunCommand performs.
 */
using System.Activities;
using System.ComponentModel;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;
using Plgn_Speech_Object.Work.Helper;

namespace XHEActivity.Plgn.SpeechPlugin.SpeechRecognitionCategory
{
    [LocalizedPluginDisplayName("plugin_display_name", typeof(InputSpeechToTextRu))]
    [LocalizedCategory("ActivityCategory_SpeechRecognition", typeof(InputSpeechToTextRu))]
    [LocalizedDisplayName("ActivityDisplayName_InputSpeechToTextRu", typeof(InputSpeechToTextRu))]
    [LocalizedDescription("ActivityDescription_InputSpeechToTextRu", typeof(InputSpeechToTextRu))]
    [Export(typeof(Activity))]
    public sealed class InputSpeechToTextRu : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(InputSpeechToTextRu))]
        [LocalizedCategory("Main", typeof(InputSpeechToTextRu))]
        [LocalizedDisplayName("Modelsdir", typeof(InputSpeechToTextRu))]
        [LocalizedDescription("Description_Modelsdir", typeof(InputSpeechToTextRu))]
        public InArgument<string> Modelsdir { get; set; }
        // Constructor
        public InputSpeechToTextRu()
        {
            // Joins the plugin display name and this activity's display name with a colon.
            DisplayName = Plgn_Speech_Object.Properties.Resources.plugin_display_name + ":" + Plgn_Speech_Object.Properties.Resources.ActivityDisplayName_InputSpeechToTextRu;
        }

        protected override string Execute(CodeActivityContext context)
        {
            // Runs synchronously, and the recognized string becomes the activity result.
            return Plgn_Speech_Object.Work.Plgn_Speech.input_speech_to_text_ru(Modelsdir.Get(context));
        }
    }
}
