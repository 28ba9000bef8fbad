/*
 * Models a version command as a numeric type, a success flag, a version string, a message, a
 * boomeranged flag and a location identifier, with change notification, copying, value equality,
 * validation and XML reading and writing. Each scalar property setter clamps or checks the
 * incoming value against a static IsValid method and stores it only if that passes, then raises a
 * change notification. SetDefaultValues, SetValues and FromXml all assign through those setters,
 * so they follow the same rules. ToXml and FromXml use matching attribute and child names, and
 * attributes or elements that FromXml doesn't recognise are kept and written back out by ToXml.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CVersionCmd: CBaseObject, ICmd, INotifyPropertyChanged
    {
        private uint _Type;
		private bool _SuccessStatus;
		private string _Version;
		private string _Message;
		private bool _Boomeranged;
        /// <summary>
        /// Created up front so SetDefaultValues, SetValues and FromXml can fill it in place from
        /// the first constructor call on.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        public CVersionCmd( )
        {
		    // Both strings go through their setters here, so they start as empty strings rather
		    // than null.
		    Version = string.Empty;
		    Message = string.Empty;
            SetDefaultValues();
        }

        /// <summary>
        /// Defaults are applied first through this(), so a null or mismatched argument to SetValues
        /// leaves a default-valued object.
        /// </summary>
        public CVersionCmd( CVersionCmd versioncmd) : this ( )
		{
            SetValues(versioncmd);
        }

         /// <summary>
         /// Runs the default constructor first, so any attribute or child missing from the XML
         /// keeps its default value.
         /// </summary>
         public CVersionCmd( ref XElement rootNode, string name="") : this ( )
		{
            FromXml(rootNode, name);
        }

		public virtual uint Type
		    {
			    get { return _Type; }
			    set
                {
                    // Assigning the current value returns before any notification is raised.
                    if (value == _Type) { return; }                    
                    uint newValue = value;
                    // maxValue is 65535 * 10 = 655350, so for example 700000 is stored as 655350;
                    // the following minValue check cannot change an unsigned value.
                    uint maxValue = Convert.ToUInt32(((UInt16.MaxValue / 1) * 10));
                    if (newValue > maxValue) { newValue = maxValue; }
                    uint minValue = 0;
                    if (Convert.ToUInt32(newValue) < Convert.ToUInt32(minValue)) { newValue = minValue; }

                    // A value that fails validation leaves the field unchanged, but the
                    // notification below still fires; the same holds for every setter in this
                    // class.
                    if (IsValidType(newValue))
                    {
                       _Type = newValue;
                    }
                    OnPropertyChanged("Type");
                } 
            }
		public virtual bool SuccessStatus
		    {
			    get { return _SuccessStatus; }
			    set
                {
                    if (value == _SuccessStatus) { return; }                    
                    bool newValue = value;

                    if (IsValidSuccessStatus(newValue))
                    {
                       _SuccessStatus = newValue;
                    }
                    OnPropertyChanged("SuccessStatus");
                } 
            }
		public virtual string Version
		    {
			    get { return _Version; }
			    set
                {
                    if (value == _Version) { return; }                    
                    string newValue = value;

                    // IsValidVersion rejects null and strings over 20 characters, so assigning a
                    // 25-character string keeps the old version while still raising the Version
                    // notification.
                    if (IsValidVersion(newValue))
                    {
                       _Version = newValue;
                    }
                    OnPropertyChanged("Version");
                } 
            }
		public virtual string Message
		    {
			    get { return _Message; }
			    set
                {
                    if (value == _Message) { return; }                    
                    string newValue = value;

                    // Same pattern as Version, with a 256-character limit.
                    if (IsValidMessage(newValue))
                    {
                       _Message = newValue;
                    }
                    OnPropertyChanged("Message");
                } 
            }
		public virtual bool Boomeranged
		    {
			    get { return _Boomeranged; }
			    set
                {
                    if (value == _Boomeranged) { return; }                    
                    bool newValue = value;

                    // IsValidBoomeranged accepts both values, so in practice any change is stored.
                    if (IsValidBoomeranged(newValue))
                    {
                       _Boomeranged = newValue;
                    }
                    OnPropertyChanged("Boomeranged");
                } 
            }

        public CLocationID LocationID {
            get { return _LocationID; }
            // Unlike the other properties, there is no validation or equality check: the reference
            // is replaced and a notification is raised on every assignment.
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        /// <summary>
        /// Defaults go through the setters, so only properties whose value actually changes raise
        /// notifications.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Type = 0;
		    SuccessStatus = false;
		    Version = "";
		    Message = "";
		    Boomeranged = false;
            // Resets the existing LocationID object in place rather than replacing it.
            LocationID.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
            // A null argument or one of another type is silently ignored and this object is left
            // unchanged.
            if (obj == null) { return; }
            CVersionCmd copyObj = obj as CVersionCmd;
            if (copyObj == null) { return; }
            base.SetValues(copyObj);
            Type = copyObj.Type;
		    SuccessStatus = copyObj.SuccessStatus;
		    Version = copyObj.Version;
		    Message = copyObj.Message;
		    Boomeranged = copyObj.Boomeranged;
            // Copies into this object's own LocationID instead of taking over the other object's
            // reference.
            LocationID.SetValues(copyObj.LocationID);
        }

        //value comparison equality
        public override bool Equals(Object other)
		{
			// Value equality across every field here plus the base state; the as cast also admits
			// instances of derived classes.
			CVersionCmd rhs = other as CVersionCmd;
			return (rhs != null && 
                base.Equals( other) && 
                Type == rhs.Type &&
			    SuccessStatus == rhs.SuccessStatus &&
			    Version == rhs.Version &&
			    Message == rhs.Message &&
			    Boomeranged == rhs.Boomeranged &&
                LocationID.Equals( rhs.LocationID));
		}

        /// <summary>
        /// Delegates to the base hash; none of the fields declared in this class feed into it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// LocationID is not included in this check.
        /// </summary>
        public override bool IsValid()
        {
            return 
		        base.IsValid() && 
		        IsValidType( Type) && 
		        IsValidSuccessStatus( SuccessStatus) && 
		        IsValidVersion( Version) && 
		        IsValidMessage( Message) && 
		        IsValidBoomeranged( Boomeranged);
        }

        /// <summary>
        /// Goes through the copy constructor, so the clone starts from defaults and then takes this
        /// object's values.
        /// </summary>
        public ICmd Clone()
        {
            return new CVersionCmd( this);
        }

        public Constants.EPayloadType PayloadType {
            // Fixed for this type, whatever the object's contents are.
            get { return Constants.EPayloadType.VersionCmd; }
        }

        public override bool ToXml(ref XElement rootNode, string name="", uint index = 0)
        {
            if (rootNode == null) { return false; }
            bool ok;
            try
            {
                 // With an empty name the element is "VersionCmd"; with name "Reply" it becomes
                 // "Reply_VersionCmd".
                 XElement thisNode = new XElement(String.IsNullOrEmpty(name) ? "VersionCmd" : name + "_VersionCmd");
                thisNode.SetAttributeValue("XmlArrayIndex", index);
			    // Base state is written into the new element first; if that fails, the method
			    // returns false before anything is added to rootNode.
			    ok = base.ToXml(ref thisNode);
                if (!ok) { return ok; }
			    thisNode.SetAttributeValue("Type", Type);
			    thisNode.SetAttributeValue("SuccessStatus", SuccessStatus);
			    thisNode.SetAttributeValue("Version", Version);
			    thisNode.SetAttributeValue("Message", Message);
			    thisNode.SetAttributeValue("Boomeranged", Boomeranged);
                // Re-emits attributes that the last FromXml call did not recognise, so they
                // survive a read and write cycle.
                foreach (var attribute in _UnknownAttributes)
                {
                    thisNode.SetAttributeValue(attribute.Name, attribute.Value);
                }
                if ( LocationID != null) {
                    ok = LocationID.ToXml( ref thisNode, "LocationID");
                    if (!ok) { return ok; }
                }
                foreach ( var element in _UnknownNodes) { thisNode.Add( element); }
                // The element is attached only after all of its content is written, so an early
                // failure leaves rootNode untouched.
                rootNode.Add( thisNode);
                    
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is turned into false; any other exception propagates to
                // the caller.
                ok = false;
            }
            return ok;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
            { 
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;
            bool ok = true;
            // Cleared so that reading into a reused object doesn't keep unknown items from an
            // earlier read.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // When notifications are suppressed, the per-property notifications from the setters
            // below are muted until the end.
            if (!sendNotifications) { _SendNotification = false; }
            try {

            foreach ( var attribute in rootNode.Attributes()) {
                switch (attribute.Name.LocalName) {
                    case "Type":
                        // Blank or whitespace-only attributes keep the current value; a malformed
                        // value throws out of this method, since there is no catch, but the
                        // finally block still restores notifications.
                        if (    !string.IsNullOrEmpty(attribute.Value) && 
                                !string.IsNullOrWhiteSpace(attribute.Value)) { 
                            // Text such as "700000" parses and is then clamped to 655350 by the
                            // setter, while "-1" or text beyond the uint range throws.
                            Type = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US")); 
                        }
                        break; 
                    case "SuccessStatus":
                        if (    !string.IsNullOrEmpty(attribute.Value) && 
                                !string.IsNullOrWhiteSpace(attribute.Value)) { 
                            // Convert.ToBoolean accepts "True" or "false" in any letter case; any
                            // other text throws FormatException.
                            SuccessStatus = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US")); 
                        }
                        break; 
                    case "Version":
                        if (    !string.IsNullOrEmpty(attribute.Value) && 
                                !string.IsNullOrWhiteSpace(attribute.Value)) { 
                            Version = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US")); 
                        }
                        break; 
                    case "Message":
                        if (    !string.IsNullOrEmpty(attribute.Value) && 
                                !string.IsNullOrWhiteSpace(attribute.Value)) { 
                            Message = Convert.ToString(attribute.Value, new System.Globalization.CultureInfo("en-US")); 
                        }
                        break; 
                    case "Boomeranged":
                        if (    !string.IsNullOrEmpty(attribute.Value) && 
                                !string.IsNullOrWhiteSpace(attribute.Value)) { 
                            Boomeranged = Convert.ToBoolean(attribute.Value, new System.Globalization.CultureInfo("en-US")); 
                        }
                        break; 
                    case "XmlArrayIndex":
                        if (    !string.IsNullOrEmpty(attribute.Value) && 
                                !string.IsNullOrWhiteSpace(attribute.Value)) { 
                            // The parsed index is discarded; only malformed text has an effect, by
                            // throwing.
                            Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US")); 
                        }
                        break; 
                    default:
                        // Kept so that ToXml can write it back out unchanged.
                        _UnknownAttributes.Add( attribute);
                        break;
                } // switch
            } // foreach Properties

            foreach ( var childNode in rootNode.Elements()) {
                // Only child elements are read; text and comment nodes are skipped.
                XElement element = childNode;
                switch (element.Name.LocalName) {
                    case "":
                    case "_":
                        ok = base.FromXml(element, isCopy:isCopy, sendNotifications:sendNotifications);
                        if (!ok) return ok;
                        break; 
                    case "LocationID":
                    case "LocationID_LocationID":
                        // When reading a copy, LocationID is skipped and keeps its current
                        // contents.
                        if (isCopy) { continue; }
                        ok = LocationID.FromXml(element, isCopy:isCopy, sendNotifications:sendNotifications);
                        // Returning early here skips the single summary notification below,
                        // although the finally block still re-enables notifications.
                        if (!ok) return ok;
                        break; 
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        ok = base.FromXml(element, isCopy:isCopy, sendNotifications:sendNotifications);
                        if (!ok) return ok;
                        break; 
                    default: 
                        _UnknownNodes.Add( element);
                        break;
                } // switch
            } // foreach element
            if (!sendNotifications) {
                _SendNotification = true;
                // Replaces the muted per-property notifications with one notification named after
                // the class.
                OnPropertyChanged("CVersionCmd");
            }
            return ok;
            } finally {
                // Runs on success, early return or exception, so notifications are never left
                // switched off.
                if (!sendNotifications) { _SendNotification = true; }
            }
        }
        protected static bool IsValidType( uint type)
            {
                bool valid = true;
                // Accepts 0 through 655350, the same upper bound the Type setter clamps to.
                if ( type < 0 || type > ((UInt16.MaxValue / 1) * 10)) {valid = false;}
                else if ( ((type % 1) != 0) && type != UInt16.MaxValue) { valid = false;}

                return valid;
            }
		protected static bool IsValidSuccessStatus( bool successstatus)
            {
                bool valid = true;
                // The condition can never be true, so both true and false are valid.
                if ((!successstatus) &&
                        (successstatus)){ valid = false;}
                return valid;
            }
		protected static bool IsValidVersion( string version)
            {
                bool valid = true;
                // An empty string passes; null and anything longer than 20 characters fail.
                if ( version == null || version.Length < 0 || version.Length > 20)
                {
                    valid = false;
                }
                return valid;
            }
		protected static bool IsValidMessage( string message)
            {
                bool valid = true;
                // An empty string passes; null and anything longer than 256 characters fail.
                if ( message == null || message.Length < 0 || message.Length > 256)
                {
                    valid = false;
                }
                return valid;
            }
		protected static bool IsValidBoomeranged( bool boomeranged)
            {
                bool valid = true;
                // As with SuccessStatus, both values are valid.
                if ((!boomeranged) &&
                        (boomeranged)){ valid = false;}
                return valid;
            }

        /// <summary>
        /// Compares using CLocationID's own Equals, with this object's LocationID as the receiver.
        /// </summary>
        public bool LocationIDEquals(CLocationID other) {
            return LocationID.Equals( other);
        }
    }
}
