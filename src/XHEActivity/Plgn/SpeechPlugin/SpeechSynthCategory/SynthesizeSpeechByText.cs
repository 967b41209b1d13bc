/*
 * Workflow activity that synthesizes speech from a required text argument through
 * Plgn_Speech.synthesize_speech_by_text. Because it derives from CodeActivity<Task<string>>,
 * Execute returns the started task rather than its string, and the consumer has to await that
 * task. The text is passed as bound, without the convert_from_string step RunCommand applies.
 */
using System.Activities;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using Plgn_Speech_Object.Work.Helper;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.SpeechPlugin.SpeechSynthCategory
{
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SynthesizeSpeechByText))]
    [LocalizedCategory("ActivityCategory_SpeechSynth", typeof(SynthesizeSpeechByText))]
    [LocalizedDisplayName("ActivityDisplayName_SynthesizeSpeechByText", typeof(SynthesizeSpeechByText))]
    [LocalizedDescription("ActivityDescription_SynthesizeSpeechByText", typeof(SynthesizeSpeechByText))]
    [Export(typeof(Activity))]
    public sealed class SynthesizeSpeechByText : CodeActivity<Task<string>>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(SynthesizeSpeechByText))]
        [LocalizedCategory("Main", typeof(SynthesizeSpeechByText))]
        [LocalizedDisplayName("Text", typeof(SynthesizeSpeechByText))]
        [LocalizedDescription("Description_Text", typeof(SynthesizeSpeechByText))]
        [RequiredArgument]
        public InArgument<string> Text { get; set; }
        // Constructor
        public SynthesizeSpeechByText()
        {
            // Joins the plugin display name and the activity display name with a colon.
            DisplayName = Plgn_Speech_Object.Properties.Resources.plugin_display_name + ":" + Plgn_Speech_Object.Properties.Resources.ActivityDisplayName_SynthesizeSpeechByText;
        }

        protected override Task<string> Execute(CodeActivityContext context)
        {
            // Returns the task immediately, so synthesis may still be running when Execute
            // returns.
            return Plgn_Speech_Object.Work.Plgn_Speech.synthesize_speech_by_text(Text.Get(context));
        }
    }
}
