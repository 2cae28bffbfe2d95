/*
 * Plain data holder for a duration and a jagged array of doubles.
 */
using System.Web;

namespace SelteDex.Helpers
{
    public class Waveform
    {
        public double Duration { get; set; }
        /// <summary>
        /// Stays null until set; inner arrays can differ in length.
        /// </summary>
        public double[][] ChannelData { get; set; }
    }
}
