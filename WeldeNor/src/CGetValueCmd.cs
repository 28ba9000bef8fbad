using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;

namespace WeldeNor
{
    ///<summary>
    /// Data model of command used to start of an API command/response sequence. Upon
    /// receipt of the CGetCmd object, the driver should locate the property indicated,
    /// and return that property token to the sender as a CGetValueCmd token. This means
    /// that the driver can determine the property ID based on the name of the property
    /// in the associated object, the index, and resolve an index encoding in the command
    /// before responding. For example, for an object "Lamp" with identifier "1", the
    /// property LampOnOffSignal with a one dimensional array index of "[5]", the sender
    /// can request the object data via the GetCmd with the ObjectName="Lamp.LampOnOffSignal",
    /// the ObjectID="1", and the Indices="5". The generation of the full name embedded
    /// in the ObjectName is to assist the receiver in identifying available properties
    /// while browsing objects using the GetCmd and GetAllCmd. Since the GetCmd itself
    /// has a FullNameModifier attribute, properties and values can still be identified
    /// in the simple XML response. Within the FullNameModifier CGetCmd can be
    /// appended. This property can be used by the the receiver to identify all
    /// properties and values for which requests can be made.
    /// </summary>
    ///<remarks>
    ///Generated from Message &quot;GetValueCmd&quot;.
    ///</remarks>
    public class CGetValueCmd : CBaseObject, ICmd, INotifyPropertyChanged
    {
        #region Default Constructors
        ///<summary>
        /// Data model of command used to start of an API command/response sequence. Upon
        /// receipt of the CGetCmd object, the driver should locate the property indicated,
        /// and return that property token to the sender as a CGetValueCmd token. This means
        /// that the driver can determine the property ID based on the name of the property
        /// in the associated object, the index, and resolve an index encoding in the command
        /// before responding. For example, for an object &quot;Lamp&quot; with identifier &quot;1&quot;, the
        /// property LampOnOffSignal with a one dimensional array index of &quot;[5]&quot;, the sender
        /// can request the object data via the GetCmd with the ObjectName=&quot;Lamp.LampOnOffSignal&quot;,
        /// the ObjectID=&quot;1&quot;, and the Indices=&quot;5&quot;. The generation of the full name embedded
        /// in the ObjectName is to assist the receiver in identifying available properties
        /// while browsing objects using the GetCmd and GetAllCmd. Since the GetCmd itself
        /// has a FullNameModifier attribute, properties and values can still be identified
        /// in the simple XML response. Within the FullNameModifier CGetCmd can be
        /// appended. This property can be used by the the receiver to identify all
        /// properties and values for which requests can be made.
        ///<para> Initialize a new instance of the CGetValueCmd class.</para>
        /// <para> Default properties:</para>
        ///    <para>SerialNumber = </para>
        ///    <para>SuccessStatus = false</para>
        ///    <para>PropertyID = 0 PropertyID</para>
        ///    <para>Message = </para>
        ///    <para>GroupName = </para>
        ///    <para>ObjectDataLength = 0 Size of the property values contained in the ObjectData attribute in words (16-bit values).</para>
        ///    <para>PropertyIndex = 0</para>
        ///    <para>ObjectData = [] Property value.</para>
        ///    <para>Boomeranged = false</para>
        ///</summary>
        public CGetValueCmd() : base()
        {
            // The setters keep a string only when its validator accepts it, and the validators
            // reject null, so each string field is set to empty through its setter before the
            // defaults are applied.
            SerialNumber = string.Empty;
            Message = string.Empty;
            GroupName = string.Empty;
            // This runs after the strings are set. It also resets the three location objects,
            // which the field initializers have already created.
            SetDefaultValues();
        }

        /// ///<summary>Initializes a new instance of the <see cref="T:CGetValueCmd"/> class.</summary>
        ///<param name='getvaluecmd'></param>
        public CGetValueCmd(CGetValueCmd getvaluecmd) : this()
        {
            // this() has already applied the defaults, so a null source, or one SetValues does not
            // accept, yields a default command. The location objects stay this instance's own and
            // take the source's values, while ObjectData ends up as the same reference the source
            // holds.
            SetValues(getvaluecmd);
        }

        /// ///<summary>Initializes a new instance of the <see cref="T:CGetValueCmd"/> class.
        /// from its XML representation.</summary>
        ///<param name='rootNode'> XElement representation of a GetValueCmd data model object
        /// to be used to populate the properties of the new object.</param>
        ///<param name='name'> Optional parameter allowing the specification of an enclosing
        /// node name instead of the default data model object node.</param>
        public CGetValueCmd(ref XElement rootNode, string name = "") : this()
        {
            // The node is only read here, never replaced. Any attribute or child that the XML
            // omits or leaves blank keeps the default from this().
            FromXml(rootNode, name);
        }

        #endregion
        #region Properties

        #region SerialNumber
        private string _SerialNumber;    ///<summary>
        /// The serial number is a string of numbers, letters, dashes, periods and
        /// underscores that are use to relate the information in a response back to the
        /// query that created the response.
        ///</summary>
        ///
        ///<remarks>Data Model Documentation:
        ///The serial number is a string of numbers, letters, dashes, periods and
        /// underscores that are use to relate the information in a response back to the
        /// query that created the response.
        ///</remarks>
        public virtual string SerialNumber
        {
            get { return _SerialNumber; }
            set
            {
                // Assigning the value already held returns here without raising PropertyChanged.
                // The other setters with this check behave the same way.
                if (value == _SerialNumber)
                { return; }

                var tmpvalue = value;

				// A null value, or one longer than 20 characters, fails the check and the previous
				// value is kept. For example, a 25-character serial leaves the field unchanged.
				if (IsValidSerialNumber(tmpvalue))
                {
                    _SerialNumber = tmpvalue;
                }
				
                OnPropertyChanged("SerialNumber");
            }
        }


        #endregion
        #region SuccessStatus
        private bool _SuccessStatus;    ///<summary>
        /// The SuccessStatus field in the drives the decision of what content is to be put
        /// into the ObjectData field of a CGetValueCmd object.
        ///</summary>
        ///
        ///<remarks>Data Model Documentation:
        ///The SuccessStatus field in the drives the decision of what content is to be put
        /// into the ObjectData field of a CGetValueCmd object.
        ///</remarks>
        public virtual bool SuccessStatus
        {
            get { return _SuccessStatus; }
            set
            {
                if (value == _SuccessStatus)
                { return; }

                var tmpvalue = value;

				if (IsValidSuccessStatus(tmpvalue))
                {
                    _SuccessStatus = tmpvalue;
                }
				
                OnPropertyChanged("SuccessStatus");
            }
        }


        #endregion
        #region PropertyID
        private uint _PropertyID;
        public virtual uint PropertyID
        {
            get { return _PropertyID; }
            set
            {
                if (value == _PropertyID)
                { return; }

                var tmpvalue = value;
                if (value>UInt32.MaxValue)
                {
                    tmpvalue = UInt32.MaxValue;
                    
                }
                if (value<UInt32.MinValue)
                {
                    tmpvalue = UInt32.MinValue;
                    
                }
                // IsValidPropertyID accepts every uint, so any value that reaches this point is
                // stored.
                if (IsValidPropertyID(tmpvalue))
                {
                    _PropertyID = tmpvalue;
                }
				
                OnPropertyChanged("PropertyID");
            }
        }


        #endregion
        #region Message
        private string _Message;    ///<summary>
        /// This is an informational string value to be provided by the receiver driving
        /// the CGetCmd token. If the receiver cannot identify or resolve the a CGetCmd
        /// request for data, the receiver can provide this information without causing the
        /// sender to fail its processing request. Since there is no specific meaning to the
        /// message contents, the motivation behind its use is to facilitate troubleshooting on
        /// device drivers, to provide debugging notes that a device driver author can use
        /// to identify where or why they cannot resolve a request. For drivers that can
        /// respond without error, there is no need to populate this field.
        ///</summary>
        ///
        ///<remarks>Data Model Documentation:
        ///This is an informational string value to be provided by the receiver driving
        /// the CGetCmd token. If the receiver cannot identify or resolve the a CGetCmd
        /// request for data, the receiver can provide this information without causing the
        /// sender to fail its processing request. Since there is no specific meaning to the
        /// message contents, the motivation behind its use is to facilitate troubleshooting on
        /// device drivers, to provide debugging notes that a device driver author can use
        /// to identify where or why they cannot resolve a request. For drivers that can
        /// respond without error, there is no need to populate this field.
        ///</remarks>
        public virtual string Message
        {
            get { return _Message; }
            set
            {
                if (value == _Message)
                { return; }

                var tmpvalue = value;

				// Up to 256 characters are accepted. A null or longer message keeps the previous
				// value.
				if (IsValidMessage(tmpvalue))
                {
                    _Message = tmpvalue;
                }
				
                OnPropertyChanged("Message");
            }
        }


        #endregion
        #region GroupName
        private string _GroupName;    ///<summary>
        /// If identified, the GroupName represents the grouping of properties that were
        /// enumerated by the receiver based on a user defined property on the object. It
        /// provides a way for devices to identify the context of the subsequent
        /// set/go/get/etc. commands. If there were no group name identified, the receiver
        /// must populate the field with an empty string instead of the default value
        /// &quot;PVP::Default Group&quot; if the property GroupName is null or emptystring or contains only
        /// whitespace.
        ///</summary>
        ///
        ///<remarks>Data Model Documentation:
        ///If identified, the GroupName represents the grouping of properties that were
        /// enumerated by the receiver based on a user defined property on the object. It
        /// provides a way for devices to identify the context of the subsequent
        /// set/go/get/etc. commands. If there were no group name identified, the receiver
        /// must populate the field with an empty string instead of the default value
        /// &quot;PVP::Default Group&quot; if the property GroupName is null or emptystring or contains only
        /// whitespace.
        ///</remarks>
        public virtual string GroupName
        {
            get { return _GroupName; }
            set
            {
                if (value == _GroupName)
                { return; }

                var tmpvalue = value;

				// Same rule as Message: up to 256 characters, and null is refused. The empty
				// string is valid and is the default.
				if (IsValidGroupName(tmpvalue))
                {
                    _GroupName = tmpvalue;
                }
				
                OnPropertyChanged("GroupName");
            }
        }


        #endregion
        #region ObjectDataLength
        private uint _ObjectDataLength;    ///<summary>
        /// The length/size of the object in the object data field is expressed in words
        /// (16-bit values). If a property is a single 16-bit value, ObjectDataLength will be
        /// one. If a property is a 32-bit value, ObjectDataLength will be two. If a
        /// property is an array of 16-bit values, ObjectDataLength will be the number of
        /// 16-bit values of storage required to encode the array. In an array of strings,
        /// each 16-bit value represents a single ASCII or UTF8 character and should not be
        /// confused with array of 16-bit values, however the CGetValueCmd token passes
        /// the full Unicode string value in the ObjectData field in the null
        /// terminated(UTF8 or Unicode) string format. The value of ObjectDataLength is
        /// determined by the device, so if the same array of two 16-bit values is
        /// resynchronized from the device three or more times, it can be resized 2 then 3
        /// then 2 then 3. It is extremely important for a driver developer to note that when
        /// enumerating arrays, they should be aware that it is possible for arrays to
        /// increase in size.
        ///</summary>
        ///
        ///<remarks>Data Model Documentation:
        ///The length/size of the object in the object data field is expressed in words
        /// (16-bit values). If a property is a single 16-bit value, ObjectDataLength will be
        /// one. If a property is a 32-bit value, ObjectDataLength will be two. If a
        /// property is an array of 16-bit values, ObjectDataLength will be the number of
        /// 16-bit values of storage required to encode the array. In an array of strings,
        /// each 16-bit value represents a single ASCII or UTF8 character and should not be
        /// confused with array of 16-bit values, however the CGetValueCmd token passes
        /// the full Unicode string value in the ObjectData field in the null
        /// terminated(UTF8 or Unicode) string format. The value of ObjectDataLength is
        /// determined by the device, so if the same array of two 16-bit values is
        /// resynchronized from the device three or more times, it can be resized 2 then 3
        /// then 2 then 3. It is extremely important for a driver developer to note that when
        /// enumerating arrays, they should be aware that it is possible for arrays to
        /// increase in size.
        ///</remarks>
        public virtual uint ObjectDataLength
        {
            get { return _ObjectDataLength; }
            set
            {
                if (value == _ObjectDataLength)
                { return; }

                var tmpvalue = value;
                // Values above 41943040 are clamped to 41943040, not rejected, so setting 50000000
                // stores 41943040. Because the length counts 16-bit words, the cap corresponds to
                // 83886080 bytes.
                if (value>41943040)
                {
                    tmpvalue = 41943040;
                    
                }
                if (value<0)
                {
                    tmpvalue = 0;
                    
                }
                if (IsValidObjectDataLength(tmpvalue))
                {
                    _ObjectDataLength = tmpvalue;
                }
				
                OnPropertyChanged("ObjectDataLength");
            }
        }


        #endregion
        #region PropertyIndex
        private ushort _PropertyIndex;    ///<summary>
        /// If an index[&quot;n&quot;] is defined in the original requesting query to resolve one
        /// value in a collection of values, the receiver should set this value to the resolved
        /// index.
        ///</summary>
        ///
        ///<remarks>Data Model Documentation:
        ///If an index[&quot;n&quot;] is defined in the original requesting query to resolve one
        /// value in a collection of values, the receiver should set this value to the resolved
        /// index.
        ///</remarks>
        public virtual ushort PropertyIndex
        {
            get { return _PropertyIndex; }
            set
            {
                if (value == _PropertyIndex)
                { return; }

                var tmpvalue = value;
                if (value>65535)
                {
                    tmpvalue = 65535;
                    
                }
                if (value<0)
                {
                    tmpvalue = 0;
                    
                }
                // Every ushort passes IsValidPropertyIndex, so the assigned value is always
                // stored.
                if (IsValidPropertyIndex(tmpvalue))
                {
                    _PropertyIndex = tmpvalue;
                }
				
                OnPropertyChanged("PropertyIndex");
            }
        }


        #endregion
        #region ObjectData
        private object _ObjectData;    ///<summary>
        /// This is the data payload of a CGetValueCmd object. Although it is of an object
        /// type, it is essentially a container for various types. The item stored may or may
        /// not be a type that is the same as the data type of the property, although most
        /// likely it will be of the same type. An example of a data type in this object is a
        /// string (&quot;A&quot;). The driver and API has a 1:1 representation of property ID to data
        /// type(representation), so if the API receives a property ID of 7 indicating a
        /// null terminated ASCII string is to follow, then an array of 16-bit values should
        /// only be inserted into the ObjectData as 2 16-bit values with last value being a
        /// null terminator as 16-bit value instead of a 3 byte ASCII null terminated string.
        ///</summary>
        ///
        ///<remarks>Data Model Documentation:
        ///This is the data payload of a CGetValueCmd object. Although it is of an object
        /// type, it is essentially a container for various types. The item stored may or may
        /// not be a type that is the same as the data type of the property, although most
        /// likely it will be of the same type. An example of a data type in this object is a
        /// string (&quot;A&quot;). The driver and API has a 1:1 representation of property ID to data
        /// type(representation), so if the API receives a property ID of 7 indicating a
        /// null terminated ASCII string is to follow, then an array of 16-bit values should
        /// only be inserted into the ObjectData as 2 16-bit values with last value being a
        /// null terminator as 16-bit value instead of a 3 byte ASCII null terminated string.
        ///</remarks>
        public virtual object ObjectData
        {
            get { return _ObjectData; }
            set
            {
                // For object, == compares references. Two separately boxed values of 5 therefore
                // count as a change and raise PropertyChanged again. No validation is applied, and
                // any reference, including null, is kept.
                if (value == _ObjectData)
                { return; }

                _ObjectData = value;

                OnPropertyChanged("ObjectData");
            }
        }


        #endregion
        #region Boomeranged
        private bool _Boomeranged;    ///<summary>
        /// This property helps the sender to identify the value of an object/property that
        /// was set automatically by a device instead of set by user interactivity. An example
        /// of this is a administration system that equips several displays with a specific
        /// configuration. This box that all displays are connected to can set categorically
        /// correct values on the display after performing a SET VALUE, then rebroadcast
        /// the data to the network/control system to update display display configuration
        /// after it has been changed.
        ///</summary>
        ///
        ///<remarks>Data Model Documentation:
        ///This property helps the sender to identify the value of an object/property that
        /// was set automatically by a device instead of set by user interactivity. An example
        /// of this is a administration system that equips several displays with a specific
        /// configuration. This box that all displays are connected to can set categorically
        /// correct values on the display after performing a SET VALUE, then rebroadcast
        /// the data to the network/control system to update display display configuration
        /// after it has been changed.
        ///</remarks>
        public virtual bool Boomeranged
        {
            get { return _Boomeranged; }
            set
            {
                if (value == _Boomeranged)
                { return; }

                var tmpvalue = value;

				if (IsValidBoomeranged(tmpvalue))
                {
                    _Boomeranged = tmpvalue;
                }
				
                OnPropertyChanged("Boomeranged");
            }
        }


        #endregion
        #region LocationID
        private CLocationID _LocationID = new CLocationID();
        public CLocationID LocationID
        {
            get{ return _LocationID; }
            set
            {
                // There is no equality or null check, so every assignment raises the event.
                // SetDefaultValues, SetValues, Equals and the convenience comparisons dereference
                // these three properties without testing for null. Only ToXml skips a null one.
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }

        #endregion

        #region RoomLocationID
        private CLocationID _RoomLocationID = new CLocationID();
        public CLocationID RoomLocationID
        {
            get{ return _RoomLocationID; }
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }

        #endregion

        #region StackLocationID
        private CLocationID _StackLocationID = new CLocationID();
        public CLocationID StackLocationID
        {
            get{ return _StackLocationID; }
            set
            {
                _StackLocationID = value;
                OnPropertyChanged("StackLocationID");
            }
        }

        #endregion

        #endregion

        #region Operations
        ///<inheritdoc/>
        public override void SetDefaultValues()
        {
            // The base is reset first, and the values below are then applied on top of it.
            base.SetDefaultValues();
			SerialNumber = "";
			SuccessStatus = false;
			PropertyID = 0;
			Message = "";
			GroupName = "";
			ObjectDataLength = 0;
			PropertyIndex = 0;
			// ObjectData returns to null, not to an empty array.
			ObjectData = null;
			Boomeranged = false;
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
            StackLocationID.SetDefaultValues();
		}

        ///<inheritdoc/>
        public override void SetValues(CBaseObject obj)
        {
            // A null or non-matching source is ignored without error. Nothing is changed in that
            // case, base state included.
            if(obj == null || obj is CGetValueCmd == false)
            {
                return;
            }
            var objCGetValueCmd = (CGetValueCmd) obj;
            
            // Base state is copied before the fields of this class.
            base.SetValues(objCGetValueCmd);
			SerialNumber = objCGetValueCmd.SerialNumber;
			SuccessStatus = objCGetValueCmd.SuccessStatus;
			PropertyID = objCGetValueCmd.PropertyID;
			Message = objCGetValueCmd.Message;
			GroupName = objCGetValueCmd.GroupName;
			ObjectDataLength = objCGetValueCmd.ObjectDataLength;
			PropertyIndex = objCGetValueCmd.PropertyIndex;
			// The reference is shared, so changes made inside a mutable payload show through both
			// commands.
			ObjectData = objCGetValueCmd.ObjectData;
			Boomeranged = objCGetValueCmd.Boomeranged;
            // Values are copied into this instance's existing location objects rather than
            // adopting the source's instances, so the two commands never share them.
            LocationID.SetValues(objCGetValueCmd.LocationID);
            RoomLocationID.SetValues(objCGetValueCmd.RoomLocationID);
            StackLocationID.SetValues(objCGetValueCmd.StackLocationID);
        }
        
        ///<inheritdoc/>
        public override bool Equals(object other)
        {       
            if(other == null || other is CGetValueCmd == false)
            {
                return false;
            }
            CGetValueCmd objCGetValueCmd = other as CGetValueCmd;
            
            // base.Equals receives the original argument. Each location object is compared through
            // its own Equals, so none of them may be null on this side.
            return   base.Equals(other)
					&& SerialNumber == objCGetValueCmd.SerialNumber
					&& SuccessStatus == objCGetValueCmd.SuccessStatus
					&& PropertyID == objCGetValueCmd.PropertyID
					&& Message == objCGetValueCmd.Message
					&& GroupName == objCGetValueCmd.GroupName
					&& ObjectDataLength == objCGetValueCmd.ObjectDataLength
					&& PropertyIndex == objCGetValueCmd.PropertyIndex
                    && ObjectData == objCGetValueCmd.ObjectData
					&& Boomeranged == objCGetValueCmd.Boomeranged
                    && LocationID.Equals(objCGetValueCmd.LocationID)
                    && RoomLocationID.Equals(objCGetValueCmd.RoomLocationID)
                    && StackLocationID.Equals(objCGetValueCmd.StackLocationID)
;
        }

        ///<inheritdoc/>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        ///<inheritdoc/>
        public override bool IsValid()
        {
            return   base.IsValid()
					|| IsValidSerialNumber(SerialNumber)
					|| IsValidSuccessStatus(SuccessStatus)
					|| IsValidPropertyID(PropertyID)
					|| IsValidMessage(Message)
					|| IsValidGroupName(GroupName)
					|| IsValidObjectDataLength(ObjectDataLength)
					|| IsValidPropertyIndex(PropertyIndex)
					|| IsValidObjectData(ObjectData)
					|| IsValidBoomeranged(Boomeranged)
;
        }

        #region ICmd
        /// ///<inheritdoc/>
        public ICmd Clone()
        {
            // Goes through the copy constructor, so the clone shares ObjectData with this command
            // but has its own location objects.
            return new CGetValueCmd(this);
        }
        /// ///<inheritdoc/>
        public Constants.EPayloadType PayloadType{
            get { return Constants.EPayloadType.GetValueCmd; }
        }

        #endregion


        ///<inheritdoc/>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if( rootNode == null)
            { return false; }
            try
            {
                // For example, a name of "Reply" gives an element called "Reply_GetValueCmd",
                // while an empty name gives "GetValueCmd". The location children are written with
                // this same pattern.
                XElement nodeGetValueCmd = new XElement((string.IsNullOrEmpty(name))?"GetValueCmd":name + "_GetValueCmd");
                // The index is written on every call. FromXml recognises it but does not store it.
                nodeGetValueCmd.SetAttributeValue("XmlArrayIndex", index);

                // The base writes its content into this node before any attribute of this class. A
                // false result stops the write before the node is attached anywhere.
                var baseResult = base.ToXml(ref nodeGetValueCmd);
                if(!baseResult)
                { return baseResult; }
                
                nodeGetValueCmd.SetAttributeValue("SerialNumber", SerialNumber);
                // LINQ to XML writes booleans as "true" or "false" and numbers in invariant form,
                // both of which the conversions in FromXml read back.
                nodeGetValueCmd.SetAttributeValue("SuccessStatus", SuccessStatus);
                nodeGetValueCmd.SetAttributeValue("PropertyID", PropertyID);
                nodeGetValueCmd.SetAttributeValue("Message", Message);
                nodeGetValueCmd.SetAttributeValue("GroupName", GroupName);
                nodeGetValueCmd.SetAttributeValue("ObjectDataLength", ObjectDataLength);
                nodeGetValueCmd.SetAttributeValue("PropertyIndex", PropertyIndex);
                nodeGetValueCmd.SetAttributeValue("Boomeranged", Boomeranged);

                // These are the attributes that FromXml did not recognise. Since recognised names
                // never land in this list, writing them cannot overwrite the known attributes
                // above.
                foreach(XAttribute attr in _UnknownAttributes)
                {
                    nodeGetValueCmd.SetAttributeValue(attr.Name , attr.Value);
                }
                #region ObjectData
                // The payload is written as a child element, and a false result from the helper
                // aborts the whole write.
                var isObjectDataResult = LoadObjectDataToNode(ObjectData, ref nodeGetValueCmd);
                if(!isObjectDataResult)
                { return false; }

                #endregion

                // A null location object is skipped instead of failing the write.
                if(LocationID!=null)
                {
                    var isResult = LocationID.ToXml(ref nodeGetValueCmd,"LocationID");
                    if(!isResult)
                    { return false; }
                }


                if(RoomLocationID!=null)
                {
                    var isResult = RoomLocationID.ToXml(ref nodeGetValueCmd,"RoomLocationID");
                    if(!isResult)
                    { return false; }
                }


                if(StackLocationID!=null)
                {
                    var isResult = StackLocationID.ToXml(ref nodeGetValueCmd,"StackLocationID");
                    if(!isResult)
                    { return false; }
                }


                // The stored elements still belong to the document they were read from. Add copies
                // an element that already has a parent, so that document is left unchanged.
                foreach(XElement node in _UnknownNodes)
                {
                    nodeGetValueCmd.Add(node);
                }  

                // The element is attached only after every part has succeeded, so a failed write
                // leaves rootNode as it was.
                rootNode.Add(nodeGetValueCmd);
                
                return true;
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is turned into false. Exceptions of any other type
                // propagate to the caller.
                return false;
            }
        }
    
        ///<inheritdoc/>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if(rootNode == null)
            { return false; }
            bool isSuccess = true;
            // These lists are cleared so that reading a second document into the same object does
            // not write back unknown content left from the first.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // Per-property notifications are suppressed while reading. At the end they are
            // switched back on and replaced by a single "CGetValueCmd" change. When
            // sendNotifications is true, this flag is not touched.
            if(!sendNotifications)
            { _SendNotification = false; }

            // All attributes are handled before any child, so PropertyID is already set when the
            // ObjectData child is decoded with it.
            foreach(XAttribute attrib in rootNode.Attributes())
            {
                switch(attrib.Name.LocalName)
                {
                    case "SerialNumber":
                    { 
                        // An empty or whitespace-only value skips the attribute, and the current
                        // value stays. The other attributes follow the same rule.
                        if(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        { continue; } 
                        SerialNumber = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                        break;
                    }
                    case "SuccessStatus":
                    { 
                        if(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        { continue; } 
                        // Convert.ToBoolean accepts "true" or "false" in any letter case and
                        // nothing else. A value such as "1" throws FormatException, and nothing in
                        // this method catches it.
                        SuccessStatus = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
                        break;
                    }
                    case "PropertyID":
                    { 
                        if(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        { continue; } 
                        PropertyID = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;
                    }
                    case "Message":
                    { 
                        if(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        { continue; } 
                        Message = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                        break;
                    }
                    case "GroupName":
                    { 
                        if(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        { continue; } 
                        GroupName = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                        break;
                    }
                    case "ObjectDataLength":
                    { 
                        if(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        { continue; } 
                        // A parsed value above 41943040 is clamped by the setter.
                        ObjectDataLength = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;
                    }
                    case "PropertyIndex":
                    { 
                        if(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        { continue; } 
                        // Text out of range throws OverflowException instead of being clamped. For
                        // example, "70000" exceeds the ushort range.
                        PropertyIndex = Convert.ToUInt16(attrib.Value, new CultureInfo("en-US"));
                        break;
                    }
                    case "Boomeranged":
                    { 
                        if(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        { continue; } 
                        Boomeranged = Convert.ToBoolean(attrib.Value, new CultureInfo("en-US"));
                        break;
                    }
                    case "XmlArrayIndex":
                    { 
                        if(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                        { continue; } 
                        // Matching this attribute keeps it out of the unknown attributes, which
                        // ToXml would otherwise write again over its own index. Non-numeric text
                        // still throws.
                        Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;
                    }
                    default:
                    { 
                        // Kept so that ToXml can write it back unchanged.
                        _UnknownAttributes.Add(attrib);
                        break;
                    }
                }
            }

            // Only child elements are read; text and comment nodes are skipped.
            foreach(XElement node in rootNode.Elements())
            {
                switch(node.Name.LocalName)
                {
                    case "_":
                    case "":
                    { 
                        // Base content is read from this node, and a failure ends the read at
                        // once.
                        isSuccess = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!isSuccess) {return isSuccess;}
                        break;
                    }
                    case "ObjectData":
                    {
                        if(string.IsNullOrEmpty(node.Value) || string.IsNullOrWhiteSpace(node.Value))
                        { continue; }
                        // The payload is decoded according to the PropertyID read from the
                        // attributes, and a null result fails the whole read. A blank node was
                        // skipped just above, so in that case ObjectData keeps its current value.
                        ObjectData = NodeToObjectData(node.Value, PropertyID);
                        if (ObjectData == null) {  return false;  }
                        break;
                    }
                    case "LocationID":
                    // The second name is the form that ToXml produces, because it passes
                    // "LocationID" as the name.
                    case "LocationID_LocationID":
                    {
                        // With isCopy set, this node is left unread and the current location
                        // values stay.
                        if(isCopy)
                        { continue; }
                        isSuccess = LocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!isSuccess) { return isSuccess;}
                        break;
                    }
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                    {
                        if(isCopy)
                        { continue; }
                        isSuccess = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!isSuccess) { return isSuccess;}
                        break;
                    }
                    case "StackLocationID":
                    case "StackLocationID_LocationID":
                    {
                        isSuccess = StackLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!isSuccess) { return isSuccess;}
                        break;
                    }
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                    {
                        isSuccess = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!isSuccess) {return isSuccess;}
                        break;
                    }
                    default:
                    { 
                        // Kept so that ToXml can write it back unchanged.
                        _UnknownNodes.Add(node);
                        break;
                    }
                }
            }
            if(!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CGetValueCmd");

            }

            // The result is true unless a child read failed. A failed attribute conversion throws
            // instead of returning false.
            return isSuccess;
        }
        #region Static Boundary Check

        ///<inheritdoc/>
        protected static bool IsValidSerialNumber(string serialnumber)
        {
            bool isValidValue = true;
            // Null is rejected and an empty string is accepted. For example, "ABC-123.x_9" (11
            // characters) passes, while a 21-character string fails.
            if (serialnumber == null || serialnumber.Length <0  || serialnumber.Length > 20)
            {
                isValidValue = false;
                
            }
            return isValidValue; 
        }

        ///<inheritdoc/>
        protected static bool IsValidSuccessStatus(bool successstatus)
        {
            bool isValidValue = true;
            switch (successstatus)
            {
                case false:
                {
                    break;
                }
                case true:
                { 
                    break;
                }
                default:
                { 
                    isValidValue = false;
                    break;
                }
            }
            return isValidValue; 
        }

        ///<inheritdoc/>
        protected static bool IsValidPropertyID(uint propertyid)
        {
            bool isValidValue = true;
            if (propertyid<UInt32.MinValue || propertyid>UInt32.MaxValue )
            {
                isValidValue = false;
                
            }
            else
            {
                if (((propertyid % 1)!=0) && propertyid!=UInt32.MaxValue)
                {
                    isValidValue = false;
                }
            }
            return isValidValue; 
        }

        ///<inheritdoc/>
        protected static bool IsValidMessage(string message)
        {
            bool isValidValue = true;
            // Null is rejected, and anything from empty up to 256 characters passes.
            if (message == null || message.Length <0  || message.Length > 256)
            {
                isValidValue = false;
                
            }
            return isValidValue; 
        }

        ///<inheritdoc/>
        protected static bool IsValidGroupName(string groupname)
        {
            bool isValidValue = true;
            if (groupname == null || groupname.Length <0  || groupname.Length > 256)
            {
                isValidValue = false;
                
            }
            return isValidValue; 
        }

        ///<inheritdoc/>
        protected static bool IsValidObjectDataLength(uint objectdatalength)
        {
            bool isValidValue = true;
            // Zero through 41943040 inclusive pass, which is exactly the range the setter clamps
            // to.
            if (objectdatalength<0 || objectdatalength>41943040 )
            {
                isValidValue = false;
                
            }
            else
            {
                if (((objectdatalength % 1)!=0) && objectdatalength!=41943040)
                {
                    isValidValue = false;
                }
            }
            return isValidValue; 
        }

        ///<inheritdoc/>
        protected static bool IsValidPropertyIndex(ushort propertyindex)
        {
            bool isValidValue = true;
            if (propertyindex<0 || propertyindex>65535 )
            {
                isValidValue = false;
                
            }
            else
            {
                if (((propertyindex % 1)!=0) && propertyindex!=65535)
                {
                    isValidValue = false;
                }
            }
            return isValidValue; 
        }

        ///<inheritdoc/>
        protected static bool IsValidObjectData(object objectdata)
        {
            // Every value, null included, is accepted.
            bool isValidValue = true;
            
            return isValidValue; 
        }

        ///<inheritdoc/>
        protected static bool IsValidBoomeranged(bool boomeranged)
        {
            bool isValidValue = true;
            switch (boomeranged)
            {
                case false:
                {
                    break;
                }
                case true:
                { 
                    break;
                }
                default:
                { 
                    isValidValue = false;
                    break;
                }
            }
            return isValidValue; 
        }
        #endregion

        #region Convenience Functions for CLocationID

        /// <summary>
        /// Evaluate if the object of type CLocationID has the same values as the
        /// current property value.
        /// </summary>
        /// <returns><c>true</c> if this instance is equals the specified other; otherwise,
        /// <c>false</c>.</returns>
        /// <param name="other">Other value to evaluate.</param>
        public bool LocationIDEquals(CLocationID other)
        {
            // This delegates to CLocationID.Equals on the current instance, so LocationID must not
            // be null.
            return  (LocationID.Equals(other));
        }
        #endregion

        #region Convenience Functions for CLocationID

        /// <summary>
        /// Evaluate if the object of type CLocationID has the same values as the
        /// current property value.
        /// </summary>
        /// <returns><c>true</c> if this instance is equals the specified other; otherwise,
        /// <c>false</c>.</returns>
        /// <param name="other">Other value to evaluate.</param>
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return  (RoomLocationID.Equals(other));
        }
        #endregion

        #region Convenience Functions for CLocationID

        /// <summary>
        /// Evaluate if the object of type CLocationID has the same values as the
        /// current property value.
        /// </summary>
        /// <returns><c>true</c> if this instance is equals the specified other; otherwise,
        /// <c>false</c>.</returns>
        /// <param name="other">Other value to evaluate.</param>
        public bool StackLocationIDEquals(CLocationID other)
        {
            return  (StackLocationID.Equals(other));
        }
        #endregion

        #endregion
    }
}
