/*
 * Runs a performance test of a loaded 3D API over a pair of raw images and reports progress
 * through a caller-supplied delegate. DALVINIAPerformance takes its native API pointer from a
 * DALVINIAConfig, and run sizes a ProgressData for the iterations plus four extra steps before
 * handing off to runWithProgress. ProgressData counts steps and passes each count to the delegate,
 * along with a ProgressState holding text, state, lines per second and duration.
 */
using System;
using System.Runtime.InteropServices;

public partial class ProgressData
{
    public int m_numIterations;
    public int m_progressSteps;
    public int m_currentProgress;
    public PerfromanceTestProgressDelegate m_callBack;

    public ProgressData(int totalProgressSteps, PerfromanceTestProgressDelegate callBack)
    {
        m_progressSteps = totalProgressSteps;
        m_currentProgress = 0;
        m_callBack = callBack;
    }

    public int nextProgress()
    {
        m_currentProgress++;
        return currProgress();
    }

    /// <summary>
    /// Does nothing when no callback is set, so the step counter does not advance without one. With
    /// newStep true the counter moves forward before reporting; with false the current value is
    /// reported again.
    /// </summary>
    public void updateProgress(ProgressState state, [MarshalAs(UnmanagedType.U1)] bool newStep)
    {
        if (m_callBack != null)
        {
            int newProgress;
            if (newStep == true)
                newProgress = this.nextProgress();
            else
                newProgress = this.currProgress();
            m_callBack(newProgress, state);
        }
    }

    public void updateProgress(ProgressState state)
    {
        bool isNewStep = true;
        updateProgress(state, isNewStep);
    }
};

public class ProgressState
{
    public string infoText;
    public PerformanceTestState runningState;
    public double linesPerSecond;
    public double testDurationSeconds;

    public ProgressState(string txt, PerformanceTestState state, double linesPerSec, double duration)
    {
        infoText = txt;
        runningState = state;
        linesPerSecond = linesPerSec;
        testDurationSeconds = duration;
    }
};

public enum PerformanceTestState
{
    eUnknown = 0,
    eStarting,
    eRunning,
    eStopping,
    eStopped
};

/// <summary>
/// The second parameter carries the whole ProgressState, despite its name.
/// </summary>
public delegate void PerfromanceTestProgressDelegate(int progress, ProgressState infoText);

namespace cSharpWrapper
{
    unsafe public partial class DALVINIAPerformance : IDisposable
    {
        private int m_numIterations;
        private DALVINIAConfig m_config;
        private DALVINIA.I3DApi* m_3dapi;
        private bool m_stop;

        public DALVINIAPerformance(DALVINIAConfig config)
        {
            m_config = config;
            // The pointer is read once here, so an API attached to the config later does not reach
            // this instance.
            m_3dapi = config.api;
        }

        public int run(byte* imageDataA, byte* imageDataB, int iterations, PerfromanceTestProgressDelegate callBack)
        {
            ProgressData progressData = new ProgressData(iterations + 4, callBack);
            return runWithProgress(imageDataA, imageDataB, iterations, progressData);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool __explicitlyDisposing)
        {
        }
    }
}
