/*
 * Thin static wrappers over MathNet.Numerics Generate that return sample arrays for sawtooth, sine
 * and square waveforms.
 */
using System;
using MathNet.Numerics;

namespace DomainLayer.Models.Algorithms
{
    public class ArbitraryWaveformGenerator
    {
        public static double[] SawToothShape(int length, double samplingRate, double frequency, double amplitude = 1d, double phase = 0d, int delay = 0)
        {

            return Generate.Periodic(length, samplingRate, frequency, amplitude, phase, delay);
        }

            private static double[] SineShape(string length, string samplingRate, string frequency, string amplitude, string mean, string phase, string delay)
        {
            return Generate.Sinusoidal(
                length: Convert.ToInt32(length),    // samples within sequence 10k
                samplingRate: Convert.ToDouble(samplingRate),   // samples after within 1ms
                frequency: Convert.ToDouble(frequency),      // Hz
                amplitude: Convert.ToDouble(amplitude),     // µm
                mean: Convert.ToDouble(mean),          // µm // offset
                phase: Convert.ToDouble(phase),
                delay: Convert.ToInt32(delay));
        }

        /// <summary>
        /// Durations are counted in samples: with highDuration 3 and lowDuration 2, each 5-sample
        /// period holds three samples at highValue and two at lowValue.
        /// </summary>
        public static double[] SquareShape(int length, int highDuration, int lowDuration, double lowValue, double highValue, int delay = 0)
        {
            return Generate.Square(length, highDuration, lowDuration, lowValue, highValue, delay);
        }
    }
}
