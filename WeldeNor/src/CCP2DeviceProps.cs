/*
 * Keeps the editable configuration of one device as a node in a tree of objects, on top of the
 * state handled by CBaseDeviceProps. The node holds eight processing blocks, eight faders and four
 * GPIO pins in fixed slots, seven variable-length groups of attached device props, and one camera
 * props object. SetLocationNodes gives this node and every child a location path, and the lookup
 * and value methods route a request through those paths to the first child that answers, searching
 * the fixed slots, then the variable groups, then the camera. Each variable group is an array
 * paired with a count field, which the setters keep equal to the array length and which ToXml
 * writes as an attribute. FromXml reads all attributes before any child element, so each group is
 * sized before it is filled, and it keeps whatever it does not recognise so that ToXml can write
 * it back. SetValues, the copy constructor and Clone give the copy its own child instances rather
 * than the source's.
 */
using WeldeNor;
using System.Xml.Linq;
using System;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Most methods below call straight into every fixed slot, every variable-group entry and the
    /// camera without null checks, so each of them is expected to hold an instance.
    /// SetDefaultValues, RemoveObjectAndChildren, the array-sizing helpers and FromXml create an
    /// instance wherever a slot would otherwise stay empty. Keep that rule when adding a new way to
    /// change a slot.
    /// </summary>
    public class CCP2DeviceProps : CBaseDeviceProps, INotifyPropertyChanged, IDeviceNameProps, IBaseDeviceProps, IGeneralDeviceProps, IHaveSerialPort, ISupportCamera
    {

        #region Constructor Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="CCP2DeviceProps"/> class.
        /// </summary>
        public CCP2DeviceProps() : base()
        {
            // The field initializers allocate the three fixed arrays before the base constructor
            // runs, but every slot holds null until these lines fill it. The slot numbers here
            // must stay within the length of eight given by the initializer.
            _ProcBlocks[0] = new CProcBlock();
            _ProcBlocks[1] = new CProcBlock();
            _ProcBlocks[2] = new CProcBlock();
            _ProcBlocks[3] = new CProcBlock();
            _ProcBlocks[4] = new CProcBlock();
            _ProcBlocks[5] = new CProcBlock();
            _ProcBlocks[6] = new CProcBlock();
            _ProcBlocks[7] = new CProcBlock();

            // Eight fader slots, filled the same way and matching the fader array's initializer
            // length of eight.
            _Faders[0] = new CFader();
            _Faders[1] = new CFader();
            _Faders[2] = new CFader();
            _Faders[3] = new CFader();
            _Faders[4] = new CFader();
            _Faders[5] = new CFader();
            _Faders[6] = new CFader();
            _Faders[7] = new CFader();

            // Four pin slots, matching the length of four given by the _GPIOPin initializer.
            // Writing index 4 would throw IndexOutOfRangeException.
            _GPIOPin[0] = new CGPIOPin();
            _GPIOPin[1] = new CGPIOPin();
            _GPIOPin[2] = new CGPIOPin();
            _GPIOPin[3] = new CGPIOPin();

            // Each group starts empty. The count is zeroed, and then the property setter receives
            // a zero-length array sized from that count. The setter sets the count again from the
            // array's length and raises a change notification.
            _BMA2DevicePropsCount = 0;
            BMA2DeviceProps = new CBMA2DeviceProps[_BMA2DevicePropsCount];
            _D20DevicePropsCount = 0;
            D20DeviceProps = new CD20DeviceProps[_D20DevicePropsCount];
            _GPIOExpanderDevicePropsCount = 0;
            GPIOExpanderDeviceProps = new CGPIOExpanderDeviceProps[_GPIOExpanderDevicePropsCount];
            _USBExpanderDevicePropsCount = 0;
            USBExpanderDeviceProps = new CUSBExpanderDeviceProps[_USBExpanderDevicePropsCount];
            _BluetoothDevicePropsCount = 0;
            BluetoothDeviceProps = new CBluetoothDeviceProps[_BluetoothDevicePropsCount];
            _BMACTDevicePropsCount = 0;
            BMACTDeviceProps = new CBMACTDeviceProps[_BMACTDevicePropsCount];
            _BMA360DevicePropsCount = 0;
            BMA360DeviceProps = new CBMA360DeviceProps[_BMA360DevicePropsCount];
            // SetDefaultValues resets the base state and every child. It keeps the instances
            // created above and stamps each fixed slot with its slot number, and it also resets
            // the camera created by its field initializer.
            SetDefaultValues();
            // ExtInitializer runs last, after all defaults are in place. Its body in this class is
            // empty.
            ExtInitializer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CCP2DeviceProps"/> class.
        /// </summary>
        /// <param name="cp2deviceprops">The cp2deviceprops.</param>
        public CCP2DeviceProps(CCP2DeviceProps cp2deviceprops) : this()
        {
            // this() first builds a default object with its own children, and SetValues then
            // overwrites their values from the source, so the copy holds its own instances rather
            // than the source's. As a result ExtInitializer runs twice: once inside this() and
            // once on the next line.
            SetValues(cp2deviceprops);
            ExtInitializer();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CCP2DeviceProps"/> class.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="name">The name.</param>
        public CCP2DeviceProps(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the type of the data.
        /// </summary>
        /// <value>The type of the data.</value>
        override public Constants.EDataType DataType { get { return Constants.EDataType.CP2DeviceProps; } }



        /// <summary>
        /// Gets the proc blocks.
        /// </summary>
        /// <value>The proc blocks.</value>
        public CProcBlock[] ProcBlocks
        {
            // Returns the live array, not a copy. A caller that writes a slot through it changes
            // this object without any change notification.
            get { return _ProcBlocks; }

            set
            {
                // A null value is ignored. The current blocks stay in place and no notification is
                // raised.
                if (value == null)
                {
                    return;
                }
                // The replacement keeps the current length of eight, whatever value's length is.
                // CopyTo copies element references, so the blocks are shared with value. A shorter
                // value leaves the trailing slots null, and a longer one makes CopyTo throw
                // ArgumentException.
                _ProcBlocks = new CProcBlock[_ProcBlocks.Length];
                value.CopyTo(_ProcBlocks, 0);
                OnPropertyChanged("ProcBlocks");
            }
        }
        /// <summary>
        /// Eight slots exist before any constructor body runs. The setter and
        /// RemoveObjectAndChildren keep this length, and SetDefaultValues gives the block in slot i
        /// an ObjectIndex of i.
        /// </summary>
        private CProcBlock[] _ProcBlocks = new CProcBlock[8];
        /// <summary>
        /// Gets the faders.
        /// </summary>
        /// <value>The faders.</value>
        public CFader[] Faders
        {
            // As with ProcBlocks, this is the live array rather than a copy.
            get { return _Faders; }

            set
            {
                // A null value is ignored and leaves the eight faders unchanged.
                if (value == null)
                {
                    return;
                }
                // The new array keeps the current length of eight and holds references copied from
                // value. A shorter value leaves null slots at the end, and a longer one throws
                // from CopyTo.
                _Faders = new CFader[_Faders.Length];
                value.CopyTo(_Faders, 0);
                OnPropertyChanged("Faders");
            }
        }
        /// <summary>
        /// Eight fader slots, with the same length rules as _ProcBlocks.
        /// </summary>
        private CFader[] _Faders = new CFader[8];
        /// <summary>
        /// Gets the GPIO pin.
        /// </summary>
        /// <value>The GPIO pin.</value>
        public CGPIOPin[] GPIOPin
        {
            // This is the live array of four pins, not a copy.
            get { return _GPIOPin; }

            set
            {
                // A null value is ignored and leaves the four pins unchanged.
                if (value == null)
                {
                    return;
                }
                // The new array keeps the current length of four, with references copied from
                // value. A value longer than four makes CopyTo throw ArgumentException.
                _GPIOPin = new CGPIOPin[_GPIOPin.Length];
                value.CopyTo(_GPIOPin, 0);
                OnPropertyChanged("GPIOPin");
            }
        }
        /// <summary>
        /// Four pin slots. The setter and RemoveObjectAndChildren keep this length.
        /// </summary>
        private CGPIOPin[] _GPIOPin = new CGPIOPin[4];

        /// <summary>
        /// Gets the BMA2 device props.
        /// </summary>
        /// <value>The BMA2 device props.</value>
        public CBMA2DeviceProps[] BMA2DeviceProps
        {
            // Returns the live array, so writes into its slots bypass the count and the change
            // notification.
            get { return _BMA2DeviceProps; }

            set
            {
                // A null value is ignored. The array and its count both stay as they were.
                if (value == null)
                {
                    return;
                }
                // Unlike the fixed slots, the variable groups adopt the caller's array as given,
                // without copying it. Later writes the caller makes through its own reference
                // therefore show up here.
                _BMA2DeviceProps = value;
                // The count follows the array length here, which keeps the invariant count ==
                // length that ToXml's write loop depends on. For example, an array of 3 sets the
                // count to 3. An array length is never negative, so the uint cast keeps the value.
                _BMA2DevicePropsCount = (uint)value.Length;
                OnPropertyChanged("BMA2DeviceProps");
            }
        }

        /// <summary>
        /// Gets the d20 device props.
        /// </summary>
        /// <value>The d20 device props.</value>
        public CD20DeviceProps[] D20DeviceProps
        {
            get { return _D20DeviceProps; }

            set
            {
                // This setter follows the same rules as BMA2DeviceProps: null is ignored, the
                // array is adopted without a copy, and the count is taken from its length.
                if (value == null)
                {
                    return;
                }
                // After this assignment the D20 array and the caller's array are the same object.
                _D20DeviceProps = value;
                _D20DevicePropsCount = (uint)value.Length;
                OnPropertyChanged("D20DeviceProps");
            }
        }


        /// <summary>
        /// Gets the GPIO expander device props.
        /// </summary>
        /// <value>The GPIO expander device props.</value>
        public CGPIOExpanderDeviceProps[] GPIOExpanderDeviceProps
        {
            get { return _GPIOExpanderDeviceProps; }

            set
            {
                if (value == null)
                {
                    return;
                }
                // The GPIO expander group, like every variable group, adopts the array and sets
                // its count from the length.
                _GPIOExpanderDeviceProps = value;
                _GPIOExpanderDevicePropsCount = (uint)value.Length;
                OnPropertyChanged("GPIOExpanderDeviceProps");
            }
        }

        /// <summary>
        /// Gets the USB expander device props.
        /// </summary>
        /// <value>The USB expander device props.</value>
        public CUSBExpanderDeviceProps[] USBExpanderDeviceProps
        {
            get { return _USBExpanderDeviceProps; }

            set
            {
                if (value == null)
                {
                    return;
                }
                // The USB expander array is adopted as given, and the count on the next line
                // follows its length.
                _USBExpanderDeviceProps = value;
                _USBExpanderDevicePropsCount = (uint)value.Length;
                OnPropertyChanged("USBExpanderDeviceProps");
            }
        }

        /// <summary>
        /// Gets the bluetooth device props.
        /// </summary>
        /// <value>The bluetooth device props.</value>
        public CBluetoothDeviceProps[] BluetoothDeviceProps
        {
            get { return _BluetoothDeviceProps; }

            set
            {
                if (value == null)
                {
                    return;
                }
                // The Bluetooth array is adopted as given, and its count is kept equal to its
                // length.
                _BluetoothDeviceProps = value;
                _BluetoothDevicePropsCount = (uint)value.Length;
                OnPropertyChanged("BluetoothDeviceProps");
            }
        }

        /// <summary>
        /// Gets the BMACT device props.
        /// </summary>
        /// <value>The BMACT device props.</value>
        public CBMACTDeviceProps[] BMACTDeviceProps
        {
            get { return _BMACTDeviceProps; }

            set
            {
                if (value == null)
                {
                    return;
                }
                // The BMACT array is adopted as given, and its count is kept equal to its length.
                _BMACTDeviceProps = value;
                _BMACTDevicePropsCount = (uint)value.Length;
                OnPropertyChanged("BMACTDeviceProps");
            }
        }

        /// <summary>
        /// Gets the BMA360 device props.
        /// </summary>
        /// <value>The BMA360 device props.</value>
        public CBMA360DeviceProps[] BMA360DeviceProps
        {
            get { return _BMA360DeviceProps; }

            set
            {
                if (value == null)
                {
                    return;
                }
                // The BMA360 array is adopted as given, and its count is kept equal to its length.
                _BMA360DeviceProps = value;
                _BMA360DevicePropsCount = (uint)value.Length;
                OnPropertyChanged("BMA360DeviceProps");
            }
        }

        /// <summary>
        /// Each group has an array field and a count field. The setters keep the two equal. FromXml
        /// first sets the count from an attribute and then sizes the array to it, and ToXml loops
        /// up to the count while reading from the array.
        /// </summary>
        private CBMA2DeviceProps[] _BMA2DeviceProps;
        private uint _BMA2DevicePropsCount;
        private CD20DeviceProps[] _D20DeviceProps;
        private uint _D20DevicePropsCount;
        private CGPIOExpanderDeviceProps[] _GPIOExpanderDeviceProps;
        private uint _GPIOExpanderDevicePropsCount;
        private CUSBExpanderDeviceProps[] _USBExpanderDeviceProps;
        private uint _USBExpanderDevicePropsCount;
        private CBluetoothDeviceProps[] _BluetoothDeviceProps;
        private uint _BluetoothDevicePropsCount;
        private CBMACTDeviceProps[] _BMACTDeviceProps;
        private uint _BMACTDevicePropsCount;
        private CBMA360DeviceProps[] _BMA360DeviceProps;
        private uint _BMA360DevicePropsCount;

        /// <summary>
        /// Gets the camera properties.
        /// </summary>
        /// <value>The camera properties.</value>
        public CCameraProps CameraProps
        {
            get { return _CameraProps; }
            // Unlike the array setters, this setter stores any value, null included, and always
            // raises a notification.
            set
            {
                _CameraProps = value;
                OnPropertyChanged("CameraProps");
            }
        }
        /// <summary>
        /// The field initializer creates the camera, so it exists before any constructor body runs.
        /// RemoveObjectAndChildren replaces it with a new instance when its exact path is removed.
        /// </summary>
        private CCameraProps _CameraProps = new CCameraProps();

        #endregion

        #region Methods

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // The base state is reset first. Each fixed slot is then reset in place: an existing
            // instance is kept and its values are restored, and a null slot gets a new instance.
            base.SetDefaultValues();

            // The null check lets the method refill a slot left empty. For example, the ProcBlocks
            // setter leaves trailing slots empty when it is given an array shorter than eight.
            if (_ProcBlocks[0] == null)
            {
                _ProcBlocks[0] = new CProcBlock();
            }
            // The reset is applied to the instance already in the slot, so objects that hold a
            // reference to this block see the new values.
            _ProcBlocks[0].SetDefaultValues();
            // The slot number is assigned after the child's own reset, so the block in slot 0 ends
            // up with ObjectIndex 0, whatever its defaults contain.
            _ProcBlocks[0].ObjectIndex = 0;
            if (_ProcBlocks[1] == null)
            {
                _ProcBlocks[1] = new CProcBlock();
            }
            _ProcBlocks[1].SetDefaultValues();
            _ProcBlocks[1].ObjectIndex = 1;
            if (_ProcBlocks[2] == null)
            {
                _ProcBlocks[2] = new CProcBlock();
            }
            _ProcBlocks[2].SetDefaultValues();
            _ProcBlocks[2].ObjectIndex = 2;
            if (_ProcBlocks[3] == null)
            {
                _ProcBlocks[3] = new CProcBlock();
            }
            _ProcBlocks[3].SetDefaultValues();
            _ProcBlocks[3].ObjectIndex = 3;
            if (_ProcBlocks[4] == null)
            {
                _ProcBlocks[4] = new CProcBlock();
            }
            _ProcBlocks[4].SetDefaultValues();
            _ProcBlocks[4].ObjectIndex = 4;
            if (_ProcBlocks[5] == null)
            {
                _ProcBlocks[5] = new CProcBlock();
            }
            _ProcBlocks[5].SetDefaultValues();
            _ProcBlocks[5].ObjectIndex = 5;
            if (_ProcBlocks[6] == null)
            {
                _ProcBlocks[6] = new CProcBlock();
            }
            _ProcBlocks[6].SetDefaultValues();
            _ProcBlocks[6].ObjectIndex = 6;
            if (_ProcBlocks[7] == null)
            {
                _ProcBlocks[7] = new CProcBlock();
            }
            _ProcBlocks[7].SetDefaultValues();
            _ProcBlocks[7].ObjectIndex = 7;

            // Faders get the same treatment as the blocks: refill if null, reset in place, then
            // set ObjectIndex to the slot number. For example, the fader in slot 3 gets
            // ObjectIndex 3.
            if (_Faders[0] == null)
            {
                _Faders[0] = new CFader();
            }
            _Faders[0].SetDefaultValues();
            _Faders[0].ObjectIndex = 0;
            if (_Faders[1] == null)
            {
                _Faders[1] = new CFader();
            }
            _Faders[1].SetDefaultValues();
            _Faders[1].ObjectIndex = 1;
            if (_Faders[2] == null)
            {
                _Faders[2] = new CFader();
            }
            _Faders[2].SetDefaultValues();
            _Faders[2].ObjectIndex = 2;
            if (_Faders[3] == null)
            {
                _Faders[3] = new CFader();
            }
            _Faders[3].SetDefaultValues();
            _Faders[3].ObjectIndex = 3;
            if (_Faders[4] == null)
            {
                _Faders[4] = new CFader();
            }
            _Faders[4].SetDefaultValues();
            _Faders[4].ObjectIndex = 4;
            if (_Faders[5] == null)
            {
                _Faders[5] = new CFader();
            }
            _Faders[5].SetDefaultValues();
            _Faders[5].ObjectIndex = 5;
            if (_Faders[6] == null)
            {
                _Faders[6] = new CFader();
            }
            _Faders[6].SetDefaultValues();
            _Faders[6].ObjectIndex = 6;
            if (_Faders[7] == null)
            {
                _Faders[7] = new CFader();
            }
            _Faders[7].SetDefaultValues();
            _Faders[7].ObjectIndex = 7;

            // The four pins are reset the same way and numbered 0 to 3.
            if (_GPIOPin[0] == null)
            {
                _GPIOPin[0] = new CGPIOPin();
            }
            _GPIOPin[0].SetDefaultValues();
            _GPIOPin[0].ObjectIndex = 0;
            if (_GPIOPin[1] == null)
            {
                _GPIOPin[1] = new CGPIOPin();
            }
            _GPIOPin[1].SetDefaultValues();
            _GPIOPin[1].ObjectIndex = 1;
            if (_GPIOPin[2] == null)
            {
                _GPIOPin[2] = new CGPIOPin();
            }
            _GPIOPin[2].SetDefaultValues();
            _GPIOPin[2].ObjectIndex = 2;
            if (_GPIOPin[3] == null)
            {
                _GPIOPin[3] = new CGPIOPin();
            }
            _GPIOPin[3].SetDefaultValues();
            _GPIOPin[3].ObjectIndex = 3;

            // Each variable group is reset to empty. The count is zeroed, the setter receives an
            // array sized from that count, sets the count again from its length, and raises a
            // notification. The loop then builds one default entry for each slot the new array
            // holds.
            _BMA2DevicePropsCount = 0;
            BMA2DeviceProps = new CBMA2DeviceProps[_BMA2DevicePropsCount];
            // Each entry created by this loop is reset to defaults and then given its position as
            // ObjectIndex. For example, the entry at position 1 gets ObjectIndex 1.
            for (int i = 0; i < _BMA2DeviceProps.Length; i++)
            {
                _BMA2DeviceProps[i] = new CBMA2DeviceProps();
                _BMA2DeviceProps[i].SetDefaultValues();
                _BMA2DeviceProps[i].ObjectIndex = (uint)i;
            }
            // The D20 group is emptied the same way, through its setter, so its count and
            // notification follow the array.
            _D20DevicePropsCount = 0;
            D20DeviceProps = new CD20DeviceProps[_D20DevicePropsCount];
            for (int i = 0; i < _D20DeviceProps.Length; i++)
            {
                _D20DeviceProps[i] = new CD20DeviceProps();
                _D20DeviceProps[i].SetDefaultValues();
                _D20DeviceProps[i].ObjectIndex = (uint)i;
            }
            // Same reset as above for the GPIO expander group.
            _GPIOExpanderDevicePropsCount = 0;
            GPIOExpanderDeviceProps = new CGPIOExpanderDeviceProps[_GPIOExpanderDevicePropsCount];
            for (int i = 0; i < _GPIOExpanderDeviceProps.Length; i++)
            {
                _GPIOExpanderDeviceProps[i] = new CGPIOExpanderDeviceProps();
                _GPIOExpanderDeviceProps[i].SetDefaultValues();
                _GPIOExpanderDeviceProps[i].ObjectIndex = (uint)i;
            }
            // Same reset for the USB expander group.
            _USBExpanderDevicePropsCount = 0;
            USBExpanderDeviceProps = new CUSBExpanderDeviceProps[_USBExpanderDevicePropsCount];
            for (int i = 0; i < _USBExpanderDeviceProps.Length; i++)
            {
                _USBExpanderDeviceProps[i] = new CUSBExpanderDeviceProps();
                _USBExpanderDeviceProps[i].SetDefaultValues();
                _USBExpanderDeviceProps[i].ObjectIndex = (uint)i;
            }
            // Same reset for the Bluetooth group.
            _BluetoothDevicePropsCount = 0;
            BluetoothDeviceProps = new CBluetoothDeviceProps[_BluetoothDevicePropsCount];
            for (int i = 0; i < _BluetoothDeviceProps.Length; i++)
            {
                _BluetoothDeviceProps[i] = new CBluetoothDeviceProps();
                _BluetoothDeviceProps[i].SetDefaultValues();
                _BluetoothDeviceProps[i].ObjectIndex = (uint)i;
            }
            // Same reset for the BMACT group.
            _BMACTDevicePropsCount = 0;
            BMACTDeviceProps = new CBMACTDeviceProps[_BMACTDevicePropsCount];
            for (int i = 0; i < _BMACTDeviceProps.Length; i++)
            {
                _BMACTDeviceProps[i] = new CBMACTDeviceProps();
                _BMACTDeviceProps[i].SetDefaultValues();
                _BMACTDeviceProps[i].ObjectIndex = (uint)i;
            }
            // Same reset for the BMA360 group.
            _BMA360DevicePropsCount = 0;
            BMA360DeviceProps = new CBMA360DeviceProps[_BMA360DevicePropsCount];
            for (int i = 0; i < _BMA360DeviceProps.Length; i++)
            {
                _BMA360DeviceProps[i] = new CBMA360DeviceProps();
                _BMA360DeviceProps[i].SetDefaultValues();
                _BMA360DeviceProps[i].ObjectIndex = (uint)i;
            }
            // The camera is reset in place through the property, so the existing CCameraProps
            // instance is kept.
            CameraProps.SetDefaultValues();
        }

        /// <summary>
        /// Sets the values.
        /// </summary>
        /// <param name="obj">The object.</param>
        public override void SetValues(CBaseObject obj)
        {
            // Anything that is not a CCP2DeviceProps, null included, is ignored and leaves this
            // object unchanged.
            if (obj == null || !(obj is CCP2DeviceProps))
            {
                return;
            }
            CCP2DeviceProps cp2deviceprops = (CCP2DeviceProps)obj;

            // Base-level state is copied first through the base implementation. Each part of the
            // device tree follows in the order blocks, faders, pins, variable groups, camera.
            base.SetValues(cp2deviceprops);

            // Fixed slots are copied value by value into this object's existing blocks. This
            // object therefore keeps its own eight block instances and only their values change.
            // Both sides are expected to hold an instance in every slot.
            ProcBlocks[0].SetValues(cp2deviceprops.ProcBlocks[0]);

            ProcBlocks[1].SetValues(cp2deviceprops.ProcBlocks[1]);

            ProcBlocks[2].SetValues(cp2deviceprops.ProcBlocks[2]);

            ProcBlocks[3].SetValues(cp2deviceprops.ProcBlocks[3]);

            ProcBlocks[4].SetValues(cp2deviceprops.ProcBlocks[4]);

            ProcBlocks[5].SetValues(cp2deviceprops.ProcBlocks[5]);

            ProcBlocks[6].SetValues(cp2deviceprops.ProcBlocks[6]);

            ProcBlocks[7].SetValues(cp2deviceprops.ProcBlocks[7]);

            // Faders are copied in place the same way, slot by slot.
            Faders[0].SetValues(cp2deviceprops.Faders[0]);

            Faders[1].SetValues(cp2deviceprops.Faders[1]);

            Faders[2].SetValues(cp2deviceprops.Faders[2]);

            Faders[3].SetValues(cp2deviceprops.Faders[3]);

            Faders[4].SetValues(cp2deviceprops.Faders[4]);

            Faders[5].SetValues(cp2deviceprops.Faders[5]);

            Faders[6].SetValues(cp2deviceprops.Faders[6]);

            Faders[7].SetValues(cp2deviceprops.Faders[7]);

            // The four pins are copied in place slot by slot, like the faders.
            GPIOPin[0].SetValues(cp2deviceprops.GPIOPin[0]);

            GPIOPin[1].SetValues(cp2deviceprops.GPIOPin[1]);

            GPIOPin[2].SetValues(cp2deviceprops.GPIOPin[2]);

            GPIOPin[3].SetValues(cp2deviceprops.GPIOPin[3]);

            // Variable groups are rebuilt rather than copied in place. A new array of the source's
            // length goes through the setter, which sets the count and raises a notification, and
            // each entry is then a new object made by its type's copy constructor. For example, a
            // source with 2 BMA2 entries gives a new array of length 2 holding two new objects
            // copied from them.
            BMA2DeviceProps = new CBMA2DeviceProps[cp2deviceprops.BMA2DeviceProps.Length];
            for (int i = 0; i < BMA2DeviceProps.Length; i++)
            {
                // Entries are written into the array the setter has just adopted, so they land in
                // this object's field rather than in a temporary array.
                BMA2DeviceProps[i] = new CBMA2DeviceProps(cp2deviceprops.BMA2DeviceProps[i]);
            }

            // The D20 group is rebuilt the same way, with new entries from the copy constructor.
            D20DeviceProps = new CD20DeviceProps[cp2deviceprops.D20DeviceProps.Length];
            for (int i = 0; i < D20DeviceProps.Length; i++)
            {
                D20DeviceProps[i] = new CD20DeviceProps(cp2deviceprops.D20DeviceProps[i]);
            }

            // The GPIO expander group is rebuilt with copies, and its count is set by the setter.
            GPIOExpanderDeviceProps = new CGPIOExpanderDeviceProps[cp2deviceprops.GPIOExpanderDeviceProps.Length];
            for (int i = 0; i < GPIOExpanderDeviceProps.Length; i++)
            {
                GPIOExpanderDeviceProps[i] = new CGPIOExpanderDeviceProps(cp2deviceprops.GPIOExpanderDeviceProps[i]);
            }

            // The USB expander group is rebuilt with copies.
            USBExpanderDeviceProps = new CUSBExpanderDeviceProps[cp2deviceprops.USBExpanderDeviceProps.Length];
            for (int i = 0; i < USBExpanderDeviceProps.Length; i++)
            {
                USBExpanderDeviceProps[i] = new CUSBExpanderDeviceProps(cp2deviceprops.USBExpanderDeviceProps[i]);
            }

            // The Bluetooth group is rebuilt with copies.
            BluetoothDeviceProps = new CBluetoothDeviceProps[cp2deviceprops.BluetoothDeviceProps.Length];
            for (int i = 0; i < BluetoothDeviceProps.Length; i++)
            {
                BluetoothDeviceProps[i] = new CBluetoothDeviceProps(cp2deviceprops.BluetoothDeviceProps[i]);
            }

            // The BMACT group is rebuilt with copies.
            BMACTDeviceProps = new CBMACTDeviceProps[cp2deviceprops.BMACTDeviceProps.Length];
            for (int i = 0; i < BMACTDeviceProps.Length; i++)
            {
                BMACTDeviceProps[i] = new CBMACTDeviceProps(cp2deviceprops.BMACTDeviceProps[i]);
            }

            // The BMA360 group is rebuilt with copies.
            BMA360DeviceProps = new CBMA360DeviceProps[cp2deviceprops.BMA360DeviceProps.Length];
            for (int i = 0; i < BMA360DeviceProps.Length; i++)
            {
                BMA360DeviceProps[i] = new CBMA360DeviceProps(cp2deviceprops.BMA360DeviceProps[i]);
            }
            // The camera is copied into the existing instance, not replaced.
            CameraProps.SetValues(cp2deviceprops.CameraProps);
        }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>True if the object matches those in the sent object.</returns>
        public override bool Equals(object other)
        {
            // Anything that is not a CCP2DeviceProps, null included, compares unequal.
            CCP2DeviceProps cp2deviceprops = other as CCP2DeviceProps;
            if (cp2deviceprops == null) return false;

            // Every part must match: the base state, each of the 20 fixed slots compared by index,
            // each variable group, and the camera. The variable groups are compared through their
            // helpers, which require equal lengths and equal entries at each position. The &&
            // chain stops at the first mismatch, so later children are not compared once one
            // differs.
            return (base.Equals(other)
                     && ProcBlocks[0].Equals(cp2deviceprops.ProcBlocks[0])
                     && ProcBlocks[1].Equals(cp2deviceprops.ProcBlocks[1])
                     && ProcBlocks[2].Equals(cp2deviceprops.ProcBlocks[2])
                     && ProcBlocks[3].Equals(cp2deviceprops.ProcBlocks[3])
                     && ProcBlocks[4].Equals(cp2deviceprops.ProcBlocks[4])
                     && ProcBlocks[5].Equals(cp2deviceprops.ProcBlocks[5])
                     && ProcBlocks[6].Equals(cp2deviceprops.ProcBlocks[6])
                     && ProcBlocks[7].Equals(cp2deviceprops.ProcBlocks[7])
                     && Faders[0].Equals(cp2deviceprops.Faders[0])
                     && Faders[1].Equals(cp2deviceprops.Faders[1])
                     && Faders[2].Equals(cp2deviceprops.Faders[2])
                     && Faders[3].Equals(cp2deviceprops.Faders[3])
                     && Faders[4].Equals(cp2deviceprops.Faders[4])
                     && Faders[5].Equals(cp2deviceprops.Faders[5])
                     && Faders[6].Equals(cp2deviceprops.Faders[6])
                     && Faders[7].Equals(cp2deviceprops.Faders[7])
                     && GPIOPin[0].Equals(cp2deviceprops.GPIOPin[0])
                     && GPIOPin[1].Equals(cp2deviceprops.GPIOPin[1])
                     && GPIOPin[2].Equals(cp2deviceprops.GPIOPin[2])
                     && GPIOPin[3].Equals(cp2deviceprops.GPIOPin[3])
                     && BMA2DevicePropsEquals(cp2deviceprops._BMA2DeviceProps)
                     && D20DevicePropsEquals(cp2deviceprops._D20DeviceProps)
                     && GPIOExpanderDevicePropsEquals(cp2deviceprops._GPIOExpanderDeviceProps)
                     && USBExpanderDevicePropsEquals(cp2deviceprops._USBExpanderDeviceProps)
                     && BluetoothDevicePropsEquals(cp2deviceprops._BluetoothDeviceProps)
                     && BMACTDevicePropsEquals(cp2deviceprops._BMACTDeviceProps)
                     && BMA360DevicePropsEquals(cp2deviceprops._BMA360DeviceProps)
                     && CameraProps.Equals(cp2deviceprops.CameraProps)
                     );
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>An integer hash code.</returns>
        public override int GetHashCode()
        {
            // Only the base state feeds the hash. Equals also requires the base parts to match, so
            // equal objects get equal hashes, and objects that differ only in their children share
            // a hash.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns>True, if this instance is valid.</returns>
        public override bool IsValid()
        {
            // Validity is decided by the base checks alone. No child is checked here.
            return base.IsValid();
        }

        /// <summary>
        /// Sets the location nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="addNode">True to add node.</param>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null parent path leaves this object's path and every child path as they were.
            if (nodes == null)
            {
                return;
            }

            // With addNode set, this object's path becomes the parent's nodes plus one node of its
            // own, built from ObjectIndex and the type tag. For example, parent nodes [R, D] with
            // ObjectIndex 2 give [R, D, (2, CP2DeviceProps)].
            if (addNode)
            {
                CIDNode nodeX = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.CP2DeviceProps };
                // A new array one element longer than the parent's is filled here, so the caller's
                // array is never modified.
                CIDNode[] nodesX = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    // Only the node references are copied, so the parent's node objects are shared
                    // with this path.
                    nodesX[i] = nodes[i];
                }
                // The node for this object always goes last. SetRoomLocationNodes later reads that
                // last node back.
                nodesX[nodesX.Length - 1] = nodeX;
                // Every child and GetObject read the path stored on LocationID.
                LocationID.IDNode = nodesX;
            }

            // The base receives the finished path with addNode false, so it does not append a
            // second node.
            base.SetLocationNodes(LocationID.IDNode, false);

            // Each child is given this object's path, so this step must come after LocationID is
            // set above. When addNode is false, the caller's nodes are not used beyond the null
            // check, and the children receive the path already on LocationID.
            foreach (CProcBlock procBlock in _ProcBlocks)
            {
                procBlock.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CFader fader in _Faders)
            {
                fader.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CGPIOPin gPIOPin in _GPIOPin)
            {
                gPIOPin.SetLocationNodes(LocationID.IDNode);
            }

            // Variable-group entries get their paths from this same path. An entry added later
            // through a setter has no path until this method runs again.
            foreach (CBMA2DeviceProps bMA2DeviceProps in _BMA2DeviceProps)
            {
                bMA2DeviceProps.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CD20DeviceProps d20DeviceProps in _D20DeviceProps)
            {
                d20DeviceProps.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CGPIOExpanderDeviceProps cGPIOExpanderDeviceProps in _GPIOExpanderDeviceProps)
            {
                cGPIOExpanderDeviceProps.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CUSBExpanderDeviceProps cUSBExpanderDeviceProps in _USBExpanderDeviceProps)
            {
                cUSBExpanderDeviceProps.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CBluetoothDeviceProps cBluetoothDeviceProps in _BluetoothDeviceProps)
            {
                cBluetoothDeviceProps.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CBMACTDeviceProps bMACTDeviceProps in _BMACTDeviceProps)
            {
                bMACTDeviceProps.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CBMA360DeviceProps bMA360DeviceProps in _BMA360DeviceProps)
            {
                bMA360DeviceProps.SetLocationNodes(LocationID.IDNode);
            }

            // The camera also hangs its path under this object.
            CameraProps.SetLocationNodes(LocationID.IDNode);
        }

        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns>A CBaseObject.</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            // The result is this object when the request equals its path, a descendant when the
            // request extends the path, and null otherwise.
            CBaseObject obj = null;

            if (locationid == null)
            {
                // A null request resolves to nothing.
                return obj;
            }
            CLocationID baseid = LocationID;
            // A request shorter than this object's path cannot name this object or anything below
            // it.
            if (baseid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool match = true;
                // Prefix check: each node of this object's path must equal the request's node at
                // the same position. With own path [R, D, C], the request [R, D, C, P] goes to the
                // children, [R, D, C] returns this object, and [R, X, C] returns null.
                for (ushort i = 0; i < baseid.IDNode.Length; i++)
                {
                    if (!baseid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    // Only longer requests reach GetObjectFromChild. There each child does its own
                    // prefix check.
                    if (locationid.IDNode.Length > baseid.IDNode.Length)
                    {
                        obj = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        // Equal length after a full prefix match means the request names this
                        // object exactly.
                        obj = this;
                    }
                }
            }
            return obj;
        }

        /// <summary>
        /// Sets the object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="obj">The object.</param>
        /// <returns>True if this instance is complete.</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool complete = false;

            if (locationid == null)
            {
                return false;
            }
            return complete;
        }

        /// <summary>
        /// Sets the room object.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <param name="obj">The object.</param>
        /// <returns>True if this instance is complete.</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool complete = false;

            if (roomlocationid == null)
            {
                return false;
            }
            return complete;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <returns>An object.</returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object obj = null;

            // The target is found through GetObject and called through dynamic, so the matching
            // child's own GetValue runs at run time whatever its static type.
            dynamic retobj = GetObject(locationid);
            // A location that resolves to nothing gives null.
            if (retobj != null)
            {
                // A target of this class is read through the base implementation. Calling GetValue
                // on it again would run this same override.
                if (retobj is CCP2DeviceProps)
                {
                    obj = base.GetValue(locationid, propertyid);
                }
                else
                {
                    // The child receives the full location, not a shortened one, and resolves it
                    // against its own path.
                    obj = retobj.GetValue(locationid, propertyid);
                }
            }

            return obj;
        }

        /// <summary>
        /// Gets the room value.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <returns>An object.</returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object obj = null;

            // The room lookup searches only the children, so the room path is matched by them, not
            // by this object.
            dynamic retobj = GetRoomObject(roomlocationid);
            if (retobj != null)
            {
                if (retobj is CCP2DeviceProps)
                {
                    obj = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    // The child's room value is returned as it comes, with no conversion.
                    obj = retobj.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return obj;
        }

        /// <summary>
        /// Gets the stack value.
        /// </summary>
        /// <param name="stacklocationid">The stacklocationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <returns>An object.</returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object obj = null;

            // The stack lookup likewise searches only the children.
            dynamic retobj = GetStackObject(stacklocationid);
            if (retobj != null)
            {
                if (retobj is CCP2DeviceProps)
                {
                    obj = base.GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    obj = retobj.GetStackValue(stacklocationid, propertyid);
                }
            }

            return obj;
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if this instance is complete.</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            // The result is false when the location resolves to nothing, and otherwise the
            // target's own result.
            bool complete = false;

            // The dynamic lookup lets a child of any type handle the write.
            dynamic retobj = GetObject(locationid);
            if (retobj != null)
            {
                if (retobj is CCP2DeviceProps)
                {
                    // A write aimed at this object goes to the base setter instead of back into
                    // this override.
                    complete = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    // The dynamic call's result is cast to bool before it is returned.
                    complete = (bool)retobj.SetValue(locationid, propertyid, value);
                }
            }

            return complete;
        }

        /// <summary>
        /// Sets the room value.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if this instance is complete.</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool complete = false;

            // Room writes resolve through GetRoomObject, which searches only the children.
            dynamic retobj = GetRoomObject(roomlocationid);
            if (retobj != null)
            {
                if (retobj is CCP2DeviceProps)
                {
                    complete = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    // The child handles the room write, and its bool result is passed back.
                    complete = (bool)retobj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return complete;
        }

        /// <summary>
        /// Sets the stack value.
        /// </summary>
        /// <param name="stacklocationid">The stacklocationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <param name="value">The value.</param>
        /// <returns>True if this instance is complete.</returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool complete = false;

            // Stack writes resolve through GetStackObject, which searches only the children.
            dynamic retobj = GetStackObject(stacklocationid);
            if (retobj != null)
            {
                if (retobj is CCP2DeviceProps)
                {
                    complete = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    // The child handles the stack write, and its bool result is passed back.
                    complete = (bool)retobj.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return complete;
        }

        /// <summary>
        /// Executes a deep copy of this class.
        /// </summary>
        /// <returns>The copied class.</returns>
        public override CBaseObject Clone()
        {
            // The copy comes from the copy constructor, so it holds its own child instances built
            // by SetValues.
            return new CCP2DeviceProps(this);
        }

        /// <summary>
        /// Gets the room object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns>A CBaseObject.</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            // Neither this object's own room path nor the base is consulted. The search runs over
            // the children in a fixed order: blocks, faders, pins, each variable group in
            // declaration order, then the camera. The first non-null result wins, so if two
            // children resolve the same id, the earlier group decides.
            CBaseObject obj = null;

            if (obj == null)
            {
                // Each block runs its own room lookup, and the loop stops at the first hit.
                foreach (CProcBlock procBlock in _ProcBlocks)
                {
                    obj = procBlock.GetRoomObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CFader fader in _Faders)
                {
                    obj = fader.GetRoomObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CGPIOPin gPIOPin in _GPIOPin)
                {
                    obj = gPIOPin.GetRoomObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }

            if (obj == null)
            {
                // A variable group may be empty, in which case its loop does nothing and the
                // search moves on to the next group.
                foreach (CBMA2DeviceProps bMA2DeviceProps in _BMA2DeviceProps)
                {
                    obj = bMA2DeviceProps.GetRoomObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CD20DeviceProps d20DeviceProps in _D20DeviceProps)
                {
                    obj = d20DeviceProps.GetRoomObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CGPIOExpanderDeviceProps cGPIOExpanderDeviceProps in _GPIOExpanderDeviceProps)
                {
                    obj = cGPIOExpanderDeviceProps.GetRoomObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CUSBExpanderDeviceProps cUSBExpanderDeviceProps in _USBExpanderDeviceProps)
                {
                    obj = cUSBExpanderDeviceProps.GetRoomObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CBluetoothDeviceProps cBluetoothDeviceProps in _BluetoothDeviceProps)
                {
                    obj = cBluetoothDeviceProps.GetRoomObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CBMACTDeviceProps bMACTDeviceProps in _BMACTDeviceProps)
                {
                    obj = bMACTDeviceProps.GetRoomObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CBMA360DeviceProps bMA360DeviceProps in _BMA360DeviceProps)
                {
                    obj = bMA360DeviceProps.GetRoomObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }

            if (obj == null)
            {
                // The camera is asked only when no other child resolved the location.
                obj = CameraProps.GetRoomObject(locationid);
            }

            return obj;
        }

        /// <summary>
        /// Sets the room object by parent.
        /// </summary>
        /// <param name="parentlocationid">The parentlocationid.</param>
        /// <param name="obj">The object.</param>
        /// <returns>True if this instance is complete.</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool complete = false;
            // A null object is refused with false before any child is asked.
            if (obj == null)
            {
                return complete;
            }

            if (!complete)
            {
                foreach (CProcBlock procBlock in _ProcBlocks)
                {
                    // Children are offered the object in the same order as GetRoomObject, and the
                    // search stops at the first child that reports completion.
                    complete = procBlock.SetRoomObjectByParent(parentlocationid, obj);
                    if (complete)
                    {
                        break;
                    }
                }
            }
            if (!complete)
            {
                foreach (CFader fader in _Faders)
                {
                    complete = fader.SetRoomObjectByParent(parentlocationid, obj);
                    if (complete)
                    {
                        break;
                    }
                }
            }
            if (!complete)
            {
                foreach (CGPIOPin gPIOPin in _GPIOPin)
                {
                    complete = gPIOPin.SetRoomObjectByParent(parentlocationid, obj);
                    if (complete)
                    {
                        break;
                    }
                }
            }

            if (!complete)
            {
                // Variable-group entries are tried only if no fixed slot completed the request.
                foreach (CBMA2DeviceProps bMA2DeviceProps in _BMA2DeviceProps)
                {
                    complete = bMA2DeviceProps.SetRoomObjectByParent(parentlocationid, obj);
                    if (complete)
                    {
                        break;
                    }
                }
            }
            if (!complete)
            {
                foreach (CD20DeviceProps d20DeviceProps in _D20DeviceProps)
                {
                    complete = d20DeviceProps.SetRoomObjectByParent(parentlocationid, obj);
                    if (complete)
                    {
                        break;
                    }
                }
            }
            if (!complete)
            {
                foreach (CGPIOExpanderDeviceProps cGPIOExpanderDeviceProps in _GPIOExpanderDeviceProps)
                {
                    complete = cGPIOExpanderDeviceProps.SetRoomObjectByParent(parentlocationid, obj);
                    if (complete)
                    {
                        break;
                    }
                }
            }
            if (!complete)
            {
                foreach (CUSBExpanderDeviceProps cUSBExpanderDeviceProps in _USBExpanderDeviceProps)
                {
                    complete = cUSBExpanderDeviceProps.SetRoomObjectByParent(parentlocationid, obj);
                    if (complete)
                    {
                        break;
                    }
                }
            }
            if (!complete)
            {
                foreach (CBluetoothDeviceProps cBluetoothDeviceProps in _BluetoothDeviceProps)
                {
                    complete = cBluetoothDeviceProps.SetRoomObjectByParent(parentlocationid, obj);
                    if (complete)
                    {
                        break;
                    }
                }
            }
            if (!complete)
            {
                foreach (CBMACTDeviceProps bMACTDeviceProps in _BMACTDeviceProps)
                {
                    complete = bMACTDeviceProps.SetRoomObjectByParent(parentlocationid, obj);
                    if (complete)
                    {
                        break;
                    }
                }
            }
            if (!complete)
            {
                foreach (CBMA360DeviceProps bMA360DeviceProps in _BMA360DeviceProps)
                {
                    complete = bMA360DeviceProps.SetRoomObjectByParent(parentlocationid, obj);
                    if (complete)
                    {
                        break;
                    }
                }
            }

            if (!complete)
            {
                // The camera is tried last. Its result becomes the method's result when no earlier
                // child completed.
                complete = CameraProps.SetRoomObjectByParent(parentlocationid, obj);
            }

            return complete;
        }

        /// <summary>
        /// Removes the room object.
        /// </summary>
        /// <param name="parentlocationid">The parentlocationid.</param>
        /// <param name="rmlocationid">The rmlocationid.</param>
        /// <returns>A bool.</returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Within each group, the loop stops at the first child that reports a removal. Every
            // group is still visited, whatever the earlier groups reported.
            foreach (CProcBlock procBlock in _ProcBlocks)
            {
                if (procBlock.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }
            foreach (CFader fader in _Faders)
            {
                if (fader.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }
            foreach (CGPIOPin gPIOPin in _GPIOPin)
            {
                if (gPIOPin.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }

            // Variable-group entries are visited in the same way, each group ending at its first
            // reported removal.
            foreach (CBMA2DeviceProps bMA2DeviceProps in _BMA2DeviceProps)
            {
                if (bMA2DeviceProps.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }
            foreach (CD20DeviceProps d20DeviceProps in _D20DeviceProps)
            {
                if (d20DeviceProps.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }
            foreach (CGPIOExpanderDeviceProps cGPIOExpanderDeviceProps in _GPIOExpanderDeviceProps)
            {
                if (cGPIOExpanderDeviceProps.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }
            foreach (CUSBExpanderDeviceProps cUSBExpanderDeviceProps in _USBExpanderDeviceProps)
            {
                if (cUSBExpanderDeviceProps.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }
            foreach (CBluetoothDeviceProps cBluetoothDeviceProps in _BluetoothDeviceProps)
            {
                if (cBluetoothDeviceProps.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }
            foreach (CBMACTDeviceProps bMACTDeviceProps in _BMACTDeviceProps)
            {
                if (bMACTDeviceProps.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }
            foreach (CBMA360DeviceProps bMA360DeviceProps in _BMA360DeviceProps)
            {
                if (bMA360DeviceProps.RemoveRoomObject(parentlocationid, rmlocationid))
                {
                    break;
                }
            }

            // The value returned is the camera's result alone.
            return CameraProps.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Sets the room location nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="addNode">True to add node.</param>
        /// <param name="addParentNode">True to add parent node.</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // A null room path leaves this object's room path and its children's unchanged.
            if (nodes == null)
            {
                return;
            }

            // Without addNode, the caller's nodes are passed on as they are.
            CIDNode[] newnodes = nodes;
            if (addNode)
            {
                // Only the last node of this object's location path is appended, which is the node
                // SetLocationNodes added. SetLocationNodes must therefore have run and left at
                // least one node. For example, room nodes [Room1] and own path [R, D, (2, CP2)]
                // give [Room1, (2, CP2)]. Append and ToArray build a new array, leaving the
                // caller's array unchanged.
                newnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }
            // The base receives the finished room path and appends nothing to it.
            base.SetRoomLocationNodes(newnodes, false, false);

            foreach (CProcBlock procblock in _ProcBlocks)
            {
                // Children receive the extended path with both flags set. The null check skips a
                // slot that holds no block.
                if (procblock != null)
                {
                    procblock.SetRoomLocationNodes(newnodes, true, true);
                }
            }
            foreach (CFader fader in _Faders)
            {
                if (fader != null)
                {
                    fader.SetRoomLocationNodes(newnodes, true, true);
                }
            }
            foreach (CGPIOPin gpiopin in _GPIOPin)
            {
                if (gpiopin != null)
                {
                    gpiopin.SetRoomLocationNodes(newnodes, true, true);
                }
            }

            // Variable-group entries receive the same extended path and flags as the fixed slots.
            foreach (CBMA2DeviceProps bMA2DeviceProps in _BMA2DeviceProps)
            {
                if (bMA2DeviceProps != null)
                {
                    bMA2DeviceProps.SetRoomLocationNodes(newnodes, true, true);
                }
            }
            foreach (CD20DeviceProps d20DeviceProps in _D20DeviceProps)
            {
                if (d20DeviceProps != null)
                {
                    d20DeviceProps.SetRoomLocationNodes(newnodes, true, true);
                }
            }
            foreach (CGPIOExpanderDeviceProps cGPIOExpanderDeviceProps in _GPIOExpanderDeviceProps)
            {
                if (cGPIOExpanderDeviceProps != null)
                {
                    cGPIOExpanderDeviceProps.SetRoomLocationNodes(newnodes, true, true);
                }
            }
            foreach (CUSBExpanderDeviceProps cUSBExpanderDeviceProps in _USBExpanderDeviceProps)
            {
                if (cUSBExpanderDeviceProps != null)
                {
                    cUSBExpanderDeviceProps.SetRoomLocationNodes(newnodes, true, true);
                }
            }
            foreach (CBluetoothDeviceProps cBluetoothDeviceProps in _BluetoothDeviceProps)
            {
                if (cBluetoothDeviceProps != null)
                {
                    cBluetoothDeviceProps.SetRoomLocationNodes(newnodes, true, true);
                }
            }
            foreach (CBMACTDeviceProps bMACTDeviceProps in _BMACTDeviceProps)
            {
                if (bMACTDeviceProps != null)
                {
                    bMACTDeviceProps.SetRoomLocationNodes(newnodes, true, true);
                }
            }
            foreach (CBMA360DeviceProps bMA360DeviceProps in _BMA360DeviceProps)
            {
                if (bMA360DeviceProps != null)
                {
                    bMA360DeviceProps.SetRoomLocationNodes(newnodes, true, true);
                }
            }

            // The camera is called with the extended path and addNode set, without the third
            // argument.
            CameraProps.SetRoomLocationNodes(newnodes, true);
        }

        /// <summary>
        /// Sets the stack location nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="addNode">True to add node.</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // The stack path goes to every child unchanged, together with the caller's addNode.
            // This object adds no node of its own and does not call the base.
            if (nodes == null)
            {
                return;
            }

            foreach (CProcBlock procblock in _ProcBlocks)
            {
                if (procblock != null)
                {
                    procblock.SetStackLocationNodes(nodes, addNode);
                }
            }
            foreach (CFader fader in _Faders)
            {
                if (fader != null)
                {
                    fader.SetStackLocationNodes(nodes, addNode);
                }
            }
            foreach (CGPIOPin gpiopin in _GPIOPin)
            {
                if (gpiopin != null)
                {
                    gpiopin.SetStackLocationNodes(nodes, addNode);
                }
            }

            // Variable-group entries get the same stack path and flag. A null entry is skipped.
            foreach (CBMA2DeviceProps bMA2DeviceProps in _BMA2DeviceProps)
            {
                if (bMA2DeviceProps != null)
                {
                    bMA2DeviceProps.SetStackLocationNodes(nodes, addNode);
                }
            }
            foreach (CD20DeviceProps d20DeviceProps in _D20DeviceProps)
            {
                if (d20DeviceProps != null)
                {
                    d20DeviceProps.SetStackLocationNodes(nodes, addNode);
                }
            }
            foreach (CGPIOExpanderDeviceProps cGPIOExpanderDeviceProps in _GPIOExpanderDeviceProps)
            {
                if (cGPIOExpanderDeviceProps != null)
                {
                    cGPIOExpanderDeviceProps.SetStackLocationNodes(nodes, addNode);
                }
            }
            foreach (CUSBExpanderDeviceProps cUSBExpanderDeviceProps in _USBExpanderDeviceProps)
            {
                if (cUSBExpanderDeviceProps != null)
                {
                    cUSBExpanderDeviceProps.SetStackLocationNodes(nodes, addNode);
                }
            }
            foreach (CBluetoothDeviceProps cBluetoothDeviceProps in _BluetoothDeviceProps)
            {
                if (cBluetoothDeviceProps != null)
                {
                    cBluetoothDeviceProps.SetStackLocationNodes(nodes, addNode);
                }
            }
            foreach (CBMACTDeviceProps bMACTDeviceProps in _BMACTDeviceProps)
            {
                if (bMACTDeviceProps != null)
                {
                    bMACTDeviceProps.SetStackLocationNodes(nodes, addNode);
                }
            }
            foreach (CBMA360DeviceProps bMA360DeviceProps in _BMA360DeviceProps)
            {
                if (bMA360DeviceProps != null)
                {
                    bMA360DeviceProps.SetStackLocationNodes(nodes, addNode);
                }
            }

            // The camera receives the stack path last, with the same flag.
            CameraProps.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Gets the stack object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns>A CBaseObject.</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // The search covers only the children, in the same order as GetRoomObject, and returns
            // the first non-null result, or null when none matches.
            CBaseObject obj = null;

            if (obj == null)
            {
                // Each block runs its own stack lookup, and the loop ends at the first hit.
                foreach (CProcBlock procBlock in _ProcBlocks)
                {
                    obj = procBlock.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CFader fader in _Faders)
                {
                    obj = fader.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CGPIOPin gPIOPin in _GPIOPin)
                {
                    obj = gPIOPin.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }

            if (obj == null)
            {
                foreach (CBMA2DeviceProps bMA2DeviceProps in _BMA2DeviceProps)
                {
                    obj = bMA2DeviceProps.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CD20DeviceProps d20DeviceProps in _D20DeviceProps)
                {
                    obj = d20DeviceProps.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CGPIOExpanderDeviceProps cGPIOExpanderDeviceProps in _GPIOExpanderDeviceProps)
                {
                    obj = cGPIOExpanderDeviceProps.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CUSBExpanderDeviceProps cUSBExpanderDeviceProps in _USBExpanderDeviceProps)
                {
                    obj = cUSBExpanderDeviceProps.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CBluetoothDeviceProps cBluetoothDeviceProps in _BluetoothDeviceProps)
                {
                    obj = cBluetoothDeviceProps.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CBMACTDeviceProps bMACTDeviceProps in _BMACTDeviceProps)
                {
                    obj = bMACTDeviceProps.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CBMA360DeviceProps bMA360DeviceProps in _BMA360DeviceProps)
                {
                    obj = bMA360DeviceProps.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }

            if (obj == null)
            {
                // The camera is asked last, only when nothing else matched.
                obj = CameraProps.GetStackObject(locationid);
            }

            return obj;
        }

        /// <summary>
        /// Sets the stack object.
        /// </summary>
        /// <param name="stacklocationid">The stacklocationid.</param>
        /// <param name="obj">The object.</param>
        /// <returns>True if this instance is complete.</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool complete = false;

            if (stacklocationid == null)
            {
                return false;
            }
            return complete;
        }

        /// <summary>
        /// Removes the object and children.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="exactMatch">True if this instance is exact match.</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null location removes nothing.
            if (locationid == null)
            {
                return;
            }
            // The base removes matching base-level state first. The groups below are then handled
            // one at a time with the same match rules.
            base.RemoveObjectAndChildren(locationid, exactMatch);


            // This flag records whether any block slot was emptied, so the refill and its
            // notification happen only when something was removed.
            bool removed = false;
            for (int i = 0; i < ProcBlocks.Length; i++)
            {
                // An exact path match empties the slot whatever exactMatch says. The continue
                // skips that child's own removal pass, because the whole child goes.
                if (ProcBlocks[i].LocationID.Equals(locationid))
                {
                    ProcBlocks[i] = null;
                    removed = true;
                    continue;
                }
                // A request longer than the child's path lies below the child, so it never matches
                // here and the child searches its own children. Otherwise every node of the request
                // is compared, so a request for this device's own path matches every child.
                bool match = locationid.IDNode.Length <= ProcBlocks[i].LocationID.IDNode.Length;
                int min = Math.Min(ProcBlocks[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int j = 0; j < min; j++)
                {
                    if (!ProcBlocks[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                // Example with this device at [R, D, C] and block 3 at [R, D, C, P3]: the request
                // [R, D, C] has length 3, which is at most 4, and matches all three nodes, so with
                // exactMatch false every block is removed. The request [R, D, C, P1] differs at
                // position 3 and is passed to block 3. With exactMatch true, only the exact case
                // removes a slot.
                if (match && !exactMatch)
                {
                    ProcBlocks[i] = null;
                    removed = true;
                }
                else
                {
                    // A child that was kept searches its own descendants for the request.
                    ProcBlocks[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            if (removed)
            {
                // Blocks keep their slots, so ProcBlocks stays 8 long and each block keeps its
                // index. A removed block's slot gets a fresh default block with that slot's index
                // and this device's path.
                for (int i = 0; i < ProcBlocks.Length; i++)
                {
                    if (ProcBlocks[i] == null)
                    {
                        // The order matches this class's own SetLocationNodes, which builds the
                        // added node from ObjectIndex: the index is set before the path is built.
                        ProcBlocks[i] = new CProcBlock();
                        ProcBlocks[i].SetDefaultValues();
                        ProcBlocks[i].ObjectIndex = (uint)i;
                        ProcBlocks[i].SetLocationNodes(LocationID.IDNode);
                    }
                }
                // One notification covers all refilled slots, and it is raised only when something
                // was removed.
                OnPropertyChanged("ProcBlocks");
            }

            removed = false;
            // Same match rules as for ProcBlocks; removed slots are refilled the same way.
            for (int i = 0; i < Faders.Length; i++)
            {
                // A fader on the exact path is dropped and then refilled below, like a block.
                if (Faders[i].LocationID.Equals(locationid))
                {
                    Faders[i] = null;
                    removed = true;
                    continue;
                }
                bool match = locationid.IDNode.Length <= Faders[i].LocationID.IDNode.Length;
                int min = Math.Min(Faders[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int j = 0; j < min; j++)
                {
                    if (!Faders[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match && !exactMatch)
                {
                    Faders[i] = null;
                    removed = true;
                }
                else
                {
                    Faders[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            if (removed)
            {
                for (int i = 0; i < Faders.Length; i++)
                {
                    if (Faders[i] == null)
                    {
                        // Each refilled fader gets defaults, its slot number as index and a path
                        // under this device.
                        Faders[i] = new CFader();
                        Faders[i].SetDefaultValues();
                        Faders[i].ObjectIndex = (uint)i;
                        Faders[i].SetLocationNodes(LocationID.IDNode);
                    }
                }
                // One notification for all refilled faders.
                OnPropertyChanged("Faders");
            }

            removed = false;
            // Same match rules as for ProcBlocks; removed slots are refilled the same way.
            for (int i = 0; i < GPIOPin.Length; i++)
            {
                // A pin on the exact path is dropped and then refilled below.
                if (GPIOPin[i].LocationID.Equals(locationid))
                {
                    GPIOPin[i] = null;
                    removed = true;
                    continue;
                }
                bool match = locationid.IDNode.Length <= GPIOPin[i].LocationID.IDNode.Length;
                int min = Math.Min(GPIOPin[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int j = 0; j < min; j++)
                {
                    if (!GPIOPin[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match && !exactMatch)
                {
                    GPIOPin[i] = null;
                    removed = true;
                }
                else
                {
                    GPIOPin[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            if (removed)
            {
                for (int i = 0; i < GPIOPin.Length; i++)
                {
                    if (GPIOPin[i] == null)
                    {
                        // Each refilled pin gets defaults, its slot number as index and a path
                        // under this device.
                        GPIOPin[i] = new CGPIOPin();
                        GPIOPin[i].SetDefaultValues();
                        GPIOPin[i].ObjectIndex = (uint)i;
                        GPIOPin[i].SetLocationNodes(LocationID.IDNode);
                    }
                }
                OnPropertyChanged("GPIOPin");
            }

            removed = false;
            // Same match rules as for ProcBlocks; the array then shrinks.
            for (int i = 0; i < BMA2DeviceProps.Length; i++)
            {
                // The emptied slot stays null until the loop ends. The index moves past it, so it
                // is not read again during the loop.
                if (BMA2DeviceProps[i].LocationID.Equals(locationid))
                {
                    BMA2DeviceProps[i] = null;
                    removed = true;
                    continue;
                }
                bool match = locationid.IDNode.Length <= BMA2DeviceProps[i].LocationID.IDNode.Length;
                int min = Math.Min(BMA2DeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int j = 0; j < min; j++)
                {
                    if (!BMA2DeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match && !exactMatch)
                {
                    BMA2DeviceProps[i] = null;
                    removed = true;
                }
                else
                {
                    // An entry that is kept searches its own descendants.
                    BMA2DeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            if (removed)
            {
                // Compaction keeps the surviving entries in order and goes through the setter, so
                // the count drops to the new length and one notification is raised. Survivors keep
                // their ObjectIndex and path. For example, with three entries numbered 0, 1 and 2
                // and entry 1 removed, the array becomes length 2 and holds entries 0 and 2.
                BMA2DeviceProps = BMA2DeviceProps.Where(x => x != null).ToArray();
            }

            // The D20 group uses the same match rules and compaction as BMA2DeviceProps.
            removed = false;
            for (int i = 0; i < D20DeviceProps.Length; i++)
            {
                if (D20DeviceProps[i].LocationID.Equals(locationid))
                {
                    D20DeviceProps[i] = null;
                    removed = true;
                    continue;
                }
                bool match = locationid.IDNode.Length <= D20DeviceProps[i].LocationID.IDNode.Length;
                int min = Math.Min(D20DeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int j = 0; j < min; j++)
                {
                    if (!D20DeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match && !exactMatch)
                {
                    D20DeviceProps[i] = null;
                    removed = true;
                }
                else
                {
                    D20DeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            if (removed)
            {
                // The D20 array shrinks through its setter, so its count follows.
                D20DeviceProps = D20DeviceProps.Where(x => x != null).ToArray();
            }

            removed = false;
            for (int i = 0; i < GPIOExpanderDeviceProps.Length; i++)
            {
                if (GPIOExpanderDeviceProps[i].LocationID.Equals(locationid))
                {
                    GPIOExpanderDeviceProps[i] = null;
                    removed = true;
                    continue;
                }
                bool match = locationid.IDNode.Length <= GPIOExpanderDeviceProps[i].LocationID.IDNode.Length;
                int min = Math.Min(GPIOExpanderDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int j = 0; j < min; j++)
                {
                    if (!GPIOExpanderDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match && !exactMatch)
                {
                    GPIOExpanderDeviceProps[i] = null;
                    removed = true;
                }
                else
                {
                    GPIOExpanderDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            if (removed)
            {
                // The GPIO expander array shrinks through its setter, so its count follows.
                GPIOExpanderDeviceProps = GPIOExpanderDeviceProps.Where(x => x != null).ToArray();
            }

            removed = false;
            for (int i = 0; i < USBExpanderDeviceProps.Length; i++)
            {
                if (USBExpanderDeviceProps[i].LocationID.Equals(locationid))
                {
                    USBExpanderDeviceProps[i] = null;
                    removed = true;
                    continue;
                }
                bool match = locationid.IDNode.Length <= USBExpanderDeviceProps[i].LocationID.IDNode.Length;
                int min = Math.Min(USBExpanderDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int j = 0; j < min; j++)
                {
                    if (!USBExpanderDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match && !exactMatch)
                {
                    USBExpanderDeviceProps[i] = null;
                    removed = true;
                }
                else
                {
                    USBExpanderDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            if (removed)
            {
                // The USB expander array shrinks through its setter, so its count follows.
                USBExpanderDeviceProps = USBExpanderDeviceProps.Where(x => x != null).ToArray();
            }

            removed = false;
            for (int i = 0; i < BluetoothDeviceProps.Length; i++)
            {
                if (BluetoothDeviceProps[i].LocationID.Equals(locationid))
                {
                    BluetoothDeviceProps[i] = null;
                    removed = true;
                    continue;
                }
                bool match = locationid.IDNode.Length <= BluetoothDeviceProps[i].LocationID.IDNode.Length;
                int min = Math.Min(BluetoothDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int j = 0; j < min; j++)
                {
                    if (!BluetoothDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match && !exactMatch)
                {
                    BluetoothDeviceProps[i] = null;
                    removed = true;
                }
                else
                {
                    BluetoothDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            if (removed)
            {
                // The Bluetooth array shrinks through its setter, so its count follows.
                BluetoothDeviceProps = BluetoothDeviceProps.Where(x => x != null).ToArray();
            }

            removed = false;
            for (int i = 0; i < BMACTDeviceProps.Length; i++)
            {
                if (BMACTDeviceProps[i].LocationID.Equals(locationid))
                {
                    BMACTDeviceProps[i] = null;
                    removed = true;
                    continue;
                }
                bool match = locationid.IDNode.Length <= BMACTDeviceProps[i].LocationID.IDNode.Length;
                int min = Math.Min(BMACTDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int j = 0; j < min; j++)
                {
                    if (!BMACTDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match && !exactMatch)
                {
                    BMACTDeviceProps[i] = null;
                    removed = true;
                }
                else
                {
                    BMACTDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            if (removed)
            {
                // The BMACT array shrinks through its setter, so its count follows.
                BMACTDeviceProps = BMACTDeviceProps.Where(x => x != null).ToArray();
            }

            removed = false;
            for (int i = 0; i < BMA360DeviceProps.Length; i++)
            {
                if (BMA360DeviceProps[i].LocationID.Equals(locationid))
                {
                    BMA360DeviceProps[i] = null;
                    removed = true;
                    continue;
                }
                bool match = locationid.IDNode.Length <= BMA360DeviceProps[i].LocationID.IDNode.Length;
                int min = Math.Min(BMA360DeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int j = 0; j < min; j++)
                {
                    if (!BMA360DeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match && !exactMatch)
                {
                    BMA360DeviceProps[i] = null;
                    removed = true;
                }
                else
                {
                    BMA360DeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
            if (removed)
            {
                // The BMA360 array shrinks through its setter, so its count follows.
                BMA360DeviceProps = BMA360DeviceProps.Where(x => x != null).ToArray();
            }

            // The camera is not removed on a prefix match. Only its exact path replaces it,
            // through the setter, with a new default CCameraProps. Its path is not set here.
            if (CameraProps.LocationID.Equals(locationid))
            {
                CameraProps = new CCameraProps();
            }
            else
            {
                // For any other request, the camera searches its own descendants.
                CameraProps.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Sets the object property.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="obj">The object.</param>
        /// <returns>True if this instance is valid.</returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            // Every name handled here returns true. A cast throws InvalidCastException when obj
            // has another type. A null obj passes the cast, is then ignored by the array setters
            // and stored by the CameraProps setter. Unknown names go to the base, whose result is
            // returned.
            bool valid = true;

            switch (name)
            {
                case ("ProcBlocks"):
                    {
                        // The fixed-slot setters copy references into an array of the current
                        // length, so the caller's array itself is not kept.
                        ProcBlocks = (CProcBlock[])obj;
                        break;
                    }
                case ("Faders"):
                    {
                        Faders = (CFader[])obj;
                        break;
                    }
                case ("GPIOPin"):
                    {
                        GPIOPin = (CGPIOPin[])obj;
                        break;
                    }
                case ("BMA2DeviceProps"):
                    {
                        // The variable-group setters keep the caller's array and take its length
                        // as the count.
                        BMA2DeviceProps = (CBMA2DeviceProps[])obj;
                        break;
                    }
                case ("D20DeviceProps"):
                    {
                        D20DeviceProps = (CD20DeviceProps[])obj;
                        break;
                    }
                case ("GPIOExpanderDeviceProps"):
                    {
                        GPIOExpanderDeviceProps = (CGPIOExpanderDeviceProps[])obj;
                        break;
                    }
                case ("USBExpanderDeviceProps"):
                    {
                        USBExpanderDeviceProps = (CUSBExpanderDeviceProps[])obj;
                        break;
                    }
                case ("BluetoothDeviceProps"):
                    {
                        BluetoothDeviceProps = (CBluetoothDeviceProps[])obj;
                        break;
                    }
                case ("BMACTDeviceProps"):
                    {
                        BMACTDeviceProps = (CBMACTDeviceProps[])obj;
                        break;
                    }
                case ("BMA360DeviceProps"):
                    {
                        BMA360DeviceProps = (CBMA360DeviceProps[])obj;
                        break;
                    }
                case ("CameraProps"):
                    {
                        // The camera setter stores the object itself, not a copy.
                        CameraProps = (CCameraProps)obj;
                        break;
                    }
                default:
                    {
                        valid = base.SetObjectProperty(name, obj);
                        break;
                    }
            }
            return valid;
        }

        /// <summary>
        /// Gets the object property.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>An object.</returns>
        public override object GetObjectProperty(string name)
        {
            // The live arrays and the camera object are returned, not copies, so writes through
            // them change this object.
            switch (name)
            {
                case ("ProcBlocks"):
                    {
                        return ProcBlocks;
                    }
                case ("Faders"):
                    {
                        return Faders;
                    }
                case ("GPIOPin"):
                    {
                        return GPIOPin;
                    }
                case ("BMA2DeviceProps"):
                    {
                        return BMA2DeviceProps;
                    }
                case ("D20DeviceProps"):
                    {
                        return D20DeviceProps;
                    }
                case ("GPIOExpanderDeviceProps"):
                    {
                        return GPIOExpanderDeviceProps;
                    }
                case ("USBExpanderDeviceProps"):
                    {
                        return USBExpanderDeviceProps;
                    }
                case ("BluetoothDeviceProps"):
                    {
                        return BluetoothDeviceProps;
                    }
                case ("BMACTDeviceProps"):
                    {
                        return BMACTDeviceProps;
                    }
                case ("BMA360DeviceProps"):
                    {
                        return BMA360DeviceProps;
                    }
                case ("CameraProps"):
                    {
                        return CameraProps;
                    }
                default:
                    {
                        // Names not handled here go to the base.
                        return base.GetObjectProperty(name);
                    }
            }
        }
        #endregion

        #region Xml Methods

        /// <summary>
        /// Writes the XML.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="name">The name.</param>
        /// <param name="index">The index.</param>
        /// <returns>True if this instance is valid.</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            bool valid;

            // Nothing is written without a parent element.
            if (rootNode == null)
            {
                return false;
            }

            try
            {
                // The element name is CP2DeviceProps, or the given name followed by
                // _CP2DeviceProps. For example, name Main gives Main_CP2DeviceProps. FromXml does
                // not check this name.
                XElement headNode = new XElement(string.IsNullOrEmpty(name) ? "CP2DeviceProps" : (name + "_CP2DeviceProps"));
                // XmlArrayIndex records the position given by the caller.
                headNode.SetAttributeValue("XmlArrayIndex", index);

                // The base writes its own state into headNode, and every later part also goes into
                // headNode. headNode is attached to rootNode only at the end, so a failure
                // part-way leaves rootNode without a partial element.
                valid = base.ToXml(ref headNode);
                if (!valid)
                {
                    return valid;
                }
                // Attributes that the last FromXml kept but did not recognise are written back
                // unchanged.
                foreach (XAttribute attribute in _UnknownAttributes)
                {
                    headNode.SetAttributeValue(attribute.Name, attribute.Value);
                }

                // Fixed slots are written directly under headNode, without a wrapper element, each
                // with the group name and its slot index. A null slot is skipped.
                if (ProcBlocks[0] != null)
                {
                    // A child that fails to write ends the whole write with false.
                    valid = ProcBlocks[0].ToXml(ref headNode, "ProcBlocks", 0);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (ProcBlocks[1] != null)
                {
                    valid = ProcBlocks[1].ToXml(ref headNode, "ProcBlocks", 1);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (ProcBlocks[2] != null)
                {
                    valid = ProcBlocks[2].ToXml(ref headNode, "ProcBlocks", 2);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (ProcBlocks[3] != null)
                {
                    valid = ProcBlocks[3].ToXml(ref headNode, "ProcBlocks", 3);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (ProcBlocks[4] != null)
                {
                    valid = ProcBlocks[4].ToXml(ref headNode, "ProcBlocks", 4);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (ProcBlocks[5] != null)
                {
                    valid = ProcBlocks[5].ToXml(ref headNode, "ProcBlocks", 5);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (ProcBlocks[6] != null)
                {
                    valid = ProcBlocks[6].ToXml(ref headNode, "ProcBlocks", 6);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (ProcBlocks[7] != null)
                {
                    valid = ProcBlocks[7].ToXml(ref headNode, "ProcBlocks", 7);
                    if (!valid)
                    {
                        return valid;
                    }
                }

                // Faders are written the same way as the blocks, each with its slot index from 0
                // to 7.
                if (Faders[0] != null)
                {
                    valid = Faders[0].ToXml(ref headNode, "Faders", 0);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (Faders[1] != null)
                {
                    valid = Faders[1].ToXml(ref headNode, "Faders", 1);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (Faders[2] != null)
                {
                    valid = Faders[2].ToXml(ref headNode, "Faders", 2);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (Faders[3] != null)
                {
                    valid = Faders[3].ToXml(ref headNode, "Faders", 3);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (Faders[4] != null)
                {
                    valid = Faders[4].ToXml(ref headNode, "Faders", 4);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (Faders[5] != null)
                {
                    valid = Faders[5].ToXml(ref headNode, "Faders", 5);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (Faders[6] != null)
                {
                    valid = Faders[6].ToXml(ref headNode, "Faders", 6);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (Faders[7] != null)
                {
                    valid = Faders[7].ToXml(ref headNode, "Faders", 7);
                    if (!valid)
                    {
                        return valid;
                    }
                }

                // Pins are written directly under headNode with indexes 0 to 3.
                if (GPIOPin[0] != null)
                {
                    valid = GPIOPin[0].ToXml(ref headNode, "GPIOPin", 0);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (GPIOPin[1] != null)
                {
                    valid = GPIOPin[1].ToXml(ref headNode, "GPIOPin", 1);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (GPIOPin[2] != null)
                {
                    valid = GPIOPin[2].ToXml(ref headNode, "GPIOPin", 2);
                    if (!valid)
                    {
                        return valid;
                    }
                }
                if (GPIOPin[3] != null)
                {
                    valid = GPIOPin[3].ToXml(ref headNode, "GPIOPin", 3);
                    if (!valid)
                    {
                        return valid;
                    }
                }

                // For each variable group, the count attribute is always written, 0 included, and
                // the wrapper holding the entries appears only when the count is above 0. The loop
                // runs up to the count field and reads the array at each position, which relies on
                // the setters keeping the two equal. For example, 2 BMA2 entries give
                // _BMA2DevicePropsCount set to 2 and one wrapper holding entries indexed 0 and 1.
                headNode.SetAttributeValue("_BMA2DevicePropsCount", _BMA2DevicePropsCount);
                if (_BMA2DevicePropsCount > 0)
                {
                    // Entries go into the wrapper, which is added to headNode only after all of
                    // them have been written.
                    XElement node = new XElement("BMA2DeviceProps");
                    for (uint i = 0; i < _BMA2DevicePropsCount; i++)
                    {
                        if (BMA2DeviceProps[i] != null)
                        {
                            valid = BMA2DeviceProps[i].ToXml(ref node, "BMA2DeviceProps", i);
                            if (!valid)
                            {
                                return valid;
                            }
                        }
                    }
                    headNode.Add(node);
                }
                // The D20 group uses the same layout: a count attribute, plus a wrapper when the
                // count is above 0.
                headNode.SetAttributeValue("_D20DevicePropsCount", _D20DevicePropsCount);
                if (_D20DevicePropsCount > 0)
                {
                    XElement node = new XElement("D20DeviceProps");
                    for (uint i = 0; i < _D20DevicePropsCount; i++)
                    {
                        if (D20DeviceProps[i] != null)
                        {
                            valid = D20DeviceProps[i].ToXml(ref node, "D20DeviceProps", i);
                            if (!valid)
                            {
                                return valid;
                            }
                        }
                    }
                    headNode.Add(node);
                }
                // The GPIO expander group follows the same layout.
                headNode.SetAttributeValue("_GPIOExpanderDevicePropsCount", _GPIOExpanderDevicePropsCount);
                if (_GPIOExpanderDevicePropsCount > 0)
                {
                    XElement node = new XElement("GPIOExpanderDeviceProps");
                    for (uint i = 0; i < _GPIOExpanderDevicePropsCount; i++)
                    {
                        if (GPIOExpanderDeviceProps[i] != null)
                        {
                            valid = GPIOExpanderDeviceProps[i].ToXml(ref node, "GPIOExpanderDeviceProps", i);
                            if (!valid)
                            {
                                return valid;
                            }
                        }
                    }
                    headNode.Add(node);
                }
                // The USB expander group follows the same layout.
                headNode.SetAttributeValue("_USBExpanderDevicePropsCount", _USBExpanderDevicePropsCount);
                if (_USBExpanderDevicePropsCount > 0)
                {
                    XElement node = new XElement("USBExpanderDeviceProps");
                    for (uint i = 0; i < _USBExpanderDevicePropsCount; i++)
                    {
                        if (USBExpanderDeviceProps[i] != null)
                        {
                            valid = USBExpanderDeviceProps[i].ToXml(ref node, "USBExpanderDeviceProps", i);
                            if (!valid)
                            {
                                return valid;
                            }
                        }
                    }
                    headNode.Add(node);
                }
                // The Bluetooth group follows the same layout.
                headNode.SetAttributeValue("_BluetoothDevicePropsCount", _BluetoothDevicePropsCount);
                if (_BluetoothDevicePropsCount > 0)
                {
                    XElement node = new XElement("BluetoothDeviceProps");
                    for (uint i = 0; i < _BluetoothDevicePropsCount; i++)
                    {
                        if (BluetoothDeviceProps[i] != null)
                        {
                            valid = BluetoothDeviceProps[i].ToXml(ref node, "BluetoothDeviceProps", i);
                            if (!valid)
                            {
                                return valid;
                            }
                        }
                    }
                    headNode.Add(node);
                }
                // The BMACT group follows the same layout.
                headNode.SetAttributeValue("_BMACTDevicePropsCount", _BMACTDevicePropsCount);
                if (_BMACTDevicePropsCount > 0)
                {
                    XElement node = new XElement("BMACTDeviceProps");
                    for (uint i = 0; i < _BMACTDevicePropsCount; i++)
                    {
                        if (BMACTDeviceProps[i] != null)
                        {
                            valid = BMACTDeviceProps[i].ToXml(ref node, "BMACTDeviceProps", i);
                            if (!valid)
                            {
                                return valid;
                            }
                        }
                    }
                    headNode.Add(node);
                }
                // The BMA360 group follows the same layout.
                headNode.SetAttributeValue("_BMA360DevicePropsCount", _BMA360DevicePropsCount);
                if (_BMA360DevicePropsCount > 0)
                {
                    XElement node = new XElement("BMA360DeviceProps");
                    for (uint i = 0; i < _BMA360DevicePropsCount; i++)
                    {
                        if (BMA360DeviceProps[i] != null)
                        {
                            valid = BMA360DeviceProps[i].ToXml(ref node, "BMA360DeviceProps", i);
                            if (!valid)
                            {
                                return valid;
                            }
                        }
                    }
                    headNode.Add(node);
                }

                // A null camera is skipped, so its element is simply absent.
                if (CameraProps != null)
                {
                    valid = CameraProps.ToXml(ref headNode, "CameraProps");
                    if (!valid)
                    {
                        return valid;
                    }
                }



                // Child elements the last FromXml did not recognise are added after everything
                // else. Add clones an XElement that already has a parent, so the kept nodes stay
                // where they are.
                foreach (XElement node in _UnknownNodes)
                {
                    headNode.Add(node);
                }

                // This step is reached only when every part was written.
                rootNode.Add(headNode);
            }
            catch (ArgumentException)
            {
                // An ArgumentException from any step becomes a false result. rootNode then gets no
                // element, because headNode is attached only at the end.
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Froms the XML.
        /// </summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="name">The name.</param>
        /// <param name="isCopy">True if is copy.</param>
        /// <param name="sendNotifications">True to send notifications.</param>
        /// <returns>True if this instance is valid.</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The type mapping is initialised before the null check, so it runs even when there is
            // nothing to read.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            // complete stays true unless some part fails, so an element with no recognised
            // children still reads successfully.
            bool complete = true;
            uint arrayindex = 0;
            // Unknown attributes and nodes from an earlier read are dropped, so ToXml writes back
            // only what this read kept.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // All attributes are read in a first pass, whatever their position in the document, so
            // each count is known and its array sized before the group's wrapper element is read.
            foreach (XAttribute attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case ("_BMA2DevicePropsCount"):
                        {
                            // An empty or blank value is skipped with continue, which moves on to
                            // the next attribute and keeps the earlier count.
                            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            {
                                continue;
                            }
                            // The number is parsed with a fixed en-US culture. A value that is not
                            // a whole number throws FormatException, and a negative or too large
                            // one throws OverflowException. Neither exception is caught here.
                            _BMA2DevicePropsCount = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                            // The array is sized to the count here, so a group without a wrapper
                            // element still matches its count.
                            if (_BMA2DeviceProps.Length != _BMA2DevicePropsCount)
                            {
                                // The sizing helper creates count default-constructed entries and
                                // writes the field directly, so no notification is raised. When
                                // the length already matches, the existing entries are kept and
                                // read again in place.
                                SetBMA2DevicePropsArray();
                            }
                            break;
                        }
                    case ("_D20DevicePropsCount"):
                        {
                            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            {
                                continue;
                            }
                            _D20DevicePropsCount = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                            // Sized here as for BMA2DeviceProps.
                            if (_D20DeviceProps.Length != _D20DevicePropsCount)
                            {
                                // The D20 array is resized to its count through the helper.
                                SetD20DevicePropsArray();
                            }
                            break;
                        }
                    case ("_GPIOExpanderDevicePropsCount"):
                        {
                            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            {
                                continue;
                            }
                            _GPIOExpanderDevicePropsCount = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                            // Sized here as for BMA2DeviceProps.
                            if (_GPIOExpanderDeviceProps.Length != _GPIOExpanderDevicePropsCount)
                            {
                                // The GPIO expander array is resized to its count through the
                                // helper.
                                SetGPIOExpanderDevicePropsArray();
                            }
                            break;
                        }
                    case ("_USBExpanderDevicePropsCount"):
                        {
                            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            {
                                continue;
                            }
                            _USBExpanderDevicePropsCount = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                            // Sized here as for BMA2DeviceProps.
                            if (_USBExpanderDeviceProps.Length != _USBExpanderDevicePropsCount)
                            {
                                // The USB expander array is resized to its count through the
                                // helper.
                                SetUSBExpanderDevicePropsArray();
                            }
                            break;
                        }
                    case ("_BluetoothDevicePropsCount"):
                        {
                            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            {
                                continue;
                            }
                            _BluetoothDevicePropsCount = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                            // Sized here as for BMA2DeviceProps.
                            if (_BluetoothDeviceProps.Length != _BluetoothDevicePropsCount)
                            {
                                // The Bluetooth array is resized to its count through the helper.
                                SetBluetoothDevicePropsArray();
                            }
                            break;
                        }
                    case ("_BMACTDevicePropsCount"):
                        {
                            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            {
                                continue;
                            }
                            _BMACTDevicePropsCount = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                            // Sized here as for BMA2DeviceProps.
                            if (_BMACTDeviceProps.Length != _BMACTDevicePropsCount)
                            {
                                // The BMACT array is resized to its count through the helper.
                                SetBMACTDevicePropsArray();
                            }
                            break;
                        }
                    case ("_BMA360DevicePropsCount"):
                        {
                            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            {
                                continue;
                            }
                            _BMA360DevicePropsCount = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                            // Sized here as for BMA2DeviceProps.
                            if (_BMA360DeviceProps.Length != _BMA360DevicePropsCount)
                            {
                                // The BMA360 array is resized to its count through the helper.
                                SetBMA360DevicePropsArray();
                            }
                            break;
                        }
                    case ("XmlArrayIndex"):
                        {
                            if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                            {
                                continue;
                            }
                            arrayindex = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                            break;
                        }
                    default:
                        {
                            // Unrecognised attributes are kept in document order so that ToXml can
                            // write them back.
                            _UnknownAttributes.Add(attribute);
                            break;
                        }
                }
            }

            // Only element children are read; text and comment nodes are skipped.
            foreach (XElement node in rootNode.Elements())
            {
                // Children are handled in document order. The first child that fails to read ends
                // the method with false, and the parts already read stay in place.
                switch (node.Name.LocalName)
                {
                    // Each part accepts both the bare element name and the prefixed form.
                    case ("BaseDeviceProps"):
                    case ("BaseDeviceProps_BaseDeviceProps"):
                        {
                            // The base part is read by the base implementation from its own child
                            // element.
                            complete = base.FromXml(node, "", isCopy, sendNotifications);
                            if (!complete)
                            {
                                return complete;
                            }
                            break;
                        }
                    case ("ProcBlocks"):
                    case ("ProcBlocks_ProcBlock"):
                        {
                            // The slot comes from the child's XmlArrayIndex attribute, not from
                            // its position among siblings. For example, a ProcBlocks element with
                            // XmlArrayIndex 5 is read into slot 5, whatever order the blocks
                            // appear in.
                            arrayindex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));

                            // An index of 8 or more fails the whole read, because the slots cannot
                            // grow.
                            if (arrayindex >= ProcBlocks.Length)
                            {
                                return false;
                            }
                            // The existing block is read in place, so its instance is kept.
                            complete = ProcBlocks[arrayindex].FromXml(node, "", isCopy, sendNotifications);
                            if (!complete)
                            {
                                return complete;
                            }
                            break;
                        }
                    case ("Faders"):
                    case ("Faders_Fader"):
                        {
                            // Faders are placed by XmlArrayIndex in the same way. An index of 8 or
                            // more fails the read.
                            arrayindex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));

                            if (arrayindex >= Faders.Length)
                            {
                                return false;
                            }
                            complete = Faders[arrayindex].FromXml(node, "", isCopy, sendNotifications);
                            if (!complete)
                            {
                                return complete;
                            }
                            break;
                        }
                    case ("GPIOPin"):
                    case ("GPIOPin_GPIOPin"):
                        {
                            // Pins are placed by XmlArrayIndex. An index of 4 or more fails the
                            // read.
                            arrayindex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));

                            if (arrayindex >= GPIOPin.Length)
                            {
                                return false;
                            }
                            complete = GPIOPin[arrayindex].FromXml(node, "", isCopy, sendNotifications);
                            if (!complete)
                            {
                                return complete;
                            }
                            break;
                        }
                    case ("BMA2DeviceProps"):
                    case ("BMA2DeviceProps_BMA2DeviceProps"):
                        {
                            // The count from the attribute may not exceed the number of child
                            // elements in the wrapper. For example, a count of 3 with only 2
                            // entries fails. Every child element is counted, unrecognised ones
                            // included.
                            if (_BMA2DevicePropsCount > node.Elements().Count())
                            {
                                return false;
                            }
                            // If the length differs from the count, the array is replaced through
                            // the setter with one of count null slots. Those slots are filled as
                            // entries are read below.
                            if (BMA2DeviceProps.Length != _BMA2DevicePropsCount)
                            {
                                BMA2DeviceProps = new CBMA2DeviceProps[_BMA2DevicePropsCount];
                            }
                            foreach (XElement childnode in node.Elements())
                            {
                                switch (childnode.Name.LocalName)
                                {
                                    case ("BMA2DeviceProps"):
                                    case ("BMA2DeviceProps_BMA2DeviceProps"):
                                        {
                                            // Each entry is placed by its own XmlArrayIndex, and
                                            // one at or past the array length fails the read. For
                                            // example, with a count of 2, an entry indexed 2
                                            // returns false.
                                            arrayindex = Convert.ToUInt32(childnode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                            if (arrayindex >= BMA2DeviceProps.Length)
                                            {
                                                return false;
                                            }
                                            // A slot that is still null gets an instance before
                                            // it is read.
                                            if (BMA2DeviceProps[arrayindex] == null)
                                            {
                                                BMA2DeviceProps[arrayindex] = new CBMA2DeviceProps();
                                            }
                                            // Positions the XML does not mention keep whatever the
                                            // slot already held.
                                            complete = BMA2DeviceProps[arrayindex].FromXml(childnode, "", isCopy, sendNotifications);
                                            if (!complete)
                                            {
                                                return complete;
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            // Unrecognised children of the wrapper go into the
                                            // same list as unrecognised top-level children.
                                            _UnknownNodes.Add(childnode);
                                            break;
                                        }
                                }
                            }
                            break;
                        }
                    case ("D20DeviceProps"):
                    case ("D20DeviceProps_D20DeviceProps"):
                        {
                            // The D20 wrapper is checked, sized and read with the same rules as
                            // BMA2DeviceProps.
                            if (_D20DevicePropsCount > node.Elements().Count())
                            {
                                return false;
                            }
                            if (D20DeviceProps.Length != _D20DevicePropsCount)
                            {
                                D20DeviceProps = new CD20DeviceProps[_D20DevicePropsCount];
                            }
                            foreach (XElement childnode in node.Elements())
                            {
                                switch (childnode.Name.LocalName)
                                {
                                    case ("D20DeviceProps"):
                                    case ("D20DeviceProps_D20DeviceProps"):
                                        {
                                            arrayindex = Convert.ToUInt32(childnode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                            if (arrayindex >= D20DeviceProps.Length)
                                            {
                                                return false;
                                            }
                                            if (D20DeviceProps[arrayindex] == null)
                                            {
                                                D20DeviceProps[arrayindex] = new CD20DeviceProps();
                                            }
                                            complete = D20DeviceProps[arrayindex].FromXml(childnode, "", isCopy, sendNotifications);
                                            if (!complete)
                                            {
                                                return complete;
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            _UnknownNodes.Add(childnode);
                                            break;
                                        }
                                }
                            }
                            break;
                        }
                    case ("GPIOExpanderDeviceProps"):
                    case ("GPIOExpanderDeviceProps_GPIOExpanderDeviceProps"):
                        {
                            // The GPIO expander wrapper follows the same rules.
                            if (_GPIOExpanderDevicePropsCount > node.Elements().Count())
                            {
                                return false;
                            }
                            if (GPIOExpanderDeviceProps.Length != _GPIOExpanderDevicePropsCount)
                            {
                                GPIOExpanderDeviceProps = new CGPIOExpanderDeviceProps[_GPIOExpanderDevicePropsCount];
                            }
                            foreach (XElement childnode in node.Elements())
                            {
                                switch (childnode.Name.LocalName)
                                {
                                    case ("GPIOExpanderDeviceProps"):
                                    case ("GPIOExpanderDeviceProps_GPIOExpanderDeviceProps"):
                                        {
                                            arrayindex = Convert.ToUInt32(childnode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                            if (arrayindex >= GPIOExpanderDeviceProps.Length)
                                            {
                                                return false;
                                            }
                                            if (GPIOExpanderDeviceProps[arrayindex] == null)
                                            {
                                                GPIOExpanderDeviceProps[arrayindex] = new CGPIOExpanderDeviceProps();
                                            }
                                            complete = GPIOExpanderDeviceProps[arrayindex].FromXml(childnode, "", isCopy, sendNotifications);
                                            if (!complete)
                                            {
                                                return complete;
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            _UnknownNodes.Add(childnode);
                                            break;
                                        }
                                }
                            }
                            break;
                        }
                    case ("USBExpanderDeviceProps"):
                    case ("USBExpanderDeviceProps_USBExpanderDeviceProps"):
                        {
                            // The USB expander wrapper follows the same rules.
                            if (_USBExpanderDevicePropsCount > node.Elements().Count())
                            {
                                return false;
                            }
                            if (USBExpanderDeviceProps.Length != _USBExpanderDevicePropsCount)
                            {
                                USBExpanderDeviceProps = new CUSBExpanderDeviceProps[_USBExpanderDevicePropsCount];
                            }
                            foreach (XElement childnode in node.Elements())
                            {
                                switch (childnode.Name.LocalName)
                                {
                                    case ("USBExpanderDeviceProps"):
                                    case ("USBExpanderDeviceProps_USBExpanderDeviceProps"):
                                        {
                                            arrayindex = Convert.ToUInt32(childnode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                            if (arrayindex >= USBExpanderDeviceProps.Length)
                                            {
                                                return false;
                                            }
                                            if (USBExpanderDeviceProps[arrayindex] == null)
                                            {
                                                USBExpanderDeviceProps[arrayindex] = new CUSBExpanderDeviceProps();
                                            }
                                            complete = USBExpanderDeviceProps[arrayindex].FromXml(childnode, "", isCopy, sendNotifications);
                                            if (!complete)
                                            {
                                                return complete;
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            _UnknownNodes.Add(childnode);
                                            break;
                                        }
                                }
                            }
                            break;
                        }
                    case ("BluetoothDeviceProps"):
                    case ("BluetoothDeviceProps_BluetoothDeviceProps"):
                        {
                            // The Bluetooth wrapper follows the same rules.
                            if (_BluetoothDevicePropsCount > node.Elements().Count())
                            {
                                return false;
                            }
                            if (BluetoothDeviceProps.Length != _BluetoothDevicePropsCount)
                            {
                                BluetoothDeviceProps = new CBluetoothDeviceProps[_BluetoothDevicePropsCount];
                            }
                            foreach (XElement childnode in node.Elements())
                            {
                                switch (childnode.Name.LocalName)
                                {
                                    case ("BluetoothDeviceProps"):
                                    case ("BluetoothDeviceProps_BluetoothDeviceProps"):
                                        {
                                            arrayindex = Convert.ToUInt32(childnode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                            if (arrayindex >= BluetoothDeviceProps.Length)
                                            {
                                                return false;
                                            }
                                            if (BluetoothDeviceProps[arrayindex] == null)
                                            {
                                                BluetoothDeviceProps[arrayindex] = new CBluetoothDeviceProps();
                                            }
                                            complete = BluetoothDeviceProps[arrayindex].FromXml(childnode, "", isCopy, sendNotifications);
                                            if (!complete)
                                            {
                                                return complete;
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            _UnknownNodes.Add(childnode);
                                            break;
                                        }
                                }
                            }
                            break;
                        }
                    case ("BMACTDeviceProps"):
                    case ("BMACTDeviceProps_BMACTDeviceProps"):
                        {
                            // The BMACT wrapper follows the same rules.
                            if (_BMACTDevicePropsCount > node.Elements().Count())
                            {
                                return false;
                            }
                            if (BMACTDeviceProps.Length != _BMACTDevicePropsCount)
                            {
                                BMACTDeviceProps = new CBMACTDeviceProps[_BMACTDevicePropsCount];
                            }
                            foreach (XElement childnode in node.Elements())
                            {
                                switch (childnode.Name.LocalName)
                                {
                                    case ("BMACTDeviceProps"):
                                    case ("BMACTDeviceProps_BMACTDeviceProps"):
                                        {
                                            arrayindex = Convert.ToUInt32(childnode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                            if (arrayindex >= BMACTDeviceProps.Length)
                                            {
                                                return false;
                                            }
                                            if (BMACTDeviceProps[arrayindex] == null)
                                            {
                                                BMACTDeviceProps[arrayindex] = new CBMACTDeviceProps();
                                            }
                                            complete = BMACTDeviceProps[arrayindex].FromXml(childnode, "", isCopy, sendNotifications);
                                            if (!complete)
                                            {
                                                return complete;
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            _UnknownNodes.Add(childnode);
                                            break;
                                        }
                                }
                            }
                            break;
                        }
                    case ("BMA360DeviceProps"):
                    case ("BMA360DeviceProps_BMA360DeviceProps"):
                        {
                            // The BMA360 wrapper follows the same rules.
                            if (_BMA360DevicePropsCount > node.Elements().Count())
                            {
                                return false;
                            }
                            if (BMA360DeviceProps.Length != _BMA360DevicePropsCount)
                            {
                                BMA360DeviceProps = new CBMA360DeviceProps[_BMA360DevicePropsCount];
                            }
                            foreach (XElement childnode in node.Elements())
                            {
                                switch (childnode.Name.LocalName)
                                {
                                    case ("BMA360DeviceProps"):
                                    case ("BMA360DeviceProps_BMA360DeviceProps"):
                                        {
                                            arrayindex = Convert.ToUInt32(childnode.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                                            if (arrayindex >= BMA360DeviceProps.Length)
                                            {
                                                return false;
                                            }
                                            if (BMA360DeviceProps[arrayindex] == null)
                                            {
                                                BMA360DeviceProps[arrayindex] = new CBMA360DeviceProps();
                                            }
                                            complete = BMA360DeviceProps[arrayindex].FromXml(childnode, "", isCopy, sendNotifications);
                                            if (!complete)
                                            {
                                                return complete;
                                            }
                                            break;
                                        }
                                    default:
                                        {
                                            _UnknownNodes.Add(childnode);
                                            break;
                                        }
                                }
                            }
                            break;
                        }
                    case ("CameraProps"):
                    case ("CameraProps_CameraProps"):
                        {
                            // The camera is read into the existing instance.
                            complete = CameraProps.FromXml(node, "", isCopy, sendNotifications);
                            if (!complete)
                            {
                                return complete;
                            }
                            break;
                        }
                    default:
                        {
                            // Unrecognised top-level children are kept so that ToXml can write
                            // them back.
                            _UnknownNodes.Add(node);
                            break;
                        }
                }
            }

            // When the caller asked for no notifications during the read, _SendNotification is set
            // to true and one change notification named after the class is raised at the end.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CCP2DeviceProps");
            }

            // Every failing part returns earlier, so reaching this point means the read succeeded.
            return complete;
        }

        /// <summary>
        /// Clears the extra nodes.
        /// </summary>
        public override void ClearExtraNodes()
        {
            // Clears what this object kept from its last FromXml, then the kept nodes of the fixed
            // slots and the camera. A later ToXml then writes only recognised data for those
            // parts.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            ProcBlocks[0].ClearExtraNodes();

            ProcBlocks[1].ClearExtraNodes();

            ProcBlocks[2].ClearExtraNodes();

            ProcBlocks[3].ClearExtraNodes();

            ProcBlocks[4].ClearExtraNodes();

            ProcBlocks[5].ClearExtraNodes();

            ProcBlocks[6].ClearExtraNodes();

            ProcBlocks[7].ClearExtraNodes();

            Faders[0].ClearExtraNodes();

            Faders[1].ClearExtraNodes();

            Faders[2].ClearExtraNodes();

            Faders[3].ClearExtraNodes();

            Faders[4].ClearExtraNodes();

            Faders[5].ClearExtraNodes();

            Faders[6].ClearExtraNodes();

            Faders[7].ClearExtraNodes();

            GPIOPin[0].ClearExtraNodes();

            GPIOPin[1].ClearExtraNodes();

            GPIOPin[2].ClearExtraNodes();

            GPIOPin[3].ClearExtraNodes();
            // The camera's kept nodes are cleared last.
            CameraProps.ClearExtraNodes();
        }
        #endregion

        #region Array Methods

        /// <summary>
        /// Sets the bma2device props array.
        /// </summary>
        private void SetBMA2DevicePropsArray()
        {
            // Builds count default-constructed entries without calling SetDefaultValues or setting
            // ObjectIndex. FromXml then fills them from the XML. For example, a count of 3 gives
            // three new entries in slots 0 to 2. Writing the field directly raises no notification
            // and leaves the count as it was, which equals the new length.
            _BMA2DeviceProps = new CBMA2DeviceProps[_BMA2DevicePropsCount];
            for (int i = 0; i < _BMA2DevicePropsCount; i++)
            {
                _BMA2DeviceProps[i] = new CBMA2DeviceProps();
            }
        }

        /// <summary>
        /// Sets the d20device props array.
        /// </summary>
        private void SetD20DevicePropsArray()
        {
            // Same allocation for the D20 group.
            _D20DeviceProps = new CD20DeviceProps[_D20DevicePropsCount];
            for (int i = 0; i < _D20DevicePropsCount; i++)
            {
                _D20DeviceProps[i] = new CD20DeviceProps();
            }
        }

        /// <summary>
        /// Sets the GPIO expander device props array.
        /// </summary>
        private void SetGPIOExpanderDevicePropsArray()
        {
            // Same allocation for the GPIO expander group.
            _GPIOExpanderDeviceProps = new CGPIOExpanderDeviceProps[_GPIOExpanderDevicePropsCount];
            for (int i = 0; i < _GPIOExpanderDevicePropsCount; i++)
            {
                _GPIOExpanderDeviceProps[i] = new CGPIOExpanderDeviceProps();
            }
        }

        /// <summary>
        /// Sets the USBExpander props array.
        /// </summary>
        private void SetUSBExpanderDevicePropsArray()
        {
            // Same allocation for the USB expander group.
            _USBExpanderDeviceProps = new CUSBExpanderDeviceProps[_USBExpanderDevicePropsCount];
            for (int i = 0; i < _USBExpanderDevicePropsCount; i++)
            {
                _USBExpanderDeviceProps[i] = new CUSBExpanderDeviceProps();
            }
        }

        /// <summary>
        /// Sets the bluetooth device props array.
        /// </summary>
        private void SetBluetoothDevicePropsArray()
        {
            // Same allocation for the Bluetooth group.
            _BluetoothDeviceProps = new CBluetoothDeviceProps[_BluetoothDevicePropsCount];
            for (int i = 0; i < _BluetoothDevicePropsCount; i++)
            {
                _BluetoothDeviceProps[i] = new CBluetoothDeviceProps();
            }
        }

        /// <summary>
        /// Sets the BMACT device props array.
        /// </summary>
        private void SetBMACTDevicePropsArray()
        {
            // Same allocation for the BMACT group.
            _BMACTDeviceProps = new CBMACTDeviceProps[_BMACTDevicePropsCount];
            for (int i = 0; i < _BMACTDevicePropsCount; i++)
            {
                _BMACTDeviceProps[i] = new CBMACTDeviceProps();
            }
        }

        /// <summary>
        /// Sets the bma360device props array.
        /// </summary>
        private void SetBMA360DevicePropsArray()
        {
            // Same allocation for the BMA360 group.
            _BMA360DeviceProps = new CBMA360DeviceProps[_BMA360DevicePropsCount];
            for (int i = 0; i < _BMA360DevicePropsCount; i++)
            {
                _BMA360DeviceProps[i] = new CBMA360DeviceProps();
            }
        }

        /// <summary>
        /// Proc Blockses the equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>True if ProcBlocks array is equal to others array.</returns>
        public bool ProcBlocksEquals(CProcBlock[] other)
        {
            // Null or a different length is unequal. Otherwise entries are compared pairwise in
            // order, and the loop stops at the first mismatch. Two empty arrays are equal because
            // the loop never runs. Equals compares the fixed slots directly rather than through
            // this helper.
            bool equals = true;
            if (other == null || ProcBlocks.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = ProcBlocks[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }

        /// <summary>
        /// Faderses the equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>True if Faders array is equal to others array.</returns>
        public bool FadersEquals(CFader[] other)
        {
            // Same comparison for the eight faders: length first, then pairwise entries.
            bool equals = true;
            if (other == null || Faders.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = Faders[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }

        /// <summary>
        /// GPIOs the pin equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>True if GPIOPin array is equal to others array.</returns>
        public bool GPIOPinEquals(CGPIOPin[] other)
        {
            // Same comparison for the four pins.
            bool equals = true;
            if (other == null || GPIOPin.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = GPIOPin[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }

        /// <summary>
        /// Bma2 device props equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>True if _BMA2DeviceProps array is equal to others array.</returns>
        public bool BMA2DevicePropsEquals(CBMA2DeviceProps[] other)
        {
            // Equals uses this helper with the other object's field. For example, [a, b] against
            // [a2, c] is unequal when b and c differ, after a has matched a2.
            bool equals = true;
            if (other == null || BMA2DeviceProps.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = BMA2DeviceProps[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }

        /// <summary>
        /// D20 device props equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>True if _D20DeviceProps array is equal to others array.</returns>
        public bool D20DevicePropsEquals(CD20DeviceProps[] other)
        {
            // Same length check and pairwise comparison for the D20 group.
            bool equals = true;
            if (other == null || D20DeviceProps.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = D20DeviceProps[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }

        /// <summary>
        /// GPIO expander device props equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>True if _GPIOExpanderDeviceProps array is equal to others array.</returns>
        public bool GPIOExpanderDevicePropsEquals(CGPIOExpanderDeviceProps[] other)
        {
            // Same comparison for the GPIO expander group.
            bool equals = true;
            if (other == null || GPIOExpanderDeviceProps.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = GPIOExpanderDeviceProps[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }

        /// <summary>
        /// USBExpanderDevice props equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>True if _USBExpanderDeviceProps array is equal to others array.</returns>
        public bool USBExpanderDevicePropsEquals(CUSBExpanderDeviceProps[] other)
        {
            // Same comparison for the USB expander group.
            bool equals = true;
            if (other == null || USBExpanderDeviceProps.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = USBExpanderDeviceProps[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }

        /// <summary>
        /// Bluetooth device props equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>True if _BluetoothDeviceProps array is equal to others array.</returns>
        public bool BluetoothDevicePropsEquals(CBluetoothDeviceProps[] other)
        {
            // Same comparison for the Bluetooth group.
            bool equals = true;
            if (other == null || BluetoothDeviceProps.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = BluetoothDeviceProps[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }

        /// <summary>
        /// BMACTDevice props equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>True if _BMACTDeviceProps array is equal to others array.</returns>
        public bool BMACTDevicePropsEquals(CBMACTDeviceProps[] other)
        {
            // Same comparison for the BMACT group.
            bool equals = true;
            if (other == null || BMACTDeviceProps.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = BMACTDeviceProps[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }

        /// <summary>
        /// Bma360device props equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>True if _BMA360DeviceProps array is equal to others array.</returns>
        public bool BMA360DevicePropsEquals(CBMA360DeviceProps[] other)
        {
            // Same comparison for the BMA360 group.
            bool equals = true;
            if (other == null || BMA360DeviceProps.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                equals = BMA360DeviceProps[i].Equals(other[i]);
                if (!equals)
                {
                    break;
                }
            }
            return equals;
        }

        /// <summary>
        /// Cameras the props equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>True if CameraProps is equal to others value.</returns>
        public bool CameraPropsEquals(CCameraProps other)
        {
            // Delegates to CCameraProps.Equals. Equals also compares the camera the same way.
            return CameraProps.Equals(other);
        }
        #endregion

        /// <summary>
        /// Gets the object from child.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns>A CBaseObject.</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            // GetObject calls this only for requests longer than this object's path. The base's
            // children are asked first and win over everything here.
            obj = base.GetObjectFromChild(locationid);
            if (obj != null)
            {
                return obj;
            }

            if (obj == null)
            {
                for (int i = 0; i < _ProcBlocks.Length; i++)
                {
                    // Each block's GetObject does its own prefix match against the request, so
                    // only a block whose path starts the request can answer.
                    obj = ProcBlocks[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _Faders.Length; i++)
                {
                    obj = Faders[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _GPIOPin.Length; i++)
                {
                    obj = GPIOPin[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }

            // The variable groups are searched next, in declaration order, each stopping at its
            // first hit.
            if (obj == null)
            {
                for (int i = 0; i < _BMA2DeviceProps.Length; i++)
                {
                    obj = BMA2DeviceProps[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _D20DeviceProps.Length; i++)
                {
                    obj = D20DeviceProps[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _GPIOExpanderDeviceProps.Length; i++)
                {
                    obj = GPIOExpanderDeviceProps[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _USBExpanderDeviceProps.Length; i++)
                {
                    obj = USBExpanderDeviceProps[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _BluetoothDeviceProps.Length; i++)
                {
                    obj = BluetoothDeviceProps[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _BMACTDeviceProps.Length; i++)
                {
                    obj = BMACTDeviceProps[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _BMA360DeviceProps.Length; i++)
                {
                    obj = BMA360DeviceProps[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }

            if (obj == null)
            {
                // The camera is asked last, only when no other child answered.
                obj = CameraProps.GetObject(locationid);
            }

            return obj;
        }

        /// <summary>
        /// Gets the room object from child.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <returns>An object.</returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;

            // The base's room lookup is asked first. The children follow in the same order as
            // GetObjectFromChild.
            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null)
            {
                return obj;
            }

            if (obj == null)
            {
                for (int i = 0; i < _ProcBlocks.Length; i++)
                {
                    // Each block runs its own room lookup, and the first non-null result is
                    // returned.
                    obj = ProcBlocks[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _Faders.Length; i++)
                {
                    obj = Faders[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _GPIOPin.Length; i++)
                {
                    obj = GPIOPin[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }

            if (obj == null)
            {
                for (int i = 0; i < _BMA2DeviceProps.Length; i++)
                {
                    obj = BMA2DeviceProps[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _D20DeviceProps.Length; i++)
                {
                    obj = D20DeviceProps[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _GPIOExpanderDeviceProps.Length; i++)
                {
                    obj = GPIOExpanderDeviceProps[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _USBExpanderDeviceProps.Length; i++)
                {
                    obj = USBExpanderDeviceProps[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _BluetoothDeviceProps.Length; i++)
                {
                    obj = BluetoothDeviceProps[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _BMACTDeviceProps.Length; i++)
                {
                    obj = BMACTDeviceProps[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                for (int i = 0; i < _BMA360DeviceProps.Length; i++)
                {
                    obj = BMA360DeviceProps[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }

            if (obj == null)
            {
                // The camera's room lookup is the last resort.
                obj = CameraProps.GetRoomObject(roomlocationid);
            }

            return obj;
        }

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="CCP2DeviceProps"/> class.
        /// </summary>
        /// <param name="baseDeviceProps">The base device props.</param>
        public CCP2DeviceProps(CBaseDeviceProps baseDeviceProps) : this()
        {
            // Only base-level state is copied, and it goes through the base implementation
            // directly because the SetValues override ignores a source that is not a
            // CCP2DeviceProps. The children keep the defaults set by this(), and ExtInitializer is
            // not called again here.
            base.SetValues(baseDeviceProps);
        }


        /// <summary>
        /// Exts the initializer.
        /// </summary>
        public override void ExtInitializer()
        {

        }
        #endregion
    }
}
