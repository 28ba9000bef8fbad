using WeldeNor;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace WeldeNor
{
    /// <summary>
    /// CDelay Class
    /// </summary>
    /// <remarks>
    /// CDelay is the CBaseObject derived Delay class (objecttype 1025). This class is a serializable
    /// class used by the control application and contains all the required logic for Delay
    /// including, getting and setting the property values, the objects to serialize and deserialize, 
    /// etc.
    /// </remarks>
    public class CDelay : CBaseObject, INotifyPropertyChanged
    {
        #region Private Member Variables

        private byte _Enable;
        private decimal _DelayTime;
        private CLocationID _LocationID = new CLocationID();
        private CLocationID _RoomLocationID = new CLocationID();

        #endregion

        #region Constructors

        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <remarks>
        /// Class constructor for CDelay which is also responcible for setting the default
        /// property values of the class and calling the parameterless constructor for the 
        /// parent class CBaseObject.
        /// </remarks>
        public CDelay()
        {
            // Defaults go through the property setters. On a new instance the fields already hold
            // 0, so those setters return early and raise no notification.
            SetDefaultValues();
            ExtInitializer();
        }
        /// <summary>
        /// Class Copy Constructor
        /// </summary>
        /// <param name="delay">delay - The class to copy from</param>
        /// <remarks>
        /// Class constructor which also accepts the class to copy from which also calls 
        /// the parameterless constructor first. 
        /// </remarks>
        public CDelay(CDelay delay)
            : this()
        {
            // Values are copied on top of the defaults set by this(). ExtInitializer therefore
            // runs twice on this path, so anything added to it must tolerate a second call.
            SetValues(delay);
            ExtInitializer();
        }
        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="rootNode">rootNode - The node to write the XML of this instance into.</param>
        /// <param name="name" default="">The name used for the xml node.</param>
        /// <remarks>
        /// Class constructor which also accepts an XML node and serializes the default values
        /// of this instance into it, after calling the parameterless constructor first.
        /// </remarks>
        public CDelay(ref XElement rootNode, string name = "")
            : this()
        {
            // The result of ToXml is ignored, so a failed write leaves rootNode unchanged without
            // an error.
            ToXml(ref rootNode, name);
        }
        #endregion
		
        #region CBaseObject Property Getter/Setter Methods

        /// <summary>
        /// DataType Property
        /// </summary>
        /// <value>Gets the DataType which is an Enumeration from the CBaseObject class</value>
        /// <remarks>
        /// DataType is a read only property inherited from CBaseObject and represents the 
        /// object type for this object.
        /// </remarks>
        public override Constants.EDataType DataType
        { 
            get 
            {
				return Constants.EDataType.Delay;
            }
        }

        #endregion

        #region Getter/Setter and Properties accessible through the MacroControl

        /// <summary>
        /// Enable Property
        /// </summary>
        /// <value>Gets or Sets the Enble propert of the class.</value>
        /// <remarks>
        /// Enable will state whether or not to Enable the item.
        /// This class is really a macro variable, for the Macro Control application, this
        /// property is accessible and used with the other macro variables the that application provides.
        /// </remarks>
        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte Enable
        {
            get { return _Enable; }
            set
            {
                // An equal value returns early, without a PropertyChanged event.
                if (value == _Enable) return;
                byte newValue = value;
                // Clamped to 0..2 before validation, so 3 is stored as 2. Only values that already
                // fit in a byte get here, because conversions from wider types happen in the
                // callers.
                if (newValue > EnableMax)
                    newValue = EnableMax;
                else if (newValue < EnableMin)
                    newValue = EnableMin;
                if (IsValidEnable(newValue))
                    _Enable = newValue;
                // Fires even when the clamped value equals the stored one, for example setting 5
                // while Enable is already 2.
                OnPropertyChanged("Enable");
            }
        }
        /// <summary>
        /// Enable MaxValue Static Property
        /// </summary>
        /// <value>Gets the Enable MaxValue which is a byte. The maximum value of the range</value>
        /// <remarks>
        /// Enable is an byte in the range from 0,2
        /// Range Precision was not defined, using default of 1.
        /// </remarks>
        public static byte EnableMax { get { return 2; } }
        /// <summary>
        /// Enable MinValue Static Property
        /// </summary>
        /// <value>Gets the Enable MinValue which is a byte. The minimum value of the range</value>
        /// <remarks>
        /// Enable is an byte in the range from 0,2
        /// Range Precision was not defined, using default of 1.
        /// </remarks>
        public static byte EnableMin { get { return 0; } }
        /// <summary>
        /// Enable DefaultValue Static Property
        /// </summary>
        /// <value>Gets the Enable DefaultValue which is a byte. The default value for Enable</value>
        /// <remarks>
        /// Enable is an byte in the range from 0,2
        /// Range Precision was not defined, using default of 1.
        /// </remarks>
        public static byte EnableDefault { get { return 0; } }
        /// <summary>
        /// Enable IncrementValue Static Property
        /// </summary>
        /// <value>
        /// Gets the Enable IncrementValue which is a byte which represents the enablemented 
        /// value between each point within the range.
        /// </value>
        /// <remarks>
        /// Enable is an byte in the range from 0,2 with an increment value of: 1
        /// Range Precision was not defined, using default of 1.
        /// </remarks>
        public static byte EnableIncrement { get { return 1; } }
        /// <summary>
        /// Enable PrecisionValue Static Property
        /// </summary>
        /// <value>
        /// Gets the Enable PrecisionValue which is a byte which represents the number 
        /// of significant digits that the Enable range is rounded to.
        /// </value>
        /// <remarks>
        /// Enable is an byte in the range from 0,2 with an Increment Value of: 1
        /// Range Precision was not defined, using default of 1.
        /// </remarks>
        public static byte EnablePrecision { get { return 1; } }
        /// <summary>
        /// Enable ReadOnly Static Property
        /// </summary>
        /// <value>
        /// Gets the Enable ReadOnly which is a bool which represents whether the 
        /// property of Enable is read only or read and write
        /// </value>
        /// <remarks>
        /// Enable is an byte in the range from 0 to 2 with an Increment Value of 1 and with a
        /// Precision Value of 1 is not a read only property and can be modified.
        /// </remarks>
        public static bool EnableReadOnly { get { return false; } }
        /// <summary>
        /// Enable ArrayCount Static Property
        /// </summary>
        /// <value>
        /// Gets the Enable ArrayCount which is a uint which represents the number of
        /// instances of Enable that exist within the device.
        /// </value>
        /// <remarks>
        /// Enable is an byte in the range from 0 to 2 with an Increment Value of: 1, with a
        /// Precision Value of 1, is not a read only property and can be modified and the
        /// ArrayCount is: 0.
        /// </remarks>
        public static uint EnableArrayCount { get { return 0; } }
        /// <summary>
        /// Enable Description Static Property
        /// </summary>
        /// <value>
        /// Gets the Enable Description which is a string which represents the detailed
        /// description or usage information for the property.
        /// </value>
        /// <remarks>
        /// Enable is a byte in the range from 0 to 2 with an Increment Value of: 1, with a
        /// Precision Value of: 1, is not a read only property, can be modified, the ArrayCount
        /// is: 0, and has the Description: "Enable will state whether or not to Enable the 
        /// item."
        /// </remarks>
        public static string EnableDescription { get { return "Enable will state whether or not to Enable the item."; } }
        /// <summary>
        /// Enable PropertyID Static Property
        /// </summary>
        /// <value>
        /// Gets the Enable PropertyID which is a uint which represents the unique ID number 
        /// of the Enable method.
        /// </value>
        /// <remarks>
        /// Enable is a byte in the range from 0 to 2 with an Increment Value of: 1, with a 
        /// Precision Value of: 1, is not a read only property, can be modified, the ArrayCount
        /// is: 0, has the Description: "Enable will state whether or not to Enable the item.", 
        /// and has the PropertyID: 178
        /// </remarks>
        public static uint EnablePropertyID { get { return 178; } }

        /// <summary>
        /// DelayTime Property
        /// </summary>
        /// <value>Gets or Sets the DelayTime property of the class.</value>
        /// <remarks>
        /// DelayTiming will set the amount of time in ms to delay the audio stream.
        /// </remarks>
        public virtual decimal DelayTime
        {
            get { return _DelayTime; }
            set
            {
                // An equal value returns before clamping and before any notification, so
                // re-sending the current value raises nothing.
                if (value == _DelayTime) return;
                decimal newValue = value;
                if (newValue > DelayTimeMax)
                    newValue = DelayTimeMax;
                else if (newValue < DelayTimeMin)
                    newValue = DelayTimeMin;
                // Clamping runs before the step check, so 300 becomes 250 and -4 becomes 0, and
                // both are stored. A value off the 0.5 ms grid, such as 12.3, fails
                // IsValidDelayTime and is dropped without an error, so _DelayTime keeps its
                // previous value.
                if (IsValidDelayTime(newValue))
                    _DelayTime = newValue;
                // Raised whenever the incoming value differed from the stored one, including when
                // the step check rejected it and nothing was stored. Listeners have to re-read
                // DelayTime to learn what was actually applied.
                OnPropertyChanged("DelayTime");
            }
        }
        /// <summary>
        /// DelayTime MaxValue Static Property
        /// </summary>
        /// <value>Gets the DelayTime MaxValue which is a decimal. The maximum value of the range</value>
        /// <remarks>
        /// DelayTime is an decimal in the range from 0,250
        /// Range Precision was not defined, using default of 1.
        /// </remarks>
        public static decimal DelayTimeMax { get { return 250.000M; } }
        /// <summary>
        /// DelayTime MinValue Static Property
        /// </summary>
        /// <value>Gets the DelayTime MinValue which is a decimal. The minimum value of the range</value>
        /// <remarks>
        /// DelayTime is an decimal in the range from 0,250
        /// Range Precision was not defined, using default of 1.
        /// </remarks>
        public static decimal DelayTimeMin { get { return 0.000M; } }
        /// <summary>
        /// DelayTime DefaultValue Static Property
        /// </summary>
        /// <value>Gets the DelayTime DefaultValue which is a decimal. The default value for DelayTime</value>
        /// <remarks>
        /// DelayTime is an decimal in the range from 0,250
        /// Range Precision was not defined, using default of 1.
        /// </remarks>
        public static decimal DelayTimeDefault { get { return 0.000M; } }
        /// <summary>
        /// DelayTime IncrementValue Static Property
        /// </summary>
        /// <value>
        /// Gets the DelayTime IncrementValue which is a decimal which represents the delaytimemented 
        /// value between each point within the range.
        /// </value>
        /// <remarks>
        /// DelayTime is an decimal in the range from 0,250 with an increment value of: 0.500
        /// Range Precision was not defined, using default of 1.
        /// </remarks>
        public static decimal DelayTimeIncrement { get { return 0.500M; } }
        /// <summary>
        /// DelayTime PrecisionValue Static Property
        /// </summary>
        /// <value>
        /// Gets the DelayTime PrecisionValue which is a byte which represents the number 
        /// of significant digits that the DelayTime range is rounded to.
        /// </value>
        /// <remarks>
        /// DelayTime is an decimal in the range from 0,250 with an Increment Value of: 0.500
        /// Range Precision was not defined, using default of 1.
        /// </remarks>
        public static byte DelayTimePrecision { get { return 1; } }
        /// <summary>
        /// DelayTime ReadOnly Static Property
        /// </summary>
        /// <value>
        /// Gets the DelayTime ReadOnly which is a bool which represents whether the 
        /// property of DelayTime is read only or read and write
        /// </value>
        /// <remarks>
        /// DelayTime is an decimal in the range from 0 to 250 with an Increment Value of 0.500 and with a
        /// Precision Value of 1 is not a read only property and can be modified.
        /// </remarks>
        public static bool DelayTimeReadOnly { get { return false; } }
        /// <summary>
        /// DelayTime ArrayCount Static Property
        /// </summary>
        /// <value>
        /// Gets the DelayTime ArrayCount which is a uint which represents the number of
        /// instances of DelayTime that exist within the device.
        /// </value>
        /// <remarks>
        /// DelayTime is an decimal in the range from 0 to 250 with an Increment Value of: 0.500, with a
        /// Precision Value of 1, is not a read only property and can be modified and the
        /// ArrayCount is: 0.
        /// </remarks>
        public static uint DelayTimeArrayCount { get { return 0; } }
        /// <summary>
        /// DelayTime Description Static Property
        /// </summary>
        /// <value>
        /// Gets the DelayTime Description which is a string which represents the detailed
        /// description or usage information for the property.
        /// </value>
        /// <remarks>
        /// DelayTime is a decimal in the range from 0 to 250 with an Increment Value of: 0.500, with a
        /// Precision Value of: 1, is not a read only property, can be modified, the ArrayCount
        /// is: 0, and has the Description: "DelayTiming will set the amount of time in ms to delay the audio stream."
        /// </remarks>
        public static string DelayTimeDescription { get { return "DelayTiming will set the amount of time in ms to delay the audio stream."; } }
        /// <summary>
        /// DelayTime PropertyID Static Property
        /// </summary>
        /// <value>
        /// Gets the DelayTime PropertyID which is a uint which represents the unique ID number 
        /// of the DelayTime method.
        /// </value>
        /// <remarks>
        /// DelayTime is a decimal in the range from 0 to 250 with an Increment Value of: 0.500, with a 
        /// Precision Value of: 1, is not a read only property, can be modified, the ArrayCount
        /// is: 0, has the Description: "DelayTiming will set the amount of time in ms to delay the audio stream.", 
        /// and has the PropertyID: 65891
        /// </remarks>
        public static uint DelayTimePropertyID { get { return 65891; } }

        /// <summary>
        /// LocationID Property
        /// </summary>
        /// <value>Gets or Sets the value of the LocationID property.</value>
        /// <remarks>
        /// The LocationID Property represents the property identifier for the object.
        /// </remarks>
        public CLocationID LocationID
        {
            set
            {
                _LocationID = value;
                // Raised on every assignment, because there is no equality check.
                OnPropertyChanged("LocationID");
            }
            get { return _LocationID; }
        }
        /// <summary>
        /// RoomLocationID Property
        /// </summary>
        /// <value>Gets or Sets the value of the RoomLocationID property.</value>
        /// <remarks>
        /// The RoomLocationID Property represents the property identifier which link this object
        /// to a room in the server application.
        /// </remarks>
        public CLocationID RoomLocationID
        {
            set
            {
                _RoomLocationID = value;
                // Raised on every assignment, because there is no equality check.
                OnPropertyChanged("RoomLocationID");
            }
            get { return _RoomLocationID; }
        }

        #endregion

        #region Public Methods and Properties

        /// <summary>
        /// SetDefaultValues Method
        /// </summary>
        /// <remarks>
        /// This method sets the property values to their defaults.
        /// </remarks>
        public override void SetDefaultValues()
        {
            // Base defaults come first, then this block's own values.
            base.SetDefaultValues();
            // Set through the properties so the range checks and change notifications apply.
            Enable = 0; // Enable
			DelayTime = 0.000M; // DelayTime
            // The existing location objects are reset in place rather than replaced.
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// SetValues Method
        /// </summary>
        /// <param name="obj">inputs - The CBaseObject to copy the values from.</param>
        /// <remarks>
        /// This method copies the values from the input class to this instance.
        /// <br>Copies value for property: Enable</br>
        /// <br>Copies value for property: DelayTime</br>
        /// </remarks>
        public override void SetValues(CBaseObject obj)
        {
            // Null or non-CDelay input returns silently, so callers such as SetObject still report
            // success.
            if (obj == null) return;
            CDelay inp = obj as CDelay;
            if (inp == null) return;
            base.SetValues(inp);
            Enable = inp.Enable;
            DelayTime = inp.DelayTime;
            // Location ids are updated through SetValues on this instance's own objects, not by
            // taking over the other's references.
            LocationID.SetValues(inp.LocationID);
            RoomLocationID.SetValues(inp.RoomLocationID);
        }

        /// <summary>
        /// Equals Method
        /// </summary>
        /// <param name="other">other - the object to compare to this instance.</param>
        /// <returns>bool - True if equal false if not.</returns>
        /// <remarks>
        /// Compares the input object to this instance and determines if they are equal.
        /// <br>Compares the property: Enable - </br>
        /// <br>Compares the property: DelayTime - </br>
        /// </remarks>
         public override bool Equals(object other)
        {
            CDelay castObj = other as CDelay;
            // Both location ids are compared too, so two blocks with the same settings at
            // different locations are not equal.
            return ((castObj != null) && 
				base.Equals(other)
                && (Enable == castObj.Enable)
                && (DelayTime == castObj.DelayTime)
				&& (LocationID.Equals(castObj.LocationID))
				&& (RoomLocationID.Equals(castObj.RoomLocationID)));
        }
        /// <summary>
        /// GetHashCode Method
        /// </summary>
        /// <returns>int - The hash code.</returns>
        /// <remarks>
        /// Returns the hash code of the base object.
        /// </remarks>
        public override int GetHashCode()
        {
            // The hash comes from the base only. Instances equal here also pass base.Equals and so
            // share this hash, as long as the base keeps its hash consistent with its Equals.
            // Changing Enable, DelayTime or a location does not change it.
            return base.GetHashCode();
        }
        /// <summary>
        /// IsValid Method
        /// </summary>
        /// <returns>bool - True if the base object and both property values are valid. False otherwise.</returns>
        /// <remarks>
        /// This method checks the base object and the value of each property within this class
        /// against the range for the value in this particular instance of the class.
        /// <br>Checks the value of Enable based on the range of valid values for this instance.</br>
        /// <br>Checks the value of DelayTime based on the range of valid values for this instance.</br>
        /// </remarks>
        public override bool IsValid()
        {
            // The checks are joined with &&, so every check must pass for the object to be valid.
            return (base.IsValid() && IsValidEnable(Enable) && IsValidDelayTime(DelayTime));
        }
       /// <summary>
        /// SetLocationNodes Method
        /// </summary>
        /// <param name="nodes">nodes - The CIDNode array which is the base nodes appended with the 1 node(s) to add.</param>
        /// <param name="addNode">addNode: default=true - Flag indicating whether to add the supplied nodes; otherwise, replaces the node array.</param>
        /// <remarks>
        /// Adds The supplied nodes array to the supplied nodes.
        /// </remarks>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            // When addNode is false nothing is assigned, and LocationID keeps its current nodes.
            if (addNode)
            {
                // The new last node identifies this block by ObjectIndex with type 1025, the Delay
                // object type. With two parent nodes the result has three: both parents, then this
                // node.
                CIDNode newnode = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.Delay };
                // A new array is built, so the caller's nodes array is not modified.
                CIDNode[] temp = new CIDNode[nodes.Length + 1];
                for(int i = 0; i < nodes.Length; i++)
                {
                    temp[i] = nodes[i];
                }
                temp[temp.Length - 1] = newnode;
                LocationID.IDNode = temp;
            }
        }

        /// <summary>
        /// GetObject Method
        /// </summary>
        /// <param name="locationid">locationid - the location to search for against this object tree.</param>
        /// <returns>The matching location within this object or null if not found.</returns>
        /// <remarks>
        /// This method searches its location ids to see if there are matching id nodes to the 
        /// supplied locationid. If so then it returns a value indicating which level the object
        /// was located at and can then be utilized by the calling method.
        /// </remarks>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject result = null;
            if (locationid == null) return result;
			// This LocationID must be a prefix of the query. With this block at [A,B], a query
			// [A,B] returns this, [A,B,C] goes to GetObjectFromChild, and [A] or [A,X] returns
			// null. An empty IDNode is a prefix of every query, so it matches them all.
			if (LocationID.IDNode.Length <= locationid.IDNode.Length) 
			{
				bool found = true;
				for (ushort i = 0; i < LocationID.IDNode.Length; i++)
				{
					if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						found = false;
						break;
					}
				}
				if (found)
				{
					if (locationid.IDNode.Length > LocationID.IDNode.Length)
					{
						result = GetObjectFromChild(locationid);
					}
					else
					{
						result = this;
					}
				}
			}            
            return result;
        }
        /// <summary>
        /// SetObject Method
        /// </summary>
        /// <param name="locationid">locationid - the location to search for against this object tree.</param>
        /// <param name="obj">obj - the object containing the values to set</param>
        /// <returns>True if the location was found false otherwise.</returns>
        /// <remarks>
        /// This method searches the device object tree for the specified location id and finds 
        /// the corresponding object then calls that objects SetValues method to copy the values
        /// from the supplied object.
        /// </remarks>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool result = false;
            if (locationid == null)
                return false;
            // An exact match updates this block. Otherwise GetObject is tried, which also covers
            // prefix matches and deeper lookups.
            if (LocationID.Equals(locationid))
            {
                this.SetValues(obj);
                // True means a target was found, not that values changed, because SetValues
                // ignores null or non-CDelay input.
                result = true;
            }
            else
            {
                CBaseObject comp = GetObject(locationid);
                if (comp != null)
                {
                    comp.SetValues(obj);
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// SetRoomObject Method
        /// </summary>
        /// <param name="roomlocationid">roomlocationid - the location to search for against this object tree.</param>
        /// <param name="obj">obj - the object containing the values to set</param>
        /// <returns>True if the location was found false otherwise.</returns>
        /// <remarks>
        /// This method searches the device object tree for the specified room location id and finds 
        /// the corresponding object then calls that objects SetValues method to copy the values
        /// from the supplied object.
        /// </remarks>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool result = false;
            if (roomlocationid == null)
                return false;
            // An exact room match updates this block directly.
            if (RoomLocationID.Equals(roomlocationid))
            {
                this.SetValues(obj);
                result = true;
            }
            else
            {
                CBaseObject comp = GetRoomObject(roomlocationid);
                if (comp != null)
                {
                    comp.SetValues(obj);
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// GetValue Method
        /// </summary>
        /// <param name="locationid">locationid - the location to search for against this object tree.</param>
        /// <param name="propertyid">propertyid - the property to get the value of.</param>
        /// <returns>The value of the selected property within the object matching the supplied locationid.</returns>
        /// <remarks>
        /// Gets a value of a specific property within a specific instance of an object based on
        /// the supplied locationnid and propertyid.
        /// </remarks>
            public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retval = null;
            object obj = (object)GetObject(locationid);
            if (obj != null)
            {
                if (obj is CDelay)
                {
                    switch (propertyid)
                    {
                        // These ids must match EnablePropertyID and DelayTimePropertyID. The same
                        // literals are repeated in every get and set switch in this class.
                        case 178: //Enable
                            retval = this.Enable;
                            break;
                        case 65891: //DelayTime
                            retval = this.DelayTime;
                            break;
                        // Unknown ids give null without consulting the base class.
                        default:
                            break;
                    }
                }
                else
                {
                    // Bound at run time through Microsoft.CSharp. If the found object has no
                    // matching GetValue, a RuntimeBinderException is thrown.
                    retval = (obj as dynamic).GetValue(locationid, propertyid);
                }
            }
            return retval;
        }
        /// <summary>
        /// GetRoomValue Method
        /// </summary>
        /// <param name="roomlocationid">roomlocationid - the location to search for against this object tree.</param>
        /// <param name="propertyid">propertyid - the property to get the value of.</param>
        /// <returns>The value of the selected property within the object matching the supplied roomlocationid.</returns>
        /// <remarks>
        /// Gets a value of a specific property within a specific instance of an object based on
        /// the supplied locationnid and propertyid.
        /// </remarks>
            public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retval = null;
            object obj = (object)GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CDelay)
                {
                    switch (propertyid)
                    {
                        case 178: //Enable
                            retval = this.Enable;
                            break;
                        case 65891: //DelayTime
                            retval = this.DelayTime;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    retval = (obj as dynamic).GetRoomValue(roomlocationid, propertyid);
                }
            }
            return retval;
        }
        /// <summary>
        /// GetStackValue Method
        /// </summary>
        /// <param name="stacklocationid">stacklocationid - the location to search for against this object tree.</param>
        /// <param name="propertyid">propertyid - the property to get the value of.</param>
        /// <returns>The value of the selected property within the object matching the supplied stacklocationid.</returns>
        /// <remarks>
        /// Gets a value of a specific property within a specific instance of an object based on
        /// the supplied stacklocationnid and propertyid.
        /// </remarks>
            public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retval = null;
            // GetStackObject in this class always returns null, so unless a derived class
            // overrides it, this returns null.
            object obj = (object)GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CDelay)
                {
                    switch (propertyid)
                    {
                        case 178: //Enable
                            retval = this.Enable;
                            break;
                        case 65891: //DelayTime
                            retval = this.DelayTime;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    retval = (obj as dynamic).GetStackValue(stacklocationid, propertyid);
                }
            }
            return retval;
        }
        /// <summary>
        /// SetValue Method
        /// </summary>
        /// <param name="locationid">locationid - the location to search for against this object tree.</param>
        /// <param name="propertyid">propertyid - the id of the property to set.</param>
        /// <param name="value">value - the value to assign to the property.</param>
        /// <returns>True if the property was set, false if not.</returns>
        /// <remarks>
        /// Attempts to assign an object to the object matching the supplied locationid, the 
        /// property identifier specifies which value to assign and the value is the supplied
        /// value.
        /// </remarks>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool result = false;
            object obj = (object)GetObject(locationid);
            if (obj != null)
            {
                if (obj is CDelay)
                {
                    switch (propertyid)
                    {
                        case 178: //Enable
                            // Strings are parsed with en-US, so the decimal separator is '.' on
                            // every machine. A null value converts to 0, sets Enable to 0 and
                            // returns true. Numbers outside 0..255 throw OverflowException here,
                            // before the setter's clamp can act. A double such as 1.5 is rounded
                            // to even and gives 2. Conversion exceptions are not caught.
                            this.Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 65891: //DelayTime
                            // Returns true even when the setter drops an off-grid value and
                            // DelayTime stays unchanged. True only means the property id was
                            // recognised.
                            this.DelayTime = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        default:
                            // Ids not handled here are passed to the base class, unlike GetValue,
                            // which returns null for them.
                            result = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    // Bound at run time and converted to bool. An object without a matching
                    // SetValue, or a result that is not a bool, throws at run time.
                    result = (bool)(obj as dynamic).SetValue(locationid, propertyid, value);
                }
            }
            return result;
        }
        /// <summary>
        /// SetRoomValue Method
        /// </summary>
        /// <param name="roomlocationid">roomlocationid - the location to search for against this object tree.</param>
        /// <param name="propertyid">propertyid - the id of the property to set.</param>
        /// <param name="value">value - the value to assign to the property.</param>
        /// <returns>True if the property was set, false if not.</returns>
        /// <remarks>
        /// Attempts to assign an object to the object matching the supplied roomlocationid, the 
        /// property identifier specifies which value to assign and the value is the supplied
        /// value.
        /// </remarks>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool result = false;
            object obj = (object)GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CDelay)
                {
                    switch (propertyid)
                    {
                        case 178: //Enable
                            // Same conversions and outcomes as in SetValue: null gives 0, and
                            // values beyond a byte throw.
                            this.Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 65891: //DelayTime
                            // As in SetValue, an off-grid value still returns true while DelayTime
                            // stays unchanged.
                            this.DelayTime = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        default:
                            result = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    result = (bool)(obj as dynamic).SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return result;
        }
        /// <summary>
        /// SetStackValue Method
        /// </summary>
        /// <param name="stacklocationid">stacklocationid - the location to search for against this object tree.</param>
        /// <param name="propertyid">propertyid - the id of the property to set.</param>
        /// <param name="value">value - the value to assign to the property.</param>
        /// <returns>True if the property was set, false if not.</returns>
        /// <remarks>
        /// Attempts to assign an object to the object matching the supplied stacklocationid, the 
        /// property identifier specifies which value to assign and the value is the supplied
        /// value.
        /// </remarks>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool result = false;
            object obj = (object)GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CDelay)
                {
                    switch (propertyid)
                    {
                        case 178: //Enable
                            // Same conversions and outcomes as in SetValue.
                            this.Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        case 65891: //DelayTime
                            this.DelayTime = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            result = true;
                            break;
                        default:
                            result = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    result = (bool)(obj as dynamic).SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return result;
        }
        /// <summary>
        /// Clone Method
        /// </summary>
        /// <returns>A copy of this instance of the CDelay object.</returns>
        /// <remarks>
        /// Creates an exact copy of this CDelay instance.
        /// </remarks>
        public override CBaseObject Clone()
        {
            // Built by the copy constructor, defaults first and then this instance's values. The
            // clone has its own CLocationID objects from its field initializers.
            return new CDelay(this);
        }
        /// <summary>
        /// GetRoomObject Method
        /// </summary>
        /// <remarks>
        /// Gets the Room object that the given locationid refers to.
        /// </remarks>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject  result = null;
            // Only an exact room match returns this. There is no descent into children.
            if (this.RoomLocationID.Equals(locationid))
                result = this;
            return result;
        }
        /// <summary>
        /// SetRoomObjectByParent Method
        /// </summary>
        /// <param name="parentlocationid">parentlocationid - the location of the parent object.</param>
        /// <param name="obj">obj - the object to add to the object children.</param>
        /// <returns>True if the location was found false otherwise.</returns>
        /// <remarks>
        /// Sets the roomlocationid for a specific object by using a room that it is in 
        /// so that room is removed and added to the supplied room.
        /// </remarks>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool result = false;
            if (obj == null)
                return false;
            if (this.RoomLocationID.Equals(parentlocationid))
            {
            }
            return result;
        }
        /// <summary>
        /// RemoveRoomObject Method
        /// </summary>
        /// <param name="parentlocationid">paretnlocationid - the location of the parent object.</param>
        /// <param name="rmlocationid">rmlocationid - the location of the room id we want to remove.</param>
        /// <returns>True if the room object is removed, false if not.</returns>
        /// <remarks>
        /// Removes a room object given the supplied parent locationid, and room locationid that 
        /// we will remove.
        /// </remarks>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool result = false;
            if (this.RoomLocationID.Equals(parentlocationid))
			{
            }
            return result;
        }
        /// <summary>
        /// SetRoomLocationNodes Method
        /// </summary>
        /// <param name="nodes">nodes - The CIDNode array which is the base nodes appended with the 1 node(s) to add.</param>
        /// <param name="addNode">addNode: default=true - Flag indicating whether to add the supplied nodes; otherwise, replaces the node array.</param>
        /// <param name="addParentNode">addParentNode: default=false - Flag indicating whether to the supplied nodes are the parents nodes or the child nodes.</param>
        /// <remarks>
        /// Adds The supplied nodes array to the supplied nodes.
        /// </remarks>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            CIDNode[] temp = nodes;
            if (addNode)
            {
                // LocationID needs at least one node, so SetLocationNodes has to run before this.
                // With an empty IDNode the index is -1 and an IndexOutOfRangeException is thrown.
                // Example: nodes [R1,R2] with LocationID [D1,D2] gives [R1,R2,D2].
                temp = nodes.Append<CIDNode>(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray<CIDNode>();
            }
            RoomLocationID.IDNode = temp;
        }
        /// <summary>
        /// SetStackLocationNodes Method
        /// </summary>
        /// <param name="nodes">nodes - The CIDNode array which is the base nodes appended with the 1 node(s) to add.</param>
        /// <param name="addNode">addNode: default=true - Flag indicating whether to add the supplied nodes; otherwise, replaces the node array.</param>
        /// <remarks>
        /// Adds The supplied nodes array to the supplied nodes.
        /// </remarks>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }
        /// <summary>
        /// GetStackObject Method
        /// </summary>
        /// <remarks>
        /// Gets the Stack object that the given locationid refers to.
        /// </remarks>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // No stack lookup is done here. Unless this is overridden, GetStackValue returns null
            // and SetStackValue returns false.
            return null;
        }
        /// <summary>
        /// SetStackObject Method
        /// </summary>
        /// <remarks>
        /// Sets the Stack object that the given locationid refers to.
        /// </remarks>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool result = false;
            if (stacklocationid == null)
                return false;
            return result;
        }
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
				return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
			if (LocationID.Equals(locationid))
			{
				// The ids are replaced with new empty ones rather than cleared, so the setters
				// raise the LocationID and RoomLocationID notifications. Both ids are checked
				// separately, and both are reset if both match.
				LocationID = new CLocationID();
			}
			if (RoomLocationID.Equals(locationid))
			{
				RoomLocationID = new CLocationID();
			}
		}
        /// <summary>
        /// SetObjectProperty Method
        /// </summary>
        /// <param name="name">name - the name of the property to set.</param>
        /// <param name="obj">obj - the object to set the property to.</param>
        /// <remarks>
        /// Sets the CBaseObject derived object property associated with the name value.
        /// </remarks>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool retval = true;
            switch(name)
            {
                case "Enable":
                    // Direct unboxing, so obj must be a boxed byte. A boxed int throws
                    // InvalidCastException and a null throws as well. Unlike SetValue, no Convert
                    // is applied.
                    Enable = (byte)obj;
                    break;
                case "DelayTime":
                    // Must be a boxed decimal. A boxed double throws InvalidCastException.
                    DelayTime = (decimal)obj;
                    break;
                case "LocationID":
                    LocationID = (CLocationID)obj;
                    break;
                case "RoomLocationID":
                    RoomLocationID = (CLocationID)obj;
                    break;
                default:
                    // Names not handled here go to the base class, and its result is returned.
                    retval = base.SetObjectProperty(name,obj);
                    break;
            }
            return retval;
        }
        /// <summary>
        /// GetObjectProperty Method
        /// </summary>
        /// <param name="name">name - the name of the object to retrieve.</param>
        /// <returns>The object found or null.</returns>
        /// <remarks>
        /// Gets the CBaseObject devived object accociated with the supplied name.
        /// </remarks>
        public override object GetObjectProperty(string name)
        {
            switch(name)
            {
                case "Enable":
                    return Enable;
                case "DelayTime":
                    return DelayTime;
                case "LocationID":
                    return LocationID;
                case "RoomLocationID":
                    return RoomLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }
        #endregion
		
        #region XML Serialization/DeSerialization Methods

        /// <summary>
        /// ToXml Method
        /// </summary>
        /// <param name="rootNode">rootNode - Reference to the node to write the XML into.</param>
        /// <param name="name" default="">string - The name of the node to create. ".../>"</param>
        /// <param name="index" default="0">uint - The element index of the node if the object is an array.</param>
        /// <returns>True if successful, false otherwise</returns>
        /// <remarks>
        /// Serializes this CDelay instance to the supplied XML Node.
        /// </remarks>
        public override bool ToXml(ref XElement rootNode, string name="", uint index = 0)
        {
            if (rootNode == null)
                return false;
            bool retval;
            try
            {
				// The element is named "Delay", or the given name plus "_Delay", so "Main" gives
				// "Main_Delay". FromXml does not check the element name.
				XElement newelt = new XElement((String.IsNullOrEmpty(name)) ? "Delay" : name + "_Delay");
				newelt.SetAttributeValue("XmlArrayIndex", index);
                // The base class writes into the new element first. On any failure the method
                // returns before rootNode.Add, so rootNode is left untouched.
                retval = base.ToXml(ref newelt);
                if (!retval) return retval;
                newelt.SetAttributeValue("Enable", Enable);
                // LINQ to XML writes the decimal with invariant formatting, and FromXml reads it
                // back with en-US. Both use '.' as the decimal separator.
                newelt.SetAttributeValue("DelayTime", DelayTime);
				foreach (XAttribute node in _UnknownAttributes)
                {
                    newelt.SetAttributeValue(node.Name, node.Value); // Adding the unknown attributes back so they are preserved
                }
                if (LocationID != null)
                {
                    retval = LocationID.ToXml(ref newelt, "LocationID");
                    if (!retval) return retval;
                }
                if (RoomLocationID != null)
                {
                    retval = RoomLocationID.ToXml(ref newelt, "RoomLocationID");
                    if (!retval) return retval;
                }
                foreach(XElement node in _UnknownNodes)
				{
					// XContainer.Add clones an element that already has a parent, so the nodes
					// kept from the source document stay where they are.
					newelt.Add(node);
				}
                rootNode.Add(newelt);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is caught here, and other exceptions reach the caller. In
                // every failure case rootNode has not been changed.
                retval = false;
            }
            return retval;
        }
        /// <summary>
        /// FromXml Method
        /// </summary>
        /// <param name="rootNode">rootNode - A reference to the XML node to read the data from.</param>
        /// <param name="name" default="">string - Not used when reading the XML node.</param>
        /// <param name="isCopy" default="false">bool - used for the copy and paste method to prevent copying duplicate locationBlocks.</param>
        /// <param name="sendNotifications" default="true">Flag to send notifications on each property that changes.</param>
        /// <returns>True if the values were assigned, false otherwise.</returns>
        /// <remarks>
        /// Assigns the values within the corresponding XML representation of this instance to the values of this instance.
        /// </remarks>
        public override bool FromXml(XElement rootNode, string name="", bool isCopy=false, bool sendNotifications=true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;
            bool retval = true;
            // Cleared first so that loading twice does not pile up unknown content from earlier
            // documents.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // _SendNotification is switched off for the load and switched back on at the end,
            // followed by a single "CDelay" notification.
            if (!sendNotifications)
                _SendNotification = false;
            try
            {
            // Attributes missing from the element leave the current values in place. Nothing is
            // reset to defaults before loading.
            foreach (XAttribute child in rootNode.Attributes())
            {
                switch (child.Name.LocalName)
                {
                    case "Enable":
                        if (String.IsNullOrEmpty(child.Value) || String.IsNullOrWhiteSpace(child.Value))
                            continue; 
                        // Parsed with en-US. A value above 255 throws OverflowException, which is
                        // not caught here. Values from 3 to 255 are clamped to 2 by the setter.
                        Enable = Convert.ToByte(child.Value, new CultureInfo("en-US"));
                        break;

                    case "DelayTime":
                        if (String.IsNullOrEmpty(child.Value) || String.IsNullOrWhiteSpace(child.Value))
                            continue; 
                        // An off-grid value such as 12.3 is dropped by the setter, leaving
                        // whatever DelayTime held before the load.
                        DelayTime = Convert.ToDecimal(child.Value, new CultureInfo("en-US"));
                        break;

					case "XmlArrayIndex":
						if (string.IsNullOrEmpty(child.Value) || string.IsNullOrWhiteSpace(child.Value))
							break;
						uint ndx = Convert.ToUInt32(child.Value, new CultureInfo("en-US"));
						break;
					default:
						_UnknownAttributes.Add(child); // kept so the unknown attributes are written back on save
						break;
                }
            }
            // Child elements are read after all attributes, in document order.
            foreach (XElement child in rootNode.Elements())
            {
                switch (child.Name.LocalName)
                {
                    case "BaseObject":
					case "BaseObject_BaseObject":
						retval = base.FromXml(child, "", isCopy, sendNotifications);
                        // A failing child returns at once, and the elements after it are not read.
                        if (!retval) 
                            return retval;
                        break;

                    case "LocationID":
					case "LocationID_LocationID":
						// When pasting, the source's location ids are skipped so this instance
						// keeps its own. They are not kept as unknown nodes either, so they are
						// left out of the next save.
						if (isCopy) 
                            break;
                        retval = LocationID.FromXml(child, "", isCopy, sendNotifications); 
                        if (!retval) 
                            return retval;
                        break;

                    case "RoomLocationID":
					case "RoomLocationID_LocationID":
						if (isCopy) 
                            break;
                        retval = RoomLocationID.FromXml(child, "", isCopy, sendNotifications); 
                        if (!retval) 
                            return retval;
                        break;
                    default:
                        _UnknownNodes.Add(child); // kept so the unknown nodes are written back on save
                        break;
                }
            }
            }
            finally
            {
                if (!sendNotifications)
                {
                    _SendNotification = true;
                    OnPropertyChanged("CDelay");
                }
            }
            return retval;
        }
        /// <summary>
        /// ClearExtraNodes Method
        /// </summary>
        /// <remarks>
        /// Clears all the extra none XML attributes and nodes
        /// </remarks>
        public override void ClearExtraNodes()
        {
            // After this, ToXml writes only the known attributes and elements.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
			LocationID.ClearExtraNodes();
			RoomLocationID.ClearExtraNodes();
		}
       
        #endregion

        #region Protected IsValid Methods
        /// <summary>
        /// IsValidEnable Method
        /// </summary>
        /// <param name="enable">the value to check if valid.</param>
        /// <returns>bool - True if the value is valid, false otherwise.</returns>
        /// <remarks>
        /// This method checks to determine if the supplied value of this property is both a valid
        /// property value and that the value is within the acceptable range for the
        /// specific instance of the object.
        /// [Disabled(0), Enabled(1), Enabled Override(2)]
        /// </remarks>
        protected static bool IsValidEnable(byte enable)
        {
            bool IsValid = true;
            if ((enable < 0) || (enable > 2))
                IsValid = false;
            else if( ((enable % 1) != 0) && enable != 2 )
                IsValid = false;
            return IsValid;
        }
        /// <summary>
        /// IsValidDelayTime Method
        /// </summary>
        /// <param name="delaytime">the value to check if valid.</param>
        /// <returns>bool - True if the value is valid, false otherwise.</returns>
        /// <remarks>
        /// This method checks to determine if the supplied value of this property is both a valid
        /// property value and that the value is within the acceptable range for the
        /// specific instance of the object.
        /// </remarks>
        protected static bool IsValidDelayTime(decimal delaytime)
        {
            bool IsValid = true;
            // Bounds and step are checked in thousandths of a millisecond as Int64.
            // Convert.ToInt64 rounds to the nearest whole number, so anything finer than 0.001 ms
            // is rounded away before the test: 12.5004 becomes 12500 and passes, and the setter
            // then stores it unrounded. The value must also be a whole multiple of 500
            // thousandths, one 0.5 ms step. For example, 12.5 gives 12500 % 500 = 0 and is valid,
            // while 12.3 gives 12300 % 500 = 300 and is not.
            if ((Convert.ToInt64(delaytime * 1000.0M) < Convert.ToInt64(DelayTimeMin * 1000.0M)) || (Convert.ToInt64(delaytime * 1000.0M) > Convert.ToInt64(DelayTimeMax * 1000.0M)))
                IsValid = false;
            else if( ((Convert.ToInt64(delaytime * 1000.0M) % Convert.ToInt64(DelayTimeIncrement * 1000.0M)) != 0) && delaytime != 250.000M )
                IsValid = false;
            return IsValid;
        }
        #endregion
		
        #region Custom Get and Set Methods
        /// <summary>
        /// LocationIDEquals
        /// </summary>
        /// <param name="other">other - the locationid to compare against.</param>
        /// <returns>bool - True to indicate they are equal, false otherwise.</returns>
		public bool LocationIDEquals(CLocationID other)
		{
			return (LocationID.Equals(other));
		}
        /// <summary>
        /// RoomLocationIDEquals
        /// </summary>
        /// <param name="other">other - the locationid to compare against.</param>
        /// <returns>bool - True to indicate they are equal, false otherwise.</returns>
		public bool RoomLocationIDEquals(CLocationID other)
		{
			return (RoomLocationID.Equals(other));
		}
        #endregion
		
        #region Protected Get methods
        /// <summary>
        /// GetObjectFromChild
        /// </summary>
        /// <param name="locationid">locationid - the locationid of the object to retrieve.</param>
        /// <returns>CBaseObject - the found object or null.</returns>
        /// <remarks>
        /// Gets the child object if a deeper match is found.
        /// </remarks>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject result = null;
            if (result == null)
            {
                // Deeper device-location queries are resolved through RoomLocationID.
                result = RoomLocationID.GetObject(locationid);
            }
        	return result;
		}
        /// <summary>
        /// GetRoomObjectFromChild
        /// </summary>
        /// <param name="roomlocationid">roomlocationid - the roomlocationid of the object to retrieve.</param>
        /// <returns>CBaseObject - the found object or null.</returns>
        /// <remarks>
        /// Gets the room child object if a deeper match is found.
        /// </remarks>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object result = null;
            if (result == null)
            {
                // Deeper room-location queries are resolved through LocationID.
                result = LocationID.GetRoomObject(roomlocationid);
            }
        	return result;
		}
        #endregion
		/// <summary>
        /// ExtInitializer
        /// </summary>
		#region ExtInitializer
        public void ExtInitializer()
        {

        }
        #endregion
    }
}
