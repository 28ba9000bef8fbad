namespace WeldeNor
{
    using System;
    public class CTimp128T : ITimpDevice
    {
        private CTimp128TDeviceProps _Timp128TDeviceProps = new CTimp128TDeviceProps();
        /// <summary>
        /// The constructor hands its own props object to SetLocationID, so that object gets its own
        /// one-node LocationID and, through SetLocationNodes, the same node array as its default
        /// location.
        /// </summary>
        public CTimp128T()
        {
            // A ref object parameter needs a variable of type object, so the field is copied into
            // this local; reassigning obj in the method leaves the field unchanged.
            object data = _Timp128TDeviceProps;
            SetLocationID(ref data);
        }

        public CTimp128TDeviceProps Timp128TDeviceProps
        {
            get { return _Timp128TDeviceProps; }
            // Assigning new props here does not rerun SetLocationID.
            set { _Timp128TDeviceProps = value; }
        }

        public void SetLocationID(ref object obj)
        {
            //给自己赋默认场站母线ID
            CIDNode nodeSelf = new CIDNode();
            // ObjectID is read once here, so a later change to it does not reach this node.
            nodeSelf.ObjectID = Timp128TDeviceProps.ObjectID;
            nodeSelf.Type = (uint)Constants.EDataType.Timp128T;
            CIDNode[] idNodes = {nodeSelf};
            Timp128TDeviceProps.LocationID.IDNode = idNodes;

            //给子设备赋默认场站母线ID
            CTimp128TDeviceProps dev = obj as CTimp128TDeviceProps;
            // For any other type, or null, the as cast gives null and only the own LocationID is
            // set.
            if (dev != null)
            {
                //默认位置是自己
                dev.SetLocationNodes(idNodes, true);
            }
        }
    }

    public class CTimp128TD : ITimpDevice
    {
        private CTimp128TDDeviceProps _Timp128TDDeviceProps = new CTimp128TDDeviceProps();
        /// <summary>
        /// Same pattern as CTimp128T, with the node typed Timp128TD.
        /// </summary>
        public CTimp128TD()
        {
            object data = _Timp128TDDeviceProps;
            SetLocationID(ref data);
        }

        public CTimp128TDDeviceProps Timp128TDDeviceProps
        {
            get { return _Timp128TDDeviceProps; }
            set { _Timp128TDDeviceProps = value; }
        }

        public void SetLocationID(ref object obj)
        {
            //给自己赋默认场站母线ID
            CIDNode nodeSelf = new CIDNode();
            nodeSelf.ObjectID = Timp128TDDeviceProps.ObjectID;
            nodeSelf.Type = (uint)Constants.EDataType.Timp128TD;
            CIDNode[] idNodes = {nodeSelf};
            Timp128TDDeviceProps.LocationID.IDNode = idNodes;

            //给子设备赋默认场站母线ID
            CTimp128TDDeviceProps dev = obj as CTimp128TDDeviceProps;
            if (dev != null)
            {
                //默认位置是自己
                dev.SetLocationNodes(idNodes, true);
            }
        }
    }
}
