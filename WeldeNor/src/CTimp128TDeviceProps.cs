/*
 * Holds the settings of one device as a tree: the CCP2DeviceProps base part, fixed arrays of 12
 * microphones, 8 outputs and 28 virtual references, and one CTelcoProps child. Almost every
 * operation handles the base part first and then visits the children in a fixed order
 * (microphones, outputs, telco, virtual references), whether it copies, compares, writes or reads
 * XML, or clears unknown XML content. SetLocationNodes gives each child a location path, which is
 * this object's path plus the child's own node. GetObject and the value methods use those paths to
 * route a request to the base part or to the child that owns it. SetLocationNodes must run before
 * SetRoomLocationNodes, which reuses the last node of this object's path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.Globalization;


namespace WeldeNor
{
    /// <summary>
    /// Implements IHaveTelcoProps through the TelcoProps property. Each array is allocated at a
    /// fixed size and keeps that size, because every array setter copies into a new array sized
    /// from the old field rather than from the value it is given.
    /// </summary>
    public class CTimp128TDeviceProps : CCP2DeviceProps, INotifyPropertyChanged, IHaveTelcoProps
    {
        #region Private Variables
        /// <summary>
        /// Twelve slots, positions 0 to 11. SetDefaultValues writes each slot's position into that
        /// child's ObjectIndex.
        /// </summary>
        private CMicrophone[] _Microphones = new CMicrophone[12];

        /// <summary>
        /// Eight slots, positions 0 to 7, numbered by SetDefaultValues in the same way as the
        /// microphones.
        /// </summary>
        private COutput[] _Outputs = new COutput[8];

        /// <summary>
        /// Created at field initialisation, so TelcoProps is non-null from construction.
        /// RemoveObjectAndChildren replaces it with a new instance rather than clearing it.
        /// </summary>
        private CTelcoProps _TelcoProps = new CTelcoProps();

        /// <summary>
        /// Twenty-eight slots, positions 0 to 27, numbered by SetDefaultValues in the same way as
        /// the other arrays.
        /// </summary>
        private CVirtualReference[] _VirtualReferences = new CVirtualReference[28];

        #endregion Private Variables


        #region Constructors
        /// <summary>
        /// SetDefaultValues creates any slot that is still null. After it runs, every slot holds a
        /// reset child whose ObjectIndex equals its position. ExtInitializer runs only after that.
        /// </summary>
        public CTimp128TDeviceProps()
        {

            // Writes go through the Microphones getter, which returns the field array itself. They
            // therefore land in _Microphones and raise no change notification.
            Microphones[0] = new CMicrophone();
            Microphones[1] = new CMicrophone();
            Microphones[2] = new CMicrophone();
            Microphones[3] = new CMicrophone();
            Microphones[4] = new CMicrophone();
            Microphones[5] = new CMicrophone();
            Microphones[6] = new CMicrophone();
            Microphones[7] = new CMicrophone();
            Microphones[8] = new CMicrophone();
            Microphones[9] = new CMicrophone();
            Microphones[10] = new CMicrophone();
            Microphones[11] = new CMicrophone();

            // Output slots are filled in the same way, so SetDefaultValues finds every slot
            // already present.
            Outputs[0] = new COutput();
            Outputs[1] = new COutput();
            Outputs[2] = new COutput();
            Outputs[3] = new COutput();
            Outputs[4] = new COutput();
            Outputs[5] = new COutput();
            Outputs[6] = new COutput();
            Outputs[7] = new COutput();

            // All 28 virtual-reference slots are filled before the defaults are applied.
            VirtualReferences[0] = new CVirtualReference();
            VirtualReferences[1] = new CVirtualReference();
            VirtualReferences[2] = new CVirtualReference();
            VirtualReferences[3] = new CVirtualReference();
            VirtualReferences[4] = new CVirtualReference();
            VirtualReferences[5] = new CVirtualReference();
            VirtualReferences[6] = new CVirtualReference();
            VirtualReferences[7] = new CVirtualReference();
            VirtualReferences[8] = new CVirtualReference();
            VirtualReferences[9] = new CVirtualReference();
            VirtualReferences[10] = new CVirtualReference();
            VirtualReferences[11] = new CVirtualReference();
            VirtualReferences[12] = new CVirtualReference();
            VirtualReferences[13] = new CVirtualReference();
            VirtualReferences[14] = new CVirtualReference();
            VirtualReferences[15] = new CVirtualReference();
            VirtualReferences[16] = new CVirtualReference();
            VirtualReferences[17] = new CVirtualReference();
            VirtualReferences[18] = new CVirtualReference();
            VirtualReferences[19] = new CVirtualReference();
            VirtualReferences[20] = new CVirtualReference();
            VirtualReferences[21] = new CVirtualReference();
            VirtualReferences[22] = new CVirtualReference();
            VirtualReferences[23] = new CVirtualReference();
            VirtualReferences[24] = new CVirtualReference();
            VirtualReferences[25] = new CVirtualReference();
            VirtualReferences[26] = new CVirtualReference();
            VirtualReferences[27] = new CVirtualReference();

            // Runs after every slot exists. It resets the base part first, then each child, and
            // stamps each child's slot number.
            SetDefaultValues();
            // Runs last, on an object whose children are already in place and reset.
            ExtInitializer();
        }
        /// <summary>
        /// Starts from a fully defaulted instance, then copies the source's values into this
        /// object's own children. The copy keeps its own child instances instead of taking the
        /// source's. ExtInitializer runs twice for a copy: once in this() and once here.
        /// </summary>
        public CTimp128TDeviceProps(CTimp128TDeviceProps timp128tdeviceprops)
            : this()
        {
            // SetValues ignores a null source, so the copy then keeps its defaults.
            SetValues(timp128tdeviceprops);
            ExtInitializer();
        }
        public CTimp128TDeviceProps(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }


        #endregion Constructors


        #region Public Variables

        /// <summary>
        /// Timp 128 T Device Props
        /// </summary>
        public override Constants.EDataType DataType => Constants.EDataType.Timp128TDeviceProps;

        #endregion Public Variables


        #region Properties
        /// <summary>
        /// Microphones
        /// </summary>
        public CMicrophone[] Microphones
        {
            // Returns the live array, not a copy, so writing an element through it changes this
            // object directly and raises no notification.
            get { return _Microphones; }
            // A null value is ignored. Otherwise the references are copied into a fresh array of
            // the current length (12). A longer array makes CopyTo throw ArgumentException, and a
            // shorter one leaves the trailing slots null. The child objects themselves are shared
            // with the caller's array.
            set
            {
                if (value == null)
                {
                    return;
                }
                // The new array is sized from the old field, not from value, so the slot count
                // never changes.
                _Microphones = new CMicrophone[_Microphones.Length];
                value.CopyTo(_Microphones, 0);
                // Raised only when the array is replaced. Edits to single elements do not reach
                // this notification.
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Outputs
        /// </summary>
        public COutput[] Outputs
        {
            // Like Microphones, hands out the live array.
            get { return _Outputs; }
            // Same rules as Microphones: null is ignored, the length stays at 8, extra elements
            // make CopyTo throw, and missing ones leave null slots.
            set
            {
                if (value == null)
                {
                    return;
                }
                _Outputs = new COutput[_Outputs.Length];
                value.CopyTo(_Outputs, 0);
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Telco Props
        /// </summary>
        public CTelcoProps TelcoProps
        {
            get { return _TelcoProps; }
            // Unlike the array setters, this stores the value as given, null included, and raises
            // a notification on every assignment.
            set
            {
                _TelcoProps = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Virtual References
        /// </summary>
        public CVirtualReference[] VirtualReferences
        {
            get { return _VirtualReferences; }
            // Same rules as the other array setters, with the length held at 28.
            set
            {
                if (value == null)
                {
                    return;
                }
                _VirtualReferences = new CVirtualReference[_VirtualReferences.Length];
                value.CopyTo(_VirtualReferences, 0);
                OnPropertyChanged();
            }
        }
        #endregion Properties

        #region Public Methods
        /// <summary>
        /// Resets the base part, then handles every child slot in order. An empty slot gets a new
        /// child; each child is then reset, and its ObjectIndex is set to its position. For
        /// example, Outputs slot 5 ends with ObjectIndex 5. The index is written after the child's
        /// own reset, so the slot number is what remains whatever that reset assigns.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            // A null slot, such as the ones a shorter array passed to a setter leaves behind, is
            // filled here instead of causing a failure.
            if (_Microphones[0] == null)
            {
                _Microphones[0] = new CMicrophone();
            }
            _Microphones[0].SetDefaultValues();
            _Microphones[0].ObjectIndex = 0;
            if (_Microphones[1] == null)
            {
                _Microphones[1] = new CMicrophone();
            }
            _Microphones[1].SetDefaultValues();
            _Microphones[1].ObjectIndex = 1;
            if (_Microphones[2] == null)
            {
                _Microphones[2] = new CMicrophone();
            }
            _Microphones[2].SetDefaultValues();
            _Microphones[2].ObjectIndex = 2;
            if (_Microphones[3] == null)
            {
                _Microphones[3] = new CMicrophone();
            }
            _Microphones[3].SetDefaultValues();
            _Microphones[3].ObjectIndex = 3;
            if (_Microphones[4] == null)
            {
                _Microphones[4] = new CMicrophone();
            }
            _Microphones[4].SetDefaultValues();
            _Microphones[4].ObjectIndex = 4;
            if (_Microphones[5] == null)
            {
                _Microphones[5] = new CMicrophone();
            }
            _Microphones[5].SetDefaultValues();
            _Microphones[5].ObjectIndex = 5;
            if (_Microphones[6] == null)
            {
                _Microphones[6] = new CMicrophone();
            }
            _Microphones[6].SetDefaultValues();
            _Microphones[6].ObjectIndex = 6;
            if (_Microphones[7] == null)
            {
                _Microphones[7] = new CMicrophone();
            }
            _Microphones[7].SetDefaultValues();
            _Microphones[7].ObjectIndex = 7;
            if (_Microphones[8] == null)
            {
                _Microphones[8] = new CMicrophone();
            }
            _Microphones[8].SetDefaultValues();
            _Microphones[8].ObjectIndex = 8;
            if (_Microphones[9] == null)
            {
                _Microphones[9] = new CMicrophone();
            }
            _Microphones[9].SetDefaultValues();
            _Microphones[9].ObjectIndex = 9;
            if (_Microphones[10] == null)
            {
                _Microphones[10] = new CMicrophone();
            }
            _Microphones[10].SetDefaultValues();
            _Microphones[10].ObjectIndex = 10;
            if (_Microphones[11] == null)
            {
                _Microphones[11] = new CMicrophone();
            }
            _Microphones[11].SetDefaultValues();
            _Microphones[11].ObjectIndex = 11;

            // Outputs follow the same pattern: fill if null, reset, then number from 0 to 7.
            if (_Outputs[0] == null)
            {
                _Outputs[0] = new COutput();
            }
            _Outputs[0].SetDefaultValues();
            _Outputs[0].ObjectIndex = 0;
            if (_Outputs[1] == null)
            {
                _Outputs[1] = new COutput();
            }
            _Outputs[1].SetDefaultValues();
            _Outputs[1].ObjectIndex = 1;
            if (_Outputs[2] == null)
            {
                _Outputs[2] = new COutput();
            }
            _Outputs[2].SetDefaultValues();
            _Outputs[2].ObjectIndex = 2;
            if (_Outputs[3] == null)
            {
                _Outputs[3] = new COutput();
            }
            _Outputs[3].SetDefaultValues();
            _Outputs[3].ObjectIndex = 3;
            if (_Outputs[4] == null)
            {
                _Outputs[4] = new COutput();
            }
            _Outputs[4].SetDefaultValues();
            _Outputs[4].ObjectIndex = 4;
            if (_Outputs[5] == null)
            {
                _Outputs[5] = new COutput();
            }
            _Outputs[5].SetDefaultValues();
            _Outputs[5].ObjectIndex = 5;
            if (_Outputs[6] == null)
            {
                _Outputs[6] = new COutput();
            }
            _Outputs[6].SetDefaultValues();
            _Outputs[6].ObjectIndex = 6;
            if (_Outputs[7] == null)
            {
                _Outputs[7] = new COutput();
            }
            _Outputs[7].SetDefaultValues();
            _Outputs[7].ObjectIndex = 7;

            // TelcoProps is reset in place. It has no slot number and is not null-checked, so it
            // must be non-null when this runs.
            TelcoProps.SetDefaultValues();

            // Virtual references are filled if null, reset, and numbered 0 to 27.
            if (_VirtualReferences[0] == null)
            {
                _VirtualReferences[0] = new CVirtualReference();
            }
            _VirtualReferences[0].SetDefaultValues();
            _VirtualReferences[0].ObjectIndex = 0;
            if (_VirtualReferences[1] == null)
            {
                _VirtualReferences[1] = new CVirtualReference();
            }
            _VirtualReferences[1].SetDefaultValues();
            _VirtualReferences[1].ObjectIndex = 1;
            if (_VirtualReferences[2] == null)
            {
                _VirtualReferences[2] = new CVirtualReference();
            }
            _VirtualReferences[2].SetDefaultValues();
            _VirtualReferences[2].ObjectIndex = 2;
            if (_VirtualReferences[3] == null)
            {
                _VirtualReferences[3] = new CVirtualReference();
            }
            _VirtualReferences[3].SetDefaultValues();
            _VirtualReferences[3].ObjectIndex = 3;
            if (_VirtualReferences[4] == null)
            {
                _VirtualReferences[4] = new CVirtualReference();
            }
            _VirtualReferences[4].SetDefaultValues();
            _VirtualReferences[4].ObjectIndex = 4;
            if (_VirtualReferences[5] == null)
            {
                _VirtualReferences[5] = new CVirtualReference();
            }
            _VirtualReferences[5].SetDefaultValues();
            _VirtualReferences[5].ObjectIndex = 5;
            if (_VirtualReferences[6] == null)
            {
                _VirtualReferences[6] = new CVirtualReference();
            }
            _VirtualReferences[6].SetDefaultValues();
            _VirtualReferences[6].ObjectIndex = 6;
            if (_VirtualReferences[7] == null)
            {
                _VirtualReferences[7] = new CVirtualReference();
            }
            _VirtualReferences[7].SetDefaultValues();
            _VirtualReferences[7].ObjectIndex = 7;
            if (_VirtualReferences[8] == null)
            {
                _VirtualReferences[8] = new CVirtualReference();
            }
            _VirtualReferences[8].SetDefaultValues();
            _VirtualReferences[8].ObjectIndex = 8;
            if (_VirtualReferences[9] == null)
            {
                _VirtualReferences[9] = new CVirtualReference();
            }
            _VirtualReferences[9].SetDefaultValues();
            _VirtualReferences[9].ObjectIndex = 9;
            if (_VirtualReferences[10] == null)
            {
                _VirtualReferences[10] = new CVirtualReference();
            }
            _VirtualReferences[10].SetDefaultValues();
            _VirtualReferences[10].ObjectIndex = 10;
            if (_VirtualReferences[11] == null)
            {
                _VirtualReferences[11] = new CVirtualReference();
            }
            _VirtualReferences[11].SetDefaultValues();
            _VirtualReferences[11].ObjectIndex = 11;
            if (_VirtualReferences[12] == null)
            {
                _VirtualReferences[12] = new CVirtualReference();
            }
            _VirtualReferences[12].SetDefaultValues();
            _VirtualReferences[12].ObjectIndex = 12;
            if (_VirtualReferences[13] == null)
            {
                _VirtualReferences[13] = new CVirtualReference();
            }
            _VirtualReferences[13].SetDefaultValues();
            _VirtualReferences[13].ObjectIndex = 13;
            if (_VirtualReferences[14] == null)
            {
                _VirtualReferences[14] = new CVirtualReference();
            }
            _VirtualReferences[14].SetDefaultValues();
            _VirtualReferences[14].ObjectIndex = 14;
            if (_VirtualReferences[15] == null)
            {
                _VirtualReferences[15] = new CVirtualReference();
            }
            _VirtualReferences[15].SetDefaultValues();
            _VirtualReferences[15].ObjectIndex = 15;
            if (_VirtualReferences[16] == null)
            {
                _VirtualReferences[16] = new CVirtualReference();
            }
            _VirtualReferences[16].SetDefaultValues();
            _VirtualReferences[16].ObjectIndex = 16;
            if (_VirtualReferences[17] == null)
            {
                _VirtualReferences[17] = new CVirtualReference();
            }
            _VirtualReferences[17].SetDefaultValues();
            _VirtualReferences[17].ObjectIndex = 17;
            if (_VirtualReferences[18] == null)
            {
                _VirtualReferences[18] = new CVirtualReference();
            }
            _VirtualReferences[18].SetDefaultValues();
            _VirtualReferences[18].ObjectIndex = 18;
            if (_VirtualReferences[19] == null)
            {
                _VirtualReferences[19] = new CVirtualReference();
            }
            _VirtualReferences[19].SetDefaultValues();
            _VirtualReferences[19].ObjectIndex = 19;
            if (_VirtualReferences[20] == null)
            {
                _VirtualReferences[20] = new CVirtualReference();
            }
            _VirtualReferences[20].SetDefaultValues();
            _VirtualReferences[20].ObjectIndex = 20;
            if (_VirtualReferences[21] == null)
            {
                _VirtualReferences[21] = new CVirtualReference();
            }
            _VirtualReferences[21].SetDefaultValues();
            _VirtualReferences[21].ObjectIndex = 21;
            if (_VirtualReferences[22] == null)
            {
                _VirtualReferences[22] = new CVirtualReference();
            }
            _VirtualReferences[22].SetDefaultValues();
            _VirtualReferences[22].ObjectIndex = 22;
            if (_VirtualReferences[23] == null)
            {
                _VirtualReferences[23] = new CVirtualReference();
            }
            _VirtualReferences[23].SetDefaultValues();
            _VirtualReferences[23].ObjectIndex = 23;
            if (_VirtualReferences[24] == null)
            {
                _VirtualReferences[24] = new CVirtualReference();
            }
            _VirtualReferences[24].SetDefaultValues();
            _VirtualReferences[24].ObjectIndex = 24;
            if (_VirtualReferences[25] == null)
            {
                _VirtualReferences[25] = new CVirtualReference();
            }
            _VirtualReferences[25].SetDefaultValues();
            _VirtualReferences[25].ObjectIndex = 25;
            if (_VirtualReferences[26] == null)
            {
                _VirtualReferences[26] = new CVirtualReference();
            }
            _VirtualReferences[26].SetDefaultValues();
            _VirtualReferences[26].ObjectIndex = 26;
            if (_VirtualReferences[27] == null)
            {
                _VirtualReferences[27] = new CVirtualReference();
            }
            _VirtualReferences[27].SetDefaultValues();
            _VirtualReferences[27].ObjectIndex = 27;

        }


        /// <summary>
        /// Copies another instance's values into this object's existing children, slot by slot,
        /// instead of replacing them. References already held to this object's children therefore
        /// stay valid. A null argument or an object of another type is ignored without any change.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
                return;
            if(!(obj is CTimp128TDeviceProps typedObject))
                return;

            // The base-level values are copied before any child.
            base.SetValues(typedObject);
            // Each slot copies from the slot with the same index in the source. Both sides need a
            // non-null child in every slot.
            Microphones[0].SetValues(typedObject.Microphones[0]);
            Microphones[1].SetValues(typedObject.Microphones[1]);
            Microphones[2].SetValues(typedObject.Microphones[2]);
            Microphones[3].SetValues(typedObject.Microphones[3]);
            Microphones[4].SetValues(typedObject.Microphones[4]);
            Microphones[5].SetValues(typedObject.Microphones[5]);
            Microphones[6].SetValues(typedObject.Microphones[6]);
            Microphones[7].SetValues(typedObject.Microphones[7]);
            Microphones[8].SetValues(typedObject.Microphones[8]);
            Microphones[9].SetValues(typedObject.Microphones[9]);
            Microphones[10].SetValues(typedObject.Microphones[10]);
            Microphones[11].SetValues(typedObject.Microphones[11]);

            Outputs[0].SetValues(typedObject.Outputs[0]);
            Outputs[1].SetValues(typedObject.Outputs[1]);
            Outputs[2].SetValues(typedObject.Outputs[2]);
            Outputs[3].SetValues(typedObject.Outputs[3]);
            Outputs[4].SetValues(typedObject.Outputs[4]);
            Outputs[5].SetValues(typedObject.Outputs[5]);
            Outputs[6].SetValues(typedObject.Outputs[6]);
            Outputs[7].SetValues(typedObject.Outputs[7]);

            // TelcoProps copies into the existing instance as well.
            TelcoProps.SetValues(typedObject.TelcoProps);

            // The same slot-for-slot copy covers all 28 virtual references.
            VirtualReferences[0].SetValues(typedObject.VirtualReferences[0]);
            VirtualReferences[1].SetValues(typedObject.VirtualReferences[1]);
            VirtualReferences[2].SetValues(typedObject.VirtualReferences[2]);
            VirtualReferences[3].SetValues(typedObject.VirtualReferences[3]);
            VirtualReferences[4].SetValues(typedObject.VirtualReferences[4]);
            VirtualReferences[5].SetValues(typedObject.VirtualReferences[5]);
            VirtualReferences[6].SetValues(typedObject.VirtualReferences[6]);
            VirtualReferences[7].SetValues(typedObject.VirtualReferences[7]);
            VirtualReferences[8].SetValues(typedObject.VirtualReferences[8]);
            VirtualReferences[9].SetValues(typedObject.VirtualReferences[9]);
            VirtualReferences[10].SetValues(typedObject.VirtualReferences[10]);
            VirtualReferences[11].SetValues(typedObject.VirtualReferences[11]);
            VirtualReferences[12].SetValues(typedObject.VirtualReferences[12]);
            VirtualReferences[13].SetValues(typedObject.VirtualReferences[13]);
            VirtualReferences[14].SetValues(typedObject.VirtualReferences[14]);
            VirtualReferences[15].SetValues(typedObject.VirtualReferences[15]);
            VirtualReferences[16].SetValues(typedObject.VirtualReferences[16]);
            VirtualReferences[17].SetValues(typedObject.VirtualReferences[17]);
            VirtualReferences[18].SetValues(typedObject.VirtualReferences[18]);
            VirtualReferences[19].SetValues(typedObject.VirtualReferences[19]);
            VirtualReferences[20].SetValues(typedObject.VirtualReferences[20]);
            VirtualReferences[21].SetValues(typedObject.VirtualReferences[21]);
            VirtualReferences[22].SetValues(typedObject.VirtualReferences[22]);
            VirtualReferences[23].SetValues(typedObject.VirtualReferences[23]);
            VirtualReferences[24].SetValues(typedObject.VirtualReferences[24]);
            VirtualReferences[25].SetValues(typedObject.VirtualReferences[25]);
            VirtualReferences[26].SetValues(typedObject.VirtualReferences[26]);
            VirtualReferences[27].SetValues(typedObject.VirtualReferences[27]);
        }

        /// <summary>
        /// True only for another CTimp128TDeviceProps whose base part and every child, compared
        /// slot by slot in the same order that SetValues uses, report equal. The &amp;&amp; chain
        /// stops at the first mismatch, so later children are not compared.
        /// </summary>
        public override bool Equals(object other)
        {
            if (!(other is CTimp128TDeviceProps obj))
                return false;
            return base.Equals(other)
                   && Microphones[0].Equals(obj.Microphones[0]) 
                   && Microphones[1].Equals(obj.Microphones[1]) 
                   && Microphones[2].Equals(obj.Microphones[2]) 
                   && Microphones[3].Equals(obj.Microphones[3]) 
                   && Microphones[4].Equals(obj.Microphones[4]) 
                   && Microphones[5].Equals(obj.Microphones[5]) 
                   && Microphones[6].Equals(obj.Microphones[6]) 
                   && Microphones[7].Equals(obj.Microphones[7]) 
                   && Microphones[8].Equals(obj.Microphones[8]) 
                   && Microphones[9].Equals(obj.Microphones[9]) 
                   && Microphones[10].Equals(obj.Microphones[10]) 
                   && Microphones[11].Equals(obj.Microphones[11]) 
                   && Outputs[0].Equals(obj.Outputs[0])
                   && Outputs[1].Equals(obj.Outputs[1])
                   && Outputs[2].Equals(obj.Outputs[2])
                   && Outputs[3].Equals(obj.Outputs[3])
                   && Outputs[4].Equals(obj.Outputs[4])
                   && Outputs[5].Equals(obj.Outputs[5])
                   && Outputs[6].Equals(obj.Outputs[6])
                   && Outputs[7].Equals(obj.Outputs[7])
                   && TelcoProps.Equals(obj.TelcoProps)
                   && VirtualReferences[0].Equals(obj.VirtualReferences[0])
                   && VirtualReferences[1].Equals(obj.VirtualReferences[1])
                   && VirtualReferences[2].Equals(obj.VirtualReferences[2])
                   && VirtualReferences[3].Equals(obj.VirtualReferences[3])
                   && VirtualReferences[4].Equals(obj.VirtualReferences[4])
                   && VirtualReferences[5].Equals(obj.VirtualReferences[5])
                   && VirtualReferences[6].Equals(obj.VirtualReferences[6])
                   && VirtualReferences[7].Equals(obj.VirtualReferences[7])
                   && VirtualReferences[8].Equals(obj.VirtualReferences[8])
                   && VirtualReferences[9].Equals(obj.VirtualReferences[9])
                   && VirtualReferences[10].Equals(obj.VirtualReferences[10])
                   && VirtualReferences[11].Equals(obj.VirtualReferences[11])
                   && VirtualReferences[12].Equals(obj.VirtualReferences[12])
                   && VirtualReferences[13].Equals(obj.VirtualReferences[13])
                   && VirtualReferences[14].Equals(obj.VirtualReferences[14])
                   && VirtualReferences[15].Equals(obj.VirtualReferences[15])
                   && VirtualReferences[16].Equals(obj.VirtualReferences[16])
                   && VirtualReferences[17].Equals(obj.VirtualReferences[17])
                   && VirtualReferences[18].Equals(obj.VirtualReferences[18])
                   && VirtualReferences[19].Equals(obj.VirtualReferences[19])
                   && VirtualReferences[20].Equals(obj.VirtualReferences[20])
                   && VirtualReferences[21].Equals(obj.VirtualReferences[21])
                   && VirtualReferences[22].Equals(obj.VirtualReferences[22])
                   && VirtualReferences[23].Equals(obj.VirtualReferences[23])
                   && VirtualReferences[24].Equals(obj.VirtualReferences[24])
                   && VirtualReferences[25].Equals(obj.VirtualReferences[25])
                   && VirtualReferences[26].Equals(obj.VirtualReferences[26])
                   && VirtualReferences[27].Equals(obj.VirtualReferences[27])
                ;
        }
        /// <summary>
        /// Hashes only the base part. Equals also requires base.Equals to hold, so two equal
        /// objects share a base hash as long as the base keeps its own Equals and hash consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Adds no checks of its own, and the children are not validated here.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid();
        }

        /// <summary>
        /// Sets the Location Nodes for this object and all dependents object
        /// </summary>
        /// <param name="nodes"></param>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode=true)
        {
            // A null parent path leaves this object and its children untouched.
            if (nodes == null) return;
            // With addNode true, this object's path becomes the parent path plus one node for
            // itself. With false, the path already stored in LocationID is kept and only passed
            // on, and the given nodes are used only for the null check.
            if (addNode)
            {
                // The node identifies this object by its ObjectIndex together with the
                // Timp128TDeviceProps data type.
                var node = new CIDNode
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.Timp128TDeviceProps
                };
                // clone locationid and add itself
                var cnodes = new CIDNode[nodes.Length + 1];
                // Copying into a new array leaves the caller's array unchanged, so it can also
                // serve sibling objects. For example, parent path [R, D] becomes [R, D, self]
                // here.
                for (var i = 0; i < nodes.Length; i++)
                {
                    cnodes[i] = nodes[i];
                }

                cnodes[cnodes.Length - 1] = node;
                LocationID.IDNode = cnodes;
            }
            // The base part gets the finished path with addNode false, so it does not append a
            // second node for this object.
            base.SetLocationNodes(LocationID.IDNode, false);
            // Every microphone receives this object's complete path as its parent path.
            foreach (var v in _Microphones)
            {
                v.SetLocationNodes(LocationID.IDNode);
            }
            // Outputs receive the same parent path.
            foreach (var v in _Outputs)
            {
                v.SetLocationNodes(LocationID.IDNode);
            }

            // TelcoProps and the virtual references below also hang under this object's path.
            TelcoProps.SetLocationNodes(LocationID.IDNode);
            foreach (var v in _VirtualReferences)
            {
                v.SetLocationNodes(LocationID.IDNode);
            }
        }
        public override CBaseObject GetObject(CLocationID locationid)
        {
            // Stays null when the query does not lead to this object or below it.
            CBaseObject obj = null;
            // A null query returns null before any path is read.
            if (locationid == null) return obj;

            // Treats this object's path as a prefix of the query. With this object at [A, B]: [A,
            // B] returns this object, [A, B, C] is handed to the children, and [A, X] or [A]
            // returns null.
            var idNodeCount = LocationID.IDNode.Length;

            // A query shorter than this object's own path cannot point at this object or anything
            // below it.
            if (idNodeCount <= locationid.IDNode.Length)
            {
                var isGoodStart = true;
                for (var i = 0; i < idNodeCount; i++)
                {
                    // Moves on while the nodes agree. The first node that differs ends the check.
                    if (LocationID.IDNode[i].Equals(locationid.IDNode[i])) continue;

                    isGoodStart = false;

                    break;
                }
                if (isGoodStart)
                {
                    // A query longer than this object's path means the target lies below this
                    // object, so the children are searched.
                    if (locationid.IDNode.Length > idNodeCount)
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
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var ret = false;
            if (locationid == null) return ret;
            return ret;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var ret = false;
            if (roomlocationid == null) return false;
            return ret;
        }

        /// <summary>
        /// Resolves the target with GetObject. If the target is this object, the base part answers.
        /// Otherwise the found child is asked, and it resolves the same location again from its own
        /// level. A location that resolves to nothing yields null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object ret = null;
            var obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CTimp128TDeviceProps)
                {
                    ret = base.GetValue(locationid, propertyid);
                }
                else
                {
                    ret = obj?.GetValue(locationid, propertyid);
                }
            }

            return ret;
        }
        /// <summary>
        /// Same routing as GetValue, but through GetRoomObject, which searches only the children.
        /// Nothing found yields null.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object ret = null;
            var obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CTimp128TDeviceProps)
                {
                    ret = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    ret = obj?.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return ret;
        }
        /// <summary>
        /// Same routing again, through GetStackObject. A stack location that no child claims yields
        /// null.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object ret = null;
            var obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CTimp128TDeviceProps)
                {
                    ret = base.GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    ret = obj?.GetStackValue(stacklocationid, propertyid);
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns false when no object matches the location. Otherwise it returns the result from
        /// whichever level handles the write.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            var ret = false;
            var obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CTimp128TDeviceProps)
                {
                    ret = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    // obj is non-null inside this branch, so the bool cast always receives a
                    // value.
                    ret = (bool)obj?.SetValue(locationid, propertyid, value);
                }
            }

            return ret;
        }
        /// <summary>
        /// Room-path version of SetValue. It returns false when no child claims the room location.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            var ret = false;
            var obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CTimp128TDeviceProps)
                {
                    ret = base.SetRoomValue(roomlocationid, propertyid, value);

                }
                else
                {
                    ret = (bool)obj?.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return ret;
        }
        /// <summary>
        /// Stack-path version of SetValue, resolved through GetStackObject.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            var ret = false;
            var obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CTimp128TDeviceProps)
                {
                    ret = base.SetStackValue(stacklocationid, propertyid, value);

                }
                else
                {
                    ret = (bool)obj?.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return ret;
        }


        /// <summary>
        /// Builds the clone through the copy constructor, so the clone gets its own child
        /// instances, filled by SetValues.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CTimp128TDeviceProps(this);
        }
        /// <summary>
        /// Does not test this object itself. It asks the children in the fixed order (microphones,
        /// outputs, telco, virtual references) and returns the first non-null answer. When two
        /// children match, the earlier one wins: microphone 3 comes before output 0.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject ret = null;

            // ret is still null at this point, and the check keeps the four stages uniform.
            if (ret == null)
            {
                foreach (var item in _Microphones)
                {
                    ret = item.GetRoomObject(locationid);

                    if (ret != null) break;
                }
            }

            if (ret == null)
            {
                foreach (var item in _Outputs)
                {
                    ret = item.GetRoomObject(locationid);

                    if (ret != null) break;
                }
            }

            // TelcoProps is asked only when no microphone or output answered.
            ret ??= TelcoProps.GetRoomObject(locationid);

            if (ret == null)
            {
                foreach (var item in _VirtualReferences)
                {
                    ret = item.GetRoomObject(locationid);

                    if (ret != null) break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Offers obj to the children in the fixed order and stops at the first one that accepts
        /// it, so at most one child takes it. A null obj returns false without asking any child.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            var ret = false;
            if (obj == null) return ret;

            if (!ret)
            {
                foreach (var item in _Microphones)
                {
                    ret = item.SetRoomObjectByParent(parentlocationid, obj);

                    if (ret) break;
                }
            }

            if (!ret)
            {
                foreach (var item in _Outputs)
                {
                    ret = item.SetRoomObjectByParent(parentlocationid, obj);

                    if (ret) break;
                }
            }

            if (!ret)
            {
                // TelcoProps is offered the object only when no microphone or output took it.
                ret = TelcoProps.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!ret)
            {
                foreach (var item in _VirtualReferences)
                {
                    ret = item.SetRoomObjectByParent(parentlocationid, obj);

                    if (ret) break;
                }
            }

            return ret;
        }


        /// <summary>
        /// Asks the children in order to remove the room object, until one reports a removal; the
        /// value returned is true when any did.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            var ret = false;

            // Microphones are asked first, and the loop ends at the first one that reports a
            // removal.
            foreach (var item in _Microphones)
            {
                ret = item.RemoveRoomObject(parentlocationid, rmlocationid);
                if (ret) break;
            }
            foreach (var item in _Outputs)
            {
                // Once ret is true, the || short-circuits and no further child is called, and the
                // break ends the loop.
                ret = ret || item.RemoveRoomObject(parentlocationid, rmlocationid);
                if (ret) break;
            }

            // The same short-circuit skips TelcoProps when an earlier child already removed the
            // object.
            ret = ret || TelcoProps.RemoveRoomObject(parentlocationid, rmlocationid);

            foreach (var item in _VirtualReferences)
            {
                ret = ret || item.RemoveRoomObject(parentlocationid, rmlocationid);
                if (ret) break;
            }

            return ret;
        }


        /// <summary>
        /// Sets the Room Location Nodes for this object and all dependents object
        /// </summary>
        /// <param name="nodes"></param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // A null room path leaves everything untouched.
            if (nodes == null) return;
            var ts = nodes;
            // With addNode true, the room path gets the last node of this object's location path;
            // room path [R1] becomes [R1, self]. That node exists only after SetLocationNodes has
            // run, and Last throws InvalidOperationException on an empty path.
            if (addNode)
            {
                // clone locationid and add itself
                ts = nodes.Append(LocationID.IDNode.Last()).ToArray();
            }
            // The base part receives the extended path and is told not to add to it again.
            base.SetRoomLocationNodes(ts,false);
            // need to loop
            foreach (var v in _Microphones)
            {
                // Array children get both addNode and addParentNode true, and null slots are
                // skipped. The children decide what the flags do.
                v?.SetRoomLocationNodes(ts, true, true);
            }
            foreach (var v in _Outputs)
            {
                v?.SetRoomLocationNodes(ts, true, true);
            }

            // TelcoProps is called without a null guard and with addParentNode false, unlike the
            // array children.
            TelcoProps.SetRoomLocationNodes(ts,true, false);
            foreach (var v in _VirtualReferences)
            {
                v?.SetRoomLocationNodes(ts, true, true);
            }
        }
        /// <summary>
        /// Sets the Stack Location Nodes for this object and all dependents object
        /// </summary>
        /// <param name="nodes"></param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Passes the stack path and addNode unchanged to every child. It adds no node for this
            // object and does not call the base, so this level leaves no mark in the stack path.
            // Null array slots are skipped.
            if (nodes == null) return;
            // need to loop
            foreach (var v in _Microphones)
            {
                v?.SetStackLocationNodes(nodes,addNode);
            }
            foreach (var v in _Outputs)
            {
                v?.SetStackLocationNodes(nodes,addNode);
            }

            TelcoProps.SetStackLocationNodes(nodes,addNode);
            foreach (var v in _VirtualReferences)
            {
                v?.SetStackLocationNodes(nodes,addNode);
            }
        }
        /// <summary>
        /// Gets the Object from the Stack Location ID
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // Like GetRoomObject, this searches only the children in the fixed order and returns
            // the first match. This object is not tested itself.
            CBaseObject ret = null;

            if (ret == null)
            {
                foreach (var item in _Microphones)
                {
                    ret = item.GetStackObject(locationid);
                    if (ret != null) break;
                }
            }

            if (ret == null)
            {
                foreach (var item in _Outputs)
                {
                    ret = item.GetStackObject(locationid);
                    if (ret != null) break;
                }
            }

            // TelcoProps is tried only after every microphone and output has returned null.
            ret ??= TelcoProps.GetStackObject(locationid);

            if (ret == null)
            {
                foreach (var item in _VirtualReferences)
                {
                    ret = item.GetStackObject(locationid);
                    if (ret != null) break;
                }
            }

            return ret;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            var ret = false;
            if (stacklocationid == null) return ret;

            return ret;
        }


        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null location removes nothing. Otherwise the base part handles its own removal
            // first.
            if (locationid == null) return;
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // Tracks whether any slot was cleared, so the refill and the notification happen at
            // most once per array.
            var arrayChanged = false;
            // Each child whose path equals locationid is dropped. When exactMatch is false, any
            // child whose path agrees with locationid over their common length is dropped too. Otherwise the removal is passed down to the child.
            for (var i = 0; i < Microphones.Length; i++)
            {
                // An exact path match removes the child whatever exactMatch is.
                if (Microphones[i].LocationID.Equals(locationid))
                {
                    Microphones[i] = null;
                    arrayChanged = true;
                }
                else
                {
                    var couldMatch = true;
                    // Every node of the shorter path is compared. For example, child path [A,B,C]
                    // and locationid [A,B,D] differ at the last node, so they do not match.
                    var minIDNodeLength = Math.Min(Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                    for (var j = 0; j < minIDNodeLength; j++)
                    {
                        if (Microphones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])) continue;

                        couldMatch = false;

                        break;
                    }

                    // With exactMatch true, only the exact test above removes a child, and any
                    // other child is asked to search its own descendants. For example, child [A,
                    // B, M0] and target [A, B, M0, X] with exactMatch true give no exact match, so
                    // the child removes X itself.
                    if (couldMatch && !exactMatch)
                    {
                        Microphones[i] = null;
                        arrayChanged = true;
                    }
                    else
                    {
                        // NOTE: if it is the same object changed, but this level will get changed in the next iteration
                        // since exact match will be true
                        Microphones[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                    
                }
            }

            // Removed slots become null and are then refilled in place with a fresh default child
            // carrying the slot's index, so the array keeps its length and no slot stays null.
            if (arrayChanged)
            {
                // A refilled slot gets a new child with only its ObjectIndex set. No
                // SetDefaultValues call and no location path is applied here.
                for (var i = 0; i < _Microphones.Length; i++)
                    if (_Microphones[i] == null) _Microphones[i] = new CMicrophone { ObjectIndex = (uint)i };
                // One notification names the whole Microphones property after all refills.
                OnPropertyChanged(nameof(Microphones));
            }

            // Reset before the outputs pass, so a removal among the microphones does not trigger
            // an outputs refill.
            arrayChanged = false;
            // Outputs follow the same rules as the microphones: an exact match removes, a prefix
            // match removes only when exactMatch is false, and anything else is passed down.
            for (var i = 0; i < Outputs.Length; i++)
            {
                if (Outputs[i].LocationID.Equals(locationid))
                {
                    Outputs[i] = null;
                    arrayChanged = true;
                }
                else
                {
                    var couldMatch = true;
                    var minIDNodeLength = Math.Min(Outputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                    for (var j = 0; j < minIDNodeLength; j++)
                    {
                        if (Outputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])) continue;

                        couldMatch = false;

                        break;
                    }
                    if (couldMatch && !exactMatch)
                    {
                        Outputs[i] = null;
                        arrayChanged = true;
                    }
                    else
                    {
                        // NOTE: if it is the same object changed, but this level will get changed in the next iteration
                        // since exact match will be true
                        Outputs[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }

                }
            }


            if (arrayChanged)
            {
                // Empty output slots are refilled in place with their index, keeping eight
                // non-null entries.
                for (var i = 0; i < _Outputs.Length; i++)
                    if (_Outputs[i] == null) _Outputs[i] = new COutput { ObjectIndex = (uint)i };
                OnPropertyChanged(nameof(Outputs));
            }


            // TelcoProps is matched only exactly; the prefix rule is not applied to it. On a match
            // it is replaced through the setter, which raises a notification. Otherwise the
            // removal is passed down.
            if (TelcoProps.LocationID.Equals(locationid))
            {
                TelcoProps = new CTelcoProps();
            }
            else
            {
                TelcoProps.RemoveObjectAndChildren(locationid, exactMatch);
            }

            // Reset again so that only virtual-reference removals lead to their refill.
            arrayChanged = false;
            // Virtual references use the same exact-match, prefix-match and pass-down rules as the
            // microphones.
            for (var i = 0; i < VirtualReferences.Length; i++)
            {
                if (VirtualReferences[i].LocationID.Equals(locationid))
                {
                    VirtualReferences[i] = null;
                    arrayChanged = true;
                }
                else
                {
                    var couldMatch = true;
                    var minIDNodeLength = Math.Min(VirtualReferences[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                    for (var j = 0; j < minIDNodeLength; j++)
                    {
                        if (VirtualReferences[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])) continue;

                        couldMatch = false;

                        break;
                    }
                    if (couldMatch && !exactMatch)
                    {
                        VirtualReferences[i] = null;
                        arrayChanged = true;
                    }
                    else
                    {
                        // NOTE: if it is the same object changed, but this level will get changed in the next iteration
                        // since exact match will be true
                        VirtualReferences[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }

                }
            }


            if (arrayChanged)
            {
                // Empty slots are refilled with their index, so all 28 entries are non-null
                // afterwards.
                for (var i = 0; i < _VirtualReferences.Length; i++)
                    if (_VirtualReferences[i] == null) _VirtualReferences[i] = new CVirtualReference { ObjectIndex = (uint)i };
                OnPropertyChanged(nameof(VirtualReferences));
            }


        }

        /// <summary>
        /// Sets a child property by its name. Unknown names go to the base, whose result is
        /// returned. A value of the wrong type throws InvalidCastException. Null passes the cast,
        /// and the array setters then ignore it.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            // The four names handled here report success without checking the value further.
            var ret = true;
            switch (name)
            {
                case "Microphones":
                    Microphones = (CMicrophone[])obj;
                    break;
                case "Outputs":
                    Outputs = (COutput[])obj;
                    break;
                case "TelcoProps":
                    TelcoProps = (CTelcoProps)obj;
                    break;
                case "VirtualReferences":
                    VirtualReferences = (CVirtualReference[])obj;
                    break;
                default:
                    ret = base.SetObjectProperty(name, obj);
                    break;
            }
            return ret;
        }
        /// <summary>
        /// Returns the live arrays and the TelcoProps instance, not copies, so changes made through
        /// the result act on this object. Unknown names are answered by the base.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Microphones":
                    return Microphones;
                case "Outputs":
                    return Outputs;
                case "TelcoProps":
                    return TelcoProps;
                case "VirtualReferences":
                    return VirtualReferences;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Builds one element for this object and adds it to rootNode only after every part has
        /// been written, so a failure leaves rootNode unchanged. Returns false for a null rootNode,
        /// at the first part that fails, or on an ArgumentException.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;
            bool ret;
            try
            {
                // The element name is the fixed tag, or name plus "_Timp128TDeviceProps" when a
                // name is given: name "Dev" gives Dev_Timp128TDeviceProps.
                var thisNode = new XElement(string.IsNullOrEmpty(name) ? "Timp128TDeviceProps" : name + "_Timp128TDeviceProps");
                // Records the slot index passed in by the caller, which defaults to 0. FromXml
                // reads it back from this attribute.
                thisNode.SetAttributeValue("XmlArrayIndex", index);
                // The base part writes into this element first. Its failure ends the method before
                // any child is written.
                ret = base.ToXml(ref thisNode);
                if (!ret)  return ret;
                // Attributes that FromXml did not recognise are written back, so unknown content
                // survives a load and save.
                foreach (var item in _UnknownAttributes)
                {
                    thisNode.SetAttributeValue(item.Name, item.Value);
                }
                // Null slots are skipped. Each child writes itself under the name Microphones,
                // with its slot number passed as the index.
                if (Microphones[0] != null)
                {
                    ret = Microphones[0].ToXml(ref thisNode, "Microphones", 0);
                    if (!ret)  return ret;
                }
                if (Microphones[1] != null)
                {
                    ret = Microphones[1].ToXml(ref thisNode, "Microphones", 1);
                    if (!ret)  return ret;
                }
                if (Microphones[2] != null)
                {
                    ret = Microphones[2].ToXml(ref thisNode, "Microphones", 2);
                    if (!ret)  return ret;
                }
                if (Microphones[3] != null)
                {
                    ret = Microphones[3].ToXml(ref thisNode, "Microphones", 3);
                    if (!ret)  return ret;
                }
                if (Microphones[4] != null)
                {
                    ret = Microphones[4].ToXml(ref thisNode, "Microphones", 4);
                    if (!ret)  return ret;
                }
                if (Microphones[5] != null)
                {
                    ret = Microphones[5].ToXml(ref thisNode, "Microphones", 5);
                    if (!ret)  return ret;
                }
                if (Microphones[6] != null)
                {
                    ret = Microphones[6].ToXml(ref thisNode, "Microphones", 6);
                    if (!ret)  return ret;
                }
                if (Microphones[7] != null)
                {
                    ret = Microphones[7].ToXml(ref thisNode, "Microphones", 7);
                    if (!ret)  return ret;
                }
                if (Microphones[8] != null)
                {
                    ret = Microphones[8].ToXml(ref thisNode, "Microphones", 8);
                    if (!ret)  return ret;
                }
                if (Microphones[9] != null)
                {
                    ret = Microphones[9].ToXml(ref thisNode, "Microphones", 9);
                    if (!ret)  return ret;
                }
                if (Microphones[10] != null)
                {
                    ret = Microphones[10].ToXml(ref thisNode, "Microphones", 10);
                    if (!ret)  return ret;
                }
                if (Microphones[11] != null)
                {
                    ret = Microphones[11].ToXml(ref thisNode, "Microphones", 11);
                    if (!ret)  return ret;
                }
                // Outputs are written after all microphones, each with its slot number as the
                // index.
                if (Outputs[0] != null)
                {
                    ret = Outputs[0].ToXml(ref thisNode, "Outputs", 0);
                    if (!ret)  return ret;
                }
                if (Outputs[1] != null)
                {
                    ret = Outputs[1].ToXml(ref thisNode, "Outputs", 1);
                    if (!ret)  return ret;
                }
                if (Outputs[2] != null)
                {
                    ret = Outputs[2].ToXml(ref thisNode, "Outputs", 2);
                    if (!ret)  return ret;
                }
                if (Outputs[3] != null)
                {
                    ret = Outputs[3].ToXml(ref thisNode, "Outputs", 3);
                    if (!ret)  return ret;
                }
                if (Outputs[4] != null)
                {
                    ret = Outputs[4].ToXml(ref thisNode, "Outputs", 4);
                    if (!ret)  return ret;
                }
                if (Outputs[5] != null)
                {
                    ret = Outputs[5].ToXml(ref thisNode, "Outputs", 5);
                    if (!ret)  return ret;
                }
                if (Outputs[6] != null)
                {
                    ret = Outputs[6].ToXml(ref thisNode, "Outputs", 6);
                    if (!ret)  return ret;
                }
                if (Outputs[7] != null)
                {
                    ret = Outputs[7].ToXml(ref thisNode, "Outputs", 7);
                    if (!ret)  return ret;
                }
                // TelcoProps is written once and without an index.
                if (TelcoProps != null)
                {
                    ret = TelcoProps.ToXml(ref thisNode, "TelcoProps");
                    if (!ret)  return ret;
                }
                // The virtual references come last, each with its slot number from 0 to 27.
                if (VirtualReferences[0] != null)
                {
                    ret = VirtualReferences[0].ToXml(ref thisNode, "VirtualReferences", 0);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[1] != null)
                {
                    ret = VirtualReferences[1].ToXml(ref thisNode, "VirtualReferences", 1);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[2] != null)
                {
                    ret = VirtualReferences[2].ToXml(ref thisNode, "VirtualReferences", 2);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[3] != null)
                {
                    ret = VirtualReferences[3].ToXml(ref thisNode, "VirtualReferences", 3);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[4] != null)
                {
                    ret = VirtualReferences[4].ToXml(ref thisNode, "VirtualReferences", 4);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[5] != null)
                {
                    ret = VirtualReferences[5].ToXml(ref thisNode, "VirtualReferences", 5);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[6] != null)
                {
                    ret = VirtualReferences[6].ToXml(ref thisNode, "VirtualReferences", 6);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[7] != null)
                {
                    ret = VirtualReferences[7].ToXml(ref thisNode, "VirtualReferences", 7);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[8] != null)
                {
                    ret = VirtualReferences[8].ToXml(ref thisNode, "VirtualReferences", 8);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[9] != null)
                {
                    ret = VirtualReferences[9].ToXml(ref thisNode, "VirtualReferences", 9);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[10] != null)
                {
                    ret = VirtualReferences[10].ToXml(ref thisNode, "VirtualReferences", 10);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[11] != null)
                {
                    ret = VirtualReferences[11].ToXml(ref thisNode, "VirtualReferences", 11);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[12] != null)
                {
                    ret = VirtualReferences[12].ToXml(ref thisNode, "VirtualReferences", 12);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[13] != null)
                {
                    ret = VirtualReferences[13].ToXml(ref thisNode, "VirtualReferences", 13);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[14] != null)
                {
                    ret = VirtualReferences[14].ToXml(ref thisNode, "VirtualReferences", 14);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[15] != null)
                {
                    ret = VirtualReferences[15].ToXml(ref thisNode, "VirtualReferences", 15);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[16] != null)
                {
                    ret = VirtualReferences[16].ToXml(ref thisNode, "VirtualReferences", 16);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[17] != null)
                {
                    ret = VirtualReferences[17].ToXml(ref thisNode, "VirtualReferences", 17);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[18] != null)
                {
                    ret = VirtualReferences[18].ToXml(ref thisNode, "VirtualReferences", 18);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[19] != null)
                {
                    ret = VirtualReferences[19].ToXml(ref thisNode, "VirtualReferences", 19);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[20] != null)
                {
                    ret = VirtualReferences[20].ToXml(ref thisNode, "VirtualReferences", 20);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[21] != null)
                {
                    ret = VirtualReferences[21].ToXml(ref thisNode, "VirtualReferences", 21);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[22] != null)
                {
                    ret = VirtualReferences[22].ToXml(ref thisNode, "VirtualReferences", 22);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[23] != null)
                {
                    ret = VirtualReferences[23].ToXml(ref thisNode, "VirtualReferences", 23);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[24] != null)
                {
                    ret = VirtualReferences[24].ToXml(ref thisNode, "VirtualReferences", 24);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[25] != null)
                {
                    ret = VirtualReferences[25].ToXml(ref thisNode, "VirtualReferences", 25);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[26] != null)
                {
                    ret = VirtualReferences[26].ToXml(ref thisNode, "VirtualReferences", 26);
                    if (!ret)  return ret;
                }
                if (VirtualReferences[27] != null)
                {
                    ret = VirtualReferences[27].ToXml(ref thisNode, "VirtualReferences", 27);
                    if (!ret)  return ret;
                }

                // Child elements that the last FromXml did not recognise are appended after the
                // known ones.
                foreach (var item in _UnknownNodes)
                {
                    thisNode.Add(item);
                }
                // The element joins rootNode only here, once every part has succeeded.
                rootNode.Add(thisNode);
            }
            catch (ArgumentException)
            {
                // An ArgumentException from any step becomes false. Other exceptions are not
                // caught here.
                ret = false;
            }

            return ret;
        }


        /// <summary>
        /// Loads values into the existing children from an element; it does not create or replace
        /// children. Returns false for a null element, for an array element without a valid index,
        /// or when any part fails. Parts read before a failure stay applied.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs before the null check, so it is called even when nothing is read.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;

            var ret = true;
            uint xmlArrayIndex = 0;
            // Unknown content from an earlier load is discarded first, so only this element's
            // extras are kept for ToXml.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            foreach (var attribute in rootNode.Attributes())
            {
                // The element's own XmlArrayIndex is consumed here and is not stored as an unknown
                // attribute. A blank value is skipped. Text that is not a number makes
                // Convert.ToUInt32 throw FormatException.
                if (attribute.Name.LocalName == "XmlArrayIndex")
                {
                    if (!(string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value)))
                    {
                        xmlArrayIndex = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                    }
                    continue;
                }
                _UnknownAttributes.Add(attribute);
            }
            // Child elements are dispatched by local name. Each known part is accepted in a bare
            // form and a prefixed form, such as Microphones and Microphones_Microphone.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "CP2DeviceProps":
                    case "CP2DeviceProps_CP2DeviceProps":
                        // The base part is read from its own nested element with no name prefix.
                        ret = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!ret)  return ret;
                        break;
                    case "Microphones":
                    case "Microphones_Microphone":
                        // Each array element must carry its own XmlArrayIndex within the array
                        // bounds. Index 11 is accepted for Microphones, but 12 makes the whole
                        // load return false.
                        if (!TryGetXmlArrayIndex(node, Microphones.Length, out xmlArrayIndex) || Microphones[xmlArrayIndex] == null) return false;
                        ret = Microphones[xmlArrayIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!ret)  return ret;
                        break;
                    case "Outputs":
                    case "Outputs_Output":
                        // Output elements need an index from 0 to 7, checked the same way.
                        if (!TryGetXmlArrayIndex(node, Outputs.Length, out xmlArrayIndex) || Outputs[xmlArrayIndex] == null) return false;
                        ret = Outputs[xmlArrayIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!ret)  return ret;
                        break;
                    case "TelcoProps":
                    case "TelcoProps_TelcoProps":
                        // TelcoProps is read into the existing instance without any index.
                        ret = TelcoProps.FromXml(node, "", isCopy, sendNotifications);
                        if (!ret)  return ret;
                        break;
                    case "VirtualReferences":
                    case "VirtualReferences_VirtualReference":
                        // Virtual reference elements need an index from 0 to 27.
                        if (!TryGetXmlArrayIndex(node, VirtualReferences.Length, out xmlArrayIndex) || VirtualReferences[xmlArrayIndex] == null) return false;
                        ret = VirtualReferences[xmlArrayIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!ret)  return ret;
                        break;



                    default:
                        // Any other element is kept, so ToXml can write it back unchanged.
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            // After a load that suppressed notifications, notifications are switched back on and
            // one change is raised for the whole object.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CTimp128TDeviceProps");
            }


            return ret;
        }
        /// <summary>
        /// Drops the unknown attributes and elements that FromXml kept, at this level and in every
        /// child, so the next ToXml writes only known content.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            Microphones[0].ClearExtraNodes();
            Microphones[1].ClearExtraNodes();
            Microphones[2].ClearExtraNodes();
            Microphones[3].ClearExtraNodes();
            Microphones[4].ClearExtraNodes();
            Microphones[5].ClearExtraNodes();
            Microphones[6].ClearExtraNodes();
            Microphones[7].ClearExtraNodes();
            Microphones[8].ClearExtraNodes();
            Microphones[9].ClearExtraNodes();
            Microphones[10].ClearExtraNodes();
            Microphones[11].ClearExtraNodes();
            Outputs[0].ClearExtraNodes();
            Outputs[1].ClearExtraNodes();
            Outputs[2].ClearExtraNodes();
            Outputs[3].ClearExtraNodes();
            Outputs[4].ClearExtraNodes();
            Outputs[5].ClearExtraNodes();
            Outputs[6].ClearExtraNodes();
            Outputs[7].ClearExtraNodes();
            TelcoProps.ClearExtraNodes();
            VirtualReferences[0].ClearExtraNodes();
            VirtualReferences[1].ClearExtraNodes();
            VirtualReferences[2].ClearExtraNodes();
            VirtualReferences[3].ClearExtraNodes();
            VirtualReferences[4].ClearExtraNodes();
            VirtualReferences[5].ClearExtraNodes();
            VirtualReferences[6].ClearExtraNodes();
            VirtualReferences[7].ClearExtraNodes();
            VirtualReferences[8].ClearExtraNodes();
            VirtualReferences[9].ClearExtraNodes();
            VirtualReferences[10].ClearExtraNodes();
            VirtualReferences[11].ClearExtraNodes();
            VirtualReferences[12].ClearExtraNodes();
            VirtualReferences[13].ClearExtraNodes();
            VirtualReferences[14].ClearExtraNodes();
            VirtualReferences[15].ClearExtraNodes();
            VirtualReferences[16].ClearExtraNodes();
            VirtualReferences[17].ClearExtraNodes();
            VirtualReferences[18].ClearExtraNodes();
            VirtualReferences[19].ClearExtraNodes();
            VirtualReferences[20].ClearExtraNodes();
            VirtualReferences[21].ClearExtraNodes();
            VirtualReferences[22].ClearExtraNodes();
            VirtualReferences[23].ClearExtraNodes();
            VirtualReferences[24].ClearExtraNodes();
            VirtualReferences[25].ClearExtraNodes();
            VirtualReferences[26].ClearExtraNodes();
            VirtualReferences[27].ClearExtraNodes();
        }
        /// <summary>
        /// Compares the arrays element by element using each child's Equals, and stops at the first
        /// mismatch. A null array or a different length, such as 11 elements against 12, gives
        /// false.
        /// </summary>
        public bool MicrophonesEquals(CMicrophone[] other)
        {
            var ret = true;
            if (other == null || Microphones.Length != other.Length) return false;
            for (var i = 0; i < other.Length; i++)
            {
                ret = Microphones[i].Equals(other[i]);
                if (!ret) break;
            }
            return ret;
        }
        /// <summary>
        /// Same element-by-element comparison for the eight outputs.
        /// </summary>
        public bool OutputsEquals(COutput[] other)
        {
            var ret = true;
            if (other == null || Outputs.Length != other.Length) return false;
            for (var i = 0; i < other.Length; i++)
            {
                ret = Outputs[i].Equals(other[i]);
                if (!ret) break;
            }
            return ret;
        }

        /// <summary>
        /// Delegates to TelcoProps.Equals. This object's own TelcoProps must be non-null.
        /// </summary>
        public bool TelcoPropsEquals(CTelcoProps other)
        {
            return TelcoProps.Equals(other);
        }
        /// <summary>
        /// Same element-by-element comparison for the 28 virtual references.
        /// </summary>
        public bool VirtualReferencesEquals(CVirtualReference[] other)
        {
            var ret = true;
            if (other == null || VirtualReferences.Length != other.Length) return false;
            for (var i = 0; i < other.Length; i++)
            {
                ret = VirtualReferences[i].Equals(other[i]);
                if (!ret) break;
            }
            return ret;
        }


        #endregion  Public Methods
        #region Private Methods

        /// <summary>
        /// Reads a child element's XmlArrayIndex and reports whether it fits the target array. A
        /// missing attribute gives false with index 0. The text is parsed with en-US rules, and
        /// non-numeric or negative text throws FormatException or OverflowException instead of
        /// returning false.
        /// </summary>
        private static bool TryGetXmlArrayIndex(XElement node, int length, out uint index)
        {
            index = 0;
            var attribute = node.Attribute("XmlArrayIndex");
            if (attribute == null) return false;
            index = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
            // With length 8, index 7 gives true and index 8 gives false.
            return index < length;
        }


        /// <summary>
        /// Reached from GetObject once the location runs below this object. The base part is tried
        /// first, then the children in the fixed order, and each child resolves the location
        /// through its own GetObject.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject ret = null;
            ret = base.GetObjectFromChild(locationid);
            if (ret != null) return ret;
            // ret is always null here after the early return, and the check keeps the stages
            // uniform.
            if (ret == null)
            {
                for (var i = 0; i < _Microphones.Length; i++)
                {
                    ret = Microphones[i].GetObject(locationid);
                    if (ret != null) break;
                }
            }

            if (ret == null)
            {
                for (var i = 0; i < _Outputs.Length; i++)
                {
                    ret = Outputs[i].GetObject(locationid);
                    if (ret != null) break;
                }
            }

            // TelcoProps is tried only after every microphone and output has returned null.
            ret ??= TelcoProps.GetObject(locationid);

            if (ret == null)
            {
                for (var i = 0; i < _VirtualReferences.Length; i++)
                {
                    ret = VirtualReferences[i].GetObject(locationid);
                    if (ret != null) break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Room-path counterpart of GetObjectFromChild: the base part first, then the children in
        /// the same order, with the first non-null answer returned.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object ret = null;
            ret = base.GetRoomObjectFromChild(roomlocationid);
            if (ret != null) return ret;
            if (ret == null)
            {
                for (var i = 0; i < _Microphones.Length; i++)
                {
                    ret = Microphones[i].GetRoomObject(roomlocationid);
                    if (ret != null) break;
                }
            }

            if (ret == null)
            {
                for (var i = 0; i < _Outputs.Length; i++)
                {
                    ret = Outputs[i].GetRoomObject(roomlocationid);
                    if (ret != null) break;
                }
            }

            // TelcoProps is asked only when no microphone or output claimed the room location.
            ret ??= TelcoProps.GetRoomObject(roomlocationid);

            if (ret == null)
            {
                for (var i = 0; i < _VirtualReferences.Length; i++)
                {
                    ret = VirtualReferences[i].GetRoomObject(roomlocationid);
                    if (ret != null) break;
                }
            }

            return ret;
        }
        /// <summary>
        /// Creates an instance of CTimp128TDeviceProps
        /// </summary>
        /// <param name="ccp2DeviceProps">CCP2DeviceProps instance</param>
        public CTimp128TDeviceProps(CCP2DeviceProps ccp2DeviceProps) : this()
        {
            // Builds a defaulted instance and copies only the CCP2DeviceProps part. All children
            // keep their defaults, and ExtInitializer runs once, through this().
            base.SetValues(ccp2DeviceProps);
        }
        #endregion Private Methods
    }
}
