/*
 * Wraps a CHuddleDeviceProps and, when constructed, gives it a location ID made of one node built
 * from the props object's own ID and the Huddle data type.
 */
using System;

namespace WeldeNor
{
	public class CHuddle : ITimpDevice
	{
		public CHuddle() : base()
		{
			object _obj = _HuddleDeviceProps;
			SetLocationID(ref _obj); 
		}

		public CHuddleDeviceProps HuddleDeviceProps
		{
			get
			{
				return _HuddleDeviceProps;
			}
			set
			{
				_HuddleDeviceProps = value;
			}
		}


		public void SetLocationID(ref object obj)
		{
			var newLocationID = new CIDNode();
			// The node is built from HuddleDeviceProps rather than from obj, so it describes this
			// object's props whatever is passed in.
			newLocationID.ObjectID = HuddleDeviceProps.ObjectID;
			newLocationID.Type = (uint)Constants.EDataType.Huddle;
			var newArr = new CIDNode[1] { newLocationID };
			HuddleDeviceProps.LocationID.IDNode = newArr;
			var typedElement = obj as CHuddleDeviceProps;
			if (typedElement != null)
			{

				typedElement.SetLocationNodes(newArr, true); 
			}
		}
		private CHuddleDeviceProps _HuddleDeviceProps = new CHuddleDeviceProps();
	}


}
