/*
 * Tracks why the user interface is locked, as a combination of Tracking and RemoteControl flags,
 * and whether a time-limited override lifts that lock. The lock setters and the override methods
 * update this shared static state, then call LockChangedEvent with the current reason and a
 * message built from it. IsUILocked reads the same state on demand. A timer started by
 * StartTemporaryLockOverrideTimer raises TemporaryLockOverrideExpiredEvent when the override
 * period ends.
 */
using System;
using Ixmebex.Helpers;
namespace Ixmebex.SystemManager
{
    public static class UILockState
    {
        /// <summary>
        /// These are plain public delegate fields, not events, so any assignment replaces earlier
        /// handlers; each is checked for null before it is invoked.
        /// </summary>
        public static Action<UiLockReason, string> LockChangedEvent = null;
        public static Action TemporaryLockOverrideExpiredEvent = null;

        static bool m_bTemporaryJobLockOverride = false;
        static bool m_bDongleEnforceUiLockDuringTracking = false;
        static UiLockReason m_UiLockReason = UiLockReason.None;
       
        static String s_IsUILockedMessage1 = "User Interface is locked to protect system while {0}.\r\n";
        static String s_IsUILockedMessage2 = "You cannot continue editing this form because the system has started {0}.";
        static String s_IsUILockedMessage3 = "You cannot continue editing this form because the system has\r\nstarted {0} and the temporary lock override has expired.";
        static String s_IsUILockedMessage4 = "Not all fields were applied because the system is {0}.\r\n";
        
		static readonly NonReEntrantTimer m_TemporaryLockOverrideTimer = new NonReEntrantTimer();

        static UILockState()
        {
            // Attaches the elapsed handler once, before any static member is first used.
            m_TemporaryLockOverrideTimer.Elapsed += new System.Timers.ElapsedEventHandler(TemporaryLockOverrideTimer_Elapsed);
        }

        public static void StartTemporaryLockOverrideTimer(int nMinutes)
        {
            m_bTemporaryJobLockOverride = true;
            m_TemporaryLockOverrideTimer.Stop();
            // The interval is in milliseconds: 5 minutes gives 5 × 60000 = 300000. The int product
            // overflows above 35791 minutes.
            m_TemporaryLockOverrideTimer.Interval = nMinutes * 60000;
            m_TemporaryLockOverrideTimer.Start();

            if (LockChangedEvent != null)
            {
                // While tracking or remote control is active, listeners get None and an empty
                // message in place of the active reason. With no reason set, nothing is raised.
                if (m_UiLockReason.HasFlag(UiLockReason.Tracking) || m_UiLockReason.HasFlag(UiLockReason.RemoteControl))
                {
                    LockChangedEvent(UiLockReason.None, "");
                }
            }
        }

        static void TemporaryLockOverrideTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
           // Stopping here makes the timer fire once per start. The override flag stays set until
           // StopTemporaryLockOverride or the TemporaryLockOverride setter clears it.
           m_TemporaryLockOverrideTimer.Stop();
           if (TemporaryLockOverrideExpiredEvent != null)
           {
			   TemporaryLockOverrideExpiredEvent();
           }
        }


        public static void StopTemporaryLockOverride()
        {
            m_bTemporaryJobLockOverride = false;
            // Message 3 is sent only while a lock reason is active; with no reason, clearing the
            // flag is silent.
            if (LockChangedEvent != null && m_UiLockReason != UiLockReason.None)
            {
                string sMessage3 = GetFormattedMessageForUiLockReason(s_IsUILockedMessage3);
                LockChangedEvent(m_UiLockReason, sMessage3);
            }
        }

        public static bool DongleEnforceUiLockDuringTracking
        {
            set
            {
                m_bDongleEnforceUiLockDuringTracking = value;
            }
        }

        public static bool IsUILocked()
        {
            // Remote control locks whenever no override is active. Tracking locks only when dongle
            // enforcement is also set.
            if (m_UiLockReason.HasFlag(UiLockReason.RemoteControl) && !m_bTemporaryJobLockOverride)
                return true;

            if (m_UiLockReason.HasFlag(UiLockReason.Tracking) && !m_bTemporaryJobLockOverride && m_bDongleEnforceUiLockDuringTracking)
                return true;

            return false;
        }

        public static bool LockUiForTracking
        {
            set
            {
                // Only a real change of the Tracking bit does anything, and any other flag in the
                // reason is kept.
                if (m_UiLockReason.HasFlag(UiLockReason.Tracking) != value)
                {
                    if (m_UiLockReason.HasFlag(UiLockReason.Tracking) && !value)
                        m_UiLockReason &= ~UiLockReason.Tracking;
                    else
                    {
                        if (!m_UiLockReason.HasFlag(UiLockReason.Tracking))
                        {
                            if (value)
                                m_UiLockReason |= UiLockReason.Tracking;
                        }
                    }

                    // The event fires on both setting and clearing the bit and carries the updated
                    // reason. After clearing, the message names remote control if that flag
                    // remains, and is empty otherwise.
                    if (!m_bTemporaryJobLockOverride && m_bDongleEnforceUiLockDuringTracking)
                    {
                            string sMessage2 = GetFormattedMessageForUiLockReason(s_IsUILockedMessage2);
                            if (LockChangedEvent != null)
                            {
                                LockChangedEvent(m_UiLockReason, sMessage2);
                            }
                        
                    }
                }
            }
        }

        public static bool TemporaryLockOverride
        {
            get 
            {
                return m_bTemporaryJobLockOverride;
            }
            set
            {
                m_bTemporaryJobLockOverride = value;
            }
        }
       

        public static bool LockUiForRemoteControl
        {
             set
             {
               if(  m_UiLockReason.HasFlag(UiLockReason.RemoteControl) != value )
               {
                   if (m_UiLockReason.HasFlag(UiLockReason.RemoteControl) && !value)
                       m_UiLockReason &= ~UiLockReason.RemoteControl;
                   else
                   {
                       if (!m_UiLockReason.HasFlag(UiLockReason.RemoteControl))
                       {
                           if (value)
                               m_UiLockReason |= UiLockReason.RemoteControl;
                       }
                   }

                   // Unlike tracking, this notification doesn't depend on the dongle enforcement
                   // flag.
                   if (!m_bTemporaryJobLockOverride)
                   {
                          string sMessage2 = GetFormattedMessageForUiLockReason(s_IsUILockedMessage2);
                          if (LockChangedEvent != null)
                          {
                                LockChangedEvent(m_UiLockReason, sMessage2);
                          }
                       
                   }
               }
             }

        }

        public static string GetLockMessage()
        {
            return GetFormattedMessageForUiLockReason(s_IsUILockedMessage1);
        }

        public static string GetNotAllFieldsWereAppliedMessage()
        {
            return GetFormattedMessageForUiLockReason(s_IsUILockedMessage4);
        }

        static string GetFormattedMessageForUiLockReason(string sFormatString)
        {
            string sMessage = String.Empty;
            // Tracking wins when both flags are set; e.g. message 1 then reads "User Interface is
            // locked to protect system while tracking." With neither flag set, the result is an
            // empty string.
            if (m_UiLockReason.HasFlag(UiLockReason.Tracking))
                sMessage = String.Format(sFormatString, "tracking");
            else if (m_UiLockReason.HasFlag(UiLockReason.RemoteControl))
                sMessage = String.Format(sFormatString, "using remote control");

            return sMessage;
        }
    }
}
