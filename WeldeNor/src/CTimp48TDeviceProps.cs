/*
 * Holds the settings of one device as a fixed tree: the inherited device properties plus four
 * microphones, eight outputs, two speaker outputs, one telco block and 28 virtual references.
 * After SetDefaultValues, each slot's ObjectIndex equals its array position. Most overrides pass
 * the same call to the children in one order (microphones, outputs, speaker outputs, telco,
 * virtual references), and lookups stop at the first child that answers. Path matching compares
 * against LocationID.IDNode, which SetLocationNodes fills in, so that call comes before the
 * lookups and removals. ToXml and FromXml round-trip the tree, tagging array elements with
 * XmlArrayIndex and carrying unrecognised attributes and elements through.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Only the Timp48T-specific children live here; everything else comes from CCP2DeviceProps.
    /// Property setters raise OnPropertyChanged with the property name. In-place writes to array
    /// slots, as in RemoveObjectAndChildren, go through the getter and raise a change only where
    /// the code calls OnPropertyChanged itself.
    /// </summary>
    public class CTimp48TDeviceProps : CCP2DeviceProps, INotifyPropertyChanged, IHaveTelcoProps
    {
        #region Member Variables

        /// <summary>
        /// Four slots. The length is fixed: the Microphones setter allocates a new array of this
        /// same length, and XML loading indexes straight into it.
        /// </summary>
        private CMicrophone[] _Microphones = new CMicrophone[4];

        /// <summary>
        /// Eight output slots. FromXml maps XmlArrayIndex values onto them, and ToXml writes them
        /// in slot order.
        /// </summary>
        private COutput[] _Outputs = new COutput[8];

        /// <summary>
        /// Two slots, written as SpeakerOutputs elements with XmlArrayIndex 0 and 1.
        /// </summary>
        private CSpeakerOutput[] _SpeakerOutputs = new CSpeakerOutput[2];

        /// <summary>
        /// A single child rather than an array, created here so that constructors and
        /// SetDefaultValues can reset it in place. Its setter replaces the instance, which
        /// RemoveObjectAndChildren does when the telco block itself is the removal target.
        /// </summary>
        private CTelcoProps _TelcoProps = new CTelcoProps();

        /// <summary>
        /// Twenty-eight slots, the largest child set. Each search method visits them last, so a
        /// match in any earlier child wins first.
        /// </summary>
        private CVirtualReference[] _VirtualReferences = new CVirtualReference[28];


        #endregion

        #region Constructors

        /// <summary>
        /// Puts a child in every slot before SetDefaultValues runs, so all slots start non-null.
        /// SetValues, Equals, ClearExtraNodes and the lookups index slots without null checks.
        /// SetDefaultValues then sets each ObjectIndex, and ExtInitializer is called only after all
        /// defaults are in place.
        /// </summary>
        public CTimp48TDeviceProps()
        {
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
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Builds a default instance through this(), then copies the source's values into the
        /// existing children, so the result owns its own child objects. ExtInitializer is called
        /// once by this() and again after the copy.
        /// </summary>
        public CTimp48TDeviceProps(CTimp48TDeviceProps timp48tdeviceprops)
            : this()
        {
            SetValues(timp48tdeviceprops);
            ExtInitializer();
        }

        /// <summary>
        /// Reads nothing from rootNode. After this() sets defaults, ToXml appends this new object's
        /// serialization under rootNode, using name as the element-name prefix. The ref lets ToXml
        /// receive the node; the reference itself is not reassigned.
        /// </summary>
        public CTimp48TDeviceProps(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Fixed type tag. SetLocationNodes stores the same enum value, cast to uint, as the Type
        /// of this object's own path node.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.Timp48TDeviceProps;
            }
        }

        /// <summary>
        /// The getter hands out the live array, so callers can replace or change slots without any
        /// notification. The setter ignores null silently. The value must not be longer than the
        /// slot count, or Array.CopyTo throws; a shorter value leaves the remaining slots null.
        /// </summary>
        public CMicrophone[] Microphones
        {
            get
            {
                return _Microphones;
            }
            set
            {
                if (value == null) return;
                // A new array replaces the old one instead of being filled in place, so anyone
                // holding the previous array keeps the old references. Elements are copied as
                // references: assigning a four-element array shares those four children with the
                // caller's array rather than cloning them.
                _Microphones = new CMicrophone[_Microphones.Length];
                value.CopyTo(_Microphones, 0);
                OnPropertyChanged("Microphones");
            }
        }
        /// <summary>
        /// Same rules as Microphones: null is ignored, the getter exposes the live array, and the
        /// setter copies into a new array of the current length, eight.
        /// </summary>
        public COutput[] Outputs
        {
            get
            {
                return _Outputs;
            }
            set
            {
                if (value == null) return;
                _Outputs = new COutput[_Outputs.Length];
                value.CopyTo(_Outputs, 0);
                OnPropertyChanged("Outputs");
            }
        }
        /// <summary>
        /// Same pattern with two slots; a value longer than two elements makes CopyTo throw.
        /// </summary>
        public CSpeakerOutput[] SpeakerOutputs
        {
            get
            {
                return _SpeakerOutputs;
            }
            set
            {
                if (value == null) return;
                _SpeakerOutputs = new CSpeakerOutput[_SpeakerOutputs.Length];
                value.CopyTo(_SpeakerOutputs, 0);
                OnPropertyChanged("SpeakerOutputs");
            }
        }
        /// <summary>
        /// Unlike the array setters, this one has no null guard. Whatever instance is assigned
        /// replaces the current one, and a notification follows.
        /// </summary>
        public CTelcoProps TelcoProps
        {
            get
            {
                return _TelcoProps;
            }
            set
            {
                _TelcoProps = value;
                OnPropertyChanged("TelcoProps");
            }
        }
        /// <summary>
        /// Same pattern as the other array properties, with 28 slots.
        /// </summary>
        public CVirtualReference[] VirtualReferences
        {
            get
            {
                return _VirtualReferences;
            }
            set
            {
                if (value == null) return;
                _VirtualReferences = new CVirtualReference[_VirtualReferences.Length];
                value.CopyTo(_VirtualReferences, 0);
                OnPropertyChanged("VirtualReferences");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Resets the base part first. Then each slot is created if missing, reset, and given an
        /// ObjectIndex equal to its position, so Outputs[5] gets 5 and VirtualReferences[27] gets
        /// 27. The null checks let this run after a setter has left null slots. SetLocationNodes
        /// uses ObjectIndex when it builds this object's path node.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            if (_Microphones[0] == null)
                _Microphones[0] = new CMicrophone();
            _Microphones[0].SetDefaultValues();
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
            // The telco block is reset in place, without the null test the array slots get.
            TelcoProps.SetDefaultValues();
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
        /// Does nothing for null or for any object that is not a CTimp48TDeviceProps. Otherwise it
        /// copies the base part, then each child slot by slot into this object's existing children.
        /// Child identities are kept and no arrays are replaced. Both objects need a non-null child
        /// in every slot.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
                return;
            CTimp48TDeviceProps timp48tdeviceprops = obj as CTimp48TDeviceProps;
            if (timp48tdeviceprops == null)
                return;
            base.SetValues(timp48tdeviceprops);
            Microphones[0].SetValues(timp48tdeviceprops.Microphones[0]);
            Microphones[1].SetValues(timp48tdeviceprops.Microphones[1]);
            Microphones[2].SetValues(timp48tdeviceprops.Microphones[2]);
            Microphones[3].SetValues(timp48tdeviceprops.Microphones[3]);
            Outputs[0].SetValues(timp48tdeviceprops.Outputs[0]);
            Outputs[1].SetValues(timp48tdeviceprops.Outputs[1]);
            Outputs[2].SetValues(timp48tdeviceprops.Outputs[2]);
            Outputs[3].SetValues(timp48tdeviceprops.Outputs[3]);
            Outputs[4].SetValues(timp48tdeviceprops.Outputs[4]);
            Outputs[5].SetValues(timp48tdeviceprops.Outputs[5]);
            Outputs[6].SetValues(timp48tdeviceprops.Outputs[6]);
            Outputs[7].SetValues(timp48tdeviceprops.Outputs[7]);
            SpeakerOutputs[0].SetValues(timp48tdeviceprops.SpeakerOutputs[0]);
            SpeakerOutputs[1].SetValues(timp48tdeviceprops.SpeakerOutputs[1]);
            TelcoProps.SetValues(timp48tdeviceprops.TelcoProps);
            VirtualReferences[0].SetValues(timp48tdeviceprops.VirtualReferences[0]);
            VirtualReferences[1].SetValues(timp48tdeviceprops.VirtualReferences[1]);
            VirtualReferences[2].SetValues(timp48tdeviceprops.VirtualReferences[2]);
            VirtualReferences[3].SetValues(timp48tdeviceprops.VirtualReferences[3]);
            VirtualReferences[4].SetValues(timp48tdeviceprops.VirtualReferences[4]);
            VirtualReferences[5].SetValues(timp48tdeviceprops.VirtualReferences[5]);
            VirtualReferences[6].SetValues(timp48tdeviceprops.VirtualReferences[6]);
            VirtualReferences[7].SetValues(timp48tdeviceprops.VirtualReferences[7]);
            VirtualReferences[8].SetValues(timp48tdeviceprops.VirtualReferences[8]);
            VirtualReferences[9].SetValues(timp48tdeviceprops.VirtualReferences[9]);
            VirtualReferences[10].SetValues(timp48tdeviceprops.VirtualReferences[10]);
            VirtualReferences[11].SetValues(timp48tdeviceprops.VirtualReferences[11]);
            VirtualReferences[12].SetValues(timp48tdeviceprops.VirtualReferences[12]);
            VirtualReferences[13].SetValues(timp48tdeviceprops.VirtualReferences[13]);
            VirtualReferences[14].SetValues(timp48tdeviceprops.VirtualReferences[14]);
            VirtualReferences[15].SetValues(timp48tdeviceprops.VirtualReferences[15]);
            VirtualReferences[16].SetValues(timp48tdeviceprops.VirtualReferences[16]);
            VirtualReferences[17].SetValues(timp48tdeviceprops.VirtualReferences[17]);
            VirtualReferences[18].SetValues(timp48tdeviceprops.VirtualReferences[18]);
            VirtualReferences[19].SetValues(timp48tdeviceprops.VirtualReferences[19]);
            VirtualReferences[20].SetValues(timp48tdeviceprops.VirtualReferences[20]);
            VirtualReferences[21].SetValues(timp48tdeviceprops.VirtualReferences[21]);
            VirtualReferences[22].SetValues(timp48tdeviceprops.VirtualReferences[22]);
            VirtualReferences[23].SetValues(timp48tdeviceprops.VirtualReferences[23]);
            VirtualReferences[24].SetValues(timp48tdeviceprops.VirtualReferences[24]);
            VirtualReferences[25].SetValues(timp48tdeviceprops.VirtualReferences[25]);
            VirtualReferences[26].SetValues(timp48tdeviceprops.VirtualReferences[26]);
            VirtualReferences[27].SetValues(timp48tdeviceprops.VirtualReferences[27]);
        }

        /// <summary>
        /// The type check runs first, so a base-class instance is never equal to this one. Then the
        /// base part and every child are compared in slot order with short-circuit &amp;&amp;, and
        /// the first unequal child ends the comparison. Each child's Equals is called on this
        /// object's side, so this object's slots must be non-null.
        /// </summary>
        public override bool Equals(object other)
        {
            CTimp48TDeviceProps timp48tdeviceprops = other as CTimp48TDeviceProps;
            if (timp48tdeviceprops == null)
                return false;
            return base.Equals(other) && Microphones[0].Equals(timp48tdeviceprops.Microphones[0]) && Microphones[1].Equals(timp48tdeviceprops.Microphones[1]) && Microphones[2].Equals(timp48tdeviceprops.Microphones[2]) && Microphones[3].Equals(timp48tdeviceprops.Microphones[3]) && Outputs[0].Equals(timp48tdeviceprops.Outputs[0]) && Outputs[1].Equals(timp48tdeviceprops.Outputs[1]) && Outputs[2].Equals(timp48tdeviceprops.Outputs[2]) && Outputs[3].Equals(timp48tdeviceprops.Outputs[3]) && Outputs[4].Equals(timp48tdeviceprops.Outputs[4]) && Outputs[5].Equals(timp48tdeviceprops.Outputs[5]) && Outputs[6].Equals(timp48tdeviceprops.Outputs[6]) && Outputs[7].Equals(timp48tdeviceprops.Outputs[7]) && SpeakerOutputs[0].Equals(timp48tdeviceprops.SpeakerOutputs[0]) && SpeakerOutputs[1].Equals(timp48tdeviceprops.SpeakerOutputs[1]) && TelcoProps.Equals(timp48tdeviceprops.TelcoProps) && VirtualReferences[0].Equals(timp48tdeviceprops.VirtualReferences[0]) && VirtualReferences[1].Equals(timp48tdeviceprops.VirtualReferences[1]) && VirtualReferences[2].Equals(timp48tdeviceprops.VirtualReferences[2]) && VirtualReferences[3].Equals(timp48tdeviceprops.VirtualReferences[3]) && VirtualReferences[4].Equals(timp48tdeviceprops.VirtualReferences[4]) && VirtualReferences[5].Equals(timp48tdeviceprops.VirtualReferences[5]) && VirtualReferences[6].Equals(timp48tdeviceprops.VirtualReferences[6]) && VirtualReferences[7].Equals(timp48tdeviceprops.VirtualReferences[7]) && VirtualReferences[8].Equals(timp48tdeviceprops.VirtualReferences[8]) && VirtualReferences[9].Equals(timp48tdeviceprops.VirtualReferences[9]) && VirtualReferences[10].Equals(timp48tdeviceprops.VirtualReferences[10]) && VirtualReferences[11].Equals(timp48tdeviceprops.VirtualReferences[11]) && VirtualReferences[12].Equals(timp48tdeviceprops.VirtualReferences[12]) && VirtualReferences[13].Equals(timp48tdeviceprops.VirtualReferences[13]) && VirtualReferences[14].Equals(timp48tdeviceprops.VirtualReferences[14]) && VirtualReferences[15].Equals(timp48tdeviceprops.VirtualReferences[15]) && VirtualReferences[16].Equals(timp48tdeviceprops.VirtualReferences[16]) && VirtualReferences[17].Equals(timp48tdeviceprops.VirtualReferences[17]) && VirtualReferences[18].Equals(timp48tdeviceprops.VirtualReferences[18]) && VirtualReferences[19].Equals(timp48tdeviceprops.VirtualReferences[19]) && VirtualReferences[20].Equals(timp48tdeviceprops.VirtualReferences[20]) && VirtualReferences[21].Equals(timp48tdeviceprops.VirtualReferences[21]) && VirtualReferences[22].Equals(timp48tdeviceprops.VirtualReferences[22]) && VirtualReferences[23].Equals(timp48tdeviceprops.VirtualReferences[23]) && VirtualReferences[24].Equals(timp48tdeviceprops.VirtualReferences[24]) && VirtualReferences[25].Equals(timp48tdeviceprops.VirtualReferences[25]) && VirtualReferences[26].Equals(timp48tdeviceprops.VirtualReferences[26]) && VirtualReferences[27].Equals(timp48tdeviceprops.VirtualReferences[27]);
        }

        /// <summary>
        /// Only the base part feeds the hash. Equals also requires base.Equals, so two objects that
        /// compare equal get the same hash as long as the base hash agrees with base equality.
        /// Objects that differ only in their children share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Adds no checks for the children; validity is whatever the base reports.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid();
        }

        /// <summary>
        /// Builds this object's path by appending one node to the parent's path, then pushes that
        /// path down. Example: parent nodes [A, B] with ObjectIndex 2 give LocationID.IDNode [A, B,
        /// N], where N has ObjectID 2 and the Timp48TDeviceProps type. With addNode false, the
        /// nodes argument is only checked for null, and the current LocationID.IDNode is reused as
        /// it is.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            if (addNode)
            {
                CIDNode idNode = new CIDNode()
                {
                    ObjectID = this.ObjectIndex,
                    Type = (uint)Constants.EDataType.Timp48TDeviceProps,
                };
                // The new array is one longer than nodes and is filled by copying, so the caller's
                // array is left unchanged.
                CIDNode[] idNodeArray = new CIDNode[nodes.Length + 1];
                for (int index = 0; index < nodes.Length; ++index)
                    idNodeArray[index] = nodes[index];
                idNodeArray[idNodeArray.Length - 1] = idNode;
                LocationID.IDNode = idNodeArray;
            }
            // The base receives the finished path with addNode false, so it does not append a
            // second node. Each child receives the path with addNode true. These foreach loops
            // call every slot without a null check.
            base.SetLocationNodes(LocationID.IDNode, false);
            foreach (CMicrophone microphone in _Microphones)
                microphone.SetLocationNodes(LocationID.IDNode, true);
            foreach (COutput output in _Outputs)
                output.SetLocationNodes(LocationID.IDNode, true);
            foreach (CSpeakerOutput speakerOutput in _SpeakerOutputs)
                speakerOutput.SetLocationNodes(LocationID.IDNode, true);
            TelcoProps.SetLocationNodes(LocationID.IDNode, true);
            foreach (CVirtualReference virtualReference in _VirtualReferences)
                virtualReference.SetLocationNodes(LocationID.IDNode, true);
        }

        /// <summary>
        /// Resolves a path by prefix: this object answers only if its own path is a prefix of the
        /// query. Example: with own path [A, B, N], query [A, B, N] returns this; [A, B, N, M]
        /// returns whatever GetObjectFromChild finds; [A, B] or [A, X, N] returns null. Nodes are
        /// compared with CIDNode.Equals.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject cbaseObject = null;
            if (locationid == null)
                return cbaseObject;
            CLocationID locationId = LocationID;
            // A query shorter than this object's path cannot point at this object or anything
            // below it, so null is returned.
            if (locationId.IDNode.Length <= locationid.IDNode.Length)
            {
                bool flag = true;
                for (int index = 0; index < locationId.IDNode.Length; ++index)
                {
                    if (!locationId.IDNode[index].Equals(locationid.IDNode[index]))
                    {
                        flag = false;
                        break;
                    }
                }
                if (flag)
                {
                    if (locationid.IDNode.Length > locationId.IDNode.Length)
                        cbaseObject = GetObjectFromChild(locationid);
                    else
                        cbaseObject = this;
                }
            }
            return cbaseObject;
        }

        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool flag = false;
            if (locationid == null)
                return false;
            return flag;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool flag = false;
            if (roomlocationid == null)
                return false;
            return flag;
        }

        /// <summary>
        /// dynamic defers member lookup to run time, so the child branch calls the GetValue of the
        /// found object's runtime type. When the path names this object, base.GetValue reads the
        /// property. When it names a descendant, that descendant handles the same location id and
        /// property id. A path that matches nothing yields null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object val = null;
            dynamic roomObject = GetObject(locationid);
            if (roomObject != null)
            {
                if (roomObject is CTimp48TDeviceProps)
                {
                    val = base.GetValue(locationid, propertyid);
                }
                else
                {
                    val = roomObject.GetValue(locationid, propertyid);
                }
            }
            return val;
        }

        /// <summary>
        /// GetRoomObject here asks only the children, so the first branch is taken only when a
        /// child returns an instance of this class. Usually the room object that was found answers
        /// for itself. No match gives null.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object val = null;
            dynamic roomObject = GetRoomObject(roomlocationid);
            if (roomObject != null)
            {
                if (roomObject is CTimp48TDeviceProps)
                {
                    val = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    val = roomObject.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return val;
        }

        /// <summary>
        /// Same dispatch as GetRoomValue, but the target is found through GetStackObject, which
        /// also searches only the children.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object val = null;
            dynamic roomObject = GetStackObject(stacklocationid);
            if (roomObject != null)
            {
                if (roomObject is CTimp48TDeviceProps)
                {
                    val = base.GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    val = roomObject.GetStackValue(stacklocationid, propertyid);
                }
            }
            return val;
        }

        /// <summary>
        /// Returns false when the path matches nothing. Otherwise it returns the result from the
        /// object the path resolves to, and the base handles the case where that object is this
        /// one.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;
            dynamic roomObject = GetObject(locationid);
            if (roomObject != null)
            {
                if (roomObject is CTimp48TDeviceProps)
                {
                    retVal = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    retVal = roomObject.SetValue(locationid, propertyid, value);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Write counterpart of GetRoomValue: the room lookup chooses the target, which stores the
        /// value and reports success.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retVal = false;
            dynamic roomObject = GetRoomObject(roomlocationid);
            if (roomObject != null)
            {
                if (roomObject is CTimp48TDeviceProps)
                {
                    retVal = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    retVal = roomObject.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Write counterpart of GetStackValue, routed through GetStackObject.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retVal = false;
            dynamic roomObject = GetStackObject(stacklocationid);
            if (roomObject != null)
            {
                if (roomObject is CTimp48TDeviceProps)
                {
                    retVal = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    retVal = roomObject.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return retVal;
        }

        //Deep copy
        public override CBaseObject Clone()
        {
            // The copy constructor starts from fresh children made by this() and then copies
            // values into them, so the clone shares no child array and no child instance with this
            // object.
            return new CTimp48TDeviceProps(this);
        }


        /// <summary>
        /// Searches the children in a fixed order (microphones, outputs, speaker outputs, telco,
        /// virtual references) and returns the first non-null result. This object itself is not
        /// checked. If two children would answer, the one earlier in that order wins.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject retVal = null;
            if (retVal == null)
            {
                foreach (CMicrophone audioIO in _Microphones)
                {
                    retVal = audioIO.GetRoomObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            if (retVal == null)
            {
                foreach (COutput obj in _Outputs)
                {
                    retVal = obj.GetRoomObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            if (retVal == null)
            {
                foreach (CSpeakerOutput obj in _SpeakerOutputs)
                {
                    retVal = obj.GetRoomObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            if (retVal == null)
            {
                retVal = TelcoProps.GetRoomObject(locationid);
            }
            if (retVal == null)
            {
                foreach (CVirtualReference obj in _VirtualReferences)
                {
                    retVal = obj.GetRoomObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Offers obj to each child in the same fixed order until one accepts it, so at most one
        /// child takes it. A null obj returns false before any child is asked.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retObject = false;
            if (obj == null)
                return false;
            if (retObject == false)
            {
                foreach (CMicrophone audioIO in _Microphones)
                {
                    retObject = audioIO.SetRoomObjectByParent(parentlocationid, obj);
                    if (retObject == true)
                        break;
                }
            }
            if (retObject == false)
            {
                foreach (COutput obj1 in _Outputs)
                {
                    retObject = obj1.SetRoomObjectByParent(parentlocationid, obj);
                    if (retObject == true)
                        break;
                }
            }
            if (retObject == false)
            {
                foreach (CSpeakerOutput obj1 in _SpeakerOutputs)
                {
                    retObject = obj1.SetRoomObjectByParent(parentlocationid, obj);
                    if (retObject == true)
                        break;
                }
            }
            if (retObject == false)
            {
                retObject = TelcoProps.SetRoomObjectByParent(parentlocationid, obj);
            }
            if (retObject == false)
            {
                foreach (CVirtualReference obj1 in _VirtualReferences)
                {
                    retObject = obj1.SetRoomObjectByParent(parentlocationid, obj);
                    if (retObject == true)
                        break;
                }
            }
            return retObject;
        }

        /// <summary>
        /// Stops at the first child that reports a removal. Once retVal is true, the ||
        /// short-circuits and each later loop breaks on its first pass without calling its child,
        /// so at most one child removes anything. Returns false when no child matched.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool retVal = false;
            foreach (CMicrophone microphone in _Microphones)
            {
                retVal = microphone.RemoveRoomObject(parentlocationid, rmlocationid);
                if (retVal == true)
                    break;
            }
            foreach (COutput output in _Outputs)
            {
                retVal = retVal || output.RemoveRoomObject(parentlocationid, rmlocationid);
                if (retVal == true)
                    break;
            }
            foreach (CSpeakerOutput speakerOutput in _SpeakerOutputs)
            {
                retVal = retVal || speakerOutput.RemoveRoomObject(parentlocationid, rmlocationid);
                if (retVal == true)
                    break;
            }
            retVal = retVal || TelcoProps.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (CVirtualReference virtualReference in _VirtualReferences)
            {
                retVal = retVal || virtualReference.RemoveRoomObject(parentlocationid, rmlocationid);
                if (retVal == true)
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Builds the room path by appending this object's own last path node to the given nodes.
        /// Example: nodes [R] and LocationID.IDNode [A, B, N] give [R, N]. LocationID must already
        /// hold at least one node, so SetLocationNodes has to run first. Append returns a new
        /// sequence, so the caller's array is not changed.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            var newNodes = nodes;
            if (addNode)
            {
                newNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }

            // The base stores newNodes as given. Null slots are skipped in the loops below, unlike
            // in SetLocationNodes. TelcoProps is passed false for addParentNode, while the array
            // children are passed true.
            base.SetRoomLocationNodes(newNodes, false);
            foreach (CMicrophone microphone in _Microphones)
            {
                if (microphone != null)
                    microphone.SetRoomLocationNodes(newNodes, addNode: true, addParentNode: true);
            }
            foreach (COutput output in _Outputs)
            {
                if (output != null)
                    output.SetRoomLocationNodes(newNodes, addNode: true, addParentNode: true);
            }
            foreach (CSpeakerOutput speakerOutput in _SpeakerOutputs)
            {
                if (speakerOutput != null)
                    speakerOutput.SetRoomLocationNodes(newNodes, addNode: true, addParentNode: true);
            }
            TelcoProps.SetRoomLocationNodes(newNodes, true, false);
            foreach (CVirtualReference virtualReference in _VirtualReferences)
            {
                if (virtualReference != null)
                    virtualReference.SetRoomLocationNodes(newNodes, addNode: true, addParentNode: true);
            }
        }

        /// <summary>
        /// Passes nodes and addNode straight to every child without adding a node of its own and
        /// without calling the base, so this object adds nothing to its children's stack paths.
        /// Null slots are skipped.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            foreach (CMicrophone microphone in _Microphones)
            {
                if (microphone != null)
                    microphone.SetStackLocationNodes(nodes, addNode);
            }
            foreach (COutput output in _Outputs)
            {
                if (output != null)
                    output.SetStackLocationNodes(nodes, addNode);
            }
            foreach (CSpeakerOutput speakerOutput in _SpeakerOutputs)
            {
                if (speakerOutput != null)
                    speakerOutput.SetStackLocationNodes(nodes, addNode);
            }
            TelcoProps.SetStackLocationNodes(nodes, addNode);
            foreach (CVirtualReference virtualReference in _VirtualReferences)
            {
                if (virtualReference != null)
                    virtualReference.SetStackLocationNodes(nodes, addNode);
            }
        }

        /// <summary>
        /// Same search order and first-match rule as GetRoomObject, using each child's stack
        /// lookup.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject retVal = null;
            if (retVal == null)
            {
                foreach (CMicrophone audioIO in _Microphones)
                {
                    retVal = audioIO.GetStackObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            if (retVal == null)
            {
                foreach (COutput obj in _Outputs)
                {
                    retVal = obj.GetStackObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            if (retVal == null)
            {
                foreach (CSpeakerOutput obj in _SpeakerOutputs)
                {
                    retVal = obj.GetStackObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            if (retVal == null)
            {
                retVal = TelcoProps.GetStackObject(locationid);
            }
            if (retVal == null)
            {
                foreach (CVirtualReference obj in _VirtualReferences)
                {
                    retVal = obj.GetStackObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            return retVal;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool flag = false;
            if (stacklocationid == null)
                return false;
            return flag;
        }

        /// <summary>
        /// Removes the object at locationid from this subtree, base part first, then each child
        /// group in turn. A slot is cleared when its path equals the target, or, with exactMatch
        /// false, when the two paths agree over their shorter length. Example with exactMatch
        /// false: slot [A, B, N, M1] is cleared by target [A, B, N] and also by target [A, B, N,
        /// M1, X]. Any other slot recurses.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
            bool isModified = false;
            for (int index = 0; index < Microphones.Length; ++index)
            {
                // An exact match clears the slot, and continue skips both the prefix test and the
                // recursion for it.
                if (Microphones[index].LocationID.Equals(locationid))
                {
                    Microphones[index] = null;
                    isModified = true;
                    continue;
                }
                // This local only records whether the prefix test passed; it has nothing to do
                // with the addNode parameters of the path-building methods.
                bool addNode = true;
                // Every node of the shorter path is compared. For example, a microphone path of
                // length 4 against a target of length 3 compares nodes 0 to 2.
                var min =
                    Math.Min(Microphones[index].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int i = 0; i < min; ++i)
                {
                    if (!Microphones[index].LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        addNode = false;
                        break;
                    }
                }

                // With exactMatch true, only the equality test above can clear a slot. Every other
                // slot is asked to remove the target from within its own children.
                if (addNode && exactMatch == false)
                {
                    Microphones[index] = null;
                    isModified = true;
                    continue;
                }

                Microphones[index].RemoveObjectAndChildren(locationid, exactMatch);
            }
            // A freed slot gets a fresh default object with the slot's index, so the array keeps
            // its fixed length with no null: removing slot 1 of four leaves [m0, new, m2, m3].
            if (isModified == true)
            {
                // The writes go straight into the array, bypassing the setter. The single
                // OnPropertyChanged inside the braces therefore fires once for the group, not once
                // per slot. The replacement objects get no location nodes here.
                for (int i = 0; i < _Microphones.Length; i++) if (_Microphones[i] == null) _Microphones[i] = new CMicrophone { ObjectIndex = (uint)i }; OnPropertyChanged("Microphones");
            }

            // Outputs follow the microphone rules: an exact match, or a prefix match in either
            // direction when exactMatch is false, clears the slot, and the other slots recurse.
            isModified = false;
            for (int index = 0; index < Outputs.Length; ++index)
            {
                if (Outputs[index].LocationID.Equals(locationid))
                {
                    Outputs[index] = null;
                    isModified = true;
                    continue;
                }
                bool addNode = true;
                var min =
                    Math.Min(Outputs[index].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int i = 0; i < min; ++i)
                {
                    if (!Outputs[index].LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        addNode = false;
                        break;
                    }
                }

                if (addNode && exactMatch == false)
                {
                    Outputs[index] = null;
                    isModified = true;
                    continue;
                }

                Outputs[index].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (isModified == true)
            {
                // Each refilled output gets the index of its position, the same value
                // SetDefaultValues would assign.
                for (int i = 0; i < _Outputs.Length; i++) if (_Outputs[i] == null) _Outputs[i] = new COutput { ObjectIndex = (uint)i }; OnPropertyChanged("Outputs");
            }

            // Speaker outputs follow the same rules over their two slots.
            isModified = false;
            for (int index = 0; index < SpeakerOutputs.Length; ++index)
            {
                if (SpeakerOutputs[index].LocationID.Equals(locationid))
                {
                    SpeakerOutputs[index] = null;
                    isModified = true;
                    continue;
                }
                bool addNode = true;
                var min =
                    Math.Min(SpeakerOutputs[index].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int i = 0; i < min; ++i)
                {
                    if (!SpeakerOutputs[index].LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        addNode = false;
                        break;
                    }
                }

                if (addNode && exactMatch == false)
                {
                    SpeakerOutputs[index] = null;
                    isModified = true;
                    continue;
                }

                SpeakerOutputs[index].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (isModified == true)
            {
                for (int i = 0; i < _SpeakerOutputs.Length; i++) if (_SpeakerOutputs[i] == null) _SpeakerOutputs[i] = new CSpeakerOutput { ObjectIndex = (uint)i }; OnPropertyChanged("SpeakerOutputs");
            }

            // The telco block uses only the equality test. An exact match replaces it through the
            // setter, which raises a TelcoProps change. For any other target, including a prefix
            // match, the call is passed down into the block.
            if (TelcoProps.LocationID.Equals(locationid))
            {
                TelcoProps = new CTelcoProps();
            }
            else
            {
                TelcoProps.RemoveObjectAndChildren(locationid, exactMatch);
            }


            // Virtual references use the same rules as the other arrays across all 28 slots.
            isModified = false;
            for (int index = 0; index < VirtualReferences.Length; ++index)
            {
                if (VirtualReferences[index].LocationID.Equals(locationid))
                {
                    VirtualReferences[index] = null;
                    isModified = true;
                    continue;
                }
                bool addNode = true;
                var min =
                    Math.Min(VirtualReferences[index].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (int i = 0; i < min; ++i)
                {
                    if (!VirtualReferences[index].LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        addNode = false;
                        break;
                    }
                }

                if (addNode && exactMatch == false)
                {
                    VirtualReferences[index] = null;
                    isModified = true;
                    continue;
                }

                VirtualReferences[index].RemoveObjectAndChildren(locationid, exactMatch);
            }
            if (isModified == true)
            {
                for (int i = 0; i < _VirtualReferences.Length; i++) if (_VirtualReferences[i] == null) _VirtualReferences[i] = new CVirtualReference { ObjectIndex = (uint)i }; OnPropertyChanged("VirtualReferences");
            }
        }

        /// <summary>
        /// Maps a property name to its setter. A cast throws InvalidCastException when obj has the
        /// wrong type. The array cases return true even for a null obj, because the setter then
        /// ignores it. Names not handled here go to the base, and its answer is returned.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool retVal = true;
            switch (name)
            {
                case "Microphones":
                    Microphones = (CMicrophone[])obj;
                    break;
                case "Outputs":
                    Outputs = (COutput[])obj;
                    break;
                case "SpeakerOutputs":
                    SpeakerOutputs = (CSpeakerOutput[])obj;
                    break;
                case "TelcoProps":
                    TelcoProps = (CTelcoProps)obj;
                    break;
                case "VirtualReferences":
                    VirtualReferences = (CVirtualReference[])obj;
                    break;
                default:
                    retVal = base.SetObjectProperty(name, obj);
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Returns the live arrays and the telco instance, not copies, so changes made through the
        /// result reach this object without notifications.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Microphones":
                    return Microphones;
                case "Outputs":
                    return Outputs;
                case "SpeakerOutputs":
                    return SpeakerOutputs;
                case "TelcoProps":
                    return TelcoProps;
                case "VirtualReferences":
                    return VirtualReferences;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Serialises this object as one new child element of rootNode. If rootNode is null, or if
        /// the base or any child fails, false is returned and rootNode gets no new element, because
        /// newNode is attached only at the end. An ArgumentException thrown during the build is
        /// caught and reported as false.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;
            bool retVal;
            try
            {
                // Without a name the element is called Timp48TDeviceProps; otherwise the name gets
                // a suffix, so name Devices gives Devices_Timp48TDeviceProps.
                var newNode = new XElement(string.IsNullOrEmpty(name) ? "Timp48TDeviceProps" : name + "_Timp48TDeviceProps");
                // The index argument, 0 by default, is written so that a parent's FromXml can
                // place this element in the right slot.
                newNode.SetAttributeValue("XmlArrayIndex", index);

                // The base writes its own content into newNode first, so inherited data comes
                // before the children.
                retVal = base.ToXml(ref newNode);
                if (retVal == false)
                    return retVal;
                // Attributes that FromXml did not recognise are written back onto the element, so
                // they survive a load and save.
                foreach (XAttribute attribute in _UnknownAttributes)
                {
                    newNode.SetAttributeValue(attribute.Name, attribute.Value);
                }

                // Each non-null slot is written as a child named after its property, with its slot
                // number as the index; slot 0 relies on the default index 0. FromXml reads the
                // same XmlArrayIndex back to choose the slot.
                if (Microphones[0] != null)
                {
                    retVal = Microphones[0].ToXml(ref newNode, "Microphones");
                    if (retVal == false)
                        return retVal;
                }
                if (Microphones[1] != null)
                {
                    retVal = Microphones[1].ToXml(ref newNode, "Microphones", 1);
                    if (retVal == false)
                        return retVal;
                }
                if (Microphones[2] != null)
                {
                    retVal = Microphones[2].ToXml(ref newNode, "Microphones", 2);
                    if (retVal == false)
                        return retVal;
                }
                if (Microphones[3] != null)
                {
                    retVal = Microphones[3].ToXml(ref newNode, "Microphones", 3);
                    if (retVal == false)
                        return retVal;
                }
                if (Outputs[0] != null)
                {
                    retVal = Outputs[0].ToXml(ref newNode, "Outputs");
                    if (retVal == false)
                        return retVal;
                }
                if (Outputs[1] != null)
                {
                    retVal = Outputs[1].ToXml(ref newNode, "Outputs", 1);
                    if (retVal == false)
                        return retVal;
                }
                if (Outputs[2] != null)
                {
                    retVal = Outputs[2].ToXml(ref newNode, "Outputs", 2);
                    if (retVal == false)
                        return retVal;
                }
                if (Outputs[3] != null)
                {
                    retVal = Outputs[3].ToXml(ref newNode, "Outputs", 3);
                    if (retVal == false)
                        return retVal;
                }
                if (Outputs[4] != null)
                {
                    retVal = Outputs[4].ToXml(ref newNode, "Outputs", 4);
                    if (retVal == false)
                        return retVal;
                }
                if (Outputs[5] != null)
                {
                    retVal = Outputs[5].ToXml(ref newNode, "Outputs", 5);
                    if (retVal == false)
                        return retVal;
                }
                if (Outputs[6] != null)
                {
                    retVal = Outputs[6].ToXml(ref newNode, "Outputs", 6);
                    if (retVal == false)
                        return retVal;
                }
                if (Outputs[7] != null)
                {
                    retVal = Outputs[7].ToXml(ref newNode, "Outputs", 7);
                    if (retVal == false)
                        return retVal;
                }
                if (SpeakerOutputs[0] != null)
                {
                    retVal = SpeakerOutputs[0].ToXml(ref newNode, "SpeakerOutputs");
                    if (retVal == false)
                        return retVal;
                }
                if (SpeakerOutputs[1] != null)
                {
                    retVal = SpeakerOutputs[1].ToXml(ref newNode, "SpeakerOutputs", 1);
                    if (retVal == false)
                        return retVal;
                }
                // TelcoProps is a single object and is written without an index. FromXml accepts
                // its element as either TelcoProps or TelcoProps_TelcoProps.
                if (TelcoProps != null)
                {
                    retVal = TelcoProps.ToXml(ref newNode, "TelcoProps");
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[0] != null)
                {
                    retVal = VirtualReferences[0].ToXml(ref newNode, "VirtualReferences");
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[1] != null)
                {
                    retVal = VirtualReferences[1].ToXml(ref newNode, "VirtualReferences", 1);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[2] != null)
                {
                    retVal = VirtualReferences[2].ToXml(ref newNode, "VirtualReferences", 2);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[3] != null)
                {
                    retVal = VirtualReferences[3].ToXml(ref newNode, "VirtualReferences", 3);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[4] != null)
                {
                    retVal = VirtualReferences[4].ToXml(ref newNode, "VirtualReferences", 4);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[5] != null)
                {
                    retVal = VirtualReferences[5].ToXml(ref newNode, "VirtualReferences", 5);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[6] != null)
                {
                    retVal = VirtualReferences[6].ToXml(ref newNode, "VirtualReferences", 6);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[7] != null)
                {
                    retVal = VirtualReferences[7].ToXml(ref newNode, "VirtualReferences", 7);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[8] != null)
                {
                    retVal = VirtualReferences[8].ToXml(ref newNode, "VirtualReferences", 8);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[9] != null)
                {
                    retVal = VirtualReferences[9].ToXml(ref newNode, "VirtualReferences", 9);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[10] != null)
                {
                    retVal = VirtualReferences[10].ToXml(ref newNode, "VirtualReferences", 10);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[11] != null)
                {
                    retVal = VirtualReferences[11].ToXml(ref newNode, "VirtualReferences", 11);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[12] != null)
                {
                    retVal = VirtualReferences[12].ToXml(ref newNode, "VirtualReferences", 12);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[13] != null)
                {
                    retVal = VirtualReferences[13].ToXml(ref newNode, "VirtualReferences", 13);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[14] != null)
                {
                    retVal = VirtualReferences[14].ToXml(ref newNode, "VirtualReferences", 14);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[15] != null)
                {
                    retVal = VirtualReferences[15].ToXml(ref newNode, "VirtualReferences", 15);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[16] != null)
                {
                    retVal = VirtualReferences[16].ToXml(ref newNode, "VirtualReferences", 16);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[17] != null)
                {
                    retVal = VirtualReferences[17].ToXml(ref newNode, "VirtualReferences", 17);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[18] != null)
                {
                    retVal = VirtualReferences[18].ToXml(ref newNode, "VirtualReferences", 18);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[19] != null)
                {
                    retVal = VirtualReferences[19].ToXml(ref newNode, "VirtualReferences", 19);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[20] != null)
                {
                    retVal = VirtualReferences[20].ToXml(ref newNode, "VirtualReferences", 20);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[21] != null)
                {
                    retVal = VirtualReferences[21].ToXml(ref newNode, "VirtualReferences", 21);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[22] != null)
                {
                    retVal = VirtualReferences[22].ToXml(ref newNode, "VirtualReferences", 22);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[23] != null)
                {
                    retVal = VirtualReferences[23].ToXml(ref newNode, "VirtualReferences", 23);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[24] != null)
                {
                    retVal = VirtualReferences[24].ToXml(ref newNode, "VirtualReferences", 24);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[25] != null)
                {
                    retVal = VirtualReferences[25].ToXml(ref newNode, "VirtualReferences", 25);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[26] != null)
                {
                    retVal = VirtualReferences[26].ToXml(ref newNode, "VirtualReferences", 26);
                    if (retVal == false)
                        return retVal;
                }
                if (VirtualReferences[27] != null)
                {
                    retVal = VirtualReferences[27].ToXml(ref newNode, "VirtualReferences", 27);
                    if (retVal == false)
                        return retVal;
                }

                // Unrecognised child elements go last. XElement.Add clones an element that already
                // has a parent, so the stored nodes stay where they are rather than being moved.
                foreach (XElement unknownNode in _UnknownNodes)
                {
                    newNode.Add(unknownNode);
                }
                // The element is attached only after every part has succeeded, so a failure leaves
                // rootNode as it was.
                rootNode.Add(newNode);
            }
            catch (ArgumentException)
            {
                // newNode is discarded on this path too, so rootNode gains nothing.
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Loads this object from the element that ToXml wrote for it. Values go into the existing
        /// children, so slots missing from the XML keep their current values. Unrecognised
        /// attributes and child elements are kept for the next ToXml. A child that returns false
        /// stops the load at once, and children loaded before it stay updated.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // This call comes before the null check, so it runs on every call, even when rootNode
            // is null.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;
            bool retVal = true;
            uint index = 0;
            // Clearing first keeps only the extras from this load; without it, repeated loads
            // would pile up and ToXml would write them more than once.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // XmlArrayIndex is read rather than stored, because ToXml writes it again from its
            // index argument; every other attribute is kept. The number is parsed with en-US
            // rules, and a blank value leaves index at 0.
            foreach (var attr in rootNode.Attributes())
            {
                if (attr.Name.LocalName == "XmlArrayIndex")
                {
                    if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    {
                        index = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                    }
                    continue;
                }
                _UnknownAttributes.Add(attr);
            }
            foreach (var node in rootNode.Elements())
            {
                // Only child elements are read; text and comment nodes are skipped.
                switch (node.Name.LocalName)
                {
                    // The inherited part may appear under either element name; the base loads it
                    // from that element.
                    case "CP2DeviceProps":
                    case "CP2DeviceProps_CP2DeviceProps":
                        {
                            retVal = base.FromXml(node, "", isCopy, sendNotifications);
                            if (retVal == false)
                                return retVal;
                        }
                        break;
                    case "Microphones":
                    case "Microphones_Microphone":
                        {
                            // Each array element must carry an XmlArrayIndex attribute. Its value
                            // picks the slot, so XmlArrayIndex="2" loads into Microphones[2]. The
                            // value must be 0 to 3 for microphones, 0 to 7 for outputs, 0 to 1 for
                            // speaker outputs and 0 to 27 for virtual references.
                            index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                            // The uint goes straight into the array, so the slot chosen is exactly
                            // the attribute's value.
                            retVal = Microphones[index].FromXml(node, "", isCopy, sendNotifications);
                            if (retVal == false)
                                return retVal;
                        }
                        break;
                    case "Outputs_Output":
                    case "Outputs":
                        {
                            index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                            retVal = Outputs[index].FromXml(node, "", isCopy, sendNotifications);
                            if (retVal == false)
                                return retVal;
                        }
                        break;
                    case "SpeakerOutputs":
                    case "SpeakerOutputs_SpeakerOutput":
                        {
                            index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                            retVal = SpeakerOutputs[index].FromXml(node, "", isCopy, sendNotifications);
                            if (retVal == false)
                                return retVal;
                        }
                        break;
                    case "TelcoProps":
                    case "TelcoProps_TelcoProps":
                        {
                            // There is a single telco instance, so no index is read.
                            retVal = TelcoProps.FromXml(node, "", isCopy, sendNotifications);
                            if (retVal == false)
                                return retVal;
                        }
                        break;
                    case "VirtualReferences":
                    case "VirtualReferences_VirtualReference":
                        {
                            index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                            retVal = VirtualReferences[index].FromXml(node, "", isCopy, sendNotifications);
                            if (retVal == false)
                                return retVal;
                        }
                        break;
                    default:
                        // Kept as it is and written back by ToXml after the known children.
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            // When notifications were off during the load, _SendNotification is set to true and a
            // single change named after the class is raised at the end.
            if (sendNotifications == false)
            {
                _SendNotification = true;
                OnPropertyChanged("CTimp48TDeviceProps");
            }
            return retVal;
        }

        /// <summary>
        /// Drops the extras kept from the last FromXml, on this object and on every child, so the
        /// next ToXml writes only known content.
        /// </summary>
        public override void ClearExtraNodes()
        {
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
        }

        /// <summary>
        /// Returns true only if other has the same length as Microphones (four) and every slot is
        /// Equals-equal. Slots are compared from 0, stopping at the first difference. Example: a
        /// three-element array, or a null one, returns false before any element is compared.
        /// </summary>
        public bool MicrophonesEquals(CMicrophone[] other)
        {
            bool retVal = true;
            if (other == null || Microphones.Length != other.Length)
                return false;
            for (int index = 0; index < other.Length; ++index)
            {
                retVal = Microphones[index].Equals(other[index]);
                if (retVal == false)
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Same element-wise rule for the eight outputs.
        /// </summary>
        public bool OutputsEquals(COutput[] other)
        {
            bool retVal = true;
            if (other == null || Outputs.Length != other.Length)
                return false;
            for (int index = 0; index < other.Length; ++index)
            {
                retVal = Outputs[index].Equals(other[index]);
                if (retVal == false)
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Same element-wise rule for the two speaker outputs.
        /// </summary>
        public bool SpeakerOutputsEquals(CSpeakerOutput[] other)
        {
            bool retVal = true;
            if (other == null || SpeakerOutputs.Length != other.Length)
                return false;
            for (int index = 0; index < other.Length; ++index)
            {
                retVal = SpeakerOutputs[index].Equals(other[index]);
                if (retVal == false)
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Delegates to the telco block's own Equals, with no length rule since there is only one
        /// instance.
        /// </summary>
        public bool TelcoPropsEquals(CTelcoProps other)
        {
            return TelcoProps.Equals(other);
        }

        /// <summary>
        /// Same element-wise rule for the 28 virtual references.
        /// </summary>
        public bool VirtualReferencesEquals(CVirtualReference[] other)
        {
            bool retVal = true;
            if (other == null || VirtualReferences.Length != other.Length)
                return false;
            for (int index = 0; index < other.Length; ++index)
            {
                retVal = VirtualReferences[index].Equals(other[index]);
                if (retVal == false)
                    break;
            }
            return retVal;
        }

        #endregion

        #region Protected/Internal Methods
        /// <summary>
        /// GetObject calls this once the query extends below this object's own path. The base's
        /// children are tried first. Then each child's GetObject runs its own prefix test in the
        /// usual order, and the first hit is returned.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject retVal = null;
            retVal = base.GetObjectFromChild(locationid);
            if (retVal != null)
                return retVal;
            if (retVal == null)
            {
                for (int index = 0; index < _Microphones.Length; ++index)
                {
                    retVal = Microphones[index].GetObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            if (retVal == null)
            {
                for (int index = 0; index < _Outputs.Length; ++index)
                {
                    retVal = Outputs[index].GetObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            if (retVal == null)
            {
                for (int index = 0; index < _SpeakerOutputs.Length; ++index)
                {
                    retVal = SpeakerOutputs[index].GetObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            if (retVal == null)
            {
                retVal = TelcoProps.GetObject(locationid);
            }
            if (retVal == null)
            {
                for (int index = 0; index < _VirtualReferences.Length; ++index)
                {
                    retVal = VirtualReferences[index].GetObject(locationid);
                    if (retVal != null)
                        break;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Room counterpart of GetObjectFromChild. The base's result wins when there is one;
        /// otherwise each child's GetRoomObject is tried in the usual order.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object retVal = null;
            retVal = base.GetRoomObjectFromChild(roomlocationid);
            if (retVal != null)
                return retVal;
            if (retVal == null)
            {
                for (int index = 0; index < _Microphones.Length; ++index)
                {
                    retVal = Microphones[index].GetRoomObject(roomlocationid);
                    if (retVal != null)
                        break;
                }
            }
            if (retVal == null)
            {
                for (int index = 0; index < _Outputs.Length; ++index)
                {
                    retVal = Outputs[index].GetRoomObject(roomlocationid);
                    if (retVal != null)
                        break;
                }
            }
            if (retVal == null)
            {
                for (int index = 0; index < _SpeakerOutputs.Length; ++index)
                {
                    retVal = SpeakerOutputs[index].GetRoomObject(roomlocationid);
                    if (retVal != null)
                        break;
                }
            }
            if (retVal == null)
            {
                retVal = TelcoProps.GetRoomObject(roomlocationid);
            }
            if (retVal == null)
            {
                for (int index = 0; index < _VirtualReferences.Length; ++index)
                {
                    retVal = VirtualReferences[index].GetRoomObject(roomlocationid);
                    if (retVal != null)
                        break;
                }
            }
            return retVal;
        }
        #endregion

        /// <summary>
        /// Promotes a base-class instance. this() builds default children, then only the inherited
        /// part is copied from ccp2DeviceProps, so every Timp48T-specific child keeps its defaults.
        /// base.SetValues is called directly because this class's SetValues ignores objects of
        /// other types.
        /// </summary>
        public CTimp48TDeviceProps(CCP2DeviceProps ccp2DeviceProps) : this()
        {
            base.SetValues(ccp2DeviceProps);
        }
    }
}
