/*
 * Gives a device's own props a one-node location ID built from their ObjectID. The constructor
 * passes those same props as obj, so SetLocationID also hands them the node array through
 * SetLocationNodes.
 */
using System.Diagnostics.CodeAnalysis;

namespace WeldeNor
{
	public class CTimp128V : ITimpDevice
	{
		private CTimp128VDeviceProps _Timp128VDeviceProps = new CTimp128VDeviceProps();

		public CTimp128VDeviceProps Timp128VDeviceProps
		{
			get
			{
				return _Timp128VDeviceProps;
			}
			set
			{
				this._Timp128VDeviceProps = value;
			}
		}

		public CTimp128V()
		{
			object temp = this._Timp128VDeviceProps;
			this.SetLocationID(ref temp);
		}

		public void SetLocationID(ref object obj)
		{
			CIDNode idNode = new CIDNode();
			idNode.ObjectID = this.Timp128VDeviceProps.ObjectID;
			idNode.Type = (uint)0xEA68;

			CIDNode[] idNodes = { idNode };
			this.Timp128VDeviceProps.LocationID.IDNode = idNodes;
			// Any obj that is not a CTimp128VDeviceProps skips this call, and only this device's
			// own LocationID is set.
			CTimp128VDeviceProps dev = obj as CTimp128VDeviceProps;
			if (dev != null)
				dev.SetLocationNodes(idNodes, true);
		}
	}
}
