/*
 * Keeps one shared stopwatch; ReStartWatch zeroes its elapsed time and starts it running again.
 */
using System.Diagnostics;

namespace DataAnalyze
{
    public class Watch
    {
        private static readonly Stopwatch watch = new Stopwatch();

        public static void ReStartWatch()
        {
            watch.Reset();
            watch.Start();
        }
    }
}
