// Stand-in for the Vosk speech recognizer (its .NET package and models are not to be had here): it
// hands the audio to pocketsphinx_continuous (Debian packages pocketsphinx, pocketsphinx-en-us). A
// model folder is laid out as /usr/share/pocketsphinx/model/en-us: an acoustic model folder, a
// language model *.lm.bin and a dictionary *.dict.
using System;
using System.IO;
using System.Linq;
using System.Speech;
using Newtonsoft.Json.Linq;

namespace Vosk
{
    public static class Vosk
    {
        /// <summary>pocketsphinx's log is kept for the error message of a failed run, whatever the level.</summary>
        public static void SetLogLevel(int level)
        {
        }
    }

    public sealed class Model : IDisposable
    {
        public Model(string modelPath)
        {
            AcousticModel = Directory.GetDirectories(modelPath).FirstOrDefault(d => File.Exists(Path.Combine(d, "mdef")));
            LanguageModel = Directory.GetFiles(modelPath, "*.lm.bin").OrderBy(f => f.Length).FirstOrDefault();
            Dictionary = Directory.GetFiles(modelPath, "*.dict").FirstOrDefault();
            if (AcousticModel == null || LanguageModel == null || Dictionary == null)
                throw new IOException("Failed to create a model from " + modelPath);
        }

        internal string AcousticModel { get; }
        internal string LanguageModel { get; }
        internal string Dictionary { get; }

        /// <summary>pocketsphinx loads the model itself on each run, so nothing is held here.</summary>
        public void Dispose()
        {
        }
    }

    /// <summary>Keeps the 16-bit mono PCM it is given and recognizes it when a result is asked for.</summary>
    public sealed class VoskRecognizer : IDisposable
    {
        private readonly Model _model;
        private readonly float _sampleRate;
        private readonly MemoryStream _audio = new MemoryStream();

        public VoskRecognizer(Model model, float sampleRate)
        {
            _model = model;
            _sampleRate = sampleRate;
        }

        /// <summary>The answer carries the text alone, with no alternatives and no word list.</summary>
        public void SetMaxAlternatives(int maxAlternatives)
        {
        }

        public void SetWords(bool words)
        {
        }

        /// <summary>Never ends an utterance by itself: everything held is recognized by Result or FinalResult.</summary>
        public bool AcceptWaveform(byte[] data, int length)
        {
            _audio.Write(data, 0, length);
            return false;
        }

        public string Result()
        {
            string raw = Path.GetTempFileName();
            try
            {
                File.WriteAllBytes(raw, _audio.ToArray());
                _audio.SetLength(0);
                // One analysis window is 0.025625 s; the FFT must hold it at this sample rate.
                int nfft = 512;
                while (nfft < _sampleRate * 0.025625)
                    nfft *= 2;
                string output = ExternalProgram.Run("pocketsphinx_continuous", "", "-infile", raw,
                    "-samprate", _sampleRate.ToString(System.Globalization.CultureInfo.InvariantCulture), "-nfft", nfft.ToString(),
                    "-hmm", _model.AcousticModel, "-lm", _model.LanguageModel, "-dict", _model.Dictionary);
                string text = string.Join(" ", output.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries));
                return new JObject { ["text"] = text }.ToString();
            }
            finally
            {
                File.Delete(raw);
            }
        }

        public string FinalResult() => Result();

        public void Dispose() => _audio.Dispose();
    }
}
