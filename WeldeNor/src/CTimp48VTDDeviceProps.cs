/*
 * Models one device type's settings as the inherited CP2 device settings plus a fixed tree of
 * children: four microphones, eight outputs, two speaker outputs, one telco block and 28 virtual
 * references. Every slot is filled at construction and given its slot number, and removals refill
 * freed slots, so the arrays keep their length. SetLocationNodes builds a location path from the
 * top down. GetObject and the GetValue/SetValue family compare against that path and route each
 * request either to the inherited code or, through dynamic dispatch, to the matching child. ToXml
 * and FromXml write and read the tree, keeping unrecognized attributes and elements so they are
 * written back.
 */
namespace WeldeNor
{
    using System.ComponentModel;
    using System.Xml.Linq;
    using System.Linq;
    using System;
    using System.Runtime.CompilerServices;
    using Microsoft.CSharp.RuntimeBinder;
    using Binder = Microsoft.CSharp.RuntimeBinder.Binder;

    using TIdType = System.UInt32;
    using TXmlDataType = System.String;
    using WeldeNor.Interfaces;

    /// <summary>
    /// Each group's array length is fixed by its field initializer. Every method below walks the
    /// groups in the same order: microphones, outputs, speaker outputs, telco block, virtual
    /// references. That order decides which child answers first when several could claim a room or
    /// stack lookup. It is also the order in which children appear in written XML.
    /// </summary>
    public class CTimp48VTDDeviceProps : CCP2DeviceProps, INotifyPropertyChanged, IHaveVoipProps, IHaveTelcoProps
    {
        #region Properties (codegen)
        /// <summary>
        /// Four microphone slots. The setter allocates a new array of this same length, so the
        /// count stays four whatever is assigned. The slot-by-slot methods and the XML reader index
        /// 0 to 3 directly.
        /// </summary>
        private CMicrophone[] _Microphones = new CMicrophone[4];
        /// <summary>
        /// Eight output slots. SetDefaultValues, SetValues, Equals, ToXml and ClearExtraNodes index
        /// them 0 to 7.
        /// </summary>
        private COutput[] _Outputs = new COutput[8];
        /// <summary>
        /// Two speaker output slots, indexed 0 and 1 in the same fixed way.
        /// </summary>
        private CSpeakerOutput[] _SpeakerOutputs = new CSpeakerOutput[2];
        /// <summary>
        /// A single telco block rather than an array. Its setter accepts any value, including null,
        /// and RemoveObjectAndChildren swaps in a new instance when its path matches exactly.
        /// </summary>
        private CTelcoProps _TelcoProps = new CTelcoProps();
        /// <summary>
        /// Twenty-eight virtual reference slots, indexed 0 to 27 by the slot-by-slot methods.
        /// </summary>
        private CVirtualReference[] _VirtualReferences = new CVirtualReference[28];
        #endregion

        /// <summary>
        /// Fills every slot through the property getters, which return the live arrays, then
        /// applies defaults. SetDefaultValues applies the base defaults and also writes each
        /// child's slot number into its ObjectIndex. ExtInitializer runs last, after the defaults
        /// are in place.
        /// </summary>
        public CTimp48VTDDeviceProps()
            : base()
        {
            //  Initialize member properties here.
            #region InitProperties
            Microphones[0] = new CMicrophone();
            Microphones[1] = new CMicrophone();
            Microphones[2] = new CMicrophone();
            Microphones[3] = new CMicrophone();
            Outputs[0] = new COutput();
            Outputs[1] = new COutput();
            Outputs[2] = new COutput();
            Outputs[3] = new COutput();
            Outputs[4] = new COutput();
            Outputs[5] = new COutput();
            Outputs[6] = new COutput();
            Outputs[7] = new COutput();
            SpeakerOutputs[0] = new CSpeakerOutput();
            SpeakerOutputs[1] = new CSpeakerOutput();
            // Slots 0 to 27 each get their own instance. If the array length were changed, these
            // indexed lines and the matching ones in SetDefaultValues, SetValues, Equals, ToXml
            // and ClearExtraNodes would all have to change with it.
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
            #endregion

            // Defaults are applied to the objects just created. Each child then gets its slot
            // number as ObjectIndex.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Starts from a fully defaulted object via this(), then copies the source's values into
        /// the existing children slot by slot. The new object's children are its own instances,
        /// filled through their SetValues. ExtInitializer has already run once inside this() and
        /// runs again here after the copy.
        /// </summary>
        public CTimp48VTDDeviceProps(CTimp48VTDDeviceProps timp48vtddeviceprops)
            : this()
        {
            SetValues(timp48vtddeviceprops);
            ExtInitializer();
        }

        /// <summary>
        /// Builds a defaulted object, then writes it into rootNode as a new child element, named
        /// from name as ToXml describes. The boolean that ToXml returns is discarded here.
        /// </summary>
        public CTimp48VTDDeviceProps(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }

        #region Properties (codegen)
        /// <summary>
        /// Reports this class's type tag. SetLocationNodes uses the same enum value as the Type of
        /// this object's own path node.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.Timp48VTDDeviceProps;
            }
        }

        /// <summary>
        /// The getter returns the live array. Writing an element through it, as
        /// RemoveObjectAndChildren does, changes this object without raising a notification.
        /// </summary>
        [PropertyType(Constants.DmsType.PropertyChangeFlag)]
        [CategoryAttribute("Connections")]
        public CMicrophone[] Microphones
        {
            get
            {
                return _Microphones;
            }

            set
            {
                // A null assignment is ignored and raises no change notification.
                if (value == null)
                {
                    return;
                }

                // The array is rebuilt at its current length and value's elements are copied in by
                // reference. A shorter value leaves the trailing slots null: three items give [a,
                // b, c, null]. Array.CopyTo throws ArgumentException if value has more than four
                // items.
                _Microphones = new CMicrophone[_Microphones.Length];
                value.CopyTo(_Microphones, 0);
                // Raised after the copy, so listeners see the new array.
                OnPropertyChanged("Microphones");
            }
        }

        [PropertyType(Constants.DmsType.PropertyChangeFlag)]
        [CategoryAttribute("Connections")]
        public COutput[] Outputs
        {
            get
            {
                return _Outputs;
            }

            set
            {
                if (value == null)
                {
                    return;
                }

                // Same rebuild as Microphones. The length stays eight, a shorter value leaves
                // trailing nulls, and a longer one makes CopyTo throw.
                _Outputs = new COutput[_Outputs.Length];
                value.CopyTo(_Outputs, 0);
                OnPropertyChanged("Outputs");
            }
        }

        [PropertyType(Constants.DmsType.PropertyChangeFlag)]
        [CategoryAttribute("Connections")]
        public CSpeakerOutput[] SpeakerOutputs
        {
            get
            {
                return _SpeakerOutputs;
            }

            set
            {
                if (value == null)
                {
                    return;
                }

                // Length stays two, and the elements are copied by reference.
                _SpeakerOutputs = new CSpeakerOutput[_SpeakerOutputs.Length];
                value.CopyTo(_SpeakerOutputs, 0);
                OnPropertyChanged("SpeakerOutputs");
            }
        }

        [PropertyType(Constants.DmsType.PropertyChangeFlag)]
        [CategoryAttribute("Connections")]
        public CTelcoProps TelcoProps
        {
            get
            {
                return _TelcoProps;
            }

            set
            {
                // There is no null check here, unlike the array setters, so a null value is stored
                // and notified.
                _TelcoProps = value;
                OnPropertyChanged("TelcoProps");
            }
        }

        [PropertyType(Constants.DmsType.PropertyChangeFlag)]
        [CategoryAttribute("Connections")]
        public CVirtualReference[] VirtualReferences
        {
            get
            {
                return _VirtualReferences;
            }

            set
            {
                if (value == null)
                {
                    return;
                }

                // Length stays 28, and a shorter value leaves the trailing slots null.
                _VirtualReferences = new CVirtualReference[_VirtualReferences.Length];
                value.CopyTo(_VirtualReferences, 0);
                OnPropertyChanged("VirtualReferences");
            }
        }

        #endregion


        #region Methods (codegen)
        /// <summary>
        /// Base defaults come first, then each child. A missing slot is created before use, so this
        /// also refills an array that a shorter assignment through a property setter left with null
        /// slots.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            //  Set all properties to their default values.
            if (_Microphones[0] == null)
                _Microphones[0] = new CMicrophone();
            _Microphones[0].SetDefaultValues();
            // The index is assigned after the child's own defaults, so the slot number is the
            // value that remains whatever those defaults set.
            _Microphones[0].ObjectIndex = 0;
            if (_Microphones[1] == null)
                _Microphones[1] = new CMicrophone();
            _Microphones[1].SetDefaultValues();
            _Microphones[1].ObjectIndex = 1;
            if (_Microphones[2] == null)
                _Microphones[2] = new CMicrophone();
            _Microphones[2].SetDefaultValues();
            _Microphones[2].ObjectIndex = 2;
            if (_Microphones[3] == null)
                _Microphones[3] = new CMicrophone();
            _Microphones[3].SetDefaultValues();
            _Microphones[3].ObjectIndex = 3;

            if (_Outputs[0] == null)
                _Outputs[0] = new COutput();
            _Outputs[0].SetDefaultValues();
            _Outputs[0].ObjectIndex = 0;
            if (_Outputs[1] == null)
                _Outputs[1] = new COutput();
            _Outputs[1].SetDefaultValues();
            _Outputs[1].ObjectIndex = 1;
            if (_Outputs[2] == null)
                _Outputs[2] = new COutput();
            _Outputs[2].SetDefaultValues();
            _Outputs[2].ObjectIndex = 2;
            if (_Outputs[3] == null)
                _Outputs[3] = new COutput();
            _Outputs[3].SetDefaultValues();
            _Outputs[3].ObjectIndex = 3;
            if (_Outputs[4] == null)
                _Outputs[4] = new COutput();
            _Outputs[4].SetDefaultValues();
            _Outputs[4].ObjectIndex = 4;
            if (_Outputs[5] == null)
                _Outputs[5] = new COutput();
            _Outputs[5].SetDefaultValues();
            _Outputs[5].ObjectIndex = 5;
            if (_Outputs[6] == null)
                _Outputs[6] = new COutput();
            _Outputs[6].SetDefaultValues();
            _Outputs[6].ObjectIndex = 6;
            if (_Outputs[7] == null)
                _Outputs[7] = new COutput();
            _Outputs[7].SetDefaultValues();
            _Outputs[7].ObjectIndex = 7;

            if (_SpeakerOutputs[0] == null)
                _SpeakerOutputs[0] = new CSpeakerOutput();
            _SpeakerOutputs[0].SetDefaultValues();
            _SpeakerOutputs[0].ObjectIndex = 0;
            if (_SpeakerOutputs[1] == null)
                _SpeakerOutputs[1] = new CSpeakerOutput();
            _SpeakerOutputs[1].SetDefaultValues();
            _SpeakerOutputs[1].ObjectIndex = 1;
            // The telco block is reset in place rather than replaced, and it is not null-checked
            // here.
            _TelcoProps.SetDefaultValues();

            if (_VirtualReferences[0] == null)
                _VirtualReferences[0] = new CVirtualReference();
            _VirtualReferences[0].SetDefaultValues();
            _VirtualReferences[0].ObjectIndex = 0;
            if (_VirtualReferences[1] == null)
                _VirtualReferences[1] = new CVirtualReference();
            _VirtualReferences[1].SetDefaultValues();
            _VirtualReferences[1].ObjectIndex = 1;
            if (_VirtualReferences[2] == null)
                _VirtualReferences[2] = new CVirtualReference();
            _VirtualReferences[2].SetDefaultValues();
            _VirtualReferences[2].ObjectIndex = 2;
            if (_VirtualReferences[3] == null)
                _VirtualReferences[3] = new CVirtualReference();
            _VirtualReferences[3].SetDefaultValues();
            _VirtualReferences[3].ObjectIndex = 3;
            if (_VirtualReferences[4] == null)
                _VirtualReferences[4] = new CVirtualReference();
            _VirtualReferences[4].SetDefaultValues();
            _VirtualReferences[4].ObjectIndex = 4;
            if (_VirtualReferences[5] == null)
                _VirtualReferences[5] = new CVirtualReference();
            _VirtualReferences[5].SetDefaultValues();
            _VirtualReferences[5].ObjectIndex = 5;
            if (_VirtualReferences[6] == null)
                _VirtualReferences[6] = new CVirtualReference();
            _VirtualReferences[6].SetDefaultValues();
            _VirtualReferences[6].ObjectIndex = 6;
            if (_VirtualReferences[7] == null)
                _VirtualReferences[7] = new CVirtualReference();
            _VirtualReferences[7].SetDefaultValues();
            _VirtualReferences[7].ObjectIndex = 7;
            if (_VirtualReferences[8] == null)
                _VirtualReferences[8] = new CVirtualReference();
            _VirtualReferences[8].SetDefaultValues();
            _VirtualReferences[8].ObjectIndex = 8;
            if (_VirtualReferences[9] == null)
                _VirtualReferences[9] = new CVirtualReference();
            _VirtualReferences[9].SetDefaultValues();
            _VirtualReferences[9].ObjectIndex = 9;
            if (_VirtualReferences[10] == null)
                _VirtualReferences[10] = new CVirtualReference();
            _VirtualReferences[10].SetDefaultValues();
            _VirtualReferences[10].ObjectIndex = 10;
            if (_VirtualReferences[11] == null)
                _VirtualReferences[11] = new CVirtualReference();
            _VirtualReferences[11].SetDefaultValues();
            _VirtualReferences[11].ObjectIndex = 11;
            if (_VirtualReferences[12] == null)
                _VirtualReferences[12] = new CVirtualReference();
            _VirtualReferences[12].SetDefaultValues();
            _VirtualReferences[12].ObjectIndex = 12;
            if (_VirtualReferences[13] == null)
                _VirtualReferences[13] = new CVirtualReference();
            _VirtualReferences[13].SetDefaultValues();
            _VirtualReferences[13].ObjectIndex = 13;
            if (_VirtualReferences[14] == null)
                _VirtualReferences[14] = new CVirtualReference();
            _VirtualReferences[14].SetDefaultValues();
            _VirtualReferences[14].ObjectIndex = 14;
            if (_VirtualReferences[15] == null)
                _VirtualReferences[15] = new CVirtualReference();
            _VirtualReferences[15].SetDefaultValues();
            _VirtualReferences[15].ObjectIndex = 15;
            if (_VirtualReferences[16] == null)
                _VirtualReferences[16] = new CVirtualReference();
            _VirtualReferences[16].SetDefaultValues();
            _VirtualReferences[16].ObjectIndex = 16;
            if (_VirtualReferences[17] == null)
                _VirtualReferences[17] = new CVirtualReference();
            _VirtualReferences[17].SetDefaultValues();
            _VirtualReferences[17].ObjectIndex = 17;
            if (_VirtualReferences[18] == null)
                _VirtualReferences[18] = new CVirtualReference();
            _VirtualReferences[18].SetDefaultValues();
            _VirtualReferences[18].ObjectIndex = 18;
            if (_VirtualReferences[19] == null)
                _VirtualReferences[19] = new CVirtualReference();
            _VirtualReferences[19].SetDefaultValues();
            _VirtualReferences[19].ObjectIndex = 19;
            if (_VirtualReferences[20] == null)
                _VirtualReferences[20] = new CVirtualReference();
            _VirtualReferences[20].SetDefaultValues();
            _VirtualReferences[20].ObjectIndex = 20;
            if (_VirtualReferences[21] == null)
                _VirtualReferences[21] = new CVirtualReference();
            _VirtualReferences[21].SetDefaultValues();
            _VirtualReferences[21].ObjectIndex = 21;
            if (_VirtualReferences[22] == null)
                _VirtualReferences[22] = new CVirtualReference();
            _VirtualReferences[22].SetDefaultValues();
            _VirtualReferences[22].ObjectIndex = 22;
            if (_VirtualReferences[23] == null)
                _VirtualReferences[23] = new CVirtualReference();
            _VirtualReferences[23].SetDefaultValues();
            _VirtualReferences[23].ObjectIndex = 23;
            if (_VirtualReferences[24] == null)
                _VirtualReferences[24] = new CVirtualReference();
            _VirtualReferences[24].SetDefaultValues();
            _VirtualReferences[24].ObjectIndex = 24;
            if (_VirtualReferences[25] == null)
                _VirtualReferences[25] = new CVirtualReference();
            _VirtualReferences[25].SetDefaultValues();
            _VirtualReferences[25].ObjectIndex = 25;
            if (_VirtualReferences[26] == null)
                _VirtualReferences[26] = new CVirtualReference();
            _VirtualReferences[26].SetDefaultValues();
            _VirtualReferences[26].ObjectIndex = 26;
            if (_VirtualReferences[27] == null)
                _VirtualReferences[27] = new CVirtualReference();
            _VirtualReferences[27].SetDefaultValues();
            _VirtualReferences[27].ObjectIndex = 27;

        }

        /// <summary>
        /// Copies values from another object of this type or a subclass. Null or any other type
        /// leaves this object unchanged. Base properties are copied first, then each child copies
        /// from the child in the same slot of rhs. This object keeps its own child instances, and
        /// only their values change.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || !(obj is CTimp48VTDDeviceProps))
                return;

            CTimp48VTDDeviceProps rhs = (CTimp48VTDDeviceProps)obj;

            base.SetValues(rhs);

            #region setvalues

            // Each slot of rhs is read directly by index, so rhs needs a child in every slot, as
            // its constructors provide.
            Microphones[0].SetValues(rhs.Microphones[0]);
            Microphones[1].SetValues(rhs.Microphones[1]);
            Microphones[2].SetValues(rhs.Microphones[2]);
            Microphones[3].SetValues(rhs.Microphones[3]);
            Outputs[0].SetValues(rhs.Outputs[0]);
            Outputs[1].SetValues(rhs.Outputs[1]);
            Outputs[2].SetValues(rhs.Outputs[2]);
            Outputs[3].SetValues(rhs.Outputs[3]);
            Outputs[4].SetValues(rhs.Outputs[4]);
            Outputs[5].SetValues(rhs.Outputs[5]);
            Outputs[6].SetValues(rhs.Outputs[6]);
            Outputs[7].SetValues(rhs.Outputs[7]);
            SpeakerOutputs[0].SetValues(rhs.SpeakerOutputs[0]);
            SpeakerOutputs[1].SetValues(rhs.SpeakerOutputs[1]);
            // Values are copied into the existing telco block rather than taking over rhs's
            // instance.
            TelcoProps.SetValues(rhs.TelcoProps);
            VirtualReferences[0].SetValues(rhs.VirtualReferences[0]);
            VirtualReferences[1].SetValues(rhs.VirtualReferences[1]);
            VirtualReferences[2].SetValues(rhs.VirtualReferences[2]);
            VirtualReferences[3].SetValues(rhs.VirtualReferences[3]);
            VirtualReferences[4].SetValues(rhs.VirtualReferences[4]);
            VirtualReferences[5].SetValues(rhs.VirtualReferences[5]);
            VirtualReferences[6].SetValues(rhs.VirtualReferences[6]);
            VirtualReferences[7].SetValues(rhs.VirtualReferences[7]);
            VirtualReferences[8].SetValues(rhs.VirtualReferences[8]);
            VirtualReferences[9].SetValues(rhs.VirtualReferences[9]);
            VirtualReferences[10].SetValues(rhs.VirtualReferences[10]);
            VirtualReferences[11].SetValues(rhs.VirtualReferences[11]);
            VirtualReferences[12].SetValues(rhs.VirtualReferences[12]);
            VirtualReferences[13].SetValues(rhs.VirtualReferences[13]);
            VirtualReferences[14].SetValues(rhs.VirtualReferences[14]);
            VirtualReferences[15].SetValues(rhs.VirtualReferences[15]);
            VirtualReferences[16].SetValues(rhs.VirtualReferences[16]);
            VirtualReferences[17].SetValues(rhs.VirtualReferences[17]);
            VirtualReferences[18].SetValues(rhs.VirtualReferences[18]);
            VirtualReferences[19].SetValues(rhs.VirtualReferences[19]);
            VirtualReferences[20].SetValues(rhs.VirtualReferences[20]);
            VirtualReferences[21].SetValues(rhs.VirtualReferences[21]);
            VirtualReferences[22].SetValues(rhs.VirtualReferences[22]);
            VirtualReferences[23].SetValues(rhs.VirtualReferences[23]);
            VirtualReferences[24].SetValues(rhs.VirtualReferences[24]);
            VirtualReferences[25].SetValues(rhs.VirtualReferences[25]);
            VirtualReferences[26].SetValues(rhs.VirtualReferences[26]);
            VirtualReferences[27].SetValues(rhs.VirtualReferences[27]);
            #endregion
        }

        /// <summary>
        /// Does a deep compare of the object properties.
        /// </summary>
        /// <param name="other">The object to compare to.</param>
        /// <returns>True if the values are all equal, false otherwise.</returns>
        public override bool Equals(object other)
        {
            // Returns false for null or any object that isn't this type. The as-cast also accepts
            // subclasses.
            CTimp48VTDDeviceProps target = other as CTimp48VTDDeviceProps;
            if (target == null)
                return false;

            // Base properties are compared before any child, so a mismatch there returns without
            // visiting the children.
            if (!base.Equals(other)) return false;


            #region comparison
            // Children are compared slot against slot in the fixed group order, and the first
            // mismatch ends the comparison. The arrays themselves are never compared by reference.
            if (!Microphones[0].Equals(target.Microphones[0])) return false;
            if (!Microphones[1].Equals(target.Microphones[1])) return false;
            if (!Microphones[2].Equals(target.Microphones[2])) return false;
            if (!Microphones[3].Equals(target.Microphones[3])) return false;
            if (!Outputs[0].Equals(target.Outputs[0])) return false;
            if (!Outputs[1].Equals(target.Outputs[1])) return false;
            if (!Outputs[2].Equals(target.Outputs[2])) return false;
            if (!Outputs[3].Equals(target.Outputs[3])) return false;
            if (!Outputs[4].Equals(target.Outputs[4])) return false;
            if (!Outputs[5].Equals(target.Outputs[5])) return false;
            if (!Outputs[6].Equals(target.Outputs[6])) return false;
            if (!Outputs[7].Equals(target.Outputs[7])) return false;
            if (!SpeakerOutputs[0].Equals(target.SpeakerOutputs[0])) return false;
            if (!SpeakerOutputs[1].Equals(target.SpeakerOutputs[1])) return false;
            if (!TelcoProps.Equals(target.TelcoProps)) return false;
            if (!VirtualReferences[0].Equals(target.VirtualReferences[0])) return false;
            if (!VirtualReferences[1].Equals(target.VirtualReferences[1])) return false;
            if (!VirtualReferences[2].Equals(target.VirtualReferences[2])) return false;
            if (!VirtualReferences[3].Equals(target.VirtualReferences[3])) return false;
            if (!VirtualReferences[4].Equals(target.VirtualReferences[4])) return false;
            if (!VirtualReferences[5].Equals(target.VirtualReferences[5])) return false;
            if (!VirtualReferences[6].Equals(target.VirtualReferences[6])) return false;
            if (!VirtualReferences[7].Equals(target.VirtualReferences[7])) return false;
            if (!VirtualReferences[8].Equals(target.VirtualReferences[8])) return false;
            if (!VirtualReferences[9].Equals(target.VirtualReferences[9])) return false;
            if (!VirtualReferences[10].Equals(target.VirtualReferences[10])) return false;
            if (!VirtualReferences[11].Equals(target.VirtualReferences[11])) return false;
            if (!VirtualReferences[12].Equals(target.VirtualReferences[12])) return false;
            if (!VirtualReferences[13].Equals(target.VirtualReferences[13])) return false;
            if (!VirtualReferences[14].Equals(target.VirtualReferences[14])) return false;
            if (!VirtualReferences[15].Equals(target.VirtualReferences[15])) return false;
            if (!VirtualReferences[16].Equals(target.VirtualReferences[16])) return false;
            if (!VirtualReferences[17].Equals(target.VirtualReferences[17])) return false;
            if (!VirtualReferences[18].Equals(target.VirtualReferences[18])) return false;
            if (!VirtualReferences[19].Equals(target.VirtualReferences[19])) return false;
            if (!VirtualReferences[20].Equals(target.VirtualReferences[20])) return false;
            if (!VirtualReferences[21].Equals(target.VirtualReferences[21])) return false;
            if (!VirtualReferences[22].Equals(target.VirtualReferences[22])) return false;
            if (!VirtualReferences[23].Equals(target.VirtualReferences[23])) return false;
            if (!VirtualReferences[24].Equals(target.VirtualReferences[24])) return false;
            if (!VirtualReferences[25].Equals(target.VirtualReferences[25])) return false;
            if (!VirtualReferences[26].Equals(target.VirtualReferences[26])) return false;
            if (!VirtualReferences[27].Equals(target.VirtualReferences[27])) return false;
            #endregion


            return true;
        }

        /// <summary>
        /// Serves as a hash function.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Uses only the base hash. Objects that are equal here also pass base.Equals, so they
            // share this hash; objects that differ only in their children may share it too.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // Validity is decided by the base class alone, and the children are not checked here.
            return base.IsValid();
        }

        /// <summary>
        /// Builds this object's location path from the parent's path and passes it down to every
        /// child. With addNode set, the path is nodes plus one node made of ObjectIndex and this
        /// type's tag: parent path [P] becomes [P, (ObjectIndex, Timp48VTDDeviceProps)]. With
        /// addNode clear, nodes only needs to be non-null, and the path already in LocationID is
        /// used as it is.
        /// </summary>
        public override void SetLocationNodes(WeldeNor.CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            if (addNode)
            {
                CIDNode node = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.Timp48VTDDeviceProps };
                // A new array one longer is built, with the parent's nodes copied in order. The
                // caller's array is left untouched.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length - 1] = node;

                LocationID.IDNode = newNodes;
            }
            // The base gets false, so it adds no second node for this object. Each child gets
            // true, so it extends this path with a node of its own.
            base.SetLocationNodes(LocationID.IDNode, false);
            foreach (var item in _Microphones)
            {
                item.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (var item in _Outputs)
            {
                item.SetLocationNodes(LocationID.IDNode, true);
            }
            foreach (var item in _SpeakerOutputs)
            {
                item.SetLocationNodes(LocationID.IDNode, true);
            }
            TelcoProps.SetLocationNodes(LocationID.IDNode, true);
            foreach (var item in _VirtualReferences)
            {
                item.SetLocationNodes(LocationID.IDNode, true);
            }
        }

        /// <summary>
        /// Resolves a location path to this object or one of its descendants, and this object's own
        /// path must be a prefix of locationid. With own path [P, T]: request [P, T] returns this,
        /// [P, T, M] goes to GetObjectFromChild, and [P, X] returns null. A request shorter than
        /// the own path also returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null) return obj;

            var id = LocationID;

            // A shorter request can't name this object or anything below it. This check also keeps
            // the index within locationid's nodes in the loop below.
            if (id.IDNode.Length > locationid.IDNode.Length)
                return null;

            // Each node of this object's path must equal the node at the same position in the
            // request.
            for (ushort i = 0; i < id.IDNode.Length; i++)
            {
                if (!id.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    return null;
                }
            }

            if (locationid.IDNode.Length > id.IDNode.Length)
            {
                obj = GetObjectFromChild(locationid);
            }
            else
            {
                // Equal length after a full prefix match means the request names this object
                // itself.
                obj = this;
            }

            return obj;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool fRetVal = false;
            
            if (locationid == null) return fRetVal;

            return fRetVal;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool fRetVal = false;
            
            if (roomlocationid == null) return fRetVal;

            return fRetVal;
        }

        /// <summary>
        /// Gets a property value, recursively searchin contained objects for the ID.
        /// </summary>
        /// <param name="locationid">The location stamp of the desired property value.</param>
        /// <param name="propertyid">The property identifier we are looking for.</param>
        /// <returns>The property value as an object if found or null otherwise.</returns>
        public override object GetValue(CLocationID locationid, TIdType propertyid)
        {
            object obj = null;

            // GetObject does the path matching. dynamic lets the call below bind at run time to
            // the GetValue of whatever child type was found, which relies on the C# runtime
            // binder.
            dynamic rhs = GetObject(locationid);
            if (rhs != null)
            {
                // When the path names this object, the base class reads the property. Any other
                // result is a descendant, which answers for itself.
                if (rhs is CTimp48VTDDeviceProps)
                {
                    obj = base.GetValue(locationid, propertyid);
                }
                else
                {
                    obj = rhs.GetValue(locationid, propertyid);
                } 
            }

            return obj;
        }

        /// <summary>
        /// Same routing as GetValue, but the target comes from GetRoomObject, which asks only the
        /// children. When no child claims the path the result is null, and the base class is not
        /// asked.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, TIdType propertyid)
        {
            object obj = null;

            dynamic rhs = GetRoomObject(roomlocationid);
            if (rhs != null)
            {
                if (rhs is CTimp48VTDDeviceProps)
                {
                    obj = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    obj = rhs.GetRoomValue(roomlocationid, propertyid);
                } 
            }

            return obj;
        }

        /// <summary>
        /// Same routing as GetRoomValue, with the target found by GetStackObject, which also asks
        /// only the children.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, TIdType propertyid)
        {
            object obj = null;

            dynamic rhs = GetStackObject(stacklocationid);
            if (rhs != null)
            {
                if (rhs is CTimp48VTDDeviceProps)
                {
                    obj = base.GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    obj = rhs.GetStackValue(stacklocationid, propertyid);
                } 
            }

            return obj;
        }

        /// <summary>
        /// Routes a write the way GetValue routes a read: to the base when the path names this
        /// object, otherwise to the descendant found. Returns false when nothing matches the path;
        /// otherwise it returns whatever the handling object reports.
        /// </summary>
        public override bool SetValue(CLocationID locationid, TIdType propertyid, object value)
        {
            var fRetVal = false;
            
            dynamic rhs = GetObject(locationid);
            if (rhs != null)
            {
                if (rhs is CTimp48VTDDeviceProps)
                {
                    fRetVal = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    fRetVal = rhs.SetValue(locationid, propertyid, value);
                } 
            }

            return fRetVal;
        }

        /// <summary>
        /// Room-path form of SetValue, returning false when no child claims roomlocationid.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, TIdType propertyid, object value)
        {
            var fRetVal = false;
            
            dynamic rhs = GetRoomObject(roomlocationid);
            if (rhs != null)
            {
                if (rhs is CTimp48VTDDeviceProps)
                {
                    fRetVal = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    fRetVal = rhs.SetRoomValue(roomlocationid, propertyid, value);
                } 
            }

            return fRetVal;
        }

        /// <summary>
        /// Stack-path form of SetValue, returning false when no child claims stacklocationid.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, TIdType propertyid, object value)
        {
            var fRetVal = false;
            
            dynamic rhs = GetStackObject(stacklocationid);
            if (rhs != null)
            {
                if (rhs is CTimp48VTDDeviceProps)
                {
                    fRetVal = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    fRetVal = rhs.SetStackValue(stacklocationid, propertyid, value);
                } 
            }

            return fRetVal;
        }

        /// <summary>
        /// Uses the copy constructor, so the clone has its own child instances filled from this
        /// object's values.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CTimp48VTDDeviceProps(this);
        }

        /// <summary>
        /// Asks the children in the fixed group order and returns the first non-null answer. Later
        /// children are skipped once one answers. This object's own path isn't checked, and
        /// locationid is passed on unchanged, null included.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject fRetVal = null;

            if (fRetVal == null)
            {
                foreach (var obj in _Microphones)
                {
                    fRetVal = obj.GetRoomObject(locationid);
                    if (fRetVal != null) break;
                }
            }
            if (fRetVal == null)
            {
                foreach (var obj in _Outputs)
                {
                    fRetVal = obj.GetRoomObject(locationid);
                    if (fRetVal != null) break;
                }
            }
            if (fRetVal == null)
            {
                foreach (var obj in _SpeakerOutputs)
                {
                    fRetVal = obj.GetRoomObject(locationid);
                    if (fRetVal != null) break;
                }
            }
            if (fRetVal == null)
            {
                fRetVal = TelcoProps.GetRoomObject(locationid);
            }
            if (fRetVal == null)
            {
                foreach (var obj in _VirtualReferences)
                {
                    fRetVal = obj.GetRoomObject(locationid);
                    if (fRetVal != null) break;
                }
            }
            return fRetVal;
        }

        /// <summary>
        /// Offers obj to the children in the fixed group order until one accepts it, so at most one
        /// child reports success. A null obj returns false without asking any child, and
        /// parentlocationid is passed on unchanged.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool fRetVal = false;

            if (obj == null) return false;

            if (!fRetVal)
            {
                foreach (var child in _Microphones)
                {
                    fRetVal = child.SetRoomObjectByParent(parentlocationid, obj);
                    if (fRetVal) break;
                }
            }
            if (!fRetVal)
            {
                foreach (var child in _Outputs)
                {
                    fRetVal = child.SetRoomObjectByParent(parentlocationid, obj);
                    if (fRetVal) break;
                }
            }
            if (!fRetVal)
            {
                foreach (var child in _SpeakerOutputs)
                {
                    fRetVal = child.SetRoomObjectByParent(parentlocationid, obj);
                    if (fRetVal) break;
                }
            }
            if (!fRetVal)
            {
                fRetVal = TelcoProps.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (!fRetVal)
            {
                foreach (var child in _VirtualReferences)
                {
                    fRetVal = child.SetRoomObjectByParent(parentlocationid, obj);
                    if (fRetVal) break;
                }
            }

            return fRetVal;
        }

        /// <summary>
        /// Asks children to remove the room object, until one reports a removal; the value returned
        /// is true when any did.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            var fRetVal = false;

            foreach (var child in _Microphones)
            {
                fRetVal = child.RemoveRoomObject(parentlocationid, rmlocationid);
                if (fRetVal) break;
            }
            foreach (var child in _Outputs)
            {
                // The short-circuit || skips the call once a removal has been reported. After a
                // microphone reports true, no other child is asked; the break only ends the loop
                // it sits in.
                fRetVal = fRetVal || child.RemoveRoomObject(parentlocationid, rmlocationid);
                if (fRetVal) break;
            }
            foreach (var child in _SpeakerOutputs)
            {
                fRetVal = fRetVal || child.RemoveRoomObject(parentlocationid, rmlocationid);
                if (fRetVal) break;
            }
            // In this search the telco block comes after the speaker outputs and before the
            // virtual references.
            fRetVal = fRetVal || TelcoProps.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (var child in _VirtualReferences)
            {
                fRetVal = fRetVal || child.RemoveRoomObject(parentlocationid, rmlocationid);
                if (fRetVal) break;
            }

            return fRetVal;
        }

        /// <summary>
        /// Passes a room path down the tree. With addNode, the last node of this object's own
        /// location path is appended: nodes [R] with LocationID [P, T] give [R, T]. This relies on
        /// LocationID already holding at least one node, because Last() throws on an empty
        /// sequence.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;

            var newNodes = nodes;
            if (addNode)
            {
                // Append yields a new sequence, so the caller's nodes array is not changed.
                newNodes = nodes.Append(LocationID.IDNode.Last()).ToArray();
            }

            // The base gets the finished path with both flags clear, so it adds nothing further.
            base.SetRoomLocationNodes(newNodes, false, false);
            foreach (var item in _Microphones)
            {
                // Array children get both addNode and addParentNode set, while the telco block
                // below gets addParentNode clear. Null slots are skipped here, but TelcoProps is
                // called directly.
                if (item != null) item.SetRoomLocationNodes(newNodes, true, true);
            }
            foreach (var item in _Outputs)
            {
                if (item != null) item.SetRoomLocationNodes(newNodes, true, true);
            }
            foreach (var item in _SpeakerOutputs)
            {
                if (item != null) item.SetRoomLocationNodes(newNodes, true, true);
            }
            TelcoProps.SetRoomLocationNodes(newNodes, true, false);
            foreach (var item in _VirtualReferences)
            {
                if (item != null) item.SetRoomLocationNodes(newNodes, true, true);
            }
        }

        /// <summary>
        /// Unlike SetRoomLocationNodes, this adds no node of its own and doesn't call the base.
        /// nodes and addNode go unchanged to every non-null child, the telco block included.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            foreach (var item in _Microphones)
            {
                if (item != null) item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _Outputs)
            {
                if (item != null) item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (var item in _SpeakerOutputs)
            {
                if (item != null) item.SetStackLocationNodes(nodes, addNode);
            }
            TelcoProps.SetStackLocationNodes(nodes, addNode);
            foreach (var item in _VirtualReferences)
            {
                if (item != null) item.SetStackLocationNodes(nodes, addNode);
            }
        }

        /// <summary>
        /// Same first-answer search as GetRoomObject, using each child's GetStackObject in the
        /// fixed group order.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject fRetVal = null;

            if (fRetVal == null)
            {
                foreach (var obj in _Microphones)
                {
                    fRetVal = obj.GetStackObject(locationid);
                    if (fRetVal != null) break;
                }
            }
            if (fRetVal == null)
            {
                foreach (var obj in _Outputs)
                {
                    fRetVal = obj.GetStackObject(locationid);
                    if (fRetVal != null) break;
                }
            }
            if (fRetVal == null)
            {
                foreach (var obj in _SpeakerOutputs)
                {
                    fRetVal = obj.GetStackObject(locationid);
                    if (fRetVal != null) break;
                }
            }
            if (fRetVal == null)
            {
                fRetVal = TelcoProps.GetStackObject(locationid);
            }
            if (fRetVal == null)
            {
                foreach (var obj in _VirtualReferences)
                {
                    fRetVal = obj.GetStackObject(locationid);
                    if (fRetVal != null) break;
                }
            }
            return fRetVal;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool fRetVal = false;
            
            if (stacklocationid == null) return fRetVal;

            return fRetVal;
        }

        /// <summary>
        /// Removes children whose location matches locationid. Removal sets the slot to null, and
        /// the freed slot is then refilled with a fresh default child. Children that are kept are asked to remove matches further
        /// down.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;

            // Check myself
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // Records whether any slot in the current group was freed. It is reset before each
            // group, so each group refills and notifies on its own.
            bool changed = false;
            // The loop length is read from the array each pass. After a removal it stays the same
            // length (see the note on refilling below).
            for (int i = 0; i < Microphones.Length; i++)
            {
                // An exact path match removes the child whatever exactMatch is, and continue keeps
                // the removed slot from being recursed into.
                if (Microphones[i].LocationID.Equals(locationid))
                {
                    Microphones[i] = null;
                    changed = true;
                    continue;
                }
                else
                {
                    bool isMatch = true;
                    // Compares every node of the shorter path. For child path [a,b,c,d] and request
                    // [a,b,x], j runs over 0 to 2, so x and c decide.
                    for (int j = 0; j < Math.Min(Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                    {
                        if (!Microphones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            isMatch = false;
                            break;
                        }
                    }
                    // Without exactMatch, agreement over the shorter path is enough, in either
                    // direction. Request [P, T] removes child [P, T, M1], and request [P, T, M1,
                    // X] also removes that whole child rather than reaching into it. With
                    // exactMatch, only the equality test above removes anything.
                    if (isMatch && !exactMatch)
                    {
                        Microphones[i] = null;
                        changed = true;
                        continue;
                    }
                }
                // A child that is kept is asked to remove matches among its own descendants.
                Microphones[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            // The for statement's body is only the if, so OnPropertyChanged runs once per group,
            // after every freed slot is refilled. Refilled children get only ObjectIndex here;
            // this method sets no location path for them.
            if (changed)
            {
                // A freed slot gets a fresh default object with the slot's index, so the array
                // keeps its length with no null: removing slot 1 of 4 gives [m0, new, m2, m3].
                for (int i = 0; i < _Microphones.Length; i++) if (_Microphones[i] == null) _Microphones[i] = new CMicrophone { ObjectIndex = (uint)i }; OnPropertyChanged("Microphones");
            }

            changed = false;
            // Outputs, speaker outputs and virtual references follow the same remove-or-recurse
            // steps as the microphones.
            for (int i = 0; i < Outputs.Length; i++)
            {
                if (Outputs[i].LocationID.Equals(locationid))
                {
                    Outputs[i] = null;
                    changed = true;
                    continue;
                }
                else
                {
                    bool isMatch = true;
                    for (int j = 0; j < Math.Min(Outputs[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                    {
                        if (!Outputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            isMatch = false;
                            break;
                        }
                    }
                    if (isMatch && !exactMatch)
                    {
                        Outputs[i] = null;
                        changed = true;
                        continue;
                    }
                }
                Outputs[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (changed)
            {
                for (int i = 0; i < _Outputs.Length; i++) if (_Outputs[i] == null) _Outputs[i] = new COutput { ObjectIndex = (uint)i }; OnPropertyChanged("Outputs");
            }

            changed = false;
            for (int i = 0; i < SpeakerOutputs.Length; i++)
            {
                if (SpeakerOutputs[i].LocationID.Equals(locationid))
                {
                    SpeakerOutputs[i] = null;
                    changed = true;
                    continue;
                }
                else
                {
                    bool isMatch = true;
                    for (int j = 0; j < Math.Min(SpeakerOutputs[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                    {
                        if (!SpeakerOutputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            isMatch = false;
                            break;
                        }
                    }
                    if (isMatch && !exactMatch)
                    {
                        SpeakerOutputs[i] = null;
                        changed = true;
                        continue;
                    }
                }
                SpeakerOutputs[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (changed)
            {
                for (int i = 0; i < _SpeakerOutputs.Length; i++) if (_SpeakerOutputs[i] == null) _SpeakerOutputs[i] = new CSpeakerOutput { ObjectIndex = (uint)i }; OnPropertyChanged("SpeakerOutputs");
            }
            // The telco block is replaced only on an exact path match; there is no prefix test.
            // The replacement goes through the TelcoProps setter, which raises a notification.
            // Otherwise the block recurses with the same exactMatch.
            if (TelcoProps.LocationID.Equals(locationid)) { TelcoProps = new CTelcoProps(); }
            else { TelcoProps.RemoveObjectAndChildren(locationid, exactMatch); }

            changed = false;
            for (int i = 0; i < VirtualReferences.Length; i++)
            {
                if (VirtualReferences[i].LocationID.Equals(locationid))
                {
                    VirtualReferences[i] = null;
                    changed = true;
                    continue;
                }
                else
                {
                    bool isMatch = true;
                    for (int j = 0; j < Math.Min(VirtualReferences[i].LocationID.IDNode.Length, locationid.IDNode.Length); j++)
                    {
                        if (!VirtualReferences[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            isMatch = false;
                            break;
                        }
                    }
                    if (isMatch && !exactMatch)
                    {
                        VirtualReferences[i] = null;
                        changed = true;
                        continue;
                    }
                }
                VirtualReferences[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (changed)
            {
                for (int i = 0; i < _VirtualReferences.Length; i++) if (_VirtualReferences[i] == null) _VirtualReferences[i] = new CVirtualReference { ObjectIndex = (uint)i }; OnPropertyChanged("VirtualReferences");
            }
        }

        /// <summary>
        /// Sets a property by name, and unknown names go to the base, whose result is returned. For
        /// a known name the result is true even when an array setter ignores a null obj. A value of
        /// the wrong type makes the cast throw InvalidCastException.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool fRetVal = true;
            switch (name)
            {
                case ("Microphones"):
                    // Array values pass through the setter, so the stored array is a new one of
                    // fixed length holding obj's elements, not obj itself.
                    Microphones = (CMicrophone[])obj;
                    break;
                case ("Outputs"):
                    Outputs = (COutput[])obj;
                    break;
                case ("SpeakerOutputs"):
                    SpeakerOutputs = (CSpeakerOutput[])obj;
                    break;
                case ("TelcoProps"):
                    TelcoProps = (CTelcoProps)obj;
                    break;
                case ("VirtualReferences"):
                    VirtualReferences = (CVirtualReference[])obj;
                    break;
                default:
                    fRetVal = base.SetObjectProperty(name, obj);
                    break;
            }
            return fRetVal;
        }

        /// <summary>
        /// Returns the live arrays and the live telco block, not copies. Changes made through the
        /// result alter this object without any notification.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case ("Microphones"):
                    return Microphones;
                case ("Outputs"):
                    return Outputs;
                case ("SpeakerOutputs"):
                    return SpeakerOutputs;
                case ("TelcoProps"):
                    return TelcoProps;
                case ("VirtualReferences"):
                    return VirtualReferences;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        #endregion

        #region Pseudo-Serialization (codegen)
        /// <summary>
        /// Write the object properties to an XML stream.
        /// </summary>
        /// <param name="rootNode">The root node containing the numerous file objects.</param>
        /// <param name="name">The name of the object. When set, it prefixes the element name.</param>
        /// <param name="index">The array index of the object. This is written as the XmlArrayIndex attribute because multiple
        /// XML element nodes can have the same name.</param>
        /// <returns></returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null root returns false before any element is built.
            if (rootNode == null) return false;
            bool fRetVal;

            try
            {
                // With name "Dev" the element is Dev_Timp48VTDDeviceProps, and an empty name gives
                // Timp48VTDDeviceProps.
                var objNode = new XElement(string.IsNullOrEmpty(name) ? "Timp48VTDDeviceProps" : name.ToString() + "_Timp48VTDDeviceProps");
                objNode.SetAttributeValue("XmlArrayIndex", index);
                // The base writes its content into objNode first, so it comes before the children
                // in the output.
                fRetVal = base.ToXml(ref objNode);
                if (!fRetVal) return fRetVal;
                // Attributes kept from the last FromXml are written back. SetAttributeValue
                // overwrites any attribute of the same name already set on objNode.
                foreach (var attribute in _UnknownAttributes)
                {
                    objNode.SetAttributeValue(attribute.Name, attribute.Value);
                }

                #region tixmlcodegen
                // Null slots are skipped. Each child
                // gets the group name and its slot number as XmlArrayIndex.
                if (Microphones[0] != null)
                {
                    // A failing child returns false at once. objNode is then never added to
                    // rootNode, so a failed write leaves rootNode without a new element.
                    fRetVal = Microphones[0].ToXml(ref objNode, "Microphones", 0);
                    if (!fRetVal) return fRetVal;
                }
                if (Microphones[1] != null)
                {
                    fRetVal = Microphones[1].ToXml(ref objNode, "Microphones", 1);
                    if (!fRetVal) return fRetVal;
                }
                if (Microphones[2] != null)
                {
                    fRetVal = Microphones[2].ToXml(ref objNode, "Microphones", 2);
                    if (!fRetVal) return fRetVal;
                }
                if (Microphones[3] != null)
                {
                    fRetVal = Microphones[3].ToXml(ref objNode, "Microphones", 3);
                    if (!fRetVal) return fRetVal;
                }
                if (Outputs[0] != null)
                {
                    fRetVal = Outputs[0].ToXml(ref objNode, "Outputs", 0);
                    if (!fRetVal) return fRetVal;
                }
                if (Outputs[1] != null)
                {
                    fRetVal = Outputs[1].ToXml(ref objNode, "Outputs", 1);
                    if (!fRetVal) return fRetVal;
                }
                if (Outputs[2] != null)
                {
                    fRetVal = Outputs[2].ToXml(ref objNode, "Outputs", 2);
                    if (!fRetVal) return fRetVal;
                }
                if (Outputs[3] != null)
                {
                    fRetVal = Outputs[3].ToXml(ref objNode, "Outputs", 3);
                    if (!fRetVal) return fRetVal;
                }
                if (Outputs[4] != null)
                {
                    fRetVal = Outputs[4].ToXml(ref objNode, "Outputs", 4);
                    if (!fRetVal) return fRetVal;
                }
                if (Outputs[5] != null)
                {
                    fRetVal = Outputs[5].ToXml(ref objNode, "Outputs", 5);
                    if (!fRetVal) return fRetVal;
                }
                if (Outputs[6] != null)
                {
                    fRetVal = Outputs[6].ToXml(ref objNode, "Outputs", 6);
                    if (!fRetVal) return fRetVal;
                }
                if (Outputs[7] != null)
                {
                    fRetVal = Outputs[7].ToXml(ref objNode, "Outputs", 7);
                    if (!fRetVal) return fRetVal;
                }
                if (SpeakerOutputs[0] != null)
                {
                    fRetVal = SpeakerOutputs[0].ToXml(ref objNode, "SpeakerOutputs", 0);
                    if (!fRetVal) return fRetVal;
                }
                if (SpeakerOutputs[1] != null)
                {
                    fRetVal = SpeakerOutputs[1].ToXml(ref objNode, "SpeakerOutputs", 1);
                    if (!fRetVal) return fRetVal;
                }
                // The telco block is written without an index, so it takes the default index 0.
                if (TelcoProps != null)
                {
                    fRetVal = TelcoProps.ToXml(ref objNode, "TelcoProps");
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[0] != null)
                {
                    fRetVal = VirtualReferences[0].ToXml(ref objNode, "VirtualReferences", 0);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[1] != null)
                {
                    fRetVal = VirtualReferences[1].ToXml(ref objNode, "VirtualReferences", 1);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[2] != null)
                {
                    fRetVal = VirtualReferences[2].ToXml(ref objNode, "VirtualReferences", 2);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[3] != null)
                {
                    fRetVal = VirtualReferences[3].ToXml(ref objNode, "VirtualReferences", 3);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[4] != null)
                {
                    fRetVal = VirtualReferences[4].ToXml(ref objNode, "VirtualReferences", 4);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[5] != null)
                {
                    fRetVal = VirtualReferences[5].ToXml(ref objNode, "VirtualReferences", 5);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[6] != null)
                {
                    fRetVal = VirtualReferences[6].ToXml(ref objNode, "VirtualReferences", 6);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[7] != null)
                {
                    fRetVal = VirtualReferences[7].ToXml(ref objNode, "VirtualReferences", 7);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[8] != null)
                {
                    fRetVal = VirtualReferences[8].ToXml(ref objNode, "VirtualReferences", 8);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[9] != null)
                {
                    fRetVal = VirtualReferences[9].ToXml(ref objNode, "VirtualReferences", 9);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[10] != null)
                {
                    fRetVal = VirtualReferences[10].ToXml(ref objNode, "VirtualReferences", 10);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[11] != null)
                {
                    fRetVal = VirtualReferences[11].ToXml(ref objNode, "VirtualReferences", 11);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[12] != null)
                {
                    fRetVal = VirtualReferences[12].ToXml(ref objNode, "VirtualReferences", 12);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[13] != null)
                {
                    fRetVal = VirtualReferences[13].ToXml(ref objNode, "VirtualReferences", 13);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[14] != null)
                {
                    fRetVal = VirtualReferences[14].ToXml(ref objNode, "VirtualReferences", 14);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[15] != null)
                {
                    fRetVal = VirtualReferences[15].ToXml(ref objNode, "VirtualReferences", 15);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[16] != null)
                {
                    fRetVal = VirtualReferences[16].ToXml(ref objNode, "VirtualReferences", 16);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[17] != null)
                {
                    fRetVal = VirtualReferences[17].ToXml(ref objNode, "VirtualReferences", 17);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[18] != null)
                {
                    fRetVal = VirtualReferences[18].ToXml(ref objNode, "VirtualReferences", 18);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[19] != null)
                {
                    fRetVal = VirtualReferences[19].ToXml(ref objNode, "VirtualReferences", 19);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[20] != null)
                {
                    fRetVal = VirtualReferences[20].ToXml(ref objNode, "VirtualReferences", 20);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[21] != null)
                {
                    fRetVal = VirtualReferences[21].ToXml(ref objNode, "VirtualReferences", 21);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[22] != null)
                {
                    fRetVal = VirtualReferences[22].ToXml(ref objNode, "VirtualReferences", 22);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[23] != null)
                {
                    fRetVal = VirtualReferences[23].ToXml(ref objNode, "VirtualReferences", 23);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[24] != null)
                {
                    fRetVal = VirtualReferences[24].ToXml(ref objNode, "VirtualReferences", 24);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[25] != null)
                {
                    fRetVal = VirtualReferences[25].ToXml(ref objNode, "VirtualReferences", 25);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[26] != null)
                {
                    fRetVal = VirtualReferences[26].ToXml(ref objNode, "VirtualReferences", 26);
                    if (!fRetVal) return fRetVal;
                }
                if (VirtualReferences[27] != null)
                {
                    fRetVal = VirtualReferences[27].ToXml(ref objNode, "VirtualReferences", 27);
                    if (!fRetVal) return fRetVal;
                }

                #endregion
                // Elements kept from the last FromXml are appended after the known children.
                foreach (var node in _UnknownNodes)
                {
                    objNode.Add(node);
                }
                // objNode joins rootNode only after everything has been written, which is why the
                // early returns add nothing. rootNode is passed by ref but never reassigned, so
                // the caller's reference stays the same.
                rootNode.Add(objNode);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException becomes a false result, and other exceptions propagate to
                // the caller.
                fRetVal = false;
            }

            return fRetVal;
        }

        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs before the null check, so the mapping is initialized even when rootNode is
            // null.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) return false;
            var fRetVal = true;
            uint index = 0;

            // Clearing first means ToXml will write back only what this read finds unrecognized.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            foreach (var attribute in rootNode.Attributes())
            {
                // XmlArrayIndex is consumed here rather than kept as unknown, and its value is
                // parsed with en-US rules. The parsed value only seeds index, which each array
                // case below overwrites.
                if (attribute.Name.LocalName == "XmlArrayIndex")
                {
                    if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                        index = Convert.ToUInt32(attribute.Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                    continue;
                }

                _UnknownAttributes.Add(attribute);
            }

            foreach (var node in rootNode.Elements())
            {
                // Only child elements are read; text and comment nodes are skipped.
                switch (node.Name.LocalName)
                {
                    #region fromxml
                    // Each group accepts a bare name and a suffixed form. The base's element is
                    // read by the base class with an empty name.
                    case ("CP2DeviceProps"):
                    case ("CP2DeviceProps_CP2DeviceProps"):
                        {
                            fRetVal = base.FromXml(node, "", isCopy, sendNotifications);
                            if (!fRetVal) return fRetVal;
                            break;
                        }
                    case ("Microphones"):
                    case ("Microphones_Microphone"):
                        {
                            // The child element's XmlArrayIndex picks the slot, parsed with en-US
                            // rules. It must be present and name an existing slot (0 to 3 here),
                            // and the values are read into the object already in that slot.
                            index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            fRetVal = Microphones[index].FromXml(node, "", isCopy, sendNotifications);
                            // A failing child returns false at once. Elements already read stay
                            // applied, and the closing notification below is skipped.
                            if (!fRetVal) return fRetVal;
                            break;
                        }
                    case ("Outputs"):
                    case ("Outputs_Output"):
                        {
                            index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            fRetVal = Outputs[index].FromXml(node, "", isCopy, sendNotifications);
                            if (!fRetVal) return fRetVal;
                            break;
                        }
                    case ("SpeakerOutputs"):
                    case ("SpeakerOutputs_SpeakerOutput"):
                        {
                            index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            fRetVal = SpeakerOutputs[index].FromXml(node, "", isCopy, sendNotifications);
                            if (!fRetVal) return fRetVal;
                            break;
                        }
                    case ("TelcoProps"):
                    case ("TelcoProps_TelcoProps"):
                        {
                            // The telco element carries no slot index and is read into the
                            // existing block.
                            fRetVal = TelcoProps.FromXml(node, "", isCopy, sendNotifications);
                            if (!fRetVal) return fRetVal;
                            break;
                        }
                    case ("VirtualReferences"):
                    case ("VirtualReferences_VirtualReference"):
                        {
                            index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, System.Globalization.CultureInfo.CreateSpecificCulture("en-US"));
                            fRetVal = VirtualReferences[index].FromXml(node, "", isCopy, sendNotifications);
                            if (!fRetVal) return fRetVal;
                            break;
                        }

                    #endregion
                    default:
                        // Unrecognized elements are kept in document order, and ToXml writes them
                        // back.
                        _UnknownNodes.Add(node);
                        break;
                }
            }

            // When sendNotifications is false, _SendNotification is set to true and a single
            // change named after the class is raised. This is reached only on the success path.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CTimp48VTDDeviceProps");
            }

            return fRetVal;
        }
        #endregion
        /// <summary>
        /// Drops the kept unknown attributes and elements here and in every child, so the next
        /// ToXml writes only recognized content.
        /// </summary>
        public override void ClearExtraNodes()
        {
            #region setvalues
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            Microphones[0].ClearExtraNodes();
            Microphones[1].ClearExtraNodes();
            Microphones[2].ClearExtraNodes();
            Microphones[3].ClearExtraNodes();
            Outputs[0].ClearExtraNodes();
            Outputs[1].ClearExtraNodes();
            Outputs[2].ClearExtraNodes();
            Outputs[3].ClearExtraNodes();
            Outputs[4].ClearExtraNodes();
            Outputs[5].ClearExtraNodes();
            Outputs[6].ClearExtraNodes();
            Outputs[7].ClearExtraNodes();
            SpeakerOutputs[0].ClearExtraNodes();
            SpeakerOutputs[1].ClearExtraNodes();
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
            #endregion
        }


        #region Methods (custom)
        /// <summary>
        /// Compares against a separate array slot by slot. A null array, or one whose length is not
        /// four, returns false. Each comparison calls Equals on this object's child with the other
        /// array's element, and the first unequal slot ends the loop.
        /// </summary>
        public bool MicrophonesEquals(CMicrophone[] other)
        {
            bool fRetVal = true;

            if (other == null || Microphones.Length != other.Length) return false;

            for (int i = 0; i < other.Length; i++)
            {
                fRetVal = Microphones[i].Equals(other[i]);
                if (!fRetVal) break;
            }

            return fRetVal;

        }
        /// <summary>
        /// Same rule as MicrophonesEquals, applied to the eight outputs.
        /// </summary>
        public bool OutputsEquals(COutput[] other)
        {
            bool fRetVal = true;

            if (other == null || Outputs.Length != other.Length) return false;

            for (int i = 0; i < other.Length; i++)
            {
                fRetVal = Outputs[i].Equals(other[i]);
                if (!fRetVal) break;
            }

            return fRetVal;

        }
        /// <summary>
        /// Same rule as MicrophonesEquals, applied to the two speaker outputs.
        /// </summary>
        public bool SpeakerOutputsEquals(CSpeakerOutput[] other)
        {
            bool fRetVal = true;

            if (other == null || SpeakerOutputs.Length != other.Length) return false;

            for (int i = 0; i < other.Length; i++)
            {
                fRetVal = SpeakerOutputs[i].Equals(other[i]);
                if (!fRetVal) break;
            }

            return fRetVal;

        }
        /// <summary>
        /// Delegates to the telco block's own Equals.
        /// </summary>
        public bool TelcoPropsEquals(CTelcoProps other)
        {
            return TelcoProps.Equals(other);
        }
        /// <summary>
        /// Same rule as MicrophonesEquals, applied to the 28 virtual references.
        /// </summary>
        public bool VirtualReferencesEquals(CVirtualReference[] other)
        {
            bool fRetVal = true;

            if (other == null || VirtualReferences.Length != other.Length) return false;

            for (int i = 0; i < other.Length; i++)
            {
                fRetVal = VirtualReferences[i].Equals(other[i]);
                if (!fRetVal) break;
            }

            return fRetVal;

        }
        #endregion

        #region Extended Methods (extended)
        /// <summary>
        /// GetObject calls this once this object's path has matched as a strict prefix of
        /// locationid. The base gets the first chance, then each child's GetObject in the fixed
        /// group order, and the first non-null answer is returned.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject fRetVal = null;
            fRetVal = base.GetObjectFromChild(locationid);
            if (fRetVal != null) return fRetVal;
            if (fRetVal == null)
            {
                for (int i = 0; i < _Microphones.Length; i++)
                {
                    fRetVal = Microphones[i].GetObject(locationid);
                    if (fRetVal != null) break;
                }
            }
            if (fRetVal == null)
            {
                for (int i = 0; i < _Outputs.Length; i++)
                {
                    fRetVal = Outputs[i].GetObject(locationid);
                    if (fRetVal != null) break;
                }
            }
            if (fRetVal == null)
            {
                for (int i = 0; i < _SpeakerOutputs.Length; i++)
                {
                    fRetVal = SpeakerOutputs[i].GetObject(locationid);
                    if (fRetVal != null) break;
                }
            }
            if (fRetVal == null)
            {
                fRetVal = TelcoProps.GetObject(locationid);
            }
            if (fRetVal == null)
            {
                for (int i = 0; i < _VirtualReferences.Length; i++)
                {
                    fRetVal = VirtualReferences[i].GetObject(locationid);
                    if (fRetVal != null) break;
                }
            }
            return fRetVal;
        }

        /// <summary>
        /// Same search as GetObjectFromChild, base first, using each child's GetRoomObject.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object fRetVal = null;
            fRetVal = base.GetRoomObjectFromChild(roomlocationid);
            if (fRetVal != null) return fRetVal;
            if (fRetVal == null)
            {
                for (int i = 0; i < _Microphones.Length; i++)
                {
                    fRetVal = Microphones[i].GetRoomObject(roomlocationid);
                    if (fRetVal != null) break;
                }
            }
            if (fRetVal == null)
            {
                for (int i = 0; i < _Outputs.Length; i++)
                {
                    fRetVal = Outputs[i].GetRoomObject(roomlocationid);
                    if (fRetVal != null) break;
                }
            }
            if (fRetVal == null)
            {
                for (int i = 0; i < _SpeakerOutputs.Length; i++)
                {
                    fRetVal = SpeakerOutputs[i].GetRoomObject(roomlocationid);
                    if (fRetVal != null) break;
                }
            }
            if (fRetVal == null)
            {
                fRetVal = TelcoProps.GetRoomObject(roomlocationid);
            }
            if (fRetVal == null)
            {
                for (int i = 0; i < _VirtualReferences.Length; i++)
                {
                    fRetVal = VirtualReferences[i].GetRoomObject(roomlocationid);
                    if (fRetVal != null) break;
                }
            }
            return fRetVal;
        }

        // Create a TIMP device from a CP2 device, adding CP2 properties while preserving defaults
        public CTimp48VTDDeviceProps(CCP2DeviceProps ccp2DeviceProps)
            : this()
        {
            // base.SetValues is used because this class's SetValues override returns at once for
            // an object that isn't a CTimp48VTDDeviceProps. The children keep the defaults set by
            // this(), and ExtInitializer runs only inside this(), before the copy.
            base.SetValues(ccp2DeviceProps);
        }

        /// <summary>
        /// Forwards to VoipProps, which holds the value. This class raises no notification here,
        /// and its own SetValues, Equals and ToXml don't touch these forwarding properties
        /// directly.
        /// </summary>
        public CVoipTransmit[] VoipTransmits
        {
            get
            {
                return VoipProps.VoipTransmits;
            }
            set
            {
                VoipProps.VoipTransmits = value;
            }
        }

        /// <summary>
        /// Forwards to VoipProps in the same way as VoipTransmits.
        /// </summary>
        public CVoipReceive[] VoipReceives
        {
            get
            {
                return VoipProps.VoipReceives;
            }
            set
            {
                VoipProps.VoipReceives = value;
            }
        }

        /// <summary>
        /// Reads and replaces the device object held by VoipProps.
        /// </summary>
        public CVoipDevice VoipDevice
        {
            get
            {
                return VoipProps.VoipDevice;
            }
            set
            {
                VoipProps.VoipDevice = value;
            }
        }

        /// <summary>
        /// Forwards the phone array to VoipProps in the same way.
        /// </summary>
        public CVoipPhone[] VoipPhones
        {
            get
            {
                return VoipProps.VoipPhones;
            }
            set
            {
                VoipProps.VoipPhones = value;
            }
        }


        /// <summary>
        /// Exposes VoipProps' own location. Setting it replaces that object's LocationID, not this
        /// object's.
        /// </summary>
        public CLocationID VoipPropsLocationID
        {
            get
            {
                return VoipProps.LocationID;
            }
            set
            {
                VoipProps.LocationID = value;
            }
        }

        #endregion
    }
}
