/*
 * Holds the configuration tree of one huddle device. It has fixed-size arrays of channel objects
 * (two AuxReceive, three microphones, two outputs, two speaker outputs, two processing blocks),
 * single AuxTransmit and HuddleLineInput children, and variable-length BMACTH and Bluetooth lists
 * whose lengths are mirrored in count fields. Most operations walk the children in the same order.
 * Some forward to each child (defaults, copying, equality, location IDs, XML); others stop at the
 * first child that answers (object and value lookups, room and stack searches). Location IDs are
 * CIDNode paths matched by prefix, and the value methods first resolve the target object, then
 * read or write on it. ToXml and FromXml round-trip the tree and carry unrecognised attributes and
 * elements through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
namespace WeldeNor
{
    /// <summary>
    /// Device proprerties for a Huddle.
    /// </summary>
    public partial class CHuddleDeviceProps : CBaseDeviceProps, System.ComponentModel.INotifyPropertyChanged, IDeviceProps, IBaseDeviceProps, IDeviceNameProps, IGeneralDeviceProps, System.IDisposable
    {
        /// <summary>
        /// Fixed at two slots. The array is created with null entries and the constructor fills
        /// both. The AuxReceive setter keeps this length by copying into a new array of the same
        /// size, and RemoveObjectAndChildren refills freed slots. Code elsewhere indexes [0] and
        /// [1] directly.
        /// </summary>
        private CAuxReceive[] _AuxReceive = new CAuxReceive[2];
        private CAuxTransmit _AuxTransmit = new CAuxTransmit();

        /// <summary>
        /// Three slots, filled by the constructor. SetValues, Equals, ClearExtraNodes and ToXml
        /// address indices 0 to 2 explicitly, so a change of size means changing those lists as
        /// well.
        /// </summary>
        private CHuddleMicrophone[] _HuddleMicrophone = new CHuddleMicrophone[3];
        /// <summary>
        /// HuddleOutput, HuddleSpeakerOutput and HuddleProcBlock each hold two slots, null until
        /// the constructor fills them.
        /// </summary>
        private CHuddleOutput[] _HuddleOutput = new CHuddleOutput[2];
        private CHuddleLineInput _HuddleLineInput = new CHuddleLineInput();
        private CHuddleSpeakerOutput[] _HuddleSpeakerOutput = new CHuddleSpeakerOutput[2];
        private CHuddleProcBlock[] _HuddleProcBlock = new CHuddleProcBlock[2];
        /// <summary>
        /// Variable-length list, unassigned until the constructor sets it to an empty array. Its
        /// length is mirrored in _BMACTHDevicePropsCount.
        /// </summary>
        private CBMACTHDeviceProps[] _BMACTHDeviceProps;
        /// <summary>
        /// Kept equal to the array length by the BMACTHDeviceProps setter. ToXml writes it as the
        /// _BMACTHDevicePropsCount attribute and loops up to it. FromXml reads it back to size the
        /// array before the items arrive.
        /// </summary>
        private UInt32 _BMACTHDevicePropsCount;
        /// <summary>
        /// Same pairing of list and count for the Bluetooth items.
        /// </summary>
        private CBluetoothDeviceProps[] _BluetoothDeviceProps;
        private UInt32 _BluetoothDevicePropsCount;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public CHuddleDeviceProps() : base()
        {
            // The field initializers only allocate the arrays. Each slot holds null until these
            // lines create the children, and SetDefaultValues below relies on them to set each
            // ObjectIndex.
            this.AuxReceive[0] = new CAuxReceive();
            this.AuxReceive[1] = new CAuxReceive();
            this.HuddleMicrophone[0] = new CHuddleMicrophone();
            this.HuddleMicrophone[1] = new CHuddleMicrophone();
            this.HuddleMicrophone[2] = new CHuddleMicrophone();
            this.HuddleOutput[0] = new CHuddleOutput();
            this.HuddleOutput[1] = new CHuddleOutput();
            this.HuddleSpeakerOutput[0] = new CHuddleSpeakerOutput();
            this.HuddleSpeakerOutput[1] = new CHuddleSpeakerOutput();
            this.HuddleProcBlock[0] = new CHuddleProcBlock();
            this.HuddleProcBlock[1] = new CHuddleProcBlock();
            _BMACTHDevicePropsCount = 0;
            // Assigning through the property rather than the field also sets the count from the
            // array length (0 here) and raises a change notification.
            this.BMACTHDeviceProps = new CBMACTHDeviceProps[_BMACTHDevicePropsCount];
            _BluetoothDevicePropsCount = 0;
            this.BluetoothDeviceProps = new CBluetoothDeviceProps[_BluetoothDevicePropsCount];
            // Defaults are applied only after every child exists. SetDefaultValues then resets the
            // children and gives each fixed slot an ObjectIndex equal to its position.
            SetDefaultValues(); //set the default values.
            ExtInitializer(); //do an extended initialization.
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="huddledeviceprops">CHuddleDeviceProps to copy values from.</param>
        public CHuddleDeviceProps(CHuddleDeviceProps huddledeviceprops) : this()
        {
            // this() has already built and defaulted a full set of children and run ExtInitializer
            // once. SetValues copies into those children, and ExtInitializer then runs a second
            // time. A null source leaves a default object, because SetValues returns at once on
            // null.
            SetValues(huddledeviceprops); //set the given values.
            ExtInitializer(); //do an extended initialization.
        }

        /// <summary>
        /// Create object using XMLN.
        /// </summary>
        /// <param name="rootNode">Existing XML node to attach this object to as a child.</param>
        public CHuddleDeviceProps(ref XElement rootNode, String name = "") : this()
        {
            // This constructor writes rather than reads. The freshly defaulted object is
            // serialised by ToXml and appended under rootNode. The bool result of ToXml is
            // discarded.
            ToXml(ref rootNode, name); //create the XML node and add it to existing node.
        }

       
        /// <see cref="CBaseObject.DataType"/>
        public override Constants.EDataType DataType
        {
            // The same enum value is stored as the node Type when SetLocationNodes builds this
            // device's location ID.
            get { return Constants.EDataType.HuddleDeviceProps; }
        }

        /// <summary>
        /// The getter hands out the live array, so writes to its elements change this object
        /// without raising a notification.
        /// </summary>
        public CAuxReceive[] AuxReceive
        {
            get { return this._AuxReceive; }
            // A null value is ignored with no notification. Otherwise the elements are copied into
            // a new array of the current length. A two-element value replaces both references, and
            // a shorter one leaves the tail slots null. A longer one makes Array.CopyTo throw
            // ArgumentException after the field has already been replaced by the new all-null
            // array. The element objects are shared with the caller's array, not cloned.
            set
            {
                if (null != value)
                {
                    this._AuxReceive = new CAuxReceive[this._AuxReceive.Length];
                    value.CopyTo(this._AuxReceive, 0);
                    OnPropertyChanged("AuxReceive");
                }
            }
        }
        
        /// <summary>
        /// Unlike the array properties, this setter stores the reference as given, null included,
        /// and raises the notification every time.
        /// </summary>
        public CAuxTransmit AuxTransmit
        {
            get { return this._AuxTransmit; }
            set
            {
                this._AuxTransmit = value;
                OnPropertyChanged("AuxTransmit");
            }
        }
        
        /// <summary>
        /// Same copying setter as AuxReceive with a length of three. The copy is shallow, and a
        /// value with more than three elements makes CopyTo throw.
        /// </summary>
        public CHuddleMicrophone[] HuddleMicrophone
        {
            get { return this._HuddleMicrophone; }
            set
            {
                if (null != value)
                {
                    this._HuddleMicrophone = new CHuddleMicrophone[this._HuddleMicrophone.Length];
                    value.CopyTo(this._HuddleMicrophone, 0);
                    OnPropertyChanged("HuddleMicrophone");
                }
            }
        }
        
        /// <summary>
        /// Two slots, with the same copying rules as AuxReceive.
        /// </summary>
        public CHuddleOutput[] HuddleOutput
        {
            get { return this._HuddleOutput; }
            set
            {
                if (null != value)
                {
                    this._HuddleOutput = new CHuddleOutput[this._HuddleOutput.Length];
                    value.CopyTo(this._HuddleOutput, 0);
                    OnPropertyChanged("HuddleOutput");
                }
            }
        }
        
        /// <summary>
        /// Stored as given, null included, like AuxTransmit.
        /// </summary>
        public CHuddleLineInput HuddleLineInput
        {
            get { return this._HuddleLineInput; }
            set
            {
                this._HuddleLineInput = value;
                OnPropertyChanged("HuddleLineInput");
            }
        }
        
        /// <summary>
        /// Two slots, with the same copying rules as AuxReceive.
        /// </summary>
        public CHuddleSpeakerOutput[] HuddleSpeakerOutput
        {
            get { return this._HuddleSpeakerOutput; }
            set
            {
                if (null != value)
                {
                    this._HuddleSpeakerOutput = new CHuddleSpeakerOutput[this._HuddleSpeakerOutput.Length];
                    value.CopyTo(this._HuddleSpeakerOutput, 0);
                    OnPropertyChanged("HuddleSpeakerOutput");
                }
            }
        }
        
        /// <summary>
        /// Two slots, with the same copying rules as AuxReceive.
        /// </summary>
        public CHuddleProcBlock[] HuddleProcBlock
        {
            get { return this._HuddleProcBlock; }
            set
            {
                if (null != value)
                {
                    this._HuddleProcBlock = new CHuddleProcBlock[this._HuddleProcBlock.Length];
                    value.CopyTo(this._HuddleProcBlock, 0);
                    OnPropertyChanged("HuddleProcBlock");
                }
            }
        }
        
        /// <summary>
        /// Unlike the fixed arrays, the given array itself is stored, so its length becomes the
        /// list length and the count follows it. Assigning an array of 4 sets
        /// _BMACTHDevicePropsCount to 4. Null is ignored and keeps both the list and the count.
        /// </summary>
        public CBMACTHDeviceProps[] BMACTHDeviceProps
        {
            get { return this._BMACTHDeviceProps; }
            set
            {
                if (null != value)
                {
                    this._BMACTHDeviceProps = value;
                    _BMACTHDevicePropsCount = (uint) value.Length;                    OnPropertyChanged("BMACTHDeviceProps");
                }
            }
        }
        
        /// <summary>
        /// Same rules as BMACTHDeviceProps: the array is stored by reference and the count follows
        /// its length.
        /// </summary>
        public CBluetoothDeviceProps[] BluetoothDeviceProps
        {
            get { return this._BluetoothDeviceProps; }
            set
            {
                if (null != value)
                {
                    this._BluetoothDeviceProps = value;
                    _BluetoothDevicePropsCount = (uint) value.Length;                    OnPropertyChanged("BluetoothDeviceProps");
                }
            }
        }

        /// <see cref="CBaseObject.SetDefaultValues"/>
        public override void SetDefaultValues()
        {
            // Base defaults come first. Then each child is reset in field order.
            base.SetDefaultValues(); //set the default values.
            // Recreates a slot left null, for example by an array set with too few elements.
            if (null == _AuxReceive[0])
            {
                _AuxReceive[0] = new CAuxReceive();
            }
            _AuxReceive[0]?.SetDefaultValues(); //set the default values.
            // ObjectIndex follows the slot position, 0 here and 1 for the next slot, so a
            // recreated child gets the same index as the one it replaces.
            _AuxReceive[0].ObjectIndex = 0;
            if (null == _AuxReceive[1])
            {
                _AuxReceive[1] = new CAuxReceive();
            }
            _AuxReceive[1]?.SetDefaultValues(); //set the default values.
            _AuxReceive[1].ObjectIndex = 1;
            // AuxTransmit and HuddleLineInput are not recreated here, so they must be non-null
            // when this runs.
            AuxTransmit.SetDefaultValues() ; //set the default values.
            if (null == _HuddleMicrophone[0])
            {
                _HuddleMicrophone[0] = new CHuddleMicrophone();
            }
            _HuddleMicrophone[0]?.SetDefaultValues(); //set the default values.
            _HuddleMicrophone[0].ObjectIndex = 0;
            if (null == _HuddleMicrophone[1])
            {
                _HuddleMicrophone[1] = new CHuddleMicrophone();
            }
            _HuddleMicrophone[1]?.SetDefaultValues(); //set the default values.
            _HuddleMicrophone[1].ObjectIndex = 1;
            if (null == _HuddleMicrophone[2])
            {
                _HuddleMicrophone[2] = new CHuddleMicrophone();
            }
            _HuddleMicrophone[2]?.SetDefaultValues(); //set the default values.
            _HuddleMicrophone[2].ObjectIndex = 2;
            if (null == _HuddleOutput[0])
            {
                _HuddleOutput[0] = new CHuddleOutput();
            }
            _HuddleOutput[0]?.SetDefaultValues(); //set the default values.
            _HuddleOutput[0].ObjectIndex = 0;
            if (null == _HuddleOutput[1])
            {
                _HuddleOutput[1] = new CHuddleOutput();
            }
            _HuddleOutput[1]?.SetDefaultValues(); //set the default values.
            _HuddleOutput[1].ObjectIndex = 1;
            HuddleLineInput.SetDefaultValues() ; //set the default values.
            if (null == _HuddleSpeakerOutput[0])
            {
                _HuddleSpeakerOutput[0] = new CHuddleSpeakerOutput();
            }
            _HuddleSpeakerOutput[0]?.SetDefaultValues(); //set the default values.
            _HuddleSpeakerOutput[0].ObjectIndex = 0;
            if (null == _HuddleSpeakerOutput[1])
            {
                _HuddleSpeakerOutput[1] = new CHuddleSpeakerOutput();
            }
            _HuddleSpeakerOutput[1]?.SetDefaultValues(); //set the default values.
            _HuddleSpeakerOutput[1].ObjectIndex = 1;
            if (null == _HuddleProcBlock[0])
            {
                _HuddleProcBlock[0] = new CHuddleProcBlock();
            }
            _HuddleProcBlock[0]?.SetDefaultValues(); //set the default values.
            _HuddleProcBlock[0].ObjectIndex = 0;
            if (null == _HuddleProcBlock[1])
            {
                _HuddleProcBlock[1] = new CHuddleProcBlock();
            }
            _HuddleProcBlock[1]?.SetDefaultValues(); //set the default values.
            _HuddleProcBlock[1].ObjectIndex = 1;
            _BMACTHDevicePropsCount = 0; //reset count
            // With the count reset to 0 the new array is empty, so the loop below runs zero times
            // and the BMACTH list is left empty. Assigning through the property also raises a
            // notification.
            this.BMACTHDeviceProps = new CBMACTHDeviceProps[_BMACTHDevicePropsCount];
            for (int i = 0; i < _BMACTHDeviceProps.Length; i++)
            {
                BMACTHDeviceProps[i] = new CBMACTHDeviceProps(); //initialize
                BMACTHDeviceProps[i]?.SetDefaultValues(); //set defaults 
                BMACTHDeviceProps[i].ObjectIndex = (UInt32) i; //set index
            }

            _BluetoothDevicePropsCount = 0; //reset count
            // The Bluetooth list is emptied the same way, and its loop also runs zero times.
            this.BluetoothDeviceProps = new CBluetoothDeviceProps[_BluetoothDevicePropsCount];
            for (int i = 0; i < _BluetoothDeviceProps.Length; i++)
            {
                BluetoothDeviceProps[i] = new CBluetoothDeviceProps(); //initialize
                BluetoothDeviceProps[i]?.SetDefaultValues(); //set defaults 
                BluetoothDeviceProps[i].ObjectIndex = (UInt32) i; //set index
            }
        }

        /// <summary>
        /// Set the values from another CBaseObject.
        /// </summary>
        /// <param name="obj">A CBaseObject which shall be of type CHuddleDeviceProps</param>
        /// <see cref="CBaseObject.SetValues(CBaseObject)"/>
        public override void SetValues(CBaseObject obj)
        {
            // Anything that is not a CHuddleDeviceProps, null included, leaves this object
            // unchanged.
            if (null == obj || !(obj is CHuddleDeviceProps))
            {
                return; //return without doing anything if null or wrong type
            }

            CHuddleDeviceProps huddledeviceprops = obj as CHuddleDeviceProps;

            base.SetValues(huddledeviceprops); //set the parent values.

            // Fixed children are updated in place through their own SetValues, so the objects held
            // in the arrays keep their identity. This relies on every fixed slot being filled in
            // both objects.
            AuxReceive[0].SetValues(huddledeviceprops.AuxReceive[0]);
            AuxReceive[1].SetValues(huddledeviceprops.AuxReceive[1]);
            AuxTransmit.SetValues(huddledeviceprops.AuxTransmit);
            HuddleMicrophone[0].SetValues(huddledeviceprops.HuddleMicrophone[0]);
            HuddleMicrophone[1].SetValues(huddledeviceprops.HuddleMicrophone[1]);
            HuddleMicrophone[2].SetValues(huddledeviceprops.HuddleMicrophone[2]);
            HuddleOutput[0].SetValues(huddledeviceprops.HuddleOutput[0]);
            HuddleOutput[1].SetValues(huddledeviceprops.HuddleOutput[1]);
            HuddleLineInput.SetValues(huddledeviceprops.HuddleLineInput);
            HuddleSpeakerOutput[0].SetValues(huddledeviceprops.HuddleSpeakerOutput[0]);
            HuddleSpeakerOutput[1].SetValues(huddledeviceprops.HuddleSpeakerOutput[1]);
            HuddleProcBlock[0].SetValues(huddledeviceprops.HuddleProcBlock[0]);
            HuddleProcBlock[1].SetValues(huddledeviceprops.HuddleProcBlock[1]);
            // The variable lists are rebuilt instead. A new array of the source's length is filled
            // with copies made by the item's copy constructor, and it is assigned through the
            // property so the count follows. A source with two BMACTH items leaves this object
            // with two new copies and a count of 2.
            this.BMACTHDeviceProps = new CBMACTHDeviceProps[huddledeviceprops.BMACTHDeviceProps.Length];
            for (int i = 0; i < this.BMACTHDeviceProps.Length; i++)
            {
                this.BMACTHDeviceProps[i] = new CBMACTHDeviceProps(huddledeviceprops.BMACTHDeviceProps[i]);
            }
            this.BluetoothDeviceProps = new CBluetoothDeviceProps[huddledeviceprops.BluetoothDeviceProps.Length];
            for (int i = 0; i < this.BluetoothDeviceProps.Length; i++)
            {
                this.BluetoothDeviceProps[i] = new CBluetoothDeviceProps(huddledeviceprops.BluetoothDeviceProps[i]);
            }
        }

        /// <summary>
        /// Check if this object is equal to another object.
        /// </summary>
        /// <param name="other">CHuddleDeviceProps shall be the type.</param>
        /// <returns>True if all values match.</returns>
        public override bool Equals(object other)
        {
            // The as cast yields null both for a null argument and for another type, so one check
            // covers both.
            CHuddleDeviceProps huddledeviceprops = other as CHuddleDeviceProps;

            if (null == huddledeviceprops)
                return false; //return without doing anything if null or wrong type

            // Base values are compared before any child, then each fixed child in field order. The
            // first mismatch returns false without looking further.
            if (!base.Equals(other))
                return false; //parent values didn't match

            if (false == AuxReceive[0].Equals(huddledeviceprops.AuxReceive[0]))
                return false;
            if (false == AuxReceive[1].Equals(huddledeviceprops.AuxReceive[1]))
                return false;
            if (false == AuxTransmit.Equals(huddledeviceprops.AuxTransmit))
                return false;
            if (false == HuddleMicrophone[0].Equals(huddledeviceprops.HuddleMicrophone[0]))
                return false;
            if (false == HuddleMicrophone[1].Equals(huddledeviceprops.HuddleMicrophone[1]))
                return false;
            if (false == HuddleMicrophone[2].Equals(huddledeviceprops.HuddleMicrophone[2]))
                return false;
            if (false == HuddleOutput[0].Equals(huddledeviceprops.HuddleOutput[0]))
                return false;
            if (false == HuddleOutput[1].Equals(huddledeviceprops.HuddleOutput[1]))
                return false;
            if (false == HuddleLineInput.Equals(huddledeviceprops.HuddleLineInput))
                return false;
            if (false == HuddleSpeakerOutput[0].Equals(huddledeviceprops.HuddleSpeakerOutput[0]))
                return false;
            if (false == HuddleSpeakerOutput[1].Equals(huddledeviceprops.HuddleSpeakerOutput[1]))
                return false;
            if (false == HuddleProcBlock[0].Equals(huddledeviceprops.HuddleProcBlock[0]))
                return false;
            if (false == HuddleProcBlock[1].Equals(huddledeviceprops.HuddleProcBlock[1]))
                return false;
              // The variable lists are compared with the helper methods, which require equal
              // lengths and then compare item by item. An empty list equals only another empty
              // list. The fields passed in hold the same arrays the properties return.
              if (false == BMACTHDevicePropsEquals(huddledeviceprops._BMACTHDeviceProps))
                return false;
              if (false == BluetoothDevicePropsEquals(huddledeviceprops._BluetoothDeviceProps))
                return false;


            return true;
        }

        /// <summary>
        /// Serves as a hash function for a particular type. GetHashCode() is suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>A hash code for the current Object.</returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <see cref="CBaseObject.IsValid"/>
        public override bool IsValid()
        {
            // Only the base class decides validity; the children are not checked here.
            return base.IsValid();
        }

        /// <summary>
        /// Set the location nodes, down from manager and to reset the current node.
        /// Will set both device properties and the controls' positions.
        /// </summary>
        /// <see cref="CBaseObject.SetLocationNodes(CIDNode[], Boolean)"/>
        /// <param name="nodes">The nodes up to this object from the manager.</param>
        /// <param name="addNode">
        /// True to add node to end of nodes.
        /// False if the node has already been added.
        /// </param>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null path stops the update, and neither this device nor its children change.
            if (nodes == null)
            {
                return;
            }

            if (addNode)
            {
                // This device's own node: ObjectID comes from ObjectIndex and Type from the
                // HuddleDeviceProps data type.
                CIDNode node = new CIDNode();

                node.ObjectID = ObjectIndex; //get from object
                node.Type = (UInt32) Constants.EDataType.HuddleDeviceProps;

                // Copies the given path and appends the new node. With nodes [M, R] the device ID
                // becomes [M, R, this], one node longer than the input.
                CIDNode[] managerIDs = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    managerIDs[i] = nodes[i];
                }

                managerIDs[managerIDs.Length - 1] = node;

                LocationID.IDNode = managerIDs;
            }

            // The base is called with addNode false because the node was appended above, or, when
            // addNode was false, is already present as the parameter requires.
            base.SetLocationNodes(LocationID.IDNode, false);
			
			// Each child receives this device's full path and, through the default addNode of
			// true, appends its own node below it. foreach dereferences every element, so each
			// slot of each array must be non-null here.
			foreach (CAuxReceive channel in _AuxReceive)
            {
                channel.SetLocationNodes(LocationID.IDNode);
            }
            AuxTransmit.SetLocationNodes(LocationID.IDNode);
            
            foreach (CHuddleMicrophone channel in _HuddleMicrophone)
            {
                channel.SetLocationNodes(LocationID.IDNode);
            }
            
            foreach (CHuddleOutput channel in _HuddleOutput)
            {
                channel.SetLocationNodes(LocationID.IDNode);
            }
            HuddleLineInput.SetLocationNodes(LocationID.IDNode);
            
            foreach (CHuddleSpeakerOutput channel in _HuddleSpeakerOutput)
            {
                channel.SetLocationNodes(LocationID.IDNode);
            }
            
            foreach (CHuddleProcBlock channel in _HuddleProcBlock)
            {
                channel.SetLocationNodes(LocationID.IDNode);
            }
            
            foreach (CBMACTHDeviceProps channel in _BMACTHDeviceProps)
            {
                channel.SetLocationNodes(LocationID.IDNode);
            }
            
            foreach (CBluetoothDeviceProps channel in _BluetoothDeviceProps)
            {
                channel.SetLocationNodes(LocationID.IDNode);
            }}

        /// <see cref="CBaseObject.GetObject(CLocationID)"/>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject foundObject = null;

            // A null ID finds nothing.
            if (null == locationid)
            {
                return foundObject;
            }

            // Prefix match: this device's path must be no longer than the request and equal to it
            // node by node. With device [A,B], request [A,B] returns this, [A,B,C] is passed to
            // GetObjectFromChild, and [A] or [A,X] returns null.
            CLocationID deviceid = LocationID;

            //Make sure location IDs match.
            if (deviceid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool isMatch = true;

                for (UInt16 i = 0; i < deviceid.IDNode.Length; i++)
                {
                    if (false == deviceid.IDNode[i].Equals(locationid.IDNode[i])) //match and no matches
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (isMatch) //things match, check for child or return this
                {
                    if (locationid.IDNode.Length > deviceid.IDNode.Length) //requesting something more than just this
                    {
                        //Ask my children to get the object and return it.
                        foundObject = GetObjectFromChild(locationid);
                    }
                    else //just us, return this device.
                    {
                        foundObject = this;

                    }
                }
            }

            return foundObject;
        }

        /// <see cref="CBaseObject.SetObject(CLocationID, CBaseObject)"/>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // No branch assigns result, so the method returns false for a null ID and for any
            // other ID alike, and stores nothing.
            Boolean result = false;

            if (null == locationid)
            {
                return false;
            }

            return result;
        }

        /// <see cref="CBaseObject.SetRoomObject(CLocationID, CBaseObject)"/>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            Boolean result = false;

            if (null == roomlocationid)
            {
                return false;
            }

            return result;
        }

        /// <see cref="CBaseObject.GetValue"/>
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object obj = null;
            // dynamic lets the call below reach GetValue on whatever child type GetObject returns;
            // the binding is resolved at run time.
            dynamic foundObject = GetObject(locationid);

            if (null != foundObject)
            {
                // When the ID resolves to this device, the base implementation reads one of the
                // device's own properties. Otherwise the lookup is forwarded, with the same
                // location and property IDs, to the child that owns them. An ID that matches
                // nothing yields null.
                if (foundObject is CHuddleDeviceProps)
                {
                    obj = base.GetValue(locationid, propertyid);
                }
                else
                {
                    obj = foundObject.GetValue(locationid, propertyid);
                }
            }

            return obj;

        }

        /// <see cref="CBaseObject.GetRoomValue"/>
        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            object obj = null;
            // GetRoomObject in this class searches only the children and never returns this device
            // itself, so the base branch runs only if a child search hands back a
            // CHuddleDeviceProps.
            dynamic foundObject = GetRoomObject(roomlocationid);

            if (null != foundObject)
            {
                if (foundObject is CHuddleDeviceProps)
                {
                    obj = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    obj = foundObject.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return obj;

        }

        /// <see cref="CBaseObject.GetStackValue(CLocationID , uint)"/>
        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            object obj = null;
            // Same pattern through GetStackObject, which also searches only the children.
            dynamic foundObject = GetStackObject(stacklocationid);

            if (null != foundObject)
            {
                if (foundObject is CHuddleDeviceProps)
                {
                    obj = base.GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    obj = foundObject.GetStackValue(stacklocationid, propertyid);
                }
            }

            return obj;
        }

        /// <see cref="CBaseObject.SetValue"/>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)

        {
            bool result = false;
            // Resolved exactly as in GetValue. The result is the bool from whichever SetValue
            // runs, and false when no object matches.
            dynamic foundObject = this.GetObject(locationid);

            if (null != foundObject)
            {
                if (foundObject is CHuddleDeviceProps)
                {
                    result = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    result = foundObject.SetValue(locationid, propertyid, value);
                }
            }
            return result;

        }
        
        /// <see cref="CBaseObject.SetRoomValue"/>
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, object value)

        {
            bool result = false;
            // Room counterpart of SetValue, resolved through the child-only GetRoomObject.
            dynamic foundObject = this.GetRoomObject(roomlocationid);

            if (null != foundObject)
            {
                if (foundObject is CHuddleDeviceProps)
                {
                    result = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    result = foundObject.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return result;

        }

        /// <see cref="CBaseObject.SetStackValue(CLocationID, uint, object)"/>
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, object value)
        {
            bool result = false;
            // Stack counterpart of SetValue, resolved through the child-only GetStackObject.
            dynamic foundObject = this.GetStackObject(stacklocationid);

            if (null != foundObject)
            {
                if (foundObject is CHuddleDeviceProps)
                {
                    result = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    result = foundObject.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return result;
        }
        /// <summary>
        /// Clones the object.
        /// </summary>
        /// <returns>A new copy of this object.</returns>
        public override CBaseObject Clone()
        {
            // Goes through the copy constructor, so the clone has its own fixed children and its
            // own copies of the list items.
            return new CHuddleDeviceProps(this);
        }

        /// <see cref="CBaseObject.GetRoomObject(CLocationID)"/>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            // Searches only the children, in the same order as GetObjectFromChild, without asking
            // the base class. The first non-null result ends the search, and each later if is
            // skipped.
            CBaseObject foundObject = null;

            if (null == foundObject)
            {
                // foreach dereferences every slot, so each fixed child must be non-null here.
                foreach (CAuxReceive channel in _AuxReceive)
                {
                    foundObject = channel.GetRoomObject(locationid);
                    if (null != foundObject)
                    {
                        break;
                    }
                }
            }
            
            if (null == foundObject)
            {
                foundObject = AuxTransmit.GetRoomObject(locationid);
            }
            
            if (null == foundObject)
            {
                foreach (CHuddleMicrophone channel in _HuddleMicrophone)
                {
                    foundObject = channel.GetRoomObject(locationid);
                    if (null != foundObject)
                    {
                        break;
                    }
                }
            }
            
            if (null == foundObject)
            {
                foreach (CHuddleOutput channel in _HuddleOutput)
                {
                    foundObject = channel.GetRoomObject(locationid);
                    if (null != foundObject)
                    {
                        break;
                    }
                }
            }
            
            if (null == foundObject)
            {
                foundObject = HuddleLineInput.GetRoomObject(locationid);
            }
            
            if (null == foundObject)
            {
                foreach (CHuddleSpeakerOutput channel in _HuddleSpeakerOutput)
                {
                    foundObject = channel.GetRoomObject(locationid);
                    if (null != foundObject)
                    {
                        break;
                    }
                }
            }
            
            if (null == foundObject)
            {
                foreach (CHuddleProcBlock channel in _HuddleProcBlock)
                {
                    foundObject = channel.GetRoomObject(locationid);
                    if (null != foundObject)
                    {
                        break;
                    }
                }
            }
            
            if (null == foundObject)
            {
                // The lists may be empty; an empty list contributes nothing and the search moves
                // on.
                foreach (CBMACTHDeviceProps channel in _BMACTHDeviceProps)
                {
                    foundObject = channel.GetRoomObject(locationid);
                    if (null != foundObject)
                    {
                        break;
                    }
                }
            }
            
            if (null == foundObject)
            {
                foreach (CBluetoothDeviceProps channel in _BluetoothDeviceProps)
                {
                    foundObject = channel.GetRoomObject(locationid);
                    if (null != foundObject)
                    {
                        break;
                    }
                }
            }
            return foundObject;
        }

        /// <see cref="CBaseObject.SetRoomObjectByParent(CLocationID, CBaseObject)"/>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            Boolean result = false;

            // A null object is rejected before any child is asked.
            if (obj == null) return false;

            if (false == result)
            {
                // Children are offered the object in field order, and the first one that returns
                // true takes it. Every later group is skipped because its guard sees result
                // already true.
                foreach (CAuxReceive channel in _AuxReceive)
                {
                    result = channel.SetRoomObjectByParent(parentlocationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }
            
            if (false == result)
            {
                result = AuxTransmit.SetRoomObjectByParent(parentlocationid, obj);
            }
            
            if (false == result)
            {
                foreach (CHuddleMicrophone channel in _HuddleMicrophone)
                {
                    result = channel.SetRoomObjectByParent(parentlocationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }
            
            if (false == result)
            {
                foreach (CHuddleOutput channel in _HuddleOutput)
                {
                    result = channel.SetRoomObjectByParent(parentlocationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }
            
            if (false == result)
            {
                result = HuddleLineInput.SetRoomObjectByParent(parentlocationid, obj);
            }
            
            if (false == result)
            {
                foreach (CHuddleSpeakerOutput channel in _HuddleSpeakerOutput)
                {
                    result = channel.SetRoomObjectByParent(parentlocationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }
            
            if (false == result)
            {
                foreach (CHuddleProcBlock channel in _HuddleProcBlock)
                {
                    result = channel.SetRoomObjectByParent(parentlocationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }
            
            if (false == result)
            {
                foreach (CBMACTHDeviceProps channel in _BMACTHDeviceProps)
                {
                    result = channel.SetRoomObjectByParent(parentlocationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }
            
            if (false == result)
            {
                foreach (CBluetoothDeviceProps channel in _BluetoothDeviceProps)
                {
                    result = channel.SetRoomObjectByParent(parentlocationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }
            return result;
        }

        /// <see cref="CBaseObject.RemoveRoomObject(CLocationID, CLocationID)"/>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            Boolean result = false;

            // The first AuxReceive slot that reports a removal ends this loop.
            foreach (CAuxReceive channel in _AuxReceive)
            {
                if (channel.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    result = true;
                    break;
                }
            }
            
            // Once a child reports a removal, result stays true and the later children are not
            // asked.
            result = result || AuxTransmit.RemoveRoomObject(parentlocationid, rmlocationid);
            
            // The break after result turns true means a success inside this group also stops the
            // remaining microphones.
            foreach (CHuddleMicrophone channel in _HuddleMicrophone)
            {
                result = result || channel.RemoveRoomObject(parentlocationid, rmlocationid);
                if (result)
                {
                    break;
                }
            }
            
            foreach (CHuddleOutput channel in _HuddleOutput)
            {
                result = result || channel.RemoveRoomObject(parentlocationid, rmlocationid);
                if (result)
                {
                    break;
                }
            }
            
            result = result || HuddleLineInput.RemoveRoomObject(parentlocationid, rmlocationid);
            
            foreach (CHuddleSpeakerOutput channel in _HuddleSpeakerOutput)
            {
                result = result || channel.RemoveRoomObject(parentlocationid, rmlocationid);
                if (result)
                {
                    break;
                }
            }
            
            foreach (CHuddleProcBlock channel in _HuddleProcBlock)
            {
                result = result || channel.RemoveRoomObject(parentlocationid, rmlocationid);
                if (result)
                {
                    break;
                }
            }
            
            foreach (CBMACTHDeviceProps channel in _BMACTHDeviceProps)
            {
                result = result || channel.RemoveRoomObject(parentlocationid, rmlocationid);
                if (result)
                {
                    break;
                }
            }
            
            foreach (CBluetoothDeviceProps channel in _BluetoothDeviceProps)
            {
                result = result || channel.RemoveRoomObject(parentlocationid, rmlocationid);
                if (result)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets the room location IDs of this device and all its children.
        /// </summary>
        /// <see cref="CBaseObject.SetRoomLocationNodes(CIDNode[], Boolean, Boolean)"/>
        /// <param name="nodes">The parent's nodes from the manager's down to the parent.</param>
        /// <param name="addNode">True to add device's node to the end of the given nodes.</param>
        /// <param name="addParentNode">True to add new node with the parent's ID and type.</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // A null path leaves every room location unchanged.
            if (null == nodes) return;
            
            CIDNode[] channelIDs = nodes;

            if(addNode)
            {
                // Appends this device's own last ID node to the room path. With nodes [R] and
                // LocationID [M, D], channelIDs becomes [R, D]. With addNode false the given path
                // is used as is.
                channelIDs = nodes.Append(LocationID.IDNode.Last()).ToArray<CIDNode>();
            }
            // The base gets the finished path with both add flags false, so it adds nothing more.
            base.SetRoomLocationNodes(channelIDs, false, false);
			
			// Array children are called with addParentNode true, while AuxTransmit and
			// HuddleLineInput get false. Null slots in the arrays are skipped, but those two
			// single children are called directly.
			foreach (CAuxReceive channel in _AuxReceive)
            {
                if (null != channel)
                {
                    channel.SetRoomLocationNodes(channelIDs, true, true);
                }
            }
            AuxTransmit.SetRoomLocationNodes(channelIDs, true, false);
            
            foreach (CHuddleMicrophone channel in _HuddleMicrophone)
            {
                if (null != channel)
                {
                    channel.SetRoomLocationNodes(channelIDs, true, true);
                }
            }
            
            foreach (CHuddleOutput channel in _HuddleOutput)
            {
                if (null != channel)
                {
                    channel.SetRoomLocationNodes(channelIDs, true, true);
                }
            }
            HuddleLineInput.SetRoomLocationNodes(channelIDs, true, false);
            
            foreach (CHuddleSpeakerOutput channel in _HuddleSpeakerOutput)
            {
                if (null != channel)
                {
                    channel.SetRoomLocationNodes(channelIDs, true, true);
                }
            }
            
            foreach (CHuddleProcBlock channel in _HuddleProcBlock)
            {
                if (null != channel)
                {
                    channel.SetRoomLocationNodes(channelIDs, true, true);
                }
            }
            
            foreach (CBMACTHDeviceProps channel in _BMACTHDeviceProps)
            {
                if (null != channel)
                {
                    channel.SetRoomLocationNodes(channelIDs, true, true);
                }
            }
            
            foreach (CBluetoothDeviceProps channel in _BluetoothDeviceProps)
            {
                if (null != channel)
                {
                    channel.SetRoomLocationNodes(channelIDs, true, true);
                }
            }}

		/// <summary>
        /// Sets the stack location IDs of this device and all its children.
        /// </summary>
        /// <see cref="CBaseObject.SetStackLocationNodes(CIDNode[], Boolean)"/>
        /// <param name="nodes">The parent's nodes from the manager's down to the parent.</param>
        /// <param name="addNode">True to add device's node to the end of the given nodes.</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Unlike the room version, this device adds no node and does not call the base. The
            // path and addNode flag go unchanged to each child, and the ?. operator skips null
            // slots.
            if (null == nodes) return;
			
			foreach (CAuxReceive channel in _AuxReceive)
            {
                channel?.SetStackLocationNodes(nodes, addNode);
            }
            // The single children are called without a null test, so they must exist here.
            AuxTransmit.SetStackLocationNodes(nodes, addNode);
            
            foreach (CHuddleMicrophone channel in _HuddleMicrophone)
            {
                channel?.SetStackLocationNodes(nodes, addNode);
            }
            
            foreach (CHuddleOutput channel in _HuddleOutput)
            {
                channel?.SetStackLocationNodes(nodes, addNode);
            }
            HuddleLineInput.SetStackLocationNodes(nodes, addNode);
            
            foreach (CHuddleSpeakerOutput channel in _HuddleSpeakerOutput)
            {
                channel?.SetStackLocationNodes(nodes, addNode);
            }
            
            foreach (CHuddleProcBlock channel in _HuddleProcBlock)
            {
                channel?.SetStackLocationNodes(nodes, addNode);
            }
            
            foreach (CBMACTHDeviceProps channel in _BMACTHDeviceProps)
            {
                channel?.SetStackLocationNodes(nodes, addNode);
            }
            
            foreach (CBluetoothDeviceProps channel in _BluetoothDeviceProps)
            {
                channel?.SetStackLocationNodes(nodes, addNode);
            }}

        /// <see cref="CBaseObject.GetStackObject(CLocationID)"/>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // Same child order and first-match rule as GetRoomObject, using each child's stack
            // lookup.
            CBaseObject foundObject = null;

            if (null == foundObject)
            {
                foreach (CAuxReceive channel in _AuxReceive)
                {
                    foundObject = channel.GetStackObject(locationid);
                    if (null != foundObject)
                    {
                        break;
                    }
                }
            }
            
            if (null == foundObject)
            {
                foundObject = AuxTransmit.GetStackObject(locationid);
            }
            
            if (null == foundObject)
            {
                foreach (CHuddleMicrophone channel in _HuddleMicrophone)
                {
                    foundObject = channel.GetStackObject(locationid);
                    if (null != foundObject)
                    {
                        break;
                    }
                }
            }
            
            if (null == foundObject)
            {
                foreach (CHuddleOutput channel in _HuddleOutput)
                {
                    foundObject = channel.GetStackObject(locationid);
                    if (null != foundObject)
                    {
                        break;
                    }
                }
            }
            
            if (null == foundObject)
            {
                foundObject = HuddleLineInput.GetStackObject(locationid);
            }
            
            if (null == foundObject)
            {
                foreach (CHuddleSpeakerOutput channel in _HuddleSpeakerOutput)
                {
                    foundObject = channel.GetStackObject(locationid);
                    if (null != foundObject)
                    {
                        break;
                    }
                }
            }
            
            if (null == foundObject)
            {
                foreach (CHuddleProcBlock channel in _HuddleProcBlock)
                {
                    foundObject = channel.GetStackObject(locationid);
                    if (null != foundObject)
                    {
                        break;
                    }
                }
            }
            
            if (null == foundObject)
            {
                foreach (CBMACTHDeviceProps channel in _BMACTHDeviceProps)
                {
                    foundObject = channel.GetStackObject(locationid);
                    if (null != foundObject)
                    {
                        break;
                    }
                }
            }
            
            if (null == foundObject)
            {
                foreach (CBluetoothDeviceProps channel in _BluetoothDeviceProps)
                {
                    foundObject = channel.GetStackObject(locationid);
                    if (null != foundObject)
                    {
                        break;
                    }
                }
            }
            return foundObject;
        }

        /// <see cref="CBaseObject.SetStackObject(CLocationID, CBaseObject)"/>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            // As in SetObject, result is never changed, so false comes back in every case.
            Boolean result = false;

            if (null == stacklocationid)
            {
                return false;
            }

            return result;
        }

        /// <see cref="CBaseObject.RemoveObjectAndChildren(CLocationID, Boolean)"/>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null ID removes nothing.
            if (null == locationid)
            {
                return;
            }

            // The base class handles its own state first; then each child group is checked in
            // field order.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            bool foundChild = false;

            for (int i = 0; i < AuxReceive.Length; i++)
            {
                // A child with an identical ID is removed. Its slot is nulled and refilled after
                // the loop.
                if (AuxReceive[i].LocationID.Equals(locationid))
                {
                    AuxReceive[i] = null;
                    foundChild = true;
                    continue;
                }

                bool isMatch = true;
                // Compares every node of the shorter path. Child [A,B,C] against request [A,B,X]
                // compares all three nodes and does not match.
                int minLength = Math.Min(AuxReceive[i].LocationID.IDNode.Length, locationid.IDNode.Length);

                for (UInt16 j = 0; j < minLength; j++)
                {
                    if (false == AuxReceive[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))//match and no matches
                    {
                        isMatch = false;
                        break;
                    }
                }

                // A prefix match removes the child only when exactMatch is false. With exactMatch
                // true, or when the paths differ, the request is passed down so the child can
                // remove something beneath it. Request [A,B] removes child [A,B,C]. Request
                // [A,B,C,D] also matches child [A,B,C], because only three nodes are compared.
                if (isMatch && !exactMatch) { AuxReceive[i] = null; foundChild = true; }
                else { AuxReceive[i].RemoveObjectAndChildren(locationid, exactMatch); }

            }

            if (foundChild)
            {
                // A freed slot gets a fresh default object with the slot's index, so the array
                // keeps its two slots and no slot is left null.
                for (int i = 0; i < _AuxReceive.Length; i++) if (_AuxReceive[i] == null) _AuxReceive[i] = new CAuxReceive { ObjectIndex = (uint)i }; OnPropertyChanged("AuxReceive");
            }

            // Single children are replaced only on an exact ID match, never by prefix. The
            // replacement goes through the property setter and so raises a notification. Any other
            // ID is passed down.
            if (AuxTransmit.LocationID.Equals(locationid))
            {
                AuxTransmit = new CAuxTransmit();
            }
            else
            {
                AuxTransmit.RemoveObjectAndChildren(locationid, exactMatch);
            }

            // The flag is reset per group so one group's removal does not trigger a refill of the
            // next.
            foundChild = false;

            for (int i = 0; i < HuddleMicrophone.Length; i++)
            {
                if (HuddleMicrophone[i].LocationID.Equals(locationid))
                {
                    HuddleMicrophone[i] = null;
                    foundChild = true;
                    continue;
                }

                bool isMatch = true;
                int minLength = Math.Min(HuddleMicrophone[i].LocationID.IDNode.Length, locationid.IDNode.Length);

                for (UInt16 j = 0; j < minLength; j++)
                {
                    if (false == HuddleMicrophone[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))//match and no matches
                    {
                        isMatch = false;
                        break;
                    }
                }

                // Same rule as for AuxReceive: a prefix match without exactMatch nulls the slot,
                // anything else is passed down.
                if (isMatch && !exactMatch) { HuddleMicrophone[i] = null; foundChild = true; }
                else { HuddleMicrophone[i].RemoveObjectAndChildren(locationid, exactMatch); }

            }

            if (foundChild)
            {
                // Refilled the same way; the length stays at three.
                for (int i = 0; i < _HuddleMicrophone.Length; i++) if (_HuddleMicrophone[i] == null) _HuddleMicrophone[i] = new CHuddleMicrophone { ObjectIndex = (uint)i }; OnPropertyChanged("HuddleMicrophone");
            }

            foundChild = false;

            for (int i = 0; i < HuddleOutput.Length; i++)
            {
                if (HuddleOutput[i].LocationID.Equals(locationid))
                {
                    HuddleOutput[i] = null;
                    foundChild = true;
                    continue;
                }

                bool isMatch = true;
                int minLength = Math.Min(HuddleOutput[i].LocationID.IDNode.Length, locationid.IDNode.Length);

                for (UInt16 j = 0; j < minLength; j++)
                {
                    if (false == HuddleOutput[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))//match and no matches
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (isMatch && !exactMatch) { HuddleOutput[i] = null; foundChild = true; }
                else { HuddleOutput[i].RemoveObjectAndChildren(locationid, exactMatch); }

            }

            if (foundChild)
            {
                // OnPropertyChanged sits outside the for loop's one-statement body, so each
                // refilled group raises a single notification however many slots were freed.
                for (int i = 0; i < _HuddleOutput.Length; i++) if (_HuddleOutput[i] == null) _HuddleOutput[i] = new CHuddleOutput { ObjectIndex = (uint)i }; OnPropertyChanged("HuddleOutput");
            }

            if (HuddleLineInput.LocationID.Equals(locationid))
            {
                HuddleLineInput = new CHuddleLineInput();
            }
            else
            {
                HuddleLineInput.RemoveObjectAndChildren(locationid, exactMatch);
            }

            foundChild = false;

            for (int i = 0; i < HuddleSpeakerOutput.Length; i++)
            {
                if (HuddleSpeakerOutput[i].LocationID.Equals(locationid))
                {
                    HuddleSpeakerOutput[i] = null;
                    foundChild = true;
                    continue;
                }

                bool isMatch = true;
                int minLength = Math.Min(HuddleSpeakerOutput[i].LocationID.IDNode.Length, locationid.IDNode.Length);

                for (UInt16 j = 0; j < minLength; j++)
                {
                    if (false == HuddleSpeakerOutput[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))//match and no matches
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (isMatch && !exactMatch) { HuddleSpeakerOutput[i] = null; foundChild = true; }
                else { HuddleSpeakerOutput[i].RemoveObjectAndChildren(locationid, exactMatch); }

            }

            if (foundChild)
            {
                // Speaker outputs are refilled the same way and keep their two slots.
                for (int i = 0; i < _HuddleSpeakerOutput.Length; i++) if (_HuddleSpeakerOutput[i] == null) _HuddleSpeakerOutput[i] = new CHuddleSpeakerOutput { ObjectIndex = (uint)i }; OnPropertyChanged("HuddleSpeakerOutput");
            }

            foundChild = false;

            for (int i = 0; i < HuddleProcBlock.Length; i++)
            {
                if (HuddleProcBlock[i].LocationID.Equals(locationid))
                {
                    HuddleProcBlock[i] = null;
                    foundChild = true;
                    continue;
                }

                bool isMatch = true;
                int minLength = Math.Min(HuddleProcBlock[i].LocationID.IDNode.Length, locationid.IDNode.Length);

                for (UInt16 j = 0; j < minLength; j++)
                {
                    if (false == HuddleProcBlock[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))//match and no matches
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (isMatch && !exactMatch) { HuddleProcBlock[i] = null; foundChild = true; }
                else { HuddleProcBlock[i].RemoveObjectAndChildren(locationid, exactMatch); }

            }

            if (foundChild)
            {
                // Processing blocks are refilled the same way and keep their two slots.
                for (int i = 0; i < _HuddleProcBlock.Length; i++) if (_HuddleProcBlock[i] == null) _HuddleProcBlock[i] = new CHuddleProcBlock { ObjectIndex = (uint)i }; OnPropertyChanged("HuddleProcBlock");
            }

            foundChild = false;

            for (int i = 0; i < BMACTHDeviceProps.Length; i++)
            {
                if (BMACTHDeviceProps[i].LocationID.Equals(locationid))
                {
                    BMACTHDeviceProps[i] = null;
                    foundChild = true;
                    continue;
                }

                bool isMatch = true;
                int minLength = Math.Min(BMACTHDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);

                for (UInt16 j = 0; j < minLength; j++)
                {
                    if (false == BMACTHDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))//match and no matches
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (isMatch && !exactMatch) { BMACTHDeviceProps[i] = null; foundChild = true; }
                else { BMACTHDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch); }

            }

            if (foundChild)
            {
                // Removed items are dropped rather than refilled, so the list shrinks and the
                // setter updates the count. From [a, b, c] with b removed the array becomes [a, c]
                // with a count of 2, and c keeps the ObjectIndex it had.
                BMACTHDeviceProps = BMACTHDeviceProps.Where(x => x != null).ToArray();
            }

            foundChild = false;

            for (int i = 0; i < BluetoothDeviceProps.Length; i++)
            {
                if (BluetoothDeviceProps[i].LocationID.Equals(locationid))
                {
                    BluetoothDeviceProps[i] = null;
                    foundChild = true;
                    continue;
                }

                bool isMatch = true;
                int minLength = Math.Min(BluetoothDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);

                for (UInt16 j = 0; j < minLength; j++)
                {
                    if (false == BluetoothDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))//match and no matches
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (isMatch && !exactMatch) { BluetoothDeviceProps[i] = null; foundChild = true; }
                else { BluetoothDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch); }

            }

            if (foundChild)
            {
                // Bluetooth items are dropped and the list shrinks in the same way.
                BluetoothDeviceProps = BluetoothDeviceProps.Where(x => x != null).ToArray();
            }

            
        }

        /// <summary>
        /// Set the specified object by name to the provided value.
        /// 
        /// Using the object-oriented property names allows for reflection-based getters and setters.
        /// 
        /// The names of individual properties within objects that are within arrays will be...
        /// MyObjectArrayPropertyName_0
        /// MyObjectArrayPropertyName_1
        /// etc.
        /// 
        /// These getters and setters are used by various controls like TreeConfigView.
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="obj">The new value for the property.</param>
        /// <see cref="CBaseObject.SetObjectProperty(String, Object)"/>
        public override bool SetObjectProperty(string name, object obj)
        {
            // result stays true for every name handled here; only unknown names take the base
            // class's answer.
            bool result = true;

            switch (name)
            {
                // Each cast throws InvalidCastException when obj has another type. A null obj
                // passes the cast; the array setters then ignore it, while AuxTransmit and
                // HuddleLineInput store it.
                case "AuxReceive": this.AuxReceive = (CAuxReceive[]) obj; break;
                case "AuxTransmit": this.AuxTransmit = (CAuxTransmit) obj; break;
                case "HuddleMicrophone": this.HuddleMicrophone = (CHuddleMicrophone[]) obj; break;
                case "HuddleOutput": this.HuddleOutput = (CHuddleOutput[]) obj; break;
                case "HuddleLineInput": this.HuddleLineInput = (CHuddleLineInput) obj; break;
                case "HuddleSpeakerOutput": this.HuddleSpeakerOutput = (CHuddleSpeakerOutput[]) obj; break;
                case "HuddleProcBlock": this.HuddleProcBlock = (CHuddleProcBlock[]) obj; break;
                case "BMACTHDeviceProps": this.BMACTHDeviceProps = (CBMACTHDeviceProps[]) obj; break;
                case "BluetoothDeviceProps": this.BluetoothDeviceProps = (CBluetoothDeviceProps[]) obj; break;
                default: result = base.SetObjectProperty(name, obj); break;
            }

            return result;
        }

        /// <summary>
        /// Get the object by a specific name.
        /// </summary>
        /// <param name="name">The name of the object/property.</param>
        /// <see cref="CBaseObject.GetObjectProperty(string)"/>
        public override object GetObjectProperty(string name)
        {
            // Returns the stored references, so arrays come back live and edits to their elements
            // change this object. Unknown names fall through to the base class.
            switch (name)
            {
                case "AuxReceive": return this.AuxReceive;
                case "AuxTransmit": return this.AuxTransmit;
                case "HuddleMicrophone": return this.HuddleMicrophone;
                case "HuddleOutput": return this.HuddleOutput;
                case "HuddleLineInput": return this.HuddleLineInput;
                case "HuddleSpeakerOutput": return this.HuddleSpeakerOutput;
                case "HuddleProcBlock": return this.HuddleProcBlock;
                case "BMACTHDeviceProps": return this.BMACTHDeviceProps;
                case "BluetoothDeviceProps": return this.BluetoothDeviceProps;
                default: return base.GetObjectProperty(name);
            }
        }

        /// <see cref="CBaseDeviceProps.ToXml(XElement, String, UInt32)"/>
        public override bool ToXml(ref XElement rootNode, String name = "", uint index = 0)
        {
            // Without a parent node there is nothing to attach to, so false is returned and
            // nothing is built.
            if (null == rootNode)
            {
                return false;
            }

            bool result;

            try
            {
                // An empty name gives the element name HuddleDeviceProps; a name such as Room
                // gives Room_HuddleDeviceProps.
                XElement elem = new XElement(String.IsNullOrEmpty(name) ? "HuddleDeviceProps" : name + "_HuddleDeviceProps");

                // FromXml reads an attribute of the same name as an array index.
                elem.SetAttributeValue("XmlArrayIndex", index);

                // The base class writes into elem, not rootNode. If it fails, elem is abandoned
                // and rootNode is left untouched, as it is for every early return below, because
                // elem is added only at the end.
                result = base.ToXml(ref elem); //do the parent to get the base class XML
                if (!result)
                {
                    return result; //parent did not do write correctly.
                }

                // Attributes that FromXml could not place are written back, so a read followed by
                // a write keeps them.
                foreach (XAttribute attribute in this._UnknownAttributes)
                {
                    elem.SetAttributeValue(attribute.Name, attribute.Value);
                }

                // Each fixed child is written under elem with its property name and slot index.
                // The first child that fails stops the whole write.
                if (null != AuxReceive[0])
                {
                    result = AuxReceive[0].ToXml(ref elem, "AuxReceive", 0); //craete the XML node and add it to existing node 
                    if (!result)
                    {
                        return result; //child did not write correctly.
                    }
                }
                
                
                if (null != AuxReceive[1])
                {
                    result = AuxReceive[1].ToXml(ref elem, "AuxReceive", 1); //craete the XML node and add it to existing node 
                    if (!result)
                    {
                        return result; //child did not write correctly.
                    }
                }
                
                
                if (null != AuxTransmit)
                {
                    result = AuxTransmit.ToXml(ref elem, "AuxTransmit", 0); //craete the XML node and add it to existing node 
                    if (!result)
                    {
                        return result; //child did not write correctly.
                    }
                }
                
                
                if (null != HuddleMicrophone[0])
                {
                    result = HuddleMicrophone[0].ToXml(ref elem, "HuddleMicrophone", 0); //craete the XML node and add it to existing node 
                    if (!result)
                    {
                        return result; //child did not write correctly.
                    }
                }
                
                
                if (null != HuddleMicrophone[1])
                {
                    result = HuddleMicrophone[1].ToXml(ref elem, "HuddleMicrophone", 1); //craete the XML node and add it to existing node 
                    if (!result)
                    {
                        return result; //child did not write correctly.
                    }
                }
                
                
                if (null != HuddleMicrophone[2])
                {
                    result = HuddleMicrophone[2].ToXml(ref elem, "HuddleMicrophone", 2); //craete the XML node and add it to existing node 
                    if (!result)
                    {
                        return result; //child did not write correctly.
                    }
                }
                
                
                if (null != HuddleOutput[0])
                {
                    result = HuddleOutput[0].ToXml(ref elem, "HuddleOutput", 0); //craete the XML node and add it to existing node 
                    if (!result)
                    {
                        return result; //child did not write correctly.
                    }
                }
                
                
                if (null != HuddleOutput[1])
                {
                    result = HuddleOutput[1].ToXml(ref elem, "HuddleOutput", 1); //craete the XML node and add it to existing node 
                    if (!result)
                    {
                        return result; //child did not write correctly.
                    }
                }
                
                
                if (null != HuddleLineInput)
                {
                    result = HuddleLineInput.ToXml(ref elem, "HuddleLineInput", 0); //craete the XML node and add it to existing node 
                    if (!result)
                    {
                        return result; //child did not write correctly.
                    }
                }
                
                
                if (null != HuddleSpeakerOutput[0])
                {
                    result = HuddleSpeakerOutput[0].ToXml(ref elem, "HuddleSpeakerOutput", 0); //craete the XML node and add it to existing node 
                    if (!result)
                    {
                        return result; //child did not write correctly.
                    }
                }
                
                
                if (null != HuddleSpeakerOutput[1])
                {
                    result = HuddleSpeakerOutput[1].ToXml(ref elem, "HuddleSpeakerOutput", 1); //craete the XML node and add it to existing node 
                    if (!result)
                    {
                        return result; //child did not write correctly.
                    }
                }
                
                
                if (null != HuddleProcBlock[0])
                {
                    result = HuddleProcBlock[0].ToXml(ref elem, "HuddleProcBlock", 0); //craete the XML node and add it to existing node 
                    if (!result)
                    {
                        return result; //child did not write correctly.
                    }
                }
                
                
                if (null != HuddleProcBlock[1])
                {
                    result = HuddleProcBlock[1].ToXml(ref elem, "HuddleProcBlock", 1); //craete the XML node and add it to existing node 
                    if (!result)
                    {
                        return result; //child did not write correctly.
                    }
                }
                
                
                // The count attribute is written even when it is 0, but the BMACTHDeviceProps
                // wrapper element only when there is at least one item. Each item goes inside the
                // wrapper with its index i.
                elem.SetAttributeValue("_BMACTHDevicePropsCount", _BMACTHDevicePropsCount);
                if (_BMACTHDevicePropsCount > 0)
                {
                    XElement xelem = new XElement("BMACTHDeviceProps");
                    // The loop runs up to the count field, which the property setter keeps equal
                    // to the array length.
                    for (UInt32 i = 0; i < _BMACTHDevicePropsCount; i++)
                    {
                        if (null != BMACTHDeviceProps[i])
                        {
                            result = BMACTHDeviceProps[i].ToXml(ref xelem, "BMACTHDeviceProps", i); //create the XML node and add it to existing node 
                            if (false == result)
                            {
                                return result; //child did not write correctly.
                            }
                        }
                    }
                    elem.Add(xelem);
                }

                // Bluetooth items follow the same layout: count attribute first, wrapper only when
                // the count is above 0.
                elem.SetAttributeValue("_BluetoothDevicePropsCount", _BluetoothDevicePropsCount);
                if (_BluetoothDevicePropsCount > 0)
                {
                    XElement xelem = new XElement("BluetoothDeviceProps");
                    for (UInt32 i = 0; i < _BluetoothDevicePropsCount; i++)
                    {
                        if (null != BluetoothDeviceProps[i])
                        {
                            result = BluetoothDeviceProps[i].ToXml(ref xelem, "BluetoothDeviceProps", i); //create the XML node and add it to existing node 
                            if (false == result)
                            {
                                return result; //child did not write correctly.
                            }
                        }
                    }
                    elem.Add(xelem);
                }

                // Unknown child elements are appended directly under elem after all known
                // children. This includes unrecognised items that FromXml found inside the BMACTH
                // or Bluetooth wrappers.
                foreach (XElement node in _UnknownNodes)
                {
                    elem.Add(node);
                }

                // elem joins rootNode only after everything above has succeeded.
                rootNode.Add(elem);
            }
            catch (ArgumentException)
            {
                // An ArgumentException raised in the try block is reported as false instead of
                // propagating.
                return false;
            }

            return result;
        }

        /// <see cref="CBaseDeviceProps.FromXml(XElement, String, Boolean, Boolean)"/>
        public override bool FromXml(XElement rootNode, String name = "", Boolean isCopy = false, Boolean sendNotifications = true)
        {
            // Called before the null check, so it runs on every call.
            Constants.InitPropertyTypeMapping();

            // Without a node nothing is read and the object is unchanged.
            if (null == rootNode)
            {
                return false; //missing root node.
            }

            bool result = true; //assume true...
            // Shared index for the fixed arrays and list items. Each element that needs it reads
            // its own XmlArrayIndex first, so a value from an earlier element is never reused.
            UInt32 i = 0; //index into arrays

            // Unknown attributes and nodes from an earlier read are dropped so they are not
            // written out twice.
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();

            // All attributes are read before any child element, so the item counts are known by
            // the time the list wrappers are reached.
            foreach (XAttribute attribute in rootNode.Attributes())
            {
            switch (attribute.Name.LocalName)
            {
                // A count attribute sets the count and, when the length differs, replaces the list
                // through the setter with an array of that many null slots. Parsing uses the en-US
                // culture. A non-numeric value makes Convert.ToUInt32 throw FormatException, which
                // is not caught here.
                case "_BMACTHDevicePropsCount": if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value)) { _BMACTHDevicePropsCount = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US")); if (BMACTHDeviceProps.Length != _BMACTHDevicePropsCount) { BMACTHDeviceProps = new CBMACTHDeviceProps[_BMACTHDevicePropsCount]; } } break;
                case "_BluetoothDevicePropsCount": if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value)) { _BluetoothDevicePropsCount = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US")); if (BluetoothDeviceProps.Length != _BluetoothDevicePropsCount) { BluetoothDeviceProps = new CBluetoothDeviceProps[_BluetoothDevicePropsCount]; } } break;
                // The device's own index is read into i but is not stored on this object.
                case "XmlArrayIndex": if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value)) { i = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US")); } break;
                // Any other attribute is kept for ToXml.
                default: this._UnknownAttributes.Add(attribute); break;
            }
            }

            // Only child elements are read; text and comment nodes are skipped.
            foreach (XElement xelem in rootNode.Elements())
            {
            switch (xelem.Name.LocalName)
            {
                case "BaseDeviceProps":
                // Both the plain and the doubled element name are accepted for every child. The
                // base content is read with the base defaults, without isCopy or
                // sendNotifications.
                case "BaseDeviceProps_BaseDeviceProps": result = base.FromXml(xelem); if (!result) { return result; } break; //failed, no need to go on.
                case "AuxReceive":
                // Fixed-array children are located by their XmlArrayIndex attribute. An index of 2
                // or more for AuxReceive returns false at once, and children already read stay
                // changed. First() throws InvalidOperationException when the attribute is absent.
                case "AuxReceive_AuxReceive": i = Convert.ToUInt32(xelem.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US")); if (i >= AuxReceive.Length) { return false; } result = AuxReceive[i].FromXml(xelem, "", isCopy, sendNotifications); if (!result) { return result; } break; //failed, no need to go on.
                case "AuxTransmit":
                // Single children are read into the existing objects, which must be non-null.
                case "AuxTransmit_AuxTransmit": result = AuxTransmit.FromXml(xelem, "", isCopy, sendNotifications); if (!result) { return result; } break; //failed, no need to go on.
                case "HuddleMicrophone":
                // Microphones accept indices 0 to 2; anything higher fails the read.
                case "HuddleMicrophone_HuddleMicrophone": i = Convert.ToUInt32(xelem.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US")); if (i >= HuddleMicrophone.Length) { return false; } result = HuddleMicrophone[i].FromXml(xelem, "", isCopy, sendNotifications); if (!result) { return result; } break; //failed, no need to go on.
                case "HuddleOutput":
                case "HuddleOutput_HuddleOutput": i = Convert.ToUInt32(xelem.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US")); if (i >= HuddleOutput.Length) { return false; } result = HuddleOutput[i].FromXml(xelem, "", isCopy, sendNotifications); if (!result) { return result; } break; //failed, no need to go on.
                case "HuddleLineInput":
                case "HuddleLineInput_HuddleLineInput": result = HuddleLineInput.FromXml(xelem, "", isCopy, sendNotifications); if (!result) { return result; } break; //failed, no need to go on.
                case "HuddleSpeakerOutput":
                case "HuddleSpeakerOutput_HuddleSpeakerOutput": i = Convert.ToUInt32(xelem.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US")); if (i >= HuddleSpeakerOutput.Length) { return false; } result = HuddleSpeakerOutput[i].FromXml(xelem, "", isCopy, sendNotifications); if (!result) { return result; } break; //failed, no need to go on.
                case "HuddleProcBlock":
                case "HuddleProcBlock_HuddleProcBlock": i = Convert.ToUInt32(xelem.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US")); if (i >= HuddleProcBlock.Length) { return false; } result = HuddleProcBlock[i].FromXml(xelem, "", isCopy, sendNotifications); if (!result) { return result; } break; //failed, no need to go on.
                case "BMACTHDeviceProps":
                case "BMACTHDeviceProps_BMACTHDeviceProps":
                    // More expected items than child elements fails the read: a count of 3 with
                    // two children returns false. Fewer expected items is allowed, but an item
                    // whose index reaches the count fails the check below.
                    if (_BMACTHDevicePropsCount > xelem.Elements().Count())
                    {
                        return false; //count does not match the stored items.
                    }
                    // Resizes only when the count attribute did not already do so. With no count
                    // attribute the count keeps its previous value. An object fresh from the
                    // constructor has 0, so any item then fails the index check.
                    if (BMACTHDeviceProps.Length != _BMACTHDevicePropsCount)
                    {
                        BMACTHDeviceProps = new CBMACTHDeviceProps[_BMACTHDevicePropsCount];
                    }
                    foreach (XElement xelem1 in xelem.Elements())
                    {
                        switch (xelem1.Name.LocalName)
                        {
                            case "BMACTHDeviceProps":
                            case "BMACTHDeviceProps_BMACTHDeviceProps":
                                i = Convert.ToUInt32(xelem1.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                if (i >= BMACTHDeviceProps.Length)
                                {
                                    return false; //index outside the array.
                                }
                                // A slot left null by the resize gets a new item before it is
                                // read. Slots whose index never appears stay null.
                                if (BMACTHDeviceProps[i] == null)
                                {
                                    BMACTHDeviceProps[i] = new CBMACTHDeviceProps();
                                }
                                result = BMACTHDeviceProps[i].FromXml(xelem1, "", isCopy, sendNotifications);
                                if (!result)
                                {
                                    return result; //failed, no need to go on.
                                }

                                break;
                            default: ;
                                // Elements inside the wrapper with another name go into this
                                // device's unknown nodes, so ToXml writes them directly under the
                                // device element, not inside the wrapper.
                                this._UnknownNodes.Add(xelem1);
                                break;
                        }
                    }

                    break;
                case "BluetoothDeviceProps":
                case "BluetoothDeviceProps_BluetoothDeviceProps":
                    // Same count check and item handling as for the BMACTH list.
                    if (_BluetoothDevicePropsCount > xelem.Elements().Count())
                    {
                        return false; //count does not match the stored items.
                    }
                    if (BluetoothDeviceProps.Length != _BluetoothDevicePropsCount)
                    {
                        BluetoothDeviceProps = new CBluetoothDeviceProps[_BluetoothDevicePropsCount];
                    }
                    foreach (XElement xelem1 in xelem.Elements())
                    {
                        switch (xelem1.Name.LocalName)
                        {
                            case "BluetoothDeviceProps":
                            case "BluetoothDeviceProps_BluetoothDeviceProps":
                                i = Convert.ToUInt32(xelem1.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                if (i >= BluetoothDeviceProps.Length)
                                {
                                    return false; //index outside the array.
                                }
                                if (BluetoothDeviceProps[i] == null)
                                {
                                    BluetoothDeviceProps[i] = new CBluetoothDeviceProps();
                                }
                                result = BluetoothDeviceProps[i].FromXml(xelem1, "", isCopy, sendNotifications);
                                if (!result)
                                {
                                    return result; //failed, no need to go on.
                                }

                                break;
                            default: ;
                                this._UnknownNodes.Add(xelem1);
                                break;
                        }
                    }

                    break;
                default:
                    // Unrecognised child elements are kept and written back by ToXml.
                    this._UnknownNodes.Add(xelem);
                    break;
            }
            }

            // When the caller suppressed notifications, _SendNotification is set back to true and
            // one change named CHuddleDeviceProps is raised for the whole read.
            if (!sendNotifications)
            {
                this._SendNotification = true;
                this.OnPropertyChanged("CHuddleDeviceProps");
            }

            // Every failure returns early, so reaching this point means the read succeeded.
            return result;
        }


        /// <summary>
        /// Set BMACTHDeviceProps array to the right size with new objects.
        /// </summary>
        private void SetBMACTHDevicePropsArray()
        {
            // Writes the field directly, so neither the count nor a notification changes. The
            // array is sized from the current count, and every slot gets a new default item.
            this._BMACTHDeviceProps = new CBMACTHDeviceProps[_BMACTHDevicePropsCount];
            for (int i = 0; i < _BMACTHDevicePropsCount; i++)
            {
                this._BMACTHDeviceProps[i] = new CBMACTHDeviceProps();
            }
        }

		/// <summary>
        /// Set BluetoothDeviceProps array to the right size with new objects.
        /// </summary>
        private void SetBluetoothDevicePropsArray()
        {
            // Bluetooth counterpart, with the same rules: direct field write, size from the count,
            // a new item in every slot.
            this._BluetoothDeviceProps = new CBluetoothDeviceProps[_BluetoothDevicePropsCount];
            for (int i = 0; i < _BluetoothDevicePropsCount; i++)
            {
                this._BluetoothDeviceProps[i] = new CBluetoothDeviceProps();
            }
        }
    }
} // END namespace WeldeNor
