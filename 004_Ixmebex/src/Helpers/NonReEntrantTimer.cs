/*
 * Runs a System.Timers.Timer whose ticks never overlap: a tick that fires while an earlier tick's
 * handlers are still running is dropped, not queued. Every inner tick goes through a private
 * handler that claims an interlocked busy flag and then raises the public Elapsed event.
 * AutoReset, Interval, Start and Stop forward to the inner timer, passing any exception to
 * WindowsEvent.Log instead of throwing.
 */
using System;
using System.Threading;
using System.Timers;

namespace Ixmebex.Helpers
{
    public class NonReEntrantTimer
    {
        /// <summary>
        /// 0 means idle and 1 means a tick's handlers are running.
        /// </summary>
        int m_nBusy = 0;
        public event ElapsedEventHandler Elapsed;
        System.Timers.Timer m_Timer = new System.Timers.Timer();

        public NonReEntrantTimer()
        {
            m_Timer.Elapsed += m_Timer_Elapsed;
        }

        public NonReEntrantTimer(double interval)
        {
            // Unlike the Interval setter, this assignment has no catch, so an interval the timer
            // rejects, such as zero or less, throws out of the constructor.
            m_Timer.Interval = interval;
            m_Timer.Elapsed += m_Timer_Elapsed;
        }

        public bool IsEnabled
        {
            get
            {
                return m_Timer.Enabled;
            }
        }

        public bool AutoReset
        {
            get
            {
                // When reading fails, the getter returns this default.
                bool bAutoReset = false;
                try
                {
                    bAutoReset = m_Timer.AutoReset;
                }
                catch (Exception ex)
                {
                    WindowsEvent.Log(ex);
                }
                return bAutoReset;
            }
            set
            {
                try
                {
                    m_Timer.AutoReset = value;
                }
                catch (Exception ex)
                {
                    WindowsEvent.Log(ex);
                }
            }
        }

        public double Interval
        {
            get
            {
                double interval = 0;
                try
                {
                    interval = m_Timer.Interval;
                }
                catch (Exception ex)
                {
                    WindowsEvent.Log(ex);
                }
                return interval;
            }
            set
            {
                try
                {
                    m_Timer.Interval = value;
                }

                catch (Exception ex)
                {
                    WindowsEvent.Log(ex);
                }
            }
        }

        public void Start()
        {
            try
            {
                m_Timer.Start();
            }
            catch (Exception ex)
            {
                WindowsEvent.Log(ex);
            }
        }

        public void Stop()
        {
            try
            {
                m_Timer.Stop();
            }
            catch (Exception ex)
            {
                WindowsEvent.Log(ex);
            }
        }

        void m_Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Sets the flag to 1 only if it was 0. With a 100 ms interval and a 250 ms handler,
            // the ticks near 200 and 300 ms are skipped.
            if (Interlocked.CompareExchange(ref m_nBusy, 1, 0) != 0)
            {
                // Still in elapsed timer
                return;
            }
            try
            {
                if (Elapsed != null)
                {
                    Elapsed(sender, e);
                }
            }
            catch (Exception ex)
            {
                WindowsEvent.Log(ex);

            }
            finally
            {
                // This reset sits in finally so that a throwing handler still frees the flag;
                // otherwise every later tick would be skipped.
                m_nBusy = 0;
            }
        }
    }
}
