namespace WeldeNor
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    ///<summary>
    ///CCrosspoint object
    ///</summary>
    public partial class CCrosspoint : CBaseObject, System.ComponentModel.INotifyPropertyChanged
    {
        

        private decimal _Attenuation;
        private byte _Mute;
        private short _CrosspointType;
        private CLocationID _RoomLocationID = new CLocationID();
        private CLocationID _InputRoomLocationID = new CLocationID();
        private CLocationID _OutputRoomLocationID = new CLocationID();

        ///<summary>
        ///CCrosspoint constructor
        ///</summary>
        public CCrosspoint() 
        {
            SetDefaultValues();
        }
 
        ///<summary>
        ///CCrosspoint construtor
        ///</summary>
        /// <param Name="crosspoint">CCrosspoint: CCrosspoint to copy</param>
        public CCrosspoint(CCrosspoint crosspoint) : this()
        {
            SetValues(crosspoint);
        }
 
        ///<summary>
        ///CCrosspoint construtor
        ///</summary>
        /// <param Name="rootNode">XElement: rootNode to write to</param>
        /// <param Name="name">string: name of element to create</param>
        public CCrosspoint(ref XElement rootNode, string name="") : this()
        {
            // This constructor writes a default crosspoint into rootNode. It does not read from
            // it.
            ToXml(ref rootNode, name, 0);
        }

         ///<summary>
        ///DataType
        ///</summary>
        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.Crosspoint; }
        }
 

        /// <summary>
        ///Attenuation getter and setter.  Connection Attenuation.
        /// Valid values are from -20 to 12 by Increments of 0.5.  Has 1 precision digits.   
        /// Default initial value is 0.  
        /// Read-Only is False.   Array count is 0.   
        /// </summary>
        public virtual decimal Attenuation
        { 
           get { return _Attenuation; }
           set
           {
               // Returns before clamping when the incoming value equals the stored one, so setting
               // the same value raises no notification. An out-of-range value is still clamped and
               // validated, because it differs from the stored value.
               if(value == _Attenuation) return;
               decimal fValue = value;
               // Clamps the value into -20 to 12 instead of rejecting it, so 15 is stored as 12
               // and -30 as -20.
               if (fValue > 12.000M)
               {
                  fValue = 12.000M;
               }
               if (fValue < -20.000M)
               {
                  fValue = -20.000M;
               }     
               // Because the value has already been clamped, only an off-step value such as 3.25
               // fails this check. When it fails, the stored value stays as it was, yet the change
               // notification below is still raised.
               if (IsValidAttenuation(fValue))
               {
                  _Attenuation = fValue;
               }

                // Raised whenever the value differed on entry, even if the stored value did not
                // change because validation failed.
                OnPropertyChanged("Attenuation");
            }
        }    
 

        /// <summary>
        ///Mute getter and setter.  Connection Mute.
        /// Valid values are from 0 to 2 by Increments of 1.  Has 1 precision digits.   
        /// Default initial value is 0.  
        /// Read-Only is False.   Array count is 0.   
        /// </summary>
        [MacroEnabled(EMacroControlType.Combo)]
        [System.ComponentModel.DisplayName("Mute")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte Mute
        { 
           get { return _Mute; }
           set
           {
               if(value == _Mute) return;
               byte iValue = value;
               // Clamps to the highest allowed value, so 5 is stored as 2. The lower check can
               // never fire, because byte is unsigned.
               if (iValue > 2)
               {
                  iValue = 2;
               }
               if (iValue < 0)
               {
                  iValue = 0;
               }     
               if (IsValidMute(iValue))
               {
                  _Mute = iValue;
               }

                OnPropertyChanged("Mute");
            }
        }    
 

        /// <summary>
        ///CrosspointType getter and setter.  CrosspointType will state the type of crosspoint
        /// Valid values are from -32768 to 32767 by Increments of 1.  Parsed as short.   Has 1 precision digits.   
        /// Default initial value is -1.  
        /// Read-Only is False.   Array count is 0.   
        /// </summary>
        public virtual short CrosspointType
        { 
           get { return _CrosspointType; }
           set
           {
               if(value == _CrosspointType) return;
               short iValue = value;
               // short already covers -32768 to 32767, so these clamps and the validation below
               // never change or reject a value. Every short is accepted.
               if (iValue > 32767)
               {
                  iValue = 32767;
               }
               if (iValue < -32768)
               {
                  iValue = -32768;
               }     
               if (IsValidCrosspointType(iValue))
               {
                  _CrosspointType = iValue;
               }

                OnPropertyChanged("CrosspointType");
            }
        }    
        /// <summary>
        ///RoomLocationID Property
        ///</summary>
        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            set 
            { 
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }     

        /// <summary>
        ///InputRoomLocationID Property
        ///</summary>
        public CLocationID InputRoomLocationID
        {
            get { return _InputRoomLocationID; }
            set 
            { 
                _InputRoomLocationID = value;
                OnPropertyChanged("InputRoomLocationID");
            }
        }     

        /// <summary>
        ///OutputRoomLocationID Property
        ///</summary>
        public CLocationID OutputRoomLocationID
        {
            get { return _OutputRoomLocationID; }
            set 
            { 
                _OutputRoomLocationID = value;
                OnPropertyChanged("OutputRoomLocationID");
            }
        }

#region Constant Members


        /// <summary>
        ///Property Attenuation Max Value is 12
        ///</summary>
        public static decimal AttenuationMax 
        { 
            get { return 12.000M;  } 
        }
 

        /// <summary>
        ///Property Attenuation Min Value is -20
        ///</summary>
        public static decimal AttenuationMin 
        { 
            get { return -20.000M;  } 
        }
 

        /// <summary>
        ///Property Attenuation Default Value is 0
        ///</summary>
        public static decimal AttenuationDefault 
        { 
            get { return 0.000M;  } 
        }
 

        /// <summary>
        ///Property Attenuation Increment value is 0.5
        ///</summary>
        public static decimal AttenuationIncrement 
        { 
            get { return 0.500M;  } 
        }
 

        /// <summary>
        ///Property Attenuation precision digits value is 1
        ///</summary>
        public static byte AttenuationPrecision 
        { 
            get { return 1;  } 
        }
 

        /// <summary>
        ///Property Attenuation read only value is False
        ///</summary>
        public static bool AttenuationReadOnly 
        { 
            get { return false;  } 
        }
 

        /// <summary>
        ///Property Attenuation array count value is 0
        ///</summary>
        public static uint AttenuationArrayCount 
        { 
            get { return 0;  } 
        }
 

        /// <summary>
        ///Property Attenuation description value is Attenuation
        ///</summary>
        public static string AttenuationDescription 
        { 
            get { return "Attenuation";  } 
        }

        /// <summary>
        ///Property Attenuation Property Id value is 165
        ///</summary>
        public static uint AttenuationPropertyID 
        { 
            get { return 165;  } 
        }
 

        /// <summary>
        ///Property Mute Max Value is 2
        ///</summary>
        public static byte MuteMax 
        { 
            get { return 2;  } 
        }
 

        /// <summary>
        ///Property Mute Min Value is 0
        ///</summary>
        public static byte MuteMin 
        { 
            get { return 0;  } 
        }
 

        /// <summary>
        ///Property Mute Default Value is 0
        ///</summary>
        public static byte MuteDefault 
        { 
            get { return 0;  } 
        }
 

        /// <summary>
        ///Property Mute Increment value is 1
        ///</summary>
        public static byte MuteIncrement 
        { 
            get { return 1;  } 
        }
 

        /// <summary>
        ///Property Mute precision digits value is 1
        ///</summary>
        public static byte MutePrecision 
        { 
            get { return 1;  } 
        }
 

        /// <summary>
        ///Property Mute read only value is False
        ///</summary>
        public static bool MuteReadOnly 
        { 
            get { return false;  } 
        }
 

        /// <summary>
        ///Property Mute array count value is 0
        ///</summary>
        public static uint MuteArrayCount 
        { 
            get { return 0;  } 
        }
 

        /// <summary>
        ///Property Mute description value is 0 = off and 1 = on
        ///</summary>
        public static string MuteDescription 
        { 
            get { return "0 = off and 1 = on";  } 
        }

        /// <summary>
        ///Property Mute Property Id value is 197
        ///</summary>
        public static uint MutePropertyID 
        { 
            get { return 197;  } 
        }
 

        /// <summary>
        ///Property CrosspointType Max Value is 32767
        ///</summary>
        public static short CrosspointTypeMax 
        { 
            get { return 32767;  } 
        }
 

        /// <summary>
        ///Property CrosspointType Min Value is -32768
        ///</summary>
        public static short CrosspointTypeMin 
        { 
            get { return -32768;  } 
        }
 

        /// <summary>
        ///Property CrosspointType Default Value is -1
        ///</summary>
        public static short CrosspointTypeDefault 
        { 
            get { return -1;  } 
        }
 

        /// <summary>
        ///Property CrosspointType Increment value is 1
        ///</summary>
        public static short CrosspointTypeIncrement 
        { 
            get { return 1;  } 
        }
 

        /// <summary>
        ///Property CrosspointType precision digits value is 1
        ///</summary>
        public static byte CrosspointTypePrecision 
        { 
            get { return 1;  } 
        }
 

        /// <summary>
        ///Property CrosspointType read only value is False
        ///</summary>
        public static bool CrosspointTypeReadOnly 
        { 
            get { return false;  } 
        }
 

        /// <summary>
        ///Property CrosspointType array count value is 0
        ///</summary>
        public static uint CrosspointTypeArrayCount 
        { 
            get { return 0;  } 
        }
 

        /// <summary>
        ///Property CrosspointType description value is CrosspointType will state the type of crosspoint
        ///</summary>
        public static string CrosspointTypeDescription 
        { 
            get { return "CrosspointType will state the type of crosspoint";  } 
        }

        /// <summary>
        ///Property CrosspointType Property Id value is 303
        ///</summary>
        public static uint CrosspointTypePropertyID 
        { 
            get { return 303;  } 
        }

#endregion

        /// <summary>
        /// SetDefaultValues Function
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // These go through the setters, so each change raises a notification. CrosspointType
            // starts at -1, not 0.
            Attenuation = 0.000M;
            Mute = 0;
            CrosspointType = -1;
            // Resets the existing location ID instances in place instead of replacing them, so
            // outside references to them stay attached.
            RoomLocationID.SetDefaultValues();
            InputRoomLocationID.SetDefaultValues();
            OutputRoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// SetValues Function
        /// </summary>
        /// <param Name="obj">CBaseObject: object to copy</param>
        public override void SetValues(CBaseObject obj)
        {
            // A null or non-crosspoint source is ignored without raising an error, and nothing is
            // copied, not even the base values.
            var crosspoint = obj as CCrosspoint;

            if (crosspoint == null)
                return;

            // The base values are copied first, then the three checked properties go through their
            // setters, so clamping, validation and notifications apply to the copy. The location
            // IDs copy into the existing instances and are not replaced.
            base.SetValues(crosspoint);
            
           Attenuation = crosspoint.Attenuation;
           Mute = crosspoint.Mute;
           CrosspointType = crosspoint.CrosspointType;
            RoomLocationID.SetValues(crosspoint.RoomLocationID);
            InputRoomLocationID.SetValues(crosspoint.InputRoomLocationID);
            OutputRoomLocationID.SetValues(crosspoint.OutputRoomLocationID);
            
       }

        /// <summary>
        /// Compare Function
        /// </summary>
        /// <param Name="other">object to compare</param>
        /// <returns>result of compare</returns>
        public override bool Equals(Object other)
        {
            var crosspoint = other as CCrosspoint;

            if(crosspoint == null)
                return false;

            // The base comparison runs first, so two crosspoints with equal values but different
            // base state are not equal.
            if (!base.Equals(other))
                return false;

            if(Attenuation != crosspoint.Attenuation)
                return false;
            if(Mute != crosspoint.Mute)
                return false;
            if(CrosspointType != crosspoint.CrosspointType)
                return false;

               if(!RoomLocationID.Equals(crosspoint.RoomLocationID))
                 return false;
               if(!InputRoomLocationID.Equals(crosspoint.InputRoomLocationID))
                 return false;
               if(!OutputRoomLocationID.Equals(crosspoint.OutputRoomLocationID))
                 return false;
               return true;

        }

        /// <summary>
        /// GetHashCode Function
        /// </summary>
        /// <returns>Int Hashcode</returns>
        public override int GetHashCode()
        {
            // Hashing uses only the base object. That stays consistent with Equals, which also
            // requires base equality, but crosspoints that differ only in the fields here hash the
            // same.
            return base.GetHashCode();
        }

        /// <summary>
        /// IsValid Function
        /// </summary>
        /// <returns>whether the object is valid</returns>
        public override bool IsValid()
        {
            // The parts are joined with AND, so the object counts as valid only when the base
            // check and every property check pass.
            return base.IsValid() && IsValidAttenuation(Attenuation) && IsValidMute(Mute) && IsValidCrosspointType(CrosspointType);
            
            
        }

        
		 /// <summary>
        /// GetObject Function
        /// </summary>
        /// <param Name="locationid">CLocationID: object to get</param>
        /// <returns>CBaseObject: object gotten</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            return GetObjectFromChild(locationid);
        }
        
		/// <summary>
        /// SetObject Function
        /// </summary>
        /// <param Name="locationid">CLocationID: object position</param>
        /// <param Name="obj">CBaseObject: object to set</param>
        /// <returns>whether object set</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var returnValue = false;

            if(locationid == null)
                return false;
            
            var value = GetObject(locationid);
            // Copies obj into the object found at the location. A location that is not found
            // returns false, and nothing changes.
            if(value != null) {
                value.SetValues(obj);
                returnValue = true;
            }
            
            return returnValue;
        }



        /// <summary>
        /// SetRoomObject Function
        /// </summary>
        /// <param Name="roomlocationid">CLocationID: room position of the object to set</param>
        /// <param Name="obj">CBaseObject: object to copy from</param>
        /// <returns>whether object was set</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var returnValue = false;

            if (roomlocationid == null)
                return false;

            // A match on this crosspoint's own room ID copies obj onto this instance. Otherwise
            // the lookup goes through GetRoomObject, which only ever returns this instance too.
            if (RoomLocationID.Equals(roomlocationid))
            {
                SetValues(obj);
                returnValue = true;
            }
            else
            {
                var value = GetRoomObject(roomlocationid);
                if (value != null)
                {
                    value.SetValues(obj);
                    returnValue = true;
                }
            }

            return returnValue;
        }

        
		/// <summary>
        /// GetValue Function
        /// </summary>
        /// <param Name="propertyid">uint: PropertyID of member variable to get</param>
        /// <returns>object: value of member variable</returns>
        public override object GetValue(CLocationID locationid, uint propertyid) 
        {
            object value = null;
            var childObject = GetObject(locationid);
            if(childObject != null) 
            {
               // Only an object that is itself a crosspoint is answered from this instance's
               // fields, using the ids 165, 197 and 303. Any other id returns null, with no
               // fallback to the base. A child of another type answers for itself.
               if(childObject is CCrosspoint)
               {
                    switch(propertyid) 
                    {
                        case 165:
                            value = Attenuation;
                            break;
                        case 197:
                            value = Mute;
                            break;
                        case 303:
                            value = CrosspointType;
                            break;
                    }
               }
               else
               {
                  value = childObject.GetValue(locationid, propertyid);
               }
           
            }
            
            return value;
        }

        /// <summary>
        /// GetRoomValue Function
        /// </summary>
        /// <param Name="propertyid">uint: PropertyID of member variable to get</param>
        /// <returns>object: value of member variable</returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object value = null;
            var childObject = GetRoomObject(roomlocationid);
            if (childObject != null)
            {
                if (childObject is CCrosspoint)
                {
                    switch (propertyid)
                    {
                        case 165:
                            value = Attenuation;
                            break;
                        case 197:
                            value = Mute;
                            break;
                        case 303:
                            value = CrosspointType;
                            break;
                    }
                }
                else
                {
                    value = childObject.GetRoomValue(roomlocationid, propertyid);
                }

            }

            return value;
        }

        /// <summary>
        /// GetStackValue Function
        /// </summary>
        /// <param Name="propertyid">uint: PropertyID of member variable to get</param>
        /// <returns>object: value of member variable</returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object value = null;
            var childObject = GetStackObject(stacklocationid);
            if (childObject != null)
            {
                if (childObject is CCrosspoint)
                {
                    switch (propertyid)
                    {
                        case 165:
                            value = Attenuation;
                            break;
                        case 197:
                            value = Mute;
                            break;
                        case 303:
                            value = CrosspointType;
                            break;
                    }
                }
                else
                {
                    value = childObject.GetStackValue(stacklocationid, propertyid);
                }

            }

            return value;
        }

        /// <summary>
        /// SetValue Function
        /// </summary>
        /// <param Name="propertyid">uint: PropertyID of member variable to set</param>
        /// <param Name="value">object: value to set member variable to</param>
        /// <returns>whether member variable was set</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value) 
        {
            var returnValue = false;
            var childObject = GetObject(locationid);
            if(childObject != null) 
            {
               if(childObject is CCrosspoint)
               {
                    switch(propertyid) 
                    {
                       case 165:
                            // The en-US culture fixes "." as the decimal separator, so "1.5"
                            // parses the same on any machine. A value the converter cannot handle
                            // throws here and is not caught.
                            Attenuation = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 197:
                            Mute = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 303:
                            CrosspointType = Convert.ToInt16(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        default:
                            // Ids not handled here are passed to the base class. The getters have
                            // no matching fallback.
                            returnValue = base.SetValue(locationid, propertyid, value);
                            break;
                   }
               }
               else
               {
                  returnValue = childObject.SetValue(locationid, propertyid, value);
               }
           
            }
            return returnValue;
        }

        /// <summary>
        /// SetRoomValue Function
        /// </summary>
        /// <param Name="propertyid">uint: PropertyID of member variable to set</param>
        /// <returns>whether member variable was set</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            var returnValue = false;
            var childObject = GetRoomObject(roomlocationid);
            if (childObject != null)
            {
                if (childObject is CCrosspoint)
                {
                    switch (propertyid)
                    {
                        case 165:
                            Attenuation = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 197:
                            Mute = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 303:
                            CrosspointType = Convert.ToInt16(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        default:
                            returnValue = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    returnValue = childObject.SetRoomValue(roomlocationid, propertyid, value);
                }

            }
            return returnValue;
        }

        /// <summary>
        /// SetStackValue Function
        /// </summary>
        /// <param Name="propertyid">uint: PropertyID of member variable to set</param>
        /// <returns>whether member variable was set</returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            var returnValue = false;
            var childObject = GetStackObject(stacklocationid);
            if (childObject != null)
            {
                if (childObject is CCrosspoint)
                {
                    switch (propertyid)
                    {
                        case 165:
                            Attenuation = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 197:
                            Mute = Convert.ToByte(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        case 303:
                            CrosspointType = Convert.ToInt16(value, new CultureInfo("en-US"));
                            returnValue = true;
                            break;
                        default:
                            returnValue = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    returnValue = childObject.SetStackValue(stacklocationid, propertyid, value);
                }

            }
            return returnValue;
        }

        /// <summary>
        /// Clone function
        /// </summary>
        /// <returns>CBaseObject copy</returns>
        public override CBaseObject Clone()
        {
            return new CCrosspoint(this);
        }

        /// <summary>
        /// GetRoomObject
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns>CBaseObject</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject retObject = null;
            // Only this object itself can be found by room location, with no search into children.
            if (RoomLocationID.Equals(locationid))
                retObject = this;
            return retObject;
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            var returnValue = false;

            if (obj == null)
                return false;

            return returnValue;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            var results = false;

            return results;
        }
        /// <summary>
        /// SetLocationNodes
        /// </summary>
        /// <param name="nodes"></param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            var retNodes = nodes;
            if (addNode)
                retNodes = nodes.Concat(new CIDNode[1] { new CIDNode { ObjectID = ObjectIndex, Type = Convert.ToUInt32(DataType, new CultureInfo("en-US")) } }).ToArray();

            RoomLocationID.IDNode = retNodes;
        }

        /// <summary>
        /// SetLocationNodes
        /// </summary>
        /// <param name="nodes"></param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            return;

        }

        /// <summary>
        /// GetStackObject
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns>CBaseObject</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject retObject = null;

            return retObject;
        }
        
        
        
        /// <summary>
        /// SetStackObject
        /// </summary>
        /// <param name="stacklocationid"></param>
        /// <param name="obj"></param>
        /// <returns>success</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            var results = false;

            if (stacklocationid == null)
                return false;

            return results;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid,bool exactMatch = false)
        {
           if(locationid == null)
               return;

            base.RemoveObjectAndChildren(locationid,exactMatch);
            // Any location ID that matches the removed location is replaced with an empty new
            // instance, not reset in place, so holders of the old instance keep the old value.
            if (RoomLocationID.Equals(locationid))
                RoomLocationID = new CLocationID();
            if (InputRoomLocationID.Equals(locationid))
                InputRoomLocationID = new CLocationID();
            if (OutputRoomLocationID.Equals(locationid))
                OutputRoomLocationID = new CLocationID();
        }

        /// <summary>
        /// SetObjectProperty object
        /// </summary>
        /// <returns></returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            var returnValue = true;
            switch(name)
            {
                case "Attenuation":
                    // These are direct casts. A boxed value of another numeric type, such as an
                    // int for Attenuation, throws InvalidCastException.
                    Attenuation = (decimal)obj;
                    break;
                case "Mute":
                    Mute = (byte)obj;
                    break;
                case "CrosspointType":
                    CrosspointType = (short)obj;
                    break;
                case "RoomLocationID":
                    RoomLocationID = (CLocationID)obj;
                    break;
                case "InputRoomLocationID":
                    InputRoomLocationID = (CLocationID)obj;
                    break;
                case "OutputRoomLocationID":
                    OutputRoomLocationID = (CLocationID)obj;
                    break;
                default:
                    returnValue = base.SetObjectProperty(name, obj);
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// GetObjectProperty object
        /// </summary>
        /// <returns></returns>
        public override object GetObjectProperty(string name)
        {
            switch(name)
            {
                case "Attenuation":
                    return Attenuation;
                case "Mute":
                    return Mute;
                case "CrosspointType":
                    return CrosspointType;
                case "RoomLocationID":
                    return RoomLocationID;
                case "InputRoomLocationID":
                    return InputRoomLocationID;
                case "OutputRoomLocationID":
                    return OutputRoomLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// toXml function
        /// </summary>
        /// <param Name="rootNode">XElement: rootNode to write to</param>
        /// <param Name="name">string: name of element to create</param>
        /// <returns>status</returns>
        public override bool ToXml(ref XElement rootNode, string name="", uint index=0)
        {
            if (rootNode == null)
                return false;

            var retCheck = false;
            try
            {
                // With no name, the element is "Crosspoint". With a name, it is name +
                // "_Crosspoint". For example, "Main" gives "Main_Crosspoint". FromXml reads the
                // element it is given directly and does not search by this name.
                var element = new XElement(string.IsNullOrEmpty(name) ? "Crosspoint" : name + "_Crosspoint");
                element.SetAttributeValue("XmlArrayIndex", index);
                // The base object writes into this new element first. If it fails, nothing is
                // added to rootNode.
                retCheck = base.ToXml(ref element);
                if(!retCheck)
                    return retCheck;

                element.SetAttributeValue("Attenuation", Attenuation);
                element.SetAttributeValue("Mute", Mute);
                element.SetAttributeValue("CrosspointType", CrosspointType);
                // Attributes and nodes kept from an earlier FromXml are written back so data this
                // class does not know about survives a round trip.
                foreach(var attribute in _UnknownAttributes)
                    element.SetAttributeValue(attribute.Name, attribute.Value);

              if(RoomLocationID != null)
              {
                 retCheck = RoomLocationID.ToXml(ref element, "RoomLocationID");
                 if(!retCheck)
                       return retCheck;
               }

              if(InputRoomLocationID != null)
              {
                 retCheck = InputRoomLocationID.ToXml(ref element, "InputRoomLocationID");
                 if(!retCheck)
                       return retCheck;
               }

              if(OutputRoomLocationID != null)
              {
                 retCheck = OutputRoomLocationID.ToXml(ref element, "OutputRoomLocationID");
                 if(!retCheck)
                       return retCheck;
               }
                
                foreach (var node in _UnknownNodes)
                    element.Add(node);

                // The element is attached only after every child has been written successfully, so
                // a failure leaves rootNode unchanged.
                rootNode.Add(element);
            }
            catch (ArgumentException)
            {
                retCheck = false;
            }
            
            return retCheck;

        }

        /// <summary>
        /// FromXml function
        /// </summary>
        /// <param Name="rootNode">XElement: rootNode to read from</param>
        /// <param Name="name">string: name of element to search for</param>
        /// <returns>status</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
                return false;

            var retFlag = true;

            // Clears the kept unknown items so they do not pile up across repeated loads.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

           // Notifications are suppressed during the load. They are turned back on after it, with
           // a single "CCrosspoint" change event.
           if(!sendNotifications)
               _SendNotification = false;

            foreach (var attribute in rootNode.Attributes())
                switch (attribute.Name.LocalName)
                {

                    case "Attenuation":
                        // Missing or blank values are skipped, so the current value stays. Text
                        // that cannot be parsed throws and is not caught.
                        if (String.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
        
                        Attenuation = Convert.ToDecimal(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "Mute":
                        if (String.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
        
                        Mute = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "CrosspointType":
                        if (String.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
        
                        CrosspointType = Convert.ToInt16(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (String.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            continue;
                        // The array index is parsed only to confirm it is a number, and it is not
                        // stored. A non-numeric value throws.
                        var xmlArrayIndex = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Unrecognised attributes are kept so that ToXml can write them back.
                        _UnknownAttributes.Add(attribute);
                        break;
                }

            // Elements() yields element nodes only, so text and comment nodes are skipped here.
            foreach (XElement node in rootNode.Elements())
               switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        retFlag = base.FromXml(node,"",isCopy, sendNotifications);
                        // An early return here, while notifications are suppressed, leaves
                        // _SendNotification set to false, because the restore below is skipped.
                        if(!retFlag)
                           return retFlag;
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                       // When loading as a copy, the room location is not taken from the XML, so
                       // the copy keeps its own room ID. The input and output IDs are still
                       // loaded.
                       if(isCopy)
                           continue;
                        retFlag = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if(!retFlag)
                           return retFlag;
                        break;
                    case "InputRoomLocationID":
                    case "InputRoomLocationID_LocationID":

                        retFlag = InputRoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if(!retFlag)
                           return retFlag;
                        break;
                    case "OutputRoomLocationID":
                    case "OutputRoomLocationID_LocationID":

                        retFlag = OutputRoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if(!retFlag)
                           return retFlag;
                        break;
                   default:
                       _UnknownNodes.Add(node);
                       break;

                    
                }

                // Restores notifications only if this call turned them off, and raises one change
                // event for the whole load.
                if(!sendNotifications) 
            {
                _SendNotification = true;
                OnPropertyChanged("CCrosspoint");
            }

            return retFlag;
        }

        /// <summary>
        /// ClearExtraNodes function
        /// </summary>
        public override void ClearExtraNodes()
        {
            // Clears kept unknown items here and in the three location IDs, so a later ToXml
            // writes only known data.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            RoomLocationID.ClearExtraNodes();
            InputRoomLocationID.ClearExtraNodes();
            OutputRoomLocationID.ClearExtraNodes();
            
            
        }

        /// <summary>
        ///IsValidAttenuation function
        /// </summary>
        /// <param Name="attenuation">decimal: the number to test if the number is valid.</param>
        /// <returns>bool of validation</returns>
        protected static bool IsValidAttenuation(decimal attenuation)
        {
            var retFlag = true;
            // Scales by 1000 so the range and step checks run on whole numbers: 12.5 becomes
            // 12500, which is above 12000 and fails. -19.5 becomes -19500, a multiple of 500, and
            // passes. Convert.ToInt64 rounds, so digits past the third decimal are lost before the
            // step test is made.
            if(System.Convert.ToInt64(attenuation * 1000) < System.Convert.ToInt64(-20000 * 1000M/1000M) ||  System.Convert.ToInt64(attenuation * 1000) > System.Convert.ToInt64(12000 * 1000M/1000M))
                retFlag = false;
            else if(System.Convert.ToInt64(attenuation * 1000) % System.Convert.ToInt64(500 * 1000M/1000M) != 0  && attenuation != 12.000M)
                retFlag = false;
            return retFlag;
        }

        /// <summary>
        ///IsValidMute function
        /// </summary>
        /// <param Name="mute">byte: the number to test if the number is valid.</param>
        /// <returns>bool of validation</returns>
        protected static bool IsValidMute(byte mute)
        {
            var retFlag = true;
            // mute % 1 is always 0 for a byte, so only the range check can reject a value.
            if(mute < 0 ||  mute > 2)
                retFlag = false;
            else if(mute % 1 != 0  && mute != 2)
                retFlag = false;
            return retFlag;
        }

        /// <summary>
        ///IsValidCrosspointType function
        /// </summary>
        /// <param Name="crosspointtype">short: the number to test if the number is valid.</param>
        /// <returns>bool of validation</returns>
        protected static bool IsValidCrosspointType(short crosspointtype)
        {
            var retFlag = true;
            if(crosspointtype < -32768 ||  crosspointtype > 32767)
                retFlag = false;
            else if((crosspointtype - -32768) % 1 != 0  && crosspointtype != 32767)
                retFlag = false;
            return retFlag;
        }
#region Redundant functions
        /// <summary>
        /// RoomLocationIDEquals function
        /// </summary>
        /// <param Name="other">CLocationID: other location id to compare to</param>
        /// <returns>Boolean to state if this roomlocationid is equal to the other roomlocation</returns>
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }
        /// <summary>
        /// InputRoomLocationIDEquals function
        /// </summary>
        /// <param Name="other">CLocationID: other location id to compare to</param>
        /// <returns>Boolean to state if this inputroomlocationid is equal to the other inputroomlocation</returns>
        public bool InputRoomLocationIDEquals(CLocationID other)
        {
            return InputRoomLocationID.Equals(other);
        }
        /// <summary>
        /// OutputRoomLocationIDEquals function
        /// </summary>
        /// <param Name="other">CLocationID: other location id to compare to</param>
        /// <returns>Boolean to state if this outputroomlocationid is equal to the other outputroomlocation</returns>
        public bool OutputRoomLocationIDEquals(CLocationID other)
        {
            return OutputRoomLocationID.Equals(other);
        }
#endregion


        /// <summary>
        /// Used by GetObject. GetValue and SetValue route through this lookup, so a location
        /// matches only if one of the three location IDs resolves it.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
           CBaseObject retObject = null;
           // Tries the room, input and output location IDs in that order and returns the first
           // match. The first check always passes because retObject starts as null.
           if (retObject == null)
                retObject = RoomLocationID.GetObject(locationid);
           if (retObject == null)
                retObject = InputRoomLocationID.GetObject(locationid);
           if (retObject == null)
                retObject = OutputRoomLocationID.GetObject(locationid);
           
            return retObject;
        }

        /// <summary>
        /// GetRoomObjectFromChild Function
        /// </summary>
        /// <param name="roomlocationid"></param>
        /// <returns>CBaseObject</returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object retObject = null;
           // This searches only the input and output IDs. The room ID is handled directly by
           // GetRoomObject.
           if (retObject == null)
                retObject = InputRoomLocationID.GetRoomObject(roomlocationid);
           if (retObject == null)
                retObject = OutputRoomLocationID.GetRoomObject(roomlocationid);
           
            return retObject;
        }
    }
}
