using System;
using System.Threading.Tasks;
using Xunit;

namespace Plgn_Speech_Object.Tests
{
    public class MicrophoneTests : ScriptFolder
    {
        [Fact]
        public async Task English_speech_from_the_microphone_becomes_text()
        {
            // A relative name resolves against the current directory, which is the script folder
            // that ScriptFolder made.
            Environment.SetEnvironmentVariable("MICROPHONE_WAV", "goforward.wav");

            Assert.Equal("go forward ten meters", await Program.Run("input_speech_to_text", "modelsDir=models"));
        }

        [Fact]
        public async Task Russian_speech_from_the_microphone_becomes_text_through_its_activity()
        {
            Environment.SetEnvironmentVariable("MICROPHONE_WAV", "goforward.wav");

            // The Russian activity gives English words because ScriptFolder links both model
            // folders to the same English model.
            Assert.Equal("go forward ten meters", await Program.Run("activity", "InputSpeechToTextRu", "Modelsdir=models"));
        }

        [Fact]
        public async Task Without_a_microphone_the_job_fails_saying_so()
        {
            Environment.SetEnvironmentVariable("MICROPHONE_WAV", null);

            var error = await Assert.ThrowsAnyAsync<Exception>(() => Program.Run("input_speech_to_text", "modelsDir=models"));

            Assert.Contains("no audio input device", error.GetBaseException().Message);
        }
    }
}
