/*
 * Gives a new Timp48VT device a one-element location path holding its props' ObjectID tagged with
 * the Timp48VT data type, set on the props both directly and through SetLocationNodes.
 */
using System;

namespace WeldeNor
{
    public class CTimp48VT : ITimpDevice
    {
        CTimp48VTDeviceProps _Timp48VTDeviceProps = new CTimp48VTDeviceProps();
        public CTimp48VT()
        {
            object arg = (object)_Timp48VTDeviceProps;
            // Passing the device's own props means both the direct IDNode assignment and
            // SetLocationNodes act on the same object.
            SetLocationID(ref arg);
        }
        public CTimp48VTDeviceProps Timp48VTDeviceProps
        {
            get { return _Timp48VTDeviceProps; }
            set { _Timp48VTDeviceProps = value; }
        }

        public void SetLocationID(ref object obj)
        {
            CIDNode node = new CIDNode();
            node.ObjectID = Timp48VTDeviceProps.ObjectID;
            node.Type = (uint)Constants.EDataType.Timp48VT;
            CIDNode[] nodes = new CIDNode[1];
            nodes[0] = node;
            Timp48VTDeviceProps.LocationID.IDNode = nodes;
            CTimp48VTDeviceProps input = obj as CTimp48VTDeviceProps;
            if (input != null)
                input.SetLocationNodes(nodes, true);
        }
    }
}
