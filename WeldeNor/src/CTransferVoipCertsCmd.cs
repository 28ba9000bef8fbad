/*
 * Carries a SIP certificate transfer command: private and public certificate strings, five CA
 * certificate strings, a message, and Query, SuccessStatus and Boomeranged flags. Scalar setters
 * skip unchanged values, drop strings that are null or longer than 256 characters, and raise
 * PropertyChanged only while _SendNotification is true. The CA certificates live in one five-slot
 * array that the getter hands out directly, so SetValues and FromXml write its slots in place
 * without validation or events. ToXml flattens everything into attributes, including SipCACerts_0
 * to SipCACerts_4. FromXml reads them back and keeps unknown attributes and every child element
 * for the next ToXml.
 */
namespace WeldeNor
{
    using System;
    using DataModels.Interfaces;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Xml.Linq;

    public class CTransferVoipCertsCmd : ICmd, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// The five-slot array must exist before anything writes into its slots; the copy and XML
        /// constructors get it through this().
        /// </summary>
        public CTransferVoipCertsCmd()
        {
            SipPrivateCert = string.Empty;
            SipPublicCert = string.Empty;
            SipCACerts = new string[] {
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty,
                    string.Empty};
            Message = string.Empty;
            SetDefaultValues();
        }
        public CTransferVoipCertsCmd(CTransferVoipCertsCmd transfervoipcertscmd) : this()
        {
            SetValues(transfervoipcertscmd);
        }
        /// <summary>
        /// Loads from rootNode's own attributes, not from a child of it.
        /// </summary>
        public CTransferVoipCertsCmd(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }
        private string _SipPrivateCert;
        public virtual string SipPrivateCert
        {
            get
            {
                return this._SipPrivateCert;
            }
            set
            {
                if ((value == this._SipPrivateCert))
                {
                    return;
                }
                string s = value;
                if (IsValidSipPrivateCert(s))
                {
                    this._SipPrivateCert = s;
                    this.OnPropertyChanged("SipPrivateCert");
                }
            }
        }
        private string _SipPublicCert;
        public virtual string SipPublicCert
        {
            get
            {
                return this._SipPublicCert;
            }
            set
            {
                if ((value == this._SipPublicCert))
                {
                    return;
                }
                string s = value;
                if (IsValidSipPublicCert(s))
                {
                    this._SipPublicCert = s;
                    this.OnPropertyChanged("SipPublicCert");
                }
            }
        }
        /// <summary>
        /// Holds exactly five slots once constructed, because the setter allocates a new length-5
        /// array on every non-null assignment. This keeps indexes 0 to 4, used throughout the
        /// class, in range.
        /// </summary>
        private string[] _SipCACerts;
        public virtual string[] SipCACerts
        {
            // Returns the stored array itself, so writing an element through it changes the
            // command directly, bypassing IsValidSipCACerts and raising no event.
            get
            {
                return this._SipCACerts;
            }
            // Unlike the other setters, this one has no equality check and raises no
            // PropertyChanged. Elements are copied, so later changes to the caller's array do not
            // reach the command. A shorter array fills the first slots and leaves the rest null: a
            // 3-element array leaves slots 3 and 4 null. An array longer than five makes CopyTo
            // throw ArgumentException after the field has already been replaced by a new array of
            // nulls.
            set
            {
                if ((value is null))
                {
                    return;
                }
                string[] s = value;
                this._SipCACerts = new string[ 5 ];
                for (int x = 0; (x < value.Length); x++)
                {
                    IsValidSipCACerts(s[x]);
                }
                s.CopyTo(this._SipCACerts, 0);
            }
        }
        private string _Message;
        public virtual string Message
        {
            get
            {
                return this._Message;
            }
            set
            {
                if ((value == this._Message))
                {
                    return;
                }
                string s = value;
                if (IsValidMessage(s))
                {
                    this._Message = s;
                    this.OnPropertyChanged("Message");
                }
            }
        }
        private bool _Query;
        /// <summary>
        /// IsValidQuery accepts both values, so only an unchanged assignment is skipped.
        /// </summary>
        public virtual bool Query
        {
            get
            {
                return this._Query;
            }
            set
            {
                if ((value == this._Query))
                {
                    return;
                }
                bool s = value;
                if (IsValidQuery(s))
                {
                    this._Query = s;
                    this.OnPropertyChanged("Query");
                }
            }
        }
        private bool _SuccessStatus;
        /// <summary>
        /// IsValidSuccessStatus accepts both values, so only an unchanged assignment is skipped.
        /// </summary>
        public virtual bool SuccessStatus
        {
            get
            {
                return this._SuccessStatus;
            }
            set
            {
                if ((value == this._SuccessStatus))
                {
                    return;
                }
                bool s = value;
                if (IsValidSuccessStatus(s))
                {
                    this._SuccessStatus = s;
                    this.OnPropertyChanged("SuccessStatus");
                }
            }
        }
        /// <summary>
        /// Replacing SipCACerts with a new array means any array reference taken earlier from the
        /// getter no longer belongs to this command.
        /// </summary>
        public virtual void SetDefaultValues()
        {
            SipPrivateCert = "";
            SipPublicCert = "";
            SipCACerts = new string[] {
                    "",
                    "",
                    "",
                    "",
                    ""};
            Message = "";
            Query = false;
            SuccessStatus = false;
        }
        /// <summary>
        /// CA certificates are copied slot by slot into this command's own array, so the two
        /// commands never share one array. Those slot writes skip validation and raise no event. A
        /// null source is ignored, and the unknown attributes and nodes are not copied.
        /// </summary>
        public void SetValues(CTransferVoipCertsCmd transfervoipcertscmd)
        {
            if (transfervoipcertscmd is null)
            {
                return;
            }
            SipPrivateCert = transfervoipcertscmd.SipPrivateCert;
            SipPublicCert = transfervoipcertscmd.SipPublicCert;
            SipCACerts[0] = transfervoipcertscmd.SipCACerts[0];
            SipCACerts[1] = transfervoipcertscmd.SipCACerts[1];
            SipCACerts[2] = transfervoipcertscmd.SipCACerts[2];
            SipCACerts[3] = transfervoipcertscmd.SipCACerts[3];
            SipCACerts[4] = transfervoipcertscmd.SipCACerts[4];
            Message = transfervoipcertscmd.Message;
            Boomeranged = transfervoipcertscmd.Boomeranged;
            Query = transfervoipcertscmd.Query;
            SuccessStatus = transfervoipcertscmd.SuccessStatus;
        }
        /// <summary>
        /// Compares every data field and the five slots by string value; Boomeranged is not
        /// compared.
        /// </summary>
        public override bool Equals(object other)
        {
            CTransferVoipCertsCmd o = other as CTransferVoipCertsCmd;
            return !(o is null) && SipPrivateCert == o.SipPrivateCert && SipPublicCert == o.SipPublicCert && SipCACerts[0] == o.SipCACerts[0] && SipCACerts[1] == o.SipCACerts[1] && SipCACerts[2] == o.SipCACerts[2] && SipCACerts[3] == o.SipCACerts[3] && SipCACerts[4] == o.SipCACerts[4] && Message == o.Message && Query == o.Query && SuccessStatus == o.SuccessStatus;
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// True only when every field passes. With the setters shown here, the scalar strings stay
        /// in range and both flags always pass. A false result therefore comes from a CA slot, for
        /// example a null slot left by assigning a 3-element array.
        /// </summary>
        public virtual bool IsValid()
        {
            return IsValidSipPrivateCert(this.SipPrivateCert) && IsValidSipPublicCert(this.SipPublicCert) && IsValidSipCACerts(this.SipCACerts[0]) && IsValidSipCACerts(this.SipCACerts[1]) && IsValidSipCACerts(this.SipCACerts[2]) && IsValidSipCACerts(this.SipCACerts[3]) && IsValidSipCACerts(this.SipCACerts[4]) && IsValidMessage(this.Message) && IsValidQuery(this.Query) && IsValidSuccessStatus(this.SuccessStatus);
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
        /// Builds the copy through the copy constructor, so PropertyChanged subscribers and the
        /// unknown lists stay with the original.
        /// </summary>
        public ICmd Clone()
        {
            return new CTransferVoipCertsCmd(this);
        }
        /// <summary>
        /// The ICmd copy from a CBaseObject. This command is not a CBaseObject, so no such object is
        /// ever one of its kind and nothing is copied; SetValues(CTransferVoipCertsCmd) copies a command of this kind.
        /// </summary>
        public void SetValues(CBaseObject obj)
        {
        }
        public Constants.EPayloadType PayloadType
        {
            get
            {
                return Constants.EPayloadType.TransferVoipCertsCmd;
            }
        }
        /// <summary>
        /// A null rootNode returns false. The new element is added to rootNode last, so a caught
        /// ArgumentException leaves rootNode unchanged. With an empty name the element is
        /// TransferVoipCertsCmd; otherwise the name is prefixed with an underscore.
        /// </summary>
        public virtual bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            bool returnValue = true;
            if (rootNode is null)
            {
                return false;
            }
            try
            {
                XElement XMLNode = new XElement(string.IsNullOrEmpty(name) ? "TransferVoipCertsCmd" : name + "_TransferVoipCertsCmd");
                XMLNode.SetAttributeValue("XmlArrayIndex", index);
                XMLNode.SetAttributeValue("SipPrivateCert", this.SipPrivateCert);
                XMLNode.SetAttributeValue("SipPublicCert", this.SipPublicCert);
                // Each array slot becomes its own attribute. A slot holding null is not written,
                // because SetAttributeValue with a null value removes the attribute instead of
                // adding it.
                XMLNode.SetAttributeValue("SipCACerts_0", this.SipCACerts[0]);
                XMLNode.SetAttributeValue("SipCACerts_1", this.SipCACerts[1]);
                XMLNode.SetAttributeValue("SipCACerts_2", this.SipCACerts[2]);
                XMLNode.SetAttributeValue("SipCACerts_3", this.SipCACerts[3]);
                XMLNode.SetAttributeValue("SipCACerts_4", this.SipCACerts[4]);
                XMLNode.SetAttributeValue("Message", this.Message);
                XMLNode.SetAttributeValue("Boomeranged", this.Boomeranged);
                XMLNode.SetAttributeValue("Query", this.Query);
                XMLNode.SetAttributeValue("SuccessStatus", this.SuccessStatus);
                // Attributes that FromXml did not recognize are written back after the known ones.
                foreach (XAttribute XAtribute in _UnknownAttributes)
                {
                    XMLNode.SetAttributeValue(XAtribute.Name, XAtribute.Value);
                }
                foreach (XElement XElement in _UnknownNodes)
                {
                    XMLNode.Add(XElement);
                }
                rootNode.Add(XMLNode);
            }
            catch (ArgumentException)
            {
                returnValue = false;
            }
            return returnValue;
        }
        /// <summary>
        /// Attributes that are present overwrite fields and missing ones leave current values, so
        /// an element carrying only SipCACerts_2 changes just that slot. Conversion errors from
        /// Convert, such as Query "yes", throw out of this method uncaught.
        /// </summary>
        public virtual bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            if (rootNode is null)
            {
                return false;
            }
            bool returnValue = true;
            // Cleared first so that repeated loads do not pile up leftovers from an earlier
            // element.
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();

            // With sendNotifications false, per-property events are held back and one event named
            // after the class is raised at the end.
            if (!sendNotifications) { _SendNotification = false; }
            foreach (XAttribute XAttribute in rootNode.Attributes())
            {
                string AttributeName = XAttribute.Name.LocalName;
                switch (AttributeName)
                {
                    case "SipPrivateCert":
                        {
                            // Parsed with the en-US culture, so the result does not depend on the
                            // machine's culture settings.
                            SipPrivateCert = System.Convert.ToString(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "SipPublicCert":
                        {
                            SipPublicCert = System.Convert.ToString(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "SipCACerts_0":
                        {
                            // Slots are written straight into the array, so a value over 256
                            // characters is stored here even though IsValid will then report
                            // false.
                            SipCACerts[0] = System.Convert.ToString(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "SipCACerts_1":
                        {
                            SipCACerts[1] = System.Convert.ToString(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "SipCACerts_2":
                        {
                            SipCACerts[2] = System.Convert.ToString(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "SipCACerts_3":
                        {
                            SipCACerts[3] = System.Convert.ToString(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "SipCACerts_4":
                        {
                            SipCACerts[4] = System.Convert.ToString(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "Message":
                        {
                            Message = System.Convert.ToString(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "Boomeranged":
                        {
                            Boomeranged = System.Convert.ToBoolean(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "Query":
                        {
                            Query = System.Convert.ToBoolean(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "SuccessStatus":
                        {
                            SuccessStatus = System.Convert.ToBoolean(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    case "XmlArrayIndex":
                        {
                            // nothing to do since this is set by the containing array object
                            uint XmlArrayIndex = System.Convert.ToUInt32(XAttribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            break;
                        }
                    default:
                        {
                            _UnknownAttributes.Add(XAttribute);
                            break;
                        }
                }
            }
            // The command has no child members, so every child element is kept as unknown and
            // written back by ToXml.
            foreach (XElement XElement in rootNode.Elements())
            {
                string NodeName = XElement.Name.LocalName;
                switch (NodeName)
                {
                    default:
                        {
                            _UnknownNodes.Add(XElement);
                            break;
                        }
                }
            }
            if (!sendNotifications)
            {
                _SendNotification = true;
                this.OnPropertyChanged("CTransferVoipCertsCmd");
            }
            return returnValue;
        }
        protected static bool IsValidSipPrivateCert(string sipprivatecert)
        {
            bool returnValue = true;
            if (((sipprivatecert is null) 
                        || ((((long)(sipprivatecert.Length)) < 0)
                        || (((long)(sipprivatecert.Length)) > 256))))
            {
                returnValue = false;
            }
            return returnValue;
        }
        protected static bool IsValidSipPublicCert(string sippubliccert)
        {
            bool returnValue = true;
            if (((sippubliccert is null) 
                        || ((((long)(sippubliccert.Length)) < 0)
                        || (((long)(sippubliccert.Length)) > 256))))
            {
                returnValue = false;
            }
            return returnValue;
        }
        /// <summary>
        /// Used by IsValid and the array setter for each slot: null or more than 256 characters
        /// fails, and an empty string passes.
        /// </summary>
        protected static bool IsValidSipCACerts(string sipcacerts)
        {
            bool returnValue = true;
            if (((sipcacerts is null) 
                        || ((((long)(sipcacerts.Length)) < 0)
                        || (((long)(sipcacerts.Length)) > 256))))
            {
                returnValue = false;
            }
            return returnValue;
        }
        protected static bool IsValidMessage(string message)
        {
            bool returnValue = true;
            if (((message is null) 
                        || ((((long)(message.Length)) < 0)
                        || (((long)(message.Length)) > 256))))
            {
                returnValue = false;
            }
            return returnValue;
        }
        /// <summary>
        /// Returns true for both true and false.
        /// </summary>
        protected static bool IsValidQuery(bool query)
        {
            bool returnValue = true;
            if ((query == false))
            {
                if (query)
                {
                    returnValue = false;
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Returns true for both true and false.
        /// </summary>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool returnValue = true;
            if ((successstatus == false))
            {
                if (successstatus)
                {
                    returnValue = false;
                }
            }
            return returnValue;
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Child elements of the read node, re-added by ToXml.
        /// </summary>
        protected List<XElement> _UnknownNodes = new List<XElement>();
        protected List<XAttribute> _UnknownAttributes = new List<XAttribute>();
        /// <summary>
        /// Gate for every PropertyChanged event; FromXml turns it off while loading with
        /// sendNotifications false.
        /// </summary>
        protected bool _SendNotification = true;
        /// <summary>
        /// Raises the event only when someone has subscribed and _SendNotification is true.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged is object && _SendNotification)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }
    }
}
