using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml;
using System.ComponentModel;
using System.Globalization;

namespace WeldeNor
{
    public class CGPIOPin : CBaseObject, INotifyPropertyChanged
    {
        private ushort _GPIOPinType;
        private byte _PinState;
        private string _Name;
        /// <summary>
        /// Sub-objects are created eagerly so that every constructor path starts with non-null
        /// commands and IDs.
        /// </summary>
        private CCommand _HighCommand = new CCommand();
        private CCommand _LowCommand = new CCommand();
        private CLocationID _LocationID = new CLocationID();
        private CLocationID _RoomLocationID = new CLocationID();

        /// <summary>
        /// Initializes a new instance of the <see cref="CGPIOPin"/> class.
        /// </summary>
        public CGPIOPin()
        {
            // _Name starts as null, so this assignment differs, passes IsValidName and stores an
            // empty string before the defaults are applied.
            Name = string.Empty;
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CGPIOPin"/> class.
        /// </summary>
        /// <param name="gpiopin">Was the GPIOPin to initialize the new instance.</param>
        public CGPIOPin(CGPIOPin gpiopin)
            : this()
        {
            SetValues(gpiopin);
            ExtInitializer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CGPIOPin"/> class.
        /// </summary>
        /// <param name="rootNode">is the node the new instance is written to.</param>
        /// <param name="name">this is an optional string for a friendly name of the object.</param>
        public CGPIOPin(ref XElement rootNode, string name = "")
            : this()
        {
            // This writes the new default instance into rootNode as a child; nothing is read from
            // rootNode.
            ToXml(ref rootNode, name);
        }

        //Property Accessors
        /// <summary>
        /// Gets the data type for this <see cref="CGPIOPin"/>.
        /// </summary>
        /// <value>The data type.</value>
        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.GPIOPin; }
        }

        /// <summary>
        /// Gets or sets the GPIO Pin Type. The pin type is from 0 - 7 for standard pin types. 255 is undefined.
        /// </summary>
        /// <value>The GPIO Pin Type is returned or set.</value>
        public virtual ushort GPIOPinType
        {
            get { return _GPIOPinType; }
            set
            {
                // Out-of-range input is clamped to the limits before validation rather than
                // rejected. If validation still fails, the old value stays, but PropertyChanged
                // fires anyway because the incoming value differed.
                if (value != _GPIOPinType)
                {
                    ushort temp = value;
                    if (temp > CGPIOPin.GPIOPinTypeMax)
                        temp = CGPIOPin.GPIOPinTypeMax;
                    if (temp < CGPIOPin.GPIOPinTypeMin)
                        temp = CGPIOPin.GPIOPinTypeMin;

                    if (IsValidGPIOPinType(temp))
                        _GPIOPinType = temp;

                    OnPropertyChanged("GPIOPinType");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Specifies whether the GPIO pin is set to high (1) or low (0).
        /// </summary>
        /// <value>The state of the Pin.</value>
        public virtual byte PinState
        {
            get { return _PinState; }
            set
            {
                // A value outside 0..1 is clamped to the nearest limit first, so assigning 5
                // stores 1. Assigning the current value raises no notification.
                if (value != _PinState)
                {
                    byte temp = value;
                    if (temp > CGPIOPin.PinStateMax)
                        temp = CGPIOPin.PinStateMax;
                    if (temp < CGPIOPin.PinStateMin)
                        temp = CGPIOPin.PinStateMin;

                    if (IsValidPinState(temp))
                        _PinState = temp;

                    OnPropertyChanged("PinState");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Name.
        /// </summary>
        /// <value>The name by which Input, Output, and Virtual Input pins will be referenced.</value>
        public virtual string Name
        {
            get { return _Name; }
            set
            {
                // Nothing is clamped here. A null or a string longer than NameMax (64) is rejected
                // by IsValidName and the old name is kept, yet PropertyChanged still fires.
                if (value != _Name)
                {
                    string temp = value;

                    if (IsValidName(temp))
                        _Name = temp;

                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// Any reference is accepted, including null, and an event is raised even when the same
        /// instance is assigned. ToXml skips a null, but SetDefaultValues, SetValues and the
        /// lookups dereference it.
        /// </summary>
        public CCommand HighCommand
        {
            get { return _HighCommand; }
            set
            {
                _HighCommand = value;
                OnPropertyChanged("HighCommand");
            }
        }

        public CCommand LowCommand
        {
            get { return _LowCommand; }
            set
            {
                _LowCommand = value;
                OnPropertyChanged("LowCommand");
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            set
            {
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }

        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }

        // Class Constant Accessors
        // GPIOPinType
        public static ushort GPIOPinTypeMax { get { return 65535; } }
        public static ushort GPIOPinTypeMin { get { return 0; } }
        public static ushort GPIOPinTypeDefault { get { return 0; } }
        public static ushort GPIOPinTypeIncrement { get { return 1; } }
        public static byte GPIOPinTypePrecision { get { return 1; } }
        public static bool GPIOPinTypeReadOnly { get { return false; } }
        public static uint GPIOPinTypeArrayCount { get { return 0; } }
        public static string GPIOPinTypeDescription { get { return "Enumeration"; } }
        /// <summary>
        /// PropertyID values are the keys that the Get/Set value methods compare against. Changing
        /// one changes which protocol ID reaches the property.
        /// </summary>
        public static uint GPIOPinTypePropertyID { get { return 343; } }
        // PinState
        public static byte PinStateMax { get { return 1; } }
        public static byte PinStateMin { get { return 0; } }
        public static byte PinStateDefault { get { return 0; } }
        public static byte PinStateIncrement { get { return 1; } }
        public static byte PinStatePrecision { get { return 1; } }
        public static bool PinStateReadOnly { get { return false;} }
        public static uint PinStateArrayCount { get { return 0; } }
        public static string PinStateDescription { get { return "PinState will show the state of a GPIO Pin. 0 = low, 1 = high."; } }
        public static uint PinStatePropertyID { get { return 206; } }
        // Name
        public static uint NameMax { get { return 64; } }
        public static uint NameMin { get { return 0; } }
        public static string NameDefault { get { return ""; } }
        public static uint NameIncrement { get { return 1; } }
        public static byte NamePrecision { get { return 1; } }
        public static bool NameReadOnly { get { return false; } }
        public static uint NameArrayCount { get { return 0; } }
        public static string NameDescription { get { return "Name is the user defined name that will be given to an object."; } }
        public static uint NamePropertyID { get { return 0; } }

        /// <summary>
        /// Sets the default values for the object CGPIOPin.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            //--- initialize private vars ---
            GPIOPinType = 0;
            PinState = 0;
            Name = "";
            // The sub-objects are reset in place rather than replaced, so outside references to
            // them stay attached to this pin.
            HighCommand.SetDefaultValues();
            LowCommand.SetDefaultValues();
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Sets the values of this object from another object.
        /// </summary>
        /// <param name="obj">is the CBaseObject to set the values from.</param>
        public override void SetValues(CBaseObject obj)
        {
            CGPIOPin fromObj = obj as CGPIOPin;
            // A null or an object that is not a CGPIOPin is silently ignored.
            if (fromObj == null) return; //Nothing to set

            base.SetValues(fromObj);

            GPIOPinType = fromObj.GPIOPinType;
            PinState = fromObj.PinState;
            Name = fromObj.Name;
            // Values are copied into this pin's own command and ID objects; the other pin's
            // references are never taken.
            HighCommand.SetValues( fromObj.HighCommand );
            LowCommand.SetValues( fromObj.LowCommand );
            LocationID.SetValues( fromObj.LocationID );
            RoomLocationID.SetValues( fromObj.RoomLocationID );
        }

        public override bool Equals(object other)
        {
            // Scalars are compared first and the four sub-objects last; the first difference
            // returns false.
            CGPIOPin cother = other as CGPIOPin;
            if (cother == null) return false;

            if (!base.Equals(other)) return false;

            if (GPIOPinType != cother.GPIOPinType) return false;

            if (PinState != cother.PinState) return false;

            if (Name != cother.Name) return false;

            if (!HighCommand.Equals( cother.HighCommand )) return false;

            if (!LowCommand.Equals( cother.LowCommand )) return false;

            if (!LocationID.Equals( cother.LocationID )) return false;

            if (!RoomLocationID.Equals( cother.RoomLocationID )) return false;


            return true;
        }

        public override int  GetHashCode()
        {
            // Only base state feeds the hash. Equals also requires base.Equals, so pins that are
            // equal here hash alike as long as the base class keeps its Equals and GetHashCode
            // consistent.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            bool valid = base.IsValid();

            valid = valid && IsValidGPIOPinType(GPIOPinType);
            valid = valid && IsValidPinState(PinState);
            valid = valid && IsValidName(Name);


            return valid;
        }

        /// <summary>
        /// Adds the LocationID Nodes to the object.
        /// </summary>
        /// <param name="nodes">Was the locationid node list to add on to the current LocationID.</param>
        /// <param name="addNode">Was used to determine if the ObjectID should be added to the Node List also.</param>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null list or addNode false leaves LocationID as it is. Only this pin's LocationID
            // changes here; the commands are not touched.
            if (nodes == null)
                return;

            if (addNode)
            {
                CIDNode temp = new CIDNode();
                temp.ObjectID = this.ObjectIndex;
                temp.Type = (uint)Constants.EDataType.GPIOPin;

                // A new array one longer than the input is built, so the caller's array is not
                // modified. Input [A,B] gives [A,B,this].
                CIDNode[] newList = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newList[i] = nodes[i];
                }

                newList[newList.Length - 1] = temp;

                LocationID.IDNode = newList;
            }
        }

        /// <summary>
        /// Gets the object from the LocationID.
        /// </summary>
        /// <param name="locationid">references the object</param>
        /// <returns>references the object by the LocationID</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (locationid == null)
                return obj;

            CLocationID myid = this.LocationID;
            // Matches when this pin's ID path is a prefix of the query. Mine [A,B] with query
            // [A,B] returns this; query [A,B,C] is handed to the children; a shorter query or a
            // differing node returns null. IDNode must be non-null on both IDs.
            if (myid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool found = true;
                for (ushort i = 0; i < myid.IDNode.Length; i++)
                {
                    if (!myid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        found = false;
                        break;
                    }
                }
                if (found)
                {
                    if (locationid.IDNode.Length > myid.IDNode.Length)
                        obj = GetObjectFromChild(locationid);
                    else
                        obj = this;
                }
            }
            return obj;
        }

        /// <summary>
        /// Sets the object at the specified locationid with obj.
        /// </summary>
        /// <param name="locationid">is the location of the object to change.</param>
        /// <param name="obj">is the object that will be copied it the object changed.</param>
        /// <returns>The results of the set operation.</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool valueChanged = false;

            if (locationid == null)
                return false;

            // An exact match copies into this pin. Otherwise the located descendant receives the
            // values. The result is true whenever a target was found, even if SetValues ignored an
            // object of the wrong type.
            if (this.LocationID.Equals(locationid))
            {
                this.SetValues(obj);
                valueChanged = true;
            }
            else
            {
                CBaseObject baseobj = this.GetObject(locationid);
                if (baseobj != null)
                {
                    baseobj.SetValues(obj);
                    valueChanged = true;
                }
            }
            return valueChanged;
        }

        /// <summary>
        /// Sets the object at the specified locationid with obj.
        /// </summary>
        /// <param name="roomlocationid">is the location of the object to change.</param>
        /// <param name="obj">is the object to copy values from when the ls the correct location.</param>
        /// <returns>The results of the set operation.</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool valueChanged = false;

            if (roomlocationid == null)
                return false;

            // Same as SetObject, but the match and the search use room locations.
            if (this.RoomLocationID.Equals(roomlocationid))
            {
                this.SetValues(obj);
                valueChanged = true;
            }
            else
            {
                CBaseObject baseobj = this.GetRoomObject(roomlocationid);
                if (baseobj != null)
                {
                    baseobj.SetValues(obj);
                    valueChanged = true;
                }
            }
            return valueChanged;
        }

        /// <summary>
        /// Will retrieve a property at any level of the objects tree structure from any level.
        /// </summary>
        /// <param name="locationid">This is the LocationID that references the object the property is at.</param>
        /// <param name="propertyid">This is the PropertyID referencing the property desired.</param>
        /// <returns>The PropertyValue desired or null if no property or object was found.</returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;

            dynamic obj = this.GetObject( locationid );
            if( obj != null)
            {
                // Also true for subclasses of CGPIOPin. The three properties are then read from
                // this instance, and any other property ID yields null.
                if (obj is CGPIOPin)
                {
                    if (propertyid == CGPIOPin.PinStatePropertyID)
                        value = PinState;
                    else if (propertyid == CGPIOPin.NamePropertyID)
                        value = Name;
                    else if (propertyid == CGPIOPin.GPIOPinTypePropertyID)
                        value = GPIOPinType;
                }
                else //Call the method
                {
                    value = obj.GetValue(locationid, propertyid);
                }
            }
            return value;
        }

        /// <summary>
        /// Will retrieve a property at any level of the objects tree structure from any level.
        /// </summary>
        /// <param name="roomlocationid">This is the RoomLocationID that references the object the property is at.</param>
        /// <param name="propertyid">This is the PropertyID referencing the property desired.</param>
        /// <returns>The PropertyValue desired or null if no property or object was found.</returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object value = null;

            dynamic obj = this.GetRoomObject( roomlocationid );
            if( obj != null)
            {
                // Same rule as GetValue, but the object is found by its room location.
                if (obj is CGPIOPin)
                {
                    if (propertyid == CGPIOPin.PinStatePropertyID)
                        value = PinState;
                    else if (propertyid == CGPIOPin.NamePropertyID)
                        value = Name;
                    else if (propertyid == CGPIOPin.GPIOPinTypePropertyID)
                        value = GPIOPinType;
                }
                else //Call the method
                {
                    value = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return value;
        }

        /// <summary>
        /// Will retrieve a property at any level of the objects tree structure from any level.
        /// </summary>
        /// <param name="stacklocationid">This is the StackLocationID that references the object the property is at.</param>
        /// <param name="propertyid">This is the PropertyID referencing the property desired.</param>
        /// <returns>The PropertyValue desired or null if no property or object was found.</returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object value = null;

            dynamic obj = this.GetStackObject( stacklocationid );
            if( obj != null)
            {
                // GetStackObject only searches the two commands, so this branch is reached only if
                // a command returns a CGPIOPin.
                if (obj is CGPIOPin)
                {
                    if (propertyid == CGPIOPin.PinStatePropertyID)
                        value = PinState;
                    else if (propertyid == CGPIOPin.NamePropertyID)
                        value = Name;
                    else if (propertyid == CGPIOPin.GPIOPinTypePropertyID)
                        value = GPIOPinType;
                }
                else //Call the method
                {
                    value = obj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return value;
        }

        /// <summary>
        /// Will store a value of a property at any level of the objects tree structure from any level.
        /// </summary>
        /// <param name="locationid">This is the LocationID of the object to store the value at.</param>
        /// <param name="propertyid">This is the PropertyID referencing the property desired.</param>
        /// <param name="value">This is the value to set the property to.</param>
        /// <returns>true if the assignment was able to happen false if it did not.</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool valueChanged = false;

            dynamic obj = this.GetObject(locationid);
            if (obj != null)
            {
                if (obj is CGPIOPin)
                {
                    // Values are converted with en-US culture so that string input parses the same
                    // on any machine. Convert.ToByte throws OverflowException for 300 and
                    // FormatException for non-numeric text, and both escape this method. A
                    // converted 5 is then clamped to 1 by the setter.
                    if (propertyid == CGPIOPin.PinStatePropertyID)
                    {
                        PinState = Convert.ToByte(value, new CultureInfo("en-US"));
                        // true means a matching property ID was handled, even when the setter then
                        // kept the old value.
                        valueChanged = true;
                    }
                    else if (propertyid == CGPIOPin.NamePropertyID)
                    {
                        // Convert.ToString turns a null value into an empty string, so a null here
                        // clears the name.
                        Name = Convert.ToString(value, new CultureInfo("en-US"));
                        valueChanged = true;
                    }
                    else if (propertyid == CGPIOPin.GPIOPinTypePropertyID)
                    {
                        GPIOPinType = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        valueChanged = true;
                    }
                    else
                    {
                        // Property IDs not owned by this class fall through to the base class.
                        valueChanged = base.SetValue(locationid, propertyid, value); //This is not able to be editable by the protocol but is able internally for RAD Framework use
                    }
                }
                else //Call the method
                {
                    // dynamic binds at run time, so the override of the located object's actual
                    // type is called.
                    valueChanged = obj.SetValue(locationid, propertyid, value);
                }
            }

            return valueChanged;
        }

        /// <summary>
        /// Will store a value of a property at any level of the objects tree structure from any level.
        /// </summary>
        /// <param name="roomlocationid">This is the RoomLocationID of the object to store the value at.</param>
        /// <param name="propertyid">This is the PropertyID referencing the property desired.</param>
        /// <param name="value">This is the value to set the property to.</param>
        /// <returns>true if the assignment was able to happen false if it did not.</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool valueChanged = false;

            dynamic obj = this.GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CGPIOPin)
                {
                    if (propertyid == CGPIOPin.PinStatePropertyID)
                    {
                        PinState = Convert.ToByte(value, new CultureInfo("en-US"));
                        valueChanged = true;
                    }
                    else if (propertyid == CGPIOPin.NamePropertyID)
                    {
                        Name = Convert.ToString(value, new CultureInfo("en-US"));
                        valueChanged = true;
                    }
                    else if (propertyid == CGPIOPin.GPIOPinTypePropertyID)
                    {
                        GPIOPinType = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        valueChanged = true;
                    }
                    else
                    {
                        valueChanged = base.SetRoomValue(roomlocationid, propertyid, value); //This is not able to be editable by the protocol but is able internally for RAD Framework use
                    }
                }
                else //Call the method
                {
                    valueChanged = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return valueChanged;
        }

        /// <summary>
        /// Will store a value of a property at any level of the objects tree structure from any level.
        /// </summary>
        /// <param name="stacklocationid">This is the StackLocationID of the object to store the value at.</param>
        /// <param name="propertyid">This is the PropertyID referencing the property desired.</param>
        /// <param name="value">This is the value to set the property to.</param>
        /// <returns>true if the assignment was able to happen false if it did not.</returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool valueChanged = false;

            dynamic obj = this.GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CGPIOPin)
                {
                    if (propertyid == CGPIOPin.PinStatePropertyID)
                    {
                        PinState = Convert.ToByte(value, new CultureInfo("en-US"));
                        valueChanged = true;
                    }
                    else if (propertyid == CGPIOPin.NamePropertyID)
                    {
                        Name = Convert.ToString(value, new CultureInfo("en-US"));
                        valueChanged = true;
                    }
                    else if (propertyid == CGPIOPin.GPIOPinTypePropertyID)
                    {
                        GPIOPinType = Convert.ToUInt16(value, new CultureInfo("en-US"));
                        valueChanged = true;
                    }
                    else
                    {
                        valueChanged = base.SetStackValue(stacklocationid, propertyid, value); //This is not able to be editable by the protocol but is able internally for RAD Framework use
                    }
                }
                else //Call the method
                {
                    valueChanged = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return valueChanged;
        }

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public override CBaseObject Clone()
        {
            return new CGPIOPin(this);
        }

        /// <summary>
        /// Gets the object from the RoomLocationID.
        /// </summary>
        /// <param name="locationid">references the object</param>
        /// <returns>references the object by the RoomLocationID</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            // Only an exact RoomLocationID match returns this pin. Otherwise HighCommand is
            // searched before LowCommand, and the first non-null result wins.
            if(RoomLocationID.Equals(locationid))
                obj = this;
            else
            {
                if (obj == null)
                    obj = HighCommand.GetRoomObject(locationid);

                if (obj == null)
                    obj = LowCommand.GetRoomObject(locationid);

            }
            return obj;
        }

        /// <summary>
        /// Sets the object at the specified parentlocationid with obj.
        /// </summary>
        /// <param name="parentlocationid">is the location of the parent of the object to change.</param>
        /// <param name="obj">is the object to copy values from when the ls the correct location.</param>
        /// <returns>The results of the set operation.</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool valueChanged = false;

            if (obj == null)
                return false;

            // When this pin is itself the parent, nothing is set and false is returned. Otherwise
            // the first command that accepts the object stops the search.
            if (!(this.RoomLocationID.Equals(parentlocationid)))
            {
                if (!valueChanged)
                    valueChanged = HighCommand.SetRoomObjectByParent(parentlocationid, obj);

                if (!valueChanged)
                    valueChanged = LowCommand.SetRoomObjectByParent(parentlocationid, obj);

            }
            return valueChanged;
        }

        /// <summary>
        /// Removes a single RoomLocationID object from the tree structure based on its parent RoomLocationID.
        /// </summary>
        /// <param name="parentlocationid">The parent location of the object to remove.</param>
        /// <param name="rmlocationid">Is the RoomLocationID of
        /// the object to be removed from the tree structure.</param>
        /// <returns>The succesful of finding a match to remove and the removal.</returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool found = false;

            // Same rule as SetRoomObjectByParent: removal is attempted only in the commands, and
            // the first success stops.
            if (!RoomLocationID.Equals(parentlocationid))
            {
                if (!found)
                    found = HighCommand.RemoveRoomObject(parentlocationid, rmlocationid);

                if (!found)
                    found = LowCommand.RemoveRoomObject(parentlocationid, rmlocationid);

            }

            return found;
        }

        /// <summary>
        /// Adds the RoomLocationID Nodes to the object.
        /// </summary>
        /// <param name="nodes">Was the RoomLocationID node list to add on to the current RoomLocationID.</param>
        /// <param name="addNode">Was used to determine if the ObjectID should be added to the Node List also.</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            // When addNode is false, the caller's array itself is stored and handed to both
            // commands, not a copy.
            CIDNode[] newList = nodes;
            if (addNode)
            {
                // The room path is the given nodes plus the last node of LocationID. For example,
                // nodes [R1,R2] and LocationID [X,P] give [R1,R2,P]. LocationID must hold at least
                // one node, or Last() throws.
                newList = nodes.Append(LocationID.IDNode.Last()).ToArray();
            }
            RoomLocationID.IDNode = newList;

            // Both commands receive the new room path with their addNode left at its default.
            HighCommand.SetRoomLocationNodes(newList);
            LowCommand.SetRoomLocationNodes(newList);
        }

        /// <summary>
        /// Adds the StackLocationID Nodes to the object.
        /// </summary>
        /// <param name="nodes">Was the StackLocationID node list to add on to the current StackLocationID.</param>
        /// <param name="addNode">Was used to determine if the ObjectID should be added to the Node List also.</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode=true)
        {
            if (nodes == null)
                return;

            // Stack nodes are passed straight to the commands; this pin keeps no stack path.
            HighCommand.SetStackLocationNodes(nodes, addNode);
            LowCommand.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Gets the object from the StackLocationID.
        /// </summary>
        /// <param name="locationid">references the object</param>
        /// <returns>references the object by the StackLocationID</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // The pin has no stack ID of its own, so only the commands are searched, HighCommand
            // first.
            CBaseObject obj = null;
            if (obj == null)
                obj = HighCommand.GetStackObject(locationid);

            if (obj == null)
                obj = LowCommand.GetStackObject(locationid);

            return obj;
        }

        /// <summary>
        /// Sets the object at the specified stacklocationid with obj.
        /// </summary>
        /// <param name="stacklocationid">is the location of the object to change.</param>
        /// <param name="obj">is the object to copy values from when the ls the correct location.</param>
        /// <returns>The results of the set operation.</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool valueChanged = false;

            if (stacklocationid == null)
                return false;

            return valueChanged;
        }

        /// <summary>
        /// Removes the object at locationid and its children from the tree structure.
        /// </summary>
        /// <param name="locationid">is the location of the object to remove.</param>
        /// <param name="exactMatch">is passed on to the base object and the children.</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;

            // The base class and the children are processed before this pin's own IDs are
            // compared.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            HighCommand.RemoveObjectAndChildren(locationid, exactMatch);
            LowCommand.RemoveObjectAndChildren(locationid, exactMatch);

            // A matching ID is replaced by a new empty instance instead of being reset, so anyone
            // still holding the old instance keeps its values.
            if (LocationID.Equals(locationid))
                LocationID = new CLocationID();

            if (RoomLocationID.Equals(locationid))
                RoomLocationID = new CLocationID();
        }

        public override bool SetObjectProperty(string name, object obj)
        {
            bool ret = true;

            switch (name)
            {
                case "GPIOPinType":
                    GPIOPinType = (ushort)obj;
                    break;
                case "PinState":
                    PinState = (byte)obj;
                    break;
                case "Name":
                    Name = (string)obj;
                    break;
                case "HighCommand":
                    HighCommand = (CCommand)obj;
                    break;
                case "LowCommand":
                    LowCommand = (CCommand)obj;
                    break;
                case "LocationID":
                    LocationID = (CLocationID)obj;
                    break;
                case "RoomLocationID":
                    RoomLocationID = (CLocationID)obj;
                    break;
                default:
                    ret = base.SetObjectProperty(name, obj);
                    break;
            }

            return ret;
        }

        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "GPIOPinType":
                    return GPIOPinType;
                case "PinState":
                    return PinState;
                case "Name":
                    return Name;
                case "HighCommand":
                    return HighCommand;
                case "LowCommand":
                    return LowCommand;
                case "LocationID":
                    return LocationID;
                case "RoomLocationID":
                    return RoomLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// This method takes the current instance object and stores it in the XMLNode passed in.
        /// </summary>
        /// <param name="rootNode">Is the XmlNode to populate.</param>
        /// <param name="name">this is an optional string for a friendly name of the object.</param>
        /// <returns>returns true on success false otherwise.</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;

            try
            {
                // With no name the element is "GPIOPin"; name "Input" gives "Input_GPIOPin".
                // FromXml does not check the element's own name.
                XElement localRootNode = new XElement(string.IsNullOrEmpty(name) ? "GPIOPin" : name + "_GPIOPin");
                localRootNode.SetAttributeValue("XmlArrayIndex", index);

                if (!base.ToXml(ref localRootNode)) return false;

                localRootNode.SetAttributeValue("GPIOPinType", GPIOPinType);
                localRootNode.SetAttributeValue("PinState", PinState);
                localRootNode.SetAttributeValue("Name", Name);

                // Attributes kept from the last FromXml are written back so that unrecognised data
                // survives a round trip. SetAttributeValue overwrites any attribute of the same
                // name.
                foreach (XAttribute attr in this._UnknownAttributes)
                    localRootNode.SetAttributeValue(attr.Name, attr.Value);

                if (HighCommand != null)
                {
                    if (!HighCommand.ToXml(ref localRootNode, "HighCommand")) return false;
                }

                if (LowCommand != null)
                {
                    if (!LowCommand.ToXml(ref localRootNode, "LowCommand")) return false;
                }

                if (LocationID != null)
                {
                    if (!LocationID.ToXml(ref localRootNode, "LocationID")) return false;
                }

                if (RoomLocationID != null)
                {
                    if (!RoomLocationID.ToXml(ref localRootNode, "RoomLocationID")) return false;
                }

                // LINQ to XML clones an element that already has a parent when it is added, so the
                // stored nodes stay where they are.
                foreach (XElement node in this._UnknownNodes)
                    localRootNode.Add(node);

                // The element is attached only after every part has been written, so an early
                // false return leaves rootNode unchanged.
                rootNode.Add(localRootNode);
            }
            catch (ArgumentException)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This method takes the XMLNode and populates the current instance object with its contents.
        /// </summary>
        /// <param name="rootNode">Is the XmlNode to retrieve values from.</param>
        /// <returns>returns true on success false otherwise.</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;

            // Cleared on every load, so the unknowns reflect only the most recent XML.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With notifications off, the individual setter events are suppressed and a single
            // "CGPIOPin" event is raised at the end. With them on, each setter raises its own
            // event.
            if (!sendNotifications)
                _SendNotification = false;

            foreach (XAttribute attrib in rootNode.Attributes())
            {
                switch (attrib.Name.LocalName)
                {
                    case "GPIOPinType":
                        // Blank or whitespace-only attributes keep the current value.
                        // Convert.ToUInt16("70000") throws OverflowException rather than returning
                        // false.
                        if(!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                            this.GPIOPinType = Convert.ToUInt16(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "PinState":
                        if(!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                            this.PinState = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Name":
                        // With isCopy set, the name and both location IDs are kept, so the content
                        // is copied without changing this pin's identity.
                        if(!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                            if (!isCopy)
                                this.Name = Convert.ToString(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        // Recognised here so it is not kept as an unknown attribute; ToXml writes
                        // its own index.
                        if(!(string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)))
                            Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(attrib);
                        break;
                }
            }

            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // Both the bare element name and the name_Type form are accepted.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        if (!base.FromXml(node, "", isCopy, sendNotifications)) return false;
                        break;
                    case "HighCommand":
                    case "HighCommand_Command":
                        if (!HighCommand.FromXml(node, "", isCopy, sendNotifications)) return false;
                        break;
                    case "LowCommand":
                    case "LowCommand_Command":
                        if (!LowCommand.FromXml(node, "", isCopy, sendNotifications)) return false;
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // With isCopy set, this pin keeps its own location.
                        if (!isCopy)
                            if (!LocationID.FromXml(node, "", isCopy, sendNotifications)) return false;
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (!isCopy)
                            if (!RoomLocationID.FromXml(node, "", isCopy, sendNotifications)) return false;
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CGPIOPin");
            }
            return true;
        }

        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            HighCommand.ClearExtraNodes();
            LowCommand.ClearExtraNodes();
            LocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
        }

        /// <summary>
        /// Tests if the value for GPIOPinType is a valid type for the protocol.
        /// </summary>
        /// <param name="gpiopintype">is the GPIOPinType to test.</param>
        /// <returns>True if valid, false otherwise.</returns>
        protected static bool IsValidGPIOPinType(ushort gpiopintype)
        {
            bool valid = true;

            // Besides the range check, (value - Default) / Increment must be whole. With Default 0
            // and Increment 1, every value in range passes; for example, 3 gives 3.0 % 1 = 0.
            if ((gpiopintype < CGPIOPin.GPIOPinTypeMin) || (gpiopintype > CGPIOPin.GPIOPinTypeMax))
                valid = false;
            else if ((!gpiopintype.Equals(0)) && (!(((double)(gpiopintype - CGPIOPin.GPIOPinTypeDefault) / CGPIOPin.GPIOPinTypeIncrement) % 1).Equals(0)) && !gpiopintype.Equals(0))
                valid = false;

            return valid;
        }

        /// <summary>
        /// Tests if the value for PinState is a valid type for the protocol.
        /// </summary>
        /// <param name="pinstate">is the PinState to test.</param>
        /// <returns>True if valid, false otherwise.</returns>
        protected static bool IsValidPinState(byte pinstate)
        {
            bool valid = true;

            // Same step rule as for GPIOPinType; with limits 0..1 and step 1, only 0 and 1 pass.
            if ((pinstate < CGPIOPin.PinStateMin) || (pinstate > CGPIOPin.PinStateMax))
                valid = false;
            else if ((!pinstate.Equals(0)) && (!(((double)(pinstate - CGPIOPin.PinStateDefault) / CGPIOPin.PinStateIncrement) % 1).Equals(0)) && !pinstate.Equals(0))
                valid = false;

            return valid;
        }

        /// <summary>
        /// Tests if the value for Name is a valid type for the protocol.
        /// </summary>
        /// <param name="name">is the Name to test.</param>
        /// <returns>True if valid, false otherwise.</returns>
        protected static bool IsValidName(string name)
        {
            bool valid = true;

            // The empty string is valid because NameMin is 0. Length counts UTF-16 code units, so
            // 64 is the upper limit in those units.
            if (name == null)
                valid = false;
            else if (( name.Length < CGPIOPin.NameMin ) || ( name.Length > CGPIOPin.NameMax ))
                valid = false;

            return valid;
        }

        /// <summary>
        /// A helper method to determine if a CGPIOPin.HighCommand is equal to another CCommand object.
        /// </summary>
        /// <param name="other">is the object to test against this instance.</param>
        /// <returns>True if equal false otherwise.</returns>
        public bool HighCommandEquals(CCommand other)
        {
            return HighCommand.Equals(other);
        }

        /// <summary>
        /// A helper method to determine if a CGPIOPin.LowCommand is equal to another CCommand object.
        /// </summary>
        /// <param name="other">is the object to test against this instance.</param>
        /// <returns>True if equal false otherwise.</returns>
        public bool LowCommandEquals(CCommand other)
        {
            return LowCommand.Equals(other);
        }

        /// <summary>
        /// A helper method to determine if a CGPIOPin.LocationID is equal to another CLocationID object.
        /// </summary>
        /// <param name="other">is the object to test against this instance.</param>
        /// <returns>True if equal false otherwise.</returns>
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }

        /// <summary>
        /// A helper method to determine if a CGPIOPin.RoomLocationID is equal to another CLocationID object.
        /// </summary>
        /// <param name="other">is the object to test against this instance.</param>
        /// <returns>True if equal false otherwise.</returns>
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }

        /// <summary>
        /// Gets the object at the pased in locationid from the RoomLocationID.
        /// </summary>
        /// <param name="locationid">references the object</param>
        /// <returns>references the object by the RoomLocationID</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // Children are searched in the order HighCommand, LowCommand, RoomLocationID, and the
            // first match wins.
            CBaseObject obj = null;
            if (obj == null)
                obj = HighCommand.GetObject(locationid);

            if (obj == null)
                obj = LowCommand.GetObject(locationid);

            if (obj == null)
                obj = RoomLocationID.GetObject(locationid);

            return obj;
        }

        /// <summary>
        /// Gets the object from the RoomLocationID from the passed in location id. This is so
        /// we can match on the RoomLocationID below the parent.
        /// </summary>
        /// <param name="roomlocationid">references the object</param>
        /// <returns>references the object by the RoomLocationID</returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // Searched in the order HighCommand, LowCommand, LocationID; the first non-null result
            // wins.
            object obj = null;
            if (obj == null)
                obj = HighCommand.GetRoomObject(roomlocationid);

            if (obj == null)
                obj = LowCommand.GetRoomObject(roomlocationid);

            if (obj == null)
                obj = LocationID.GetRoomObject(roomlocationid);

            return obj;
        }

        public override string ToString()
        {
            // The Name setter never stores null and the constructor sets an empty string, so
            // Length is safe here. An empty name falls back to the base text.
            if (Name.Length > 0)
                return Name;
            else
                return base.ToString();
        }

        /// <summary>
        /// Empty hook called at the end of the constructors.
        /// </summary>
        public void ExtInitializer()
        {
        }

    }
}
