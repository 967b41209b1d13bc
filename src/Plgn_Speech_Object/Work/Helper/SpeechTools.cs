using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Speech.Recognition;
using System.Speech.Synthesis;
using System.Threading.Tasks;
using NAudio.Wave;
using Newtonsoft.Json.Linq;
using Vosk;
using XHEPluginsCommon.Tools;

namespace Plgn_Speech_Object.Work.Helper
{
    internal static class SpeechTools
    {
        public const string STANDARD_SPEECH_MODELS_DIR = "Plugins\\Plgn\\Plgn_Speech_Object\\";

        /// <summary>
        /// Returns null, after logging, when the audio file or models directory is missing;
        /// otherwise the recognized text, words joined by single spaces.
        /// </summary>
        public static string SpeechToTextByAudioFile(string path, string lang, string modelsDir = null)
        {
            if (!File.Exists(path))
            {
                LoggerHelper.LogError("file not exists " + path);
                return null;
            }

            if (!Directory.Exists(modelsDir))
            {
                LoggerHelper.LogError("dir not exists " + modelsDir);
                return null;
            }

            var p = Path.GetTempFileName();
            try
            {
                using (var audio = new AudioFileReader(path))
                {
                    // The recognizer takes mono. Audio below 16000 Hz is upsampled to SAMPLE_RATE;
                    // higher rates are written as 16-bit WAV at their own rate, and the recognizer
                    // is then built with that file's own rate.
                    if (audio.WaveFormat.SampleRate < SAMPLE_RATE)
                    {
                        var clone = new WaveFormat(SAMPLE_RATE, 1);
                        using (var rs = new MediaFoundationResampler(audio, clone))
                        {
                            WaveFileWriter.CreateWaveFile(p, rs);
                        }
                    }
                    else
                    {
                        WaveFileWriter.CreateWaveFile16(p, audio.WaveFormat.Channels == 2 ? audio.ToMono() : audio);
                    }
                }

                string res;
                using (var audio = new WaveFileReader(p))
                {
                    var sample_rate = audio.WaveFormat.SampleRate;
                    using (var rs = WaveFormatConversionStream.CreatePcmStream(audio))
                    {
                        res = SpeechToTextByAudioFile(rs, modelsDir, lang, sample_rate);
                    }
                }
                return res;
            }
            finally
            {
                // Deleted whether or not a reader, writer or the recognizer above throws.
                File.Delete(p);
            }
        }

        /// <summary>
        /// Any lang other than "en-US" selects the Russian model. The stream is disposed here, so
        /// callers must not reuse it.
        /// </summary>
        public static string SpeechToTextByAudioFile(Stream stream, string modelsDir, string lang, float sample_rate)
        {
            var model = lang == "en-US" ? "vosk-model-en-us-0.22-lgraph" : "vosk-model-small-ru-0.22";
            model = Path.Combine(modelsDir, model);
            if (!Directory.Exists(model))
            {
                LoggerHelper.LogError("Directory not exists " + model);
                return null;
            }

            using var _model = new Model(model);
            Vosk.Vosk.SetLogLevel(0);
            using var rec = new VoskRecognizer(_model, sample_rate);

            rec.SetMaxAlternatives(0);
            rec.SetWords(true);

            List<string> list = new List<string>();
            using (var tmp = stream)
            {
                var buffer = new byte[4096];
                int bytesRead;
                while ((bytesRead = tmp.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // AcceptWaveform returns true when an utterance ends; its text is collected
                    // and the recognizer continues with the next one.
                    if (rec.AcceptWaveform(buffer, bytesRead))
                    {
                        dynamic j = JObject.Parse(rec.Result());
                        string x = ((string)j.text).Trim();
                        list.Add(x);
                    }
                }
            }

            // FinalResult flushes the trailing utterance that no Read ended; empty results are
            // dropped by the join below.
            dynamic finalA = JObject.Parse(rec.FinalResult());
            string finalB = ((string)finalA.text).Trim();
            list.Add(finalB);
            string res = string.Join(" ", list.Where(x => !string.IsNullOrWhiteSpace(x)));
            return res;
        }

        /// <summary>
        /// Recording runs until the dictation engine's Recognize returns; the microphone bytes
        /// captured meanwhile, mono at 16000 Hz, are then passed to the Vosk recognizer.
        /// </summary>
        public static string InputSpeechToTextHandler(string lang, string modelsDir)
        {
            using (var audioSource = new NAudio.Wave.WaveInEvent())
            {
                audioSource.WaveFormat = new WaveFormat(SAMPLE_RATE, 1);
                bool exit = false;
                var bytesList = new List<byte>();
                audioSource.DataAvailable += (sender, args) =>
                {
                    // The flag is checked only when a new buffer arrives, so recording stops on
                    // the first callback after Recognize returns.
                    if (exit)
                    {
                        audioSource.StopRecording();
                        return;
                    }
                    var n = args.BytesRecorded;
                    var buffer = args.Buffer;
                    lock (bytesList)
                        bytesList.AddRange(buffer.Take(n));
                };
                using (var recognizer = new SpeechRecognitionEngine())
                {
                    recognizer.LoadGrammar(new DictationGrammar());
                    recognizer.SetInputToDefaultAudioDevice();
                    audioSource.StartRecording();
                    recognizer.Recognize();
                    exit = true;
                    byte[] bytes;
                    lock (bytesList)
                        bytes = bytesList.ToArray();
                    string res = SpeechToTextByAudioFile(new MemoryStream(bytes), modelsDir, lang,
                        SAMPLE_RATE);
                    return res;
                }
            }
        }

        public const int SAMPLE_RATE = 16000;


        public static async Task<string> SynthesizeSpeechByText(string text)
        {
            var synth = new SpeechSynthesizer();
            try
            {
                var fileA = await XHE.XHEPlugins.GetTestFilePathFromScriptFolderAsync();
                if (fileA == null)
                    return null;

                synth.SetOutputToWaveFile(fileA);
                synth.Speak(text);
                synth.Dispose();
                // The synthesized audio is written to the returned path and then renamed with a
                // .wav extension; the new name is returned.
                var fileB = Path.ChangeExtension(fileA, ".wav");
                File.Move(fileA, fileB);
                return fileB;
            }
            finally
            {
                synth?.Dispose();
            }
        }
    }
}
