namespace WeldeNor
{
    /// <summary>-CHuddleDeviceProps.cs-</summary>
    /// <summary>This file is a sub-file to CHuddleDeviceProps.cs.</summary>
    /// <summary>It deals strictly with Overrides methods.</summary>
    public partial class CHuddleDeviceProps
    {
        /// <summary>
        /// Clear any unknown nodes and attributes saved from previous XML parsing.
        /// </summary>
        public override void ClearExtraNodes()
        {
            // Drops this object's saved unknown XML before clearing each child's.
            this._UnknownNodes.Clear();
            this._UnknownAttributes.Clear();

            // Fixed slot indexes: this needs two AuxReceive, three microphones, two outputs, two
            // speaker outputs and two processing blocks, all non-null. The BMACTH and Bluetooth
            // arrays are not visited here.
            this.AuxReceive[0].ClearExtraNodes();
            this.AuxReceive[1].ClearExtraNodes();
            this.AuxTransmit.ClearExtraNodes();
            this.HuddleMicrophone[0].ClearExtraNodes();
            this.HuddleMicrophone[1].ClearExtraNodes();
            this.HuddleMicrophone[2].ClearExtraNodes();
            this.HuddleOutput[0].ClearExtraNodes();
            this.HuddleOutput[1].ClearExtraNodes();
            this.HuddleLineInput.ClearExtraNodes();
            this.HuddleSpeakerOutput[0].ClearExtraNodes();
            this.HuddleSpeakerOutput[1].ClearExtraNodes();
            this.HuddleProcBlock[0].ClearExtraNodes();
            this.HuddleProcBlock[1].ClearExtraNodes();

        }
    }
} // END namespace WeldeNor
