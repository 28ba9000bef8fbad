/*
 * Builds a one-node location ID for the device's property object from that object's ID and the
 * BMA360Dante data type at construction, then passes the same node array to the passed object.
 */
using System;

namespace WeldeNor
{
    public class CBMA360Dante : ITimpDevice
    {
        private CBMA360DanteDeviceProps _BMA360DanteDeviceProps = new CBMA360DanteDeviceProps();
        public CBMA360Dante()
        {
            // Held in an object local because SetLocationID takes a ref object; it is the same
            // instance as the field.
            object objBMA360DanteDeviceProps = _BMA360DanteDeviceProps;
            SetLocationID(ref objBMA360DanteDeviceProps);
        }
        public CBMA360DanteDeviceProps BMA360DanteDeviceProps
        {
            get { return _BMA360DanteDeviceProps; }
            set { _BMA360DanteDeviceProps = value; }
        }
        public void SetLocationID(ref object obj)
        {
            CIDNode node = new CIDNode();
            node.ObjectID = BMA360DanteDeviceProps.ObjectID;
            node.Type = (uint)Constants.EDataType.BMA360Dante;
            CIDNode[] nodes = new CIDNode[1] { node };
            BMA360DanteDeviceProps.LocationID.IDNode = nodes;
            // Other types cast to null, so SetLocationNodes is skipped for them.
            CBMA360DanteDeviceProps tmpObj = obj as CBMA360DanteDeviceProps;
            if (tmpObj != null)
                tmpObj.SetLocationNodes(nodes, true);
        }
    }
}
