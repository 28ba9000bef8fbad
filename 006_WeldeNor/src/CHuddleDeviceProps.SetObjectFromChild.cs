namespace WeldeNor
{
    /// <summary>
    /// Huddle Device Props, part of the partial class of CHuddleDeviceProps.
    /// </summary>
    public partial class CHuddleDeviceProps
    {
    }
} // END namespace WeldeNor
