// Stand-in for FftSharp 1.x's Transform class, which the served FftSharp 2.2.0 no longer has:
// the two members that MainForm calls, handing the work on to FftSharp 2.2.0.
namespace FftSharp
{
    public static class Transform
    {
        /// <summary>Magnitudes of the positive half of the spectrum of input (length a power of 2).</summary>
        public static double[] FFTmagnitude(double[] input)
        {
            return FFT.Magnitude(FFT.Forward(input));
        }

        /// <summary>The frequency of each of pointCount points of a positive half spectrum sampled at sampleRate.</summary>
        public static double[] FFTfreq(double sampleRate, int pointCount)
        {
            return FFT.FrequencyScale(pointCount, sampleRate);
        }
    }
}
