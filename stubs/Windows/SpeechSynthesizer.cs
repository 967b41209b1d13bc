// Stand-in for System.Speech.Synthesis.SpeechSynthesizer, which works on Windows only: it hands the
// text to espeak-ng (Debian package espeak-ng), which speaks it into a WAV file.
namespace System.Speech.Synthesis
{
    public sealed class SpeechSynthesizer : IDisposable
    {
        private string _waveFile;

        public void SetOutputToWaveFile(string path)
        {
            _waveFile = path;
        }

        public void Speak(string textToSpeak)
        {
            ExternalProgram.Run("espeak-ng", textToSpeak, "--stdin", "-w", _waveFile);
        }

        public void Dispose()
        {
        }
    }
}
