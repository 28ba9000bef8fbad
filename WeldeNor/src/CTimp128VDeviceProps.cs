/*
 * Holds the settings tree of one device model. On top of the state kept by CCP2DeviceProps it
 * holds a fixed set of 12 microphone, 8 output and 28 virtual reference child objects, and it
 * forwards a group of VoIP properties. Children are created in the constructor and the three array
 * lengths never change. Lookups and value reads or writes find their target by a CLocationID path:
 * this object's own path is checked first, and the rest is delegated to the children, microphones
 * first, then outputs, then virtual references. XML reading and writing mirror each other, and
 * elements or attributes that are not recognised are kept and written back out.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using WeldeNor.Interfaces;
using System;

namespace WeldeNor
{
    /// <summary>
    /// Implements IHaveVoipProps by forwarding the Voip* properties at the end of the class to the
    /// VoipProps object. Change notification goes through the OnPropertyChanged calls made by the
    /// array setters, by removal and by XML loading.
    /// </summary>
    public class CTimp128VDeviceProps: CCP2DeviceProps, INotifyPropertyChanged, IHaveVoipProps
    {
        #region Private variables
        /// <summary>
        /// Fixed at 12 slots. The member-by-member code below assumes slots 0 to 11, and a slot's
        /// position is also the ObjectIndex given to the microphone in it.
        /// </summary>
        private CMicrophone[] _Microphones = new CMicrophone[12];        
        /// <summary>
        /// Fixed at 8 slots, indexed 0 to 7. Each slot's position doubles as the ObjectIndex of the
        /// output in it.
        /// </summary>
        private COutput[] _Outputs = new COutput[8];        
        /// <summary>
        /// Fixed at 28 slots, indexed 0 to 27. Each slot's position doubles as the ObjectIndex of
        /// the virtual reference in it.
        /// </summary>
        private CVirtualReference[] _VirtualReferences = new CVirtualReference[28];        
        #endregion
        
        #region Constructors
        /// <summary>
        /// Every slot is filled before SetDefaultValues runs, so the default pass finds no empty
        /// slot here and only resets values and stamps each child's ObjectIndex. ExtInitializer
        /// runs last, once the defaults are in place.
        /// </summary>
        public CTimp128VDeviceProps()
        {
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
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// The copy constructor calls this() first to build a full set of default children.
        /// SetValues then copies the source's base state and each child's values into those new
        /// children, so the copy has its own child objects rather than the source's. ExtInitializer
        /// runs a second time after the copy.
        /// </summary>
        public CTimp128VDeviceProps(CTimp128VDeviceProps timp128vdeviceprops)
            : this()
        {
            SetValues(timp128vdeviceprops);
            ExtInitializer();
        }

        public CTimp128VDeviceProps(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name, 0);
        }

        /// <summary>
        /// Only the base part is copied from ccp2DeviceProps. base.SetValues is called directly
        /// because this class's SetValues override returns at once for anything that is not a
        /// CTimp128VDeviceProps. All children keep the defaults set by this().
        /// </summary>
        public CTimp128VDeviceProps(CCP2DeviceProps ccp2DeviceProps): this()
        {
            base.SetValues(ccp2DeviceProps);
        }

        #endregion

        #region Public properties
        /// <summary>
        /// This type tag is also the Type value that SetLocationNodes stamps into the ID node it
        /// adds for this object.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.Timp128VDeviceProps; } }
        public CMicrophone[] Microphones 
        {
            // Returns the live array, so writing an element through it changes this object
            // directly and raises no PropertyChanged.
            get { return _Microphones;}
            set
            {
                // A null value is ignored silently and raises no notification.
                if (value == null) return;
                // The new array keeps the existing length instead of adopting value, so the slot
                // count stays at 12 whatever the caller passes.
                _Microphones = new CMicrophone[_Microphones.Length];
                // CopyTo copies the references, not the microphones, so the caller's objects
                // become this object's children. A value shorter than 12 leaves the trailing slots
                // null. A longer one makes CopyTo throw an ArgumentException, and by then
                // _Microphones already holds the new array.
                value.CopyTo(_Microphones, 0);
                OnPropertyChanged("Microphones");
            }
        }
        public COutput[] Outputs 
        {
            // Returns the live array; element writes through it bypass the setter and its
            // notification.
            get { return _Outputs;}
            set
            {
                // Same rules as Microphones with 8 slots: null is ignored, references are copied
                // into a fresh 8-slot array, fewer items leave null tails, and more than 8 make
                // CopyTo throw.
                if (value == null) return;
                _Outputs = new COutput[_Outputs.Length];
                value.CopyTo(_Outputs, 0);
                OnPropertyChanged("Outputs");
            }
        }
        public CVirtualReference[] VirtualReferences 
        {
            // Returns the live array; element writes through it bypass the setter and its
            // notification.
            get { return _VirtualReferences;}
            set
            {
                // Same rules with 28 slots: null is ignored, references are copied into a fresh
                // 28-slot array, and more than 28 items make CopyTo throw.
                if (value == null) return;
                _VirtualReferences = new CVirtualReference[_VirtualReferences.Length];
                value.CopyTo(_VirtualReferences, 0);
                OnPropertyChanged("VirtualReferences");
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Resets the base part first, then every child in the order microphones, outputs, virtual
        /// references. For each slot, an empty slot gets a new child, the child resets its own
        /// values, and only then is ObjectIndex set, so the child's reset cannot overwrite the
        /// index. Afterwards _Microphones[k].ObjectIndex equals k for k from 0 to 11, and outputs
        /// (0 to 7) and virtual references (0 to 27) follow the same rule.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // An empty slot is refilled here before its reset, for example one left null by
            // passing a shorter array to the Microphones setter.
            if(_Microphones[0] == null)
            {
                _Microphones[0] = new CMicrophone();
            }
            _Microphones[0].SetDefaultValues();
            _Microphones[0].ObjectIndex = 0;
            if(_Microphones[1] == null)
            {
                _Microphones[1] = new CMicrophone();
            }
            _Microphones[1].SetDefaultValues();
            _Microphones[1].ObjectIndex = 1;
            if(_Microphones[2] == null)
            {
                _Microphones[2] = new CMicrophone();
            }
            _Microphones[2].SetDefaultValues();
            _Microphones[2].ObjectIndex = 2;
            if(_Microphones[3] == null)
            {
                _Microphones[3] = new CMicrophone();
            }
            _Microphones[3].SetDefaultValues();
            _Microphones[3].ObjectIndex = 3;
            if(_Microphones[4] == null)
            {
                _Microphones[4] = new CMicrophone();
            }
            _Microphones[4].SetDefaultValues();
            _Microphones[4].ObjectIndex = 4;
            if(_Microphones[5] == null)
            {
                _Microphones[5] = new CMicrophone();
            }
            _Microphones[5].SetDefaultValues();
            _Microphones[5].ObjectIndex = 5;
            if(_Microphones[6] == null)
            {
                _Microphones[6] = new CMicrophone();
            }
            _Microphones[6].SetDefaultValues();
            _Microphones[6].ObjectIndex = 6;
            if(_Microphones[7] == null)
            {
                _Microphones[7] = new CMicrophone();
            }
            _Microphones[7].SetDefaultValues();
            _Microphones[7].ObjectIndex = 7;
            if(_Microphones[8] == null)
            {
                _Microphones[8] = new CMicrophone();
            }
            _Microphones[8].SetDefaultValues();
            _Microphones[8].ObjectIndex = 8;
            if(_Microphones[9] == null)
            {
                _Microphones[9] = new CMicrophone();
            }
            _Microphones[9].SetDefaultValues();
            _Microphones[9].ObjectIndex = 9;
            if(_Microphones[10] == null)
            {
                _Microphones[10] = new CMicrophone();
            }
            _Microphones[10].SetDefaultValues();
            _Microphones[10].ObjectIndex = 10;
            if(_Microphones[11] == null)
            {
                _Microphones[11] = new CMicrophone();
            }
            _Microphones[11].SetDefaultValues();
            _Microphones[11].ObjectIndex = 11;
            // Output slots follow the same refill, reset, then index steps, with indexes 0 to 7.
            if(_Outputs[0] == null)
            {
                _Outputs[0] = new COutput();
            }
            _Outputs[0].SetDefaultValues();
            _Outputs[0].ObjectIndex = 0;
            if(_Outputs[1] == null)
            {
                _Outputs[1] = new COutput();
            }
            _Outputs[1].SetDefaultValues();
            _Outputs[1].ObjectIndex = 1;
            if(_Outputs[2] == null)
            {
                _Outputs[2] = new COutput();
            }
            _Outputs[2].SetDefaultValues();
            _Outputs[2].ObjectIndex = 2;
            if(_Outputs[3] == null)
            {
                _Outputs[3] = new COutput();
            }
            _Outputs[3].SetDefaultValues();
            _Outputs[3].ObjectIndex = 3;
            if(_Outputs[4] == null)
            {
                _Outputs[4] = new COutput();
            }
            _Outputs[4].SetDefaultValues();
            _Outputs[4].ObjectIndex = 4;
            if(_Outputs[5] == null)
            {
                _Outputs[5] = new COutput();
            }
            _Outputs[5].SetDefaultValues();
            _Outputs[5].ObjectIndex = 5;
            if(_Outputs[6] == null)
            {
                _Outputs[6] = new COutput();
            }
            _Outputs[6].SetDefaultValues();
            _Outputs[6].ObjectIndex = 6;
            if(_Outputs[7] == null)
            {
                _Outputs[7] = new COutput();
            }
            _Outputs[7].SetDefaultValues();
            _Outputs[7].ObjectIndex = 7;
            // Virtual reference slots follow the same steps, with indexes 0 to 27.
            if(_VirtualReferences[0] == null)
            {
                _VirtualReferences[0] = new CVirtualReference();
            }
            _VirtualReferences[0].SetDefaultValues();
            _VirtualReferences[0].ObjectIndex = 0;
            if(_VirtualReferences[1] == null)
            {
                _VirtualReferences[1] = new CVirtualReference();
            }
            _VirtualReferences[1].SetDefaultValues();
            _VirtualReferences[1].ObjectIndex = 1;
            if(_VirtualReferences[2] == null)
            {
                _VirtualReferences[2] = new CVirtualReference();
            }
            _VirtualReferences[2].SetDefaultValues();
            _VirtualReferences[2].ObjectIndex = 2;
            if(_VirtualReferences[3] == null)
            {
                _VirtualReferences[3] = new CVirtualReference();
            }
            _VirtualReferences[3].SetDefaultValues();
            _VirtualReferences[3].ObjectIndex = 3;
            if(_VirtualReferences[4] == null)
            {
                _VirtualReferences[4] = new CVirtualReference();
            }
            _VirtualReferences[4].SetDefaultValues();
            _VirtualReferences[4].ObjectIndex = 4;
            if(_VirtualReferences[5] == null)
            {
                _VirtualReferences[5] = new CVirtualReference();
            }
            _VirtualReferences[5].SetDefaultValues();
            _VirtualReferences[5].ObjectIndex = 5;
            if(_VirtualReferences[6] == null)
            {
                _VirtualReferences[6] = new CVirtualReference();
            }
            _VirtualReferences[6].SetDefaultValues();
            _VirtualReferences[6].ObjectIndex = 6;
            if(_VirtualReferences[7] == null)
            {
                _VirtualReferences[7] = new CVirtualReference();
            }
            _VirtualReferences[7].SetDefaultValues();
            _VirtualReferences[7].ObjectIndex = 7;
            if(_VirtualReferences[8] == null)
            {
                _VirtualReferences[8] = new CVirtualReference();
            }
            _VirtualReferences[8].SetDefaultValues();
            _VirtualReferences[8].ObjectIndex = 8;
            if(_VirtualReferences[9] == null)
            {
                _VirtualReferences[9] = new CVirtualReference();
            }
            _VirtualReferences[9].SetDefaultValues();
            _VirtualReferences[9].ObjectIndex = 9;
            if(_VirtualReferences[10] == null)
            {
                _VirtualReferences[10] = new CVirtualReference();
            }
            _VirtualReferences[10].SetDefaultValues();
            _VirtualReferences[10].ObjectIndex = 10;
            if(_VirtualReferences[11] == null)
            {
                _VirtualReferences[11] = new CVirtualReference();
            }
            _VirtualReferences[11].SetDefaultValues();
            _VirtualReferences[11].ObjectIndex = 11;
            if(_VirtualReferences[12] == null)
            {
                _VirtualReferences[12] = new CVirtualReference();
            }
            _VirtualReferences[12].SetDefaultValues();
            _VirtualReferences[12].ObjectIndex = 12;
            if(_VirtualReferences[13] == null)
            {
                _VirtualReferences[13] = new CVirtualReference();
            }
            _VirtualReferences[13].SetDefaultValues();
            _VirtualReferences[13].ObjectIndex = 13;
            if(_VirtualReferences[14] == null)
            {
                _VirtualReferences[14] = new CVirtualReference();
            }
            _VirtualReferences[14].SetDefaultValues();
            _VirtualReferences[14].ObjectIndex = 14;
            if(_VirtualReferences[15] == null)
            {
                _VirtualReferences[15] = new CVirtualReference();
            }
            _VirtualReferences[15].SetDefaultValues();
            _VirtualReferences[15].ObjectIndex = 15;
            if(_VirtualReferences[16] == null)
            {
                _VirtualReferences[16] = new CVirtualReference();
            }
            _VirtualReferences[16].SetDefaultValues();
            _VirtualReferences[16].ObjectIndex = 16;
            if(_VirtualReferences[17] == null)
            {
                _VirtualReferences[17] = new CVirtualReference();
            }
            _VirtualReferences[17].SetDefaultValues();
            _VirtualReferences[17].ObjectIndex = 17;
            if(_VirtualReferences[18] == null)
            {
                _VirtualReferences[18] = new CVirtualReference();
            }
            _VirtualReferences[18].SetDefaultValues();
            _VirtualReferences[18].ObjectIndex = 18;
            if(_VirtualReferences[19] == null)
            {
                _VirtualReferences[19] = new CVirtualReference();
            }
            _VirtualReferences[19].SetDefaultValues();
            _VirtualReferences[19].ObjectIndex = 19;
            if(_VirtualReferences[20] == null)
            {
                _VirtualReferences[20] = new CVirtualReference();
            }
            _VirtualReferences[20].SetDefaultValues();
            _VirtualReferences[20].ObjectIndex = 20;
            if(_VirtualReferences[21] == null)
            {
                _VirtualReferences[21] = new CVirtualReference();
            }
            _VirtualReferences[21].SetDefaultValues();
            _VirtualReferences[21].ObjectIndex = 21;
            if(_VirtualReferences[22] == null)
            {
                _VirtualReferences[22] = new CVirtualReference();
            }
            _VirtualReferences[22].SetDefaultValues();
            _VirtualReferences[22].ObjectIndex = 22;
            if(_VirtualReferences[23] == null)
            {
                _VirtualReferences[23] = new CVirtualReference();
            }
            _VirtualReferences[23].SetDefaultValues();
            _VirtualReferences[23].ObjectIndex = 23;
            if(_VirtualReferences[24] == null)
            {
                _VirtualReferences[24] = new CVirtualReference();
            }
            _VirtualReferences[24].SetDefaultValues();
            _VirtualReferences[24].ObjectIndex = 24;
            if(_VirtualReferences[25] == null)
            {
                _VirtualReferences[25] = new CVirtualReference();
            }
            _VirtualReferences[25].SetDefaultValues();
            _VirtualReferences[25].ObjectIndex = 25;
            if(_VirtualReferences[26] == null)
            {
                _VirtualReferences[26] = new CVirtualReference();
            }
            _VirtualReferences[26].SetDefaultValues();
            _VirtualReferences[26].ObjectIndex = 26;
            if(_VirtualReferences[27] == null)
            {
                _VirtualReferences[27] = new CVirtualReference();
            }
            _VirtualReferences[27].SetDefaultValues();
            _VirtualReferences[27].ObjectIndex = 27;
        }

        /// <summary>
        /// Copies another CTimp128VDeviceProps into this one. The pattern test returns without
        /// change for null or for any other type, including a plain CCP2DeviceProps. Values go into
        /// the existing child objects through each child's SetValues instead of swapping in the
        /// source's children, so references to these children held elsewhere stay attached to this
        /// object. Slots are paired by position: 0 with 0, 1 with 1, and so on.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (!(obj is CTimp128VDeviceProps timp128vdeviceprops)) return;
            base.SetValues(timp128vdeviceprops);
            // Timp128VDeviceProps properties
            Microphones[0].SetValues(timp128vdeviceprops.Microphones[0]);
            Microphones[1].SetValues(timp128vdeviceprops.Microphones[1]);
            Microphones[2].SetValues(timp128vdeviceprops.Microphones[2]);
            Microphones[3].SetValues(timp128vdeviceprops.Microphones[3]);
            Microphones[4].SetValues(timp128vdeviceprops.Microphones[4]);
            Microphones[5].SetValues(timp128vdeviceprops.Microphones[5]);
            Microphones[6].SetValues(timp128vdeviceprops.Microphones[6]);
            Microphones[7].SetValues(timp128vdeviceprops.Microphones[7]);
            Microphones[8].SetValues(timp128vdeviceprops.Microphones[8]);
            Microphones[9].SetValues(timp128vdeviceprops.Microphones[9]);
            Microphones[10].SetValues(timp128vdeviceprops.Microphones[10]);
            Microphones[11].SetValues(timp128vdeviceprops.Microphones[11]);
            Outputs[0].SetValues(timp128vdeviceprops.Outputs[0]);
            Outputs[1].SetValues(timp128vdeviceprops.Outputs[1]);
            Outputs[2].SetValues(timp128vdeviceprops.Outputs[2]);
            Outputs[3].SetValues(timp128vdeviceprops.Outputs[3]);
            Outputs[4].SetValues(timp128vdeviceprops.Outputs[4]);
            Outputs[5].SetValues(timp128vdeviceprops.Outputs[5]);
            Outputs[6].SetValues(timp128vdeviceprops.Outputs[6]);
            Outputs[7].SetValues(timp128vdeviceprops.Outputs[7]);
            VirtualReferences[0].SetValues(timp128vdeviceprops.VirtualReferences[0]);
            VirtualReferences[1].SetValues(timp128vdeviceprops.VirtualReferences[1]);
            VirtualReferences[2].SetValues(timp128vdeviceprops.VirtualReferences[2]);
            VirtualReferences[3].SetValues(timp128vdeviceprops.VirtualReferences[3]);
            VirtualReferences[4].SetValues(timp128vdeviceprops.VirtualReferences[4]);
            VirtualReferences[5].SetValues(timp128vdeviceprops.VirtualReferences[5]);
            VirtualReferences[6].SetValues(timp128vdeviceprops.VirtualReferences[6]);
            VirtualReferences[7].SetValues(timp128vdeviceprops.VirtualReferences[7]);
            VirtualReferences[8].SetValues(timp128vdeviceprops.VirtualReferences[8]);
            VirtualReferences[9].SetValues(timp128vdeviceprops.VirtualReferences[9]);
            VirtualReferences[10].SetValues(timp128vdeviceprops.VirtualReferences[10]);
            VirtualReferences[11].SetValues(timp128vdeviceprops.VirtualReferences[11]);
            VirtualReferences[12].SetValues(timp128vdeviceprops.VirtualReferences[12]);
            VirtualReferences[13].SetValues(timp128vdeviceprops.VirtualReferences[13]);
            VirtualReferences[14].SetValues(timp128vdeviceprops.VirtualReferences[14]);
            VirtualReferences[15].SetValues(timp128vdeviceprops.VirtualReferences[15]);
            VirtualReferences[16].SetValues(timp128vdeviceprops.VirtualReferences[16]);
            VirtualReferences[17].SetValues(timp128vdeviceprops.VirtualReferences[17]);
            VirtualReferences[18].SetValues(timp128vdeviceprops.VirtualReferences[18]);
            VirtualReferences[19].SetValues(timp128vdeviceprops.VirtualReferences[19]);
            VirtualReferences[20].SetValues(timp128vdeviceprops.VirtualReferences[20]);
            VirtualReferences[21].SetValues(timp128vdeviceprops.VirtualReferences[21]);
            VirtualReferences[22].SetValues(timp128vdeviceprops.VirtualReferences[22]);
            VirtualReferences[23].SetValues(timp128vdeviceprops.VirtualReferences[23]);
            VirtualReferences[24].SetValues(timp128vdeviceprops.VirtualReferences[24]);
            VirtualReferences[25].SetValues(timp128vdeviceprops.VirtualReferences[25]);
            VirtualReferences[26].SetValues(timp128vdeviceprops.VirtualReferences[26]);
            VirtualReferences[27].SetValues(timp128vdeviceprops.VirtualReferences[27]);
        }

        /// <summary>
        /// Two objects are equal only when other is a CTimp128VDeviceProps, the base comparison
        /// passes, and each of the 48 child pairs matches by slot position. The &amp;&amp; chain
        /// stops at the first mismatch. A null or differently typed other gives false through the
        /// as cast.
        /// </summary>
        public override bool Equals(object other)
        {
            var otherTimp128VDeviceProps = other as CTimp128VDeviceProps;
            return otherTimp128VDeviceProps != null && base.Equals(other)
                && Microphones[0].Equals(otherTimp128VDeviceProps.Microphones[0])
                && Microphones[1].Equals(otherTimp128VDeviceProps.Microphones[1])
                && Microphones[2].Equals(otherTimp128VDeviceProps.Microphones[2])
                && Microphones[3].Equals(otherTimp128VDeviceProps.Microphones[3])
                && Microphones[4].Equals(otherTimp128VDeviceProps.Microphones[4])
                && Microphones[5].Equals(otherTimp128VDeviceProps.Microphones[5])
                && Microphones[6].Equals(otherTimp128VDeviceProps.Microphones[6])
                && Microphones[7].Equals(otherTimp128VDeviceProps.Microphones[7])
                && Microphones[8].Equals(otherTimp128VDeviceProps.Microphones[8])
                && Microphones[9].Equals(otherTimp128VDeviceProps.Microphones[9])
                && Microphones[10].Equals(otherTimp128VDeviceProps.Microphones[10])
                && Microphones[11].Equals(otherTimp128VDeviceProps.Microphones[11])
                && Outputs[0].Equals(otherTimp128VDeviceProps.Outputs[0])
                && Outputs[1].Equals(otherTimp128VDeviceProps.Outputs[1])
                && Outputs[2].Equals(otherTimp128VDeviceProps.Outputs[2])
                && Outputs[3].Equals(otherTimp128VDeviceProps.Outputs[3])
                && Outputs[4].Equals(otherTimp128VDeviceProps.Outputs[4])
                && Outputs[5].Equals(otherTimp128VDeviceProps.Outputs[5])
                && Outputs[6].Equals(otherTimp128VDeviceProps.Outputs[6])
                && Outputs[7].Equals(otherTimp128VDeviceProps.Outputs[7])
                && VirtualReferences[0].Equals(otherTimp128VDeviceProps.VirtualReferences[0])
                && VirtualReferences[1].Equals(otherTimp128VDeviceProps.VirtualReferences[1])
                && VirtualReferences[2].Equals(otherTimp128VDeviceProps.VirtualReferences[2])
                && VirtualReferences[3].Equals(otherTimp128VDeviceProps.VirtualReferences[3])
                && VirtualReferences[4].Equals(otherTimp128VDeviceProps.VirtualReferences[4])
                && VirtualReferences[5].Equals(otherTimp128VDeviceProps.VirtualReferences[5])
                && VirtualReferences[6].Equals(otherTimp128VDeviceProps.VirtualReferences[6])
                && VirtualReferences[7].Equals(otherTimp128VDeviceProps.VirtualReferences[7])
                && VirtualReferences[8].Equals(otherTimp128VDeviceProps.VirtualReferences[8])
                && VirtualReferences[9].Equals(otherTimp128VDeviceProps.VirtualReferences[9])
                && VirtualReferences[10].Equals(otherTimp128VDeviceProps.VirtualReferences[10])
                && VirtualReferences[11].Equals(otherTimp128VDeviceProps.VirtualReferences[11])
                && VirtualReferences[12].Equals(otherTimp128VDeviceProps.VirtualReferences[12])
                && VirtualReferences[13].Equals(otherTimp128VDeviceProps.VirtualReferences[13])
                && VirtualReferences[14].Equals(otherTimp128VDeviceProps.VirtualReferences[14])
                && VirtualReferences[15].Equals(otherTimp128VDeviceProps.VirtualReferences[15])
                && VirtualReferences[16].Equals(otherTimp128VDeviceProps.VirtualReferences[16])
                && VirtualReferences[17].Equals(otherTimp128VDeviceProps.VirtualReferences[17])
                && VirtualReferences[18].Equals(otherTimp128VDeviceProps.VirtualReferences[18])
                && VirtualReferences[19].Equals(otherTimp128VDeviceProps.VirtualReferences[19])
                && VirtualReferences[20].Equals(otherTimp128VDeviceProps.VirtualReferences[20])
                && VirtualReferences[21].Equals(otherTimp128VDeviceProps.VirtualReferences[21])
                && VirtualReferences[22].Equals(otherTimp128VDeviceProps.VirtualReferences[22])
                && VirtualReferences[23].Equals(otherTimp128VDeviceProps.VirtualReferences[23])
                && VirtualReferences[24].Equals(otherTimp128VDeviceProps.VirtualReferences[24])
                && VirtualReferences[25].Equals(otherTimp128VDeviceProps.VirtualReferences[25])
                && VirtualReferences[26].Equals(otherTimp128VDeviceProps.VirtualReferences[26])
                && VirtualReferences[27].Equals(otherTimp128VDeviceProps.VirtualReferences[27])
            ;
        }

        /// <summary>
        /// The hash comes from the base class alone, so objects that differ only in their children
        /// may share a hash code, and Equals still tells them apart. Equal objects also have equal
        /// base parts, since Equals requires base.Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Adds no checks of its own; validity is exactly the base class result.
        /// </summary>
        public override bool IsValid()
        {
            bool isValid = base.IsValid();
            
            return isValid;
        }

        /// <summary>
        /// Builds this object's location path from its parent's path and passes it down. With
        /// addNode true, the stored path becomes nodes plus one ID node for this object. With
        /// addNode false, the stored LocationID.IDNode is kept as it is and nodes is only checked
        /// for null. Either way the base and every child receive the stored path, so each child's
        /// path starts with this one.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;
            
            // If addNode == true, then add the ID node for this object to the end of the list
            if(addNode) 
            {
                // The node pairs this object's ObjectIndex with the type tag, so siblings of this
                // type differ only in ObjectID. For example, a parent path of 2 nodes and an
                // ObjectIndex of 3 give a 3-node path whose last node has ObjectID 3.
                CIDNode idnode = new CIDNode{ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.Timp128VDeviceProps};
                CIDNode[] idnodes = new CIDNode[nodes.Length + 1];
                
                // The parent's nodes are copied in order, so the new path starts with the parent
                // path and ends with this object's node.
                for (int i = 0; i < nodes.Length; i++)
                {
                    idnodes[i] = nodes[i];
                }
                
                idnodes[idnodes.Length-1] = idnode;
                // The new array replaces LocationID.IDNode; the caller's nodes array is not
                // modified.
                LocationID.IDNode = idnodes;
            }
            
            // false is passed so the base takes the path as it stands; within this class, true
            // means appending the object's own node.
            base.SetLocationNodes(LocationID.IDNode, false);
            foreach (CMicrophone item in _Microphones)
            {
                item.SetLocationNodes(LocationID.IDNode);
            }
            foreach (COutput item in _Outputs)
            {
                item.SetLocationNodes(LocationID.IDNode);
            }
            foreach (CVirtualReference item in _VirtualReferences)
            {
                item.SetLocationNodes(LocationID.IDNode);
            }
            
        }

        /// <summary>
        /// Resolves a location path to the object it names within this subtree. This object's path
        /// must be a prefix of the requested one. An equal path returns this, a longer one goes to
        /// GetObjectFromChild, and a shorter or diverging path returns null. For example, with own
        /// path [A, B], a request for [A, B] returns this, [A, B, C] searches the children, and [A]
        /// or [A, X] returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            // A null path resolves to nothing; no search is made.
            if (locationid == null) return obj;
            // LocationID is read once into a local, so the length check and every node comparison
            // use the same path object.
            var localLocationID = LocationID;
            
            // If the subject object matches
            if (localLocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool found = true;
                // Nodes are compared one by one with Equals over the length of this object's path,
                // and the first difference ends the scan.
                for (ushort i = 0; i < localLocationID.IDNode.Length; i++)
                {
                    if (!localLocationID.IDNode[i].Equals(locationid.IDNode[i])) {
                        found = false;
                        break;
                    }
                }
                
                if (found) {
                    // A longer request means the target lies below this object, so only the
                    // children can hold it.
                    if (locationid.IDNode.Length > localLocationID.IDNode.Length)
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
            bool isSet = false;
            if (locationid == null) return false;
            
            return isSet;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool isSet = false;
            if (roomlocationid == null) return false;
            
            return isSet;
        }
        
        /// <summary>
        /// Reads a property by path. GetObject picks the target. If the target is a
        /// CTimp128VDeviceProps, the base implementation reads it; otherwise the call is bound at
        /// run time on the found child through dynamic. A path that resolves to nothing gives null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object obj = GetObject(locationid);
            object propertyvalue = null;
            if (obj != null)
            {
                if (obj is CTimp128VDeviceProps)
                {
                    propertyvalue = base.GetValue(locationid, propertyid);
                }
                else
                {
                    // With dynamic, the child's GetValue is chosen at run time by the child's
                    // actual type. A child type without a matching GetValue fails here with a
                    // runtime binder exception instead of at compile time.
                    propertyvalue = ((dynamic)obj).GetValue(locationid, propertyid);
                }
            }
            return propertyvalue;
        }
        
        /// <summary>
        /// Same dispatch as GetValue, but the target comes from GetRoomObject, which in this class
        /// looks only through the children. The result is therefore null whenever no child claims
        /// roomlocationid.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object obj = GetRoomObject(roomlocationid);
            object propertyvalue = null;
            if (obj != null)
            {
                if (obj is CTimp128VDeviceProps)
                {
                    propertyvalue = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    propertyvalue = ((dynamic)obj).GetRoomValue(roomlocationid, propertyid);
                }
            }
            return propertyvalue;
        }
        
        /// <summary>
        /// Same dispatch again, with GetStackObject as the resolver; like GetRoomObject, it asks
        /// only the children.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object obj = GetStackObject(stacklocationid);
            object propertyvalue = null;
            if (obj != null)
            {
                if (obj is CTimp128VDeviceProps)
                {
                    propertyvalue = base.GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    propertyvalue = ((dynamic)obj).GetStackValue(stacklocationid, propertyid);
                }
            }
            return propertyvalue;
        }
        
        /// <summary>
        /// Writes a property by path with the same routing as GetValue. false comes back when the
        /// path resolves to nothing; otherwise the base or child result is passed through
        /// unchanged.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool issuccess = false;
            object obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CTimp128VDeviceProps)
                {
                    issuccess = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    issuccess = ((dynamic)obj).SetValue(locationid, propertyid, value);
                }
            }
            return issuccess;
        }
        
        /// <summary>
        /// Room-path write routed through GetRoomObject, so the target is looked for only among the
        /// children.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool issuccess = false;
            object obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CTimp128VDeviceProps)
                {
                    issuccess = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    issuccess = ((dynamic)obj).SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return issuccess;
        }
        
        /// <summary>
        /// Stack-path write routed through GetStackObject in the same way; false when no child
        /// resolves the path.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool issuccess = false;
            object obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CTimp128VDeviceProps)
                {
                    issuccess = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    issuccess = ((dynamic)obj).SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return issuccess;
        }

        /// <summary>
        /// The clone gets its own child objects, because the copy constructor builds fresh defaults
        /// and copies values into them.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CTimp128VDeviceProps(this);
        }

        /// <summary>
        /// Asks each child in turn, microphones first, then outputs, then virtual references, and
        /// returns the first non-null answer; this object itself never matches a room path here. A
        /// null locationid is passed on to the children without a check.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (obj == null)
            {
                foreach (CMicrophone value in _Microphones)
                {
                    obj = value.GetRoomObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (COutput value in _Outputs)
                {
                    obj = value.GetRoomObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CVirtualReference value in _VirtualReferences)
                {
                    obj = value.GetRoomObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            return obj;
        }
        
        /// <summary>
        /// Offers obj to each child in the same order until one reports that it placed it, so at
        /// most one child reports success. The result says whether any did. A null obj returns
        /// false before any child is asked, while a null parentlocationid is passed through.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            var isSet = false;
            if (obj == null) return false;
            if (!isSet)
            {
                foreach (CMicrophone value in _Microphones)
                {
                    isSet = value.SetRoomObjectByParent(parentlocationid, obj);
                    if (isSet)
                    {
                        break;
                    }
                }
            }
            if (!isSet)
            {
                foreach (COutput value in _Outputs)
                {
                    isSet = value.SetRoomObjectByParent(parentlocationid, obj);
                    if (isSet)
                    {
                        break;
                    }
                }
            }
            if (!isSet)
            {
                foreach (CVirtualReference value in _VirtualReferences)
                {
                    isSet = value.SetRoomObjectByParent(parentlocationid, obj);
                    if (isSet)
                    {
                        break;
                    }
                }
            }
            return isSet;
        }
        
        /// <summary>
        /// Groups are searched in order until one reports success, and the return value is true
        /// when any did.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            var isSet = false;
            foreach (CMicrophone value in _Microphones)
            {
                // The microphone loop stops at the first child that reports a removal.
                isSet = value.RemoveRoomObject(parentlocationid, rmlocationid);
                if (isSet)
                {
                    break;
                }
            }
            foreach (COutput value in _Outputs)
            {
                // Once isSet is true, the || skips the call and the break ends the loop on its
                // first pass. No output or virtual reference is asked after a microphone succeeds.
                isSet = isSet || value.RemoveRoomObject(parentlocationid, rmlocationid);
                if (isSet)
                {
                    break;
                }
            }
            foreach (CVirtualReference value in _VirtualReferences)
            {
                // The same short-circuit means virtual references are asked only when no
                // microphone or output reported a removal.
                isSet = isSet || value.RemoveRoomObject(parentlocationid, rmlocationid);
                if (isSet)
                {
                    break;
                }
            }
            return isSet;
        }

        /// <summary>
        /// Builds the room path for the children. With addNode true, the last node of this object's
        /// own LocationID path is appended to the given room path; for example, room nodes [R1, R2]
        /// and an own path ending in node D give [R1, R2, D]. The base receives that path with
        /// addNode false, and each non-null child receives it with both flags true.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;
            var tempnodes = nodes;
            
            // Last() throws on an empty own path, so this object's own path has to be set before
            // this call. Append builds a new sequence and leaves the caller's nodes array
            // unchanged.
            if (addNode) tempnodes = nodes.Append(LocationID.IDNode.Last()).ToArray();
            
            base.SetRoomLocationNodes(tempnodes, false);
            foreach (CMicrophone item in _Microphones)
            {
                if (item != null)
                    item.SetRoomLocationNodes(tempnodes, true, true);
            }
            foreach (COutput item in _Outputs)
            {
                if (item != null)
                    item.SetRoomLocationNodes(tempnodes, true, true);
            }
            foreach (CVirtualReference item in _VirtualReferences)
            {
                if (item != null)
                    item.SetRoomLocationNodes(tempnodes, true, true);
            }
        }

        /// <summary>
        /// Forwards the stack path and addNode unchanged to each non-null child, in the usual
        /// order; nothing from nodes is stored on this object itself.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;
            foreach (CMicrophone item in _Microphones)
            {
                if(item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (COutput item in _Outputs)
            {
                if(item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
            foreach (CVirtualReference item in _VirtualReferences)
            {
                if(item != null)
                    item.SetStackLocationNodes(nodes, addNode);
            }
        }

        /// <summary>
        /// Same search as GetRoomObject for stack paths: children are asked in order, and the first
        /// non-null result is returned.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (obj == null)
            {
                foreach (CMicrophone value in _Microphones)
                {
                    obj = value.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (COutput value in _Outputs)
                {
                    obj = value.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            if (obj == null)
            {
                foreach (CVirtualReference value in _VirtualReferences)
                {
                    obj = value.GetStackObject(locationid);
                    if (obj != null)
                    {
                        break;
                    }
                }
            }
            return obj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool isSet = false;
            if (stacklocationid == null) return false;
            
            return isSet;
        }

        /// <summary>
        /// Removes the object at locationid, or its subtree, from this device. The base part is
        /// handled first, then each child array in turn. Removed children are not shrunk out of the
        /// array: their slots are nulled, refilled once the loop ends, and the array keeps its
        /// length, so the surviving children keep their indexes.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if(locationid == null) return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
            bool objRemoved = false;
            #region Microphones
            // Range handling
            for(int i=0; i < Microphones.Length; i++)
            {
                // An exact path match removes the slot's child whatever exactMatch says.
                if(Microphones[i].LocationID.Equals(locationid))
                {
                    Microphones[i] = null;
                    objRemoved = true;
                    continue;
                }
                
                bool found = true;
                // Every node of the shorter path is compared. For a member path of 4 nodes and a
                // request of 3, nodes 0 to 2 are compared.
                var minlength = Math.Min(Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (var j = 0; j < minlength; j++)
                {
                    if (!Microphones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        found = false;
                        break;
                    }
                }

                // Without exactMatch, a child is also dropped when its path and the requested one
                // agree over the shorter length. For example, child path [A, B, C] is dropped for
                // a request of [A, B] but kept for [A, X].
                if (found && !exactMatch)
                {
                    Microphones[i] = null;
                    objRemoved = true;
                    continue;
                }
                
                // When the child stays, the request is passed down so the child can remove
                // matching objects below it.
                Microphones[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            #endregion
            // Each freed slot gets a fresh default child with the slot's index, so the array keeps
            // its length and the other items keep their slots.
            if (objRemoved)
            {
                for (int i = 0; i < _Microphones.Length; i++)
                    if (_Microphones[i] == null) _Microphones[i] = new CMicrophone { ObjectIndex = (uint)i };
                // One notification covers every microphone removed in this call.
                OnPropertyChanged("Microphones");
            }
            // The flag is reset so each array raises its own notification only when something in
            // that array was removed.
            objRemoved = false;
            #region Outputs
            // Range handling
            for(int i=0; i < Outputs.Length; i++)
            {
                // Outputs follow the same match, drop, descend, refill and notify steps as
                // microphones.
                if(Outputs[i].LocationID.Equals(locationid))
                {
                    Outputs[i] = null;
                    objRemoved = true;
                    continue;
                }
                
                bool found = true;
                var minlength = Math.Min(Outputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (var j = 0; j < minlength; j++)
                {
                    if (!Outputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        found = false;
                        break;
                    }
                }

                if (found && !exactMatch)
                {
                    Outputs[i] = null;
                    objRemoved = true;
                    continue;
                }
                
                Outputs[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            #endregion
            if (objRemoved)
            {
                for (int i = 0; i < _Outputs.Length; i++)
                    if (_Outputs[i] == null) _Outputs[i] = new COutput { ObjectIndex = (uint)i };
                OnPropertyChanged("Outputs");
            }
            objRemoved = false;
            #region VirtualReferences
            // Range handling
            for(int i=0; i < VirtualReferences.Length; i++)
            {
                // Virtual references follow the same steps; their refilled slots get indexes 0 to
                // 27 by position.
                if(VirtualReferences[i].LocationID.Equals(locationid))
                {
                    VirtualReferences[i] = null;
                    objRemoved = true;
                    continue;
                }
                
                bool found = true;
                var minlength = Math.Min(VirtualReferences[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (var j = 0; j < minlength; j++)
                {
                    if (!VirtualReferences[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        found = false;
                        break;
                    }
                }

                if (found && !exactMatch)
                {
                    VirtualReferences[i] = null;
                    objRemoved = true;
                    continue;
                }
                
                VirtualReferences[i].RemoveObjectAndChildren(locationid, exactMatch);
            }
            #endregion
            if (objRemoved)
            {
                for (int i = 0; i < _VirtualReferences.Length; i++)
                    if (_VirtualReferences[i] == null) _VirtualReferences[i] = new CVirtualReference { ObjectIndex = (uint)i };
                OnPropertyChanged("VirtualReferences");
            }
        }

        /// <summary>
        /// Sets a property by name for generic callers. The three child arrays are set through
        /// their setters, so the slot count stays fixed. Any other name goes to the base, whose
        /// result is returned. A value of the wrong array type throws InvalidCastException from the
        /// cast. A null obj passes the cast and is ignored by the setter, while true is still
        /// returned.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool isSuccess = true;
            switch (name)
            {
                case "Microphones": Microphones = (CMicrophone[])obj; break;
                case "Outputs": Outputs = (COutput[])obj; break;
                case "VirtualReferences": VirtualReferences = (CVirtualReference[])obj; break;
                default: isSuccess = base.SetObjectProperty(name, obj); break;
            }
            return isSuccess;
        }

        /// <summary>
        /// Returns the live child arrays for the three names handled here and defers every other
        /// name to the base.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            object propertyObj = null;
            switch (name)
            {
                case "Microphones": propertyObj = Microphones; break;
                case "Outputs": propertyObj = Outputs; break;
                case "VirtualReferences": propertyObj = VirtualReferences; break;
                default: propertyObj = base.GetObjectProperty(name); break;
            }
            return propertyObj;
        }
        #region XML
        /// <summary>
        /// Writes this object as one element appended to rootNode. The element is named
        /// Timp128VDeviceProps when name is empty, otherwise name plus _Timp128VDeviceProps, so
        /// name Devices gives Devices_Timp128VDeviceProps. Content goes in a fixed order:
        /// XmlArrayIndex, base content, kept unknown attributes, each child under its array name
        /// with its slot index, then kept unknown nodes. The element is attached to rootNode only
        /// after every step succeeds, so any false return leaves rootNode untouched.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;
            bool success;
            // Create my root node
            try
            {
                XElement childNode = new XElement(string.IsNullOrEmpty(name) ? "Timp128VDeviceProps" : name+"_Timp128VDeviceProps");
                // XmlArrayIndex is the attribute FromXml reads to place a child element in its
                // slot.
                childNode.SetAttributeValue("XmlArrayIndex", index);
                // Allow base class to add its attributes and nodes
                success = base.ToXml(ref childNode);
                // A base failure stops the write before any child is written.
                if (!success) return success;
                // Attributes kept by FromXml are written back after the base ones, so unknown
                // attributes survive a read and write cycle. SetAttributeValue replaces an
                // attribute of the same name that is already set.
                foreach (XAttribute attr in _UnknownAttributes)
                {
                    childNode.SetAttributeValue(attr.Name, attr.Value);
                }
                // Empty slots are skipped instead of failing. Each child writes itself into
                // childNode under the array name and its slot number, and slot 0 passes no index
                // argument.
                if(Microphones[0] != null) // index: 0
                {
                    success = Microphones[0].ToXml(ref childNode, "Microphones");
                    // The first failing child stops the write at once, and childNode is never
                    // attached.
                    if (!success) return success;
                }
                if(Microphones[1] != null) // index: 1
                {
                    success = Microphones[1].ToXml(ref childNode, "Microphones", 1);
                    if (!success) return success;
                }
                if(Microphones[2] != null) // index: 2
                {
                    success = Microphones[2].ToXml(ref childNode, "Microphones", 2);
                    if (!success) return success;
                }
                if(Microphones[3] != null) // index: 3
                {
                    success = Microphones[3].ToXml(ref childNode, "Microphones", 3);
                    if (!success) return success;
                }
                if(Microphones[4] != null) // index: 4
                {
                    success = Microphones[4].ToXml(ref childNode, "Microphones", 4);
                    if (!success) return success;
                }
                if(Microphones[5] != null) // index: 5
                {
                    success = Microphones[5].ToXml(ref childNode, "Microphones", 5);
                    if (!success) return success;
                }
                if(Microphones[6] != null) // index: 6
                {
                    success = Microphones[6].ToXml(ref childNode, "Microphones", 6);
                    if (!success) return success;
                }
                if(Microphones[7] != null) // index: 7
                {
                    success = Microphones[7].ToXml(ref childNode, "Microphones", 7);
                    if (!success) return success;
                }
                if(Microphones[8] != null) // index: 8
                {
                    success = Microphones[8].ToXml(ref childNode, "Microphones", 8);
                    if (!success) return success;
                }
                if(Microphones[9] != null) // index: 9
                {
                    success = Microphones[9].ToXml(ref childNode, "Microphones", 9);
                    if (!success) return success;
                }
                if(Microphones[10] != null) // index: 10
                {
                    success = Microphones[10].ToXml(ref childNode, "Microphones", 10);
                    if (!success) return success;
                }
                if(Microphones[11] != null) // index: 11
                {
                    success = Microphones[11].ToXml(ref childNode, "Microphones", 11);
                    if (!success) return success;
                }
                // Outputs follow the microphones, then the virtual references. FromXml accepts
                // these elements in any order, because it places each one by its XmlArrayIndex.
                if(Outputs[0] != null) // index: 0
                {
                    success = Outputs[0].ToXml(ref childNode, "Outputs");
                    if (!success) return success;
                }
                if(Outputs[1] != null) // index: 1
                {
                    success = Outputs[1].ToXml(ref childNode, "Outputs", 1);
                    if (!success) return success;
                }
                if(Outputs[2] != null) // index: 2
                {
                    success = Outputs[2].ToXml(ref childNode, "Outputs", 2);
                    if (!success) return success;
                }
                if(Outputs[3] != null) // index: 3
                {
                    success = Outputs[3].ToXml(ref childNode, "Outputs", 3);
                    if (!success) return success;
                }
                if(Outputs[4] != null) // index: 4
                {
                    success = Outputs[4].ToXml(ref childNode, "Outputs", 4);
                    if (!success) return success;
                }
                if(Outputs[5] != null) // index: 5
                {
                    success = Outputs[5].ToXml(ref childNode, "Outputs", 5);
                    if (!success) return success;
                }
                if(Outputs[6] != null) // index: 6
                {
                    success = Outputs[6].ToXml(ref childNode, "Outputs", 6);
                    if (!success) return success;
                }
                if(Outputs[7] != null) // index: 7
                {
                    success = Outputs[7].ToXml(ref childNode, "Outputs", 7);
                    if (!success) return success;
                }
                if(VirtualReferences[0] != null) // index: 0
                {
                    success = VirtualReferences[0].ToXml(ref childNode, "VirtualReferences");
                    if (!success) return success;
                }
                if(VirtualReferences[1] != null) // index: 1
                {
                    success = VirtualReferences[1].ToXml(ref childNode, "VirtualReferences", 1);
                    if (!success) return success;
                }
                if(VirtualReferences[2] != null) // index: 2
                {
                    success = VirtualReferences[2].ToXml(ref childNode, "VirtualReferences", 2);
                    if (!success) return success;
                }
                if(VirtualReferences[3] != null) // index: 3
                {
                    success = VirtualReferences[3].ToXml(ref childNode, "VirtualReferences", 3);
                    if (!success) return success;
                }
                if(VirtualReferences[4] != null) // index: 4
                {
                    success = VirtualReferences[4].ToXml(ref childNode, "VirtualReferences", 4);
                    if (!success) return success;
                }
                if(VirtualReferences[5] != null) // index: 5
                {
                    success = VirtualReferences[5].ToXml(ref childNode, "VirtualReferences", 5);
                    if (!success) return success;
                }
                if(VirtualReferences[6] != null) // index: 6
                {
                    success = VirtualReferences[6].ToXml(ref childNode, "VirtualReferences", 6);
                    if (!success) return success;
                }
                if(VirtualReferences[7] != null) // index: 7
                {
                    success = VirtualReferences[7].ToXml(ref childNode, "VirtualReferences", 7);
                    if (!success) return success;
                }
                if(VirtualReferences[8] != null) // index: 8
                {
                    success = VirtualReferences[8].ToXml(ref childNode, "VirtualReferences", 8);
                    if (!success) return success;
                }
                if(VirtualReferences[9] != null) // index: 9
                {
                    success = VirtualReferences[9].ToXml(ref childNode, "VirtualReferences", 9);
                    if (!success) return success;
                }
                if(VirtualReferences[10] != null) // index: 10
                {
                    success = VirtualReferences[10].ToXml(ref childNode, "VirtualReferences", 10);
                    if (!success) return success;
                }
                if(VirtualReferences[11] != null) // index: 11
                {
                    success = VirtualReferences[11].ToXml(ref childNode, "VirtualReferences", 11);
                    if (!success) return success;
                }
                if(VirtualReferences[12] != null) // index: 12
                {
                    success = VirtualReferences[12].ToXml(ref childNode, "VirtualReferences", 12);
                    if (!success) return success;
                }
                if(VirtualReferences[13] != null) // index: 13
                {
                    success = VirtualReferences[13].ToXml(ref childNode, "VirtualReferences", 13);
                    if (!success) return success;
                }
                if(VirtualReferences[14] != null) // index: 14
                {
                    success = VirtualReferences[14].ToXml(ref childNode, "VirtualReferences", 14);
                    if (!success) return success;
                }
                if(VirtualReferences[15] != null) // index: 15
                {
                    success = VirtualReferences[15].ToXml(ref childNode, "VirtualReferences", 15);
                    if (!success) return success;
                }
                if(VirtualReferences[16] != null) // index: 16
                {
                    success = VirtualReferences[16].ToXml(ref childNode, "VirtualReferences", 16);
                    if (!success) return success;
                }
                if(VirtualReferences[17] != null) // index: 17
                {
                    success = VirtualReferences[17].ToXml(ref childNode, "VirtualReferences", 17);
                    if (!success) return success;
                }
                if(VirtualReferences[18] != null) // index: 18
                {
                    success = VirtualReferences[18].ToXml(ref childNode, "VirtualReferences", 18);
                    if (!success) return success;
                }
                if(VirtualReferences[19] != null) // index: 19
                {
                    success = VirtualReferences[19].ToXml(ref childNode, "VirtualReferences", 19);
                    if (!success) return success;
                }
                if(VirtualReferences[20] != null) // index: 20
                {
                    success = VirtualReferences[20].ToXml(ref childNode, "VirtualReferences", 20);
                    if (!success) return success;
                }
                if(VirtualReferences[21] != null) // index: 21
                {
                    success = VirtualReferences[21].ToXml(ref childNode, "VirtualReferences", 21);
                    if (!success) return success;
                }
                if(VirtualReferences[22] != null) // index: 22
                {
                    success = VirtualReferences[22].ToXml(ref childNode, "VirtualReferences", 22);
                    if (!success) return success;
                }
                if(VirtualReferences[23] != null) // index: 23
                {
                    success = VirtualReferences[23].ToXml(ref childNode, "VirtualReferences", 23);
                    if (!success) return success;
                }
                if(VirtualReferences[24] != null) // index: 24
                {
                    success = VirtualReferences[24].ToXml(ref childNode, "VirtualReferences", 24);
                    if (!success) return success;
                }
                if(VirtualReferences[25] != null) // index: 25
                {
                    success = VirtualReferences[25].ToXml(ref childNode, "VirtualReferences", 25);
                    if (!success) return success;
                }
                if(VirtualReferences[26] != null) // index: 26
                {
                    success = VirtualReferences[26].ToXml(ref childNode, "VirtualReferences", 26);
                    if (!success) return success;
                }
                if(VirtualReferences[27] != null) // index: 27
                {
                    success = VirtualReferences[27].ToXml(ref childNode, "VirtualReferences", 27);
                    if (!success) return success;
                }
                // Unknown nodes kept by FromXml are appended after all children. Add copies a node
                // that already has a parent, so the kept node stays in its own tree.
                foreach (XNode node in _UnknownNodes)
                {
                    childNode.Add(node);
                }
                // Only here does rootNode change.
                rootNode.Add(childNode);
            }
            catch (ArgumentException)
            {
                // An ArgumentException anywhere in the build becomes a false result; other
                // exception types still propagate to the caller.
                success = false;
            }
            return success;
        }

        /// <summary>
        /// Loads this object from rootNode, which is the element for this object itself. The
        /// unknown lists are cleared first, then attributes are scanned, then child elements are
        /// dispatched by local name. The base element goes to base.FromXml, and each array element
        /// goes to the child whose slot its XmlArrayIndex names. Any failure returns false at once,
        /// leaving the children read so far already loaded and the unknown lists holding what was
        /// gathered up to that point.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;
            var isSuccess = true;
            uint xmlArrayIndex = 0;
            // Clearing first keeps leftovers from an earlier load from being written back by
            // ToXml.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            foreach (XAttribute attr in rootNode.Attributes())
            {
                // XmlArrayIndex is consumed here and not kept, since ToXml writes it afresh. A
                // non-numeric or negative value makes Convert.ToUInt32 throw, and this method does
                // not catch it.
                if (attr.Name.LocalName == "XmlArrayIndex")
                {
                    if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                        xmlArrayIndex = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                    continue;
                }
                // Every other attribute is kept as it is, for ToXml to write back.
                _UnknownAttributes.Add(attr);
            }
            // Only child elements are read; text and comment nodes are skipped.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "CP2DeviceProps":
                    // The base section may be named CP2DeviceProps or
                    // CP2DeviceProps_CP2DeviceProps; both go to the base loader with an empty
                    // name.
                    case "CP2DeviceProps_" + "CP2DeviceProps": { isSuccess = base.FromXml(node, "", isCopy, sendNotifications); if (!isSuccess) return isSuccess; }; break;
                    case "Microphones":
                    // A microphone element must carry an XmlArrayIndex below 12, or the whole load
                    // fails. For example, XmlArrayIndex 11 loads slot 11, while 12, a blank value
                    // or a missing attribute returns false.
                    case "Microphones_" + "Microphone": { if (!TryGetXmlArrayIndex(node, Microphones.Length, out xmlArrayIndex)) return false; isSuccess = Microphones[xmlArrayIndex].FromXml(node, "", isCopy, sendNotifications); if (!isSuccess) return isSuccess; }; break;
                    case "Outputs":
                    // Outputs accept indexes 0 to 7 by the same rule.
                    case "Outputs_" + "Output": { if (!TryGetXmlArrayIndex(node, Outputs.Length, out xmlArrayIndex)) return false; isSuccess = Outputs[xmlArrayIndex].FromXml(node, "", isCopy, sendNotifications); if (!isSuccess) return isSuccess; }; break;
                    case "VirtualReferences":
                    // Virtual references accept indexes 0 to 27 by the same rule.
                    case "VirtualReferences_" + "VirtualReference": { if (!TryGetXmlArrayIndex(node, VirtualReferences.Length, out xmlArrayIndex)) return false; isSuccess = VirtualReferences[xmlArrayIndex].FromXml(node, "", isCopy, sendNotifications); if (!isSuccess) return isSuccess; }; break;
                    // Elements that are not recognised are kept whole, for ToXml to write back
                    // after the children.
                    default: _UnknownNodes.Add(node);  break;
                }
            }
            // When the caller asked for no notifications, each loader received that flag.
            // Afterwards _SendNotification is set to true before a single change event named
            // CTimp128VDeviceProps is raised for the whole load.
            if (!sendNotifications) {
                _SendNotification = true;
                OnPropertyChanged("CTimp128VDeviceProps");
            }
            return isSuccess;
        }

        /// <summary>
        /// Drops the kept unknown attributes and nodes of this object, so ToXml no longer writes
        /// them back, then asks every child to do the same in the usual order.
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
        #endregion
        #region Array comparers
        /// <summary>
        /// Compares the microphones slot by slot against other. Null, or a length other than this
        /// array's, gives false at once. Otherwise the result is true only when every pair is
        /// equal, and the first difference stops the loop.
        /// </summary>
        public bool MicrophonesEquals(CMicrophone[] other)
        {
            bool isequal = true;
            if (other == null || (Microphones.Length != other.Length)) return false;
            for (int i = 0; i < other.Length; i++)
            {
                isequal = Microphones[i].Equals(other[i]);
                if (!isequal) break;
            }
            return isequal;
        }
        /// <summary>
        /// Same slot-by-slot comparison for outputs; other must have exactly this array's length of
        /// 8.
        /// </summary>
        public bool OutputsEquals(COutput[] other)
        {
            bool isequal = true;
            if (other == null || (Outputs.Length != other.Length)) return false;
            for (int i = 0; i < other.Length; i++)
            {
                isequal = Outputs[i].Equals(other[i]);
                if (!isequal) break;
            }
            return isequal;
        }
        /// <summary>
        /// Same slot-by-slot comparison for virtual references; other must have exactly 28 items.
        /// </summary>
        public bool VirtualReferencesEquals(CVirtualReference[] other)
        {
            bool isequal = true;
            if (other == null || (VirtualReferences.Length != other.Length)) return false;
            for (int i = 0; i < other.Length; i++)
            {
                isequal = VirtualReferences[i].Equals(other[i]);
                if (!isequal) break;
            }
            return isequal;
        }
        #endregion
        #endregion
        
        #region Non-public methods
        /// <summary>
        /// Reads a child element's slot from its XmlArrayIndex attribute using en-US number rules.
        /// Returns false when the attribute is missing or blank, or when the value is not below
        /// length; for length 8, 7 passes and 8 fails. A non-numeric or negative value throws from
        /// Convert.ToUInt32 instead of returning false.
        /// </summary>
        private static bool TryGetXmlArrayIndex(XElement node, int length, out uint index)
        {
            index = 0;
            XAttribute attr = node.Attribute("XmlArrayIndex");
            if (attr == null || string.IsNullOrWhiteSpace(attr.Value)) return false;
            index = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
            // index is set even when false is returned, and FromXml returns before using it.
            return index < length;
        }

        /// <summary>
        /// Searches below this object once GetObject has matched its own path prefix. The base gets
        /// the first chance, then each microphone, output and virtual reference in order, each
        /// through its own GetObject. The first non-null result wins.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            obj = base.GetObjectFromChild(locationid);
            if (obj != null) return obj;
            if (obj == null)
            {
                for (var i = 0; i < _Microphones.Length; i++)
                {
                    obj = Microphones[i].GetObject(locationid);
                    if (obj != null) break;
                }
            }
            if (obj == null)
            {
                for (var i = 0; i < _Outputs.Length; i++)
                {
                    obj = Outputs[i].GetObject(locationid);
                    if (obj != null) break;
                }
            }
            if (obj == null)
            {
                for (var i = 0; i < _VirtualReferences.Length; i++)
                {
                    obj = VirtualReferences[i].GetObject(locationid);
                    if (obj != null) break;
                }
            }
            return obj;
        }

        /// <summary>
        /// Room-path counterpart of GetObjectFromChild: the base is asked first, then the children
        /// in the same order, and the first hit wins.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;
            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null) return obj;
            if (obj == null)
            {
                for (var i = 0; i < _Microphones.Length; i++)
                {
                    obj = Microphones[i].GetRoomObject(roomlocationid);
                    if (obj != null) break;
                }
            }
            if (obj == null)
            {
                for (var i = 0; i < _Outputs.Length; i++)
                {
                    obj = Outputs[i].GetRoomObject(roomlocationid);
                    if (obj != null) break;
                }
            }
            if (obj == null)
            {
                for (var i = 0; i < _VirtualReferences.Length; i++)
                {
                    obj = VirtualReferences[i].GetRoomObject(roomlocationid);
                    if (obj != null) break;
                }
            }
            return obj;
        }

        #endregion
        
        /// <summary>
        /// The Voip properties forward straight to VoipProps and raise no PropertyChanged of their
        /// own. VoipProps must be set before any of them is read or written.
        /// </summary>
        public CVoipTransmit[] VoipTransmits
        {
            get { return VoipProps.VoipTransmits; }
            set { VoipProps.VoipTransmits = value; }
        }

        public CVoipReceive[] VoipReceives
        {
            get { return VoipProps.VoipReceives; }
            set { VoipProps.VoipReceives = value; }
        }

        public CVoipDevice VoipDevice
        {
            get { return VoipProps.VoipDevice; }
            set { VoipProps.VoipDevice = value; }
        }

        public CVoipPhone[] VoipPhones
        {
            get { return VoipProps.VoipPhones; }
            set { VoipProps.VoipPhones = value; }
        }

        /// <summary>
        /// Reads and replaces the LocationID of VoipProps, not the LocationID of this object.
        /// </summary>
        public CLocationID VoipPropsLocationID
        {
            get { return VoipProps.LocationID; }
            set { VoipProps.LocationID = value; }
        }
    }
}
