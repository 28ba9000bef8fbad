/*
 * Builds a single-node location ID for the device's property object when constructed, tagging that
 * node with the props' object ID and the Timp48V data type.
 */
using System;

namespace WeldeNor
{
	public class CTimp48V : ITimpDevice
	{
		private CTimp48VDeviceProps _Timp48VDeviceProps = new CTimp48VDeviceProps();

		public CTimp48VDeviceProps Timp48VDeviceProps
		{
			get
			{
				return _Timp48VDeviceProps;
			}
			set
			{
				_Timp48VDeviceProps = value;
			}
		}

		public CTimp48V()
		{
			object obj = _Timp48VDeviceProps;
			SetLocationID(ref obj);
		}

		public void SetLocationID(ref object obj)
		{
			CIDNode node = new CIDNode();
			node.ObjectID = Timp48VDeviceProps.ObjectID;
			node.Type = (uint)Constants.EDataType.Timp48V;
			// The same new array goes into LocationID.IDNode and nodes.
			CIDNode[] nodes = (Timp48VDeviceProps.LocationID.IDNode = new CIDNode[1]
			{
				node
			});
			// Any other object type is skipped, but this instance's props still get the node.
			CTimp48VDeviceProps deviceProps = obj as CTimp48VDeviceProps;
			if (deviceProps != null)
			{
				deviceProps.SetLocationNodes(nodes, true);
			}
		}
	}
}
