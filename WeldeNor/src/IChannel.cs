namespace WeldeNor
{
	using System.Xml.Linq;
	using System.ComponentModel;
	

	/// <summary>
	/// Contract for a routable channel. It can serialize to and from XML and copy values from
	/// another object.
	/// </summary>
	public interface IChannel : INotifyPropertyChanged
	{
		uint ObjectIndex { get; set; }
		CLocationID LocationID { get; }
		CLocationID RoomLocationID { get; set; }
		string Name { get; set; }
		Constants.EDataType DataType { get; }
		CFVDimension[] FVDimensions { get; set; }
		bool ToXml(ref XElement rootNode, string name = "", uint index = 0);
		/// <summary>
		/// isCopy and sendNotifications let a load skip the behaviour that applies to a new object
		/// and suppress change events.
		/// </summary>
		bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true);
		void SetValues(CBaseObject obj);
		/// <summary>
		/// A channel is allocated once it has a name, as CCameraProps.IsAllocated counts it.
		/// </summary>
		bool IsAllocated => !string.IsNullOrEmpty(Name);
	}
}
