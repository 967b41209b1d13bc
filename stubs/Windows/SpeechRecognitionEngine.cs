// Stand-in for System.Speech.Recognition, which works on Windows only. It listens to the stand-in
// microphone (see WaveInEvent.cs: the WAV file that MICROPHONE_WAV names) and waits for the speech
// on it to end; in this plug-in the words themselves come from the Vosk recognizer.
using System.Threading;
using NAudio.Wave;

namespace System.Speech.Recognition
{
    public class Grammar
    {
    }

    public class DictationGrammar : Grammar
    {
    }

    public sealed class RecognitionResult
    {
    }

    public sealed class SpeechRecognitionEngine : IDisposable
    {
        private string _device;

        public void LoadGrammar(Grammar grammar)
        {
        }

        public void SetInputToDefaultAudioDevice()
        {
            _device = DefaultAudioDevice.WavFile();
        }

        /// <summary>
        /// Returns once the device has played its file through and half a second of silence has
        /// followed; it recognizes no phrase.
        /// </summary>
        public RecognitionResult Recognize()
        {
            TimeSpan duration;
            using (var reader = new WaveFileReader(_device))
                duration = reader.TotalTime;
            Thread.Sleep(duration + TimeSpan.FromMilliseconds(500));
            return null;
        }

        public void Dispose()
        {
        }
    }
}
