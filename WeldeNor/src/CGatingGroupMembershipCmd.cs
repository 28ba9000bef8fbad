/*
 * Carries a request to add a list of microphone locations to one gating group, or to remove them
 * from it, along with the success status, message and echo flag that a reply fills in. Setters
 * raise PropertyChanged. SetValues, Equals and Clone cover every field, and ToXml and FromXml turn
 * the command into one XML element and read it back. Attributes and child elements that FromXml
 * does not recognise are kept and written again by the next ToXml, so unknown data survives a
 * round trip.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Command that adds microphones to a gating group or removes them from it.
	/// </summary>
	public class CGatingGroupMembershipCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		public CGatingGroupMembershipCmd()
		{
			// Makes _Message non-null before SetDefaultValues runs, so the Message = "" assignment
			// there is a no-op.
			Message = string.Empty;
			SetDefaultValues();
		}

		public CGatingGroupMembershipCmd(CGatingGroupMembershipCmd gatinggroupmembershipcmd) : this()
		{
			// this() runs first, so a null argument, which SetValues ignores, leaves a fully
			// defaulted command.
			SetValues(gatinggroupmembershipcmd);
		}

		private bool _SuccessStatus;
		public virtual bool SuccessStatus
		{
			get { return _SuccessStatus; }
			set
			{
				if (value == _SuccessStatus) return;
				_SuccessStatus = value;
				OnPropertyChanged(nameof(SuccessStatus));
			}
		}

		private string _Message;
		/// <summary>
		/// Null or more than 256 characters is not stored.
		/// </summary>
		public virtual string Message
		{
			get { return _Message; }
			set
			{
				if (value == _Message) return;
				// A 300-character message or null is dropped, yet the notification below still
				// fires with the old value in place.
				if (value != null && value.Length <= 256)
				{
					_Message = value;
				}
				OnPropertyChanged(nameof(Message));
			}
		}

		private bool _Boomeranged;
		/// <summary>
		/// Marks a command that is echoed back.
		/// </summary>
		public virtual bool Boomeranged
		{
			get { return _Boomeranged; }
			set
			{
				if (value == _Boomeranged) return;
				_Boomeranged = value;
				OnPropertyChanged(nameof(Boomeranged));
			}
		}

		private bool _AddToList;
		/// <summary>
		/// True adds the members, false removes them.
		/// </summary>
		public virtual bool AddToList
		{
			get { return _AddToList; }
			set
			{
				if (value == _AddToList) return;
				_AddToList = value;
				OnPropertyChanged(nameof(AddToList));
			}
		}

		private CLocationID _GroupRoomLocationID = new CLocationID();
		/// <summary>
		/// The room location of the gating group.
		/// </summary>
		public CLocationID GroupRoomLocationID
		{
			get { return _GroupRoomLocationID; }
			set
			{
				// There is no null check, but SetDefaultValues, SetValues, Equals and ToXml all
				// call into this instance directly, so it must stay non-null.
				_GroupRoomLocationID = value;
				OnPropertyChanged(nameof(GroupRoomLocationID));
			}
		}

		private CLocationID[] _MemberRoomLocationID = new CLocationID[0];
		/// <summary>
		/// The room locations of the microphones to add or remove.
		/// </summary>
		public CLocationID[] MemberRoomLocationID
		{
			get { return _MemberRoomLocationID; }
			set
			{
				// Null is ignored without a notification, which keeps the array non-null so Length
				// and SequenceEqual need no guard.
				if (value == null) return;
				_MemberRoomLocationID = value;
				OnPropertyChanged(nameof(MemberRoomLocationID));
			}
		}

		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			SuccessStatus = false;
			Message = "";
			Boomeranged = false;
			AddToList = false;
			// Reset in place rather than replaced, so anyone holding this CLocationID sees the
			// defaults.
			GroupRoomLocationID.SetDefaultValues();
			MemberRoomLocationID = new CLocationID[0];
		}

		/// <summary>
		/// Copies another command of this kind; the locations are copied, not shared.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			CGatingGroupMembershipCmd other = obj as CGatingGroupMembershipCmd;
			if (other == null) return;
			base.SetValues(other);
			SuccessStatus = other.SuccessStatus;
			Message = other.Message;
			Boomeranged = other.Boomeranged;
			AddToList = other.AddToList;
			// Copies into the existing group instance instead of taking the other command's
			// reference.
			GroupRoomLocationID.SetValues(other.GroupRoomLocationID);
			MemberRoomLocationID = other.MemberRoomLocationID.Select(x => new CLocationID(x)).ToArray();
		}

		public override bool Equals(object other)
		{
			CGatingGroupMembershipCmd o = other as CGatingGroupMembershipCmd;
			// Member lists must match element by element in the same order: [A, B] and [B, A]
			// differ, and two empty arrays are equal.
			return o != null &&
				base.Equals(other) &&
				SuccessStatus == o.SuccessStatus &&
				Message == o.Message &&
				Boomeranged == o.Boomeranged &&
				AddToList == o.AddToList &&
				GroupRoomLocationID.Equals(o.GroupRoomLocationID) &&
				MemberRoomLocationID.SequenceEqual(o.MemberRoomLocationID);
		}

		public override int GetHashCode()
		{
			// Only base state feeds the hash, so the fields added here never change it.
			return base.GetHashCode();
		}

		public ICmd Clone()
		{
			return new CGatingGroupMembershipCmd(this);
		}

		public Constants.EPayloadType PayloadType
		{
			get { return Constants.EPayloadType.GatingGroupMembershipCmd; }
		}

		/// <summary>
		/// Writes the element "GatingGroupMembershipCmd", or for example "Main_GatingGroupMembershipCmd" when name is "Main".
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null) return false;
			bool retVal;
			try
			{
				XElement element = new XElement(string.IsNullOrEmpty(name) ? "GatingGroupMembershipCmd" : name + "_GatingGroupMembershipCmd");
				// XmlArrayIndex records the position when this command is written as one entry of
				// an array; FromXml reads past it.
				element.SetAttributeValue("XmlArrayIndex", index);
				// Base state goes into the new element first; on failure the method returns before
				// anything is attached to rootNode.
				retVal = base.ToXml(ref element);
				if (!retVal) return retVal;
				element.SetAttributeValue("SuccessStatus", SuccessStatus);
				element.SetAttributeValue("Message", Message);
				element.SetAttributeValue("Boomeranged", Boomeranged);
				element.SetAttributeValue("AddToList", AddToList);
				retVal = GroupRoomLocationID.ToXml(ref element, "GroupRoomLocationID");
				if (!retVal) return retVal;
				// The count is informational: FromXml skips it and sizes the array from the child
				// elements instead.
				element.SetAttributeValue("_MemberRoomLocationIDCount", MemberRoomLocationID.Length);
				XElement memberroomlocationidNode = new XElement("MemberRoomLocationID");
				// Each member is written with its index into one wrapper element, which is added
				// even when the array is empty.
				for (uint i = 0; i < MemberRoomLocationID.Length; i++)
				{
					retVal = MemberRoomLocationID[i].ToXml(ref memberroomlocationidNode, "MemberRoomLocationID", i);
					if (!retVal) return retVal;
				}
				element.Add(memberroomlocationidNode);
				// Re-emits what the last FromXml could not recognise, so foreign attributes and
				// elements survive a round trip.
				foreach (XAttribute attribute in _UnknownAttributes)
				{
					element.SetAttributeValue(attribute.Name, attribute.Value);
				}
				foreach (XNode node in _UnknownNodes)
				{
					element.Add(node);
				}
				// Attached only after every part has succeeded, so a false result leaves rootNode
				// unchanged.
				rootNode.Add(element);
			}
			catch (ArgumentException)
			{
				retVal = false;
			}
			return retVal;
		}

		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null) return false;
			bool retVal = true;
			// Convert.ToBoolean accepts only "true" or "false", in any case; anything else throws
			// FormatException, which is not caught here.
			CultureInfo culture = new CultureInfo("en-US");
			// Cleared first so that unknown data from an earlier read is replaced, not
			// accumulated.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			// With notifications off, setters stay silent and one notification named after the
			// class is raised at the end instead.
			if (!sendNotifications) _SendNotification = false;
			foreach (XAttribute attribute in rootNode.Attributes())
			{
				// Blank attributes are skipped, so Message="" leaves the current message untouched
				// rather than clearing it.
				if (string.IsNullOrWhiteSpace(attribute.Value)) continue;
				switch (attribute.Name.LocalName)
				{
					case "SuccessStatus": SuccessStatus = Convert.ToBoolean(attribute.Value, culture); break;
					case "Message": Message = attribute.Value; break;
					case "Boomeranged": Boomeranged = Convert.ToBoolean(attribute.Value, culture); break;
					case "AddToList": AddToList = Convert.ToBoolean(attribute.Value, culture); break;
					case "_MemberRoomLocationIDCount": break;
					case "XmlArrayIndex": break;
					default: _UnknownAttributes.Add(attribute); break;
				}
			}
			foreach (XElement element in rootNode.Elements())
			{
				switch (element.Name.LocalName)
				{
					// Both element names are accepted: the plain one and the one a name prefix
					// produces.
					case "BaseObject":
					case "BaseObject_BaseObject":
						retVal = base.FromXml(element, "", isCopy, sendNotifications);
						break;
					case "GroupRoomLocationID":
					case "GroupRoomLocationID_LocationID":
						retVal = GroupRoomLocationID.FromXml(element, "", isCopy, sendNotifications);
						break;
					case "MemberRoomLocationID":
						// The elements come in XmlArrayIndex order, as ToXml writes them.
						MemberRoomLocationID = element.Elements().Select(x => { CLocationID loc = new CLocationID(); retVal = retVal && loc.FromXml(x, "", isCopy, sendNotifications); return loc; }).ToArray();
						break;
					default:
						_UnknownNodes.Add(element);
						break;
				}
				// Stops at the first failing child; fields read before it keep their new values.
				if (!retVal) return retVal;
			}
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CGatingGroupMembershipCmd");
			}
			return retVal;
		}
	}
}
