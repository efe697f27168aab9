using System;

namespace Ixmebex.Time
{
    using Helpers;

    /// <summary>
    /// This interface is used to convert to and from CommonTime
    /// it should be used for any real-time conversion needs.
    /// </summary>
    public interface ITimeConverter
    {
        /// <summary>
        /// Convert an instrument time to a PC time.
        /// </summary>
        /// <param name="timeIn">The time to convert</param>
        /// <returns>The converted time</returns>
        PCInstrumentTime ConvertToPCInstrumentTime(InstrumentTime timeIn);

        /// <summary>
        /// Convert a common time to a PC time.
        /// </summary>
        /// <param name="timeIn">The time to convert</param>
        /// <returns>The converted time</returns>
        PCInstrumentTime ConvertToPCInstrumentTime(CommonTime timeIn);

        /// <summary>
        /// Convrts an interinstrumenttime to an instrumenttime.
        /// </summary>
        /// <param name="instrumentTime">The time to convert</param>
        /// <param name="timeOriginUID">The instanceUID of the time originator</param>
        /// <returns>The converted time</returns>
        InstrumentTime ConvertToInstrumentTime(InstrumentTime instrumentTime, long timeOriginUID);

        /// <summary>
        /// Convrts an interinstrumenttime to an instrumenttime.
        /// </summary>
        /// <param name="instrumentTime">The time to convert</param>
        /// <param name="timeOriginUID">The instanceUID of the time originator</param>
        /// <returns>The converted time</returns>
        InstrumentTime ConvertToInstrumentTime(PCInstrumentTime instrumentTime, long timeOriginUID);

        /// <summary>
        /// Convrts an intercommon time to an instrument time
        /// </summary>
        /// <param name="commonTime">The time to convert</param>
        /// <param name="timeOriginUID">The instanceUID of the time originator</param>
        /// <returns>The converted time</returns>
        InstrumentTime ConvertToInstrumentTime(CommonTime commonTime, long timeOriginUID);

        /// <summary>
        /// Reverse time conversion, but does not populate timeOrigin field of the commontTime for all message types.
        /// </summary>
        /// <param name="instrTime">Instrument Time to Convert</param>
        /// <returns>Common Time</returns>
        CommonTime ConvertToCommonTime(InstrumentTime instrTime);

        /// <summary>
        /// Converter for a timeslot.
        /// </summary>
        /// <param name="instrTime">The timeslot</param>
        /// <returns>The common time</returns>
        CommonTime ConvertToCommonTime(PCInstrumentTime instrTime);

        /// <summary>
        /// Retrieve an approximate common time (for raw logging and other non-critical purposes).
        /// </summary>
        CommonTime GetApproximateCommonTime();
    }

    /// <summary>
    /// Provides and manages time services
    /// </summary>
    public interface ITimeProvider : ITimeConverter
    {
        /// <summary>
        /// Return to the caller whether the time has become stable/synchronised
        /// </summary>
        bool IsTimeStable();

        /// <summary>
        /// Returns whether we've had a NSH or an NSH/ESH sync event (minimum accuracy required)
        /// </summary>
        bool IsNshOrEshTimeStable();

        /// <summary>
        /// Gets the time source
        /// </summary>
        ETimeSource TimeSource { get; }

        /// <summary>
        /// Update PC clock UTC status flag - updated when SNTP or a GPS clock update is detected
        /// </summary>
        void SetUTCSynchronisedFlag(bool bUTCSynchronised);

        /// <summary>
        /// Updates whether the PC clock is synchronised with UTC - if not, we fail GPS clock timestamps
        /// </summary>
        bool IsUTCSynchronised();

        /// <summary>
        /// Updates what is being used to provide time updates.
        /// </summary>
        void SetTimeSource(ETimeSource timeSource);

        /// <summary>
        /// Called when a new time offset has been detected.
        /// </summary>
        void NewTimeOffsetHandler(long timeOriginatorUID, Helpers.InstrumentTime instrumentTime, Helpers.CommonTime commonTime, Helpers.InstrumentTime timeOfArrival, bool bFromNSH, Helpers.PCInstrumentTime? pcTimeOfArrival = null);

        /// <summary>
        /// This device can be asked for the most recent time offset to this device (NSH or ESH).
        /// </summary>
        void RegisterTimeOriginator(long deviceUID, RequestTimeOffsetFromTimeOriginatorDelegate requestTimeOffsetDelegate);

        /// <summary>
        /// Remove a time originator from the time service.
        /// </summary>
        void DeregisterTimeOriginator(long deviceUID);

        /// <summary>
        /// Send a message to our current time originator to sync time.
        /// </summary>
        void NSHTimeSetFromPC();

        /// <summary>
        /// Return a copy of the current time provider
        /// </summary>
        ITimeConverter GetTimeConverterSnapshot();

        /// <summary>
        /// How often we should sync up the PC's clock to the NSH clock (or whatever our closest reference is).
        /// </summary>
        int PCSystemTimeUpdateIntervalMinutes { set; }

        /// <summary>
        /// How much the PC clock can at most be different to the common time
        /// before we refuse to accept a new offset
        /// Default = 200ms.
        /// </summary>
        double MaximumTimeOffsetAcceptanceThresholdMs { set; }

        /// <summary>
        /// have to, at some point, obtain an nshOrEstTimeSync
        /// </summary>
        bool HaveNshOrEsh { get; set; }

        /// <summary>
        /// Replaces the common time offset for the given originator with the supplied instrument
        /// and common times, measured at time of arrival toa.
        /// </summary>
        void OverrideCommonTime(Helpers.InstrumentTime toa, long timeOriginatorUID, Helpers.InstrumentTime instrumentTime, Helpers.CommonTime commonTime);

        /// <summary>
        /// Marks that an NSH or ESH sync event has arrived; see HaveNshOrEsh and
        /// IsNshOrEshTimeStable.
        /// </summary>
        void NshOrEshSyncReceived();

        /// <summary>
        /// Initialise TimeProvider with its initial common time originator
        /// </summary>
        void SetCommonTimeOriginator(long instanceUIDValue);

        /// <summary>
        /// Used for production only - Set if NSH sync status reports UTC-based sync time
        /// </summary>
        void SetNshSyncStatusUtc(bool utcSyncStatus);
    }

    /// <summary>
    /// Function prototype for callers to provide to fetch new data from the time originator.
    /// </summary>
    public delegate void RequestTimeOffsetFromTimeOriginatorDelegate();
}
