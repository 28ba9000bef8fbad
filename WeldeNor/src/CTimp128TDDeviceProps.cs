/*
 * Holds one device's settings: the base CP2 device properties plus 12 microphones, 8 outputs, one
 * TelcoProps object and 28 virtual references, all created when the object is built. Most methods
 * walk these children in one fixed order (microphones, outputs, TelcoProps, virtual references) to
 * reset, copy, compare, clear or serialize them, or they hand a request to the first child that
 * answers. Location IDs are paths of CIDNode entries. SetLocationNodes builds this object's path
 * and passes it down, and GetObject, GetValue and SetValue match targets against those paths.
 * ToXml writes one element in which each child is tagged by XmlArrayIndex, and FromXml reads such
 * an element back into the existing children. Attributes and elements that FromXml does not
 * recognise are kept and written out again by ToXml.
 */
using WeldeNor;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Derives from CCP2DeviceProps and uses members that this class does not declare, such as
    /// LocationID, ObjectIndex, _UnknownAttributes, _UnknownNodes and _SendNotification, so they
    /// come from a base class. Most overrides call the base implementation for the base-class part
    /// and handle the children themselves. The three child arrays have fixed lengths, and several
    /// methods index them with literal positions, so the number of slots is built into the code in
    /// many places.
    /// </summary>
    public class CTimp128TDDeviceProps : CCP2DeviceProps, INotifyPropertyChanged, IHaveTelcoProps
    {
        /// <summary>初期化</summary>
        public CTimp128TDDeviceProps()
        {
            // The arrays already exist at this point because field initializers run before the
            // constructor body. Each slot is filled here, so the null checks in SetDefaultValues
            // find nothing to recreate on first construction. The counts written out here (12, 8
            // and 28) match the array sizes declared in the fields below.
            _Microphones[0] = new CMicrophone();
            _Microphones[1] = new CMicrophone();
            _Microphones[2] = new CMicrophone();
            _Microphones[3] = new CMicrophone();
            _Microphones[4] = new CMicrophone();
            _Microphones[5] = new CMicrophone();
            _Microphones[6] = new CMicrophone();
            _Microphones[7] = new CMicrophone();
            _Microphones[8] = new CMicrophone();
            _Microphones[9] = new CMicrophone();
            _Microphones[10] = new CMicrophone();
            _Microphones[11] = new CMicrophone();
            _Outputs[0] = new COutput();
            _Outputs[1] = new COutput();
            _Outputs[2] = new COutput();
            _Outputs[3] = new COutput();
            _Outputs[4] = new COutput();
            _Outputs[5] = new COutput();
            _Outputs[6] = new COutput();
            _Outputs[7] = new COutput();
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
            // Defaults must come after the children are created, because SetDefaultValues also
            // assigns each child its ObjectIndex.
            SetDefaultValues();
            // This runs after the defaults are in place, so anything it sets is not overwritten by
            // SetDefaultValues during construction.
            ExtInitializer();
        }
        /// <summary>値のコピー</summary>
        public CTimp128TDDeviceProps(CTimp128TDDeviceProps timp128tddeviceprops)
            : this()
        {
            // The copy runs after this() has built all 48 children and set their defaults, so
            // SetValues can fill the existing instances in place.
            SetValues(timp128tddeviceprops);
            // ExtInitializer runs here a second time, after the copied values are in place. The
            // first call came through this(), before the copy.
            ExtInitializer();
        }
        /// <summary>
        /// The name argument goes straight to ToXml, so it chooses the element name as ToXml
        /// describes. The constructor does not report whether ToXml succeeded. ToXml returns false
        /// and leaves rootNode unchanged when it cannot write, for example when rootNode is null.
        /// </summary>
        public CTimp128TDDeviceProps(ref XElement rootNode, string name = "")
            : this()
        {
            // This constructor writes the freshly defaulted object into rootNode; it does not read
            // from it.
            ToXml(ref rootNode, name);
        }

        /// <summary>
        /// Twelve slots. The Microphones setter keeps this length when it copies, and
        /// RemoveObjectAndChildren refills emptied slots, so code below can index 0 to 11 directly.
        /// </summary>
        private CMicrophone[] _Microphones = new CMicrophone[12];
        /// <summary>
        /// Eight slots, kept at this length by the Outputs setter and refilled by
        /// RemoveObjectAndChildren.
        /// </summary>
        private COutput[] _Outputs = new COutput[8];
        /// <summary>
        /// Created by its initializer, so TelcoProps exists before the constructor body runs. Only
        /// the TelcoProps setter or SetObjectProperty can make it null.
        /// </summary>
        private CTelcoProps _TelcoProps = new CTelcoProps();
        /// <summary>
        /// Twenty-eight slots, kept at this length by the VirtualReferences setter and refilled by
        /// RemoveObjectAndChildren.
        /// </summary>
        private CVirtualReference[] _VirtualReferences = new CVirtualReference[28];
        /// <summary>
        /// The same enum value is cast to uint and used as the Type of this object's own CIDNode in
        /// SetLocationNodes. The node type in a location path and this property therefore stay in
        /// step.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.Timp128TDDeviceProps; } }
        /// <summary>所属するマイクロフォン設定</summary>
        public CMicrophone[] Microphones
        {
            // Returns the live array, not a copy. A caller that writes into its elements changes
            // this object directly, and that raises no change notification.
            // RemoveObjectAndChildren relies on this when it nulls slots through the getter.
            get { return _Microphones; }
            set
            {
                if (value == null)
                {
                    return;
                }

                // The setter copies the elements into a new array of the current length rather
                // than keeping the caller's array; a null value is ignored and raises no change
                // notification. CopyTo throws if value is longer than the current array.
                _Microphones = new CMicrophone[_Microphones.Length];
                // A shorter value fills only the leading slots. For example, 5 elements fill slots
                // 0 to 4, and slots 5 to 11 stay null until SetDefaultValues or
                // RemoveObjectAndChildren puts new instances back.
                value.CopyTo(_Microphones, 0);
                // The notification is raised only after the new array is complete, so handlers
                // that read Microphones see the copied elements.
                OnPropertyChanged(nameof(Microphones));
            }
        }
        /// <summary>所属する出力設定</summary>
        public COutput[] Outputs
        {
            get { return _Outputs; }
            set
            {
                if (value == null)
                {
                    return;
                }

                // Same copy rule as Microphones: the current length is kept, and only the array is
                // copied, so the elements themselves are shared with the caller.
                _Outputs = new COutput[_Outputs.Length];
                // For example, 3 outputs fill slots 0 to 2 and leave slots 3 to 7 null. Those
                // slots are then skipped by ToXml but are still indexed directly by SetValues,
                // Equals and ClearExtraNodes.
                value.CopyTo(_Outputs, 0);
                OnPropertyChanged(nameof(Outputs));
            }
        }
        /// <summary>Telco設定</summary>
        public CTelcoProps TelcoProps
        {
            get { return _TelcoProps; }
            set
            {
                // Unlike the array setters, this keeps the given reference as it is and accepts
                // null.
                _TelcoProps = value;
                // Raised on every assignment, even when the same instance is set again.
                // RemoveObjectAndChildren also raises it when it replaces TelcoProps with a fresh
                // instance.
                OnPropertyChanged(nameof(TelcoProps));
            }
        }
        /// <summary>所属するVirtual出力設定</summary>
        public CVirtualReference[] VirtualReferences
        {
            get { return _VirtualReferences; }
            set
            {
                if (value == null)
                {
                    return;
                }

                // Same copy rule as Microphones, with the current length kept.
                _VirtualReferences = new CVirtualReference[_VirtualReferences.Length];
                // Same copy as in the other array setters: elements go into a fresh array of 28
                // slots, and a longer value makes CopyTo throw before the field has been filled.
                value.CopyTo(_VirtualReferences, 0);
                OnPropertyChanged(nameof(VirtualReferences));
            }
        }
        /// <summary>初期値の設定</summary>
        public override void SetDefaultValues()
        {
            // The base-class defaults are applied first. The children then follow in the fixed
            // order used throughout this class: microphones, outputs, TelcoProps, virtual
            // references.
            base.SetDefaultValues();
            // The null checks here recreate any slot that was set to null; the slot's position in
            // the array becomes the child's ObjectIndex.
            if (_Microphones[0] == null)
            {
                _Microphones[0] = new CMicrophone();
            }
            // Existing instances are reset in place rather than replaced, so references to a child
            // held elsewhere, such as one obtained through GetObject, still point at the live
            // child after a reset.
            _Microphones[0].SetDefaultValues();
            // ObjectIndex is set after the child's own defaults, so whatever the child's
            // SetDefaultValues does, slot 0 ends with ObjectIndex 0, slot 1 with 1, and so on.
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
            // ObjectIndex numbering starts again at 0 for each array. The index alone therefore
            // does not tell output 0 apart from microphone 0; only the full location path does.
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
            // Unlike the array slots, TelcoProps gets no null check and no ObjectIndex assignment
            // here. Its defaults are applied to whatever instance the property currently holds.
            TelcoProps.SetDefaultValues();
            // The virtual references follow TelcoProps, with indices 0 to 27 taken from their slot
            // positions, the same way as the microphones and outputs.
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
        /// <summary>値のコピー</summary>
        /// <param name="obj">コピー元の値</param>
        public override void SetValues(CBaseObject obj)
        {
            // With a null source, nothing is copied and no notification is raised, not even for
            // the base-class part.
            if (obj == null)
                return;
            // A source of a different type, or null, is ignored without raising an error, and
            // nothing is changed.
            CTimp128TDDeviceProps work = obj as CTimp128TDDeviceProps;
            if (work == null)
                return;

            // Values are copied into the existing child objects, element by element, so the arrays
            // and their instances are kept rather than replaced.
            base.SetValues(work);
            // Each child copies from the child at the same index in the source: slot 0 from slot
            // 0, slot 1 from slot 1, and so on. Positions and ObjectIndex values therefore keep
            // the same meaning in both objects.
            Microphones[0].SetValues(work.Microphones[0]);
            Microphones[1].SetValues(work.Microphones[1]);
            Microphones[2].SetValues(work.Microphones[2]);
            Microphones[3].SetValues(work.Microphones[3]);
            Microphones[4].SetValues(work.Microphones[4]);
            Microphones[5].SetValues(work.Microphones[5]);
            Microphones[6].SetValues(work.Microphones[6]);
            Microphones[7].SetValues(work.Microphones[7]);
            Microphones[8].SetValues(work.Microphones[8]);
            Microphones[9].SetValues(work.Microphones[9]);
            Microphones[10].SetValues(work.Microphones[10]);
            Microphones[11].SetValues(work.Microphones[11]);
            Outputs[0].SetValues(work.Outputs[0]);
            Outputs[1].SetValues(work.Outputs[1]);
            Outputs[2].SetValues(work.Outputs[2]);
            Outputs[3].SetValues(work.Outputs[3]);
            Outputs[4].SetValues(work.Outputs[4]);
            Outputs[5].SetValues(work.Outputs[5]);
            Outputs[6].SetValues(work.Outputs[6]);
            Outputs[7].SetValues(work.Outputs[7]);
            // TelcoProps copies into the existing instance, so this object keeps its own
            // TelcoProps object rather than sharing the source's.
            TelcoProps.SetValues(work.TelcoProps);
            // The virtual references are copied last, in index order 0 to 27, matching the order
            // used by SetDefaultValues.
            VirtualReferences[0].SetValues(work.VirtualReferences[0]);
            VirtualReferences[1].SetValues(work.VirtualReferences[1]);
            VirtualReferences[2].SetValues(work.VirtualReferences[2]);
            VirtualReferences[3].SetValues(work.VirtualReferences[3]);
            VirtualReferences[4].SetValues(work.VirtualReferences[4]);
            VirtualReferences[5].SetValues(work.VirtualReferences[5]);
            VirtualReferences[6].SetValues(work.VirtualReferences[6]);
            VirtualReferences[7].SetValues(work.VirtualReferences[7]);
            VirtualReferences[8].SetValues(work.VirtualReferences[8]);
            VirtualReferences[9].SetValues(work.VirtualReferences[9]);
            VirtualReferences[10].SetValues(work.VirtualReferences[10]);
            VirtualReferences[11].SetValues(work.VirtualReferences[11]);
            VirtualReferences[12].SetValues(work.VirtualReferences[12]);
            VirtualReferences[13].SetValues(work.VirtualReferences[13]);
            VirtualReferences[14].SetValues(work.VirtualReferences[14]);
            VirtualReferences[15].SetValues(work.VirtualReferences[15]);
            VirtualReferences[16].SetValues(work.VirtualReferences[16]);
            VirtualReferences[17].SetValues(work.VirtualReferences[17]);
            VirtualReferences[18].SetValues(work.VirtualReferences[18]);
            VirtualReferences[19].SetValues(work.VirtualReferences[19]);
            VirtualReferences[20].SetValues(work.VirtualReferences[20]);
            VirtualReferences[21].SetValues(work.VirtualReferences[21]);
            VirtualReferences[22].SetValues(work.VirtualReferences[22]);
            VirtualReferences[23].SetValues(work.VirtualReferences[23]);
            VirtualReferences[24].SetValues(work.VirtualReferences[24]);
            VirtualReferences[25].SetValues(work.VirtualReferences[25]);
            VirtualReferences[26].SetValues(work.VirtualReferences[26]);
            VirtualReferences[27].SetValues(work.VirtualReferences[27]);
        }
        /// <summary>値の等価比較</summary>
        /// <param name="other">比較先</param>
        /// <returns> 値の等しいときにtrue  値が等しくないときにfalseを返す</returns>
        public override bool Equals(object other)
        {
            // The as-cast yields null for null or for any other type, so such arguments return
            // false before the base comparison runs.
            CTimp128TDDeviceProps work = other as CTimp128TDDeviceProps;
            if (work == null) return false;
            // The base comparison runs first, and then every child is compared in order; the first
            // difference ends the check.
            return base.Equals(other) &&
            Microphones[0].Equals(work.Microphones[0]) &&
            Microphones[1].Equals(work.Microphones[1]) &&
            Microphones[2].Equals(work.Microphones[2]) &&
            Microphones[3].Equals(work.Microphones[3]) &&
            Microphones[4].Equals(work.Microphones[4]) &&
            Microphones[5].Equals(work.Microphones[5]) &&
            Microphones[6].Equals(work.Microphones[6]) &&
            Microphones[7].Equals(work.Microphones[7]) &&
            Microphones[8].Equals(work.Microphones[8]) &&
            Microphones[9].Equals(work.Microphones[9]) &&
            Microphones[10].Equals(work.Microphones[10]) &&
            Microphones[11].Equals(work.Microphones[11]) &&
            Outputs[0].Equals(work.Outputs[0]) &&
            Outputs[1].Equals(work.Outputs[1]) &&
            Outputs[2].Equals(work.Outputs[2]) &&
            Outputs[3].Equals(work.Outputs[3]) &&
            Outputs[4].Equals(work.Outputs[4]) &&
            Outputs[5].Equals(work.Outputs[5]) &&
            Outputs[6].Equals(work.Outputs[6]) &&
            Outputs[7].Equals(work.Outputs[7]) &&
            TelcoProps.Equals(work.TelcoProps) &&
            VirtualReferences[0].Equals(work.VirtualReferences[0]) &&
            VirtualReferences[1].Equals(work.VirtualReferences[1]) &&
            VirtualReferences[2].Equals(work.VirtualReferences[2]) &&
            VirtualReferences[3].Equals(work.VirtualReferences[3]) &&
            VirtualReferences[4].Equals(work.VirtualReferences[4]) &&
            VirtualReferences[5].Equals(work.VirtualReferences[5]) &&
            VirtualReferences[6].Equals(work.VirtualReferences[6]) &&
            VirtualReferences[7].Equals(work.VirtualReferences[7]) &&
            VirtualReferences[8].Equals(work.VirtualReferences[8]) &&
            VirtualReferences[9].Equals(work.VirtualReferences[9]) &&
            VirtualReferences[10].Equals(work.VirtualReferences[10]) &&
            VirtualReferences[11].Equals(work.VirtualReferences[11]) &&
            VirtualReferences[12].Equals(work.VirtualReferences[12]) &&
            VirtualReferences[13].Equals(work.VirtualReferences[13]) &&
            VirtualReferences[14].Equals(work.VirtualReferences[14]) &&
            VirtualReferences[15].Equals(work.VirtualReferences[15]) &&
            VirtualReferences[16].Equals(work.VirtualReferences[16]) &&
            VirtualReferences[17].Equals(work.VirtualReferences[17]) &&
            VirtualReferences[18].Equals(work.VirtualReferences[18]) &&
            VirtualReferences[19].Equals(work.VirtualReferences[19]) &&
            VirtualReferences[20].Equals(work.VirtualReferences[20]) &&
            VirtualReferences[21].Equals(work.VirtualReferences[21]) &&
            VirtualReferences[22].Equals(work.VirtualReferences[22]) &&
            VirtualReferences[23].Equals(work.VirtualReferences[23]) &&
            VirtualReferences[24].Equals(work.VirtualReferences[24]) &&
            VirtualReferences[25].Equals(work.VirtualReferences[25]) &&
            VirtualReferences[26].Equals(work.VirtualReferences[26]) &&
            VirtualReferences[27].Equals(work.VirtualReferences[27]);
        }
        /// <summary>Hash値の取得</summary>
        /// <returns>Hash値</returns>
        public override int GetHashCode()
        {
            // The hash comes from the base class alone, so two equal objects hash alike, but
            // objects that differ only in their children can share a hash.
            return base.GetHashCode();
        }
        /// <summary>値の検証</summary>
        /// <returns>オブジェクトの値が正しいときにtrue  値に問題があるときはfalseを返す</returns>
        public override bool IsValid()
        {
            // Only the base-class part is validated. The microphones, outputs, TelcoProps and
            // virtual references do not affect the result.
            return base.IsValid();
        }
        /// <summary>配下のオブジェクトのIDノードを設定する</summary>
        /// <param name="nodes">先頭から設定するIDノードの配列</param>
        /// <param name="addNode">配下のオブジェクトにnodesを設定したのち、自分のIDノードをセットするかどうか</param>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // With a null path nothing is changed: this object and all its children keep the paths
            // they had before.
            if (nodes == null)
                return;
            // With addNode false, nodes is only checked for null and otherwise ignored. The
            // existing LocationID path is what the base class and all children then receive.
            if (addNode)
            {
                // This object's own node uses type 1132 and takes ObjectIndex as its ID, and it is
                // appended to the end of the parent path.
                CIDNode widnode = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.Timp128TDDeviceProps };
                // The new path is one node longer than the parent's. For example, a parent path of
                // 2 nodes gives a 3-node array: the two parent nodes are copied in order and this
                // object's node goes in slot 2.
                CIDNode[] worknds = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    worknds[i] = nodes[i];
                }
                worknds[worknds.Length - 1] = widnode;
                // The path is stored before the children are visited, so every child below
                // receives the new path rather than the old one.
                LocationID.IDNode = worknds;
            }
            // The base class receives the already-extended path with addNode false, so its node is
            // not appended a second time.
            base.SetLocationNodes(LocationID.IDNode, false);
            foreach (var node in _Microphones)
            {
                // Each child receives this object's full path and appends its own node, so child
                // IDs are always one node longer than this object's ID.
                node.SetLocationNodes(LocationID.IDNode);
            }
            foreach (var node in _Outputs)
            {
                node.SetLocationNodes(LocationID.IDNode);
            }
            // TelcoProps receives the same path as the array children and appends its own node in
            // the same way.
            TelcoProps.SetLocationNodes(LocationID.IDNode);
            foreach (var node in _VirtualReferences)
            {
                node.SetLocationNodes(LocationID.IDNode);
            }
        }
        /// <summary>指定したロケーションIDのオブジェクトを取得する</summary>
        /// <param name="locationid">オブジェクトのロケーションID</param>
        /// <returns> 見つかったオブジェクト  見つからなかったらnull</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            // Returns this object when the target path equals its own path, a descendant when the
            // target is longer and begins with this path, and null otherwise.
            CBaseObject obj = null;
            if (locationid == null)
                return obj;
            // selfid is this object's own path as stored by SetLocationNodes. Before that has run,
            // the comparison uses whatever path LocationID holds.
            CLocationID selfid = LocationID;
            /*
            ロケーションIDが同一のオブジェクトあるか
            */
            if (selfid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool find = true;
                // The counter is a ushort, so this loop assumes an ID path shorter than 65536
                // nodes.
                for (ushort i = 0; i < selfid.IDNode.Length; i++)
                {
                    // Node-by-node prefix comparison. The first node that differs means the target
                    // lies in another branch.
                    if (!selfid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        find = false;
                        break;
                    }
                }

                if (find)
                {
                    // Example: with an own path of 3 nodes, a 5-node target whose first 3 nodes
                    // match is handed to the children, while a 3-node target that matches is this
                    // object itself.
                    if (locationid.IDNode.Length > selfid.IDNode.Length)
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
        /// <summary>指定したロケーションIDの位置にオブジェクトを設定する</summary>
        /// <param name="locationid">オブジェクトを設定するロケーションID</param>
        /// <param name="obj">設定するオブジェクト</param>
        /// <returns> 設定できたときにtrue  設定できなかったときにfalseを返す</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool ret = false;
            if (locationid == null)
                return false;
            return ret;
        }
        /// <summary>ルーム下のオブジェクトを設定する</summary>
        /// <param name="roomlocationid">Timp128TDDeviceProps下のオブジェクトのロケーションID</param>
        /// <param name="obj">設定するオブジェクト</param>
        /// <returns>設定できたときにtrue  設定できなかったときにfalseを返す</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool ret = false;
            if (roomlocationid == null)
                return false;
            return ret;
        }
        /// <summary>指定したロケーションIDの値プロパティを取得する</summary>
        /// <param name="locationid">オブジェクトのID</param>
        /// <param name="propertyid">値を取得するプロパティID</param>
        /// <returns> 見つかったプロパティの値  見つからなければnull</returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            // Stays null when the location does not resolve to this object or to any object below
            // it.
            object val = null;
            // This is declared dynamic so the child's GetValue is chosen at run time from the
            // child's actual type.
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                // When the location resolves to this object, the base class handles the property;
                // otherwise the call goes to the child found by late binding, so the child must
                // provide a matching GetValue.
                if (obj is CTimp128TDDeviceProps)
                {
                    val = base.GetValue(locationid, propertyid);
                }
                else
                {
                    val = obj.GetValue(locationid, propertyid);
                }
            }
            return val;
        }
        /// <summary>Timp128TDDeviceProps下の値プロパティを取得する</summary>
        /// <param name="roomlocationid">Timp128TDDeviceProps下のオブジェクトのID</param>
        /// <param name="propertyid">値を取得するプロパティID</param>
        /// <returns>指定したオブジェクトが見つかったらそのプロパティの値 見つからなければnull</returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object val = null;
            // GetRoomObject asks only the children, so the first branch below is taken only when a
            // child returns an object of this type.
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CTimp128TDDeviceProps)
                {
                    val = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    // The child found by GetRoomObject is called with the same room ID and
                    // property ID, and it resolves the property itself.
                    val = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return val;
        }
        /// <summary>Common以下のスタック中の値プロパティを取得する</summary>
        /// <param name="stacklocationid">Common以下のスタック中のオブジェクトのID</param>
        /// <param name="propertyid">値を取得するプロパティID</param>
        /// <returns>指定したオブジェクトが見つかったらそのプロパティの値 見つからなければnull</returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object val = null;
            // GetStackObject also searches only the children, in the same fixed order, so the
            // chosen child is the first one that claims the stack ID.
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CTimp128TDDeviceProps)
                {
                    val = base.GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    // The call is bound at run time, so the child type found by GetStackObject
                    // decides which GetStackValue runs.
                    val = obj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return val;
        }
        /// <summary>値プロパティを設定する</summary>
        /// <param name="locationid">オブジェクトのID</param>
        /// <param name="propertyid">値を設定するプロパティID</param>
        /// <param name="value">設定する値</param>
        /// <returns>設定できたときにtrue  設定できなかったときにfalseを返す</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool ret = false;
            // The target is found through GetObject, so a location outside this object's path
            // returns false without any write being attempted.
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CTimp128TDDeviceProps)
                {
                    // A path that names this object itself goes to the base class, which handles
                    // the property ID for the base-class part.
                    ret = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    // Late binding selects the child type's SetValue, and that child's result
                    // becomes the return value.
                    ret = obj.SetValue(locationid, propertyid, value);
                }
            }
            return ret;
        }
        /// <summary>Timp128TDDeviceProps下の値プロパティを設定する</summary>
        /// <param name="roomlocationid">Timp128TDDeviceProps下のオブジェクトのID</param>
        /// <param name="propertyid">値を設定するプロパティID</param>
        /// <param name="value">設定する値</param>
        /// <returns>指定したオブジェクトが見つかったらそのプロパティに値を設定してtrue 見つからなければfalse</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool ret = false;
            // Uses the same children-only search as GetRoomValue, so the target must be claimed by
            // one of the microphones, outputs, TelcoProps or virtual references.
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CTimp128TDDeviceProps)
                {
                    ret = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    ret = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return ret;
        }
        /// <summary>Common以下のスタック中の値プロパティを設定する</summary>
        /// <param name="stacklocationid">Common以下のスタック中のオブジェクトのID</param>
        /// <param name="propertyid">値を設定するプロパティID</param>
        /// <param name="value">設定する値</param>
        /// <returns>指定したオブジェクトが見つかったらそのプロパティに値を設定してtrue 見つからなければfalse</returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool ret = false;
            // Stack IDs are resolved through GetStackObject. The value is written only when a
            // child claims the ID, and the result is false otherwise.
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CTimp128TDDeviceProps)
                {
                    ret = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    ret = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return ret;
        }
        /// <summary>値を複製する</summary>
        /// <returns> この値と等しい、別のオブジェクト</returns>
        public override CBaseObject Clone()
        {
            // The copy constructor builds new children and copies values into them, so the clone
            // does not share child instances with this object.
            return new CTimp128TDDeviceProps(this);
        }
        /// <summary>Timp128TDDeviceProps下のオブジェクトを取得する</summary>
        /// <param name="locationid">Timp128TDDeviceProps下のオブジェクトのロケーションID</param>
        /// <returns> 見つかったオブジェクト  見つからなければnull</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject res = null;
            // res is always null at this point, so the microphones are always searched first; the
            // search order is microphones, then outputs, then TelcoProps, then virtual references,
            // and the first object found wins.
            if (res == null)
                foreach (var item in _Microphones)
                {
                    // Each child decides whether the room ID belongs to it. A null answer moves
                    // the search on to the next slot, and a non-null one stops it.
                    res = item.GetRoomObject(locationid);
                    if (res != null)
                    {
                        break;
                    }
                }
            if (res == null)
                foreach (var item in _Outputs)
                {
                    res = item.GetRoomObject(locationid);
                    if (res != null)
                    {
                        break;
                    }
                }
            // TelcoProps is consulted only after all eight outputs have returned null, and before
            // any virtual reference is asked.
            if (res == null)
                res = TelcoProps.GetRoomObject(locationid);
            if (res == null)
                foreach (var item in _VirtualReferences)
                {
                    res = item.GetRoomObject(locationid);
                    if (res != null)
                    {
                        break;
                    }
                }
            return res;
        }
        /// <summary>Timp128TDDeviceProps下にオブジェクトを設定する</summary>
        /// <param name="parentlocationid">設定するオブジェクトの親のロケーションID</param>
        /// <param name="obj">設定するオブジェクト</param>
        /// <returns>設定できたときにtrue  設定できなかったときにfalseを返す</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool ret = false;
            // A null object returns false before any child is asked.
            if (obj == null)
                return false;

            // ret is still false at this point, so the microphones are always offered the object
            // first.
            if (!ret)
            {
                // The first child that accepts the object ends the search; later groups are tried
                // only when every earlier group has refused it.
                foreach (var item in _Microphones)
                {
                    ret = item.SetRoomObjectByParent(parentlocationid, obj);
                    if (ret)
                    {
                        break;
                    }
                }
            }
            if (!ret)
            {
                foreach (var item in _Outputs)
                {
                    ret = item.SetRoomObjectByParent(parentlocationid, obj);
                    if (ret)
                    {
                        break;
                    }
                }
            }
            // TelcoProps is tried only after every microphone and every output has declined the
            // object.
            if (!ret)
                ret = TelcoProps.SetRoomObjectByParent(parentlocationid, obj);
            if (!ret)
            {
                // The virtual references are tried last, in index order. If all 28 decline, the
                // method returns false.
                foreach (var item in _VirtualReferences)
                {
                    ret = item.SetRoomObjectByParent(parentlocationid, obj);
                    if (ret)
                    {
                        break;
                    }
                }
            }
            return ret;
        }
        /// <summary>Timp128TDDeviceProps下のオブジェクトを削除する</summary>
        /// <param name="parentlocationid">ルームオブジェクトの削除先の親ロケーションID</param>
        /// <param name="rmlocationid">ルームオブジェクトのロケーションID</param>
        /// <returns> 削除できたときtrue  削除できなかったときfalse</returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Both IDs are passed unchanged to each child, and each child decides whether the
            // removal applies to it.
            bool ret = false;

            // Once a group has succeeded, ret stays true and the later groups make no call.
            foreach (var item in _Microphones)
            {
                ret = item.RemoveRoomObject(parentlocationid, rmlocationid);
                if (ret)
                {
                    break;
                }
            }
            foreach (var item in _Outputs)
            {
                // Example: if output 2 reports a removal, the loop ends there, and TelcoProps and
                // all 28 virtual references are then skipped by the short-circuit, so the method
                // returns true.
                ret = ret || item.RemoveRoomObject(parentlocationid, rmlocationid);
                if (ret)
                {
                    break;
                }
            }
            // TelcoProps and the virtual references are asked only if no earlier removal was
            // reported.
            ret = ret || TelcoProps.RemoveRoomObject(parentlocationid, rmlocationid);
            foreach (var item in _VirtualReferences)
            {
                ret = ret || item.RemoveRoomObject(parentlocationid, rmlocationid);
                if (ret)
                {
                    break;
                }
            }
            return ret;
        }
        /// <summary>Timp128TDDeviceProps下のオブジェクトのIDノードを設定する</summary>
        /// <param name="nodes">先頭から設定するIDノードの配列</param>
        /// <param name="addNode">配下のオブジェクトにnodesを設定したのち、自分のIDノードをセットするかどうか</param>
        /// <param name="addParentNode">配下のオブジェクトの下にさらに親のTimp128TDDeviceProps以下で設定する場合はtrue</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            // Without addNode, the children receive the given nodes exactly as passed in.
            CIDNode[] workids = nodes;
            if (addNode)
            {
                // Only the last node of this object's own ID is added to the given path, not its
                // whole ID.
                workids = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }
            // Example: a 2-node nodes array gives a 3-node workids array ending with this object's
            // last ID node. The base class and every child receive that same 3-node path.
            base.SetRoomLocationNodes(workids, false);
            foreach (CMicrophone node in _Microphones)
            {
                // Slots that hold null are skipped here, so this pass does not fail on an emptied
                // slot.
                if (node != null)
                {
                    // Each microphone is told to add its own node, with addParentNode true, so its
                    // room path ends one node deeper than workids.
                    node.SetRoomLocationNodes(workids, true, true);
                }
            }
            foreach (COutput node in _Outputs)
            {
                if (node != null)
                {
                    node.SetRoomLocationNodes(workids, true, true);
                }
            }
            // TelcoProps is passed addParentNode false, while the array children are passed true.
            TelcoProps.SetRoomLocationNodes(workids, true, false);
            foreach (CVirtualReference node in _VirtualReferences)
            {
                if (node != null)
                {
                    node.SetRoomLocationNodes(workids, true, true);
                }
            }
        }
        /// <summary>Timp128TDDeviceProps下のスタック中のオブジェクトのIDノードを設定する</summary>
        /// <param name="nodes">スタック下のオブジェクトへ設定するIDノードへ先頭から設定するIDノードの配列</param>
        /// <param name="addNode">配下のオブジェクトにnodesを設定したのち、自分のIDノードをセットするかどうか</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            // This object adds no node of its own here and does not call the base class. Every
            // child receives nodes and addNode exactly as they were given.
            foreach (CMicrophone node in _Microphones)
            {
                if (node != null)
                {
                    node.SetStackLocationNodes(nodes, addNode);
                }
            }
            foreach (COutput node in _Outputs)
            {
                if (node != null)
                {
                    node.SetStackLocationNodes(nodes, addNode);
                }
            }
            // TelcoProps receives the same arguments as the array children, between the outputs
            // and the virtual references.
            TelcoProps.SetStackLocationNodes(nodes, addNode);
            foreach (CVirtualReference node in _VirtualReferences)
            {
                if (node != null)
                {
                    node.SetStackLocationNodes(nodes, addNode);
                }
            }
        }
        /// <summary>Timp128TDDeviceProps下のスタック中のオブジェクトを取得する</summary>
        /// <param name="locationid">Timp128TDDeviceProps下のオブジェクトのロケーションID</param>
        /// <returns> 見つかったオブジェクト  見つからなければnull</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject res = null;
            if (res == null)
                foreach (var item in _Microphones)
                {
                    // The first child that returns a non-null object ends the search, so with
                    // duplicate stack IDs the earlier slot wins.
                    res = item.GetStackObject(locationid);
                    if (res != null)
                    {
                        break;
                    }
                }
            if (res == null)
                foreach (var item in _Outputs)
                {
                    res = item.GetStackObject(locationid);
                    if (res != null)
                    {
                        break;
                    }
                }
            // As in GetRoomObject, TelcoProps sits between the outputs and the virtual references
            // in the search order.
            if (res == null)
                res = TelcoProps.GetStackObject(locationid);
            if (res == null)
                foreach (var item in _VirtualReferences)
                {
                    res = item.GetStackObject(locationid);
                    if (res != null)
                    {
                        break;
                    }
                }
            return res;
        }
        /// <summary>Timp128TDDeviceProps下の値プロパティを設定する</summary>
        /// <param name="stacklocationid">Timp128TDDeviceProps下のオブジェクトのロケーションID</param>
        /// <param name="obj">設定する値</param>
        /// <returns> このオブジェクトに値を設定してtrue  値を設定できなかったときにfalseを返す</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool ret = false;
            if (stacklocationid == null)
                return false;
            return ret;
        }
        /// <summary>指定したロケーションIDのオブジェクトを削除する</summary>
        /// <param name="locationid">オブジェクトのロケーションID</param>
        /// <param name="exactMatch">完全一致するオブジェクトだけを削除する場合はtrue</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null location removes nothing, not even from the base-class part.
            if (locationid == null)
                return;
            //CBaseObjectの削除
            base.RemoveObjectAndChildren(locationid, exactMatch);
            /*
            オブジェクト直下にあるオブジェクトIDの削除
            */
            bool removed = false;
            // Writing Microphones[i] below changes the live array returned by the getter; it does
            // not go through the setter.
            for (int i = 0; i < Microphones.Length; i++)
            {
                // An exact match removes the microphone itself, whether or not exactMatch is set.
                if (Microphones[i].LocationID.Equals(locationid))
                {
                    Microphones[i] = null;
                    removed = true;
                }
                else
                {
                    // Example: a target equal to this object's own 2-node path matches the first 2
                    // nodes of every 3-node microphone path. Without exactMatch, all twelve
                    // microphones are then replaced by fresh instances.
                    bool find = true;
                    // The comparison covers every node of the shorter ID; for a 3-node child and a
                    // 3-node target, all 3 nodes decide whether it counts as a match.
                    int loclen = Math.Min(Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                    for (int j = 0; j < loclen; j++)
                    {
                        if (!Microphones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            find = false;
                            break;
                        }
                    }
                    // A prefix match removes the whole microphone unless exactMatch is set;
                    // otherwise the removal request is passed down so the microphone can delete
                    // its own children.
                    if (find && !exactMatch)
                    {
                        Microphones[i] = null;
                        removed = true;
                    }
                    else
                    {
                        // With exactMatch set, a prefix match does not remove the microphone. The
                        // request goes down so the microphone can look for an exact match among
                        // its own children.
                        Microphones[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            // Replacement slots are only constructed and given an ObjectIndex. They are not passed
            // through SetDefaultValues, and no new location path is set for them here.
            if (removed)
            {
                // Each freed slot gets a fresh default microphone with the slot's index, so the
                // array keeps its twelve slots and the others keep their places.
                for (int i = 0; i < _Microphones.Length; i++)
                    if (_Microphones[i] == null) _Microphones[i] = new CMicrophone { ObjectIndex = (uint)i };
                // The notification is raised only when at least one microphone was replaced, and
                // it fires once however many slots were refilled.
                OnPropertyChanged(nameof(Microphones));
            }
            // The flag is reset so that the outputs raise their notification only for their own
            // removals.
            removed = false;
            // The outputs go through the same exact-match, prefix-match and pass-down steps as the
            // microphones.
            for (int i = 0; i < Outputs.Length; i++)
            {
                if (Outputs[i].LocationID.Equals(locationid))
                {
                    Outputs[i] = null;
                    removed = true;
                }
                else
                {
                    bool find = true;
                    int loclen = Math.Min(Outputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                    for (int j = 0; j < loclen; j++)
                    {
                        if (!Outputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            find = false;
                            break;
                        }
                    }
                    if (find && !exactMatch)
                    {
                        Outputs[i] = null;
                        removed = true;
                    }
                    else
                    {
                        Outputs[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            if (removed)
            {
                // Refilled the same way; the array keeps its eight outputs.
                for (int i = 0; i < _Outputs.Length; i++)
                    if (_Outputs[i] == null) _Outputs[i] = new COutput { ObjectIndex = (uint)i };
                OnPropertyChanged(nameof(Outputs));
            }
            // Only an exact path match replaces TelcoProps. There is no prefix test for it, so a
            // shorter target that covers TelcoProps is passed down instead.
            if (TelcoProps.LocationID.Equals(locationid))
            {
                // TelcoProps is a single object rather than an array slot, so instead of being set
                // to null it is replaced by a new default instance.
                TelcoProps = new CTelcoProps();
            }
            else
            {
                // Passed down so that TelcoProps can remove matching objects among its own
                // children.
                TelcoProps.RemoveObjectAndChildren(locationid, exactMatch);
            }
            removed = false;
            // The virtual references go through the same steps as the microphones, with their own
            // flag and notification.
            for (int i = 0; i < VirtualReferences.Length; i++)
            {
                if (VirtualReferences[i].LocationID.Equals(locationid))
                {
                    VirtualReferences[i] = null;
                    removed = true;
                }
                else
                {
                    bool find = true;
                    int loclen = Math.Min(VirtualReferences[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                    for (int j = 0; j < loclen; j++)
                    {
                        if (!VirtualReferences[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            find = false;
                            break;
                        }
                    }
                    if (find && !exactMatch)
                    {
                        VirtualReferences[i] = null;
                        removed = true;
                    }
                    else
                    {
                        VirtualReferences[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }
            }
            if (removed)
            {
                // Refilled the same way; the array keeps its 28 virtual references.
                for (int i = 0; i < _VirtualReferences.Length; i++)
                    if (_VirtualReferences[i] == null) _VirtualReferences[i] = new CVirtualReference { ObjectIndex = (uint)i };
                OnPropertyChanged(nameof(VirtualReferences));
            }
        }
        /// <summary>プロパティを名前で設定する</summary>
        /// <param name="name">プロパティ名</param>
        /// <param name="obj">設定する値</param>
        /// <returns> 設定できたときにtrue  設定できなかったときにfalseを返す</returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            // ret stays true for the four names handled here. Only names passed on to the base
            // class can yield false.
            bool ret = true;
            switch (name)
            {
                case "Microphones":
                    // A wrong type makes the cast throw InvalidCastException. A null passes the
                    // cast and is then ignored by the array setters, whereas the TelcoProps setter
                    // stores it.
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
        /// <summary>プロパティを名前で取得する</summary>
        /// <param name="name">プロパティ名</param>
        /// <returns> 値</returns>
        public override object GetObjectProperty(string name)
        {            
            // The arrays returned here are the live arrays, as with the property getters.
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
                    // Any other name is resolved by the base class.
                    return base.GetObjectProperty(name);
            }
        }
        /// <summary>Xmlへ書き出す</summary>
        /// <param name="rootNode">値を書き出したXmlNode</param>
        /// <param name="name">要素名として書き出す名前</param>
        /// <param name="index">配列インスタンスの書き出し順</param>
        /// <returns>正しく書き出しが出来たときにtrue  失敗したときにfalseを返す</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null root returns false before any element is created.
            if (rootNode == null)
                return false;
            bool ret;
            try
            {
                // Without a name the element is called Timp128TDDeviceProps; with one it is name
                // plus "_Timp128TDDeviceProps", for example "Dev_Timp128TDDeviceProps".
                XElement thisNode = new XElement(String.IsNullOrEmpty(name) ? "Timp128TDDeviceProps" : name + "_Timp128TDDeviceProps", 
                new XAttribute("XmlArrayIndex", index));
                // The base class writes its data into thisNode before the children, so when
                // reading back, the CP2DeviceProps element is found among this element's children.
                ret = base.ToXml(ref thisNode);
                if (!ret)
                {
                    return ret;
                }
                // Attributes and elements that were unrecognised when read are written back, so
                // data from a newer format survives a load and save.
                foreach (var item in _UnknownAttributes)
                {
                    // SetAttributeValue replaces an existing attribute of the same name rather
                    // than adding a second one.
                    thisNode.SetAttributeValue(item.Name, item.Value);
                }
                // A null slot is left out of the XML. When that XML is read back, FromXml leaves
                // the matching slot's object unchanged.
                if (Microphones[0] != null)
                {
                    // The index written here becomes the XmlArrayIndex attribute that FromXml uses
                    // to choose the slot.
                    ret = Microphones[0].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Microphones),0);
                    if (!ret)
                    {
                        // An early return leaves thisNode unattached, so a partial element never
                        // reaches rootNode.
                        return ret;
                    }
                }
                if (Microphones[1] != null)
                {
                    ret = Microphones[1].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Microphones),1);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Microphones[2] != null)
                {
                    ret = Microphones[2].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Microphones),2);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Microphones[3] != null)
                {
                    ret = Microphones[3].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Microphones),3);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Microphones[4] != null)
                {
                    ret = Microphones[4].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Microphones),4);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Microphones[5] != null)
                {
                    ret = Microphones[5].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Microphones),5);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Microphones[6] != null)
                {
                    ret = Microphones[6].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Microphones),6);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Microphones[7] != null)
                {
                    ret = Microphones[7].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Microphones),7);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Microphones[8] != null)
                {
                    ret = Microphones[8].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Microphones),8);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Microphones[9] != null)
                {
                    ret = Microphones[9].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Microphones),9);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Microphones[10] != null)
                {
                    ret = Microphones[10].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Microphones),10);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Microphones[11] != null)
                {
                    ret = Microphones[11].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Microphones),11);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                // The name passed is the property name. FromXml accepts both that bare name and
                // the name with a type suffix, for example "Outputs" or "Outputs_Output".
                if (Outputs[0] != null)
                {
                    ret = Outputs[0].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Outputs),0);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Outputs[1] != null)
                {
                    ret = Outputs[1].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Outputs),1);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Outputs[2] != null)
                {
                    ret = Outputs[2].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Outputs),2);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Outputs[3] != null)
                {
                    ret = Outputs[3].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Outputs),3);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Outputs[4] != null)
                {
                    ret = Outputs[4].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Outputs),4);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Outputs[5] != null)
                {
                    ret = Outputs[5].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Outputs),5);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Outputs[6] != null)
                {
                    ret = Outputs[6].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Outputs),6);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (Outputs[7] != null)
                {
                    ret = Outputs[7].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.Outputs),7);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                // TelcoProps is written with index 0, and FromXml does not read an index for it.
                if (TelcoProps != null)
                {
                    ret = TelcoProps.ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.TelcoProps),0);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                // The virtual references are written last, tagged 0 to 27, in the same order
                // FromXml expects when it uses XmlArrayIndex.
                if (VirtualReferences[0] != null)
                {
                    ret = VirtualReferences[0].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),0);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[1] != null)
                {
                    ret = VirtualReferences[1].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),1);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[2] != null)
                {
                    ret = VirtualReferences[2].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),2);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[3] != null)
                {
                    ret = VirtualReferences[3].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),3);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[4] != null)
                {
                    ret = VirtualReferences[4].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),4);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[5] != null)
                {
                    ret = VirtualReferences[5].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),5);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[6] != null)
                {
                    ret = VirtualReferences[6].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),6);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[7] != null)
                {
                    ret = VirtualReferences[7].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),7);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[8] != null)
                {
                    ret = VirtualReferences[8].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),8);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[9] != null)
                {
                    ret = VirtualReferences[9].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),9);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[10] != null)
                {
                    ret = VirtualReferences[10].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),10);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[11] != null)
                {
                    ret = VirtualReferences[11].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),11);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[12] != null)
                {
                    ret = VirtualReferences[12].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),12);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[13] != null)
                {
                    ret = VirtualReferences[13].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),13);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[14] != null)
                {
                    ret = VirtualReferences[14].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),14);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[15] != null)
                {
                    ret = VirtualReferences[15].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),15);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[16] != null)
                {
                    ret = VirtualReferences[16].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),16);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[17] != null)
                {
                    ret = VirtualReferences[17].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),17);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[18] != null)
                {
                    ret = VirtualReferences[18].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),18);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[19] != null)
                {
                    ret = VirtualReferences[19].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),19);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[20] != null)
                {
                    ret = VirtualReferences[20].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),20);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[21] != null)
                {
                    ret = VirtualReferences[21].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),21);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[22] != null)
                {
                    ret = VirtualReferences[22].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),22);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[23] != null)
                {
                    ret = VirtualReferences[23].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),23);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[24] != null)
                {
                    ret = VirtualReferences[24].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),24);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[25] != null)
                {
                    ret = VirtualReferences[25].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),25);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[26] != null)
                {
                    ret = VirtualReferences[26].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),26);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                if (VirtualReferences[27] != null)
                {
                    ret = VirtualReferences[27].ToXml(ref thisNode, nameof(WeldeNor.CTimp128TDDeviceProps.VirtualReferences),27);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                // Kept elements are added after all known children, so they appear at the end of
                // this object's element.
                foreach(var node in _UnknownNodes)
                {
                    thisNode.Add(node);
                }

                // The element is attached to rootNode only after every child has been written; if
                // any step fails, rootNode is left unchanged.
                rootNode.Add(thisNode);
            }
            catch (System.ArgumentException)
            {
                // Only ArgumentException is turned into false here. Exceptions of other types pass
                // out to the caller.
                ret = false;
            }
            return ret;
        }
        /// <summary>Xmlから読み込む</summary>
        /// <param name="rootNode">値を設定するもとになるXmlNode</param>
        /// <param name="name">要素名で使われている名前 名前で探すときは""</param>
        /// <param name="isCopy">コピーする場合はtrue</param>
        /// <param name="sendNotifications">コンバートで使用する場合はfalse</param>
        /// <returns> 正しく読み込みが出来たときにtrue  失敗したときにfalseを返す</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property-type mapping is prepared before anything is read.
            Constants.InitPropertyTypeMapping();
            // A null root returns false. Because the mapping setup above has already run, it
            // happens even in this case.
            if (rootNode == null)
                return false;
            bool ret = true;
            // rootNode is read as this object's own element: its attributes and child elements are
            // examined directly, matching the element that ToXml adds under its parent.
            uint i = 0;
            // The unknown lists are cleared first so that a repeated load does not build up
            // leftovers from a previous document.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // The attributes are read before any child element, so the kept-attribute list is
            // rebuilt first.
            foreach (var prm in rootNode.Attributes())
            {
                switch (prm.Name.LocalName)
                {
                    case "XmlArrayIndex":
                        if (!String.IsNullOrEmpty(prm.Value) && !String.IsNullOrWhiteSpace(prm.Value))
                        {
                            // Parsing uses en-US so that the number format does not depend on the
                            // machine's culture; an empty or whitespace value leaves the index at
                            // 0.
                            i = Convert.ToUInt32(prm.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    default:
                        // Any other attribute is kept, and ToXml sets it again on this object's
                        // element.
                        _UnknownAttributes.Add(prm);
                        break;
                }
            }
            // Child elements are handled in document order. Each recognised element is read into
            // an existing child object rather than a new one.
            foreach (XElement element in rootNode.Elements())
            {
                switch (element.Name.LocalName)
                {
                    // Both the bare and the suffixed element names are accepted for the base-class
                    // part.
                    case "CP2DeviceProps":
                    case "CP2DeviceProps_CP2DeviceProps":
                        // A failure in any child stops the load at once, so children that come
                        // later in the document keep their previous values.
                        ret = base.FromXml(element, "", isCopy, sendNotifications);
                        if (!ret)
                            return ret;
                        break;
                    case "Microphones":
                    case "Microphones_Microphone":
                        // The array slot comes from the element's XmlArrayIndex attribute, not
                        // from its order in the XML; an index of 12 or more indexes past the fixed
                        // twelve microphones, and a missing attribute makes FirstOrDefault return
                        // null before Value is read.
                        i = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                        // The microphone's existing instance is filled in place. Microphones that
                        // have no element in the XML keep their current values.
                        ret = Microphones[i].FromXml(element, "", isCopy, sendNotifications);
                        if (!ret)
                            return ret;
                        break;
                    case "Outputs":
                    case "Outputs_Output":
                        // Same rule as the microphones: the XmlArrayIndex attribute picks the
                        // slot, and the outputs array holds only eight entries, indices 0 to 7.
                        i = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                        ret = Outputs[i].FromXml(element, "", isCopy, sendNotifications);
                        if (!ret)
                            return ret;
                        break;
                    case "TelcoProps":
                    case "TelcoProps_TelcoProps":
                        // TelcoProps takes no index, since there is only one. If several
                        // TelcoProps elements are present, each is read in turn into the same
                        // object.
                        ret = TelcoProps.FromXml(element, "", isCopy, sendNotifications);
                        if (!ret)
                            return ret;
                        break;
                    case "VirtualReferences":
                    case "VirtualReferences_VirtualReference":
                        // Same rule as the microphones: the XmlArrayIndex attribute picks the slot
                        // among the 28 virtual references, indices 0 to 27.
                        i = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                        ret = VirtualReferences[i].FromXml(element, "", isCopy, sendNotifications);
                        if (!ret)
                            return ret;
                        break;
                    default:
                        // Element names not listed here are kept so that ToXml can write them
                        // back.
                        _UnknownNodes.Add(element);
                        break;
                }
            }
            // When notifications were turned off for a conversion, they are turned back on and a
            // single change event is raised for the whole object.
            if(!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CTimp128TDDeviceProps");
            }

            // Returns true when every recognised element was read, including when no recognised
            // element was present at all.
            return ret;
        }
        /// <summary>XmlNode以外のObjectのみが保持している情報を消去する</summary>
        public override void ClearExtraNodes()
        {
            // This object's kept XML data is cleared first, and then each child's, so a following
            // ToXml writes only recognised data. The base class is not called here.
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
        /// <summary>所属するマイクロフォン設定の値の等価比較</summary>
        /// <param name="other">比較先</param>
        /// <returns> 値の等しいときにtrue  値が等しくないときにfalseを返す</returns>
        public bool MicrophonesEquals(CMicrophone[] other)
        {
            // ret starts true, so two arrays with matching lengths and all elements equal return
            // true.
            bool ret = true;
            if (other == null)
                return false;
            // Arrays of different lengths are never equal; comparison follows index order and
            // stops at the first mismatch.
            if (Microphones.Length != other.Length)
                return false;
            for (int i = 0; i < other.Length; i++)
            {
                // Example: arrays that differ only at index 5 return false after indices 0 to 5
                // have been compared, and indices 6 to 11 are not examined.
                ret = Microphones[i].Equals(other[i]);
                if (!ret)
                {
                    break;
                }
            }

            return ret;
        }
        /// <summary>所属する出力設定の値の等価比較</summary>
        /// <param name="other">比較先</param>
        /// <returns> 値の等しいときにtrue  値が等しくないときにfalseを返す</returns>
        public bool OutputsEquals(COutput[] other)
        {
            bool ret = true;
            if (other == null)
                return false;
            // A length mismatch returns false before any element is compared, for example when the
            // other array has 7 outputs instead of 8.
            if (Outputs.Length != other.Length)
                return false;
            for (int i = 0; i < other.Length; i++)
            {
                ret = Outputs[i].Equals(other[i]);
                if (!ret)
                {
                    break;
                }
            }

            return ret;
        }
        /// <summary>Telco設定の値の等価比較</summary>
        /// <param name="other">比較先</param>
        /// <returns> 値の等しいときにtrue  値が等しくないときにfalseを返す</returns>
        public bool TelcoPropsEquals(CTelcoProps other)
        {
            bool ret;
            // This throws if TelcoProps has been set to null.
            ret = TelcoProps.Equals(other);

            return ret;
        }
        /// <summary>所属するVirtual出力設定の値の等価比較</summary>
        /// <param name="other">比較先</param>
        /// <returns> 値の等しいときにtrue  値が等しくないときにfalseを返す</returns>
        public bool VirtualReferencesEquals(CVirtualReference[] other)
        {
            bool ret = true;
            if (other == null)
                return false;
            if (VirtualReferences.Length != other.Length)
                return false;
            for (int i = 0; i < other.Length; i++)
            {
                // Compared in index order 0 to 27, stopping at the first virtual reference that
                // differs.
                ret = VirtualReferences[i].Equals(other[i]);
                if (!ret)
                {
                    break;
                }
            }

            return ret;
        }
        /// <summary>指定したロケーションIDのオブジェクトを取得する</summary>
        /// <param name="locationid">取得するオブジェクトのロケーションID</param>
        /// <returns> 見つかったオブジェクト  見つからない場合はnull</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            // The base class is searched before any child, so an object it owns takes priority
            // over one with the same ID below this object.
            obj = base.GetObjectFromChild(locationid);
            if (obj != null)
                return obj;

            if (obj == null)
                for (int i = 0; i < _Microphones.Length; i++)
                {
                    // Each microphone is asked through its GetObject, which checks its own path
                    // and descends further. The first non-null answer ends this group.
                    obj = Microphones[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            if (obj == null)
                for (int i = 0; i < _Outputs.Length; i++)
                {
                    obj = Outputs[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            if (obj == null)
            {
                // TelcoProps is searched only after every microphone and output has returned null.
                obj = TelcoProps.GetObject(locationid);
            }
            if (obj == null)
                for (int i = 0; i < _VirtualReferences.Length; i++)
                {
                    // The virtual references are searched last. If all return null, the method
                    // returns null.
                    obj = VirtualReferences[i].GetObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            return obj;
        }
        /// <summary>指定したロケーションIDのオブジェクトを取得する</summary>
        /// <param name="roomlocationid">取得するオブジェクトのロケーションID</param>
        /// <returns> 見つかったオブジェクト  見つからない場合はnull</returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;
            // Returns object rather than CBaseObject. The base class is searched first, then the
            // children in the fixed order through GetRoomObject.
            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null)
                return obj;

            if (obj == null)
                for (int i = 0; i < _Microphones.Length; i++)
                {
                    // The first microphone that resolves the room ID ends the search, so later
                    // groups are not asked.
                    obj = Microphones[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            if (obj == null)
                for (int i = 0; i < _Outputs.Length; i++)
                {
                    obj = Outputs[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            if (obj == null)
            {
                obj = TelcoProps.GetRoomObject(roomlocationid);
            }
            if (obj == null)
                for (int i = 0; i < _VirtualReferences.Length; i++)
                {
                    obj = VirtualReferences[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            return obj;
        }
        /// <summary>
        /// this() first builds all 48 children and applies the defaults. Calling base.SetValues
        /// directly skips this class's SetValues override, which would also copy children.
        /// </summary>
        public CTimp128TDDeviceProps(CCP2DeviceProps ccp2DeviceProps)
            : this()
        {
            // Only the base-class part is copied from the given object; all the children keep
            // their defaults.
            base.SetValues(ccp2DeviceProps);
        }
    }
}
