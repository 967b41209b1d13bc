// Stand-in for the microphone, a device that these machines lack. The default audio input device
// plays the WAV file that the environment variable MICROPHONE_WAV names. NAudio.Wave.WaveInEvent
// (from NAudio's Windows-only winmm assembly) records it here; the speech recognition stand-in
// listens to the same device.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using NAudio.Wave.SampleProviders;

namespace NAudio.Wave
{
    internal static class DefaultAudioDevice
    {
        /// <summary>The WAV file that the device plays; throws when there is no device.</summary>
        public static string WavFile()
        {
            string path = Environment.GetEnvironmentVariable("MICROPHONE_WAV");
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                throw new InvalidOperationException("There is no audio input device: MICROPHONE_WAV names no WAV file.");
            return path;
        }
    }

    /// <summary>
    /// Once started, delivers the device's audio in the requested format in 100 ms buffers at the
    /// pace of real time, then silence, until it is stopped.
    /// </summary>
    public class WaveInEvent : IDisposable
    {
        private volatile bool _recording;
        private Thread _thread;

        public WaveFormat WaveFormat { get; set; } = new WaveFormat(8000, 16, 1);

        public event EventHandler<WaveInEventArgs> DataAvailable;

        public void StartRecording()
        {
            byte[] audio;
            using (var reader = new WaveFileReader(DefaultAudioDevice.WavFile()))
            using (var converted = new MemoryStream())
            {
                ISampleProvider samples = reader.ToSampleProvider();
                if (samples.WaveFormat.Channels > WaveFormat.Channels)
                    samples = samples.ToMono();
                if (samples.WaveFormat.SampleRate != WaveFormat.SampleRate)
                    samples = new WdlResamplingSampleProvider(samples, WaveFormat.SampleRate);
                var pcm = samples.ToWaveProvider16();
                var block = new byte[4096];
                int read;
                while ((read = pcm.Read(block, 0, block.Length)) > 0)
                    converted.Write(block, 0, read);
                audio = converted.ToArray();
            }
            int size = WaveFormat.AverageBytesPerSecond / 10 / WaveFormat.BlockAlign * WaveFormat.BlockAlign;
            _recording = true;
            _thread = new Thread(() =>
            {
                var clock = Stopwatch.StartNew();
                for (int i = 1; _recording; i++)
                {
                    Thread.Sleep(TimeSpan.FromMilliseconds(Math.Max(0, i * 100 - clock.ElapsedMilliseconds)));
                    var buffer = new byte[size];
                    int start = (i - 1) * size;
                    if (start < audio.Length)
                        Array.Copy(audio, start, buffer, 0, Math.Min(size, audio.Length - start));
                    DataAvailable?.Invoke(this, new WaveInEventArgs(buffer, size));
                }
            }) { IsBackground = true };
            _thread.Start();
        }

        public void StopRecording()
        {
            _recording = false;
        }

        public void Dispose()
        {
            _recording = false;
            if (_thread != null && _thread != Thread.CurrentThread)
                _thread.Join();
        }
    }
}
