/*
 * Holds a deallocate-virtual-reference command as a change-notifying object with two flags, a
 * message and two nested objects, and converts it to and from an XML element. Scalar setters pass
 * values through static IsValid checks and raise PropertyChanged. The nested objects are created
 * with the fields and are later filled in place by SetValues and FromXml rather than replaced.
 * ToXml writes base data, the scalar attributes and the nested children, then any attributes and
 * child elements FromXml could not match, so unrecognised content survives a read-write round
 * trip. Clone and the copy constructor both go through SetValues.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CDeallocateVirtualReferenceCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        // xs:boolean
        private bool _SuccessStatus = new();

        // xs:string
        private string _Message;

        // xs:boolean
        private bool _Boomeranged = new();

        // CVirtualReference
        private CVirtualReference _VirtualReference = new();

        // CLocationID
        private CLocationID _RoomLocationID = new();

        public CDeallocateVirtualReferenceCmd()
        {
            // _Message starts null, so it is set here first; the later Message = "" in
            // SetDefaultValues then matches and returns early.
            Message = string.Empty;
            // Set Default values
            SetDefaultValues();
        }

        public CDeallocateVirtualReferenceCmd(CDeallocateVirtualReferenceCmd deallocatevirtualreferencecmd)
            : this()
        {
            // Runs after this() has built fresh nested objects, so the source's nested data is
            // copied into them rather than shared by reference.
            SetValues(deallocatevirtualreferencecmd);
        }

        public CDeallocateVirtualReferenceCmd(ref XElement rootNode, string name = "")
            : this()
        {
            // The element itself is read, not searched for a child; name is passed on but FromXml
            // does not use it.
            FromXml(rootNode, name);
        }

        public virtual bool SuccessStatus
        {
            get
            {
                return _SuccessStatus;
            }
            set
            {
                if( value == _SuccessStatus)
                {
                    return;
                }

                bool successstatus = value;
                // A rejected value leaves the field unchanged, yet PropertyChanged is still raised
                // below.
                if(IsValidSuccessStatus(successstatus))
                {
                    _SuccessStatus = successstatus;
                }
                OnPropertyChanged("SuccessStatus");
            }
        }
        public virtual string Message
        {
            get
            {
                return _Message;
            }
            set
            {
                if( value == _Message)
                {
                    return;
                }

                string message = value;
                // Example: a 300-character string fails the 256 limit, so _Message keeps its old
                // text, but listeners still get a Message notification; null behaves the same way.
                if(IsValidMessage(message))
                {
                    _Message = message;
                }
                OnPropertyChanged("Message");
            }
        }
        public virtual bool Boomeranged
        {
            get
            {
                return _Boomeranged;
            }
            set
            {
                if( value == _Boomeranged)
                {
                    return;
                }

                bool boomeranged = value;
                if(IsValidBoomeranged(boomeranged))
                {
                    _Boomeranged = boomeranged;
                }
                OnPropertyChanged("Boomeranged");
            }
        }
        public CVirtualReference VirtualReference
        {
            get
            {
                return _VirtualReference;
            }
            set
            {
                // There is no validation or equality check here, so null is accepted and a
                // notification fires even when the same instance is assigned again.
                _VirtualReference = value;
                OnPropertyChanged("VirtualReference");
            }
        }
        public CLocationID RoomLocationID
        {
            get
            {
                return _RoomLocationID;
            }
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            // Nested objects are reset in place, so references handed out earlier keep pointing at
            // the reset data.
            VirtualReference.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
            // Anything other than a CDeallocateVirtualReferenceCmd, including null, is ignored and
            // nothing changes.
            if(obj == null || obj is not CDeallocateVirtualReferenceCmd other)
            {
                return;
            }

            base.SetValues(other);
            // Goes through the setters, so each copied value is validated again and may raise
            // PropertyChanged.
            SuccessStatus = other.SuccessStatus;
            Message = other.Message;
            Boomeranged = other.Boomeranged;
            VirtualReference.SetValues(other.VirtualReference);
            RoomLocationID.SetValues(other.RoomLocationID);
        }

        public override bool Equals(object? other)
        {
            if(other is not CDeallocateVirtualReferenceCmd other2)
            {
                return false;
            }

            // base.Equals receives the original argument; Message uses ordinal string equality and
            // the nested objects compare through their own Equals.
            return base.Equals(other)
                    && SuccessStatus == other2.SuccessStatus
                    && Message == other2.Message
                    && Boomeranged == other2.Boomeranged
                    && VirtualReference.Equals(other2.VirtualReference)
                    && RoomLocationID.Equals(other2.RoomLocationID);
        }
        public override int GetHashCode()
        {
            // Only the base part feeds the hash, so commands that differ only in the fields
            // declared here share a hash code.
            return base.GetHashCode();
        }
        public override bool IsValid()
        {
            // The nested objects are not checked here; both bool checks always pass, so beyond the
            // base rules only the Message length can fail.
            return base.IsValid()
                    && IsValidSuccessStatus(SuccessStatus)
                    && IsValidMessage(Message)
                    && IsValidBoomeranged(Boomeranged)
            ;
        }

        public ICmd Clone()
        {
            return new CDeallocateVirtualReferenceCmd(this);
        }

        public Constants.EPayloadType PayloadType => Constants.EPayloadType.DeallocateVirtualReferenceCmd;

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0 )
        {
            if( rootNode == null)
            {
                return false;
            }

            bool ok;
            try
            {
                // With an empty name the element is "DeallocateVirtualReferenceCmd"; otherwise it
                // is prefixed, e.g. name "Pending" gives "Pending_DeallocateVirtualReferenceCmd".
                XElement node = new(string.IsNullOrEmpty(name) ? "DeallocateVirtualReferenceCmd" : name + "_DeallocateVirtualReferenceCmd");
                node.SetAttributeValue("XmlArrayIndex", index);
                // Base data goes into the new node first; a base failure returns before rootNode
                // is touched.
                ok = base.ToXml(ref node, "");
                if (!ok)
                {
                    return ok;
                }

                // LINQ to XML writes bools as lowercase "true"/"false", which Convert.ToBoolean in
                // FromXml reads back.
                node.SetAttributeValue("SuccessStatus", SuccessStatus
                );
                node.SetAttributeValue("Message", Message
                );
                node.SetAttributeValue("Boomeranged", Boomeranged
                );

                // Attributes that FromXml set aside are written back unchanged so they survive a
                // round trip.
                foreach (var attr in _UnknownAttributes)
                {
	                node.SetAttributeValue(attr.Name, attr.Value);
                }
                // CVirtualReference
                if (VirtualReference != null)
                {
                    // The nested object appends its own child element to node, named from
                    // "VirtualReference"; a null nested object is left out.
                    ok = VirtualReference.ToXml(ref node, "VirtualReference");
                    if(!ok)
                    {
                        return ok;
                    }
                }
                // CLocationID
                if (RoomLocationID != null)
                {
                    ok = RoomLocationID.ToXml(ref node, "RoomLocationID");
                    if(!ok)
                    {
                        return ok;
                    }
                }

                // Unknown child elements are written last, after the known nested children.
                foreach (var unknowNode in _UnknownNodes)
                {
	                node.Add(unknowNode);
                }

                // node is attached only after every part succeeded, so a failure leaves rootNode
                // without a partial element.
                rootNode.Add(node);
            }
            catch(System.ArgumentException)
            {
                // An ArgumentException raised by LINQ to XML, such as one caused by an invalid
                // element name, becomes a false result; other exceptions propagate.
                ok = false;
            }

            return ok;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs on every call, before the null check.
            Constants.InitPropertyTypeMapping();
            if( rootNode == null)
            {
                return false;
            }

            bool ok = true;

            // Leftovers from an earlier read are dropped, so the unknown lists describe only this
            // element.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With notifications off, the setters below update silently, and one
            // CDeallocateVirtualReferenceCmd notification is sent at the end instead.
            if (!sendNotifications)
                _SendNotification = false;

            foreach (XAttribute attr in rootNode.Attributes())
            {
                switch(attr.Name.LocalName)
                {
                    case "SuccessStatus":
                        // Blank or whitespace-only values are skipped and keep the current value;
                        // text that is not a boolean, such as "1", makes Convert.ToBoolean throw
                        // FormatException, which is not caught here.
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        {
                            SuccessStatus = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        }
                        break;

                    case "Message":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        {
                            // A Message over 256 characters is rejected by the setter, leaving the
                            // old text in place.
                            Message = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                        }
                        break;

                    case "Boomeranged":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        {
                            Boomeranged = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        {
                            // The index is only parsed, not stored; matching it here keeps it out
                            // of the unknown attributes, so an old value cannot overwrite the
                            // XmlArrayIndex that ToXml writes.
                            Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        }
                        break;
                    default :
                        _UnknownAttributes.Add( attr );
                        break;
                }
            }

            foreach (XElement node in rootNode.Elements())
            {
                switch(node.Name.LocalName)
                {
                    // Children named "_" or "BaseObject" carry base-class data and are handed to
                    // base.FromXml.
                    case "":
                    case "_":
                        ok = base.FromXml(node, "", isCopy, sendNotifications);
                        if(!ok)
                        {
                            return ok;
                        }
                        break;
                    // Both the plain name and the type-suffixed name are accepted; the existing
                    // nested object is filled in place.
                    case "VirtualReference":
                    case "VirtualReference_VirtualReference":
                        ok = VirtualReference.FromXml(node, "", isCopy, sendNotifications);
                        if(!ok)
                        {
                            return ok;
                        }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        // When isCopy is true the room location keeps its current value and this
                        // child is skipped.
                        if (!isCopy)
                        {
                            ok = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                            if (!ok)
                            {
                                return ok;
                            }
                        }
                        break;
                    case "BaseObject": 
                    case "BaseObject_BaseObject":
                        ok = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!ok)
                        {
                            return ok;
                        }
                        break;

                    default :
                        // Unmatched children are kept so ToXml can write them back.
                        _UnknownNodes.Add( node );
                        break;
                }
            }
            // Restores notifications switched off above and announces the whole object once.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CDeallocateVirtualReferenceCmd");
            }
            return ok;
        }

        //------------------------------------------------------------------------
        //		CDeallocateVirtualReferenceCmd::IsValidSuccessStatus - 
        //------------------------------------------------------------------------
        //
        protected static bool IsValidSuccessStatus( bool successstatus)
        {
            // Every value is accepted, so the SuccessStatus setter never rejects one.
            return true;
        }

        //------------------------------------------------------------------------
        //		CDeallocateVirtualReferenceCmd::IsValidMessage - 
        //------------------------------------------------------------------------
        //
        protected static bool IsValidMessage( string message )
        {
            // Null fails; any string of 0 to 256 characters passes, so "" is valid.
            return message != null && message.Length >= 0 && message.Length <= 256;
        }

        //------------------------------------------------------------------------
        //		CDeallocateVirtualReferenceCmd::IsValidBoomeranged - 
        //------------------------------------------------------------------------
        //
        protected static bool IsValidBoomeranged( bool boomeranged)
        {
            // Every value is accepted, so the Boomeranged setter never rejects one.
            return true;
        }

        //	Helpers for supporting IsDirty probing on sub element objects
        public bool VirtualReferenceEquals(CVirtualReference other)
        {
            // Delegates to the held nested object's Equals, so VirtualReference must not be null
            // when this is called.
            return VirtualReference.Equals(other);
        }
        public bool RoomLocationIDEquals(CLocationID other)
        {
            // Same comparison for the room location, which must likewise be non-null.
            return RoomLocationID.Equals(other);
        }

    }
}
