/*
 * Contract for a command object that carries a payload type, a success flag and a message. It can
 * be cloned, compared for equality, and written to or read from XML.
 */
namespace WeldeNor
{
	using System;
	using System.Xml.Linq;
	public interface ICmd
    {
		Constants.EPayloadType PayloadType { get; }
		bool SuccessStatus { get; set; }
		bool Equals(Object other);
		ICmd Clone();
		bool ToXml(ref XElement rootNode, string name = "", uint index = 0);
		bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true);

		string Message { get; set; }

        bool Boomeranged { get; set; }

		void SetValues(CBaseObject obj);

    }
}
