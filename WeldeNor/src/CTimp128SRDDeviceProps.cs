/*
 * Holds the properties of one device type: the values kept by CCP2DeviceProps plus three
 * fixed-size arrays of child objects, with 8 outputs, 12 standard microphones and 28 virtual
 * references, and keeps copying, comparison, path lookup and XML round-tripping consistent across
 * all of them. Construction fills every slot and resets it to defaults with its slot index, and
 * most members then dereference the slots without null checks. Location paths flow downward:
 * SetLocationNodes appends this object's node to the parent's path and hands the longer path to
 * each child, and GetObject, GetValue and SetValue walk back down by matching that path as a
 * prefix. Room and stack lookups instead search the children in a fixed order (outputs, then
 * microphones, then virtual references) and take the first hit. ToXml and FromXml write and read
 * each child under its group name with an XmlArrayIndex attribute, and keep unrecognized
 * attributes and elements so they are written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;

namespace WeldeNor
{
    /// <summary>
    /// Declares INotifyPropertyChanged but no event of its own; the array setters,
    /// RemoveObjectAndChildren and FromXml raise their change notifications through the inherited
    /// OnPropertyChanged.
    /// </summary>
    public class CTimp128SRDDeviceProps : CCP2DeviceProps, INotifyPropertyChanged
    {
        #region Private Fields
        /// <summary>
        /// Eight output slots, indexed 0 to 7. The length never changes after construction: the
        /// setter reallocates at the current length and RemoveObjectAndChildren refills slots in
        /// place, while the copy, comparison and XML code address slots 0 to 7 by number.
        /// </summary>
        private COutput[] _Outputs = new COutput[8];
        /// <summary>
        /// Twelve microphone slots, indexed 0 to 11; SetDefaultValues and the refill in
        /// RemoveObjectAndChildren set each slot's ObjectIndex to its position.
        /// </summary>
        private CStandardMicrophone[] _StandardMicrophones = new CStandardMicrophone[12];
        /// <summary>
        /// Twenty-eight virtual reference slots, indexed 0 to 27, handled like the other two arrays
        /// throughout the class.
        /// </summary>
        private CVirtualReference[] _VirtualReferences = new CVirtualReference[28];
        #endregion

        #region Construction, Copying, and Cloning
        /// <summary>
        /// Creates every child slot before SetDefaultValues runs, so the null checks in
        /// SetDefaultValues find nothing to create during construction; they only create objects
        /// when SetDefaultValues is called later on a slot that has become null, for example after
        /// an array setter was given a shorter array.
        /// </summary>
        [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "DataModels.CPropertyOutOfRangeException.#ctor(System.String,System.Object,System.Int32,System.Int32)", Justification = "Exception string values should not be globalized.")]
        public CTimp128SRDDeviceProps()
        {
            // Each slot gets its own new object, so no child is shared with any other instance at
            // construction time.
            _Outputs[0] = new COutput();
            _Outputs[1] = new COutput();
            _Outputs[2] = new COutput();
            _Outputs[3] = new COutput();
            _Outputs[4] = new COutput();
            _Outputs[5] = new COutput();
            _Outputs[6] = new COutput();
            _Outputs[7] = new COutput();
            _StandardMicrophones[0] = new CStandardMicrophone();
            _StandardMicrophones[1] = new CStandardMicrophone();
            _StandardMicrophones[2] = new CStandardMicrophone();
            _StandardMicrophones[3] = new CStandardMicrophone();
            _StandardMicrophones[4] = new CStandardMicrophone();
            _StandardMicrophones[5] = new CStandardMicrophone();
            _StandardMicrophones[6] = new CStandardMicrophone();
            _StandardMicrophones[7] = new CStandardMicrophone();
            _StandardMicrophones[8] = new CStandardMicrophone();
            _StandardMicrophones[9] = new CStandardMicrophone();
            _StandardMicrophones[10] = new CStandardMicrophone();
            _StandardMicrophones[11] = new CStandardMicrophone();
            _VirtualReferences[0] = new CVirtualReference();
            _VirtualReferences[1] = new CVirtualReference();
            _VirtualReferences[2] = new CVirtualReference();
            _VirtualReferences[3] = new CVirtualReference();
            _VirtualReferences[4] = new CVirtualReference();
            _VirtualReferences[5] = new CVirtualReference();
            _VirtualReferences[6] = new CVirtualReference();
            _VirtualReferences[7] = new CVirtualReference();
            _VirtualReferences[8] = new CVirtualReference();
            _VirtualReferences[9] = new CVirtualReference();
            _VirtualReferences[10] = new CVirtualReference();
            _VirtualReferences[11] = new CVirtualReference();
            _VirtualReferences[12] = new CVirtualReference();
            _VirtualReferences[13] = new CVirtualReference();
            _VirtualReferences[14] = new CVirtualReference();
            _VirtualReferences[15] = new CVirtualReference();
            _VirtualReferences[16] = new CVirtualReference();
            _VirtualReferences[17] = new CVirtualReference();
            _VirtualReferences[18] = new CVirtualReference();
            _VirtualReferences[19] = new CVirtualReference();
            _VirtualReferences[20] = new CVirtualReference();
            _VirtualReferences[21] = new CVirtualReference();
            _VirtualReferences[22] = new CVirtualReference();
            _VirtualReferences[23] = new CVirtualReference();
            _VirtualReferences[24] = new CVirtualReference();
            _VirtualReferences[25] = new CVirtualReference();
            _VirtualReferences[26] = new CVirtualReference();
            _VirtualReferences[27] = new CVirtualReference();
            // Defaults are applied after all 48 slots exist, because SetDefaultValues dereferences
            // each slot to reset it and assign its ObjectIndex. ExtInitializer is called last,
            // after the object and its children are fully defaulted.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// The chained default constructor builds and defaults fresh children, then SetValues
        /// copies the source's values into them, so the new object does not take over the source's
        /// child objects. ExtInitializer therefore runs twice, once inside this() and once here
        /// after the copy.
        /// </summary>
        public CTimp128SRDDeviceProps(CTimp128SRDDeviceProps timp128srddeviceprops) : this()
        {
            // A null argument or one SetValues cannot use leaves the object in its default state,
            // since SetValues returns without changes in that case.
            SetValues(timp128srddeviceprops);
            ExtInitializer();
        }

        /// <summary>
        /// Builds a default object, then serializes it with ToXml, which appends a new child
        /// element describing that default state under rootNode. A null rootNode makes ToXml return
        /// false, and the object simply stays defaulted.
        /// </summary>
        public CTimp128SRDDeviceProps(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        /// <summary>
        /// Creates the device properties from generic CP2DeviceProps, copying only the base values.
        /// </summary>
        /// <param name="ccp2DeviceProps"></param>
        public CTimp128SRDDeviceProps(CCP2DeviceProps ccp2DeviceProps) : this() 
        {
            // Each child slot keeps the fresh default object made by this(), and ExtInitializer
            // runs only through this(), once.
            base.SetValues(ccp2DeviceProps);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Fixed identifier of this type; SetLocationNodes casts the same enum value to uint as the
        /// Type of the node it appends for this object.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.Timp128SRDDeviceProps; }
        }

        /// <summary>
        /// The getter hands out the live internal array, so writing an element through it changes
        /// this object without any change notification; GetObjectProperty and
        /// RemoveObjectAndChildren work on that same live array.
        /// </summary>
        public COutput[] Outputs 
        {
            get { return _Outputs; }
            set
            {
                // Null is ignored without notice, which lets SetObjectProperty pass a null array
                // during a copy without clearing the current outputs.
                if (value != null)
                {
                    // A new array of the existing length (8) receives the element references from
                    // value, so afterwards this object and the caller's array hold the same
                    // COutput objects. A value shorter than 8 leaves the trailing slots null; a
                    // longer one makes Array.CopyTo throw ArgumentException, and by then the field
                    // already holds the new, all-null array.
                    _Outputs = new COutput[_Outputs.Length];
                    value.CopyTo(_Outputs, 0);

                    // Raised only after an actual assignment; a null value raises nothing.
                    this.OnPropertyChanged("Outputs");
                }
            }
        }

        /// <summary>
        /// Same contract as Outputs: the getter returns the live array and the setter copies
        /// references into a fresh array of the current length.
        /// </summary>
        public CStandardMicrophone[] StandardMicrophones 
        {
            get { return _StandardMicrophones; }
            set
            {
                // A null assignment leaves the twelve current microphones in place and raises no
                // notification.
                if (value != null)
                {
                    // Example: assigning a 10-element array leaves slots 10 and 11 null; a
                    // 13-element array makes CopyTo throw ArgumentException after the field was
                    // already replaced.
                    _StandardMicrophones = new CStandardMicrophone[_StandardMicrophones.Length];
                    value.CopyTo(_StandardMicrophones, 0);

                    this.OnPropertyChanged("StandardMicrophones");
                }
            }
        }

        /// <summary>
        /// Same contract again, for the 28 virtual reference slots.
        /// </summary>
        public CVirtualReference[] VirtualReferences 
        {
            get { return _VirtualReferences;}
            set
            {
                if (value != null)
                {
                    // Element references are copied, not the objects, so the caller's array and
                    // this object then share those virtual references.
                    _VirtualReferences = new CVirtualReference[_VirtualReferences.Length];
                    value.CopyTo(_VirtualReferences, 0);

                    this.OnPropertyChanged("VirtualReferences");
                }
            }
        }
        #endregion

        #region Methods
        #region General
        /// <summary>
        /// Resets the base values first, then every slot of each group in order: a missing slot is
        /// created, its own defaults are restored, and its ObjectIndex is set to its position, so
        /// _VirtualReferences[27] ends with ObjectIndex 27. Existing child objects are reset in
        /// place rather than replaced, so references to them held elsewhere stay pointing at the
        /// live children.
        /// </summary>
        [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "DataModels.CPropertyOutOfRangeException.#ctor(System.String,System.Object,System.Int32,System.Int32)", Justification = "Exception string values should not be globalized.")]
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            if (this._Outputs[0] == null)
            {
                this._Outputs[0] = new COutput();
            }
            this._Outputs[0].SetDefaultValues();
            // Assigned after the child's own reset, so the slot position is the value that remains
            // whatever that reset does to ObjectIndex.
            this._Outputs[0].ObjectIndex = 0;
            if (this._Outputs[1] == null)
            {
                this._Outputs[1] = new COutput();
            }
            this._Outputs[1].SetDefaultValues();
            this._Outputs[1].ObjectIndex = 1;
            if (this._Outputs[2] == null)
            {
                this._Outputs[2] = new COutput();
            }
            this._Outputs[2].SetDefaultValues();
            this._Outputs[2].ObjectIndex = 2;
            if (this._Outputs[3] == null)
            {
                this._Outputs[3] = new COutput();
            }
            this._Outputs[3].SetDefaultValues();
            this._Outputs[3].ObjectIndex = 3;
            if (this._Outputs[4] == null)
            {
                this._Outputs[4] = new COutput();
            }
            this._Outputs[4].SetDefaultValues();
            this._Outputs[4].ObjectIndex = 4;
            if (this._Outputs[5] == null)
            {
                this._Outputs[5] = new COutput();
            }
            this._Outputs[5].SetDefaultValues();
            this._Outputs[5].ObjectIndex = 5;
            if (this._Outputs[6] == null)
            {
                this._Outputs[6] = new COutput();
            }
            this._Outputs[6].SetDefaultValues();
            this._Outputs[6].ObjectIndex = 6;
            if (this._Outputs[7] == null)
            {
                this._Outputs[7] = new COutput();
            }
            this._Outputs[7].SetDefaultValues();
            this._Outputs[7].ObjectIndex = 7;

            // The same create, reset and index steps for the 12 microphone slots, indices 0 to 11.
            if (this._StandardMicrophones[0] == null)
            {
                this._StandardMicrophones[0] = new CStandardMicrophone();
            }
            this._StandardMicrophones[0].SetDefaultValues();
            this._StandardMicrophones[0].ObjectIndex = 0;
            if (this._StandardMicrophones[1] == null)
            {
                this._StandardMicrophones[1] = new CStandardMicrophone();
            }
            this._StandardMicrophones[1].SetDefaultValues();
            this._StandardMicrophones[1].ObjectIndex = 1;
            if (this._StandardMicrophones[2] == null)
            {
                this._StandardMicrophones[2] = new CStandardMicrophone();
            }
            this._StandardMicrophones[2].SetDefaultValues();
            this._StandardMicrophones[2].ObjectIndex = 2;
            if (this._StandardMicrophones[3] == null)
            {
                this._StandardMicrophones[3] = new CStandardMicrophone();
            }
            this._StandardMicrophones[3].SetDefaultValues();
            this._StandardMicrophones[3].ObjectIndex = 3;
            if (this._StandardMicrophones[4] == null)
            {
                this._StandardMicrophones[4] = new CStandardMicrophone();
            }
            this._StandardMicrophones[4].SetDefaultValues();
            this._StandardMicrophones[4].ObjectIndex = 4;
            if (this._StandardMicrophones[5] == null)
            {
                this._StandardMicrophones[5] = new CStandardMicrophone();
            }
            this._StandardMicrophones[5].SetDefaultValues();
            this._StandardMicrophones[5].ObjectIndex = 5;
            if (this._StandardMicrophones[6] == null)
            {
                this._StandardMicrophones[6] = new CStandardMicrophone();
            }
            this._StandardMicrophones[6].SetDefaultValues();
            this._StandardMicrophones[6].ObjectIndex = 6;
            if (this._StandardMicrophones[7] == null)
            {
                this._StandardMicrophones[7] = new CStandardMicrophone();
            }
            this._StandardMicrophones[7].SetDefaultValues();
            this._StandardMicrophones[7].ObjectIndex = 7;
            if (this._StandardMicrophones[8] == null)
            {
                this._StandardMicrophones[8] = new CStandardMicrophone();
            }
            this._StandardMicrophones[8].SetDefaultValues();
            this._StandardMicrophones[8].ObjectIndex = 8;
            if (this._StandardMicrophones[9] == null)
            {
                this._StandardMicrophones[9] = new CStandardMicrophone();
            }
            this._StandardMicrophones[9].SetDefaultValues();
            this._StandardMicrophones[9].ObjectIndex = 9;
            if (this._StandardMicrophones[10] == null)
            {
                this._StandardMicrophones[10] = new CStandardMicrophone();
            }
            this._StandardMicrophones[10].SetDefaultValues();
            this._StandardMicrophones[10].ObjectIndex = 10;
            if (this._StandardMicrophones[11] == null)
            {
                this._StandardMicrophones[11] = new CStandardMicrophone();
            }
            this._StandardMicrophones[11].SetDefaultValues();
            this._StandardMicrophones[11].ObjectIndex = 11;

            // And for the 28 virtual reference slots, indices 0 to 27.
            if (this._VirtualReferences[0] == null)
            {
                this._VirtualReferences[0] = new CVirtualReference();
            }
            this._VirtualReferences[0].SetDefaultValues();
            this._VirtualReferences[0].ObjectIndex = 0;
            if (this._VirtualReferences[1] == null)
            {
                this._VirtualReferences[1] = new CVirtualReference();
            }
            this._VirtualReferences[1].SetDefaultValues();
            this._VirtualReferences[1].ObjectIndex = 1;
            if (this._VirtualReferences[2] == null)
            {
                this._VirtualReferences[2] = new CVirtualReference();
            }
            this._VirtualReferences[2].SetDefaultValues();
            this._VirtualReferences[2].ObjectIndex = 2;
            if (this._VirtualReferences[3] == null)
            {
                this._VirtualReferences[3] = new CVirtualReference();
            }
            this._VirtualReferences[3].SetDefaultValues();
            this._VirtualReferences[3].ObjectIndex = 3;
            if (this._VirtualReferences[4] == null)
            {
                this._VirtualReferences[4] = new CVirtualReference();
            }
            this._VirtualReferences[4].SetDefaultValues();
            this._VirtualReferences[4].ObjectIndex = 4;
            if (this._VirtualReferences[5] == null)
            {
                this._VirtualReferences[5] = new CVirtualReference();
            }
            this._VirtualReferences[5].SetDefaultValues();
            this._VirtualReferences[5].ObjectIndex = 5;
            if (this._VirtualReferences[6] == null)
            {
                this._VirtualReferences[6] = new CVirtualReference();
            }
            this._VirtualReferences[6].SetDefaultValues();
            this._VirtualReferences[6].ObjectIndex = 6;
            if (this._VirtualReferences[7] == null)
            {
                this._VirtualReferences[7] = new CVirtualReference();
            }
            this._VirtualReferences[7].SetDefaultValues();
            this._VirtualReferences[7].ObjectIndex = 7;
            if (this._VirtualReferences[8] == null)
            {
                this._VirtualReferences[8] = new CVirtualReference();
            }
            this._VirtualReferences[8].SetDefaultValues();
            this._VirtualReferences[8].ObjectIndex = 8;
            if (this._VirtualReferences[9] == null)
            {
                this._VirtualReferences[9] = new CVirtualReference();
            }
            this._VirtualReferences[9].SetDefaultValues();
            this._VirtualReferences[9].ObjectIndex = 9;
            if (this._VirtualReferences[10] == null)
            {
                this._VirtualReferences[10] = new CVirtualReference();
            }
            this._VirtualReferences[10].SetDefaultValues();
            this._VirtualReferences[10].ObjectIndex = 10;
            if (this._VirtualReferences[11] == null)
            {
                this._VirtualReferences[11] = new CVirtualReference();
            }
            this._VirtualReferences[11].SetDefaultValues();
            this._VirtualReferences[11].ObjectIndex = 11;
            if (this._VirtualReferences[12] == null)
            {
                this._VirtualReferences[12] = new CVirtualReference();
            }
            this._VirtualReferences[12].SetDefaultValues();
            this._VirtualReferences[12].ObjectIndex = 12;
            if (this._VirtualReferences[13] == null)
            {
                this._VirtualReferences[13] = new CVirtualReference();
            }
            this._VirtualReferences[13].SetDefaultValues();
            this._VirtualReferences[13].ObjectIndex = 13;
            if (this._VirtualReferences[14] == null)
            {
                this._VirtualReferences[14] = new CVirtualReference();
            }
            this._VirtualReferences[14].SetDefaultValues();
            this._VirtualReferences[14].ObjectIndex = 14;
            if (this._VirtualReferences[15] == null)
            {
                this._VirtualReferences[15] = new CVirtualReference();
            }
            this._VirtualReferences[15].SetDefaultValues();
            this._VirtualReferences[15].ObjectIndex = 15;
            if (this._VirtualReferences[16] == null)
            {
                this._VirtualReferences[16] = new CVirtualReference();
            }
            this._VirtualReferences[16].SetDefaultValues();
            this._VirtualReferences[16].ObjectIndex = 16;
            if (this._VirtualReferences[17] == null)
            {
                this._VirtualReferences[17] = new CVirtualReference();
            }
            this._VirtualReferences[17].SetDefaultValues();
            this._VirtualReferences[17].ObjectIndex = 17;
            if (this._VirtualReferences[18] == null)
            {
                this._VirtualReferences[18] = new CVirtualReference();
            }
            this._VirtualReferences[18].SetDefaultValues();
            this._VirtualReferences[18].ObjectIndex = 18;
            if (this._VirtualReferences[19] == null)
            {
                this._VirtualReferences[19] = new CVirtualReference();
            }
            this._VirtualReferences[19].SetDefaultValues();
            this._VirtualReferences[19].ObjectIndex = 19;
            if (this._VirtualReferences[20] == null)
            {
                this._VirtualReferences[20] = new CVirtualReference();
            }
            this._VirtualReferences[20].SetDefaultValues();
            this._VirtualReferences[20].ObjectIndex = 20;
            if (this._VirtualReferences[21] == null)
            {
                this._VirtualReferences[21] = new CVirtualReference();
            }
            this._VirtualReferences[21].SetDefaultValues();
            this._VirtualReferences[21].ObjectIndex = 21;
            if (this._VirtualReferences[22] == null)
            {
                this._VirtualReferences[22] = new CVirtualReference();
            }
            this._VirtualReferences[22].SetDefaultValues();
            this._VirtualReferences[22].ObjectIndex = 22;
            if (this._VirtualReferences[23] == null)
            {
                this._VirtualReferences[23] = new CVirtualReference();
            }
            this._VirtualReferences[23].SetDefaultValues();
            this._VirtualReferences[23].ObjectIndex = 23;
            if (this._VirtualReferences[24] == null)
            {
                this._VirtualReferences[24] = new CVirtualReference();
            }
            this._VirtualReferences[24].SetDefaultValues();
            this._VirtualReferences[24].ObjectIndex = 24;
            if (this._VirtualReferences[25] == null)
            {
                this._VirtualReferences[25] = new CVirtualReference();
            }
            this._VirtualReferences[25].SetDefaultValues();
            this._VirtualReferences[25].ObjectIndex = 25;
            if (this._VirtualReferences[26] == null)
            {
                this._VirtualReferences[26] = new CVirtualReference();
            }
            this._VirtualReferences[26].SetDefaultValues();
            this._VirtualReferences[26].ObjectIndex = 26;
            if (this._VirtualReferences[27] == null)
            {
                this._VirtualReferences[27] = new CVirtualReference();
            }
            this._VirtualReferences[27].SetDefaultValues();
            this._VirtualReferences[27].ObjectIndex = 27;
        }

        /// <summary>
        /// Copies values, not objects: each child of this instance is updated from the child in the
        /// same slot of obj, so this object keeps its own child objects and only their contents
        /// change.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            // The as cast yields null both for a null argument and for an object of another type,
            // so either case leaves this object unchanged.
            CTimp128SRDDeviceProps bh = obj as CTimp128SRDDeviceProps;
            if (obj == null || bh == null)
                return;

            // Base values are copied before the children; every slot on both sides must be
            // non-null, since each one is dereferenced without a check.
            base.SetValues(bh);

            // Slot for slot: source output 0 goes into this output 0, and so on up to 7.
            this._Outputs[0].SetValues(bh._Outputs[0]);
            this._Outputs[1].SetValues(bh._Outputs[1]);
            this._Outputs[2].SetValues(bh._Outputs[2]);
            this._Outputs[3].SetValues(bh._Outputs[3]);
            this._Outputs[4].SetValues(bh._Outputs[4]);
            this._Outputs[5].SetValues(bh._Outputs[5]);
            this._Outputs[6].SetValues(bh._Outputs[6]);
            this._Outputs[7].SetValues(bh._Outputs[7]);

            // Microphones 0 to 11 are copied the same way, after all outputs.
            this._StandardMicrophones[0].SetValues(bh._StandardMicrophones[0]);
            this._StandardMicrophones[1].SetValues(bh._StandardMicrophones[1]);
            this._StandardMicrophones[2].SetValues(bh._StandardMicrophones[2]);
            this._StandardMicrophones[3].SetValues(bh._StandardMicrophones[3]);
            this._StandardMicrophones[4].SetValues(bh._StandardMicrophones[4]);
            this._StandardMicrophones[5].SetValues(bh._StandardMicrophones[5]);
            this._StandardMicrophones[6].SetValues(bh._StandardMicrophones[6]);
            this._StandardMicrophones[7].SetValues(bh._StandardMicrophones[7]);
            this._StandardMicrophones[8].SetValues(bh._StandardMicrophones[8]);
            this._StandardMicrophones[9].SetValues(bh._StandardMicrophones[9]);
            this._StandardMicrophones[10].SetValues(bh._StandardMicrophones[10]);
            this._StandardMicrophones[11].SetValues(bh._StandardMicrophones[11]);

            // Virtual references 0 to 27 come last.
            this._VirtualReferences[0].SetValues(bh._VirtualReferences[0]);
            this._VirtualReferences[1].SetValues(bh._VirtualReferences[1]);
            this._VirtualReferences[2].SetValues(bh._VirtualReferences[2]);
            this._VirtualReferences[3].SetValues(bh._VirtualReferences[3]);
            this._VirtualReferences[4].SetValues(bh._VirtualReferences[4]);
            this._VirtualReferences[5].SetValues(bh._VirtualReferences[5]);
            this._VirtualReferences[6].SetValues(bh._VirtualReferences[6]);
            this._VirtualReferences[7].SetValues(bh._VirtualReferences[7]);
            this._VirtualReferences[8].SetValues(bh._VirtualReferences[8]);
            this._VirtualReferences[9].SetValues(bh._VirtualReferences[9]);
            this._VirtualReferences[10].SetValues(bh._VirtualReferences[10]);
            this._VirtualReferences[11].SetValues(bh._VirtualReferences[11]);
            this._VirtualReferences[12].SetValues(bh._VirtualReferences[12]);
            this._VirtualReferences[13].SetValues(bh._VirtualReferences[13]);
            this._VirtualReferences[14].SetValues(bh._VirtualReferences[14]);
            this._VirtualReferences[15].SetValues(bh._VirtualReferences[15]);
            this._VirtualReferences[16].SetValues(bh._VirtualReferences[16]);
            this._VirtualReferences[17].SetValues(bh._VirtualReferences[17]);
            this._VirtualReferences[18].SetValues(bh._VirtualReferences[18]);
            this._VirtualReferences[19].SetValues(bh._VirtualReferences[19]);
            this._VirtualReferences[20].SetValues(bh._VirtualReferences[20]);
            this._VirtualReferences[21].SetValues(bh._VirtualReferences[21]);
            this._VirtualReferences[22].SetValues(bh._VirtualReferences[22]);
            this._VirtualReferences[23].SetValues(bh._VirtualReferences[23]);
            this._VirtualReferences[24].SetValues(bh._VirtualReferences[24]);
            this._VirtualReferences[25].SetValues(bh._VirtualReferences[25]);
            this._VirtualReferences[26].SetValues(bh._VirtualReferences[26]);
            this._VirtualReferences[27].SetValues(bh._VirtualReferences[27]);
        }

        /// <summary>
        /// True only when other is a CTimp128SRDDeviceProps, the base comparison holds, and each of
        /// the 48 children equals the child in the same slot of other; the nested checks stop at
        /// the first mismatch. Null or an object of another type gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            bool isEqual = false;

            // The as cast yields null for null or another type, which leaves isEqual false and
            // skips every comparison.
            CTimp128SRDDeviceProps bh = other as CTimp128SRDDeviceProps;

            if (bh != null)
            {
                // The base comparison receives the original argument and runs before any child
                // comparison, so a base difference ends the check without touching the children.
                if (base.Equals(other))
                {
                    // Equals is called on this side's child, so a null slot here would throw
                    // NullReferenceException, while a null slot only in bh is handed to the
                    // child's Equals.
                    if (_Outputs[0].Equals(bh._Outputs[0]))
                    {
                        if (_Outputs[1].Equals(bh._Outputs[1]))
                        {
                            if (_Outputs[2].Equals(bh._Outputs[2]))
                            {
                                if (_Outputs[3].Equals(bh._Outputs[3]))
                                {
                                    if (_Outputs[4].Equals(bh._Outputs[4]))
                                    {
                                        if (_Outputs[5].Equals(bh._Outputs[5]))
                                        {
                                            if (_Outputs[6].Equals(bh._Outputs[6]))
                                            {
                                                if (_Outputs[7].Equals(bh._Outputs[7]))
                                                {
                                                    // Microphones are compared only after all eight
                                                    // outputs matched.
                                                    if (_StandardMicrophones[0].Equals(bh._StandardMicrophones[0]))
                                                    {
                                                        if (_StandardMicrophones[1].Equals(bh._StandardMicrophones[1]))
                                                        {
                                                            if (_StandardMicrophones[2].Equals(bh._StandardMicrophones[2]))
                                                            {
                                                                if (_StandardMicrophones[3].Equals(bh._StandardMicrophones[3]))
                                                                {
                                                                    if (_StandardMicrophones[4].Equals(bh._StandardMicrophones[4]))
                                                                    {
                                                                        if (_StandardMicrophones[5].Equals(bh._StandardMicrophones[5]))
                                                                        {
                                                                            if (_StandardMicrophones[6].Equals(bh._StandardMicrophones[6]))
                                                                            {
                                                                                if (_StandardMicrophones[7].Equals(bh._StandardMicrophones[7]))
                                                                                {
                                                                                    if (_StandardMicrophones[8].Equals(bh._StandardMicrophones[8]))
                                                                                    {
                                                                                        if (_StandardMicrophones[9].Equals(bh._StandardMicrophones[9]))
                                                                                        {
                                                                                            if (_StandardMicrophones[10].Equals(bh._StandardMicrophones[10]))
                                                                                            {
                                                                                                if (_StandardMicrophones[11].Equals(bh._StandardMicrophones[11]))
                                                                                                {
                                                                                                    // Virtual references are compared last, slots 0 to
                                                                                                    // 27.
                                                                                                    if (_VirtualReferences[0].Equals(bh._VirtualReferences[0]))
                                                                                                    {
                                                                                                        if (_VirtualReferences[1].Equals(bh._VirtualReferences[1]))
                                                                                                        {
                                                                                                            if (_VirtualReferences[2].Equals(bh._VirtualReferences[2]))
                                                                                                            {
                                                                                                                if (_VirtualReferences[3].Equals(bh._VirtualReferences[3]))
                                                                                                                {
                                                                                                                    if (_VirtualReferences[4].Equals(bh._VirtualReferences[4]))
                                                                                                                    {
                                                                                                                        if (_VirtualReferences[5].Equals(bh._VirtualReferences[5]))
                                                                                                                        {
                                                                                                                            if (_VirtualReferences[6].Equals(bh._VirtualReferences[6]))
                                                                                                                            {
                                                                                                                                if (_VirtualReferences[7].Equals(bh._VirtualReferences[7]))
                                                                                                                                {
                                                                                                                                    if (_VirtualReferences[8].Equals(bh._VirtualReferences[8]))
                                                                                                                                    {
                                                                                                                                        if (_VirtualReferences[9].Equals(bh._VirtualReferences[9]))
                                                                                                                                        {
                                                                                                                                            if (_VirtualReferences[10].Equals(bh._VirtualReferences[10]))
                                                                                                                                            {
                                                                                                                                                if (_VirtualReferences[11].Equals(bh._VirtualReferences[11]))
                                                                                                                                                {
                                                                                                                                                    if (_VirtualReferences[12].Equals(bh._VirtualReferences[12]))
                                                                                                                                                    {
                                                                                                                                                        if (_VirtualReferences[13].Equals(bh._VirtualReferences[13]))
                                                                                                                                                        {
                                                                                                                                                            if (_VirtualReferences[14].Equals(bh._VirtualReferences[14]))
                                                                                                                                                            {
                                                                                                                                                                if (_VirtualReferences[15].Equals(bh._VirtualReferences[15]))
                                                                                                                                                                {
                                                                                                                                                                    if (_VirtualReferences[16].Equals(bh._VirtualReferences[16]))
                                                                                                                                                                    {
                                                                                                                                                                        if (_VirtualReferences[17].Equals(bh._VirtualReferences[17]))
                                                                                                                                                                        {
                                                                                                                                                                            if (_VirtualReferences[18].Equals(bh._VirtualReferences[18]))
                                                                                                                                                                            {
                                                                                                                                                                                if (_VirtualReferences[19].Equals(bh._VirtualReferences[19]))
                                                                                                                                                                                {
                                                                                                                                                                                    if (_VirtualReferences[20].Equals(bh._VirtualReferences[20]))
                                                                                                                                                                                    {
                                                                                                                                                                                        if (_VirtualReferences[21].Equals(bh._VirtualReferences[21]))
                                                                                                                                                                                        {
                                                                                                                                                                                            if (_VirtualReferences[22].Equals(bh._VirtualReferences[22]))
                                                                                                                                                                                            {
                                                                                                                                                                                                if (_VirtualReferences[23].Equals(bh._VirtualReferences[23]))
                                                                                                                                                                                                {
                                                                                                                                                                                                    if (_VirtualReferences[24].Equals(bh._VirtualReferences[24]))
                                                                                                                                                                                                    {
                                                                                                                                                                                                        if (_VirtualReferences[25].Equals(bh._VirtualReferences[25]))
                                                                                                                                                                                                        {
                                                                                                                                                                                                            if (_VirtualReferences[26].Equals(bh._VirtualReferences[26]))
                                                                                                                                                                                                            {
                                                                                                                                                                                                                if (_VirtualReferences[27].Equals(bh._VirtualReferences[27]))
                                                                                                                                                                                                                {
                                                                                                                                                                                                                    // Reached only when all 48 child comparisons
                                                                                                                                                                                                                    // succeeded.
                                                                                                                                                                                                                    isEqual = true;
                                                                                                                                                                                                                }
                                                                                                                                                                                                            }
                                                                                                                                                                                                        }
                                                                                                                                                                                                    }
                                                                                                                                                                                                }
                                                                                                                                                                                            }
                                                                                                                                                                                        }
                                                                                                                                                                                    }
                                                                                                                                                                                }
                                                                                                                                                                            }
                                                                                                                                                                        }
                                                                                                                                                                    }
                                                                                                                                                                }
                                                                                                                                                            }
                                                                                                                                                        }
                                                                                                                                                    }
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return isEqual;
        }

        /// <summary>
        /// The hash uses only the base state, so objects that differ only in their children share a
        /// hash code; that still fits Equals, because equal objects must first be equal in the base
        /// comparison.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Validity here is the base check alone; the children are not validated by this override.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid();
        }
        #endregion

        #region Location and Data Navigation
        /// <summary>
        /// Builds this object's location path from the parent's nodes and pushes the result down to
        /// every child, each called with its default addNode argument.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null parent path returns at once, leaving the paths of this object and its
            // children as they were.
            if(nodes == null)
            {
                return;
            }

            // With addNode false the nodes argument is not used beyond the null check; the path
            // already held in LocationID is passed to the base and the children unchanged.
            if(addNode)
            {
                // Create a new IDNode to be appended to existing one(s).
                CIDNode node = new CIDNode()
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.Timp128SRDDeviceProps
                };

                // Create a new buffer for our new set of IDNodes to accomodate our own.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];

                // Copy IDNodes from parent into new buffer.
                for(int ii = 0; ii < nodes.Length; ++ii)
                {
                    // Parent nodes are copied by reference into an array one longer; a 2-node
                    // parent path gives a 3-node array whose last slot, index 2, receives this
                    // object's node.
                    newNodes[ii] = nodes[ii];
                }

                // Add IDNodes to the end of the list.
                newNodes[newNodes.Length - 1] = node;

                // A new array is assigned rather than the parent's being modified, so the parent's
                // own path stays as it was.
                LocationID.IDNode = newNodes;

            }

            // Our children now get a chance to set their LocationID
            base.SetLocationNodes(LocationID.IDNode, false);

            // The base has just received the finished path with addNode false so it does not
            // append a second node; each output now gets the same path, and every slot must be
            // non-null here.
            foreach (COutput iter in _Outputs)
                iter.SetLocationNodes(LocationID.IDNode);

            // Microphones receive the path after all outputs.
            foreach (CStandardMicrophone iter in _StandardMicrophones)
                iter.SetLocationNodes(LocationID.IDNode);

            // Virtual references are handled last.
            foreach (CVirtualReference iter in _VirtualReferences)
                iter.SetLocationNodes(LocationID.IDNode);
        }

        /// <summary>
        /// Resolves a path to this object or one of its descendants by prefix match. With this
        /// object's path [A, B]: target [A, B] returns this, target [A, B, C] goes to
        /// GetObjectFromChild, and targets [A] or [A, X] return null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (locationid != null)
            {
                CLocationID curLocationID = this.LocationID;
                // A target shorter than this object's path cannot address this object or anything
                // below it, so it yields null without comparing.
                if (curLocationID.IDNode.Length <= locationid.IDNode.Length)
                {
                    bool matches = true;
                    // Each node of this object's path must equal the target's node at the same
                    // position; the first difference ends the loop and leaves matches false.
                    for (ushort ii = 0; ii < curLocationID.IDNode.Length; ii++)
                    {
                        if (!curLocationID.IDNode[ii].Equals(locationid.IDNode[ii]))
                        {
                            matches = false;
                            break;
                        }
                    }

                    if (matches)
                    {
                        // Equal lengths with every node matching mean the target is this object
                        // itself; a longer target continues into the children.
                        if (locationid.IDNode.Length > curLocationID.IDNode.Length)
                            obj = this.GetObjectFromChild(locationid);
                        else
                            obj = this;
                    }
                }
            }

            return obj;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool found = false;

            if (locationid == null)
            {
                return false;
            }

            return found;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool found = false;

            if (roomlocationid == null)
            {
                return false;
            }

            return found;
        }

        /// <summary>
        /// Finds the object addressed by locationid through GetObject and reads propertyid from it;
        /// null is returned when no object matches. objpointer is dynamic, so the call on a child
        /// is bound at run time to that child's own GetValue.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;

            dynamic objpointer = this.GetObject(locationid);
            if (objpointer != null)
            {
                // A match of this type is read through base.GetValue on this instance; calling
                // GetValue on objpointer here would re-enter this override, repeat the same lookup
                // and never finish.
                if (objpointer is CTimp128SRDDeviceProps)
                {
                    value = base.GetValue(locationid, propertyid);
                }
                else
                {
                    // Any other match receives the same locationid and propertyid, so the child
                    // repeats the lookup from its own place in the tree.
                    value = objpointer.GetValue(locationid, propertyid);
                }
            }

            return value;
        }

        /// <summary>
        /// Same dispatch as GetValue, but the target comes from GetRoomObject, which in this class
        /// searches only the three child groups.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object value = null;
            dynamic objpointer = this.GetRoomObject(roomlocationid);

            if (objpointer != null)
            {
                // As in GetValue, a match of this type goes to the base so this override is not
                // re-entered.
                if (objpointer is CTimp128SRDDeviceProps)
                {
                    value = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    value = objpointer.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return value;
        }

        /// <summary>
        /// Same dispatch using GetStackObject, which also searches only the children; null comes
        /// back when no child answers.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object value = null;

            dynamic objpointer = this.GetStackObject(stacklocationid);
            if (objpointer != null)
            {
                if (objpointer is CTimp128SRDDeviceProps)
                {
                    value = base.GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    value = objpointer.GetStackValue(stacklocationid, propertyid);
                }
            }

            return value;
        }

        /// <summary>
        /// Writes propertyid on the object GetObject finds; the result is false when nothing
        /// matches, and otherwise whatever the base or the child setter reports.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool wasSet = false;

            dynamic objpointer = this.GetObject(locationid);
            if (objpointer != null)
            {
                // Same reason as in GetValue: the base setter handles a match of this type so the
                // override is not re-entered.
                if (objpointer is CTimp128SRDDeviceProps)
                {
                    wasSet = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    // Bound at run time to the found child's SetValue, which gets the full path
                    // again.
                    wasSet = objpointer.SetValue(locationid, propertyid, value);
                }
            }

            return wasSet;
        }

        /// <summary>
        /// Writes through GetRoomObject's result with the same dispatch; false when no child
        /// answers the room path.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool wasSet = false;

            dynamic objpointer = this.GetRoomObject(roomlocationid);
            if (objpointer != null)
            {
                if (objpointer is CTimp128SRDDeviceProps)
                {
                    wasSet = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    wasSet = objpointer.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return wasSet;
        }

        /// <summary>
        /// Stack counterpart of SetValue, resolved through GetStackObject; false when no child
        /// answers.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool wasSet = false;

            dynamic objpointer = this.GetStackObject(stacklocationid);
            if (objpointer != null)
            {
                if (objpointer is CTimp128SRDDeviceProps)
                {
                    wasSet = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    wasSet = objpointer.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return wasSet;
        }
        #endregion

        #region Overrides of Base
        /// <summary>
        /// The clone gets its own, newly constructed child objects, which the copy constructor's
        /// SetValues then fills from this object's children.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CTimp128SRDDeviceProps(this);
        }

        /// <summary>
        /// Searches only the children, never this object: outputs first, then microphones, then
        /// virtual references, returning the first non-null result. When more than one child could
        /// answer, the earlier group and the lower slot win.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            // obj is still null at this point, so the output group is always searched.
            if (obj == null)
            {
                foreach (COutput iter in _Outputs)
                {
                    obj = iter.GetRoomObject(locationid);
                    if (obj != null)
                        break;
                }
            }

            // Microphones are asked only if no output answered.
            if (obj == null)
            {
                foreach (CStandardMicrophone iter in _StandardMicrophones)
                {
                    obj = iter.GetRoomObject(locationid);
                    if (obj != null)
                        break;
                }
            }

            // Virtual references are asked only if neither earlier group answered.
            if (obj == null)
            {
                foreach (CVirtualReference iter in _VirtualReferences)
                {
                    obj = iter.GetRoomObject(locationid);
                    if (obj != null)
                        break;
                }
            }

            return obj;
        }

        /// <summary>
        /// Offers obj to the children in the same order as GetRoomObject and stops at the first
        /// child that accepts it; a null obj returns false without asking any child, while
        /// parentlocationid is passed on without a check.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool found = false;

            if (obj == null)
            {
                return false;
            }

            if (!found)
            {
                foreach (COutput iter in _Outputs)
                {
                    found = iter.SetRoomObjectByParent(parentlocationid, obj);
                    if (found)
                        break;
                }
            }

            // Later groups are tried only while no earlier child has reported success.
            if (!found)
            {
                foreach (CStandardMicrophone iter in _StandardMicrophones)
                {
                    found = iter.SetRoomObjectByParent(parentlocationid, obj);
                    if (found)
                        break;
                }
            }

            if (!found)
            {
                foreach (CVirtualReference iter in _VirtualReferences)
                {
                    found = iter.SetRoomObjectByParent(parentlocationid, obj);
                    if (found)
                        break;
                }
            }

            return found;
        }

        /// <summary>
        /// Each group stops at its first success, and the later groups are searched only if no
        /// earlier one reported a removal.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool found = false;

            foreach (COutput iter in _Outputs)
            {
                found = iter.RemoveRoomObject(parentlocationid, rmlocationid);
                if (found)
                    break;
            }

            foreach (CStandardMicrophone iter in _StandardMicrophones)
            {
                // The || short-circuits: once an output reported success the child is not called
                // and the break leaves the loop on its first pass. Example: Outputs[3] returns
                // true, so no microphone or virtual reference is asked.
                found = found || iter.RemoveRoomObject(parentlocationid, rmlocationid);
                if (found)
                    break;
            }

            foreach (CVirtualReference iter in _VirtualReferences)
            {
                found = found || iter.RemoveRoomObject(parentlocationid, rmlocationid);
                if (found)
                    break;
            }


            // True only if some child reported a removal.
            return found;
        }

        /// <summary>
        /// Builds the room path from the caller's nodes plus this object's own last location node,
        /// gives it to the base without further additions, and passes it to every non-null child
        /// with both flags set to true.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }

            // Without addNode, the caller's nodes go to the base and the children as given.
            var rmnodes = nodes;

            if (addNode)
            {
                // The last element of LocationID.IDNode is the node SetLocationNodes appended for
                // this object. Append with ToArray yields a new array, so [R1, R2] becomes [R1,
                // R2, D] while the caller's array stays as it was; an empty LocationID path would
                // make the index -1 and throw.
                rmnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }

            // Both flags are false so the base does not extend the path a second time.
            base.SetRoomLocationNodes(rmnodes, false, false);

            foreach (var iter in _Outputs)
            {
                // Null slots are skipped here; each other child gets the room path with addNode
                // and addParentNode both true.
                if (iter != null)
                    iter.SetRoomLocationNodes(rmnodes, true, true);
            }

            foreach (var iter in _StandardMicrophones)
            {
                if (iter != null)
                    iter.SetRoomLocationNodes(rmnodes, true, true);
            }

            foreach (var iter in _VirtualReferences)
            {
                if (iter != null)
                    iter.SetRoomLocationNodes(rmnodes, true, true);
            }
        }

        /// <summary>
        /// Forwards the caller's nodes and addNode unchanged to every non-null child; no node of
        /// this object is added, so the children build their stack paths straight from the caller's
        /// nodes.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            foreach (var iter in _Outputs)
            {
                if (iter != null)
                    iter.SetStackLocationNodes(nodes, addNode);
            }

            foreach (var iter in _StandardMicrophones)
            {
                if (iter != null)
                    iter.SetStackLocationNodes(nodes, addNode);
            }

            foreach (var iter in _VirtualReferences)
            {
                if (iter != null)
                    iter.SetStackLocationNodes(nodes, addNode);
            }
        }

        /// <summary>
        /// Same search order and first-hit rule as GetRoomObject, using each child's
        /// GetStackObject; this object itself is never returned.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
            {
                foreach (COutput iter in _Outputs)
                {
                    obj = iter.GetStackObject(locationid);
                    if (obj != null)
                        break;
                }
            }

            if (obj == null)
            {
                foreach (CStandardMicrophone iter in _StandardMicrophones)
                {
                    obj = iter.GetStackObject(locationid);
                    if (obj != null)
                        break;
                }
            }

            if (obj == null)
            {
                foreach (CVirtualReference iter in _VirtualReferences)
                {
                    obj = iter.GetStackObject(locationid);
                    if (obj != null)
                        break;
                }
            }

            return obj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool found = false;

            if (stacklocationid == null)
            {
                return false;
            }

            return found;
        }

        /// <summary>
        /// Removes any child whose path equals locationid, or shares its leading nodes when
        /// exactMatch is false, and otherwise asks the child to remove within itself. A freed
        /// slot is refilled with a fresh default child, so each array keeps its fixed length.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }

            // The base removes its own matches first; the three child groups are then handled one
            // after another with the same steps.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // Check parent first. The only thing all children have in common is the parent. Children objects of children are a special case.
            bool removeOccurred = false;
            // Indexing goes through the Outputs property, whose getter returns _Outputs itself, so
            // assigning null here clears the real slot.
            for (int ii = 0; ii < Outputs.Length; ++ii)
            {
                // An exact path match clears the slot whatever exactMatch says.
                if (Outputs[ii].LocationID.Equals(locationid))
                {
                    Outputs[ii] = null;
                    removeOccurred = true;
                }
                else
                {
                    bool matches = true;
                    // Every node of the shorter path is compared, so siblings under the same parent
                    // do not match. Example: paths [A, B, C] and [A, B, D] differ at C and D.
                    var loopLength = Math.Min(Outputs[ii].LocationID.IDNode.Length, locationid.IDNode.Length);
                    // Only the length of the shorter path is compared, so a locationid that ends
                    // at this object's path matches every child under it, and a locationid that
                    // extends a child's path also matches that child. Example: locationid [A, B]
                    // and child path [A, B, C] compare two nodes and match.
                    for (ushort jj = 0; jj < loopLength; jj++)
                    {
                        if (Outputs[ii].LocationID.IDNode[jj].Equals(locationid.IDNode[jj]) == false)
                        {
                            matches = false;
                            break;
                        }
                    }

                    // A prefix match removes the child only when exactMatch is false; in every
                    // other case the request is passed down so the child can remove among its own
                    // descendants.
                    if (matches && !exactMatch)
                    {
                        Outputs[ii] = null;
                        removeOccurred = true;
                    }
                    else
                    {
                        Outputs[ii].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }

            if (removeOccurred)
            {
                // Removed slots are set to null during the loop and refilled only afterwards, in
                // place with a fresh default child carrying the slot's index, so no slot is null.
                for (int ii = 0; ii < _Outputs.Length; ++ii)
                    if (_Outputs[ii] == null) _Outputs[ii] = new COutput { ObjectIndex = (uint)ii };
                // One notification per group, raised after the refill, so listeners never see a
                // null slot.
                this.OnPropertyChanged("Outputs");
            }

            // The flag is reset so each group refills and notifies only for its own removals.
            removeOccurred = false;
            for (int ii = 0; ii < StandardMicrophones.Length; ++ii)
            {
                if (StandardMicrophones[ii].LocationID.Equals(locationid))
                {
                    StandardMicrophones[ii] = null;
                    removeOccurred = true;
                }
                else
                {
                    bool matches = true;
                    // The same prefix test as for outputs, with the shorter length recomputed on
                    // each pass.
                    for (ushort jj = 0; jj < Math.Min(StandardMicrophones[ii].LocationID.IDNode.Length, locationid.IDNode.Length); jj++)
                    {
                        if (StandardMicrophones[ii].LocationID.IDNode[jj].Equals(locationid.IDNode[jj]) == false)
                        {
                            matches = false;
                            break;
                        }
                    }

                    if (matches && !exactMatch)
                    {
                        StandardMicrophones[ii] = null;
                        removeOccurred = true;
                    }
                    else
                    {
                        // Non-matching microphones, and matching ones when exactMatch is true, get
                        // the request to handle inside themselves.
                        StandardMicrophones[ii].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }

            if (removeOccurred)
            {
                // Each freed microphone slot gets a new object carrying its slot index, so the
                // array keeps its 12 entries.
                for (int ii = 0; ii < _StandardMicrophones.Length; ++ii)
                    if (_StandardMicrophones[ii] == null) _StandardMicrophones[ii] = new CStandardMicrophone { ObjectIndex = (uint)ii };
                this.OnPropertyChanged("StandardMicrophones");
            }

            removeOccurred = false;
            // The virtual references go through the same exact-match, prefix-match and pass-down
            // steps.
            for (int ii = 0; ii < VirtualReferences.Length; ++ii)
            {
                if (VirtualReferences[ii].LocationID.Equals(locationid))
                {
                    VirtualReferences[ii] = null;
                    removeOccurred = true;
                }
                else
                {
                    bool matches = true;
                    for (ushort jj = 0; jj < Math.Min(VirtualReferences[ii].LocationID.IDNode.Length, locationid.IDNode.Length); jj++)
                    {
                        if (VirtualReferences[ii].LocationID.IDNode[jj].Equals(locationid.IDNode[jj]) == false)
                        {
                            matches = false;
                            break;
                        }
                    }

                    if (matches && !exactMatch)
                    {
                        VirtualReferences[ii] = null;
                        removeOccurred = true;
                    }
                    else
                    {
                        VirtualReferences[ii].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }

            if (removeOccurred)
            {
                // Each freed slot among the 28 gets a new object with its slot index.
                for (int ii = 0; ii < _VirtualReferences.Length; ++ii)
                    if (_VirtualReferences[ii] == null) _VirtualReferences[ii] = new CVirtualReference { ObjectIndex = (uint)ii };
                this.OnPropertyChanged("VirtualReferences");
            }

        }

        //By default, setting the value of CP2D will clear the child arrays out, when making a copy of the CP2D we do not want to set if the child arrays are null, so handling that here.
        public override bool SetObjectProperty(string name, object obj)
        {
            //return true if able to set - ok even if obj is null b/c internals will handle these cases
            bool isSet = true;

            // Only the three array names are handled here. The cast throws InvalidCastException
            // for an object of another type, and a non-null array longer than the slot count makes
            // the setter's CopyTo throw.
            switch (name)
            {
                case "Outputs":
                    // Goes through the setter, so a non-null array replaces the slot references
                    // with those of the given array and raises the Outputs notification.
                    Outputs = (COutput[])obj;
                    break;
                case "StandardMicrophones":
                    StandardMicrophones = (CStandardMicrophone[])obj;
                    break;
                case "VirtualReferences":
                    VirtualReferences = (CVirtualReference[])obj;
                    break;
                default:
                    // Any other name, including unknown ones, is decided by the base, and its
                    // result is returned.
                    isSet = base.SetObjectProperty(name, obj);
                    break;
            }

            return isSet;
        }

        /// <summary>
        /// Returns the live arrays for the three group names, not copies, so a caller that changes
        /// an element changes this object; other names go to the base.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            object obj = null;

            switch (name)
            {
                case "Outputs":
                    obj = Outputs;
                    break;
                case "StandardMicrophones":
                    obj = StandardMicrophones;
                    break;
                case "VirtualReferences":
                    obj = VirtualReferences;
                    break;
                default:
                    obj = base.GetObjectProperty(name);
                    break;
            }

            return obj;
        }
        #endregion
        #endregion

        #region Xml Functions
        /// <summary>
        /// Serializes into a new element that is appended to rootNode only after every step
        /// succeeded, so a failure or an ArgumentException leaves rootNode unchanged. Inside the
        /// element come the base content, the kept unknown attributes, outputs 0 to 7, microphones
        /// 0 to 11, virtual references 0 to 27, and then the kept unknown elements.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }

            bool result;
            try
            {
                // An empty name gives an element named Timp128SRDDeviceProps, and the name Dev
                // gives Dev_Timp128SRDDeviceProps.
                XElement thisNode = new XElement(String.IsNullOrEmpty(name) ? "Timp128SRDDeviceProps" : name + "_Timp128SRDDeviceProps");
                // XmlArrayIndex is the attribute FromXml reads on each child element to choose the
                // slot it reloads.
                thisNode.SetAttributeValue("XmlArrayIndex", index);

                result = base.ToXml(ref thisNode);
                // A base or child failure returns false at once; thisNode is then dropped, since
                // it has not yet been added to rootNode.
                if (!result) { return result; }

                //Add any unrecognized attributes back to the XML node.
                foreach (XAttribute attr in _UnknownAttributes)
                {
                    // Attributes FromXml kept but did not recognize are written back, so a load
                    // followed by a save keeps them.
                    thisNode.SetAttributeValue(attr.Name, attr.Value);
                }

                if (_Outputs[0] != null)
                {
                    // Slot 0 relies on the default index argument while the other slots pass their
                    // position. A null slot is skipped and produces no element.
                    result = _Outputs[0].ToXml(ref thisNode, "Outputs");
                    if (!result) { return result; }
                }
                if (_Outputs[1] != null)
                {
                    result = _Outputs[1].ToXml(ref thisNode, "Outputs", 1);
                    if (!result) { return result; }
                }
                if (_Outputs[2] != null)
                {
                    result = _Outputs[2].ToXml(ref thisNode, "Outputs", 2);
                    if (!result) { return result; }
                }
                if (_Outputs[3] != null)
                {
                    result = _Outputs[3].ToXml(ref thisNode, "Outputs", 3);
                    if (!result) { return result; }
                }
                if (_Outputs[4] != null)
                {
                    result = _Outputs[4].ToXml(ref thisNode, "Outputs", 4);
                    if (!result) { return result; }
                }
                if (_Outputs[5] != null)
                {
                    result = _Outputs[5].ToXml(ref thisNode, "Outputs", 5);
                    if (!result) { return result; }
                }
                if (_Outputs[6] != null)
                {
                    result = _Outputs[6].ToXml(ref thisNode, "Outputs", 6);
                    if (!result) { return result; }
                }
                if (_Outputs[7] != null)
                {
                    result = _Outputs[7].ToXml(ref thisNode, "Outputs", 7);
                    if (!result) { return result; }
                }

                // Microphones are written after all outputs, under the group name
                // StandardMicrophones with indices 0 to 11.
                if (_StandardMicrophones[0] != null)
                {
                    result = _StandardMicrophones[0].ToXml(ref thisNode, "StandardMicrophones");
                    if (!result) { return result; }
                }
                if (_StandardMicrophones[1] != null)
                {
                    result = _StandardMicrophones[1].ToXml(ref thisNode, "StandardMicrophones", 1);
                    if (!result) { return result; }
                }
                if (_StandardMicrophones[2] != null)
                {
                    result = _StandardMicrophones[2].ToXml(ref thisNode, "StandardMicrophones", 2);
                    if (!result) { return result; }
                }
                if (_StandardMicrophones[3] != null)
                {
                    result = _StandardMicrophones[3].ToXml(ref thisNode, "StandardMicrophones", 3);
                    if (!result) { return result; }
                }
                if (_StandardMicrophones[4] != null)
                {
                    result = _StandardMicrophones[4].ToXml(ref thisNode, "StandardMicrophones", 4);
                    if (!result) { return result; }
                }
                if (_StandardMicrophones[5] != null)
                {
                    result = _StandardMicrophones[5].ToXml(ref thisNode, "StandardMicrophones", 5);
                    if (!result) { return result; }
                }
                if (_StandardMicrophones[6] != null)
                {
                    result = _StandardMicrophones[6].ToXml(ref thisNode, "StandardMicrophones", 6);
                    if (!result) { return result; }
                }
                if (_StandardMicrophones[7] != null)
                {
                    result = _StandardMicrophones[7].ToXml(ref thisNode, "StandardMicrophones", 7);
                    if (!result) { return result; }
                }
                if (_StandardMicrophones[8] != null)
                {
                    result = _StandardMicrophones[8].ToXml(ref thisNode, "StandardMicrophones", 8);
                    if (!result) { return result; }
                }
                if (_StandardMicrophones[9] != null)
                {
                    result = _StandardMicrophones[9].ToXml(ref thisNode, "StandardMicrophones", 9);
                    if (!result) { return result; }
                }
                if (_StandardMicrophones[10] != null)
                {
                    result = _StandardMicrophones[10].ToXml(ref thisNode, "StandardMicrophones", 10);
                    if (!result) { return result; }
                }
                if (_StandardMicrophones[11] != null)
                {
                    result = _StandardMicrophones[11].ToXml(ref thisNode, "StandardMicrophones", 11);
                    if (!result) { return result; }
                }

                // Virtual references follow, under VirtualReferences with indices 0 to 27.
                if (_VirtualReferences[0] != null)
                {
                    result = _VirtualReferences[0].ToXml(ref thisNode, "VirtualReferences");
                    if (!result) { return result; }
                }
                if (_VirtualReferences[1] != null)
                {
                    result = _VirtualReferences[1].ToXml(ref thisNode, "VirtualReferences", 1);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[2] != null)
                {
                    result = _VirtualReferences[2].ToXml(ref thisNode, "VirtualReferences", 2);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[3] != null)
                {
                    result = _VirtualReferences[3].ToXml(ref thisNode, "VirtualReferences", 3);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[4] != null)
                {
                    result = _VirtualReferences[4].ToXml(ref thisNode, "VirtualReferences", 4);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[5] != null)
                {
                    result = _VirtualReferences[5].ToXml(ref thisNode, "VirtualReferences", 5);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[6] != null)
                {
                    result = _VirtualReferences[6].ToXml(ref thisNode, "VirtualReferences", 6);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[7] != null)
                {
                    result = _VirtualReferences[7].ToXml(ref thisNode, "VirtualReferences", 7);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[8] != null)
                {
                    result = _VirtualReferences[8].ToXml(ref thisNode, "VirtualReferences", 8);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[9] != null)
                {
                    result = _VirtualReferences[9].ToXml(ref thisNode, "VirtualReferences", 9);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[10] != null)
                {
                    result = _VirtualReferences[10].ToXml(ref thisNode, "VirtualReferences", 10);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[11] != null)
                {
                    result = _VirtualReferences[11].ToXml(ref thisNode, "VirtualReferences", 11);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[12] != null)
                {
                    result = _VirtualReferences[12].ToXml(ref thisNode, "VirtualReferences", 12);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[13] != null)
                {
                    result = _VirtualReferences[13].ToXml(ref thisNode, "VirtualReferences", 13);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[14] != null)
                {
                    result = _VirtualReferences[14].ToXml(ref thisNode, "VirtualReferences", 14);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[15] != null)
                {
                    result = _VirtualReferences[15].ToXml(ref thisNode, "VirtualReferences", 15);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[16] != null)
                {
                    result = _VirtualReferences[16].ToXml(ref thisNode, "VirtualReferences", 16);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[17] != null)
                {
                    result = _VirtualReferences[17].ToXml(ref thisNode, "VirtualReferences", 17);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[18] != null)
                {
                    result = _VirtualReferences[18].ToXml(ref thisNode, "VirtualReferences", 18);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[19] != null)
                {
                    result = _VirtualReferences[19].ToXml(ref thisNode, "VirtualReferences", 19);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[20] != null)
                {
                    result = _VirtualReferences[20].ToXml(ref thisNode, "VirtualReferences", 20);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[21] != null)
                {
                    result = _VirtualReferences[21].ToXml(ref thisNode, "VirtualReferences", 21);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[22] != null)
                {
                    result = _VirtualReferences[22].ToXml(ref thisNode, "VirtualReferences", 22);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[23] != null)
                {
                    result = _VirtualReferences[23].ToXml(ref thisNode, "VirtualReferences", 23);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[24] != null)
                {
                    result = _VirtualReferences[24].ToXml(ref thisNode, "VirtualReferences", 24);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[25] != null)
                {
                    result = _VirtualReferences[25].ToXml(ref thisNode, "VirtualReferences", 25);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[26] != null)
                {
                    result = _VirtualReferences[26].ToXml(ref thisNode, "VirtualReferences", 26);
                    if (!result) { return result; }
                }
                if (_VirtualReferences[27] != null)
                {
                    result = _VirtualReferences[27].ToXml(ref thisNode, "VirtualReferences", 27);
                    if (!result) { return result; }
                }

                //Reassemble extra nodes before finalizing.
                foreach (var unknownNode in _UnknownNodes)
                {
                    // LINQ to XML copies an element that already has a parent when it is added, so
                    // the kept unknown elements stay in the document they were read from.
                    thisNode.Add(unknownNode);
                }

                // The finished element is attached last, making the write all-or-nothing for
                // rootNode.
                rootNode.Add(thisNode);
                return true;
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is turned into false; other exception types propagate to
                // the caller.
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Reads this object from rootNode: the element's own XmlArrayIndex is parsed and its other
        /// attributes are kept, then each child element is routed by name to the base or to the
        /// slot named by its XmlArrayIndex, and unrecognized elements are kept for ToXml. Children
        /// are read into the existing slot objects, in document order.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Called before any reading, even when rootNode is null.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }

            bool result = true;
            uint index = 0;

            // Cleared first, so a second load does not pile up unknown content from an earlier
            // document.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // Extract "XmlArrayIndex" directly from attributes
            foreach (XAttribute attr in rootNode.Attributes())
            {
                // Matched by local name only, so an XmlArrayIndex attribute in any namespace is
                // taken as the index.
                if (attr.Name.LocalName == "XmlArrayIndex")
                {
                    if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    {
                        // Parsed with en-US rules; a non-numeric value throws FormatException and
                        // a negative or too large one throws OverflowException, and neither is
                        // caught here.
                        index = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                    }
                }
                else
                {
                    // Every other attribute on this element is kept for ToXml to write back.
                    _UnknownAttributes.Add(attr);
                }
            }

            foreach (var node in rootNode.Elements())
            {
                // Only child elements are read; text and comment nodes are skipped.
                XElement elem = node;
                switch (elem.Name.LocalName)
                {
                    // Either the plain or the prefixed element name carries the base values; the
                    // base reads them with an empty name.
                    case "CP2DeviceProps":
                    case "CP2DeviceProps_CP2DeviceProps":
                        result = base.FromXml(elem, "", isCopy, sendNotifications);
                        break;

                    case "Outputs_Output":
                    case "Outputs":
                        // The slot comes from the child element's own XmlArrayIndex. Without that
                        // attribute FirstOrDefault returns null and reading Value throws
                        // NullReferenceException, and a value of 8 or more lies outside the array
                        // and throws IndexOutOfRangeException. Example: XmlArrayIndex="5" reloads
                        // _Outputs[5].
                        index = Convert.ToUInt32(elem.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        // The existing child is updated in place, so its object stays the same and
                        // a null slot here would throw.
                        result = _Outputs[index].FromXml(elem, "", isCopy, sendNotifications);
                        break;

                    case "StandardMicrophones":
                    case "StandardMicrophones_StandardMicrophone":
                        index = Convert.ToUInt32(elem.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        // Valid microphone indices are 0 to 11.
                        result = _StandardMicrophones[index].FromXml(elem, "", isCopy, sendNotifications);
                        break;

                    case "VirtualReferences":
                    case "VirtualReferences_VirtualReference":
                        index = Convert.ToUInt32(elem.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                        // Valid virtual reference indices are 0 to 27.
                        result = _VirtualReferences[index].FromXml(elem, "", isCopy, sendNotifications);
                        break;
                    default:
                        // Kept so ToXml can write it back after the known children.
                        _UnknownNodes.Add(elem);
                        break;
                }
                // A failing base or child read stops the load at once; children read before it
                // keep their new values and the rest keep their old ones.
                if (!result)
                {
                    return result;
                }
            }

            // When the caller suppressed notifications, the base flag _SendNotification is set to
            // true and a single notification named after the class is raised for the whole load;
            // with notifications on, nothing extra is raised. This point is reached only if every
            // element was read successfully.
            if (!sendNotifications)
            {
                this._SendNotification = true;
                OnPropertyChanged("CTimp128SRDDeviceProps");
            }

            return result;
        }

        /// <summary>
        /// Drops the kept unknown attributes and elements of this object and then asks each of the
        /// 48 children to do the same; every slot must be non-null.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            _Outputs[0].ClearExtraNodes();
            _Outputs[1].ClearExtraNodes();
            _Outputs[2].ClearExtraNodes();
            _Outputs[3].ClearExtraNodes();
            _Outputs[4].ClearExtraNodes();
            _Outputs[5].ClearExtraNodes();
            _Outputs[6].ClearExtraNodes();
            _Outputs[7].ClearExtraNodes();
            // Microphones 0 to 11 are cleared after the outputs.
            _StandardMicrophones[0].ClearExtraNodes();
            _StandardMicrophones[1].ClearExtraNodes();
            _StandardMicrophones[2].ClearExtraNodes();
            _StandardMicrophones[3].ClearExtraNodes();
            _StandardMicrophones[4].ClearExtraNodes();
            _StandardMicrophones[5].ClearExtraNodes();
            _StandardMicrophones[6].ClearExtraNodes();
            _StandardMicrophones[7].ClearExtraNodes();
            _StandardMicrophones[8].ClearExtraNodes();
            _StandardMicrophones[9].ClearExtraNodes();
            _StandardMicrophones[10].ClearExtraNodes();
            _StandardMicrophones[11].ClearExtraNodes();
            // Virtual references 0 to 27 are cleared last.
            _VirtualReferences[0].ClearExtraNodes();
            _VirtualReferences[1].ClearExtraNodes();
            _VirtualReferences[2].ClearExtraNodes();
            _VirtualReferences[3].ClearExtraNodes();
            _VirtualReferences[4].ClearExtraNodes();
            _VirtualReferences[5].ClearExtraNodes();
            _VirtualReferences[6].ClearExtraNodes();
            _VirtualReferences[7].ClearExtraNodes();
            _VirtualReferences[8].ClearExtraNodes();
            _VirtualReferences[9].ClearExtraNodes();
            _VirtualReferences[10].ClearExtraNodes();
            _VirtualReferences[11].ClearExtraNodes();
            _VirtualReferences[12].ClearExtraNodes();
            _VirtualReferences[13].ClearExtraNodes();
            _VirtualReferences[14].ClearExtraNodes();
            _VirtualReferences[15].ClearExtraNodes();
            _VirtualReferences[16].ClearExtraNodes();
            _VirtualReferences[17].ClearExtraNodes();
            _VirtualReferences[18].ClearExtraNodes();
            _VirtualReferences[19].ClearExtraNodes();
            _VirtualReferences[20].ClearExtraNodes();
            _VirtualReferences[21].ClearExtraNodes();
            _VirtualReferences[22].ClearExtraNodes();
            _VirtualReferences[23].ClearExtraNodes();
            _VirtualReferences[24].ClearExtraNodes();
            _VirtualReferences[25].ClearExtraNodes();
            _VirtualReferences[26].ClearExtraNodes();
            _VirtualReferences[27].ClearExtraNodes();
        }
        #endregion

        #region Array Comparison

        /// <summary>
        /// Compares another array slot by slot with this object's outputs: null or a length other
        /// than 8 gives false, and the first unequal pair ends the loop with false.
        /// </summary>
        public bool OutputsEquals(COutput[] other)
        {
            bool ret = true;
            if (other == null || _Outputs.Length != other.Length)
                return false;

            for (int i = 0; i < other.Length; i++)
            {
                // Equals is called on this object's child with the other array's element, so a
                // null element in other is handled by the child's Equals.
                ret = _Outputs[i].Equals(other[i]);
                if (!ret)
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Same comparison for the microphones; other must hold exactly 12 elements.
        /// </summary>
        public bool StandardMicrophonesEquals(CStandardMicrophone[] other)
        {
            bool ret = true;
            if (other == null || _StandardMicrophones.Length != other.Length)
                return false;

            for (int i = 0; i < other.Length; i++)
            {
                ret = _StandardMicrophones[i].Equals(other[i]);
                if (!ret)
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Same comparison for the virtual references; other must hold exactly 28 elements.
        /// </summary>
        public bool VirtualReferencesEquals(CVirtualReference[] other)
        {
            bool ret = true;
            if (other == null || _VirtualReferences.Length != other.Length)
                return false;

            for (int i = 0; i < other.Length; i++)
            {
                ret = _VirtualReferences[i].Equals(other[i]);
                if (!ret)
                    break;
            }

            return ret;
        }
        #endregion
        #region Protected Methods


        /// <summary>
        /// Called by GetObject once the target is known to lie below this object. The base lookup
        /// gets the first chance; after it, outputs, microphones and virtual references are asked
        /// in that order, and the first non-null GetObject result is returned, or null if no child
        /// answers.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            obj = base.GetObjectFromChild(locationid);
            if(obj != null)
            {
                return obj;
            }

            if (obj == null)
            {
                for (int ii = 0; ii < _Outputs.Length; ++ii)
                {
                    // Each child's GetObject decides from the target path whether it or one of its
                    // descendants is addressed.
                    obj = _Outputs[ii].GetObject(locationid);
                    if (obj != null)
                        break;
                }
            }

            if (obj == null)
            {
                for (int ii = 0; ii < _StandardMicrophones.Length; ++ii)
                {
                    // Microphones are searched only if no output answered.
                    obj = _StandardMicrophones[ii].GetObject(locationid);
                    if (obj != null)
                        break;
                }
            }

            if (obj == null)
            {
                for (int ii = 0; ii < _VirtualReferences.Length; ++ii)
                {
                    // Virtual references are searched last, only if nothing earlier answered.
                    obj = _VirtualReferences[ii].GetObject(locationid);
                    if (obj != null)
                        break;
                }
            }

            return obj;
        }


        /// <summary>
        /// Same order as GetObjectFromChild, with the base first, but each child is queried through
        /// GetRoomObject and the result is typed as object.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;

            obj = base.GetRoomObjectFromChild(roomlocationid);
            if(obj != null)
            {
                return obj;
            }

            if(obj == null)
            {
                for (int ii = 0; ii < _Outputs.Length; ++ii)
                {
                    // The first output whose GetRoomObject returns non-null ends the search.
                    obj = _Outputs[ii].GetRoomObject(roomlocationid);
                    if (obj != null)
                        break;
                }
            }

            if(obj == null)
            {
                for (int ii = 0; ii < _StandardMicrophones.Length; ++ii)
                {
                    obj = _StandardMicrophones[ii].GetRoomObject(roomlocationid);
                    if (obj != null)
                        break;
                }
            }

            if(obj == null)
            {
                for (int ii = 0; ii < _VirtualReferences.Length; ++ii)
                {
                    // Virtual references are the last group asked; null comes back when none of
                    // the three groups answers.
                    obj = _VirtualReferences[ii].GetRoomObject(roomlocationid);
                    if (obj != null)
                        break;
                }
            }

            return obj;
        }
        #endregion
    }
}
