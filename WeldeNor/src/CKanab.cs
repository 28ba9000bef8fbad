using System;

namespace WeldeNor
{
    #region master collections

    /// <summary>
    /// Holds five device property objects and ties each one to a location path built from the
    /// KanabDeviceProps object ID. Field initializers create all five before the constructor body
    /// runs, so each one can be linked there.
    /// </summary>
    public class CKanab
    {
        public CKanab()
        {
            // Each call rebuilds the path and reassigns KanabDeviceProps.LocationID, so every
            // device gets its own one-element array with the same content. A device replaced later
            // through its setter is not linked until SetLocationID is called again.
            object obj = this._KBMA2DeviceProps;
            this.SetLocationID(ref obj);
            obj = this._KUSBExpanderDeviceProps;
            this.SetLocationID(ref obj);
            obj = this._CTKBeamForm2DeviceProps;
            this.SetLocationID(ref obj);
            obj = this._KBluetoothDeviceProps;
            this.SetLocationID(ref obj);
            obj = this._KanabDeviceProps;
            this.SetLocationID(ref obj);
        }

        private CKBMA2DeviceProps _KBMA2DeviceProps = new();
        public CKBMA2DeviceProps KBMA2DeviceProps
        {
            get { return this._KBMA2DeviceProps; }
            set { this._KBMA2DeviceProps = value; }
        }

        private CKUSBExpanderDeviceProps _KUSBExpanderDeviceProps = new();
        public CKUSBExpanderDeviceProps KUSBExpanderDeviceProps
        {
            get { return this._KUSBExpanderDeviceProps; }
            set { this._KUSBExpanderDeviceProps = value; }
        }

        private CCTKBeamForm2DeviceProps _CTKBeamForm2DeviceProps = new();
        public CCTKBeamForm2DeviceProps CTKBeamForm2DeviceProps
        {
            get { return this._CTKBeamForm2DeviceProps; }
            set { this._CTKBeamForm2DeviceProps = value; }
        }

        private CKBluetoothDeviceProps _KBluetoothDeviceProps = new();
        public CKBluetoothDeviceProps KBluetoothDeviceProps
        {
            get { return this._KBluetoothDeviceProps; }
            set { this._KBluetoothDeviceProps = value; }
        }

        private CKanabDeviceProps _KanabDeviceProps = new();
        public CKanabDeviceProps KanabDeviceProps
        {
            get { return this._KanabDeviceProps; }
            set { this._KanabDeviceProps = value; }
        }


        // Does a little extra behind the scenes stuff for mapping LocationID values to 
        // DeviceProps for subordinate devices.  We normally expect to associate a device
        // to controller MM using a Null as the second parameter, and there is a separate CTDevMap
        // structure for that.  But other associations that do not involve the controller don't
        // get embedded in a CTDevMap because you don't have a single DeviceProps to ref up there
        // for the top.  That prompts us to find a work around and this SetLocationID seems to be it.  When 
        // two related devices don't need a key other than their own object ID's to define the 
        // LocationID's, we make one here and don't use a CTDevMap.
        public void SetLocationID(ref object obj)
        {
            // Throws if KanabDeviceProps has been set to null.
            CIDNode expanderIDNode = new();
            expanderIDNode.ObjectID = this.KanabDeviceProps.ObjectID;
            expanderIDNode.Type = (uint)Constants.EDataType.Kanab;
            CIDNode[] idNodeSet = new CIDNode[1];
            idNodeSet[0] = expanderIDNode;
            this.KanabDeviceProps.LocationID.IDNode = idNodeSet;

            // An object of none of these types only resets KanabDeviceProps.LocationID. The
            // reference passed by ref is never reassigned.
            if (obj is CKBMA2DeviceProps)
                (obj as CKBMA2DeviceProps).SetLocationNodes(idNodeSet, true);
            else if (obj is CKUSBExpanderDeviceProps)
                (obj as CKUSBExpanderDeviceProps).SetLocationNodes(idNodeSet, true);
            else if (obj is CCTKBeamForm2DeviceProps)
                (obj as CCTKBeamForm2DeviceProps).SetLocationNodes(idNodeSet, true);
            else if (obj is CKBluetoothDeviceProps)
                (obj as CKBluetoothDeviceProps).SetLocationNodes(idNodeSet, true);
            else if (obj is CKanabDeviceProps)
                (obj as CKanabDeviceProps).SetLocationNodes(idNodeSet, true);
        }
    }

        #endregion
}
