using System;
using System.IO;
using NAudio.Wave;
using Xunit;

// The script folder is the process's current directory, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Plgn_Speech_Object.Tests
{
    /// <summary>
    /// Runs each test in a fresh script folder holding a models folder laid out as the README says
    /// and goforward.wav, pocketsphinx-testdata's "go forward ten meters" as a 16 kHz WAV.
    /// </summary>
    public abstract class ScriptFolder : IDisposable
    {
        protected const string EnglishModel = "/usr/share/pocketsphinx/model/en-us";
        protected readonly string Folder = Directory.CreateTempSubdirectory("speech").FullName;
        private readonly string _previous = Directory.GetCurrentDirectory();

        protected ScriptFolder()
        {
            Directory.SetCurrentDirectory(Folder);
            Directory.CreateDirectory("models");
            Directory.CreateSymbolicLink("models/vosk-model-en-us-0.22-lgraph", EnglishModel);
            Directory.CreateSymbolicLink("models/vosk-model-small-ru-0.22", EnglishModel);
            using var writer = new WaveFileWriter("goforward.wav", new WaveFormat(16000, 16, 1));
            var speech = File.ReadAllBytes("/usr/share/pocketsphinx/test/data/goforward.raw");
            writer.Write(speech, 0, speech.Length);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(_previous);
            Directory.Delete(Folder, true);
        }
    }
}
