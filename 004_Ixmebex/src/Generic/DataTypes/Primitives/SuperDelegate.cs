namespace Ixmebex.Generic.DataTypes.Primitives
{
    #region << Usings / Imports >>

    using Ixmebex.Helpers;

    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;

    #endregion << Usings / Imports >>

    /// <summary>
    /// Publishes events to subscribers grouped by minimum firing interval. Each group is throttled
    /// separately, and a fire inside a transaction on the same thread is held back until the
    /// outermost transaction ends.
    /// </summary>
    [Serializable]
    public class SuperDelegate
    {
        #region << Private Fields >>

        private readonly string m_delegateName;

        /// <summary>
        /// Transaction state is per thread, so a transaction opened on one thread never holds back
        /// fires raised on another thread.
        /// </summary>
        [ThreadStatic]
        private static uint s_tlsbTransactionDepthCount;

        [ThreadStatic]
        private static Dictionary<SuperDelegate, HashSet<long>> s_tlsbSuperDelegatesInTransaction;

        [ThreadStatic]
        private static Dictionary<BaseSuperDelegate, List<FireInfo>> s_tlsbTransactionFireInfo;

        /// <summary>
        /// Keyed by minimum fire interval in milliseconds. Subscribers that share an interval share
        /// one EventInfo, and with it one stopwatch and one buffer.
        /// </summary>
        private readonly Dictionary<long, EventInfo> m_firingTable = new Dictionary<long, EventInfo>();

        private readonly object m_firingTableLock = new object();

        #endregion << Private Fields >>

        #region << Constructors >>

        /// <summary>
        /// The constructor taking a name is the public entry point. This one exists only so the
        /// class cannot be built without a name.
        /// </summary>
        private SuperDelegate()
        { }

        #endregion << Constructors >>

        #region << Public Properties >>

        /// <summary>
        /// Gets the name of the delegate.
        /// </summary>
        /// <value>The name of the delegate.</value>
        public string DelegateName
        {
            get
            {
                return this.m_delegateName;
            }
        }

        /// <summary>
        /// Gets the subscriber count.
        /// </summary>
        /// <value>The subscriber count.</value>
        public int SubscriberCount
        {
            get
            {
                int count = 0;

                // The lock keeps the table from changing while it is enumerated. Subscribe and
                // Unsubscribe take the same lock.
                lock (this.m_firingTableLock)
                {
                    if (this.m_firingTable.Count > 0)
                    {
                        foreach (long key in this.m_firingTable.Keys)
                        {
                            EventInfo ei = this.m_firingTable[key];

                            if (ei != null)
                            {
                                count += ei.TotalSubscribers();
                            }
                        }
                    }
                }
                return count;
            }
        }

        /// <summary>
        /// Gets the transaction depth count.
        /// </summary>
        /// <value>The transaction depth count.</value>
        public static uint TransactionDepthCount
        {
            get
            {
                return SuperDelegate.s_tlsbTransactionDepthCount;
            }
        }

        #endregion << Public Properties >>

        #region << Public Functions >>

        /// <summary>
        /// Initializes a new instance of the <see cref="SuperDelegate"/> class.
        /// </summary>
        public SuperDelegate(string name)
        {
            // A null or empty name becomes "<Unknown>", so DelegateName is never null when it is
            // built into log text.
            this.m_delegateName = string.IsNullOrEmpty(name) ? "<Unknown>" : name;
        }

        /// <summary>
        /// Removes the subscriber.
        /// </summary>
        public void RemoveAllSubscribers()
        {
            lock (this.m_firingTableLock)
            {
                this.m_firingTable.Clear();
            }
        }

        /// <summary>
        /// Subscribes to.
        /// </summary>
        /// <param name="eh">The eh.</param>
        /// <param name="nMinFireIntervalMs">Minimum length of the fire interval ms.</param>
        public void SubscribeTo(BaseSuperDelegate eh, long nMinFireIntervalMs)
        {
            this.SubscribeTo(eh, nMinFireIntervalMs, null, null);
        }

        /// <summary>
        /// Remove the delegate from the list of subscribers.  Note that any inflight events or
        /// events still due to fire, for that particular delegate, will still trigger the
        /// delegate as the delegate can no longer be removed from the invocation list.
        /// </summary>
        /// <param name="eh">The eh.</param>
        public void UnSubscribeTo(BaseSuperDelegate eh)
        {
            lock (this.m_firingTableLock)
            {
                // Removes the subscriber from every interval group. Empty groups stay in the
                // table, and their stopwatches keep running.
                foreach (long key in this.m_firingTable.Keys)
                {
                    this.m_firingTable[key].Unsubscribe(eh);
                }
            }
        }

        /// <summary>
        /// Subscribes to.
        /// </summary>
        /// <param name="eh">The eh.</param>
        /// <param name="nMinFireIntervalMilliseconds">Minimum length of the fire interval milliseconds.</param>
        /// <param name="eventArgsList">The event arguments list.</param>
        /// <param name="sender">The sender.</param>
        public void SubscribeTo(BaseSuperDelegate eh, long nMinFireIntervalMilliseconds, List<EventArgs> eventArgsList, object sender)
        {
            if (eh == null)
            {
                return;
            }

            lock (this.m_firingTableLock)
            {
                // The key is the interval itself, so subscribing twice with intervals of 100 and
                // 250 creates two separate groups.
                long nKey = this.GenerateKey(nMinFireIntervalMilliseconds);

                if (this.m_firingTable.ContainsKey(nKey))
                {
                    this.m_firingTable[nKey].Subscribe(eh);
                }
                else
                {
                    EventInfo ei = new EventInfo(eh, nMinFireIntervalMilliseconds);
                    this.m_firingTable.Add(nKey, ei);
                }
            }

            // Replays the caller's backlog to the new subscriber only. Both a non-empty list and a
            // non-null sender are required, otherwise nothing is replayed.
            if ((eventArgsList != null && eventArgsList.Count > 0) && sender != null)
            {
                // This throwaway instance has only this one subscriber at interval 0, so every
                // replayed entry fires at once and existing subscribers never see the replay.
                SuperDelegate localSuperDelegate = new SuperDelegate(this.DelegateName + "_subscribing");

                // Subscribe without event args, as we'll save up the buffered event args and push them
                // here and now without waiting for any firing schedule.  That way, should the subscriber
                // fire the event in the following loop, it gets a live version of the event rather than
                // a buffered version of the event if both the buffering and firing timings coincide.
                localSuperDelegate.SubscribeTo(eh, 0);

                foreach (EventArgs eventArgs in eventArgsList)
                {
                    localSuperDelegate.Fire(sender, eventArgs);
                }

                // This runs outside m_firingTableLock on purpose: the replay calls user code, and
                // taking the lock there could deadlock.
                localSuperDelegate.UnSubscribeTo(eh);
            }
        }

        /// <summary>
        /// Remove the delegate from the subscription with a specific firing interval
        /// </summary>
        /// <param name="eh">The eh.</param>
        /// <param name="nMinFireIntervalMilliseconds">The n minimum fire interval milliseconds.</param>
        public void UnSubscribeTo(BaseSuperDelegate eh, long nMinFireIntervalMilliseconds)
        {
            lock (this.m_firingTableLock)
            {
                long nKey = this.GenerateKey(nMinFireIntervalMilliseconds);
                if (this.m_firingTable.ContainsKey(nKey))
                {
                    this.m_firingTable[nKey].Unsubscribe(eh);
                }
            }
        }

        /// <summary>
        /// Fire the event to all subscribers
        /// </summary>
        /// <param name="sender"> </param>
        /// <param name="eventArgs"> </param>
        public void Fire(object sender, EventArgs eventArgs)
        {
            // Wraps the single argument so that one path handles buffering and throttling. A null
            // eventArgs is still added as one entry.
            List<EventArgs> objList = new List<EventArgs>();
            objList.Add(eventArgs);
            this.Fire(sender, objList);
        }

        /// <summary>
        /// Fires the specified sender.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgsList">The event arguments list.</param>
        public void Fire(
            object sender,
            IList<EventArgs> eventArgsList)
        {
            // Any failure is logged and swallowed, so a caller of Fire never sees an exception
            // from here.
            try
            {
                this.FireInternal(sender, this.TargetsPassedMinFiringInterval(eventArgsList));
            }
            catch (Exception ex)
            {
                WindowsEvent.Log(ex);
            }
        }

        /// <summary>
        /// Fires the internal.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="targetsPassedMinFiringInterval">The targets passed minimum firing interval.</param>
        private void FireInternal(
            object sender,
            Dictionary<long, EventInfo> targetsPassedMinFiringInterval)
        {
            foreach (long key in targetsPassedMinFiringInterval.Keys)
            {
                EventInfo ei = targetsPassedMinFiringInterval[key];

                // Each interval group gets its own try, so a failure in one group does not stop
                // the other groups from firing.
                try
                {
                    List<BaseSuperDelegate> invocationList = ei.FireList();

                    // Logs a warning (level 1) when more than 30 subscribers share one interval
                    // group. This is only a diagnostic and firing goes ahead.
                    if (ei.TotalSubscribers() > 30)
                    {
                        WindowsEvent.Log("SuperDelegate.Fire \"" + this.DelegateName + "\" has more than 30 subscriptions" + "\n\n" + "Sender = " + (sender != null ? sender.ToString() : null), 1);
                    }

                    this.ActualFire(
                        sender,
                        invocationList,
                        ei);
                }
                catch (Exception ex)
                {
                    WindowsEvent.Log(ex);
                }
            }
        }

        /// <summary>
        /// This function does the 'actual' firing
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="invocationList">the invocation list</param>
        /// <param name="ei">the event info</param>
        private void ActualFire(
            object sender,
            List<BaseSuperDelegate> invocationList,
            EventInfo ei)
        {
            // Passes everything buffered for this group since its last fire, not just the current
            // arguments. For example, three quick Fire calls on a 500 ms group deliver all three
            // arguments together on the next fire that passes the check.
            IList<EventArgs> eventArgsList = ei.GetBuffer();

            foreach (BaseSuperDelegate baseSuperDelegate in invocationList)
            {
                FireInfo fireInfo = new FireInfo(
                    baseSuperDelegate,
                    sender,
                    eventArgsList,
                    new List<EventInfo>() { ei },
                    this.DelegateName);

                // Outside a transaction the event fires at once. Inside one, it is queued per
                // subscriber and delivered once when the depth returns to zero.
                if (s_tlsbTransactionDepthCount == 0)
                {
                    SuperDelegate.FirePrivate(fireInfo);
                }
                else
                {
                    // The queue dictionary exists once StartTransaction has run on this thread. A
                    // depth above zero implies that, because only StartTransaction raises the
                    // depth.
                    if (!s_tlsbTransactionFireInfo.ContainsKey(fireInfo.Delegate))
                    {
                        s_tlsbTransactionFireInfo.Add(fireInfo.Delegate, new List<FireInfo>());
                    }

                    s_tlsbTransactionFireInfo[fireInfo.Delegate].Add(fireInfo);
                }
            }
        }

        /// <summary>
        /// targetss the passed minimum firing interval.
        /// </summary>
        /// <param name="eventArgsList">The event arguments list.</param>
        /// <returns></returns>
        private Dictionary<long, EventInfo> TargetsPassedMinFiringInterval(
            IList<EventArgs> eventArgsList)
        {
            Dictionary<long, EventInfo> eventInfoFiringTable =
                new Dictionary<long, EventInfo>();

            lock (this.m_firingTableLock)
            {
                foreach (long nKey in this.m_firingTable.Keys)
                {
                    EventInfo ei = this.m_firingTable[nKey];

                    // Arguments are buffered for every group, including groups that are still
                    // throttled, so nothing is lost. It is all delivered on that group's next
                    // fire.
                    ei.Buffer(eventArgsList);

                    long ms = ei.StopWatch.ElapsedMilliseconds;

                    bool addedAlready = PreviouslyAddedToTransaction(this, nKey);

                    // A group fires when any of these hold: it already fired in this transaction,
                    // its stopwatch has never started, more than its interval has passed, or its
                    // interval is 0.
                    if (addedAlready
                      || !ei.StopWatch.IsRunning
                      || ms > ei.m_minFireIntervalMilliseconds
                      || ei.m_minFireIntervalMilliseconds == 0)
                    {
                        // Inside a transaction, the stopwatch restarts only on the first fire of
                        // the group. Later fires join the held-back batch without pushing the
                        // throttle window forward.
                        if (!addedAlready)
                        {
                            ei.StopWatch.Reset();
                            ei.StopWatch.Start();

                            AddToTransactionIfInTranaction(this, nKey);
                        }

                        // The clone is taken while the lock is held, so the firing done after the
                        // lock is released works on a snapshot, not the live entry.
                        EventInfo clonedEventInfo = ei.CloneWithoutStopwatch();
                        eventInfoFiringTable.Add(nKey, clonedEventInfo);
                    }
                }
            }
            return eventInfoFiringTable;
        }

        /// <summary>
        /// Adds to transaction if in tranaction.
        /// </summary>
        /// <param name="superDelegate">The super delegate.</param>
        /// <param name="nKey">The n key.</param>
        private static void AddToTransactionIfInTranaction(SuperDelegate superDelegate, long nKey)
        {
            // Outside a transaction there is nothing to record. Throttling then depends on the
            // stopwatch alone.
            if (s_tlsbTransactionDepthCount > 0)
            {
                HashSet<long> hashList;
                if (s_tlsbSuperDelegatesInTransaction.TryGetValue(superDelegate, out hashList))
                {
                    hashList.Add(nKey);
                }
                else
                {
                    s_tlsbSuperDelegatesInTransaction.Add(superDelegate, new HashSet<long> { nKey });
                }
            }
        }

        /// <summary>
        /// Previouslies the added to transaction.
        /// </summary>
        /// <param name="superDelegate">The super delegate.</param>
        /// <param name="firingKey">The firing key.</param>
        /// <returns></returns>
        private static bool PreviouslyAddedToTransaction(SuperDelegate superDelegate, long firingKey)
        {
            // Also avoids touching the per-thread dictionaries, which stay null until
            // StartTransaction first runs on this thread.
            if (s_tlsbTransactionDepthCount == 0)
            {
                return false;
            }

            HashSet<long> hashList;
            return s_tlsbSuperDelegatesInTransaction.TryGetValue(superDelegate, out hashList) && hashList.Contains(firingKey);
        }

        #endregion << Public Functions >>

        #region << Internal Functions >>

        /// <summary>
        /// Starts the transaction.
        /// </summary>
        internal static void StartTransaction()
        {
            // Sets up this thread's state the first time only. Later transactions reuse and clear
            // the same collections.
            if (s_tlsbTransactionFireInfo == null)
            {
                s_tlsbTransactionDepthCount = 0;
                s_tlsbTransactionFireInfo = new Dictionary<BaseSuperDelegate, List<FireInfo>>();
                s_tlsbSuperDelegatesInTransaction = new Dictionary<SuperDelegate, HashSet<long>>();
            }

            // Nested transactions only raise the depth. Fires are released only when the outermost
            // transaction ends.
            s_tlsbTransactionDepthCount++;
        }

        /// <summary>
        /// Ends the transaction.
        /// </summary>
        internal static void EndTransaction()
        {
            try
            {
                // Each call must pair with one StartTransaction. An extra call when the depth is 0
                // wraps the unsigned depth to uint.MaxValue, and from then on every later fire on
                // this thread is queued.
                s_tlsbTransactionDepthCount--;

                if (s_tlsbTransactionDepthCount == 0)
                {
                    // Combines every fire queued for one subscriber into a single call, passing
                    // all the arguments and all the source groups. The sender becomes null.
                    List<FireInfo> theFireList = new List<FireInfo>();

                    foreach (var thingy in s_tlsbTransactionFireInfo)
                    {
                        List<EventArgs> theEventArgs = new List<EventArgs>();
                        List<EventInfo> theEventInfo = new List<EventInfo>();

                        foreach (var i in thingy.Value)
                        {
                            theEventArgs.AddRange(i.Eventargs);
                            theEventInfo.AddRange(i.Eventinfo);
                        }

                        FireInfo superFire = new FireInfo(thingy.Key, null, theEventArgs, theEventInfo, "Transaction!");
                        theFireList.Add(superFire);
                    }

                    // Both collections are cleared before any subscriber runs, so a subscriber
                    // that fires again or opens a new transaction starts from empty state.
                    s_tlsbTransactionFireInfo.Clear();

                    s_tlsbSuperDelegatesInTransaction.Clear();

                    foreach (FireInfo fireInfo in theFireList)
                    {
                        SuperDelegate.FirePrivate(fireInfo);
                    }
                }
            }
            catch (Exception ex)
            {
                WindowsEvent.Log(ex);
            }
        }

        #endregion << Internal Functions >>

        #region << Private Functions >> 

        /// <summary>
        /// Generates the key.
        /// </summary>
        /// <param name="nMinFireIntervalMilliseconds">The n minimum fire interval milliseconds.</param>
        /// <returns></returns>
        private long GenerateKey(long nMinFireIntervalMilliseconds)
        {
            // The interval is used directly as the key. Two intervals map to the same group only
            // if they are equal.
            return nMinFireIntervalMilliseconds;
        }

        /// <summary>
        /// This function does the 'actual' firing.
        /// </summary>
        /// <param name="fireInfo">The fire info.</param>
        private static void FirePrivate(FireInfo fireInfo)
        {
            try
            {
                if (fireInfo == null) { return; }

                BaseSuperDelegate eh = fireInfo.Delegate;
                List<EventInfo> eventinfo = fireInfo.Eventinfo;
                string theStackTrace = string.Empty;

                try
                {
                    // A subscriber is never called with an empty argument list, for example when a
                    // group's buffer was already empty.
                    if (eh != null && fireInfo.Eventargs.Count > 0)
                    {
                        eh.Invoke(fireInfo.Sender, fireInfo.Eventargs);
                    }
                }
                catch (System.Runtime.Serialization.SerializationException e)
                {
                    // Any failure while calling the subscriber drops it from every group that fed
                    // this fire, so it is not called again. This applies to serialization,
                    // remoting and general errors alike.
                    foreach (EventInfo ei in eventinfo)
                    {
                        ei.Unsubscribe(eh);
                    }

                    WindowsEvent.Log(
                      "DecimatedDelegate.Fire \"" + fireInfo.DelegateName + "\" EVENTARGS CONTAINS DATA THAT IS NOT MARKED AS SERIALIZABLE" + "\n\n" + e + "\n\nOurStack:" + theStackTrace
                        , 2);
                }
                catch (System.Runtime.Remoting.RemotingException e)
                {
                    foreach (EventInfo ei in eventinfo)
                    {
                        ei.Unsubscribe(eh);
                    }

                    WindowsEvent.Log(
                      "DecimatedDelegate.Fire \""
                       + fireInfo.DelegateName
                       + "\" Could be either:\n"
                       + " \"Cannot call non-public or static methods remotely\"\n"
                        + "         ... or : InitializeLifetimeService not returning null on target of invocation"
                       + "\n\n"
                       + e
                       + "\n\nOurStack:" + theStackTrace
                       , 3);
                }
                catch (Exception e)
                {
                    foreach (EventInfo ei in eventinfo)
                    {
                        ei.Unsubscribe(eh);
                    }

                    WindowsEvent.Log(e);
                }
            }
            catch (Exception ex)
            {
                WindowsEvent.Log(ex);
            }
        }

        /// <summary>
        /// Gets the stack trace.
        /// </summary>
        /// <param name="nMaxDepth">The n maximum depth.</param>
        /// <returns></returns>
        private static string GetStackTrace(int nMaxDepth)
        {
            string theStackTrace = string.Empty;
            StackTrace trace = new StackTrace(0, true);

            // Starts at index 1 to skip this method's own frame. Both the frame count and
            // nMaxDepth limit how many frames are included.
            for (int i = 1; i < trace.FrameCount && i < nMaxDepth; i++)
            {
                StackFrame frame = trace.GetFrame(i);
                string fileName = frame.GetFileName();

                // Frames with no debug symbols return a null file name. That becomes an empty
                // string so the formatted line still has three fields.
                if (fileName == null)
                {
                    fileName = string.Empty;
                }
                else
                {
                    fileName = Path.GetFileName(fileName);
                }

                string line = frame.GetFileLineNumber().ToString();
                string mName = string.Empty;

                if (frame.GetMethod() != null)
                {
                    mName = frame.GetMethod().ToString();
                }

                theStackTrace += string.Format("{0} {1} {2}\r\n", fileName, line, mName);
            }

            return theStackTrace;
        }

        #endregion << Private Functions >>
    }

    /// <summary>
    /// Used to buffer any event posts to a SuperDelegate for the duration of the
    /// time between the using( ... ) and .Dispose()
    /// </summary>
    public class SuperDelegateTransaction : IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SuperDelegateTransaction"/> class.
        /// </summary>
        public SuperDelegateTransaction()
        { SuperDelegate.StartTransaction(); }

        /// <summary>
        /// Each instance calls EndTransaction again every time it is disposed. It must be disposed
        /// exactly once, on the same thread that created it, for the depth to stay balanced.
        /// </summary>
        public void Dispose()
        { SuperDelegate.EndTransaction(); }
    }
}
