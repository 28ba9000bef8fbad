/*
 * Declares the event delegate types shared across the program; each one takes the sender and one
 * arguments object.
 */
namespace Common
{
    // The handlers of the events whose arguments EventArgs.cs holds, one per arguments class.
    public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);

    public delegate void LiveFileReadyEventHandler(object sender, LiveFileReadyEventArgs e);

    /// <summary>
    /// The device change handler gets DeviceArrivalEventArgs as its arguments.
    /// </summary>
    public delegate void DeviceChangeEventHandler(object sender, DeviceArrivalEventArgs e);

    /// <summary>
    /// CmdEditorVM's BusinessManager_CommandReceived has this shape and reads the command from
    /// e.Cmd.
    /// </summary>
    public delegate void CommandReceivedEventHandler(object sender, CommandReceivedEventArgs e);

    public delegate void DisconnectedEventHandler(object sender, DisconnectedEventArgs e);

    public delegate void FirmwareUpdateEventHandler(object sender, FirmwareUpdateEventArgs e);

    public delegate void CrosspointChangedEventHandler(object sender, CrosspointChangedEventArgs e);

    public delegate void AssetChangedEventHandler(object sender, AssetChangedEventArgs e);

    public delegate void GroupChangedEventHandler(object sender, GroupChangedEventArgs e);
}
