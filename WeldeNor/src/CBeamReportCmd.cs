/*
 * Holds a beam report command: five scalar settings (SuccessStatus, Enable, Message, Boomeranged,
 * Count, ReportNumber) plus an array of CBeamReport entries, with change notification, copying,
 * equality and XML round-tripping. Every scalar write goes through a property setter that clamps
 * the value to its range, checks it with a static validator and raises PropertyChanged. SetValues
 * and the copy constructor deep-copy the report array, while ToXml and FromXml carry the scalars
 * as attributes and the reports as indexed children of a BeamReport element. FromXml reads all
 * attributes before any child element, so the count it uses to size the array is known before the
 * reports are placed.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;
using System.Linq;
using System.Globalization;

namespace WeldeNor
{
    public class CBeamReportCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        private bool _SuccessStatus;
        private byte _Enable;
        private string _Message;
        private bool _Boomeranged;
        private ushort _Count;
        private ushort _ReportNumber;

        /// <summary>
        /// Report entries, which may hold null slots after FromXml sizes the array but before every
        /// index is filled.
        /// </summary>
        private CBeamReport[] _BeamReport;
        /// <summary>
        /// Mirrors BeamReport.Length whenever the array is assigned through the property, but
        /// FromXml sets it from the _BeamReportCount attribute first and resizes the array
        /// afterwards.
        /// </summary>
        private uint _BeamReportCount;

        /// <summary>
        /// Starts with an empty Message and a zero-length report array, then applies the defaults,
        /// so BeamReport is never null on a new instance.
        /// </summary>
        public CBeamReportCmd()
            : base()
        {
            this.Message = string.Empty;
            _BeamReportCount = 0;
            this.BeamReport = new CBeamReport[_BeamReportCount];

            SetDefaultValues();
        }

        /// <summary>
        /// Builds a default instance first, then overwrites it with a deep copy of the given
        /// command.
        /// </summary>
        public CBeamReportCmd(CBeamReportCmd beamreportcmd)
            : this()
        {
            SetValues(beamreportcmd);
        }

        /// <summary>
        /// Loads from the element named by the caller; the boolean result of FromXml is discarded,
        /// so a failed load leaves whatever values were parsed before the failure.
        /// </summary>
        public CBeamReportCmd(ref XElement rootNode, string name = "")
            : this()
        {
            FromXml(rootNode, name);
        }
        #region Properties

        public virtual bool SuccessStatus
        {
            get { return _SuccessStatus; }
            // Assigning the current value returns without a notification; otherwise
            // PropertyChanged is raised even when the validator rejects the value and the field
            // stays unchanged.
            set
            {
                if (value == _SuccessStatus) { return; }
                bool tmpvalue = value;
                if (IsValidSuccessStatus(tmpvalue))
                {
                    _SuccessStatus = tmpvalue;
                }
                OnPropertyChanged("SuccessStatus");
            }
        }

        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayNameAttribute("Enable")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte Enable
        {
            get { return _Enable; }
            // Values above 2 are clamped to 2 before validation, so assigning 7 stores 2.
            set
            {
                if (value == _Enable) { return; }
                byte tmpvalue = value;
                if (tmpvalue > (byte)2) { tmpvalue = (byte)2; }
                if (tmpvalue < (byte)0) { tmpvalue = (byte)0; }
                if (IsValidEnable(tmpvalue))
                {
                    _Enable = tmpvalue;
                }
                OnPropertyChanged("Enable");
            }
        }

        public virtual string Message
        {
            get { return _Message; }
            // A null value fails IsValidMessage, so the old text is kept, but PropertyChanged is
            // still raised.
            set
            {
                if (value == _Message) { return; }
                string tmpvalue = value;
                if (IsValidMessage(tmpvalue))
                {
                    _Message = tmpvalue;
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
                bool tmpvalue = value;
                if (IsValidBoomeranged(tmpvalue))
                {
                    _Boomeranged = tmpvalue;
                }
                OnPropertyChanged("Boomeranged");
            }
        }

        public virtual ushort Count
        {
            get { return _Count; }
            // Clamped to the range 1 to 255 before validation: assigning 0 stores 1 and assigning
            // 300 stores 255.
            set
            {
                if (value == _Count) { return; }
                ushort tmpvalue = value;
                if (tmpvalue > (ushort)255) { tmpvalue = (ushort)255; }
                if (tmpvalue < (ushort)1) { tmpvalue = (ushort)1; }
                if (IsValidCount(tmpvalue))
                {
                    _Count = tmpvalue;
                }
                OnPropertyChanged("Count");
            }
        }

        public virtual ushort ReportNumber
        {
            get { return _ReportNumber; }
            // Clamped to the range 1 to 9999: assigning 0 stores 1 and assigning 10000 stores
            // 9999.
            set
            {
                if (value == _ReportNumber) { return; }
                ushort tmpvalue = value;
                if (tmpvalue > (ushort)9999) { tmpvalue = (ushort)9999; }
                if (tmpvalue < (ushort)1) { tmpvalue = (ushort)1; }
                if (IsValidReportNumber(tmpvalue))
                {
                    _ReportNumber = tmpvalue;
                }
                OnPropertyChanged("ReportNumber");
            }
        }

        public CBeamReport[] BeamReport
        {
            get
            {
                return _BeamReport;
            }
            // A null array is ignored; any other array replaces the reference and resets
            // _BeamReportCount to its length.
            set
            {
                if (value == null) { return; }
                _BeamReport = value;
                _BeamReportCount = (uint)value.Length;
                OnPropertyChanged("BeamReport");
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Writes each default through its setter, so a value already equal to its default raises
        /// no notification; with a count of zero the loop body does not run and the array ends up
        /// empty.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            SuccessStatus = false;
            Enable = 0;
            Message = "";
            Boomeranged = false;
            Count = 1;
            ReportNumber = 1;

            _BeamReportCount = 0;
            this.BeamReport = new CBeamReport[_BeamReportCount];
            for (int i = 0; i < _BeamReportCount; i++)
            {
                this.BeamReport[i] = new CBeamReport();
                this.BeamReport[i].SetDefaultValues();
                this.BeamReport[i].ObjectIndex = (uint)i;
            }
        }

        /// <summary>
        /// Anything that is not a CBeamReportCmd, including null, is ignored. Scalars are copied
        /// through the setters, so clamping and notifications apply, and each report is rebuilt
        /// with its copy constructor, so the two commands share no CBeamReport instance.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || !(obj is CBeamReportCmd))
            {
                return;
            }
            CBeamReportCmd tmpBeamReportCmd = (CBeamReportCmd)obj;
            base.SetValues(tmpBeamReportCmd);
            this.SuccessStatus = tmpBeamReportCmd.SuccessStatus;
            this.Enable = tmpBeamReportCmd.Enable;
            this.Message = tmpBeamReportCmd.Message;
            this.Boomeranged = tmpBeamReportCmd.Boomeranged;
            this.Count = tmpBeamReportCmd.Count;
            this.ReportNumber = tmpBeamReportCmd.ReportNumber;
            this.BeamReport = new CBeamReport[tmpBeamReportCmd.BeamReport.Length];
            for (int i = 0; i < this.BeamReport.Length; i++)
            {
                this.BeamReport[i] = new CBeamReport(tmpBeamReportCmd.BeamReport[i]);
            }
        }

        /// <summary>
        /// Compares the base state, every scalar and the report arrays element by element, in
        /// order.
        /// </summary>
        public override bool Equals(object other)
        {
            CBeamReportCmd tmpBeamReportCmd = other as CBeamReportCmd;
            return tmpBeamReportCmd != null &&
                base.Equals(other) &&
                this.SuccessStatus == tmpBeamReportCmd.SuccessStatus &&
                this.Enable == tmpBeamReportCmd.Enable &&
                this.Message == tmpBeamReportCmd.Message &&
                this.Boomeranged == tmpBeamReportCmd.Boomeranged &&
                this.Count == tmpBeamReportCmd.Count &&
                this.ReportNumber == tmpBeamReportCmd.ReportNumber &&
                this.BeamReportEquals(tmpBeamReportCmd._BeamReport);
        }

        /// <summary>
        /// Delegates to the base hash, so neither the scalars nor the report array declared here
        /// affect it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks the base state and each scalar against its validator; the entries of BeamReport
        /// are not checked here.
        /// </summary>
        public override bool IsValid()
        {
            return
                base.IsValid() &&
                IsValidSuccessStatus(SuccessStatus) &&
                IsValidEnable(Enable) &&
                IsValidMessage(Message) &&
                IsValidBoomeranged(Boomeranged) &&
                IsValidCount(Count) &&
                IsValidReportNumber(ReportNumber);
        }

        /// <summary>
        /// Returns a deep copy through the copy constructor.
        /// </summary>
        public ICmd Clone()
        {
            return new CBeamReportCmd(this);
        }

        /// <summary>
        /// Fixed payload tag identifying this command type.
        /// </summary>
        public Constants.EPayloadType PayloadType
        {
            get { return Constants.EPayloadType.BeamReportCmd; }
        }

        /// <summary>
        /// Returns false for a null parent. The new element is added to rootNode only as the last
        /// step, so a base or report failure, or an ArgumentException from the XML API, leaves the
        /// parent unchanged.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) { return false; }
            bool ret = false;
            try
            {
                // An empty name gives "BeamReportCmd"; a name such as "Left" gives
                // "Left_BeamReportCmd".
                XElement root = new XElement(string.IsNullOrEmpty(name) ? "BeamReportCmd" : name + "_BeamReportCmd");
                root.SetAttributeValue("XmlArrayIndex", index);

                // The base writes its own content into the new element before any attribute
                // declared here is set.
                ret = base.ToXml(ref root);
                if (!ret) { return ret; }
                root.SetAttributeValue("SuccessStatus", SuccessStatus);
                root.SetAttributeValue("Enable", Enable);
                root.SetAttributeValue("Message", Message);
                root.SetAttributeValue("Boomeranged", Boomeranged);
                root.SetAttributeValue("Count", Count);
                root.SetAttributeValue("ReportNumber", ReportNumber);
                // Attributes that FromXml did not recognise are written back, so an unknown
                // attribute survives a load and save round trip.
                foreach (XAttribute attr in _UnknownAttributes)
                {
                    root.SetAttributeValue(attr.Name, attr.Value);
                }
                // The count is written as an attribute so that FromXml can size the array before
                // it reads the children.
                root.SetAttributeValue("_BeamReportCount", _BeamReportCount);
                if (_BeamReportCount > 0)
                {
                    XElement element = new XElement("BeamReport");
                    for (uint i = 0; i < _BeamReportCount; i++)
                    {
                        // Null slots are skipped, while the count written above still includes
                        // them.
                        if (BeamReport[i] != null)
                        {
                            // Each report is written with its array position so FromXml can put it
                            // back in the same slot.
                            ret = BeamReport[i].ToXml(ref element, "BeamReport", i);
                            if (!ret) { return ret; }
                        }
                    }
                    root.Add(element);
                }
                // Child elements that FromXml did not recognise are appended after the known ones.
                foreach (XElement element in _UnknownNodes)
                {
                    root.Add(element);
                }
                rootNode.Add(root);
            }
            catch (ArgumentException)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Returns false for a null element. Attribute values are parsed with the en-US culture
        /// through the property setters, so clamping applies; for example Count="0" loads as 1. A
        /// value that Convert cannot parse, such as Enable="300", throws out of this method.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) { return false; }
            bool ret = true;
            uint arrayIndex = 0;
            // Cleared so that repeated loads into the same object do not accumulate unknown
            // content.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // When the caller asks for no notifications, the flag stays off during the load and is
            // restored at the end with a single notification named after the class.
            if (!sendNotifications)
                _SendNotification = false;
            foreach (XAttribute attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "SuccessStatus":
                        {
                            // Empty or whitespace-only attribute values are skipped, so the
                            // current value is kept instead of being overwritten.
                            if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) { continue; }
                            SuccessStatus = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "Enable":
                        {
                            if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) { continue; }
                            Enable = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "Message":
                        {
                            if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) { continue; }
                            Message = Convert.ToString(attr.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "Boomeranged":
                        {
                            if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) { continue; }
                            Boomeranged = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "Count":
                        {
                            if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) { continue; }
                            Count = Convert.ToUInt16(attr.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "ReportNumber":
                        {
                            if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) { continue; }
                            ReportNumber = Convert.ToUInt16(attr.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "_BeamReportCount":
                        {
                            if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) { continue; }
                            // Only records the expected number of reports; the array itself is
                            // resized when the BeamReport element is processed.
                            _BeamReportCount = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                            break;
                        }
                    case "XmlArrayIndex":
                        {
                            if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) { continue; }
                            arrayIndex = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                            break;
                        }
                    default:
                        {
                            _UnknownAttributes.Add(attr);
                            break;
                        }
                }
            }

            foreach (XElement element in rootNode.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "":
                    case "_":
                        {
                            ret = base.FromXml(element, "", isCopy, sendNotifications);
                            if (!ret) { return ret; }
                            break;
                        }
                    case "BeamReport":
                    case "BeamReport_BeamReport":
                        {
                            // The count must not exceed the number of children: a count of 3 with
                            // only 2 children fails the whole load.
                            if (_BeamReportCount > (uint)element.Elements().Count())
                            {
                                return false;
                            }
                            // The array is reallocated only when its length differs from the
                            // count, so existing entries of a same-length array are reused and
                            // loaded in place.
                            if (this.BeamReport.Length != _BeamReportCount)
                            {
                                this.BeamReport = new CBeamReport[_BeamReportCount];
                            }

                            foreach (XElement child in element.Elements())
                            {
                                switch (child.Name.LocalName)
                                {
                                    case "BeamReport":
                                    case "BeamReport_BeamReport":
                                        {
                                            // Each child is placed by its own XmlArrayIndex
                                            // attribute rather than by its position among the
                                            // children.
                                            arrayIndex = Convert.ToUInt32(child.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                            // An index outside the array fails the load: with a
                                            // count of 2, a child with index 2 returns false.
                                            if (arrayIndex >= (uint)this.BeamReport.Length)
                                            {
                                                return false;
                                            }
                                            // Creates the slot only if it is empty, so an existing
                                            // report is updated rather than replaced.
                                            if (BeamReport[arrayIndex] == null)
                                            {
                                                this.BeamReport[arrayIndex] = new CBeamReport();
                                            }
                                            ret = this.BeamReport[arrayIndex].FromXml(child, "", isCopy, sendNotifications);
                                            if (!ret) { return ret; }
                                            break;
                                        }
                                    default:
                                        {
                                            // Unknown
                                            _UnknownNodes.Add(element);
                                            break;
                                        }
                                }
                            }
                            break;
                        }
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        {
                            ret = base.FromXml(element, "", isCopy, sendNotifications);
                            if (!ret) { return ret; }
                            break;
                        }
                    default:
                        {
                            // Unknown
                            _UnknownNodes.Add(element);
                            break;
                        }
                }
            }
            // Re-enables notifications and raises one change named "CBeamReportCmd" for the whole
            // load.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(typeof(CBeamReportCmd).Name);
            }
            return ret;
        }
        #endregion

        #region Static Methods
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool isValid = true;
            if (successstatus == false) { if (successstatus == true) { isValid = false; } }
            return isValid;
        }
	    /// <summary>
	    /// Accepts the values 0 to 2, the same range the Enable setter clamps to.
	    /// </summary>
	    protected static bool IsValidEnable(byte enable)
        {
            bool isValid = true;
            if((enable<0)||(enable>2))
            { isValid = false; }
            else if(enable % 1 != 0 && enable != 2)
            { isValid = false; }
            return isValid;
        }
	    /// <summary>
	    /// Rejects null and any text longer than 256 characters.
	    /// </summary>
	    protected static bool IsValidMessage(string message)
        {
            bool isValid = true;
            if((message == null)||(message.Length<0)||(message.Length>256))
            { isValid = false; }
            return isValid;
        }
	    protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool isValid = true;
            if (boomeranged == false) { if (boomeranged == true) { isValid = false; } }
            return isValid;
        }
    	/// <summary>
    	/// Accepts 1 to 255, matching the clamp in the Count setter.
    	/// </summary>
    	protected static bool IsValidCount(ushort count)
        {
            bool isValid = true;
            if((count<1)||(count>255))
            { isValid = false; }
            else if((count - 1) % 1 != 0 && count != 255)
            { isValid = false; }
            return isValid;
        }
        /// <summary>
        /// Accepts 1 to 9999, matching the clamp in the ReportNumber setter.
        /// </summary>
        protected static bool IsValidReportNumber(ushort reportnumber)
        {
            bool isValid = true;
            if((reportnumber<1)||(reportnumber>9999))
            { isValid = false; }
            else if((reportnumber - 1) % 1 != 0 && reportnumber != 9999)
            { isValid = false; }
            return isValid;
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// Returns false for a null array or a different length; two empty arrays are equal.
        /// Otherwise it calls Equals on each entry of this array against the entry at the same
        /// index and stops at the first mismatch.
        /// </summary>
        public bool BeamReportEquals(CBeamReport[] other)
        {
            bool equals = true;
            if(other == null || BeamReport.Length != other.Length)
                return false;

            for(int i=0; i<other.Length; i++)
            {
                equals = BeamReport[i].Equals(other[i]);
                if(!equals)
                    break;
            }
            return equals;
        }
        #endregion
    }
}
