/*
 * Runs a queue of CalculatorJob objects one at a time on a BackgroundWorker thread, and reports
 * progress for each job and for the whole run through events. AddJob and AddJobs append to a
 * shared list under m_oLock. If no run is active they start the worker; during a run they only
 * raise the job count, so each progress step gets smaller. Worker_DoWork calls
 * DoBackgroundCalculations, which takes the head job without removing it, executes it, raises its
 * events and then removes it, until the list is empty or cancellation is pending.
 * Worker_RunWorkerCompleted resets the run flags, restarts the worker when jobs arrived too late
 * for the finished loop, and raises Finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Threading;

namespace Perception.CalculatorTable.Calculations
{
    /// <summary>
    /// Passes the job being processed to JobCalculationStarted and JobCalculationFinished handlers.
    /// </summary>
    public class CalcJobEventArgs : EventArgs
    {
        public CalculatorJob CalculatorJob;
    }
    /// <summary>
    /// Subclasses may override DoBackgroundCalculations and use SetProgress and SetCalculationDone.
    /// The job list, counters and step size are touched from both the calling thread and the worker
    /// thread, so list access and count updates go through m_oLock.
    /// </summary>
    public class BackgroundCalculator
    {
        public event EventHandler Started;
        public event EventHandler Finished;
        public event System.ComponentModel.ProgressChangedEventHandler ProgressChanged;
        public event CalcJobEventHandler JobCalculationFinished;
        public event CalcJobEventHandler JobCalculationStarted;

        private bool m_bReady = false;
        private bool m_bStarted = false;
        /// <summary>
        /// Set by whoever calls RunWorkerAsync, so a second AddJob that arrives before DoWork sets
        /// m_bStarted does not start the worker twice. Cancel clears it, and so does completion.
        /// </summary>
        private bool m_bStartedFromNewJob = false;

        private bool m_bCancel = false;
        private object m_oLock = new object();

        /// <summary>
        /// m_iJobs is the progress denominator for the current run. m_iJobsDone counts the jobs
        /// finished since the run began and is reset to 0 when a run starts.
        /// </summary>
        int m_iJobs = 0;
        int m_iJobsDone = 0;
        /// <summary>
        /// Percent added per finished job, which is 100 / m_iJobs; with 4 jobs each one adds 25.
        /// </summary>
        double m_dPercentagePerStep = 1.0;

        private BackgroundWorker m_Worker;
        List<CalculatorJob> m_Jobs;
        public BackgroundCalculator()
        {
            m_Jobs = new List<CalculatorJob>();
            
            m_Worker = new BackgroundWorker();
            m_Worker.WorkerReportsProgress = true;
            m_Worker.WorkerSupportsCancellation = true;
            m_Worker.DoWork += new DoWorkEventHandler(Worker_DoWork);
            m_Worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(Worker_RunWorkerCompleted);
            m_Worker.ProgressChanged += Worker_ProgressChanged;
        }
        public int JobsToBeDone
        {
            get { lock (m_oLock) { return m_Jobs.Count; } }
        }
        public int JobsDone
        {
            get { lock (m_oLock) { return m_iJobsDone; } }
        }
        /// <summary>
        /// If nothing is running, the job is counted when DoBackgroundCalculations starts.
        /// Otherwise the running loop reaches it, because the loop keeps reading the list until it
        /// is empty, and only the progress total needs adjusting.
        /// </summary>
        public void AddJob(CalculatorJob aNewJob)
        {
            lock(m_oLock)
            {
                m_Jobs.Add(aNewJob);
            }
            if(false == m_bStarted)
            {
                // start calculation only if we are not running a calculator job already!
                if(false == m_bStartedFromNewJob)
                {
                    m_bStartedFromNewJob = true;
                    m_Worker.RunWorkerAsync();
                }
            }
            else
            {
                // we are already running jobs in background - so:
                // adding the new job, we must increate our job count m_iJobs inside a critical section
                lock(m_oLock)
                {
                    // Example: 4 jobs with 2 done report 50%. Adding one makes m_iJobs 5 and the
                    // step 20, so the third finished job reports 60% instead of 75%.
                    ++m_iJobs;
                    m_dPercentagePerStep = 100.0 / (double)(m_iJobs);
                }
            }
        }
        /// <summary>
        /// Same flow as AddJob, except the whole batch is appended inside one lock.
        /// </summary>
        public void AddJobs(List<CalculatorJob> aNewJobs)
        {
            lock (m_oLock)
            {
                for(int i=0; i<aNewJobs.Count; ++i)
                {
                    m_Jobs.Add(aNewJobs[i]);
                }
            }
            if(false == m_bStarted)
            {
                // start calculation only if we are not running a calculator job already!
                if(false == m_bStartedFromNewJob)
                {
                    m_bStartedFromNewJob = true;
                    m_Worker.RunWorkerAsync();
                }
            }
            else
            {
                // we are already running jobs in background - so:
                // adding the new job, we must increate our job count m_iJobs inside a critical section
                lock(m_oLock)
                {
                    m_iJobs += aNewJobs.Count;
                    m_dPercentagePerStep = 100.0 / (double)(m_iJobs);
                }
            }
        }
        /// <summary>
        /// Cancellation takes effect only between jobs: the current job completes, then the loop
        /// clears every remaining job and returns false, and completion clears m_bReady.
        /// CancelAsync is skipped when no run is active or a request is already pending; when it is
        /// called, the caller then blocks for 200 ms.
        /// </summary>
        public void Cancel()
        {
            m_bCancel = true;
            m_bStartedFromNewJob = false;
            if((false == m_Worker.CancellationPending)&&(m_bStarted))
            {
                m_Worker.CancelAsync();

                System.Threading.Thread.Sleep(200);
            }
        }
        private void OnStarted()
        {
            if (Started != null)
                Started(this, new EventArgs());
        }
        private void OnFinished()
        {
            if (Finished != null)
                Finished(this, new EventArgs());
        }
        private void OnJobCalculationStarted(CalculatorJob aJob)
        {
            if (JobCalculationStarted != null)
            {
                CalcJobEventArgs e = new CalcJobEventArgs();
                e.CalculatorJob = aJob;
                JobCalculationStarted(this, e);
            }
        }
        private void OnJobCalculationFinished(CalculatorJob aJob)
        {
            if (JobCalculationFinished != null)
            {
                CalcJobEventArgs e = new CalcJobEventArgs();
                e.CalculatorJob = aJob;
                JobCalculationFinished(this, e);
            }
        }
        private void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (ProgressChanged != null)
                ProgressChanged(this, e);
        }
        /// <summary>
        /// BackgroundWorker raises ProgressChanged on the synchronization context captured by
        /// RunWorkerAsync, so subscribers get it there. Started and the per-job events, by
        /// contrast, are raised directly on the worker thread.
        /// </summary>
        private void Worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnProgressChanged(e);
        }

        /// <summary>
        /// Truncates to int and clamps to 0..100 before reporting, so 33.9 becomes 33 and 100.5
        /// becomes 100.
        /// </summary>
        protected void SetProgress(Double dProgress)
        {
            int progressPercentage = (int)dProgress;
            if (progressPercentage < 0)
                progressPercentage = 0;
            if (progressPercentage > 100)
                progressPercentage = 100;
            m_Worker.ReportProgress(progressPercentage);
        }
        public bool IsRunning
        {
            get { return m_bStarted; }
        }
        public bool IsReady
        {
            get { return m_bReady; }
        }
        /// <summary>
        /// m_bReady is set even when bOK is false; only the 100% report depends on success.
        /// </summary>
        protected void SetCalculationDone(bool bOK)
        {
            if(bOK)
            {
                SetProgress(100.0);
            }
            m_bReady = true;
        }
        /// <summary>
        /// Any exception from DoBackgroundCalculations is caught and turned into a false result, so
        /// RunWorkerCompleted sees a false e.Result rather than an error.
        /// </summary>
        private void Worker_DoWork(object sender, DoWorkEventArgs e)
        {
            bool bOK = true;

            m_bStarted = true;
            OnStarted();

            try
            {
                bOK = DoBackgroundCalculations();
            }
            catch
            {
                bOK = false;
            }

            SetCalculationDone(bOK);
            e.Result = bOK;
        }
        /// <summary>
        /// Runs after DoWork returns, on the context captured by RunWorkerAsync. The flags are
        /// reset before Finished is raised, so an AddJob from a Finished handler can start a new
        /// run if no restart happened here.
        /// </summary>
        private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if(m_Worker.CancellationPending || e.Cancelled || m_bCancel)
            {
                // if we were cancelled, we clear our ready flag!
                m_bReady = false;
            }

            m_bStarted = false;
            m_bStartedFromNewJob = false;
            m_bCancel = false;

            // Jobs added after the loop emptied the queue, but before this point, still need a run.
            if(e.Error == null && m_bReady && (bool)e.Result && JobsToBeDone > 0)
            {
                m_bStartedFromNewJob = true;
                m_Worker.RunWorkerAsync();
            }

            OnFinished();
        }

        /// <summary>
        /// Returns true when the list is empty on entry or is drained, and false when cancellation
        /// clears the list. A job that throws is removed by the finally block, but the exception
        /// leaves this method and the rest of the queue remains.
        /// </summary>
        virtual protected bool DoBackgroundCalculations()
        {
            double progressPercentage = 0.0;
            SetProgress(progressPercentage);

            if (JobsToBeDone < 1)
            {
                return true;
            }

            lock(m_oLock)
            {
                m_iJobs = m_Jobs.Count;
                m_dPercentagePerStep = 100.0 / (double)(m_iJobs);
            }

            m_iJobsDone = 0;

            while(JobsToBeDone > 0)
            {
                if(m_Worker.CancellationPending)
                {
                    lock(m_oLock)
                    {
                        m_Jobs.Clear();
                    }
                    return false;
                }
                CalculatorJob aJob;
                lock(m_oLock)
                {
                    // The head job is only read here; it stays in the list until after its
                    // finished event.
                    aJob = m_Jobs[0];
                }
                
                try
                {
                OnJobCalculationStarted(aJob);

                aJob.Execute();

                m_iJobsDone++;
                
                progressPercentage = m_iJobsDone * m_dPercentagePerStep;
                SetProgress(progressPercentage);

                OnJobCalculationFinished(aJob);
                }
                finally
                {
                // Removal comes after the finished event, so handlers still see the job in the
                // queue; a job that throws is removed all the same.
                lock(m_oLock)
                {
                    m_Jobs.Remove(aJob);
                }
                }
            }

            return true;
        }

    }

    
}
