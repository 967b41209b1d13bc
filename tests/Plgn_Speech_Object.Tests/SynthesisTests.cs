/*
 * Runs speech synthesis end to end through Program.Run, which takes a command name plus key=value
 * arguments and returns a string result. Each test checks the returned WAVE path lands in the
 * current directory.
 */
using System.IO;
using System.Threading.Tasks;
using Xunit;

namespace Plgn_Speech_Object.Tests
{
    public class SynthesisTests : ScriptFolder
    {
        private static void AssertWaveInScriptFolder(string path)
        {
            Assert.Equal(Directory.GetCurrentDirectory(), Path.GetDirectoryName(path));
            Assert.Equal(".wav", Path.GetExtension(path));
            // "RIFF" is the four-byte signature that opens a WAVE container, so this checks the
            // content and not just the name.
            Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(path), 0, 4));
        }

        [Fact]
        public async Task Text_is_spoken_into_a_new_wave_file_that_grows_with_the_text()
        {
            string shortSpeech = await Program.Run("synthesize_speech_by_text", "text=hello world");
            string longSpeech = await Program.Run("synthesize_speech_by_text", "text=hello world, and a much longer sentence after it");

            AssertWaveInScriptFolder(shortSpeech);
            AssertWaveInScriptFolder(longSpeech);
            // The second text is several times longer, so its audio must be more than double the
            // size, not merely larger.
            Assert.True(new FileInfo(longSpeech).Length > 2 * new FileInfo(shortSpeech).Length);
        }

        [Fact]
        public async Task A_text_file_is_spoken_through_its_activity()
        {
            File.WriteAllText("speech.txt", "go forward ten meters");

            string speech = await Program.Run("activity", "SynthesizeSpeechByFile", "Path=speech.txt");

            AssertWaveInScriptFolder(speech);
            // Feeding the audio back into recognition checks it holds speech; a "null" result
            // means nothing was transcribed.
            Assert.NotEqual("null", await Program.Run("speech_to_text_by_audio_file", "path=" + speech, "modelsDir=models"));
        }

        [Fact]
        public async Task A_missing_text_file_fails_before_any_synthesis()
        {
            var error = await Assert.ThrowsAnyAsync<System.Exception>(() => Program.Run("synthesize_speech_by_file", "path=missing.txt"));

            // GetBaseException unwraps any wrapping added on the way out, reaching the original
            // error.
            Assert.IsType<FileNotFoundException>(error.GetBaseException());
            Assert.Contains("missing.txt", error.GetBaseException().Message);
            // No speech_* file means nothing was written before the failure.
            Assert.Empty(Directory.GetFiles(".", "speech_*"));
        }
    }
}
