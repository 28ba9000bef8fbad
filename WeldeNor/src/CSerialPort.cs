/*
 * Models one serial-port settings record that is addressed by a CLocationID path, holding seven
 * byte-coded settings that each setter clamps into a fixed range and reports through
 * OnPropertyChanged. Each setting can be reached in three ways: directly as a property, by numeric
 * property ID through GetValue/SetValue and their room and stack variants, and by name through
 * GetObjectProperty/SetObjectProperty. Every constructor runs SetDefaultValues first and may then
 * overwrite the values from another instance or from an XML element. ToXml and FromXml store the
 * settings as attributes and nest LocationID as a child element. Unrecognized attributes and
 * elements are kept in _UnknownAttributes and _UnknownNodes, so they survive a load/save cycle.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

#endregion

namespace WeldeNor
{
	/// <summary>
	/// Inherits _SendNotification, OnPropertyChanged, ObjectIndex and the two unknown-XML lists
	/// from its base, since none of them is declared in this class.
	/// </summary>
	public class CSerialPort : CBaseObject, INotifyPropertyChanged
	{

		#region Constructor's

		// constructor's
        public CSerialPort()
            : base()
		{
            // All three constructors pass through here, so each instance starts from the *Default
            // values. Because the fields start at 0 and the setters return early on an equal
            // value, assignments such as FlowControl = 0 raise no change notification at
            // construction.
            SetDefaultValues();
		}

        public CSerialPort(CSerialPort serialport)
            : this()
        {
            // Runs after the defaults are applied; a null or non-CSerialPort argument leaves those
            // defaults in place, because SetValues returns early.
            SetValues(serialport);
        }

        public CSerialPort(ref XElement rootNode, string name = "")
            : this()
		{
			// Attributes missing from the element keep their defaults, since FromXml assigns only
			// the properties it finds.
			FromXml(rootNode, name);
		}

		#endregion Constructor's



		#region Properties

		/// <summary>
		/// The same type code is stamped into the CIDNode that SetLocationNodes appends for this
		/// object.
		/// </summary>
		public override Constants.EDataType DataType { get { return Constants.EDataType.SerialPort; } }

        private byte _BaudRate;
        public virtual byte BaudRate
        {
            get { return _BaudRate; }
            // The equality test runs on the raw value before clamping. Assigning 9 while 4 is
            // stored passes the test, clamps to 4, stores 4 and still raises PropertyChanged.
            set
            {
                if (value == _BaudRate)
                {
                    return;
                }

                byte tmpBaudRate = value;

                // Out-of-range input is clamped rather than rejected, so 7 becomes 4. This limit
                // must stay in step with BaudRateMax and IsValidBaudRate.
                if (tmpBaudRate > 4)
                {
                    tmpBaudRate = 4;
                }
                else if (tmpBaudRate < 0)
                {
                    tmpBaudRate = 0;
                }

                // The value is stored only if the clamped value passes the validator. The
                // notification below is raised either way once the raw value differed from the
                // stored one.
                if (IsValidBaudRate(tmpBaudRate))
                {
                    _BaudRate = tmpBaudRate;
                }

                OnPropertyChanged(nameof(BaudRate));
            }
        }
        private byte _FlowControl;
        public virtual byte FlowControl
        {
            get { return _FlowControl; }
            // Follows the BaudRate pattern with a 0..2 range, so assigning 5 stores 2. The limits
            // must match FlowControlMax and IsValidFlowControl.
            set
            {
                if (value == _FlowControl)
                {
                    return;
                }

                byte tmpFlowControl = value;

                if (tmpFlowControl > 2)
                {
                    tmpFlowControl = 2;
                }
                else if (tmpFlowControl < 0)
                {
                    tmpFlowControl = 0;
                }

                if (IsValidFlowControl(tmpFlowControl))
                {
                    _FlowControl = tmpFlowControl;
                }

                OnPropertyChanged(nameof(FlowControl));
            }
        }
        private byte _DataBits;
        public virtual byte DataBits
        {
            get { return _DataBits; }
            // Unlike the other settings, the lower bound here is 8, not 0. Assigning 0 or 7 stores
            // 8, and 11 or 255 stores 10, which matches DataBitsMin/DataBitsMax and the (databits
            // - 8) offset in IsValidDataBits.
            set
            {
                if (value == _DataBits)
                {
                    return;
                }

                byte tmpDataBits = value;

                if (tmpDataBits > 10)
                {
                    tmpDataBits = 10;
                }
                else if (tmpDataBits < 8)
                {
                    tmpDataBits = 8;
                }

                if (IsValidDataBits(tmpDataBits))
                {
                    _DataBits = tmpDataBits;
                }

                OnPropertyChanged(nameof(DataBits));
            }
        }
        private byte _StopBits;
        public virtual byte StopBits
        {
            get { return _StopBits; }
            // Clamps into 0..2 as FlowControl does, so 3 is stored as 2. The limits must match
            // StopBitsMax and IsValidStopBits.
            set
            {
                if (value == _StopBits)
                {
                    return;
                }

                byte tmpStopBits = value;

                if (tmpStopBits > 2)
                {
                    tmpStopBits = 2;
                }
                else if (tmpStopBits < 0)
                {
                    tmpStopBits = 0;
                }

                if (IsValidStopBits(tmpStopBits))
                {
                    _StopBits = tmpStopBits;
                }

                OnPropertyChanged(nameof(StopBits));
            }
        }
        private byte _Parity;
        public virtual byte Parity
        {
            get { return _Parity; }
            // Clamps into 0..1, so any value from 2 to 255 is stored as 1.
            set
            {
                if (value == _Parity)
                {
                    return;
                }

                byte tmpParity = value;

                if (tmpParity > 1)
                {
                    tmpParity = 1;
                }
                else if (tmpParity < 0)
                {
                    tmpParity = 0;
                }

                if (IsValidParity(tmpParity))
                {
                    _Parity = tmpParity;
                }

                OnPropertyChanged(nameof(Parity));
            }
        }
        private byte _Echo;
        public virtual byte Echo
        {
            get { return _Echo; }
            // Clamps into 0..1 like Parity, so 5 is stored as 1.
            set
            {
                if (value == _Echo)
                {
                    return;
                }

                byte tmpEcho = value;

                if (tmpEcho > 1)
                {
                    tmpEcho = 1;
                }
                else if (tmpEcho < 0)
                {
                    tmpEcho = 0;
                }

                if (IsValidEcho(tmpEcho))
                {
                    _Echo = tmpEcho;
                }

                OnPropertyChanged(nameof(Echo));
            }
        }
        private byte _Enable;
        /// <summary>
        /// Only Enable carries the macro and display attributes, so it is the one setting in this
        /// class that is offered through that metadata as a combo.
        /// </summary>
        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte Enable
        {
            get { return _Enable; }
            // Clamps into 0..2, the same range as FlowControl and StopBits, so 3 is stored as 2.
            set
            {
                if (value == _Enable)
                {
                    return;
                }

                byte tmpEnable = value;

                if (tmpEnable > 2)
                {
                    tmpEnable = 2;
                }
                else if (tmpEnable < 0)
                {
                    tmpEnable = 0;
                }

                if (IsValidEnable(tmpEnable))
                {
                    _Enable = tmpEnable;
                }

                OnPropertyChanged(nameof(Enable));
            }
        }

        /// <summary>
        /// Starts as a fresh empty path, so SetDefaultValues, GetObject and the XML methods can
        /// dereference it right after construction.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        public CLocationID LocationID
        {
            get { return _LocationID; }
            // Replaces the reference outright and always notifies, with no equality check.
            // RemoveObjectAndChildren and SetObjectProperty both assign through this setter.
            set { _LocationID = value; OnPropertyChanged(nameof(LocationID)); }
        }
        #endregion Properties

        #region BaudRate Property Methods
        /// <summary>
        /// Max, Min and Default repeat the literals used in the BaudRate setter, in
        /// SetDefaultValues and in IsValidBaudRate. Any range change must be made in all of those
        /// places.
        /// </summary>
        public static byte BaudRateMax { get { return 4; } }
        public static byte BaudRateMin { get { return 0; } }
        public static byte BaudRateDefault { get { return 3; } }
        public static byte BaudRateIncrement { get { return 1; } }
        public static byte BaudRatePrecision { get { return 1; } }
        public static bool BaudRateReadOnly { get { return false; } }
        public static uint BaudRateArrayCount { get { return 0; } }
        public static string BaudRateDescription { get { return "BaudRate will set the rate for the serial port connection. 0 = 9600, 1 = 19200, 2 = 38400, 3 = 57600, 4 = 115200."; } }
        /// <summary>
        /// This is the ID matched in the GetValue/SetValue switches. Those switches use the literal
        /// 109, so changing the number here alone would not reroute them.
        /// </summary>
        public static uint BaudRatePropertyID { get { return 109; } }
        #endregion BaudRate Property Methods

        #region FlowControl Property Methods
        public static byte FlowControlMax { get { return 2; } }
        public static byte FlowControlMin { get { return 0; } }
        public static byte FlowControlDefault { get { return 0; } }
        public static byte FlowControlIncrement { get { return 1; } }
        public static byte FlowControlPrecision { get { return 1; } }
        public static bool FlowControlReadOnly { get { return false; } }
        public static uint FlowControlArrayCount { get { return 0; } }
        public static string FlowControlDescription { get { return "FlowControl will set the type of control to use 0 = none, 1 = hardware, 2 = software."; } }
        /// <summary>
        /// Matched as the literal 110 in the ID-based get/set switches.
        /// </summary>
        public static uint FlowControlPropertyID { get { return 110; } }
        #endregion FlowControl Property Methods

        #region DataBits Property Methods
        /// <summary>
        /// DataBits is the only setting whose minimum is not 0, which is why its validator
        /// subtracts 8 before the step test.
        /// </summary>
        public static byte DataBitsMax { get { return 10; } }
        public static byte DataBitsMin { get { return 8; } }
        public static byte DataBitsDefault { get { return 8; } }
        public static byte DataBitsIncrement { get { return 1; } }
        public static byte DataBitsPrecision { get { return 1; } }
        public static bool DataBitsReadOnly { get { return false; } }
        public static uint DataBitsArrayCount { get { return 0; } }
        public static string DataBitsDescription { get { return "DataBits will specify how many bits are used by the serial port."; } }
        /// <summary>
        /// Matched as the literal 180 in the ID-based get/set switches.
        /// </summary>
        public static uint DataBitsPropertyID { get { return 180; } }
        #endregion DataBits Property Methods

        #region StopBits Property Methods
        public static byte StopBitsMax { get { return 2; } }
        public static byte StopBitsMin { get { return 0; } }
        public static byte StopBitsDefault { get { return 1; } }
        public static byte StopBitsIncrement { get { return 1; } }
        public static byte StopBitsPrecision { get { return 1; } }
        public static bool StopBitsReadOnly { get { return false; } }
        public static uint StopBitsArrayCount { get { return 0; } }
        public static string StopBitsDescription { get { return "StopBits is the number of bits used to tell the serial port to stop."; } }
        /// <summary>
        /// Matched as the literal 181 in the ID-based get/set switches.
        /// </summary>
        public static uint StopBitsPropertyID { get { return 181; } }
        #endregion StopBits Property Methods

        #region Parity Property Methods
        public static byte ParityMax { get { return 1; } }
        public static byte ParityMin { get { return 0; } }
        public static byte ParityDefault { get { return 0; } }
        public static byte ParityIncrement { get { return 1; } }
        public static byte ParityPrecision { get { return 1; } }
        public static bool ParityReadOnly { get { return false; } }
        public static uint ParityArrayCount { get { return 0; } }
        public static string ParityDescription { get { return "Parity is used for the serial port"; } }
        /// <summary>
        /// Matched as the literal 182 in the ID-based get/set switches.
        /// </summary>
        public static uint ParityPropertyID { get { return 182; } }
        #endregion Parity Property Methods

        #region Echo Property Methods
        public static byte EchoMax { get { return 1; } }
        public static byte EchoMin { get { return 0; } }
        public static byte EchoDefault { get { return 0; } }
        public static byte EchoIncrement { get { return 1; } }
        public static byte EchoPrecision { get { return 1; } }
        public static bool EchoReadOnly { get { return false; } }
        public static uint EchoArrayCount { get { return 0; } }
        public static string EchoDescription { get { return "Echo will state whether to echo data out the serial port"; } }
        /// <summary>
        /// Matched as the literal 183 in the ID-based get/set switches.
        /// </summary>
        public static uint EchoPropertyID { get { return 183; } }
        #endregion Echo Property Methods

        #region Enable Property Methods
        public static byte EnableMax { get { return 2; } }
        public static byte EnableMin { get { return 0; } }
        public static byte EnableDefault { get { return 0; } }
        public static byte EnableIncrement { get { return 1; } }
        public static byte EnablePrecision { get { return 1; } }
        public static bool EnableReadOnly { get { return false; } }
        public static uint EnableArrayCount { get { return 0; } }
        public static string EnableDescription { get { return "Enable will state whether or not to Enable the item."; } }
        /// <summary>
        /// Matched as the literal 178 in the ID-based get/set switches. It is the only setting
        /// whose ID sits below the DataBits..Echo block of 180..183.
        /// </summary>
        public static uint EnablePropertyID { get { return 178; } }
        #endregion Enable Property Methods


        #region Default Value Methods

        /// <summary>
        /// Assigns through the setters rather than the fields, so each changed value passes the
        /// same clamping and raises PropertyChanged. The literals equal the *Default properties
        /// above.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            BaudRate = 3;
            FlowControl = 0;
            DataBits = 8;
            StopBits = 1;
            Parity = 0;
            Echo = 0;
            Enable = 0;

            // Resets the existing LocationID object in place rather than replacing it, so holders
            // of that reference see the reset.
            LocationID.SetDefaultValues();
        }


        public override void SetValues(CBaseObject obj)
        {
            // Input that is null or not a CSerialPort is ignored silently, which leaves every
            // value unchanged, including the base part.
            if (obj == null || !(obj is CSerialPort objType))
            {
                return;
            }

            // The base state is copied first, then each setting through its setter, so the
            // notification and clamping rules apply just as for a direct assignment.
            base.SetValues(objType);

            BaudRate = objType.BaudRate;
            FlowControl = objType.FlowControl;
            DataBits = objType.DataBits;
            StopBits = objType.StopBits;
            Parity = objType.Parity;
            Echo = objType.Echo;
            Enable = objType.Enable;

            // Keeps this instance's LocationID object and calls SetValues on it, instead of taking
            // the source's reference.
            LocationID.SetValues(objType.LocationID);
        }


        /// <summary>
        /// Value equality over the base part, all seven settings and LocationID. Null and objects
        /// of any other type compare unequal because the as-cast yields null.
        /// </summary>
        public override bool Equals(object other)
        {
            CSerialPort objType = other as CSerialPort;

            return (objType != null
                    && base.Equals(other)
                    && BaudRate == objType.BaudRate
                    && FlowControl == objType.FlowControl
                    && DataBits == objType.DataBits
                    && StopBits == objType.StopBits
                    && Parity == objType.Parity
                    && Echo == objType.Echo
                    && Enable == objType.Enable
                    && LocationID.Equals(objType.LocationID));
        }

        /// <summary>
        /// The settings and LocationID are left out of the hash. Equal objects still agree on it as
        /// long as the base hash follows what base.Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }


        /// <summary>
        /// Runs the base checks, then re-checks every setting with the same static validators the
        /// setters use.
        /// </summary>
        public override bool IsValid()
        {
            return (base.IsValid()
                    && IsValidBaudRate(BaudRate)
                    && IsValidFlowControl(FlowControl)
                    && IsValidDataBits(DataBits)
                    && IsValidStopBits(StopBits)
                    && IsValidParity(Parity)
                    && IsValidEcho(Echo)
                    && IsValidEnable(Enable)
                    );
        }

        #endregion Default Value Methods


        #region LocationID Nodes

        /// <summary>
        /// Builds this object's full path by copying the parent path and appending its own node.
        /// With a two-node parent array, the result has three nodes, and the last one holds
        /// ObjectIndex and the SerialPort type code. The input array is not modified. A null array
        /// or addNode false leaves LocationID untouched.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            if (addNode)
            {
                CIDNode node = new CIDNode()
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.SerialPort
                };

                CIDNode[] idnodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    idnodes[i] = nodes[i];
                }
                idnodes[idnodes.Length - 1] = node;

                LocationID.IDNode = idnodes;
            }
        }

        #endregion LocationID Nodes


        #region Exists Methods

        /// <summary>
        /// Resolves a path by prefix matching against this object's own path. If the own path is
        /// [A,B], a query of [A,B] returns this, [A,B,C] goes to GetObjectFromChild, and [A] or
        /// [A,X] returns null. Null input also returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (locationid == null)
            {
                return obj;
            }

            CLocationID locid = LocationID;
            bool found = true;

            // A query shorter than this object's own path cannot address it or anything below it,
            // so such a query falls through to null.
            if (locid.IDNode.Length <= locationid.IDNode.Length)
            {
                for (ushort i = 0; i < locid.IDNode.Length; i++)
                {
                    if (!locid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        found = false;
                        break;
                    }
                }

                if (found)
                {
                    // A longer matching path addresses a descendant. GetObjectFromChild in this
                    // class has no children to search and yields null.
                    if (locationid.IDNode.Length > locid.IDNode.Length)
                    {
                        obj = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        obj = this;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// On an exact path match, obj is copied into this instance; otherwise the target is
        /// resolved through GetObject and obj is copied into that. The result reports only that a
        /// target was found, because SetValues returns nothing.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool retval = false;

            if (locationid == null)
            {
                return false;
            }

            if (LocationID.Equals(locationid))
            {
                SetValues(obj);
                retval = true;
            }
            else
            {
                CBaseObject myObj = GetObject(locationid);
                if (myObj != null)
                {
                    myObj.SetValues(obj);
                    retval = true;
                }
            }

            return retval;
        }

        /// <summary>
        /// Returns false for every input, including null.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retval = false;

            if (roomlocationid == null)
            {
                return false;
            }

            return retval;
        }


        /// <summary>
        /// Resolves the target with GetObject. When the target is a CSerialPort, the switch returns
        /// the setting whose ID matches the *PropertyID values, read from this instance; any other
        /// ID yields null. Other target types are asked through dynamic dispatch. A null or
        /// non-matching path yields null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retval = null;

            // The dynamic type lets the else branch call GetValue on whichever CBaseObject subtype
            // comes back, without a cast.
            dynamic tmpObj = GetObject(locationid);
            if (tmpObj != null)
            {
                if (tmpObj is CSerialPort)
                {
                    switch (propertyid)
                    {
                        case 109: retval = this.BaudRate; break;

                        case 110: retval = this.FlowControl; break;

                        case 180: retval = this.DataBits; break;

                        case 181: retval = this.StopBits; break;

                        case 182: retval = this.Parity; break;

                        case 183: retval = this.Echo; break;

                        case 178: retval = this.Enable; break;


                        default: break;
                    }
                }
                else
                {
                    retval = tmpObj.GetValue(locationid, propertyid);
                }
            }

            return retval;
        }

        /// <summary>
        /// Dispatches as GetValue does, but takes its target from GetRoomObject. In this class that
        /// method returns null, so the result is null unless a subclass supplies a room object.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retval = null;

            dynamic tmpObj = GetRoomObject(roomlocationid);
            if (tmpObj != null)
            {
                if (tmpObj is CSerialPort)
                {
                    switch (propertyid)
                    {
                        case 109: retval = this.BaudRate; break;

                        case 110: retval = this.FlowControl; break;

                        case 180: retval = this.DataBits; break;

                        case 181: retval = this.StopBits; break;

                        case 182: retval = this.Parity; break;

                        case 183: retval = this.Echo; break;

                        case 178: retval = this.Enable; break;


                        default: break;
                    }
                }
                else
                {
                    retval = tmpObj.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return retval;
        }

        /// <summary>
        /// Dispatches as GetValue does, but takes its target from GetStackObject. In this class
        /// that method returns null, so the result is null unless it is overridden.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retval = null;

            dynamic tmpObj = GetStackObject(stacklocationid);
            if (tmpObj != null)
            {
                if (tmpObj is CSerialPort)
                {
                    switch (propertyid)
                    {
                        case 109: retval = this.BaudRate; break;

                        case 110: retval = this.FlowControl; break;

                        case 180: retval = this.DataBits; break;

                        case 181: retval = this.StopBits; break;

                        case 182: retval = this.Parity; break;

                        case 183: retval = this.Echo; break;

                        case 178: retval = this.Enable; break;


                        default: break;
                    }
                }
                else
                {
                    retval = tmpObj.GetStackValue(stacklocationid, propertyid);
                }
            }

            return retval;
        }

        #endregion Exists Methods


        #region SetValue Methods

        /// <summary>
        /// Converts the value with Convert.ToByte under the en-US culture, so the string "3" parses
        /// the same on any machine culture. A null value becomes 0, and "300" throws
        /// OverflowException out of this method. The setter then clamps, so 7 for ID 109 is stored
        /// as 4 while the method still returns true. Unknown IDs go to base.SetValue.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retval = false;

            // An unresolved path leaves tmpObj null, so the method returns false without touching
            // any value.
            dynamic tmpObj = GetObject(locationid);
            if (tmpObj != null)
            {
                if (tmpObj is CSerialPort)
                {
                    switch (propertyid)
                    {
                        case 109: BaudRate = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 110: FlowControl = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 180: DataBits = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 181: StopBits = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 182: Parity = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 183: Echo = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 178: Enable = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;


                        default: retval = base.SetValue(locationid, propertyid, value); break;
                    }
                }
                else
                {
                    retval = tmpObj.SetValue(locationid, propertyid, value);
                }
            }

            return retval;
        }

        /// <summary>
        /// Mirrors SetValue for room paths. Because GetRoomObject returns null in this class, this
        /// returns false unless overridden.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retval = false;

            dynamic tmpObj = GetRoomObject(roomlocationid);
            if (tmpObj != null)
            {
                if (tmpObj is CSerialPort)
                {
                    switch (propertyid)
                    {
                        case 109: BaudRate = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 110: FlowControl = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 180: DataBits = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 181: StopBits = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 182: Parity = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 183: Echo = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 178: Enable = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;


                        default: retval = base.SetRoomValue(roomlocationid, propertyid, value); break;
                    }
                }
                else
                {
                    retval = tmpObj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return retval;
        }

        /// <summary>
        /// Mirrors SetValue for stack paths. Because GetStackObject returns null in this class,
        /// this returns false unless overridden.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retval = false;

            dynamic tmpObj = GetStackObject(stacklocationid);
            if (tmpObj != null)
            {
                if (tmpObj is CSerialPort)
                {
                    switch (propertyid)
                    {
                        case 109: BaudRate = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 110: FlowControl = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 180: DataBits = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 181: StopBits = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 182: Parity = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 183: Echo = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;

                        case 178: Enable = Convert.ToByte(value, CultureInfo.CreateSpecificCulture("en-US")); retval = true; break;


                        default: retval = base.SetStackValue(stacklocationid, propertyid, value); break;
                    }
                }
                else
                {
                    retval = tmpObj.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return retval;
        }

        #endregion



        #region Clone Methods

        /// <summary>
        /// Builds a new instance that applies the defaults and then SetValues from this one. The
        /// clone therefore gets its own LocationID object, filled by that object's SetValues.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CSerialPort(this);
        }

        #endregion Clone Methods



        #region Room Methods

        /// <summary>
        /// Returns null for every path, so GetRoomValue and SetRoomValue resolve nothing through
        /// this class.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            return obj;
        }

        /// <summary>
        /// Returns false for every input.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retval = false;

            if (obj == null)
            {
                return false;
            }

            return retval;
        }

        /// <summary>
        /// Delegates room removal entirely to LocationID.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }

            if (addNode)
            {
                nodes.Append(LocationID.IDNode.Last()).ToArray();
            }
        }

        #endregion Room Methods



        #region Stack Methods

        /// <summary>
        /// Records no stack nodes for a serial port; the call has no effect.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        /// <summary>
        /// Returns null for every path, which leaves GetStackValue and SetStackValue without a
        /// target.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            return obj;
        }

        /// <summary>
        /// Returns false for every input.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retval = false;

            if (stacklocationid == null)
            {
                return false;
            }

            return retval;
        }

        #endregion Stack Methods



        #region RemoveObject Methods

        /// <summary>
        /// Runs the base removal first, passing exactMatch through. Then, if the path names exactly
        /// this object, it detaches the object from its old address by giving it a new empty
        /// LocationID.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }

            base.RemoveObjectAndChildren(locationid, exactMatch);

            if (LocationID.Equals(locationid))
            {
                LocationID = new CLocationID();
            }
        }

        #endregion RemoveObject Methods



        #region LocationID/PropertyID Methods

        /// <summary>
        /// Name-based setter. The (byte) cast unboxes, so obj must be a boxed byte; a boxed int
        /// such as 3 throws InvalidCastException. Known names return true and unknown names go to
        /// the base. LocationID is assigned by reference, not copied.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool retval = true;

            switch (name)
            {
                case "BaudRate": BaudRate = (byte)obj; break;

                case "FlowControl": FlowControl = (byte)obj; break;

                case "DataBits": DataBits = (byte)obj; break;

                case "StopBits": StopBits = (byte)obj; break;

                case "Parity": Parity = (byte)obj; break;

                case "Echo": Echo = (byte)obj; break;

                case "Enable": Enable = (byte)obj; break;

                case "LocationID": LocationID = (CLocationID)obj; break;


                default: retval = base.SetObjectProperty(name, obj); break;
            }

            return retval;
        }

        /// <summary>
        /// Returns the settings as boxed bytes and LocationID as the live reference; unknown names
        /// are answered by the base.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            object retval;

            switch (name)
            {
                case "BaudRate": retval = BaudRate; break;

                case "FlowControl": retval = FlowControl; break;

                case "DataBits": retval = DataBits; break;

                case "StopBits": retval = StopBits; break;

                case "Parity": retval = Parity; break;

                case "Echo": retval = Echo; break;

                case "Enable": retval = Enable; break;

                case "LocationID": retval = LocationID; break;


                default: retval = base.GetObjectProperty(name); break;
            }

            return retval;
        }

        #endregion LocationID/PropertyID Methods



        #region XML Methods

        /// <summary>
        /// Writes one new child element under rootNode, named SerialPort, or Port1_SerialPort when
        /// name is "Port1", with XmlArrayIndex set to index. Base data goes into the element first,
        /// then the known attributes, the preserved unknown attributes, LocationID as a child and
        /// the preserved unknown elements. rootNode receives the element only at the end, so a
        /// false return leaves rootNode unchanged.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }

            bool retval = true;

            try
            {
                XElement xmlNode = new XElement((string.IsNullOrEmpty(name) ? "SerialPort" : name + "_SerialPort"));
                xmlNode.SetAttributeValue("XmlArrayIndex", index);

                retval = base.ToXml(ref xmlNode);
                if (!retval)
                {
                    return retval;
                }

                xmlNode.SetAttributeValue(nameof(BaudRate), this.BaudRate);
                xmlNode.SetAttributeValue(nameof(FlowControl), this.FlowControl);
                xmlNode.SetAttributeValue(nameof(DataBits), this.DataBits);
                xmlNode.SetAttributeValue(nameof(StopBits), this.StopBits);
                xmlNode.SetAttributeValue(nameof(Parity), this.Parity);
                xmlNode.SetAttributeValue(nameof(Echo), this.Echo);
                xmlNode.SetAttributeValue(nameof(Enable), this.Enable);

                // SetAttributeValue replaces by name. The known names never reach
                // _UnknownAttributes, because FromXml routes them to their own cases.
                foreach (XAttribute xmlAttribute in _UnknownAttributes)
                {
                    xmlNode.SetAttributeValue(xmlAttribute.Name, xmlAttribute.Value);
                }

                if (LocationID != null)
                {
                    retval = LocationID.ToXml(ref xmlNode, nameof(LocationID));
                    if (!retval)
                    {
                        return retval;
                    }
                }

                foreach (XElement node in _UnknownNodes)
                {
                    // XLinq attaches a copy when the added node already has a parent, so the
                    // preserved elements stay in the tree they were read from.
                    xmlNode.Add(node);
                }


                rootNode.Add(xmlNode);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is turned into a false return; any other exception
                // propagates to the caller.
                retval = false;
            }

            return retval;
        }


        /// <summary>
        /// Reads from rootNode's own attributes and children, so callers pass the element that
        /// ToXml created, not its parent.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }

            bool retval = true;

            // Clears the preserved unknowns first, so repeated loads do not accumulate stale
            // attributes or elements.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // When sendNotifications is false, per-property change events are muted for the whole
            // load and replaced by a single event at the end.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }

            foreach (XAttribute xmlAttribute in rootNode.Attributes())
            {
                switch (xmlAttribute.Name.LocalName)
                {
                    case nameof(BaudRate):
                        {
                            // Blank or whitespace-only values are skipped, which keeps the current
                            // value. A non-numeric value or one above 255 throws from
                            // Convert.ToByte and escapes, since this method has no catch. Numbers
                            // that are in range but invalid for the setting are clamped by the
                            // setter.
                            if (string.IsNullOrEmpty(xmlAttribute.Value) || string.IsNullOrWhiteSpace(xmlAttribute.Value))
                            {
                                continue;
                            }
                            this.BaudRate = Convert.ToByte(xmlAttribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;

                    case nameof(FlowControl):
                        {
                            if (string.IsNullOrEmpty(xmlAttribute.Value) || string.IsNullOrWhiteSpace(xmlAttribute.Value))
                            {
                                continue;
                            }
                            this.FlowControl = Convert.ToByte(xmlAttribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;

                    case nameof(DataBits):
                        {
                            // A stored DataBits of 0 or 255 loads as 8 or 10, because the setter's
                            // clamp applies here too.
                            if (string.IsNullOrEmpty(xmlAttribute.Value) || string.IsNullOrWhiteSpace(xmlAttribute.Value))
                            {
                                continue;
                            }
                            this.DataBits = Convert.ToByte(xmlAttribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;

                    case nameof(StopBits):
                        {
                            if (string.IsNullOrEmpty(xmlAttribute.Value) || string.IsNullOrWhiteSpace(xmlAttribute.Value))
                            {
                                continue;
                            }
                            this.StopBits = Convert.ToByte(xmlAttribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;

                    case nameof(Parity):
                        {
                            if (string.IsNullOrEmpty(xmlAttribute.Value) || string.IsNullOrWhiteSpace(xmlAttribute.Value))
                            {
                                continue;
                            }
                            this.Parity = Convert.ToByte(xmlAttribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;

                    case nameof(Echo):
                        {
                            if (string.IsNullOrEmpty(xmlAttribute.Value) || string.IsNullOrWhiteSpace(xmlAttribute.Value))
                            {
                                continue;
                            }
                            this.Echo = Convert.ToByte(xmlAttribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;

                    case nameof(Enable):
                        {
                            if (string.IsNullOrEmpty(xmlAttribute.Value) || string.IsNullOrWhiteSpace(xmlAttribute.Value))
                            {
                                continue;
                            }
                            this.Enable = Convert.ToByte(xmlAttribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;

                    // This attribute is matched here so it never enters _UnknownAttributes. If it
                    // did, ToXml would copy the loaded index over the fresh one it had just
                    // written.
                    case "XmlArrayIndex":
                        {
                            if (string.IsNullOrEmpty(xmlAttribute.Value) || string.IsNullOrWhiteSpace(xmlAttribute.Value))
                            {
                                continue;
                            }
                            uint tmp = Convert.ToUInt32(xmlAttribute.Value, CultureInfo.CreateSpecificCulture("en-US"));
                        }
                        break;


                    default:
                        {
                            // Any attribute not named above is kept verbatim for ToXml to write
                            // back.
                            _UnknownAttributes.Add(xmlAttribute);
                        }
                        break;
                }
            }

            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // Both the plain form and the name_type form are accepted, matching the
                    // element naming that ToXml uses with and without a name.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        {
                            // A failed base load aborts at once. When notifications were muted,
                            // _SendNotification then stays false, because the restore at the end
                            // is skipped.
                            retval = base.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications);
                            if (!retval)
                            {
                                return retval;
                            }
                        }
                        break;

                    case nameof(LocationID):
                    case nameof(LocationID) + "_" + nameof(LocationID):
                        {
                            // A copy keeps its own LocationID; the stored path is ignored so the
                            // new object does not claim the source's address.
                            if (isCopy)
                            {
                                continue;
                            }

                            retval = LocationID.FromXml(node, isCopy: isCopy, sendNotifications: sendNotifications);
                            if (!retval)
                            {
                                return retval;
                            }
                        }
                        break;


                    default:
                        {
                            // Unrecognized child elements are kept for ToXml to append after
                            // LocationID.
                            _UnknownNodes.Add(node);
                        }
                        break;
                }
            }

            // Restores notifications and raises one change event, named after the class, in place
            // of the suppressed per-property ones.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CSerialPort));
            }

            return retval;
        }


        /// <summary>
        /// Drops the preserved unknown XML, both here and in LocationID, so the next ToXml writes
        /// only known data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            LocationID.ClearExtraNodes();
        }

        #endregion XML Methods



        #region IsValid Methods

        /// <summary>
        /// Applies a range test, then a step test. With BaudRateIncrement at 1, every value from 0
        /// to 4 passes; for example, 3 % 1 == 0. The max exemption lets the top value pass even if
        /// a larger increment left it off the step grid.
        /// </summary>
        protected static bool IsValidBaudRate(byte baudrate)
        {
            bool retval = true;

            if (baudrate < 0 || baudrate > 4)
            {
                retval = false;
            }
            else if (baudrate % BaudRateIncrement != 0 && baudrate != 4/*max*/)
            {
                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Applies the same range-then-step rule over 0..2, and the top value 2 is exempt from the
        /// step test.
        /// </summary>
        protected static bool IsValidFlowControl(byte flowcontrol)
        {
            bool retval = true;

            if (flowcontrol < 0 || flowcontrol > 2)
            {
                retval = false;
            }
            else if (flowcontrol % FlowControlIncrement != 0 && flowcontrol != 2/*max*/)
            {
                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Steps are counted from the minimum of 8. With an increment of 2, the values 8 and 10
        /// would pass and 9 would fail; with the current increment of 1, all of 8, 9 and 10 pass.
        /// </summary>
        protected static bool IsValidDataBits(byte databits)
        {
            bool retval = true;

            if (databits < 8 || databits > 10)
            {
                retval = false;
            }
            else if ((databits - 8) % DataBitsIncrement != 0 && databits != 10/*max*/)
            {
                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Applies the range-then-step rule over 0..2, and the value 2 is exempt from the step
        /// test.
        /// </summary>
        protected static bool IsValidStopBits(byte stopbits)
        {
            bool retval = true;

            if (stopbits < 0 || stopbits > 2)
            {
                retval = false;
            }
            else if (stopbits % StopBitsIncrement != 0 && stopbits != 2/*max*/)
            {
                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Applies the range-then-step rule over 0..1, and the value 1 is exempt from the step
        /// test.
        /// </summary>
        protected static bool IsValidParity(byte parity)
        {
            bool retval = true;

            if (parity < 0 || parity > 1)
            {
                retval = false;
            }
            else if (parity % ParityIncrement != 0 && parity != 1/*max*/)
            {
                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Applies the range-then-step rule over 0..1, and the value 1 is exempt from the step
        /// test.
        /// </summary>
        protected static bool IsValidEcho(byte echo)
        {
            bool retval = true;

            if (echo < 0 || echo > 1)
            {
                retval = false;
            }
            else if (echo % EchoIncrement != 0 && echo != 1/*max*/)
            {
                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Applies the range-then-step rule over 0..2, the same range as the Enable setter's clamp.
        /// </summary>
        protected static bool IsValidEnable(byte enable)
        {
            bool retval = true;

            if (enable < 0 || enable > 2)
            {
                retval = false;
            }
            else if (enable % EnableIncrement != 0 && enable != 2/*max*/)
            {
                retval = false;
            }

            return retval;
        }

        #endregion IsValid Methods


        #region Get/Set IDs Methods

        /// <summary>
        /// Compares only the path and ignores the settings, unlike Equals.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }

        #endregion Get/Set IDs Methods


        #region Protected Methods

        /// <summary>
        /// This class has no child objects, so descendant lookups from GetObject end in null.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            return obj;
        }

        /// <summary>
        /// Room lookups are answered by the LocationID's own GetRoomObject.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object retval = null;

            if (retval == null)
            {
                retval = LocationID.GetRoomObject(roomlocationid);
            }

            return retval;
        }

        #endregion Protected Methods
    }
}
