// Stand-ins for the NAudio classes that live in NAudio's Windows-only assemblies (Media Foundation,
// ACM): AudioFileReader, MediaFoundationResampler and WaveFormatConversionStream. The real work is
// done by the served NAudio.Core, and MP3 is decoded by the served NLayer.
using System;
using System.IO;
using NAudio.Wave.SampleProviders;
using NLayer;

namespace NAudio.Wave
{
    /// <summary>An audio file as IEEE float samples at the file's own rate and channels: WAV or MP3.</summary>
    public class AudioFileReader : WaveStream, ISampleProvider
    {
        private readonly MpegFile _mp3;
        private readonly WaveFileReader _wav;
        private readonly ISampleProvider _wavSamples;
        private readonly WaveFormat _format;

        public AudioFileReader(string fileName)
        {
            if (Path.GetExtension(fileName).Equals(".mp3", StringComparison.OrdinalIgnoreCase))
            {
                _mp3 = new MpegFile(fileName);
                _format = WaveFormat.CreateIeeeFloatWaveFormat(_mp3.SampleRate, _mp3.Channels);
            }
            else
            {
                _wav = new WaveFileReader(fileName);
                _wavSamples = _wav.ToSampleProvider();
                _format = _wavSamples.WaveFormat;
            }
        }

        public override WaveFormat WaveFormat => _format;

        // Lengths and positions count the bytes of the float samples that come out.
        public override long Length => _mp3?.Length ?? _wav.Length / _wav.BlockAlign * _format.BlockAlign;

        public override long Position
        {
            get => _mp3?.Position ?? _wav.Position / _wav.BlockAlign * _format.BlockAlign;
            set
            {
                if (_mp3 != null)
                    _mp3.Position = value;
                else
                    _wav.Position = value / _format.BlockAlign * _wav.BlockAlign;
            }
        }

        public int Read(float[] buffer, int offset, int count)
        {
            return _mp3?.ReadSamples(buffer, offset, count) ?? _wavSamples.Read(buffer, offset, count);
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            return Read(new WaveBuffer(buffer).FloatBuffer, offset / 4, count / 4) * 4;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _mp3?.Dispose();
                _wav?.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>Resamples to 16-bit PCM at the requested rate; stereo is mixed down when mono is requested.</summary>
    public class MediaFoundationResampler : IWaveProvider, IDisposable
    {
        private readonly IWaveProvider _output;

        public MediaFoundationResampler(IWaveProvider sourceProvider, WaveFormat outputFormat)
        {
            var samples = sourceProvider as ISampleProvider ?? sourceProvider.ToSampleProvider();
            if (samples.WaveFormat.Channels == 2 && outputFormat.Channels == 1)
                samples = samples.ToMono();
            _output = new WdlResamplingSampleProvider(samples, outputFormat.SampleRate).ToWaveProvider16();
        }

        public WaveFormat WaveFormat => _output.WaveFormat;

        public int Read(byte[] buffer, int offset, int count) => _output.Read(buffer, offset, count);

        public void Dispose()
        {
        }
    }

    public static class WaveFormatConversionStream
    {
        /// <summary>PCM passes through as it is.</summary>
        public static WaveStream CreatePcmStream(WaveStream sourceStream) => sourceStream;
    }
}
