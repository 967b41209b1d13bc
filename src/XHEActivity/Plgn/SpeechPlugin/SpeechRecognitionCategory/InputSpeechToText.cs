/*
 * Workflow activity that returns recognized text by calling Plgn_Speech.input_speech_to_text,
 * which uses the "en-US" culture, with the activity's models-directory argument. Its display
 * attributes and DisplayName come from plugin resources. Execute hands the argument value straight
 * through, without the null-spelling handling or FileTools.GetFullPathFromScriptFolder step that
 * RunCommand applies.
 */
using System.Activities;
using System.ComponentModel;
using System.ComponentModel.Composition;
using XHEPluginsCommon.Attributes;
using Plgn_Speech_Object.Work.Helper;

namespace XHEActivity.Plgn.SpeechPlugin.SpeechRecognitionCategory
{
    [LocalizedPluginDisplayName("plugin_display_name", typeof(InputSpeechToText))]
    [LocalizedCategory("ActivityCategory_SpeechRecognition", typeof(InputSpeechToText))]
    [LocalizedDisplayName("ActivityDisplayName_InputSpeechToText", typeof(InputSpeechToText))]
    [LocalizedDescription("ActivityDescription_InputSpeechToText", typeof(InputSpeechToText))]
    [Export(typeof(Activity))]
    public sealed class InputSpeechToText : CodeActivity<string>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(InputSpeechToText))]
        [LocalizedCategory("Main", typeof(InputSpeechToText))]
        [LocalizedDisplayName("Modelsdir", typeof(InputSpeechToText))]
        [LocalizedDescription("Description_Modelsdir", typeof(InputSpeechToText))]
        public InArgument<string> Modelsdir { get; set; }
        // Constructor
        public InputSpeechToText()
        {
            // Joins the plugin display name and the activity display name with a colon, giving
            // "<plugin name>:<activity name>".
            DisplayName = Plgn_Speech_Object.Properties.Resources.plugin_display_name + ":" + Plgn_Speech_Object.Properties.Resources.ActivityDisplayName_InputSpeechToText;
        }

        protected override string Execute(CodeActivityContext context)
        {
            // Recognition runs synchronously inside Execute, and its string becomes the activity
            // result.
            return Plgn_Speech_Object.Work.Plgn_Speech.input_speech_to_text(Modelsdir.Get(context));
        }
    }
}
