/*
 * Turns speech into text with offline Vosk models, and text into a WAV file. For a file, the path
 * overload rewrites the audio as a temporary 16-bit WAV and hands a PCM stream to the stream
 * overload. The stream overload picks a model by language, feeds the audio in 4096-byte chunks and
 * joins the recognised segments. For the microphone, NAudio records 16 kHz mono into a shared byte
 * list while a System.Speech recognizer waits for one utterance to end; the bytes then go to the
 * same stream overload.
 */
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
        /// Logs and returns null if the audio file or the models directory is missing.
        /// Directory.Exists is false for a null modelsDir, so the default argument also ends here.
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

            // GetTempFileName creates an empty file, which the WAV writers below overwrite.
            var tempPath = Path.GetTempFileName();
            try
            {
                using (var audio = new AudioFileReader(path))
                {
                    // The recognizer takes mono. Audio below 16000 Hz is upsampled to SAMPLE_RATE;
                    // higher rates are written as 16-bit WAV at their own rate, and the recognizer
                    // is then built with that file's own rate.
                    if (audio.WaveFormat.SampleRate < SAMPLE_RATE)
                    {
                        var monoFormat = new WaveFormat(SAMPLE_RATE, 1);
                        using (var resampler = new MediaFoundationResampler(audio, monoFormat))
                        {
                            WaveFileWriter.CreateWaveFile(tempPath, resampler);
                        }
                    }
                    else
                    {
                        // Only two-channel input is mixed down here. For example, a 44100 Hz
                        // stereo file becomes a 44100 Hz mono 16-bit WAV.
                        WaveFileWriter.CreateWaveFile16(tempPath, audio.WaveFormat.Channels == 2 ? audio.ToMono() : audio);
                    }
                }

                using (var audio = new WaveFileReader(tempPath))
                {
                    // The rate is read back from the written file, so the recognizer matches
                    // whichever branch produced it.
                    var sample_rate = audio.WaveFormat.SampleRate;
                    using (var pcmStream = WaveFormatConversionStream.CreatePcmStream(audio))
                    {
                        return SpeechToTextByAudioFile(pcmStream, modelsDir, lang, sample_rate);
                    }
                }
            }
            finally
            {
                // Deleted whether or not a reader, writer or the recognizer above throws.
                File.Delete(tempPath);
            }
        }

        public static string SpeechToTextByAudioFile(Stream stream, string modelsDir, string lang, float sample_rate)
        {
            // Only the exact string "en-US" selects the English model; any other value, null
            // included, selects the Russian one.
            var modelPath = lang == "en-US" ? "vosk-model-en-us-0.22-lgraph" : "vosk-model-small-ru-0.22";
            modelPath = Path.Combine(modelsDir, modelPath);
            if (!Directory.Exists(modelPath))
            {
                LoggerHelper.LogError("Directory not exists " + modelPath);
                return null;
            }

            using var model = new Model(modelPath);
            Vosk.Vosk.SetLogLevel(0);
            using var rec = new VoskRecognizer(model, sample_rate);

            // With zero alternatives, Vosk puts a plain "text" field in its JSON, which the
            // parsing below reads.
            rec.SetMaxAlternatives(0);
            rec.SetWords(true);

            List<string> list = new List<string>();
            // This method disposes the caller's stream.
            using (stream)
            {
                var buffer = new byte[4096];
                int bytesRead;
                while ((bytesRead = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    // AcceptWaveform is true when a segment ends, and Result then holds that
                    // segment's text. FinalResult flushes whatever audio is left. Blank entries
                    // are dropped, so the segments "hello", "" and "world" give "hello world".
                    if (rec.AcceptWaveform(buffer, bytesRead))
                    {
                        dynamic result = JObject.Parse(rec.Result());
                        list.Add(((string)result.text).Trim());
                    }
                }
            }

            dynamic finalResult = JObject.Parse(rec.FinalResult());
            list.Add(((string)finalResult.text).Trim());
            return string.Join(" ", list.Where(x => !string.IsNullOrWhiteSpace(x)));
        }

        public static string InputSpeechToTextHandler(string lang, string modelsDir)
        {
            // The System.Speech engine is used only to block until one utterance ends, and its own
            // result is discarded. The text comes from the NAudio capture.
            using (var audioSource = new WaveInEvent())
            {
                audioSource.WaveFormat = new WaveFormat(SAMPLE_RATE, 1);
                bool exit = false;
                var bytesList = new List<byte>();
                audioSource.DataAvailable += (sender, args) =>
                {
                    // The DataAvailable callback runs on another thread, so the list is locked.
                    // The callback after exit is set stops recording.
                    if (exit)
                    {
                        audioSource.StopRecording();
                        return;
                    }
                    lock (bytesList)
                        bytesList.AddRange(args.Buffer.Take(args.BytesRecorded));
                };
                using (var recognizer = new SpeechRecognitionEngine())
                {
                    recognizer.LoadGrammar(new DictationGrammar());
                    recognizer.SetInputToDefaultAudioDevice();
                    audioSource.StartRecording();
                    recognizer.Recognize();
                    exit = true;
                    byte[] bytes;
                    // Copies the bytes captured so far; any buffers that arrive later are ignored.
                    // The 16-bit mono capture at SAMPLE_RATE matches the rate passed to the
                    // recognizer.
                    lock (bytesList)
                        bytes = bytesList.ToArray();
                    return SpeechToTextByAudioFile(new MemoryStream(bytes), modelsDir, lang,
                        SAMPLE_RATE);
                }
            }
        }

        public const int SAMPLE_RATE = 16000;


        /// <summary>
        /// Returns null when the host supplies no output path.
        /// </summary>
        public static async Task<string> SynthesizeSpeechByText(string text)
        {
            var synth = new SpeechSynthesizer();
            try
            {
                var outputPath = await XHE.XHEPlugins.GetTestFilePathFromScriptFolderAsync();
                if (outputPath == null)
                    return null;

                synth.SetOutputToWaveFile(outputPath);
                synth.Speak(text);
                // Disposing releases the output file before it is renamed to the .wav extension.
                synth.Dispose();
                var wavPath = Path.ChangeExtension(outputPath, ".wav");
                File.Move(outputPath, wavPath);
                return wavPath;
            }
            finally
            {
                synth?.Dispose();
            }
        }
    }
}
