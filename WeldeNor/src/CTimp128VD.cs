/*
 * Same scheme as CTimp128V but over CTimp128VDDeviceProps. The single location node carries type
 * 0xEA69 and the props' current ObjectID.
 */
using System.Diagnostics.CodeAnalysis;

namespace WeldeNor
{
	public class CTimp128VD : ITimpDevice
	{
		private CTimp128VDDeviceProps _Timp128VDDeviceProps = new CTimp128VDDeviceProps();

		public CTimp128VDDeviceProps Timp128VDDeviceProps
		{
			get
			{
				return _Timp128VDDeviceProps;
			}
			set
			{
				this._Timp128VDDeviceProps = value;
			}
		}

		public CTimp128VD()
		{

			// The props are boxed as object so they can be passed by ref. This makes SetLocationID
			// both set and receive the node array.
			object temp = this._Timp128VDDeviceProps;
			this.SetLocationID(ref temp);
		}

		public void SetLocationID(ref object obj)
		{
			CIDNode idNode = new CIDNode();
			idNode.ObjectID = this.Timp128VDDeviceProps.ObjectID;
			// Each call builds a new one-element array, which replaces any IDNode array set
			// earlier.
			idNode.Type = (uint)0xEA69;

			CIDNode[] idNodes = { idNode };
			this.Timp128VDDeviceProps.LocationID.IDNode = idNodes;
			CTimp128VDDeviceProps dev = obj as CTimp128VDDeviceProps;
			if (dev != null)
				dev.SetLocationNodes(idNodes, true);
		}
	}
}
