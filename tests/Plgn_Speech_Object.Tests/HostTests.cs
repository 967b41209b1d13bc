using System;
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Plgn_Speech_Object.Tests
{
    public class HostTests : ScriptFolder
    {
        [Fact]
        public async Task The_plugin_loads_through_MEF_with_its_commands_and_activities()
        {
            string[] lines = (await Program.Run("list")).Split(Environment.NewLine);

            Assert.Equal("Plgn_Speech (Speech)", lines[0]);
            Assert.Equal("commands: speech_to_text_by_audio_file, speech_to_text_by_audio_file_ru, input_speech_to_text, "
                + "input_speech_to_text_ru, synthesize_speech_by_text, synthesize_speech_by_file", lines[1]);
            // Program.Run writes two header lines and then one line per activity, so eight lines
            // leaves six activity lines.
            Assert.Equal(8, lines.Length);
            Assert.Contains("activity SpeechToTextByAudioFileRu: Speech:Speech to text by audio file (Russian) | Speech recognition | Turns", string.Join("\n", lines));
            Assert.Contains("activity SynthesizeSpeechByFile: Speech:Synthesize speech by file | Speech synthesis | Speaks", string.Join("\n", lines));
        }

        [Fact]
        public async Task An_unknown_command_answers_command_not_found()
        {
            Assert.Equal("command not found", await Program.Run("bogus", "path=x"));
        }

        [Fact]
        public async Task InitTest_copies_the_four_samples_into_the_script_folder()
        {
            // InitTest is reached as an ordinary command and answers with an empty string. The
            // copies sit under their bare file names in the current directory, which is where
            // FileInfo looks.
            Assert.Equal("", await Program.Run("InitTest"));

            foreach (var sample in new[] { "hello_world_audio.wav", "python_example_test.wav", "Pud_ability_hook_miss_03_ru.mp3", "synthesize_speech_sample.txt" })
                Assert.True(new FileInfo(sample).Length > 0, sample);
        }

        [Fact]
        public async Task An_activity_missing_a_required_argument_is_refused()
        {
            var error = await Assert.ThrowsAsync<ArgumentException>(() => Program.Run("activity", "SpeechToTextByAudioFile", "Modelsdir=models"));

            Assert.Contains("argument 'Path' was not supplied", error.Message);
        }
    }
}
