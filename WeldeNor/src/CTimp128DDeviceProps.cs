using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    public class CTimp128DDeviceProps : CCP2DeviceProps, INotifyPropertyChanged
    {
        #region private members

        private CMicrophone[]        _Microphones         = new CMicrophone[12];
        private COutput[]            _Outputs             = new COutput[8];
        private CVirtualReference[]  _VirtualReferences   = new CVirtualReference[28];

        #endregion //private members

        #region Constructors\Destructors

        /// <summary>
        /// Creates a new CTimp128DeviceProps Object
        /// </summary>
        public CTimp128DDeviceProps()
            : base()
        {
            // Every slot is filled before SetDefaultValues runs, so the defaults and ObjectIndex
            // values land on real objects.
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
            Outputs[0] = new COutput();
            Outputs[1] = new COutput();
            Outputs[2] = new COutput();
            Outputs[3] = new COutput();
            Outputs[4] = new COutput();
            Outputs[5] = new COutput();
            Outputs[6] = new COutput();
            Outputs[7] = new COutput();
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

            // SetDefaultValues also numbers each child's ObjectIndex by its slot, which later
            // becomes that child's node in its location path.
            SetDefaultValues();
            ExtInitializer();
        }
        /// <summary>
        /// Creats a new CTimp128DDeviceProps Object that is a copy of the CTimp128DDeviceProps Object given
        /// </summary>
        /// <param name="timp128ddeviceprops">CTimp128DDeviceProps Object to create copy from</param>
        public CTimp128DDeviceProps(CTimp128DDeviceProps timp128ddeviceprops)
            : this()
        {
            // this() has already built and defaulted every child, so copying works element by
            // element into existing instances. ExtInitializer therefore runs twice on this path.
            SetValues(timp128ddeviceprops);
            ExtInitializer();
        }
        /// <summary>
        /// Creates a new CTimp128DDeviceProps Object and writes its XML representation into the given XElement Node
        /// </summary>
        /// <param name="rootNode">XElement to write the CTimp128DDeviceProps Object into</param>
        public CTimp128DDeviceProps(ref XElement rootNode, string name = "")
            : this()
        {
            // The new object is written with default values; rootNode receives one new child
            // element.
            ToXml(ref rootNode, name);
        }

        #endregion //Constructors\Destructors

        #region public members

        public override Constants.EDataType DataType { get { return Constants.EDataType.Timp128DDeviceProps; } }
        /// <summary>
        /// Gets and sets the Microphones for the Object
        /// </summary>
        public CMicrophone[] Microphones
        {
            get {return _Microphones;}
            set 
            {
                if (value == null) {return;} 
                // The stored array keeps its fixed length (12, 8 or 28), and the incoming items
                // are copied in. A longer value makes CopyTo throw ArgumentException. A shorter
                // value leaves the trailing slots null. A null value is ignored and raises no
                // notification.
                _Microphones =  new CMicrophone[_Microphones.Length];
                value.CopyTo(_Microphones, 0);
                OnPropertyChanged("Microphones");
            }
        }
        /// <summary>
        /// Gets and sets the Outputs for the Object
        /// </summary>
        public COutput[] Outputs
        {
            get {return _Outputs;}
            set 
            {
                if (value == null) {return;} 
                // Same rule as Microphones: the length stays fixed at its current size, and the
                // caller's array is copied, not kept.
                _Outputs =  new COutput[_Outputs.Length];
                value.CopyTo(_Outputs, 0);
                OnPropertyChanged("Outputs");
            }
        }
        /// <summary>
        /// Gets and sets the VirtualReferences for the Object
        /// </summary>
        public CVirtualReference[] VirtualReferences
        {
            get {return _VirtualReferences;}
            set 
            {
                if (value == null) {return;} 
                // Same rule as Microphones: the length stays fixed at its current size, and the
                // caller's array is copied, not kept.
                _VirtualReferences =  new CVirtualReference[_VirtualReferences.Length];
                value.CopyTo(_VirtualReferences, 0);
                OnPropertyChanged("VirtualReferences");
            }
        }

        #region Base Members
        /// <summary>
        /// Sets all properties to their default values
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            // A missing slot is recreated first, so defaults can also repair an array left with
            // null slots.
            if (_Microphones[0] == null) {_Microphones[0] = new CMicrophone();}
            _Microphones[0].SetDefaultValues();
_Microphones[0].ObjectIndex = 0;
            if (_Microphones[1] == null) {_Microphones[1] = new CMicrophone();}
            _Microphones[1].SetDefaultValues();
_Microphones[1].ObjectIndex = 1;
            if (_Microphones[2] == null) {_Microphones[2] = new CMicrophone();}
            _Microphones[2].SetDefaultValues();
_Microphones[2].ObjectIndex = 2;
            if (_Microphones[3] == null) {_Microphones[3] = new CMicrophone();}
            _Microphones[3].SetDefaultValues();
_Microphones[3].ObjectIndex = 3;
            if (_Microphones[4] == null) {_Microphones[4] = new CMicrophone();}
            _Microphones[4].SetDefaultValues();
_Microphones[4].ObjectIndex = 4;
            if (_Microphones[5] == null) {_Microphones[5] = new CMicrophone();}
            _Microphones[5].SetDefaultValues();
_Microphones[5].ObjectIndex = 5;
            if (_Microphones[6] == null) {_Microphones[6] = new CMicrophone();}
            _Microphones[6].SetDefaultValues();
_Microphones[6].ObjectIndex = 6;
            if (_Microphones[7] == null) {_Microphones[7] = new CMicrophone();}
            _Microphones[7].SetDefaultValues();
_Microphones[7].ObjectIndex = 7;
            if (_Microphones[8] == null) {_Microphones[8] = new CMicrophone();}
            _Microphones[8].SetDefaultValues();
_Microphones[8].ObjectIndex = 8;
            if (_Microphones[9] == null) {_Microphones[9] = new CMicrophone();}
            _Microphones[9].SetDefaultValues();
_Microphones[9].ObjectIndex = 9;
            if (_Microphones[10] == null) {_Microphones[10] = new CMicrophone();}
            _Microphones[10].SetDefaultValues();
_Microphones[10].ObjectIndex = 10;
            if (_Microphones[11] == null) {_Microphones[11] = new CMicrophone();}
            _Microphones[11].SetDefaultValues();
_Microphones[11].ObjectIndex = 11;
            if (_Outputs[0] == null) {_Outputs[0] = new COutput();}
            _Outputs[0].SetDefaultValues();
_Outputs[0].ObjectIndex = 0;
            if (_Outputs[1] == null) {_Outputs[1] = new COutput();}
            _Outputs[1].SetDefaultValues();
_Outputs[1].ObjectIndex = 1;
            if (_Outputs[2] == null) {_Outputs[2] = new COutput();}
            _Outputs[2].SetDefaultValues();
_Outputs[2].ObjectIndex = 2;
            if (_Outputs[3] == null) {_Outputs[3] = new COutput();}
            _Outputs[3].SetDefaultValues();
_Outputs[3].ObjectIndex = 3;
            if (_Outputs[4] == null) {_Outputs[4] = new COutput();}
            _Outputs[4].SetDefaultValues();
_Outputs[4].ObjectIndex = 4;
            if (_Outputs[5] == null) {_Outputs[5] = new COutput();}
            _Outputs[5].SetDefaultValues();
_Outputs[5].ObjectIndex = 5;
            if (_Outputs[6] == null) {_Outputs[6] = new COutput();}
            _Outputs[6].SetDefaultValues();
_Outputs[6].ObjectIndex = 6;
            if (_Outputs[7] == null) {_Outputs[7] = new COutput();}
            _Outputs[7].SetDefaultValues();
_Outputs[7].ObjectIndex = 7;
            if (_VirtualReferences[0] == null) {_VirtualReferences[0] = new CVirtualReference();}
            _VirtualReferences[0].SetDefaultValues();
_VirtualReferences[0].ObjectIndex = 0;
            if (_VirtualReferences[1] == null) {_VirtualReferences[1] = new CVirtualReference();}
            _VirtualReferences[1].SetDefaultValues();
_VirtualReferences[1].ObjectIndex = 1;
            if (_VirtualReferences[2] == null) {_VirtualReferences[2] = new CVirtualReference();}
            _VirtualReferences[2].SetDefaultValues();
_VirtualReferences[2].ObjectIndex = 2;
            if (_VirtualReferences[3] == null) {_VirtualReferences[3] = new CVirtualReference();}
            _VirtualReferences[3].SetDefaultValues();
_VirtualReferences[3].ObjectIndex = 3;
            if (_VirtualReferences[4] == null) {_VirtualReferences[4] = new CVirtualReference();}
            _VirtualReferences[4].SetDefaultValues();
_VirtualReferences[4].ObjectIndex = 4;
            if (_VirtualReferences[5] == null) {_VirtualReferences[5] = new CVirtualReference();}
            _VirtualReferences[5].SetDefaultValues();
_VirtualReferences[5].ObjectIndex = 5;
            if (_VirtualReferences[6] == null) {_VirtualReferences[6] = new CVirtualReference();}
            _VirtualReferences[6].SetDefaultValues();
_VirtualReferences[6].ObjectIndex = 6;
            if (_VirtualReferences[7] == null) {_VirtualReferences[7] = new CVirtualReference();}
            _VirtualReferences[7].SetDefaultValues();
_VirtualReferences[7].ObjectIndex = 7;
            if (_VirtualReferences[8] == null) {_VirtualReferences[8] = new CVirtualReference();}
            _VirtualReferences[8].SetDefaultValues();
_VirtualReferences[8].ObjectIndex = 8;
            if (_VirtualReferences[9] == null) {_VirtualReferences[9] = new CVirtualReference();}
            _VirtualReferences[9].SetDefaultValues();
_VirtualReferences[9].ObjectIndex = 9;
            if (_VirtualReferences[10] == null) {_VirtualReferences[10] = new CVirtualReference();}
            _VirtualReferences[10].SetDefaultValues();
_VirtualReferences[10].ObjectIndex = 10;
            if (_VirtualReferences[11] == null) {_VirtualReferences[11] = new CVirtualReference();}
            _VirtualReferences[11].SetDefaultValues();
_VirtualReferences[11].ObjectIndex = 11;
            if (_VirtualReferences[12] == null) {_VirtualReferences[12] = new CVirtualReference();}
            _VirtualReferences[12].SetDefaultValues();
_VirtualReferences[12].ObjectIndex = 12;
            if (_VirtualReferences[13] == null) {_VirtualReferences[13] = new CVirtualReference();}
            _VirtualReferences[13].SetDefaultValues();
_VirtualReferences[13].ObjectIndex = 13;
            if (_VirtualReferences[14] == null) {_VirtualReferences[14] = new CVirtualReference();}
            _VirtualReferences[14].SetDefaultValues();
_VirtualReferences[14].ObjectIndex = 14;
            if (_VirtualReferences[15] == null) {_VirtualReferences[15] = new CVirtualReference();}
            _VirtualReferences[15].SetDefaultValues();
_VirtualReferences[15].ObjectIndex = 15;
            if (_VirtualReferences[16] == null) {_VirtualReferences[16] = new CVirtualReference();}
            _VirtualReferences[16].SetDefaultValues();
_VirtualReferences[16].ObjectIndex = 16;
            if (_VirtualReferences[17] == null) {_VirtualReferences[17] = new CVirtualReference();}
            _VirtualReferences[17].SetDefaultValues();
_VirtualReferences[17].ObjectIndex = 17;
            if (_VirtualReferences[18] == null) {_VirtualReferences[18] = new CVirtualReference();}
            _VirtualReferences[18].SetDefaultValues();
_VirtualReferences[18].ObjectIndex = 18;
            if (_VirtualReferences[19] == null) {_VirtualReferences[19] = new CVirtualReference();}
            _VirtualReferences[19].SetDefaultValues();
_VirtualReferences[19].ObjectIndex = 19;
            if (_VirtualReferences[20] == null) {_VirtualReferences[20] = new CVirtualReference();}
            _VirtualReferences[20].SetDefaultValues();
_VirtualReferences[20].ObjectIndex = 20;
            if (_VirtualReferences[21] == null) {_VirtualReferences[21] = new CVirtualReference();}
            _VirtualReferences[21].SetDefaultValues();
_VirtualReferences[21].ObjectIndex = 21;
            if (_VirtualReferences[22] == null) {_VirtualReferences[22] = new CVirtualReference();}
            _VirtualReferences[22].SetDefaultValues();
_VirtualReferences[22].ObjectIndex = 22;
            if (_VirtualReferences[23] == null) {_VirtualReferences[23] = new CVirtualReference();}
            _VirtualReferences[23].SetDefaultValues();
_VirtualReferences[23].ObjectIndex = 23;
            if (_VirtualReferences[24] == null) {_VirtualReferences[24] = new CVirtualReference();}
            _VirtualReferences[24].SetDefaultValues();
_VirtualReferences[24].ObjectIndex = 24;
            if (_VirtualReferences[25] == null) {_VirtualReferences[25] = new CVirtualReference();}
            _VirtualReferences[25].SetDefaultValues();
_VirtualReferences[25].ObjectIndex = 25;
            if (_VirtualReferences[26] == null) {_VirtualReferences[26] = new CVirtualReference();}
            _VirtualReferences[26].SetDefaultValues();
_VirtualReferences[26].ObjectIndex = 26;
            if (_VirtualReferences[27] == null) {_VirtualReferences[27] = new CVirtualReference();}
            _VirtualReferences[27].SetDefaultValues();
_VirtualReferences[27].ObjectIndex = 27;
        }
        /// <summary>
        /// Sets the values from another Object
        /// </summary>
        /// <param name="obj">Object to set values from</param>
        public override void SetValues(CBaseObject obj)
        {
            // An argument of another type is ignored without error, and no values change.
            if (obj == null || !(obj is CTimp128DDeviceProps))
                return;
            var timp128ddeviceprops = obj as CTimp128DDeviceProps;
            
            base.SetValues(timp128ddeviceprops);
            // Values are copied into the existing child objects, so references to those children
            // held elsewhere stay valid.
            Microphones[0].SetValues(timp128ddeviceprops.Microphones[0]);
            Microphones[1].SetValues(timp128ddeviceprops.Microphones[1]);
            Microphones[2].SetValues(timp128ddeviceprops.Microphones[2]);
            Microphones[3].SetValues(timp128ddeviceprops.Microphones[3]);
            Microphones[4].SetValues(timp128ddeviceprops.Microphones[4]);
            Microphones[5].SetValues(timp128ddeviceprops.Microphones[5]);
            Microphones[6].SetValues(timp128ddeviceprops.Microphones[6]);
            Microphones[7].SetValues(timp128ddeviceprops.Microphones[7]);
            Microphones[8].SetValues(timp128ddeviceprops.Microphones[8]);
            Microphones[9].SetValues(timp128ddeviceprops.Microphones[9]);
            Microphones[10].SetValues(timp128ddeviceprops.Microphones[10]);
            Microphones[11].SetValues(timp128ddeviceprops.Microphones[11]);
            Outputs[0].SetValues(timp128ddeviceprops.Outputs[0]);
            Outputs[1].SetValues(timp128ddeviceprops.Outputs[1]);
            Outputs[2].SetValues(timp128ddeviceprops.Outputs[2]);
            Outputs[3].SetValues(timp128ddeviceprops.Outputs[3]);
            Outputs[4].SetValues(timp128ddeviceprops.Outputs[4]);
            Outputs[5].SetValues(timp128ddeviceprops.Outputs[5]);
            Outputs[6].SetValues(timp128ddeviceprops.Outputs[6]);
            Outputs[7].SetValues(timp128ddeviceprops.Outputs[7]);
            VirtualReferences[0].SetValues(timp128ddeviceprops.VirtualReferences[0]);
            VirtualReferences[1].SetValues(timp128ddeviceprops.VirtualReferences[1]);
            VirtualReferences[2].SetValues(timp128ddeviceprops.VirtualReferences[2]);
            VirtualReferences[3].SetValues(timp128ddeviceprops.VirtualReferences[3]);
            VirtualReferences[4].SetValues(timp128ddeviceprops.VirtualReferences[4]);
            VirtualReferences[5].SetValues(timp128ddeviceprops.VirtualReferences[5]);
            VirtualReferences[6].SetValues(timp128ddeviceprops.VirtualReferences[6]);
            VirtualReferences[7].SetValues(timp128ddeviceprops.VirtualReferences[7]);
            VirtualReferences[8].SetValues(timp128ddeviceprops.VirtualReferences[8]);
            VirtualReferences[9].SetValues(timp128ddeviceprops.VirtualReferences[9]);
            VirtualReferences[10].SetValues(timp128ddeviceprops.VirtualReferences[10]);
            VirtualReferences[11].SetValues(timp128ddeviceprops.VirtualReferences[11]);
            VirtualReferences[12].SetValues(timp128ddeviceprops.VirtualReferences[12]);
            VirtualReferences[13].SetValues(timp128ddeviceprops.VirtualReferences[13]);
            VirtualReferences[14].SetValues(timp128ddeviceprops.VirtualReferences[14]);
            VirtualReferences[15].SetValues(timp128ddeviceprops.VirtualReferences[15]);
            VirtualReferences[16].SetValues(timp128ddeviceprops.VirtualReferences[16]);
            VirtualReferences[17].SetValues(timp128ddeviceprops.VirtualReferences[17]);
            VirtualReferences[18].SetValues(timp128ddeviceprops.VirtualReferences[18]);
            VirtualReferences[19].SetValues(timp128ddeviceprops.VirtualReferences[19]);
            VirtualReferences[20].SetValues(timp128ddeviceprops.VirtualReferences[20]);
            VirtualReferences[21].SetValues(timp128ddeviceprops.VirtualReferences[21]);
            VirtualReferences[22].SetValues(timp128ddeviceprops.VirtualReferences[22]);
            VirtualReferences[23].SetValues(timp128ddeviceprops.VirtualReferences[23]);
            VirtualReferences[24].SetValues(timp128ddeviceprops.VirtualReferences[24]);
            VirtualReferences[25].SetValues(timp128ddeviceprops.VirtualReferences[25]);
            VirtualReferences[26].SetValues(timp128ddeviceprops.VirtualReferences[26]);
            VirtualReferences[27].SetValues(timp128ddeviceprops.VirtualReferences[27]);
        }

        /// <summary>
        /// Checks for equality among CTimp128DDeviceProps objects
        /// </summary>
        /// <param name="other">CTimp128DDeviceProps object to compare to</param>
        /// <returns>True if Equal, False if not Equal</returns>
        public override bool Equals(Object other)
        {
            var timp128ddeviceprops = other as CTimp128DDeviceProps;
            if (timp128ddeviceprops == null) return false;
            
            // base.Equals runs first, and the first unequal child ends the comparison.
            return base.Equals(other)
                && Microphones[0].Equals(timp128ddeviceprops.Microphones[0])    
                && Microphones[1].Equals(timp128ddeviceprops.Microphones[1])    
                && Microphones[2].Equals(timp128ddeviceprops.Microphones[2])    
                && Microphones[3].Equals(timp128ddeviceprops.Microphones[3])    
                && Microphones[4].Equals(timp128ddeviceprops.Microphones[4])    
                && Microphones[5].Equals(timp128ddeviceprops.Microphones[5])    
                && Microphones[6].Equals(timp128ddeviceprops.Microphones[6])    
                && Microphones[7].Equals(timp128ddeviceprops.Microphones[7])    
                && Microphones[8].Equals(timp128ddeviceprops.Microphones[8])    
                && Microphones[9].Equals(timp128ddeviceprops.Microphones[9])    
                && Microphones[10].Equals(timp128ddeviceprops.Microphones[10])    
                && Microphones[11].Equals(timp128ddeviceprops.Microphones[11])    
                && Outputs[0].Equals(timp128ddeviceprops.Outputs[0])    
                && Outputs[1].Equals(timp128ddeviceprops.Outputs[1])    
                && Outputs[2].Equals(timp128ddeviceprops.Outputs[2])    
                && Outputs[3].Equals(timp128ddeviceprops.Outputs[3])    
                && Outputs[4].Equals(timp128ddeviceprops.Outputs[4])    
                && Outputs[5].Equals(timp128ddeviceprops.Outputs[5])    
                && Outputs[6].Equals(timp128ddeviceprops.Outputs[6])    
                && Outputs[7].Equals(timp128ddeviceprops.Outputs[7])    
                && VirtualReferences[0].Equals(timp128ddeviceprops.VirtualReferences[0])    
                && VirtualReferences[1].Equals(timp128ddeviceprops.VirtualReferences[1])    
                && VirtualReferences[2].Equals(timp128ddeviceprops.VirtualReferences[2])    
                && VirtualReferences[3].Equals(timp128ddeviceprops.VirtualReferences[3])    
                && VirtualReferences[4].Equals(timp128ddeviceprops.VirtualReferences[4])    
                && VirtualReferences[5].Equals(timp128ddeviceprops.VirtualReferences[5])    
                && VirtualReferences[6].Equals(timp128ddeviceprops.VirtualReferences[6])    
                && VirtualReferences[7].Equals(timp128ddeviceprops.VirtualReferences[7])    
                && VirtualReferences[8].Equals(timp128ddeviceprops.VirtualReferences[8])    
                && VirtualReferences[9].Equals(timp128ddeviceprops.VirtualReferences[9])    
                && VirtualReferences[10].Equals(timp128ddeviceprops.VirtualReferences[10])    
                && VirtualReferences[11].Equals(timp128ddeviceprops.VirtualReferences[11])    
                && VirtualReferences[12].Equals(timp128ddeviceprops.VirtualReferences[12])    
                && VirtualReferences[13].Equals(timp128ddeviceprops.VirtualReferences[13])    
                && VirtualReferences[14].Equals(timp128ddeviceprops.VirtualReferences[14])    
                && VirtualReferences[15].Equals(timp128ddeviceprops.VirtualReferences[15])    
                && VirtualReferences[16].Equals(timp128ddeviceprops.VirtualReferences[16])    
                && VirtualReferences[17].Equals(timp128ddeviceprops.VirtualReferences[17])    
                && VirtualReferences[18].Equals(timp128ddeviceprops.VirtualReferences[18])    
                && VirtualReferences[19].Equals(timp128ddeviceprops.VirtualReferences[19])    
                && VirtualReferences[20].Equals(timp128ddeviceprops.VirtualReferences[20])    
                && VirtualReferences[21].Equals(timp128ddeviceprops.VirtualReferences[21])    
                && VirtualReferences[22].Equals(timp128ddeviceprops.VirtualReferences[22])    
                && VirtualReferences[23].Equals(timp128ddeviceprops.VirtualReferences[23])    
                && VirtualReferences[24].Equals(timp128ddeviceprops.VirtualReferences[24])    
                && VirtualReferences[25].Equals(timp128ddeviceprops.VirtualReferences[25])    
                && VirtualReferences[26].Equals(timp128ddeviceprops.VirtualReferences[26])    
                && VirtualReferences[27].Equals(timp128ddeviceprops.VirtualReferences[27])    
;
        }
        /// <summary>
        /// Generates the hash code
        /// </summary>
        public override int GetHashCode()
        {
            // Only the base part is hashed. Objects that are equal here are also equal in the
            // base, so their hash codes still agree.
            return base.GetHashCode();
        }
        /// <summary>
        /// Checks to see if the Object is valid and contains real data
        /// </summary>
        /// <returns>True if the Object is Valid, False if not</returns>
        public override bool IsValid()
        {
            if (!base.IsValid()) {return false;}
            return true;
        }
        /// <summary>
        /// Sets the LocationID Nodes for this object and all child objects with given ID Nodes
        /// </summary>
        /// <param name="nodes">CIDNode[] to set location ID Nodes to</param>
        /// <param name="addNode">Whether given node should have this objects nodes as a child</param>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) { return; }
            if (addNode)
            {
                // The new node carries this object's ObjectIndex and type, and it is appended
                // last. For example, a parent path of 2 nodes gives this object a path of 3 nodes.
                var objNode = new CIDNode { ObjectID = this.ObjectIndex, Type = (uint) Constants.EDataType.Timp128DDeviceProps };
                var newNodes = new CIDNode[nodes.Length + 1];
                for(int i=0; i < nodes.Length; i++){newNodes[i] = nodes[i];}
                newNodes[newNodes.Length-1] = objNode;
                LocationID.IDNode = newNodes;
            }
            // The base and every child are given the path just stored, so they extend this
            // object's path rather than the parent's.
            base.SetLocationNodes(LocationID.IDNode, false);
            foreach (var m in _Microphones) { m.SetLocationNodes(LocationID.IDNode); }
            foreach (var o in _Outputs) { o.SetLocationNodes(LocationID.IDNode); }
            foreach (var v in _VirtualReferences) { v.SetLocationNodes(LocationID.IDNode); }
        }
        /// <summary>
        /// Checks to see if the given LocationID belongs to this object or one of its child objects and gets it
        /// </summary>
        /// <param name="locationid">CLocationID to search for</param>
        /// <returns>The found object, null if not found</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject retVal = null;
            
            if (locationid == null) { return retVal; }
            var locid = LocationID;
            // A query shorter than this object's own path can never name this object or a child,
            // so null is returned without comparing nodes.
            if (locid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool failure = false;
                for (ushort i = 0; i < locid.IDNode.Length; i++)
                {
                    if (!locid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        failure = true;
                        break;
                    }
                }
                // The query must start with this object's full path. An equal length means the
                // query names this object. A longer query, such as 5 nodes against this object's
                // 3, is handed to the children.
                if (!failure) { if (locationid.IDNode.Length > locid.IDNode.Length) { retVal = GetObjectFromChild(locationid); } else { retVal = this; } }
            }
            return retVal;
        }
        /// <summary>
        /// Sets the object with the given LocationID; this object holds no replaceable child objects, so nothing is set
        /// </summary>
        /// <param name="locationid">CLocationID to search for</param>
        /// <param name="obj">object to set found object to</param>
        /// <returns>Always false</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // This object holds no replaceable children, so the result is always false.
            bool retVal = false;
            if (locationid == null) { return false; }
            
            return retVal;
        }

        /// <summary>
        /// Sets the Room Level Object with the given LocationID; this object holds no room level objects, so nothing is set
        /// </summary>
        /// <param name="roomlocationid">CLocationID of the room level object</param>
        /// <param name="obj">Object to set the Room Level object to</param>
        /// <returns>Always false</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (roomlocationid == null) { return false; }
            return retVal;
        }

        /// <summary>
        /// Checks to see if the given LocationID matches this object or one of its children and gets that objects specified value
        /// </summary>
        /// <param name="locationid">CLocationID to match</param>
        /// <param name="propertyid">PropertyID of the property to get from the object</param>
        /// <returns>The value found</returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retVal = null;
            // The value is resolved through dynamic dispatch, so each child type's own GetValue
            // override runs for child matches.
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                // When the match is this object, the base handles the property. Calling the
                // dynamic object here would re-enter this same override and never end.
                if (obj is CTimp128DDeviceProps){retVal = base.GetValue(locationid, propertyid);}
                else{retVal = obj.GetValue(locationid, propertyid);}
            }
            return retVal;
        }
        /// <summary>
        /// Recursively searches this and child objects for the room object with the given prefix and gets the specified property value
        /// </summary>
        /// <param name="roomlocationid">CLocationID to match</param>
        /// <param name="propertyid">PropertyID of the property to get the value from</param>
        /// <returns>The value found</returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retVal = null;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CTimp128DDeviceProps){retVal = base.GetRoomValue(roomlocationid, propertyid);}
                else{retVal = obj.GetRoomValue(roomlocationid, propertyid);}
            }
            return retVal;
        }
        /// <summary>
        /// Recursively searches this and child objects for the stack object with the given prefix and gets the specified property value
        /// </summary>
        /// <param name="stacklocationid">CLocationID to match</param>
        /// <param name="propertyid">PropertyID of the property to get the value from</param>
        /// <returns>The value found</returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retVal = null;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CTimp128DDeviceProps){retVal = base.GetStackValue(stacklocationid, propertyid);}
                else{retVal = obj.GetStackValue(stacklocationid, propertyid);}
            }
            return retVal;
        }
        /// <summary>
        /// Checks to see if the given LocationID matches this object or one of its children and sets that objects specified property to the given value
        /// </summary>
        /// <param name="locationid">CLocationID to match</param>
        /// <param name="propertyid">PropertyID of the property to set the object to</param>
        /// <param name="value">The value that the property should be set to</param>
        /// <returns>True if successful, False if not</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retVal = false;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CTimp128DDeviceProps){retVal = base.SetValue(locationid, propertyid, value);}
                else{retVal = obj.SetValue(locationid, propertyid, value);}
            }
            return retVal;
        }
        /// <summary>
        /// Recursively searches this and child objects for the room object with the given prefix and sets the specified property to the given value
        /// </summary>
        /// <param name="roomlocationid">CLocationID of the room object to match</param>
        /// <param name="propertyid">PropertyID of the property to set the object to</param>
        /// <param name="value">The value that the property should be set to</param>
        /// <returns>True if successful, False if not</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retVal = false;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CTimp128DDeviceProps){retVal = base.SetRoomValue(roomlocationid, propertyid, value);}
                else{retVal = obj.SetRoomValue(roomlocationid, propertyid, value);}
            }
            return retVal;
        }
        /// <summary>
        /// Recursively searches this and child objects for the stack object with the given prefix and sets the specified property value
        /// </summary>
        /// <param name="stacklocationid">CLocationID of the stack object to match</param>
        /// <param name="propertyid">PropertyID of the property to set the value for</param>
        /// <param name="value">The value that the property should be set to</param>
        /// <returns>True if successful, False if not</returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retVal = false;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CTimp128DDeviceProps){retVal = base.SetStackValue(stacklocationid, propertyid, value);}
                else{retVal = obj.SetStackValue(stacklocationid, propertyid, value);}
            }
            return retVal;
        }
        /// <summary>
        /// Creates a copy of this object
        /// </summary>
        /// <returns>The Object Copy</returns>
        public override CBaseObject Clone()
        {
            return new CTimp128DDeviceProps(this);
        }
        /// <summary>
        /// Recursively searches this and child objects for the room object with the given prefix and returns it
        /// </summary>
        /// <param name="locationid">CLocationID of the room object to match</param>
        /// <returns>The object found</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject retVal = null;
            if (retVal == null)
            {
                // Search order is microphones, then outputs, then virtual references, and the
                // first match wins.
                foreach (var m in _Microphones) { retVal = m.GetRoomObject(locationid); if (retVal != null) { break; } }
            }
            if (retVal == null)
            {
                foreach (var o in _Outputs) { retVal = o.GetRoomObject(locationid); if (retVal != null) { break; } }
            }
            if (retVal == null)
            {
                foreach (var v in _VirtualReferences) { retVal = v.GetRoomObject(locationid); if (retVal != null) { break; } }
            }
            return retVal;
        }
        /// <summary>
        /// Recursively searches this and child objects for the parent object with the given LocationID and sets the room level object with the given LocationID
        /// </summary>
        /// <param name="parentlocationid">CLocationID to match to the parent object</param>
        /// <param name="obj">Object to set the specified room level object to</param>
        /// <returns>True if the room object was found, flase if not</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool retVal = false;
            // A null object returns false before any child is searched.
            if (obj == null) { return false; }
            {
                if (!retVal) { foreach (var m in _Microphones) { retVal = m.SetRoomObjectByParent(parentlocationid, obj); if (retVal) { break; } } }
            }
            {
                if (!retVal) { foreach (var o in _Outputs) { retVal = o.SetRoomObjectByParent(parentlocationid, obj); if (retVal) { break; } } }
            }
            {
                if (!retVal) { foreach (var v in _VirtualReferences) { retVal = v.SetRoomObjectByParent(parentlocationid, obj); if (retVal) { break; } } }
            }
            return retVal;
        }
        /// <summary>
        /// searches all child objects for the room object with the given LocationID and removes it
        /// </summary>
        /// <param name="parentlocationid">LocationID of the parent object containing the RoomID Array containing the room object</param>
        /// <param name="rmlocationid">LocationID of the Room Object to Remove</param>
        /// <returns>trus if object removed, false if not</returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool retVal = false;
            // Each group stops at its first child that reports a removal.
            foreach (var m in _Microphones) { retVal = m.RemoveRoomObject(parentlocationid, rmlocationid); if (retVal) { break; } }
            foreach (var o in _Outputs) { retVal = retVal || o.RemoveRoomObject(parentlocationid, rmlocationid); if (retVal) { break; } }
            foreach (var v in _VirtualReferences) { retVal = retVal || v.RemoveRoomObject(parentlocationid, rmlocationid); if (retVal) { break; } }
            return retVal;
        }
        /// <summary>
        /// Recursively searches child objects for and sets the Room Level ID Nodes for classes containing Room Level KeyFrames
        /// </summary>
        /// <param name="nodes">The Room ID Nodes to set to</param>
        /// <param name="addNode">Whether to add this objects Nodes to the chain</param>
        /// <param name="addParentNode">Whether the room ID Node should be added when searching down the chain</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if(nodes == null) { return; }
            var newNodes = nodes;
            if(addNode)
            {
                // Only the last node of this object's own LocationID is appended to the room
                // chain, not its whole path.
                newNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }
            base.SetRoomLocationNodes(newNodes, false, false);
            // Children are told to add their own node and their parent node, while the base gets
            // the chain unchanged.
            foreach(var M in _Microphones) { if(M != null) { M.SetRoomLocationNodes(newNodes, true, true); } }
            foreach(var O in _Outputs) { if(O != null) { O.SetRoomLocationNodes(newNodes, true, true); } }
            foreach(var V in _VirtualReferences) { if(V != null) { V.SetRoomLocationNodes(newNodes, true, true); } }
        }
        
        /// <summary>
        /// Sets the Stack Location ID's recursivly for all stackable objects, effectively building a new CLocationID for these objects.
        /// </summary>
        /// <param name="nodes">The nodes to set as the stacks location ID's.</param>
        /// <param name="addNode">Whether the stack id's are added or the lowest ID's are replaced.</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if(nodes == null) { return; }
            // The nodes are passed through unchanged. This object adds no node of its own to the
            // stack chain.
            foreach(var M in _Microphones) { if(M != null) { M.SetStackLocationNodes(nodes, addNode); } }
            foreach(var O in _Outputs) { if(O != null) { O.SetStackLocationNodes(nodes, addNode); } }
            foreach(var V in _VirtualReferences) { if(V != null) { V.SetStackLocationNodes(nodes, addNode); } }
        }
        
        /// <summary>
        /// Recursively searches child objects for the object with the given stack LocationID (when including parent objects) and gets the CBaseObject at that location.
        /// </summary>
        /// <param name="locationid">The stack location of the object to get (including parent stack location ID's).</param>
        /// <returns>The object at the specified stack location otherwise null.</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject retVal = null;
            if(retVal == null)
            {
                // Same order as GetRoomObject: the first child that returns an object ends the
                // search.
                foreach (var m in _Microphones) { retVal = m.GetStackObject(locationid); if (retVal != null) { break; } }
            }
            if (retVal == null)
            {
                foreach (var o in _Outputs) { retVal = o.GetStackObject(locationid); if (retVal != null) { break; } }
            }
            if (retVal == null)
            {
                foreach (var v in _VirtualReferences) { retVal = v.GetStackObject(locationid); if (retVal != null) { break; } }
            }
            return retVal;
        }
        
        /// <summary>
        /// Sets the object in the stack at the specified location; this object holds no stack objects, so nothing is set
        /// </summary>
        /// <param name="stacklocationid">The stack location of the object to set (including parent stack location ID's).</param>
        /// <param name="obj">The object to set and object at the specified location.</param>
        /// <returns>Always false.</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool retVal = false;
            if (stacklocationid == null) { return false; }
            return retVal;
        }
        
        /// <summary>
        /// A function that removes and deallocates any object contained within this object that has the given location id. This function is used mainly
        /// for objects being deleted.
        /// </summary>
        /// <param name="locationid">The Locationid of the object to remove and deallocate recursivley.</param>
        /// <param name="exactMatch">If true we will match the entire location id, otherwise if a child location contains the given location id then we
        /// will remove that as well.</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if(locationid == null) { return; }
            base.RemoveObjectAndChildren(locationid, exactMatch);

            bool objRemoved = false;
            for(int i=0; i<Microphones.Length; i++)
            {
                if (Microphones[i].LocationID.Equals(locationid))
                {
                    Microphones[i] = null;
                    objRemoved = true;
                }
                else
                {
                    bool PartialMatch = true;
                    // Every node of the shorter path is compared. For example, a child path of 4
                    // nodes against a given path of 3 compares nodes 0 to 2.
                    for(int j=0, Max=Math.Min(Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length); j<Max; j++)
                    {
                        if (!Microphones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            PartialMatch = false;
                            break;
                        }
                    }
                    // A partial match removes the whole child only when exactMatch is false.
                    // Otherwise the request is passed down so the child can remove a deeper object
                    // by exact path.
                    if (PartialMatch && !exactMatch)
                    {
                        Microphones[i] = null;
                        objRemoved = true;
                    }
                    else{ Microphones[i].RemoveObjectAndChildren(locationid, exactMatch); }
                }
            }
            // Each freed slot gets a fresh default child with the slot's index, so the array keeps
            // its length and the other items keep their slots.
            if(objRemoved) { for(int i=0; i<_Microphones.Length; i++) if(_Microphones[i] == null) _Microphones[i] = new CMicrophone { ObjectIndex = (uint)i }; OnPropertyChanged("Microphones"); }

            objRemoved = false;
            for(int i=0; i<Outputs.Length; i++)
            {
                if (Outputs[i].LocationID.Equals(locationid))
                {
                    Outputs[i] = null;
                    objRemoved = true;
                }
                else
                {
                    bool PartialMatch = true;
                    for(int j=0, Max=Math.Min(Outputs[i].LocationID.IDNode.Length, locationid.IDNode.Length); j<Max; j++)
                    {
                        if (!Outputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            PartialMatch = false;
                            break;
                        }
                    }
                    if (PartialMatch && !exactMatch)
                    {
                        Outputs[i] = null;
                        objRemoved = true;
                    }
                    else{ Outputs[i].RemoveObjectAndChildren(locationid, exactMatch); }
                }
            }
            if(objRemoved) { for(int i=0; i<_Outputs.Length; i++) if(_Outputs[i] == null) _Outputs[i] = new COutput { ObjectIndex = (uint)i }; OnPropertyChanged("Outputs"); }

            objRemoved = false;
            for(int i=0; i<VirtualReferences.Length; i++)
            {
                if (VirtualReferences[i].LocationID.Equals(locationid))
                {
                    VirtualReferences[i] = null;
                    objRemoved = true;
                }
                else
                {
                    bool PartialMatch = true;
                    for(int j=0, Max=Math.Min(VirtualReferences[i].LocationID.IDNode.Length, locationid.IDNode.Length); j<Max; j++)
                    {
                        if (!VirtualReferences[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            PartialMatch = false;
                            break;
                        }
                    }
                    if (PartialMatch && !exactMatch)
                    {
                        VirtualReferences[i] = null;
                        objRemoved = true;
                    }
                    else{ VirtualReferences[i].RemoveObjectAndChildren(locationid, exactMatch); }
                }
            }
            if(objRemoved) { for(int i=0; i<_VirtualReferences.Length; i++) if(_VirtualReferences[i] == null) _VirtualReferences[i] = new CVirtualReference { ObjectIndex = (uint)i }; OnPropertyChanged("VirtualReferences"); }

        }
        /// <summary>
        /// Sets the value of the specific property
        /// </summary>
        /// <param name="name">property name</param>
        /// <param name="obj">new value</param>
        /// <returns>True if property was set otherwise false</returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            var retVal = true;
            switch (name)
            {
                case "Microphones":
                    // A value of the wrong type throws InvalidCastException. A null value reaches
                    // the setter, which ignores it, yet true is still returned.
                    Microphones = (CMicrophone[])obj;
                    break;
                case "Outputs":
                    Outputs = (COutput[])obj;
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

        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Microphones":
                    return Microphones;
                case "Outputs":
                    return Outputs;
                case "VirtualReferences":
                    return VirtualReferences;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Generates an XElement Representation of the CTimp128DDeviceProps Object
        /// </summary>
        /// <param name="rootNode">XElement to place XML into</param>
        /// <returns>True if XML was generated, false if not</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null){return false;}
            try
            {
                // An empty name gives "Timp128DDeviceProps", and a name such as "Dev" gives
                // "Dev_Timp128DDeviceProps".
                var timp128ddevicepropsNode = new XElement(String.IsNullOrEmpty(name) == true ? "Timp128DDeviceProps" : name + "_Timp128DDeviceProps");
                timp128ddevicepropsNode.SetAttributeValue("XmlArrayIndex", index);
                // Any failure returns before rootNode.Add, so rootNode is left without a partial
                // element.
                if (!base.ToXml(ref timp128ddevicepropsNode)) { return false; }
                foreach (var attrib in _UnknownAttributes)
                { timp128ddevicepropsNode.SetAttributeValue(attrib.Name, attrib.Value); }
// Each child is written with its group name and slot index, which FromXml reads back through
// XmlArrayIndex.
if (Microphones[0] != null) { if (!Microphones[0].ToXml(ref timp128ddevicepropsNode, "Microphones", 0)) { return false; } }
if (Microphones[1] != null) { if (!Microphones[1].ToXml(ref timp128ddevicepropsNode, "Microphones", 1)) { return false; } }
if (Microphones[2] != null) { if (!Microphones[2].ToXml(ref timp128ddevicepropsNode, "Microphones", 2)) { return false; } }
if (Microphones[3] != null) { if (!Microphones[3].ToXml(ref timp128ddevicepropsNode, "Microphones", 3)) { return false; } }
if (Microphones[4] != null) { if (!Microphones[4].ToXml(ref timp128ddevicepropsNode, "Microphones", 4)) { return false; } }
if (Microphones[5] != null) { if (!Microphones[5].ToXml(ref timp128ddevicepropsNode, "Microphones", 5)) { return false; } }
if (Microphones[6] != null) { if (!Microphones[6].ToXml(ref timp128ddevicepropsNode, "Microphones", 6)) { return false; } }
if (Microphones[7] != null) { if (!Microphones[7].ToXml(ref timp128ddevicepropsNode, "Microphones", 7)) { return false; } }
if (Microphones[8] != null) { if (!Microphones[8].ToXml(ref timp128ddevicepropsNode, "Microphones", 8)) { return false; } }
if (Microphones[9] != null) { if (!Microphones[9].ToXml(ref timp128ddevicepropsNode, "Microphones", 9)) { return false; } }
if (Microphones[10] != null) { if (!Microphones[10].ToXml(ref timp128ddevicepropsNode, "Microphones", 10)) { return false; } }
if (Microphones[11] != null) { if (!Microphones[11].ToXml(ref timp128ddevicepropsNode, "Microphones", 11)) { return false; } }
if (Outputs[0] != null) { if (!Outputs[0].ToXml(ref timp128ddevicepropsNode, "Outputs", 0)) { return false; } }
if (Outputs[1] != null) { if (!Outputs[1].ToXml(ref timp128ddevicepropsNode, "Outputs", 1)) { return false; } }
if (Outputs[2] != null) { if (!Outputs[2].ToXml(ref timp128ddevicepropsNode, "Outputs", 2)) { return false; } }
if (Outputs[3] != null) { if (!Outputs[3].ToXml(ref timp128ddevicepropsNode, "Outputs", 3)) { return false; } }
if (Outputs[4] != null) { if (!Outputs[4].ToXml(ref timp128ddevicepropsNode, "Outputs", 4)) { return false; } }
if (Outputs[5] != null) { if (!Outputs[5].ToXml(ref timp128ddevicepropsNode, "Outputs", 5)) { return false; } }
if (Outputs[6] != null) { if (!Outputs[6].ToXml(ref timp128ddevicepropsNode, "Outputs", 6)) { return false; } }
if (Outputs[7] != null) { if (!Outputs[7].ToXml(ref timp128ddevicepropsNode, "Outputs", 7)) { return false; } }
if (VirtualReferences[0] != null) { if (!VirtualReferences[0].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 0)) { return false; } }
if (VirtualReferences[1] != null) { if (!VirtualReferences[1].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 1)) { return false; } }
if (VirtualReferences[2] != null) { if (!VirtualReferences[2].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 2)) { return false; } }
if (VirtualReferences[3] != null) { if (!VirtualReferences[3].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 3)) { return false; } }
if (VirtualReferences[4] != null) { if (!VirtualReferences[4].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 4)) { return false; } }
if (VirtualReferences[5] != null) { if (!VirtualReferences[5].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 5)) { return false; } }
if (VirtualReferences[6] != null) { if (!VirtualReferences[6].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 6)) { return false; } }
if (VirtualReferences[7] != null) { if (!VirtualReferences[7].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 7)) { return false; } }
if (VirtualReferences[8] != null) { if (!VirtualReferences[8].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 8)) { return false; } }
if (VirtualReferences[9] != null) { if (!VirtualReferences[9].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 9)) { return false; } }
if (VirtualReferences[10] != null) { if (!VirtualReferences[10].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 10)) { return false; } }
if (VirtualReferences[11] != null) { if (!VirtualReferences[11].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 11)) { return false; } }
if (VirtualReferences[12] != null) { if (!VirtualReferences[12].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 12)) { return false; } }
if (VirtualReferences[13] != null) { if (!VirtualReferences[13].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 13)) { return false; } }
if (VirtualReferences[14] != null) { if (!VirtualReferences[14].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 14)) { return false; } }
if (VirtualReferences[15] != null) { if (!VirtualReferences[15].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 15)) { return false; } }
if (VirtualReferences[16] != null) { if (!VirtualReferences[16].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 16)) { return false; } }
if (VirtualReferences[17] != null) { if (!VirtualReferences[17].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 17)) { return false; } }
if (VirtualReferences[18] != null) { if (!VirtualReferences[18].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 18)) { return false; } }
if (VirtualReferences[19] != null) { if (!VirtualReferences[19].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 19)) { return false; } }
if (VirtualReferences[20] != null) { if (!VirtualReferences[20].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 20)) { return false; } }
if (VirtualReferences[21] != null) { if (!VirtualReferences[21].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 21)) { return false; } }
if (VirtualReferences[22] != null) { if (!VirtualReferences[22].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 22)) { return false; } }
if (VirtualReferences[23] != null) { if (!VirtualReferences[23].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 23)) { return false; } }
if (VirtualReferences[24] != null) { if (!VirtualReferences[24].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 24)) { return false; } }
if (VirtualReferences[25] != null) { if (!VirtualReferences[25].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 25)) { return false; } }
if (VirtualReferences[26] != null) { if (!VirtualReferences[26].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 26)) { return false; } }
if (VirtualReferences[27] != null) { if (!VirtualReferences[27].ToXml(ref timp128ddevicepropsNode, "VirtualReferences", 27)) { return false; } }
                // Elements that were unknown on load are written back after the known children, so
                // they survive a load and save round trip.
                foreach (var unk in _UnknownNodes)
                { timp128ddevicepropsNode.Add(unk); }
                rootNode.Add(timp128ddevicepropsNode);
            }
            catch (ArgumentException){return false;}
            return true;
        }
        

        /// <summary>
        /// Populates the CTimp128DDeviceProps Object from the given XElement
        /// </summary>
        /// <param name="rootNode">XElement to retreive CTimp128DDeviceProps Object information from</param>
        /// <returns>True if successful populate, False if not</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true )
        {
            // Attributes and elements that are not recognised are kept rather than dropped.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null){return false;}
            bool retVal = true;
            uint arrayIndex = 0;
            // The unknown lists are cleared first, so loading twice does not duplicate them.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            foreach(var attrib in rootNode.Attributes())
            { 
                if (attrib.Name.LocalName == "XmlArrayIndex")
                { 
                    // The en-US culture makes number parsing independent of the machine's culture.
                    if (!String.IsNullOrEmpty(attrib.Value) && !String.IsNullOrWhiteSpace(attrib.Value)) {arrayIndex = Convert.ToUInt32(attrib.Value, new System.Globalization.CultureInfo("en-US")); }
                    continue;
                }
                else
                { 
                    _UnknownAttributes.Add(attrib); 
                    continue;
                }
            }
            foreach (var node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
					// Both the short and the prefixed element names are accepted, matching the
					// names ToXml produces.
					case "CP2DeviceProps":
                    case "CP2DeviceProps_CP2DeviceProps":
                        retVal = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal){return retVal;}
                        break;
					case "Microphones":
                    case "Microphones_Microphone":
						// The element's own XmlArrayIndex attribute picks the slot, overwriting
						// any index read from the root attribute. A missing, non-numeric or
						// out-of-range index fails the whole load, so a slot is never guessed. For
						// example, "11" fills the last microphone and "12" fails.
						if (!TryGetArrayIndex(node, Microphones.Length, out arrayIndex)) { return false; }
						retVal = Microphones[arrayIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal){return retVal;}
                        break;
					case "Outputs_Output":
					case "Outputs":
						if (!TryGetArrayIndex(node, Outputs.Length, out arrayIndex)) { return false; }
						retVal = Outputs[arrayIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal){return retVal;}
                        break;
					case "VirtualReferences":
                    case "VirtualReferences_VirtualReference":
						if (!TryGetArrayIndex(node, VirtualReferences.Length, out arrayIndex)) { return false; }
						retVal = VirtualReferences[arrayIndex].FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal){return retVal;}
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }
           // When notifications were held back during the load, they are switched back on and one
           // change event is raised for the whole object.
           if(!sendNotifications){_SendNotification = true;OnPropertyChanged("CTimp128DDeviceProps");}
           return retVal;
        }
        /// <summary>
        /// Reads the XmlArrayIndex attribute of the given node and checks that it lies within an array of the given length
        /// </summary>
        private static bool TryGetArrayIndex(XElement node, int length, out uint index)
        {
            // Returns false when the attribute is missing, is not a non-negative integer, or is
            // not below length.
            index = 0;
            var attrib = node.Attribute("XmlArrayIndex");
            return attrib != null
                && uint.TryParse(attrib.Value, System.Globalization.NumberStyles.Integer, new System.Globalization.CultureInfo("en-US"), out index)
                && index < length;
        }
        /// <summary>
        /// Removes all UnknownData
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
// Unknown data is cleared in every child as well as in this object.
Microphones[0].ClearExtraNodes();Microphones[1].ClearExtraNodes();Microphones[2].ClearExtraNodes();Microphones[3].ClearExtraNodes();Microphones[4].ClearExtraNodes();Microphones[5].ClearExtraNodes();Microphones[6].ClearExtraNodes();Microphones[7].ClearExtraNodes();Microphones[8].ClearExtraNodes();Microphones[9].ClearExtraNodes();Microphones[10].ClearExtraNodes();Microphones[11].ClearExtraNodes();Outputs[0].ClearExtraNodes();Outputs[1].ClearExtraNodes();Outputs[2].ClearExtraNodes();Outputs[3].ClearExtraNodes();Outputs[4].ClearExtraNodes();Outputs[5].ClearExtraNodes();Outputs[6].ClearExtraNodes();Outputs[7].ClearExtraNodes();VirtualReferences[0].ClearExtraNodes();VirtualReferences[1].ClearExtraNodes();VirtualReferences[2].ClearExtraNodes();VirtualReferences[3].ClearExtraNodes();VirtualReferences[4].ClearExtraNodes();VirtualReferences[5].ClearExtraNodes();VirtualReferences[6].ClearExtraNodes();VirtualReferences[7].ClearExtraNodes();VirtualReferences[8].ClearExtraNodes();VirtualReferences[9].ClearExtraNodes();VirtualReferences[10].ClearExtraNodes();VirtualReferences[11].ClearExtraNodes();VirtualReferences[12].ClearExtraNodes();VirtualReferences[13].ClearExtraNodes();VirtualReferences[14].ClearExtraNodes();VirtualReferences[15].ClearExtraNodes();VirtualReferences[16].ClearExtraNodes();VirtualReferences[17].ClearExtraNodes();VirtualReferences[18].ClearExtraNodes();VirtualReferences[19].ClearExtraNodes();VirtualReferences[20].ClearExtraNodes();VirtualReferences[21].ClearExtraNodes();VirtualReferences[22].ClearExtraNodes();VirtualReferences[23].ClearExtraNodes();VirtualReferences[24].ClearExtraNodes();VirtualReferences[25].ClearExtraNodes();VirtualReferences[26].ClearExtraNodes();VirtualReferences[27].ClearExtraNodes();
        }


        #endregion //Base Members

        #region Array Helpers

        
        /// <summary>
        /// Helper function to compare all data in the Microphones Array with the given CMicrophone Array
        /// </summary>
        /// <param name="other">Array to compare Microphones to</param>
        /// <returns>True if the arrays have the same size and equal elements, False if not</returns>
        public bool MicrophonesEquals(CMicrophone[] other)
        {
            bool retVal = true;
            // A null array or one of a different length is never equal. Elements are then compared
            // by slot.
            if (other == null || _Microphones.Length != other.Length) { return false; }
            for (int i = 0; i < other.Length; i++)
            {
                retVal = Microphones[i].Equals(other[i]);
                if (!retVal) { break; }
            }
            return retVal;
        }
        /// <summary>
        /// Helper function to compare all data in the Outputs Array with the given COutput Array
        /// </summary>
        /// <param name="other">Array to compare Outputs to</param>
        /// <returns>True if the arrays have the same size and equal elements, False if not</returns>
        public bool OutputsEquals(COutput[] other)
        {
            bool retVal = true;
            if (other == null || _Outputs.Length != other.Length) { return false; }
            for (int i = 0; i < other.Length; i++)
            {
                retVal = Outputs[i].Equals(other[i]);
                if (!retVal) { break; }
            }
            return retVal;
        }
        /// <summary>
        /// Helper function to compare all data in the VirtualReferences Array with the given CVirtualReference Array
        /// </summary>
        /// <param name="other">Array to compare VirtualReferences to</param>
        /// <returns>True if the arrays have the same size and equal elements, False if not</returns>
        public bool VirtualReferencesEquals(CVirtualReference[] other)
        {
            bool retVal = true;
            if (other == null || _VirtualReferences.Length != other.Length) { return false; }
            for (int i = 0; i < other.Length; i++)
            {
                retVal = VirtualReferences[i].Equals(other[i]);
                if (!retVal) { break; }
            }
            return retVal;
        }
        
        #endregion //Array Helpers

        #endregion //public members
        #region protected members

        /// <summary>
        /// Recursive Get Object From LocationID, Searches all Children to find Object with the LocationID given
        /// </summary>
        /// <param name="locationid">CLocationID to search for</param>
        /// <returns>The Child Object that has the given LocationID</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject retVal = null;
            // The base's own children are searched before microphones, outputs and virtual
            // references.
            retVal = base.GetObjectFromChild(locationid);
            if(retVal != null) { return retVal; }
            if (retVal == null) { for (int i = 0; i < _Microphones.Length; i++) { retVal = Microphones[i].GetObject(locationid); if (retVal != null) { break; } } }
            if (retVal == null) { for (int i = 0; i < _Outputs.Length; i++) { retVal = Outputs[i].GetObject(locationid); if (retVal != null) { break; } } }
            if (retVal == null) { for (int i = 0; i < _VirtualReferences.Length; i++) { retVal = VirtualReferences[i].GetObject(locationid); if (retVal != null) { break; } } }
            return retVal;
        }

        /// <summary>
        /// Recursive Get Room Object From LocationID, Searches all Children to find Object with the LocationID given
        /// </summary>
        /// <param name="roomlocationid">CLocationID to search for</param>
        /// <returns>The Child Object that has the given LocationID</returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object retVal = null;
            // Same order as GetObjectFromChild: the base first, then each group in turn.
            retVal = base.GetRoomObjectFromChild(roomlocationid);
            if (retVal != null) { return retVal; }
            if (retVal == null) { for (int i = 0; i < _Microphones.Length; i++) { retVal = Microphones[i].GetRoomObject(roomlocationid); if (retVal != null) { break; } } }
            if (retVal == null) { for (int i = 0; i < _Outputs.Length; i++) { retVal = Outputs[i].GetRoomObject(roomlocationid); if (retVal != null) { break; } } }
            if (retVal == null) { for (int i = 0; i < _VirtualReferences.Length; i++) { retVal = VirtualReferences[i].GetRoomObject(roomlocationid); if (retVal != null) { break; } } }
            return retVal;
        }
        #endregion //Protected
        #region Assignment Operators

        /// <summary>
        /// Creates a new CTimp128DDeviceProps Object that takes the base values of the given CCP2DeviceProps Object
        /// </summary>
        /// <param name="ccp2DeviceProps">CCP2DeviceProps to create copy from</param>
        public CTimp128DDeviceProps(CCP2DeviceProps ccp2DeviceProps):this()
        {
            // Only the base part is copied. Microphones, outputs and virtual references keep the
            // defaults set by this().
            base.SetValues(ccp2DeviceProps);
        }

        #endregion //Assignment Operators
    }
}
