/*
 * Workflow activity that synthesizes speech from the text of a file through
 * Plgn_Speech.synthesize_speech_by_file. Its result type is Task<string>, so Execute returns the
 * pending task without awaiting it, and whoever reads the result must await that task to get the
 * string. The path is passed as bound, without the script-folder resolution RunCommand uses.
 */
using System.Activities;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using Plgn_Speech_Object.Work.Helper;
using XHEPluginsCommon.Attributes;

namespace XHEActivity.Plgn.SpeechPlugin.SpeechSynthCategory
{
    [LocalizedPluginDisplayName("plugin_display_name", typeof(SynthesizeSpeechByFile))]
    [LocalizedCategory("ActivityCategory_SpeechSynth", typeof(SynthesizeSpeechByFile))]
    [LocalizedDisplayName("ActivityDisplayName_SynthesizeSpeechByFile", typeof(SynthesizeSpeechByFile))]
    [LocalizedDescription("ActivityDescription_SynthesizeSpeechByFile", typeof(SynthesizeSpeechByFile))]
    [Export(typeof(Activity))]
    public sealed class SynthesizeSpeechByFile : CodeActivity<Task<string>>
    {
        [LocalizedPluginDisplayName("plugin_display_name", typeof(SynthesizeSpeechByFile))]
        [LocalizedCategory("Main", typeof(SynthesizeSpeechByFile))]
        [LocalizedDisplayName("Path", typeof(SynthesizeSpeechByFile))]
        [LocalizedDescription("Description_Path", typeof(SynthesizeSpeechByFile))]
        [RequiredArgument]
        public InArgument<string> Path { get; set; }
        // Constructor
        public SynthesizeSpeechByFile()
        {
            // Joins the plugin display name and the activity display name with a colon.
            DisplayName = Plgn_Speech_Object.Properties.Resources.plugin_display_name + ":" + Plgn_Speech_Object.Properties.Resources.ActivityDisplayName_SynthesizeSpeechByFile;
        }

        protected override Task<string> Execute(CodeActivityContext context)
        {
            // Starts the async method and returns its task as the activity result.
            return Plgn_Speech_Object.Work.Plgn_Speech.synthesize_speech_by_file(Path.Get(context));
        }
    }
}
