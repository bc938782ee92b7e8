/*
 * Exposes the current progress of ProgressData and adds runWithProgress to DALVINIAPerformance, a
 * timed loop of single engine calculations. Every step publishes a ProgressState through
 * ProgressData, carrying a text, a test state, the lines per second so far and the elapsed
 * seconds.
 */
using System;

public partial class ProgressData
{
    /// <summary>
    /// Returns the value the progress updates have reached so far.
    /// </summary>
    public int currProgress()
    {
        return m_currentProgress;
    }
};

namespace cSharpWrapper
{
    unsafe public partial class DALVINIAPerformance
    {
        /// <summary>
        /// Runs the calculation iterations times on the two images (laid out as the source image info
        /// of the engine says) and reports iterations + 4 steps: start, images taken, one per
        /// iteration, stopping, stopped with lines per second and duration.
        /// </summary>
        public int runWithProgress(byte* imageDataA, byte* imageDataB, int iterations, ProgressData progressData)
        {
            // Without an engine the not-loaded code is returned before any progress is reported.
            DALVINIA.Engine engine = m_3dapi != null ? DALVINIA.Engine.get(m_3dapi->handle) : null;
            if (engine == null)
                return (int)e3d_error.eIP_ERR_DLL_NOT_LOADED;
            // The count is stored in both places before the first update.
            m_numIterations = iterations;
            progressData.m_numIterations = iterations;
            progressData.updateProgress(new ProgressState("Starting performance test", PerformanceTestState.eStarting, 0, 0));
            int lines = engine.lines();
            progressData.updateProgress(new ProgressState("Images of " + lines + " lines taken", PerformanceTestState.eStarting, 0, 0));
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            int ret = 0;
            double linesPerSecond = 0;
            // Ends at the iteration count, at a stop request through m_stop, or at the first
            // non-zero code; that code is returned.
            for (int i = 0; i < iterations && !m_stop && ret == 0; i++)
            {
                ret = engine.calculateOnce(imageDataA, imageDataB);
                // Counts all lines done so far over the total elapsed time, e.g. 3 iterations of
                // 1000 lines in 0.5 s give 6000; the 1e-6 floor keeps a very fast first iteration
                // from dividing by zero.
                linesPerSecond = (i + 1) * (double)lines / Math.Max(watch.Elapsed.TotalSeconds, 1e-6);
                progressData.updateProgress(new ProgressState("Iteration " + (i + 1) + " of " + iterations, PerformanceTestState.eRunning, linesPerSecond, watch.Elapsed.TotalSeconds));
            }
            watch.Stop();
            progressData.updateProgress(new ProgressState("Stopping performance test", PerformanceTestState.eStopping, linesPerSecond, watch.Elapsed.TotalSeconds));
            // The last state carries the final rate and duration, and its text says whether the
            // loop ended on an error code.
            progressData.updateProgress(new ProgressState(ret == 0 ? "Performance test finished" : "Performance test failed", PerformanceTestState.eStopped, linesPerSecond, watch.Elapsed.TotalSeconds));
            return ret;
        }
    }
}
