using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using WeldeNor;

namespace WeldeNor
{
	/// <summary>
	/// Represents the cmd object in infrastructure model files
	/// </summary>
	public class CDanteGlobalPortCmd : CBaseObject, ICmd, INotifyPropertyChanged
	{
		private bool _SuccessStatus;
		private string _Message;
		private bool _Boomeranged;

		/// <summary>
		/// Default constructor creates a new instance of CDanteGlobalPortCmd without any default content or values.
		/// </summary>
		public CDanteGlobalPortCmd() : base()
		{
			Message = string.Empty;
			SetDefaultValues();
		}

		/// <summary>
		/// Create a new copy of CDanteGlobalPortCmd that has the same values as the given instance.
		/// </summary>
		/// <param name="danteglobalportcmd"></param>
		public CDanteGlobalPortCmd(CDanteGlobalPortCmd danteglobalportcmd) : this()
		{
			SetValues(danteglobalportcmd);
		}

		/// <summary>
		/// XML constructor. Create a new instance of CDanteGlobalPortCmd and write it to an exisiting XML struct.
		/// </summary>
		/// <param name="rootNode">XElement reference to XML node to write to.</param>
		/// <param name="name">Value identifier.</param>
		public CDanteGlobalPortCmd(ref XElement rootNode, string name = "") : this()
		{
			ToXml(ref rootNode, name);
		}

		/// <inheritdoc cref="ICmd.SuccessStatus" />
		public virtual bool SuccessStatus
		{
			get => _SuccessStatus;
			set
			{
				if (value == _SuccessStatus) return;
				if (IsValidSuccessStatus(value)) _SuccessStatus = value;
				OnPropertyChanged(nameof(SuccessStatus));
			}
		}

		/// <inheritdoc cref="ICmd.Message" />
		public virtual string Message
		{
			get => _Message;
			set
			{
				if (value == _Message) return;
				if (IsValidMessage(value)) _Message = value;
				OnPropertyChanged(nameof(Message));
			}
		}

		/// <inheritdoc cref="ICmd.Boomeranged" />
		public virtual bool Boomeranged
		{
			get => _Boomeranged;
			set
			{
				if (value == _Boomeranged) return;
				if (IsValidBoomeranged(value)) _Boomeranged = value;
				OnPropertyChanged(nameof(Boomeranged));
			}
		}

		/// <summary>
		/// Sets all members and data models to their default values.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();

			SuccessStatus = false;
			Message = "";
			Boomeranged = false;
		}

		public override void SetValues(CBaseObject obj)
		{
			// An object of any other type is ignored and no values change.
			if (obj is not CDanteGlobalPortCmd cdanteglobalportcmd) return;

			// Base values are copied first, then the three command values, each through its setter
			// so that validation and notification apply.
			base.SetValues(cdanteglobalportcmd);

			SuccessStatus = cdanteglobalportcmd.SuccessStatus;
			Message = cdanteglobalportcmd.Message;
			Boomeranged = cdanteglobalportcmd.Boomeranged;
		}

		public override bool Equals(object other)
		{
			if (other is not CDanteGlobalPortCmd obj) return false;
			return base.Equals(other)
				   && SuccessStatus == obj.SuccessStatus
				   && Message == obj.Message
				   && Boomeranged == obj.Boomeranged;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Check whether the data model is valid.
		/// </summary>
		/// <returns>True is returned if the base data and all of the values are inside their boundaries.</returns>
		public override bool IsValid()
		{
			return base.IsValid()
				   && IsValidSuccessStatus(SuccessStatus)
				   && IsValidMessage(Message)
				   && IsValidBoomeranged(Boomeranged);
		}

		public ICmd Clone()
		{
			// The copy constructor builds defaults first and then copies the values over.
			return new CDanteGlobalPortCmd(this);
		}

		public Constants.EPayloadType PayloadType => Constants.EPayloadType.DanteGlobalPortCmd;

		/// <summary>
		/// Write values to given XML node.
		/// </summary>
		/// <param name="rootNode">XElement reference to a given XML node to write values to.</param>
		/// <param name="name">Value identifier.</param>
		/// <returns>True is returned on success.</returns>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode is null) return false;

			try
			{
				// The element name gets a prefix only when a name is given. For example, the name
				// "Main" gives "Main_DanteGlobalPortCmd".
				XElement parent = new(string.IsNullOrEmpty(name) ? "DanteGlobalPortCmd" : $"{name}_DanteGlobalPortCmd");
				parent.SetAttributeValue(XName.Get("XmlArrayIndex"), index);
				// Base data is written into the same element before the own attributes. If the
				// base write fails, nothing is added to rootNode.
				bool ok = base.ToXml(ref parent);
				if (!ok) return ok;
				parent.SetAttributeValue(nameof(SuccessStatus), SuccessStatus);
				parent.SetAttributeValue(nameof(Message), Message);
				parent.SetAttributeValue(nameof(Boomeranged), Boomeranged);
				// Unknown attributes are written after the known ones. Because SetAttributeValue
				// replaces an attribute with the same name, these are never duplicated.
				foreach (XAttribute unknownattribute in _UnknownAttributes)
				{
					parent.SetAttributeValue(unknownattribute.Name, unknownattribute.Value);
				}
				foreach (XElement unknownnode in _UnknownNodes)
				{
					// LINQ to XML copies an element that already has a parent, so the kept nodes
					// stay attached where they are.
					parent.Add(unknownnode);
				}
				// The element is attached to rootNode only after it is fully built, so a failure
				// part way through leaves rootNode unchanged.
				rootNode.Add(parent);
			}
			catch (ArgumentException)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Read values from given XML node.
		/// </summary>
		/// <param name="rootNode">XElement reference to XML node to read from.</param>
		/// <param name="name">Value identifier.</param>
		/// <param name="isCopy">If Object will be copied, in some cases it is required to assign new GUID's</param>
		/// <param name="sendNotifications">By setting this flag to false we can avoid to run through OnPropertyChange methods while loading Xml <check ref="true" /> is returned on success.</param>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null) return false;
			var ok = true;
			// The unknown lists are cleared first so that reading twice does not collect
			// duplicates, which ToXml would then write out twice.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();

			if (!sendNotifications)
			{
				// While loading, per-property notifications are held back; one combined
				// notification under the class name is raised at the end instead.
				_SendNotification = false;
			}
			foreach (XAttribute attribute in rootNode.Attributes())
			{
				switch (attribute.Name.LocalName)
				{
					case nameof(SuccessStatus):
						// A blank or whitespace-only value is skipped, so the property keeps its
						// current value. Any other text must be "True" or "False"
						// (case-insensitive), or Convert throws FormatException, which this method
						// does not catch.
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
						SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
						break;
					case nameof(Message):
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
						Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
						break;
					case nameof(Boomeranged):
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
						Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
						break;
					// XmlArrayIndex is matched here so it is not kept as an unknown attribute. Its
					// value is parsed but not stored.
					case "XmlArrayIndex":
						if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)) break;
						_ = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
						break;
					// Attributes that are not recognized are kept so that ToXml can write them
					// back unchanged.
					default:
						_UnknownAttributes.Add(attribute);
						break;
				}
			}

			foreach (XElement xelement in rootNode.Elements())
			{
				switch (xelement.Name.LocalName)
				{
					case "" or "_":
						ok = base.FromXml(xelement, "", isCopy, sendNotifications);
						if (!ok) return ok;
						break;
					// Child elements with these names hold the base data. If the base read fails,
					// the whole read stops and returns false.
					case "BaseObject":
					case "BaseObject_BaseObject":
						ok = base.FromXml(xelement, "", isCopy, sendNotifications);
						if (!ok) return ok;
						break;
					// Child elements that are not recognized are kept so they survive a read and
					// write round trip.
					default:
						_UnknownNodes.Add(xelement);
						break;
				}
			}

			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged(nameof(CDanteGlobalPortCmd));
			}
			return ok;
		}

		protected static bool IsValidSuccessStatus(bool successstatus)
		{
			bool isvalid = true;
			if (successstatus != false)
				if (successstatus != true) isvalid = false;
			return isvalid;
		}

		protected static bool IsValidMessage(string message)
		{
			bool isvalid = true;
			// A null message or one longer than 256 characters is rejected and the previous value
			// is kept.
			if (message is null or { Length: < 0 or > 256 }) isvalid = false;
			return isvalid;
		}

		protected static bool IsValidBoomeranged(bool boomeranged)
		{
			bool isvalid = true;
			if (boomeranged != false)
				if (boomeranged != true) isvalid = false;
			return isvalid;
		}
	}
}
