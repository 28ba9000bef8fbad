using System;
using WeldeNor;

namespace Common
{
    /// <summary>
    /// Event arguments for the asset changed event
    /// </summary>
    public class AssetChangedEventArgs : EventArgs
    {
        /// <summary>
        /// The properties have public setters, so a handler can replace the location or change type
        /// seen by later handlers.
        /// </summary>
        public AssetChangedEventArgs(CLocationID objectLocationID, Enumerations.EAssetChangeType type)
        {
            ObjectLocationID = objectLocationID;
            ChangeType = type;
        }
        /// <summary>
        /// Location ID of the object that has changed
        /// </summary>
        public CLocationID ObjectLocationID { get; set; }

        /// <summary>
        /// The type of configuration change that has occurred
        /// </summary>
        public Enumerations.EAssetChangeType ChangeType { get; set; }
    }

    /// <summary>
    /// Carries a received command to subscribers; the command can be set only here in the
    /// constructor.
    /// </summary>
    public class CommandReceivedEventArgs : EventArgs
    {
        public CommandReceivedEventArgs(ICmd cmd)
        {
            Cmd = cmd;
        }

        public ICmd Cmd { get; private set; }
    }

    /// <summary>
    /// Event arguments for the crosspoint changed event
    /// </summary>
    public class CrosspointChangedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CrosspointChangedEventArgs"/> class.
        /// </summary>
        /// <param name="crosspoint">The crosspoint that changed</param>
        /// <param name="changeType">The type of change that occurred</param>
        public CrosspointChangedEventArgs(CCrosspoint crosspoint, Enumerations.ECrosspointChangeType changeType)
        {
            Crosspoint = crosspoint;
            ChangeType = changeType;
        }

        /// <summary>
        /// The Crosspoint that changed
        /// </summary>
        public CCrosspoint Crosspoint { get; }

        /// <summary>
        /// The type of configuration change that has occurred
        /// </summary>
        public Enumerations.ECrosspointChangeType ChangeType { get; }
    }

    /// <summary>
    /// Event when a device has arrived on the system
    /// </summary>
    public class DeviceArrivalEventArgs : System.EventArgs
    {
        /// <summary>
        /// TimeSinceLastSeen is kept as preformatted text; Arrival false reports the device leaving
        /// rather than arriving.
        /// </summary>
        public DeviceArrivalEventArgs(EDeviceTypes deviceType, CVTableDevice device, string timeSinceLastSeen, bool arrival)
        {
            DeviceType = deviceType;
            Device = device;
            TimeSinceLastSeen = timeSinceLastSeen;
            Arrival = arrival;
        }

        public EDeviceTypes DeviceType
        {
            get;
            private set;
        }

        public CVTableDevice Device
        {
            get;
            private set;
        }

        public string TimeSinceLastSeen
        {
            get;
            private set;
        }

        public bool Arrival
        {
            get;
            private set;
        }

        public override string ToString()
        {
            // Device must not be null, because its Name is read here without a check.
            return string.Format("{0} {1} {2} Arrival = {3}", DeviceType, Device.Name, TimeSinceLastSeen, Arrival);
        }
    }

    /// <summary>
    /// EventArgs for the DevicesChanged event
    /// </summary>
    public class DevicesChangedEventArgs : EventArgs
    {
        #region Delegates and Events
        /// <summary>
        /// Delegate to process completion of getting the device list.
        /// </summary>
        /// <param name="sender">Object that is sending the event.</param>
        /// <param name="args">Argument specific to the event.</param>
        public delegate void DevicesChangedEventHandler(object sender, DevicesChangedEventArgs args);
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DevicesChangedEventArgs"/> class with
        /// All parameters
        /// </summary>
        /// <param name="deviceLevel">The level of the device that changed</param>
        /// <param name="deviceLocation">The location ID of the device that has changed</param>
        /// <param name="changeType">What kind of change occurred</param>
        public DevicesChangedEventArgs(Enumerations.EDeviceLevel deviceLevel, CLocationID deviceLocation, Enumerations.EDevicesChangeType changeType)
        {
            // The four-argument overload chains here, so these three are always assigned first in
            // both overloads.
            DeviceLevel = deviceLevel;
            DeviceLocation = deviceLocation;
            ChangeType = changeType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DevicesChangedEventArgs"/> class with
        /// All parameters
        /// </summary>
        /// <param name="deviceLevel">The level of the device that changed</param>
        /// <param name="deviceLocation">The location ID of the device that has changed</param>
        /// <param name="changeType">What kind of change occurred</param>
        /// <param name="parentDeviceLocation">DN index of the device, needed with Control Station
        /// because it can have multiple expanders each with a label/description</param>
        public DevicesChangedEventArgs(Enumerations.EDeviceLevel deviceLevel, CLocationID deviceLocation, Enumerations.EDevicesChangeType changeType, CLocationID parentDeviceLocation)
            : this(deviceLevel, deviceLocation, changeType)
        {
            // Set only by this overload; the three-argument constructor leaves it null, which
            // marks a device that is not an Expander.
            ParentDeviceLocation = parentDeviceLocation;
        }

        /// <summary>
        /// The level of the device that changed
        /// </summary>
        public Enumerations.EDeviceLevel DeviceLevel { get; }

        /// <summary>
        /// The location ID of the device that has changed
        /// </summary>
        public CLocationID DeviceLocation { get; }

        /// <summary>
        /// What kind of change occurred
        /// </summary>
        public Enumerations.EDevicesChangeType ChangeType { get; }

        /// <summary>
        /// Location ID of the device containing the device that has changed
        /// or null if the device is not an Expander
        /// </summary>
        public CLocationID ParentDeviceLocation { get; }
    }

    /// <summary>
    /// Does not derive from EventArgs, so it cannot be used with the standard
    /// EventHandler&lt;TEventArgs&gt; pattern.
    /// </summary>
    public class DisconnectedEventArgs
    {
        public DisconnectedEventArgs(Enumerations.EDisconnectReason reason)
        {
            Reason = reason;
        }

        public Enumerations.EDisconnectReason Reason
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// A single payload covers both outcomes; subscribers check the code for success rather than
    /// relying on separate events.
    /// </summary>
    public class FirmwareUpdateEventArgs : EventArgs
    {

        public FirmwareUpdateEventArgs(Enumerations.EErrorCode code)
        {
            EErrorCode = code;
        }

        /// <summary>
        /// Error code from the notification, will be success if the update passed.
        /// </summary>
        public Enumerations.EErrorCode EErrorCode
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Notification event args for group config changes
    /// </summary>
    public class GroupChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Like AssetChangedEventArgs, both properties are publicly settable and can be changed by
        /// any handler.
        /// </summary>
        public GroupChangedEventArgs(CLocationID objectLocationID, Enumerations.EGroupChangeType type)
        {
            ObjectLocationID = objectLocationID;
            ChangeType = type;
        }
        /// <summary>
        /// Location ID of the object that has changed
        /// </summary>
        public CLocationID ObjectLocationID { get; set; }

        /// <summary>
        /// The type of configuration change that has occurred
        /// </summary>
        public Enumerations.EGroupChangeType ChangeType { get; set; }
    }

    public class LiveFileReadyEventArgs : EventArgs
    {
        /// <summary>
        /// Carries no data; the event itself is the signal that the live file is ready.
        /// </summary>
        public LiveFileReadyEventArgs() { }
    }

    public class ProgressEventArgs : EventArgs
    {

        /// <summary>
        /// The values are stored as passed and never checked against each other, so Step may exceed
        /// MaxSteps and PercentComplete need not equal Step divided by MaxSteps.
        /// </summary>
        public ProgressEventArgs(Enumerations.EErrorCode errorcode, decimal step, decimal maxSteps,
            decimal percentComplete, WeldeNor.Constants.EPayloadType progressReason, bool cancelable)
        {
            ErrorCode = errorcode;
            Step = step;
            MaxSteps = maxSteps;
            // Expected as a fraction, e.g. step 3 of 12 gives 0.25, not 25.
            PercentComplete = percentComplete;
            ProgressReason = progressReason;
            Cancelable = cancelable;
        }

        public Enumerations.EErrorCode ErrorCode
        {
            get;
            private set;
        }

        /// <summary>
        /// The current step of the process
        /// </summary>
        public decimal Step
        {
            get;
            private set;
        }

        /// <summary>
        /// The total number of steps in the process
        /// </summary>
        public decimal MaxSteps
        {
            get;
            private set;
        }

        /// <summary>
        /// Percentage complete 0.0 to 1.0
        /// </summary>
        public decimal PercentComplete
        {
            get;
            private set;
        }

        /// <summary>
        /// Which process is being reported
        /// </summary>
        public WeldeNor.Constants.EPayloadType ProgressReason
        {
            get;
            private set;
        }

        /// <summary>
        /// True if the process being reported is cancelable
        /// </summary>
        public bool Cancelable
        {
            get;
            private set;
        }

        public override string ToString()
        {
            // Prints, for example, "Success; 3/12; 0.25; ...", using the enum names and the raw
            // decimal values.
            return $"{ErrorCode}; {Step}/{MaxSteps}; {PercentComplete}; {ProgressReason}; Cancelable = {Cancelable}";
        }       
    }
}
