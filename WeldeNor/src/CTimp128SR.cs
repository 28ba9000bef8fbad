/*
 * Gives each of two calibrator device classes, 128SR and 128SRD, a location ID made of one node
 * that holds its properties object's ObjectID and its data-type code. Each constructor passes its
 * own properties object to SetLocationID, which writes the one-node array into that object's
 * LocationID and then hands it to SetLocationNodes.
 */
using System;

namespace WeldeNor
{
    /// <summary>
    /// 128SR校准器
    /// </summary>
    public class CTimp128SR : ITimpDevice
    {
        private CTimp128SRDeviceProps _Timp128SRDeviceProps = new CTimp128SRDeviceProps();
        public CTimp128SR()
        {
            // obj refers to the same instance as the field, so the type check in SetLocationID
            // passes and SetLocationNodes runs on it.
            object obj = _Timp128SRDeviceProps;
            SetLocationID(ref obj);
        }

        public CTimp128SRDeviceProps Timp128SRDeviceProps { get { return _Timp128SRDeviceProps; } set { _Timp128SRDeviceProps = value; } }

        public void SetLocationID(ref object obj) 
        {
            CIDNode node = new CIDNode();
            // The ObjectID comes from the held properties, not from obj.
            node.ObjectID = Timp128SRDeviceProps.ObjectID;
            node.Type= (uint)Constants.EDataType.Timp128SR;
            CIDNode[] tIDNode = new CIDNode[] { node };
            Timp128SRDeviceProps.LocationID.IDNode = tIDNode;
            // When obj is null or another type, only LocationID.IDNode is set and SetLocationNodes
            // is skipped.
            CTimp128SRDeviceProps tDeviceProp = obj as CTimp128SRDeviceProps;
            if (tDeviceProp != null)
            {
                tDeviceProp.SetLocationNodes(tIDNode, true);
            }
        }
    }
    /// <summary>
    /// 128SRD校准器
    /// </summary>
    public class CTimp128SRD : ITimpDevice
    {
        private CTimp128SRDDeviceProps _Timp128SRDDeviceProps = new CTimp128SRDDeviceProps();
        public CTimp128SRD()
        {
            object obj = _Timp128SRDDeviceProps;
            SetLocationID(ref obj);
        }

        public CTimp128SRDDeviceProps Timp128SRDDeviceProps { get { return _Timp128SRDDeviceProps; } set { _Timp128SRDDeviceProps = value; } }

        public void SetLocationID(ref object obj)
        {
            CIDNode node = new CIDNode();
            node.ObjectID = Timp128SRDDeviceProps.ObjectID;
            // Apart from this type code and the properties class, this matches
            // CTimp128SR.SetLocationID.
            node.Type = (uint)Constants.EDataType.Timp128SRD;
            CIDNode[] tIDNode = new CIDNode[] { node };
            Timp128SRDDeviceProps.LocationID.IDNode = tIDNode;
            CTimp128SRDDeviceProps tDeviceProp = obj as CTimp128SRDDeviceProps;
            if (tDeviceProp != null)
            {
                tDeviceProp.SetLocationNodes(tIDNode, true);
            }
        }
    }
}
