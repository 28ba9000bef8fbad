namespace WeldeNor
{
    /// <summary>-CHuddleDeviceProps.cs-</summary>
    /// <summary>This file is a sub-file to CHuddleDeviceProps.cs.</summary>
    /// <summary>It deals strictly with the ExtInitializer and Dispose methods.</summary>
    public partial class CHuddleDeviceProps
    {
        /// <summary>
        /// Do an object specific extended initialization.  Called at the end of the constructors.
        /// </summary>
        public override void ExtInitializer()
        {

        }

        /// <summary>
        /// Clean up when done with the object.
        /// </summary>
        public void Dispose()
        {
        }
    }
} // END namespace WeldeNor
