/*
 * Checks recognition of audio files through plug-in commands and activities: stereo and resampled
 * input, an MP3 from the test samples, failing inputs and the default models folder. Every model
 * folder here points at the English pocketsphinx model, so the Russian cases check only that some
 * text comes back.
 */
using System.IO;
using System.Threading.Tasks;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using Xunit;

namespace Plgn_Speech_Object.Tests
{
    public class RecognitionTests : ScriptFolder
    {
        [Fact]
        public async Task English_speech_in_a_wave_file_becomes_text()
        {
            Assert.Equal("go forward ten meters", await Program.Run("speech_to_text_by_audio_file", "path=goforward.wav", "modelsDir=models"));
        }

        [Fact]
        public async Task Stereo_audio_is_mixed_down_to_mono_at_any_rate()
        {
            using (var mono = new WaveFileReader("goforward.wav"))
                WaveFileWriter.CreateWaveFile16("stereo.wav", mono.ToSampleProvider().ToStereo());
            // The second copy is both stereo and at 8 kHz, so it needs mixing down and resampling
            // at once, and only the word forward is required of it.
            using (var mono = new WaveFileReader("goforward.wav"))
                WaveFileWriter.CreateWaveFile16("stereo8k.wav", new WdlResamplingSampleProvider(mono.ToSampleProvider().ToStereo(), 8000));

            Assert.Equal("go forward ten meters", await Program.Run("speech_to_text_by_audio_file", "path=stereo.wav", "modelsDir=models"));
            Assert.Contains("forward", await Program.Run("speech_to_text_by_audio_file", "path=stereo8k.wav", "modelsDir=models"));
        }

        [Fact]
        public async Task Russian_speech_in_an_mp3_file_becomes_text_through_its_activity()
        {
            // The MP3 exists only after InitTest has copied the samples into the script folder.
            await Program.Run("InitTest");

            string text = await Program.Run("activity", "SpeechToTextByAudioFileRu", "Path=Pud_ability_hook_miss_03_ru.mp3", "Modelsdir=models");

            Assert.NotEqual("null", text);
            Assert.NotEqual("", text.Trim());
        }

        [Fact]
        public async Task Audio_below_16_kHz_is_upsampled_and_recognized()
        {
            await Program.Run("InitTest");

            string text = await Program.Run("speech_to_text_by_audio_file", "path=python_example_test.wav", "modelsDir=models");

            Assert.NotEqual("null", text);
            Assert.NotEqual("", text.Trim());
        }

        [Fact]
        public async Task A_missing_file_models_folder_or_model_gives_null()
        {
            // A models folder that exists but holds no model folder.
            Directory.CreateDirectory("empty");

            // Each failure comes back as the four-letter text null, not as a null string.
            Assert.Equal("null", await Program.Run("speech_to_text_by_audio_file", "path=missing.wav", "modelsDir=models"));
            Assert.Equal("null", await Program.Run("speech_to_text_by_audio_file", "path=goforward.wav", "modelsDir=missing"));
            Assert.Equal("null", await Program.Run("speech_to_text_by_audio_file_ru", "path=goforward.wav", "modelsDir=empty"));
            Assert.Equal("null", await Program.Run("speech_to_text_by_audio_file", "path=goforward.wav", "modelsDir=null"));
        }

        [Fact]
        public async Task A_models_folder_left_out_falls_back_to_the_default_folder()
        {
            Directory.CreateDirectory("Plugins/Plgn/Plgn_Speech_Object");
            // The default folder lies under Plugins/Plgn/Plgn_Speech_Object, relative to the
            // script folder. The link gives it the English model under the folder name that the
            // plug-in looks for.
            Directory.CreateSymbolicLink("Plugins/Plgn/Plgn_Speech_Object/vosk-model-en-us-0.22-lgraph", EnglishModel);

            Assert.Equal("go forward ten meters", await Program.Run("speech_to_text_by_audio_file", "path=goforward.wav"));
            // The text None counts the same as leaving modelsDir out.
            Assert.Equal("go forward ten meters", await Program.Run("speech_to_text_by_audio_file", "path=goforward.wav", "modelsDir=None"));
        }
    }
}
