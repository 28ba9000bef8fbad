using System;
using ViewModelSupport;

namespace CommonUI.ViewModels
{
    /// <summary>
    /// The response graph of the filter page: frequency on a logarithmic x axis from 20 Hz to
    /// 20 kHz, gain on a linear y axis from +15 dB (top) to -15 dB (bottom), over the size the page
    /// gives it.
    /// </summary>
    public class LogGraphVM : ViewModelBase
    {
        private const double FrequencyMin = 20;
        private const double FrequencyMax = 20000;
        private const double GainRange = 15;

        public double Width { get; private set; }

        public double Height { get; private set; }

        public void SizeChanged(double w, double h)
        {
            Width = Math.Max(0, w);
            Height = Math.Max(0, h);
            RaisePropertyChanged(nameof(Width));
            RaisePropertyChanged(nameof(Height));
        }

        public double FrequencyToX(double frequency)
        {
            return Width * Math.Log10(frequency / FrequencyMin) / Math.Log10(FrequencyMax / FrequencyMin);
        }

        public double XToFrequency(double x)
        {
            double frequency = FrequencyMin * Math.Pow(FrequencyMax / FrequencyMin, Width > 0 ? x / Width : 0);
            return Math.Min(FrequencyMax, Math.Max(FrequencyMin, frequency));
        }

        public double GainToY(double gain)
        {
            return Height / 2 * (1 - gain / GainRange);
        }

        public double YToGain(double y)
        {
            double gain = Height > 0 ? GainRange * (1 - 2 * y / Height) : 0;
            return Math.Min(GainRange, Math.Max(-GainRange, gain));
        }
    }
}
