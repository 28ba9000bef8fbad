namespace WeldeNor
{
    /// <summary>
    /// Holds the version 1 of constants used by the rest of the project
    /// </summary>
    public static partial class Constants
    {
        #region Enumeration
        /// <summary>
        /// Each command reports one of these values through its PayloadType property. For example,
        /// CDiscoveryCmd reports DiscoveryCmd.
        /// </summary>
        public enum EPayloadType
        {
            Connect,

            ConnectCmd,

            Disconnect,

            DisconnectCmd,

            Discovery,

            DiscoveryCmd
        }
        #endregion
    }
}
