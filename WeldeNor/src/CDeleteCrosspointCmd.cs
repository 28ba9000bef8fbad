/*
 * Holds a command that deletes a crosspoint, named by two CLocationID values, with a success flag
 * and a text message, and converts it to and from XML. FromXml reads attributes and child elements
 * into the properties and keeps anything it does not recognise in two lists. ToXml writes those
 * lists back, so unknown content survives a read and write. Setters check values where a validator
 * exists and raise PropertyChanged, and FromXml can hold those events back and raise one summary
 * event instead. Copying goes through SetValues, which Clone and the copy constructor both use.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Globalization;
using static WeldeNor.Constants;

namespace WeldeNor
{
    public class CDeleteCrosspointCmd : INotifyPropertyChanged, ICmd
    {
        private bool _SuccessStatus;
        private string _Message;
        private CLocationID _RoomLocationID = new CLocationID();

        private CLocationID _CrosspointRoomLocationID = new CLocationID();

        /// <summary>
        /// Filled by FromXml with the elements and attributes it does not recognise, and written
        /// out again by ToXml; SetValues and Equals ignore them, so a clone starts with both lists
        /// empty.
        /// </summary>
        protected List<XElement> _UnknownNodes = new List<XElement>();
        protected List<XAttribute> _UnknownAttributes = new List<XAttribute>();
        /// <summary>
        /// While false, OnPropertyChanged raises nothing; only FromXml turns it off, and it sets it
        /// back to true on each of its later return paths.
        /// </summary>
        protected Boolean _SendNotification = true;
        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(String name)
        {
            if (PropertyChanged != null && _SendNotification)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
        /// <summary>
        /// Message is set to String.Empty before SetDefaultValues, so _Message is no longer null
        /// when the defaults are applied; events raised here reach no handlers, since none can be
        /// attached yet.
        /// </summary>
        public CDeleteCrosspointCmd()
        {
            this.Message = String.Empty;

            this.SetDefaultValues();
        }

        public CDeleteCrosspointCmd(CDeleteCrosspointCmd deletecrosspointcmd)
            : this()
        {
            this.SetValues(deletecrosspointcmd);
        }

        /// <summary>
        /// Fills the command from rootNode through FromXml with notifications on; this constructor
        /// does not report whether the read succeeded.
        /// </summary>
        public CDeleteCrosspointCmd(ref XElement rootNode, string name = "")
            : this()
        {
            this.FromXml(rootNode, name);
        }

        public virtual Boolean SuccessStatus
        {
            get
            {
                return _SuccessStatus;
            }
            set
            {
                if (value != _SuccessStatus)
                {
                    Boolean temp = value;

                    // A value the validator rejects is dropped without an error and the old value
                    // stays.
                    if (IsValidSuccessStatus(temp) == true)
                    {
                        _SuccessStatus = temp;
                        OnPropertyChanged("SuccessStatus");
                    }
                }
            }
        }

        public virtual String Message
        {
            get
            {
                return _Message;
            }
            set
            {
                if (value != _Message)
                {
                    String temp = value;

                    // IsValidMessage rejects null and texts longer than 256 characters, and such a
                    // value is ignored, e.g. a 300-character string leaves Message unchanged.
                    if (IsValidMessage(temp) == true)
                    {
                        _Message = temp;
                        OnPropertyChanged("Message");
                    }
                }
            }
        }

        public CLocationID RoomLocationID
        {
            get
            {
                return _RoomLocationID;
            }
            // Unlike the validated properties, this setter neither compares with the old value nor
            // checks for null, so every assignment raises PropertyChanged and null is stored as
            // given.
            set
            {
                {
                    _RoomLocationID = value;
                    OnPropertyChanged("RoomLocationID");
                }
            }
        }

        public CLocationID CrosspointRoomLocationID
        {
            get
            {
                return _CrosspointRoomLocationID;
            }
            // Same as RoomLocationID: no comparison and no null check, and an event on every
            // assignment.
            set
            {
                {
                    _CrosspointRoomLocationID = value;
                    OnPropertyChanged("CrosspointRoomLocationID");
                }
            }
        }


        /// <summary>
        /// Resets the two location IDs in place through their own SetDefaultValues rather than
        /// replacing them, so the same objects stay attached; Boomeranged is not reset here.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            this.SuccessStatus = false;
            this.Message = "";
            this.RoomLocationID.SetDefaultValues();
            this.CrosspointRoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies another command field by field and ignores null. Scalar values go through the
        /// setters, so they are checked and raise events, while the location IDs are copied into
        /// this command's existing CLocationID objects by their SetValues.
        /// </summary>
        public void SetValues(CDeleteCrosspointCmd deletecrosspointcmd)
        {
            if (deletecrosspointcmd == null)
            {
                return;
            }

            this.SuccessStatus = deletecrosspointcmd.SuccessStatus;
            this.Message = deletecrosspointcmd.Message;
            this.Boomeranged = deletecrosspointcmd.Boomeranged;
            this.RoomLocationID.SetValues(deletecrosspointcmd.RoomLocationID);
            this.CrosspointRoomLocationID.SetValues(deletecrosspointcmd.CrosspointRoomLocationID);
        }


        /// <summary>
        /// Compares SuccessStatus, Message and both location IDs; Boomeranged and the unknown XML
        /// lists play no part, so two commands that differ only there are equal.
        /// </summary>
        public override Boolean Equals(Object other)
        {
            CDeleteCrosspointCmd temp = other as CDeleteCrosspointCmd;

            if (temp == null)
            {
                return (false);
            }

            return
                (
                this.SuccessStatus == temp.SuccessStatus
                && this.Message == temp.Message
                && this.RoomLocationID.Equals(temp.RoomLocationID)
                && this.CrosspointRoomLocationID.Equals(temp.CrosspointRoomLocationID)
                );
        }


        public override Int32 GetHashCode()
        {
            return (base.GetHashCode());
        }


        /// <summary>
        /// Checks only the two scalar properties; the location IDs are not checked here.
        /// </summary>
        public virtual Boolean IsValid()
        {
            return
                (
                    IsValidSuccessStatus(this.SuccessStatus)
                    && IsValidMessage(this.Message)
                    );
        }

        private bool _Boomeranged;
        /// <summary>
        /// Marks a command that is echoed back. It is written and read as the "Boomeranged" attribute.
        /// </summary>
        public virtual bool Boomeranged
        {
            get
            {
                return this._Boomeranged;
            }
            set
            {
                if (value == this._Boomeranged)
                {
                    return;
                }
                this._Boomeranged = value;
                this.OnPropertyChanged("Boomeranged");
            }
        }
        /// <summary>
        /// Copies through the copy constructor, so the clone carries what SetValues copies and none
        /// of the unknown XML content.
        /// </summary>
        public ICmd Clone()
        {
            return new CDeleteCrosspointCmd(this);
        }
        /// <summary>
        /// The ICmd copy from a CBaseObject. This command is not a CBaseObject, so no such object is
        /// ever one of its kind and nothing is copied; SetValues(CDeleteCrosspointCmd) copies a command of this kind.
        /// </summary>
        public void SetValues(CBaseObject obj)
        {
        }
        public EPayloadType PayloadType =>
            EPayloadType.DeleteCrosspointCmd;


        /// <summary>
        /// Appends one element for this command to rootNode and returns true. It returns false if
        /// rootNode is null, if a location ID fails to write or if an ArgumentException is thrown.
        /// Node is added to rootNode only as the last step, so a child failure leaves rootNode
        /// unchanged.
        /// </summary>
        public virtual Boolean ToXml(ref XElement rootNode, string name = "", UInt32 index = 0)
        {
            Boolean success = true;

            if (rootNode == null)
            {
                return (false);
            }

            try
            {
                // A name becomes a prefix, e.g. name "Room" gives "Room_DeleteCrosspointCmd"; with
                // no name the element is "DeleteCrosspointCmd".
                XElement node = new XElement(string.IsNullOrEmpty(name) ? "DeleteCrosspointCmd" : name + "_DeleteCrosspointCmd");

                node.SetAttributeValue("XmlArrayIndex", index);

                node.SetAttributeValue("SuccessStatus", this.SuccessStatus);


                node.SetAttributeValue("Message", this.Message);
                node.SetAttributeValue("Boomeranged", this.Boomeranged);


                // Unknown attributes are set after the known ones, and SetAttributeValue replaces
                // an attribute of the same name.
                foreach (XAttribute attribute in _UnknownAttributes)
                {
                    node.SetAttributeValue(attribute.Name, attribute.Value);
                }


                // Each location ID writes its own child into node; the first failure ends the
                // method before the unknown elements are added.
                success = this.RoomLocationID.ToXml(ref node, "RoomLocationID");
                if (!success)
                {
                    return (success);
                }
                success = this.CrosspointRoomLocationID.ToXml(ref node, "CrosspointRoomLocationID");
                if (!success)
                {
                    return (success);
                }
                foreach (XElement node1 in _UnknownNodes)
                {
                    node.Add(node1);
                }

                rootNode.Add(node);
            }
            catch (ArgumentException)
            {
                success = false;
            }

            return (success);
        }


        /// <summary>
        /// Reads the attributes and child elements of rootNode itself, whose own name is not
        /// checked. Attributes and children that are absent leave the current values as they are,
        /// so a partial element overwrites only what it names. Returns false for a null rootNode or
        /// when a location ID fails to read, and by then earlier fields have already changed.
        /// </summary>
        public virtual Boolean FromXml(XElement rootNode, string name = "", Boolean isCopy = false, Boolean sendNotifications = true)
        {
            if (rootNode == null)
            {
                return false;
            }

            Boolean success = true;

            // Cleared first, so repeated reads keep only the unknown content of the latest
            // element.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // With sendNotifications false, setter events are held back for the whole read and one
            // event named CDeleteCrosspointCmd is raised at the end instead.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }
            foreach (XAttribute attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {

                    case "SuccessStatus":
                        // Convert.ToBoolean accepts "true" and "false" in any letter case, which
                        // matches what ToXml writes; other text throws FormatException, which this
                        // method does not catch.
                        SuccessStatus = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;

                    case "Message":
                        Message = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Boomeranged":
                        Boomeranged = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                        break;

                    // The index is converted but not stored; naming it here keeps it out of the
                    // unknown attributes.
                    case "XmlArrayIndex":
                        Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;

                    default:
                        {
                            this._UnknownAttributes.Add(attribute);
                            break;
                        }
                }
            }
            // The plain and the _LocationID-suffixed child names lead to the same property, and
            // isCopy and sendNotifications are passed on to the child read.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        success = this.RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                        {
                            // Notifications are switched back on before this early return, so a
                            // failed read does not leave the command silent.
                            _SendNotification = true;
                            return (success);
                        }
                        break;
                    case "CrosspointRoomLocationID":
                    case "CrosspointRoomLocationID_LocationID":
                        success = this.CrosspointRoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!success)
                        {
                            _SendNotification = true;
                            return (success);
                        }
                        break;

                    default:
                        {
                            this._UnknownNodes.Add(node);
                            break;
                        }
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CDeleteCrosspointCmd");
            }

            return (success);
        }


        /// <summary>
        /// Every Boolean is either true or false, so neither branch can set valid to false and the
        /// result is always true.
        /// </summary>
        protected static Boolean IsValidSuccessStatus(Boolean successstatus)
        {
            Boolean valid = true;

            do
            {
                if (successstatus != true)
                {
                    if (successstatus != false)
                    {
                        valid = false;
                        break;
                    }
                }
            }
            while (false);

            return (valid);
        }

        /// <summary>
        /// Accepts any non-null string of up to 256 characters, the empty string included; e.g.
        /// length 256 passes and 257 fails.
        /// </summary>
        protected static Boolean IsValidMessage(String message)
        {
            Boolean valid = true;
            do
            {
                if (message == null || message.Length < 0 || message.Length > 256)
                {
                    valid = false;
                    break;
                }
            }
            while (false);
            return (valid);
        }

        /// <summary>
        /// Uses CLocationID.Equals, the same comparison that Equals uses for this property.
        /// </summary>
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }


        public bool CrosspointRoomLocationIDEquals(CLocationID other)
        {
            return CrosspointRoomLocationID.Equals(other);
        }

    }
}
