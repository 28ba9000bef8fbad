/*
 * Builds a new Timp48VTD device's location as a single node carrying its props' ObjectID and the
 * Timp48VTD type, written into the props' LocationID.IDNode and passed to SetLocationNodes.
 */
using System;

namespace WeldeNor
{
    public class CTimp48VTD : ITimpDevice
    {
        CTimp48VTDDeviceProps _Timp48VTDDeviceProps = new CTimp48VTDDeviceProps();
        public CTimp48VTD()
        {
            object arg = (object)_Timp48VTDDeviceProps;
            SetLocationID(ref arg);
        }
        public CTimp48VTDDeviceProps Timp48VTDDeviceProps
        {
            get { return _Timp48VTDDeviceProps; }
            set { _Timp48VTDDeviceProps = value; }
        }
        public void SetLocationID(ref object obj)
        {
            CIDNode node = new CIDNode();
            node.ObjectID = Timp48VTDDeviceProps.ObjectID;
            node.Type = (uint)Constants.EDataType.Timp48VTD;
            CIDNode[] nodes = new CIDNode[1];
            nodes[0] = node;
            Timp48VTDDeviceProps.LocationID.IDNode = nodes;
            // Any object that is not a CTimp48VTDDeviceProps, including null, yields null here, so
            // only IDNode on the held props is set.
            CTimp48VTDDeviceProps input = obj as CTimp48VTDDeviceProps;
            if (input != null)
                input.SetLocationNodes(nodes, true);
        }
    }
}
