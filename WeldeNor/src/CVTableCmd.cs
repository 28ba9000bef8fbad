/*
 * Holds a command payload of a success flag, a message text, a Boomeranged flag and a nested
 * CVTable, and supports copying, comparing, validating and XML round-tripping of it. Property
 * setters run the static IsValid checks and raise change notifications. SetDefaultValues,
 * SetValues, Equals and IsValid each handle the CBaseObject part first, then this class's fields,
 * then the nested table. FromXml keeps attributes and child elements it does not recognize in
 * _UnknownAttributes and _UnknownNodes, and a later ToXml writes them back out so they survive a
 * read-write cycle.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Globalization;

namespace WeldeNor
{
    public class CVTableCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        private bool _SuccessStatus;      
        private string _Message;
        private bool _Boomeranged;
        /// <summary>
        /// Created inline because field initializers run before the constructor body, so the
        /// SetDefaultValues call in the constructor can reach VTable.
        /// </summary>
        private CVTable _VTable = new CVTable();
        public CVTableCmd()
        {
	        // _Message starts as null, so this first assignment differs from it, stores "" and
	        // raises "Message"; the later assignment in SetDefaultValues then finds no change and
	        // raises nothing.
	        Message = string.Empty; 
            SetDefaultValues();
        }

        /// <summary>
        /// this() applies the defaults first, then SetValues copies the source; VTable.SetValues
        /// runs on this instance's own CVTable, so the two commands hold different table objects.
        /// </summary>
        public CVTableCmd(CVTableCmd vtablecmd)
            : this()
        {
            SetValues(vtablecmd);
        }

        /// <summary>
        /// Defaults are applied before parsing, so any attribute missing from the XML keeps its
        /// default value.
        /// </summary>
        public CVTableCmd(ref XElement rootNode, string name = "")
            : this()
        {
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
                // A differing value is stored only if it passes validation, but the change event
                // fires either way; for Message, a 300-character string leaves _Message unchanged
                // yet still raises "Message".
                if (value != _SuccessStatus)
                {
                    bool val = value;
                    if (IsValidSuccessStatus(val))
                    {
                        _SuccessStatus = val;
                    }
                    OnPropertyChanged("SuccessStatus");
                }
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
                if (value != _Message)
                {
                    string val = value;
                    if (IsValidMessage(val))
                    {
                        _Message = val;
                    }
                    OnPropertyChanged("Message");
                }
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
                if (value != _Boomeranged)
                {
                    bool val = value;
                    if (IsValidBoomeranged(val))
                    {
                        _Boomeranged = val;
                    }
                    OnPropertyChanged("Boomeranged");
                }
            }
        }

        public CVTable VTable
        {
            // Unlike the other properties, this one has no equality check and no validation, so
            // every assignment raises "VTable".
            set { _VTable = value; OnPropertyChanged("VTable"); }
            get { return _VTable; }
        }

        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            SuccessStatus = false;
            Message = "";
            Boomeranged = false;
            VTable.SetDefaultValues();
        }

        public override void SetValues(CBaseObject obj)
        {
            // A null argument or one of another type returns without changing anything.
            if (obj == null) { return; }
            CVTableCmd vtablecmd = obj as CVTableCmd;
            if (vtablecmd == null) { return; }
            base.SetValues(vtablecmd);
            SuccessStatus = vtablecmd.SuccessStatus;
            Message = vtablecmd.Message;
            Boomeranged = vtablecmd.Boomeranged;
            VTable.SetValues(vtablecmd.VTable);

        }

        public override bool Equals(Object other)
        {
            CVTableCmd obj = other as CVTableCmd;
            if (obj == null) { return false; }
            // Equality covers the base part, all three fields and the nested table through
            // CVTable.Equals.
            return base.Equals(other) &&
                SuccessStatus == obj.SuccessStatus &&
                Message == obj.Message &&
                Boomeranged == obj.Boomeranged &&
                VTable.Equals(obj.VTable);
        }

        public override int GetHashCode()
        {
            // Only the base part feeds the hash, so commands that differ only in this class's
            // fields share a hash code, and Equals still tells them apart.
            return base.GetHashCode();
        }
 
        public override bool IsValid()
        {
            return base.IsValid()
               && IsValidSuccessStatus(SuccessStatus)
               && IsValidMessage(Message)
               && IsValidBoomeranged(Boomeranged);
        }

        public ICmd Clone()
        {
            // Goes through the copy constructor, so the clone gets its own CVTable filled by
            // SetValues.
            return new CVTableCmd(this);
        }

        public Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.VTableCmd; }
        }

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) { return false; }
            bool retVal = true;
            try
            {
                // The element is named "VTableCmd" when no name is given; with name "Cmd" it
                // becomes "Cmd_VTableCmd".
                var cvtablecmdNode = new XElement(string.IsNullOrEmpty(name) ? "VTableCmd" : name + "_VTableCmd");
                cvtablecmdNode.SetAttributeValue("XmlArrayIndex", index);
                retVal = base.ToXml(ref cvtablecmdNode);
                if (!retVal) { return retVal; }

                // XElement writes bools as "true" or "false", which Convert.ChangeType in FromXml
                // parses back.
                cvtablecmdNode.SetAttributeValue("SuccessStatus", SuccessStatus);
                cvtablecmdNode.SetAttributeValue("Message", Message);
                cvtablecmdNode.SetAttributeValue("Boomeranged", Boomeranged);
                // Unknown attributes are added after the known ones; SetAttributeValue replaces
                // any attribute of the same name.
                foreach (var attr in _UnknownAttributes) { cvtablecmdNode.SetAttributeValue(attr.Name, attr.Value); }
                if (VTable != null)
                {
                    retVal = VTable.ToXml(ref cvtablecmdNode, "VTable");
                    if (!retVal) { return retVal; }
                }
                foreach (var node in _UnknownNodes) { cvtablecmdNode.Add(node); }

                // The node joins rootNode only after every step has succeeded, so a failed or
                // thrown write leaves rootNode untouched.
                rootNode.Add(cvtablecmdNode);
            }
            catch (System.ArgumentException) { retVal = false; }
            return retVal;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) { return false; }
            var retVal = true;

            // Cleared first, so reading XML into the same object twice does not pile up old
            // unknown entries.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // With notifications off, the individual setter events are held back and one
            // "CVTableCmd" event is raised at the end instead.
            if (!sendNotifications) { _SendNotification = false; }

            foreach (var attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "SuccessStatus":
                        // Empty or whitespace-only values are skipped and the current value is
                        // kept; a value such as "yes" makes Convert.ChangeType throw a
                        // FormatException, which is not caught here.
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        {
                            SuccessStatus = (bool)Convert.ChangeType(attr.Value, typeof(bool), CultureInfo.GetCultureInfo("en-US"));
                        }
                        break;

                    case "Message":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        {
                            // Goes through the setter, so a message longer than 256 characters is
                            // not stored and the previous text stays.
                            Message = (string)Convert.ChangeType(attr.Value, typeof(string), CultureInfo.GetCultureInfo("en-US"));
                        }
                        break;

                    case "Boomeranged":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        {
                            Boomeranged = (bool)Convert.ChangeType(attr.Value, typeof(bool), CultureInfo.GetCultureInfo("en-US"));
                        }
                        break;

                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        {
                            Convert.ToUInt32(attr.Value, CultureInfo.GetCultureInfo("en-US"));
                        }
                        break;
                    // Any attribute not named above is kept for ToXml to write back.
                    default: _UnknownAttributes.Add(attr); break;
                }
            }

            foreach (var node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // The base part may arrive as an element named "_", "BaseObject" or
                    // "BaseObject_BaseObject", and each is passed to base.FromXml; the first
                    // failure stops parsing and returns false.
                    case "": case "_":
                        retVal = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) { return retVal; }
                        break;
                    case "VTable":
                    case "VTable_VTable":
                        // Both "VTable" and "VTable_VTable" are read into the existing nested
                        // table instead of replacing it.
                        retVal = VTable.FromXml(node, "", isCopy, sendNotifications); 
                        if (!retVal) { return retVal; }
                        break;
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        retVal = base.FromXml(node, "", isCopy, sendNotifications); 
                        if (!retVal) { return retVal; }
                        break;

                    default: _UnknownNodes.Add(node); break;
                }
            }

            // Turns notifications back on and raises the single summary event.
            if (!sendNotifications) { _SendNotification = true; OnPropertyChanged("CVTableCmd"); }

            return retVal;
        }

        #region Validation
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool returnValue = true;
            if (successstatus == false)
            {
                if (successstatus != false)
                { returnValue = false; }
            }
            return returnValue;
        }
        protected static bool IsValidMessage(string message)
        {
            bool returnValue = true;
            // Null is rejected and lengths 0 through 256 pass, so "" and a 256-character string
            // are valid while 257 characters are not.
            if ((message == null) || ((message.Length < 0) || (message.Length > 256)))
            { returnValue = false; }
            return returnValue;
        }
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool returnValue = true;
            if (boomeranged == false)
            {
                if (boomeranged != false)
                { returnValue = false; }
            }
            return returnValue;
        }
        #endregion
        #region Custom operations
        public bool VTableEquals(CVTable other)
        {
            // Compares the nested table with the given one through CVTable.Equals.
            return VTable.Equals(other);
        }
        #endregion Custom operations
    }
}
