/*
 * Two device classes each own one props object, which the constructor passes to SetLocationID;
 * that method builds a one-node ID path tagged with the device's data type and stores it on the
 * props. The classes differ only in props type and type tag.
 */
using WeldeNor;

namespace WeldeNor
{
    public class CTimp128 : ITimpDevice
    {
        private CTimp128DeviceProps _Timp128DeviceProps = new CTimp128DeviceProps();
        public CTimp128()
        {
            object obj = _Timp128DeviceProps as object;
            // Passing the field as object lets the cast in SetLocationID succeed, so
            // SetLocationNodes runs on this same instance.
            SetLocationID(ref obj);
        }
        public CTimp128DeviceProps Timp128DeviceProps { get { return _Timp128DeviceProps;  } set { _Timp128DeviceProps = value; } }
        public void SetLocationID(ref object obj)
        {
	        CIDNode cIDNode = new CIDNode();
	        // The ObjectID is read through the property, so assigning a new props object changes
	        // which ID the node carries.
	        cIDNode.ObjectID = Timp128DeviceProps.ObjectID;
	        cIDNode.Type = (uint)Constants.EDataType.Timp128;
	        CIDNode[] cidNodes = { cIDNode };
	        Timp128DeviceProps.LocationID.IDNode = cidNodes;

	        // If obj is null or another type, the cast gives null and only the LocationID
	        // assignment above takes effect.
	        CTimp128DeviceProps cTimp128DeviceProps = obj as CTimp128DeviceProps;

	        if (cTimp128DeviceProps != null)
	        {
		        cTimp128DeviceProps.SetLocationNodes(cidNodes, true);
	        }
        }
    }

    public class CTimp128D : ITimpDevice
    {
        private CTimp128DDeviceProps _Timp128DDeviceProps = new CTimp128DDeviceProps();
        public CTimp128D()
        {
            object obj = _Timp128DDeviceProps as object;
            SetLocationID(ref obj);
        }
        public CTimp128DDeviceProps Timp128DDeviceProps { get { return _Timp128DDeviceProps; } set { _Timp128DDeviceProps = value; } }
        public void SetLocationID(ref object obj)
        {
	        CIDNode cIDNode = new CIDNode();
	        cIDNode.ObjectID = Timp128DDeviceProps.ObjectID;
	        // Same steps as CTimp128, but the node is tagged Timp128D.
	        cIDNode.Type = (uint)Constants.EDataType.Timp128D;
	        CIDNode[] cidNodes = { cIDNode };
	        Timp128DDeviceProps.LocationID.IDNode = cidNodes;

	        CTimp128DDeviceProps cTimp128DDeviceProps = obj as CTimp128DDeviceProps;

	        if (cTimp128DDeviceProps != null)
	        {
		        cTimp128DDeviceProps.SetLocationNodes(cidNodes, true);
	        }
        }
    }
}
