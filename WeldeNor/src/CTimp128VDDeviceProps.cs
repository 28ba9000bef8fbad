using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Xml.Linq;
using System.ComponentModel;
using WeldeNor.Interfaces;

namespace WeldeNor {
    /// <summary>
	/// CTimp128VDDeviceProps object.
	/// </summary>
    public class CTimp128VDDeviceProps:CCP2DeviceProps, INotifyPropertyChanged, IHaveVoipProps
    {
        #region Attributes

        /// <summary>
        /// Array lengths are fixed at 12 microphones, 8 outputs and 28 virtual references. The
        /// setters keep these lengths, and FromXml indexes into them. Field initializers run before
        /// the base constructor, so the arrays exist even then, while their items come from the
        /// constructor and SetDefaultValues.
        /// </summary>
        private CMicrophone[] _Microphones = new CMicrophone[12];

        private COutput[] _Outputs = new COutput[8];

        private CVirtualReference[] _VirtualReferences = new CVirtualReference[28];

        #endregion // Attributes

        #region Class Constructors

		public CTimp128VDDeviceProps() : base()
		{
			// Array CMicrophone Microphones instantiation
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

            // Array COutput Outputs instantiation
            _Outputs[0] = new COutput();
            _Outputs[1] = new COutput();
            _Outputs[2] = new COutput();
            _Outputs[3] = new COutput();
            _Outputs[4] = new COutput();
            _Outputs[5] = new COutput();
            _Outputs[6] = new COutput();
            _Outputs[7] = new COutput();

            // Array CVirtualReference VirtualReferences instantiation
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
 
			// SetDefaultValues also creates any slot still null, so it does not depend on the loop
			// above. Defaults are set before ExtInitializer runs.
			SetDefaultValues();
			ExtInitializer();
        }

        /// <summary>
        /// this() runs first, so defaults and ExtInitializer are applied before the copy.
        /// ExtInitializer then runs a second time after SetValues.
        /// </summary>
        public CTimp128VDDeviceProps(CTimp128VDDeviceProps timp128vddeviceprops):this()
        {
            SetValues(timp128vddeviceprops);
			ExtInitializer();
        }

        /// <summary>
        /// Starts from defaults. Anything the XML leaves out keeps its default value.
        /// </summary>
        public CTimp128VDDeviceProps(ref XElement rootNode, string name = "") : this()
        {
            FromXml(rootNode, name);
        }

        #endregion // Class Constructors

        #region Properties

        public override Constants.EDataType DataType { get { return Constants.EDataType.Timp128VDDeviceProps; } }

        public CMicrophone[] Microphones
        {
            get
            {
                // The internal array itself is returned. Writes to its slots bypass the setter and
                // raise no change notification.
                return _Microphones;
            }

            set
            {
                // A null value is ignored, with no notification.
                if (value == null) return;
                
                // A fresh array of the fixed length (12) receives the items. Readers still holding
                // the old array no longer see this object's slots. CopyTo throws ArgumentException
                // when value has more than 12 items, and a shorter value leaves the trailing slots
                // null. The child objects themselves are not copied: both arrays hold the same
                // instances.
                _Microphones = new CMicrophone[_Microphones.Length];                
                value.CopyTo(_Microphones, 0);
                OnPropertyChanged("Microphones");
			}
        }

        public COutput[] Outputs
        {
            get
            {
                return _Outputs;
            }

            set
            {
                if (value == null) return;
                
                // Same rules as Microphones, with a fixed length of 8.
                _Outputs = new COutput[_Outputs.Length];                
                value.CopyTo(_Outputs, 0);
                OnPropertyChanged("Outputs");
			}
        }

        public CVirtualReference[] VirtualReferences
        {
            get
            {
                return _VirtualReferences;
            }

            set
            {
                if (value == null) return;
                
                // Same rules as Microphones, with a fixed length of 28.
                _VirtualReferences = new CVirtualReference[_VirtualReferences.Length];                
                value.CopyTo(_VirtualReferences, 0);
                OnPropertyChanged("VirtualReferences");
			}
        }

        #endregion // Properties

        #region Default Values

        public override void SetDefaultValues()
        {
            // Base defaults come first, then each slot in turn.
            base.SetDefaultValues();

                    if(_Microphones[0] == null) _Microphones[0] = new CMicrophone();
                    _Microphones[0].SetDefaultValues();
                    // ObjectIndex is assigned after the child's own SetDefaultValues, so it ends
                    // up equal to the slot number whatever the defaults hold.
                    _Microphones[0].ObjectIndex = 0;
                    if(_Microphones[1] == null) _Microphones[1] = new CMicrophone();
                    _Microphones[1].SetDefaultValues();
                    _Microphones[1].ObjectIndex = 1;
                    if(_Microphones[2] == null) _Microphones[2] = new CMicrophone();
                    _Microphones[2].SetDefaultValues();
                    _Microphones[2].ObjectIndex = 2;
                    if(_Microphones[3] == null) _Microphones[3] = new CMicrophone();
                    _Microphones[3].SetDefaultValues();
                    _Microphones[3].ObjectIndex = 3;
                    if(_Microphones[4] == null) _Microphones[4] = new CMicrophone();
                    _Microphones[4].SetDefaultValues();
                    _Microphones[4].ObjectIndex = 4;
                    if(_Microphones[5] == null) _Microphones[5] = new CMicrophone();
                    _Microphones[5].SetDefaultValues();
                    _Microphones[5].ObjectIndex = 5;
                    if(_Microphones[6] == null) _Microphones[6] = new CMicrophone();
                    _Microphones[6].SetDefaultValues();
                    _Microphones[6].ObjectIndex = 6;
                    if(_Microphones[7] == null) _Microphones[7] = new CMicrophone();
                    _Microphones[7].SetDefaultValues();
                    _Microphones[7].ObjectIndex = 7;
                    if(_Microphones[8] == null) _Microphones[8] = new CMicrophone();
                    _Microphones[8].SetDefaultValues();
                    _Microphones[8].ObjectIndex = 8;
                    if(_Microphones[9] == null) _Microphones[9] = new CMicrophone();
                    _Microphones[9].SetDefaultValues();
                    _Microphones[9].ObjectIndex = 9;
                    if(_Microphones[10] == null) _Microphones[10] = new CMicrophone();
                    _Microphones[10].SetDefaultValues();
                    _Microphones[10].ObjectIndex = 10;
                    if(_Microphones[11] == null) _Microphones[11] = new CMicrophone();
                    _Microphones[11].SetDefaultValues();
                    _Microphones[11].ObjectIndex = 11;
                    if(_Outputs[0] == null) _Outputs[0] = new COutput();
                    _Outputs[0].SetDefaultValues();
                    _Outputs[0].ObjectIndex = 0;
                    if(_Outputs[1] == null) _Outputs[1] = new COutput();
                    _Outputs[1].SetDefaultValues();
                    _Outputs[1].ObjectIndex = 1;
                    if(_Outputs[2] == null) _Outputs[2] = new COutput();
                    _Outputs[2].SetDefaultValues();
                    _Outputs[2].ObjectIndex = 2;
                    if(_Outputs[3] == null) _Outputs[3] = new COutput();
                    _Outputs[3].SetDefaultValues();
                    _Outputs[3].ObjectIndex = 3;
                    if(_Outputs[4] == null) _Outputs[4] = new COutput();
                    _Outputs[4].SetDefaultValues();
                    _Outputs[4].ObjectIndex = 4;
                    if(_Outputs[5] == null) _Outputs[5] = new COutput();
                    _Outputs[5].SetDefaultValues();
                    _Outputs[5].ObjectIndex = 5;
                    if(_Outputs[6] == null) _Outputs[6] = new COutput();
                    _Outputs[6].SetDefaultValues();
                    _Outputs[6].ObjectIndex = 6;
                    if(_Outputs[7] == null) _Outputs[7] = new COutput();
                    _Outputs[7].SetDefaultValues();
                    _Outputs[7].ObjectIndex = 7;
                    if(_VirtualReferences[0] == null) _VirtualReferences[0] = new CVirtualReference();
                    _VirtualReferences[0].SetDefaultValues();
                    _VirtualReferences[0].ObjectIndex = 0;
                    if(_VirtualReferences[1] == null) _VirtualReferences[1] = new CVirtualReference();
                    _VirtualReferences[1].SetDefaultValues();
                    _VirtualReferences[1].ObjectIndex = 1;
                    if(_VirtualReferences[2] == null) _VirtualReferences[2] = new CVirtualReference();
                    _VirtualReferences[2].SetDefaultValues();
                    _VirtualReferences[2].ObjectIndex = 2;
                    if(_VirtualReferences[3] == null) _VirtualReferences[3] = new CVirtualReference();
                    _VirtualReferences[3].SetDefaultValues();
                    _VirtualReferences[3].ObjectIndex = 3;
                    if(_VirtualReferences[4] == null) _VirtualReferences[4] = new CVirtualReference();
                    _VirtualReferences[4].SetDefaultValues();
                    _VirtualReferences[4].ObjectIndex = 4;
                    if(_VirtualReferences[5] == null) _VirtualReferences[5] = new CVirtualReference();
                    _VirtualReferences[5].SetDefaultValues();
                    _VirtualReferences[5].ObjectIndex = 5;
                    if(_VirtualReferences[6] == null) _VirtualReferences[6] = new CVirtualReference();
                    _VirtualReferences[6].SetDefaultValues();
                    _VirtualReferences[6].ObjectIndex = 6;
                    if(_VirtualReferences[7] == null) _VirtualReferences[7] = new CVirtualReference();
                    _VirtualReferences[7].SetDefaultValues();
                    _VirtualReferences[7].ObjectIndex = 7;
                    if(_VirtualReferences[8] == null) _VirtualReferences[8] = new CVirtualReference();
                    _VirtualReferences[8].SetDefaultValues();
                    _VirtualReferences[8].ObjectIndex = 8;
                    if(_VirtualReferences[9] == null) _VirtualReferences[9] = new CVirtualReference();
                    _VirtualReferences[9].SetDefaultValues();
                    _VirtualReferences[9].ObjectIndex = 9;
                    if(_VirtualReferences[10] == null) _VirtualReferences[10] = new CVirtualReference();
                    _VirtualReferences[10].SetDefaultValues();
                    _VirtualReferences[10].ObjectIndex = 10;
                    if(_VirtualReferences[11] == null) _VirtualReferences[11] = new CVirtualReference();
                    _VirtualReferences[11].SetDefaultValues();
                    _VirtualReferences[11].ObjectIndex = 11;
                    if(_VirtualReferences[12] == null) _VirtualReferences[12] = new CVirtualReference();
                    _VirtualReferences[12].SetDefaultValues();
                    _VirtualReferences[12].ObjectIndex = 12;
                    if(_VirtualReferences[13] == null) _VirtualReferences[13] = new CVirtualReference();
                    _VirtualReferences[13].SetDefaultValues();
                    _VirtualReferences[13].ObjectIndex = 13;
                    if(_VirtualReferences[14] == null) _VirtualReferences[14] = new CVirtualReference();
                    _VirtualReferences[14].SetDefaultValues();
                    _VirtualReferences[14].ObjectIndex = 14;
                    if(_VirtualReferences[15] == null) _VirtualReferences[15] = new CVirtualReference();
                    _VirtualReferences[15].SetDefaultValues();
                    _VirtualReferences[15].ObjectIndex = 15;
                    if(_VirtualReferences[16] == null) _VirtualReferences[16] = new CVirtualReference();
                    _VirtualReferences[16].SetDefaultValues();
                    _VirtualReferences[16].ObjectIndex = 16;
                    if(_VirtualReferences[17] == null) _VirtualReferences[17] = new CVirtualReference();
                    _VirtualReferences[17].SetDefaultValues();
                    _VirtualReferences[17].ObjectIndex = 17;
                    if(_VirtualReferences[18] == null) _VirtualReferences[18] = new CVirtualReference();
                    _VirtualReferences[18].SetDefaultValues();
                    _VirtualReferences[18].ObjectIndex = 18;
                    if(_VirtualReferences[19] == null) _VirtualReferences[19] = new CVirtualReference();
                    _VirtualReferences[19].SetDefaultValues();
                    _VirtualReferences[19].ObjectIndex = 19;
                    if(_VirtualReferences[20] == null) _VirtualReferences[20] = new CVirtualReference();
                    _VirtualReferences[20].SetDefaultValues();
                    _VirtualReferences[20].ObjectIndex = 20;
                    if(_VirtualReferences[21] == null) _VirtualReferences[21] = new CVirtualReference();
                    _VirtualReferences[21].SetDefaultValues();
                    _VirtualReferences[21].ObjectIndex = 21;
                    if(_VirtualReferences[22] == null) _VirtualReferences[22] = new CVirtualReference();
                    _VirtualReferences[22].SetDefaultValues();
                    _VirtualReferences[22].ObjectIndex = 22;
                    if(_VirtualReferences[23] == null) _VirtualReferences[23] = new CVirtualReference();
                    _VirtualReferences[23].SetDefaultValues();
                    _VirtualReferences[23].ObjectIndex = 23;
                    if(_VirtualReferences[24] == null) _VirtualReferences[24] = new CVirtualReference();
                    _VirtualReferences[24].SetDefaultValues();
                    _VirtualReferences[24].ObjectIndex = 24;
                    if(_VirtualReferences[25] == null) _VirtualReferences[25] = new CVirtualReference();
                    _VirtualReferences[25].SetDefaultValues();
                    _VirtualReferences[25].ObjectIndex = 25;
                    if(_VirtualReferences[26] == null) _VirtualReferences[26] = new CVirtualReference();
                    _VirtualReferences[26].SetDefaultValues();
                    _VirtualReferences[26].ObjectIndex = 26;
                    if(_VirtualReferences[27] == null) _VirtualReferences[27] = new CVirtualReference();
                    _VirtualReferences[27].SetDefaultValues();
                    _VirtualReferences[27].ObjectIndex = 27;
        }

        #endregion // Default Values

        #region Object Overrides

        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;
            // Null or any other type leaves this object unchanged and raises no error.
            CTimp128VDDeviceProps IsObjectTypeOf = obj as CTimp128VDDeviceProps;
            if (IsObjectTypeOf == null) return;
            base.SetValues(IsObjectTypeOf);

            // Values are copied into the existing children one slot at a time, so this instance
            // keeps its own arrays and child objects. Every slot on this side must hold an item.
            Microphones[0].SetValues(IsObjectTypeOf.Microphones[0]);
            Microphones[1].SetValues(IsObjectTypeOf.Microphones[1]);
            Microphones[2].SetValues(IsObjectTypeOf.Microphones[2]);
            Microphones[3].SetValues(IsObjectTypeOf.Microphones[3]);
            Microphones[4].SetValues(IsObjectTypeOf.Microphones[4]);
            Microphones[5].SetValues(IsObjectTypeOf.Microphones[5]);
            Microphones[6].SetValues(IsObjectTypeOf.Microphones[6]);
            Microphones[7].SetValues(IsObjectTypeOf.Microphones[7]);
            Microphones[8].SetValues(IsObjectTypeOf.Microphones[8]);
            Microphones[9].SetValues(IsObjectTypeOf.Microphones[9]);
            Microphones[10].SetValues(IsObjectTypeOf.Microphones[10]);
            Microphones[11].SetValues(IsObjectTypeOf.Microphones[11]);
            Outputs[0].SetValues(IsObjectTypeOf.Outputs[0]);
            Outputs[1].SetValues(IsObjectTypeOf.Outputs[1]);
            Outputs[2].SetValues(IsObjectTypeOf.Outputs[2]);
            Outputs[3].SetValues(IsObjectTypeOf.Outputs[3]);
            Outputs[4].SetValues(IsObjectTypeOf.Outputs[4]);
            Outputs[5].SetValues(IsObjectTypeOf.Outputs[5]);
            Outputs[6].SetValues(IsObjectTypeOf.Outputs[6]);
            Outputs[7].SetValues(IsObjectTypeOf.Outputs[7]);
            VirtualReferences[0].SetValues(IsObjectTypeOf.VirtualReferences[0]);
            VirtualReferences[1].SetValues(IsObjectTypeOf.VirtualReferences[1]);
            VirtualReferences[2].SetValues(IsObjectTypeOf.VirtualReferences[2]);
            VirtualReferences[3].SetValues(IsObjectTypeOf.VirtualReferences[3]);
            VirtualReferences[4].SetValues(IsObjectTypeOf.VirtualReferences[4]);
            VirtualReferences[5].SetValues(IsObjectTypeOf.VirtualReferences[5]);
            VirtualReferences[6].SetValues(IsObjectTypeOf.VirtualReferences[6]);
            VirtualReferences[7].SetValues(IsObjectTypeOf.VirtualReferences[7]);
            VirtualReferences[8].SetValues(IsObjectTypeOf.VirtualReferences[8]);
            VirtualReferences[9].SetValues(IsObjectTypeOf.VirtualReferences[9]);
            VirtualReferences[10].SetValues(IsObjectTypeOf.VirtualReferences[10]);
            VirtualReferences[11].SetValues(IsObjectTypeOf.VirtualReferences[11]);
            VirtualReferences[12].SetValues(IsObjectTypeOf.VirtualReferences[12]);
            VirtualReferences[13].SetValues(IsObjectTypeOf.VirtualReferences[13]);
            VirtualReferences[14].SetValues(IsObjectTypeOf.VirtualReferences[14]);
            VirtualReferences[15].SetValues(IsObjectTypeOf.VirtualReferences[15]);
            VirtualReferences[16].SetValues(IsObjectTypeOf.VirtualReferences[16]);
            VirtualReferences[17].SetValues(IsObjectTypeOf.VirtualReferences[17]);
            VirtualReferences[18].SetValues(IsObjectTypeOf.VirtualReferences[18]);
            VirtualReferences[19].SetValues(IsObjectTypeOf.VirtualReferences[19]);
            VirtualReferences[20].SetValues(IsObjectTypeOf.VirtualReferences[20]);
            VirtualReferences[21].SetValues(IsObjectTypeOf.VirtualReferences[21]);
            VirtualReferences[22].SetValues(IsObjectTypeOf.VirtualReferences[22]);
            VirtualReferences[23].SetValues(IsObjectTypeOf.VirtualReferences[23]);
            VirtualReferences[24].SetValues(IsObjectTypeOf.VirtualReferences[24]);
            VirtualReferences[25].SetValues(IsObjectTypeOf.VirtualReferences[25]);
            VirtualReferences[26].SetValues(IsObjectTypeOf.VirtualReferences[26]);
            VirtualReferences[27].SetValues(IsObjectTypeOf.VirtualReferences[27]);
        }

        public override bool Equals(object other)
        {
			CTimp128VDDeviceProps IsObjectTypeOf = other as CTimp128VDDeviceProps;
            if(IsObjectTypeOf == null) return false;
            // The base part is compared first, then every slot in array order. The first
            // difference ends the comparison.
            return
                base.Equals(other) &&
                Microphones[0].Equals(IsObjectTypeOf.Microphones[0]) &&
                Microphones[1].Equals(IsObjectTypeOf.Microphones[1]) &&
                Microphones[2].Equals(IsObjectTypeOf.Microphones[2]) &&
                Microphones[3].Equals(IsObjectTypeOf.Microphones[3]) &&
                Microphones[4].Equals(IsObjectTypeOf.Microphones[4]) &&
                Microphones[5].Equals(IsObjectTypeOf.Microphones[5]) &&
                Microphones[6].Equals(IsObjectTypeOf.Microphones[6]) &&
                Microphones[7].Equals(IsObjectTypeOf.Microphones[7]) &&
                Microphones[8].Equals(IsObjectTypeOf.Microphones[8]) &&
                Microphones[9].Equals(IsObjectTypeOf.Microphones[9]) &&
                Microphones[10].Equals(IsObjectTypeOf.Microphones[10]) &&
                Microphones[11].Equals(IsObjectTypeOf.Microphones[11]) &&
                Outputs[0].Equals(IsObjectTypeOf.Outputs[0]) &&
                Outputs[1].Equals(IsObjectTypeOf.Outputs[1]) &&
                Outputs[2].Equals(IsObjectTypeOf.Outputs[2]) &&
                Outputs[3].Equals(IsObjectTypeOf.Outputs[3]) &&
                Outputs[4].Equals(IsObjectTypeOf.Outputs[4]) &&
                Outputs[5].Equals(IsObjectTypeOf.Outputs[5]) &&
                Outputs[6].Equals(IsObjectTypeOf.Outputs[6]) &&
                Outputs[7].Equals(IsObjectTypeOf.Outputs[7]) &&
                VirtualReferences[0].Equals(IsObjectTypeOf.VirtualReferences[0]) &&
                VirtualReferences[1].Equals(IsObjectTypeOf.VirtualReferences[1]) &&
                VirtualReferences[2].Equals(IsObjectTypeOf.VirtualReferences[2]) &&
                VirtualReferences[3].Equals(IsObjectTypeOf.VirtualReferences[3]) &&
                VirtualReferences[4].Equals(IsObjectTypeOf.VirtualReferences[4]) &&
                VirtualReferences[5].Equals(IsObjectTypeOf.VirtualReferences[5]) &&
                VirtualReferences[6].Equals(IsObjectTypeOf.VirtualReferences[6]) &&
                VirtualReferences[7].Equals(IsObjectTypeOf.VirtualReferences[7]) &&
                VirtualReferences[8].Equals(IsObjectTypeOf.VirtualReferences[8]) &&
                VirtualReferences[9].Equals(IsObjectTypeOf.VirtualReferences[9]) &&
                VirtualReferences[10].Equals(IsObjectTypeOf.VirtualReferences[10]) &&
                VirtualReferences[11].Equals(IsObjectTypeOf.VirtualReferences[11]) &&
                VirtualReferences[12].Equals(IsObjectTypeOf.VirtualReferences[12]) &&
                VirtualReferences[13].Equals(IsObjectTypeOf.VirtualReferences[13]) &&
                VirtualReferences[14].Equals(IsObjectTypeOf.VirtualReferences[14]) &&
                VirtualReferences[15].Equals(IsObjectTypeOf.VirtualReferences[15]) &&
                VirtualReferences[16].Equals(IsObjectTypeOf.VirtualReferences[16]) &&
                VirtualReferences[17].Equals(IsObjectTypeOf.VirtualReferences[17]) &&
                VirtualReferences[18].Equals(IsObjectTypeOf.VirtualReferences[18]) &&
                VirtualReferences[19].Equals(IsObjectTypeOf.VirtualReferences[19]) &&
                VirtualReferences[20].Equals(IsObjectTypeOf.VirtualReferences[20]) &&
                VirtualReferences[21].Equals(IsObjectTypeOf.VirtualReferences[21]) &&
                VirtualReferences[22].Equals(IsObjectTypeOf.VirtualReferences[22]) &&
                VirtualReferences[23].Equals(IsObjectTypeOf.VirtualReferences[23]) &&
                VirtualReferences[24].Equals(IsObjectTypeOf.VirtualReferences[24]) &&
                VirtualReferences[25].Equals(IsObjectTypeOf.VirtualReferences[25]) &&
                VirtualReferences[26].Equals(IsObjectTypeOf.VirtualReferences[26]) &&
                VirtualReferences[27].Equals(IsObjectTypeOf.VirtualReferences[27]) &&
                true;
        }

        public override int GetHashCode()
        {
            // Only base state feeds the hash. Objects equal under Equals are also equal under
            // base.Equals, so they share a hash as long as the base pair agrees. Objects that
            // differ only in their children may collide, which the hash contract allows.
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // Children are not checked. Validity comes from the base part alone.
            return base.IsValid();
        }

        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;
            // With addNode false, nodes is only checked for null. The current LocationID path is
            // kept and passed on as it is.
            if (addNode)
            {
                // This device's node holds its ObjectIndex with type 1116 and goes after the
                // parent's path.
                CIDNode node = new CIDNode() { ObjectID = ObjectIndex, Type = 1116 };
                // The caller's array is copied, not changed. For example, a parent path of 2 nodes
                // gives a 3-node path with this device's node last.
                CIDNode[] tempNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                    tempNodes[i] = nodes[i];
                tempNodes[tempNodes.Length - 1] = node;
                LocationID.IDNode = tempNodes;
            }
            // Passing false stops the base from adding a second node for this object.
            base.SetLocationNodes(LocationID.IDNode, false);


            // Each child gets this device's full path and adds its own node to it.
            foreach (CMicrophone child in _Microphones)
                child.SetLocationNodes(LocationID.IDNode, true);
            foreach (COutput child in _Outputs)
                child.SetLocationNodes(LocationID.IDNode, true);
            foreach (CVirtualReference child in _VirtualReferences)
                child.SetLocationNodes(LocationID.IDNode, true);

        }
        /// <summary>
        /// Gets object at location ID
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null) return obj;
            // check to see if the device with the location
            CLocationID myLid = LocationID;
            if (myLid.IDNode.Length > locationid.IDNode.Length) return null; // the devices location ID is greater than the given location ID.... can't be a match
            bool match = true;
            // Every node of this device's path must equal the node at the same position in
            // locationid, so this path must be a prefix of it.
            for (ushort i = 0; i < myLid.IDNode.Length; ++i)
            {
                if (!myLid.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    match = false;
                    break; // not a match
                }
            }
            if (match)
            {
                // For example, with own path [a, b], locationid [a, b, c] searches the children,
                // [a, b] returns this object, and [a, x] returns null.
                if (locationid.IDNode.Length > myLid.IDNode.Length)
                    obj = GetObjectFromChild(locationid);
                else
                    obj = this;
            }
            return obj;
        }

        /// <summary>
        /// Sets object at locationid
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool returnedValue = false;
            if (locationid == null) return false;
            return returnedValue;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool returnedValue = false;
            if (roomlocationid == null) return false;
            return returnedValue;
        }

        /// <summary>
        /// Get Value at locationID
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="propertyid"></param>
        /// <returns></returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnValue = null;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                // When the location resolves to this object, base handles it. Calling obj.GetValue
                // here would call this override again and never end.
                if (obj is CTimp128VDDeviceProps)
                {
                    returnValue = base.GetValue(locationid, propertyid);
                }
                else
                {
                    // obj is dynamic, so this call binds at run time to the GetValue of the
                    // child's actual type, and the full location ID is passed on. A null
                    // locationid or a location that matches nothing gives null.
                    returnValue = obj.GetValue(locationid, propertyid);
                }
            }

            return returnValue;
        }

        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object returnValue = null;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CTimp128VDDeviceProps)
                {
                    // Same dispatch as GetValue, using the room lookup. Base takes the call when
                    // the result is this object, which avoids recursion.
                    returnValue = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    returnValue = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return returnValue;
        }

        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object returnValue = null;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CTimp128VDDeviceProps)
                {
                    // Same dispatch as GetValue, using the stack lookup.
                    returnValue = base.GetStackValue(stacklocationid, propertyid);
                }
                else
                {
                    returnValue = obj.GetStackValue(stacklocationid, propertyid);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Set Value at locationID
        /// </summary>
        /// <param name="locationid"></param>
        /// <param name="propertyid"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool returnValue = false;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                // Base handles this object itself, for the same recursion reason as in GetValue.
                // When nothing matches, the result is false.
                if (obj is CTimp128VDDeviceProps)
                {
                    returnValue = base.SetValue(locationid, propertyid, value);
                }
                else
                {
                    returnValue = obj.SetValue(locationid, propertyid, value);
                }
            }

            return returnValue;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool returnValue = false;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                // Same dispatch as SetValue, using the room lookup.
                if (obj is CTimp128VDDeviceProps)
                {
                    returnValue = base.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    returnValue = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return returnValue;
        }

        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool returnValue = false;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                // Same dispatch as SetValue, using the stack lookup.
                if (obj is CTimp128VDDeviceProps)
                {
                    returnValue = base.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    returnValue = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return returnValue;
        }



        #endregion // Object Overrides

        #region ICloneable

        public override CBaseObject Clone()
        {
			// The copy constructor builds new children and copies values into them. The clone
			// therefore shares none of the child objects held in these arrays.
			return new CTimp128VDDeviceProps(this);
        }

        #endregion // ICloneable

        #region Child Methods
        /// <summary>
        /// returns first found room object at location id
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns></returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;
			if(obj == null)
			{
                // Children are asked in the order microphones, outputs, virtual references. The
                // first non-null answer wins, and later children are not asked. This object's own
                // location is never compared.
                foreach (CMicrophone child in _Microphones)
                {
                    obj = child.GetRoomObject(locationid);
                    if(obj != null) break;
                }
            }
			if(obj == null)
			{
                foreach (COutput child in _Outputs)
                {
                    obj = child.GetRoomObject(locationid);
                    if(obj != null) break;
                }
            }
			if(obj == null)
			{
                foreach (CVirtualReference child in _VirtualReferences)
                {
                    obj = child.GetRoomObject(locationid);
                    if(obj != null) break;
                }
            }
            return obj;
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool returnedValue = false;
            // A null obj returns false before any child is asked.
            if (obj == null) return false;
            if(!returnedValue)
			{
                // The first child that accepts obj ends the search, so at most one child receives
                // it.
                foreach (CMicrophone child in _Microphones)
                {
                    returnedValue = child.SetRoomObjectByParent(parentlocationid, obj);
                    if(returnedValue) break;
                 }
            }
            if(!returnedValue)
			{
                foreach (COutput child in _Outputs)
                {
                    returnedValue = child.SetRoomObjectByParent(parentlocationid, obj);
                    if(returnedValue) break;
                 }
            }
            if(!returnedValue)
			{
                foreach (CVirtualReference child in _VirtualReferences)
                {
                    returnedValue = child.SetRoomObjectByParent(parentlocationid, obj);
                    if(returnedValue) break;
                 }
            }
            return returnedValue;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool returnedValue = false;
            foreach (CMicrophone child in _Microphones)
            {
                returnedValue = child.RemoveRoomObject(parentlocationid, rmlocationid);
                if(returnedValue) break;
            }
            foreach (COutput child in _Outputs)
            {
                // Once a microphone has reported a removal, returnedValue is already true. The ||
                // then skips the call and the loop breaks at its first item, and the last loop
                // behaves the same way, so at most one child removes anything.
                returnedValue = returnedValue || child.RemoveRoomObject(parentlocationid, rmlocationid);
                if(returnedValue) break;
            }
            foreach (CVirtualReference child in _VirtualReferences)
            {
                returnedValue = returnedValue || child.RemoveRoomObject(parentlocationid, rmlocationid);
                if(returnedValue) break;
            }
            return  returnedValue;
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;

            CIDNode[] tempNodes = nodes;
            if (addNode)
                tempNodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            // Base gets the finished path with both flags off, so it adds no node of its own.
            base.SetRoomLocationNodes(tempNodes, false, false);

            // Each filled child is told to add its own node and a parent node. Null slots are
            // passed over.
            foreach (CMicrophone child in _Microphones)
                if(child is not null) child.SetRoomLocationNodes(tempNodes, true, true);
            foreach (COutput child in _Outputs)
                if(child is not null) child.SetRoomLocationNodes(tempNodes, true, true);
            foreach (CVirtualReference child in _VirtualReferences)
                if(child is not null) child.SetRoomLocationNodes(tempNodes, true, true);

        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // don't set my locationID

            if (nodes == null) return;
            // Neither this object's path nor the base part is updated here. nodes and addNode go
            // unchanged to every filled child.
            foreach (CMicrophone child in _Microphones)
                if(child is not null) child.SetStackLocationNodes(nodes, addNode);
            foreach (COutput child in _Outputs)
                if(child is not null) child.SetStackLocationNodes(nodes, addNode);
            foreach (CVirtualReference child in _VirtualReferences)
                if(child is not null) child.SetStackLocationNodes(nodes, addNode);
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if(obj == null)
            {
                // Same search order as GetRoomObject. The first child that returns an object wins.
                foreach (CMicrophone child in _Microphones)
                {
                    obj = child.GetStackObject(locationid);
                    if(obj != null) break;
                }
            }
            if(obj == null)
            {
                foreach (COutput child in _Outputs)
                {
                    obj = child.GetStackObject(locationid);
                    if(obj != null) break;
                }
            }
            if(obj == null)
            {
                foreach (CVirtualReference child in _VirtualReferences)
                {
                    obj = child.GetStackObject(locationid);
                    if(obj != null) break;
                }
            }
            return obj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool returnedValue = false;
            if (stacklocationid == null) return false;
            return returnedValue;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;
            // The base part is handled first, before any slot is looked at.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            bool objectsRemoved = false;
            for (int i = 0; i < Microphones.Length; ++i)
            {
                // Every slot must hold an item, since each one is read directly.
                if (Microphones[i].LocationID.Equals(locationid))
                {
                    // This writes into the internal array through the getter, not the setter, so
                    // no notification is raised per slot. One notification is raised after the
                    // refill below.
                    Microphones[i] = null;
                    objectsRemoved = true;
                }
                else
                {
                    bool match = true;
                    // Only the nodes that both paths have are compared. For example, a child at
                    // [1, 2, 3] and locationid [1, 2] agree on the first two nodes and count as a
                    // match. A child with an empty path compares no nodes and also counts as a
                    // match.
                    for (int j = 0, j_count = Math.Min(Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < j_count; ++j)
                    {
                        if (!Microphones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            match = false;
                            break; // not a match
                        }
                    }
                    // With exactMatch set, only a slot whose path equals locationid is cleared.
                    // Without it, a prefix match clears the whole child. A child that stays is
                    // asked to remove matching objects inside itself.
                    if (match && !exactMatch)
                    {
                        Microphones[i] = null;
                        objectsRemoved = true;
                    }
                    else
                    {
                        Microphones[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }

                }
            }
            // Each freed slot gets a fresh default child with the slot's index, so the array keeps
            // its length and the other items keep their slots.
            if (objectsRemoved)
            {
                // A refilled child gets only its slot index. No location nodes are set for it in
                // this method.
                for (int i = 0; i < _Microphones.Length; ++i)
                    if (_Microphones[i] == null) _Microphones[i] = new CMicrophone { ObjectIndex = (uint)i };
                OnPropertyChanged("Microphones");
            }
            // Reset so that each array raises its own notification only when one of its own slots
            // changed.
            objectsRemoved = false;
            for (int i = 0; i < Outputs.Length; ++i)
            {
                if (Outputs[i].LocationID.Equals(locationid))
                {
                    Outputs[i] = null;
                    objectsRemoved = true;
                }
                else
                {
                    bool match = true;
                    for (int j = 0, j_count = Math.Min(Outputs[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < j_count; ++j)
                    {
                        if (!Outputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            match = false;
                            break; // not a match
                        }
                    }
                    if (match && !exactMatch)
                    {
                        Outputs[i] = null;
                        objectsRemoved = true;
                    }
                    else
                    {
                        Outputs[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }

                }
            }
            if (objectsRemoved)
            {
                for (int i = 0; i < _Outputs.Length; ++i)
                    if (_Outputs[i] == null) _Outputs[i] = new COutput { ObjectIndex = (uint)i };
                OnPropertyChanged("Outputs");
            }
            objectsRemoved = false;
            for (int i = 0; i < VirtualReferences.Length; ++i)
            {
                if (VirtualReferences[i].LocationID.Equals(locationid))
                {
                    VirtualReferences[i] = null;
                    objectsRemoved = true;
                }
                else
                {
                    bool match = true;
                    for (int j = 0, j_count = Math.Min(VirtualReferences[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < j_count; ++j)
                    {
                        if (!VirtualReferences[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                        {
                            match = false;
                            break; // not a match
                        }
                    }
                    if (match && !exactMatch)
                    {
                        VirtualReferences[i] = null;
                        objectsRemoved = true;
                    }
                    else
                    {
                        VirtualReferences[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }

                }
            }
            if (objectsRemoved)
            {
                for (int i = 0; i < _VirtualReferences.Length; ++i)
                    if (_VirtualReferences[i] == null) _VirtualReferences[i] = new CVirtualReference { ObjectIndex = (uint)i };
                OnPropertyChanged("VirtualReferences");
            }
        }

        /// <summary>
        /// Sets the value of a variable contained.
        /// </summary>
        /// <param name="name"> the name of the variable</param>
        /// <param name="obj"> the new value of the variable </param>
        /// <returns></returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool returnValue = true;
            switch (name)
            {
                case "Microphones":
                    // obj must be a CMicrophone[] or null, or the cast throws
                    // InvalidCastException. A null obj is ignored by the setter, yet the method
                    // still returns true.
                    Microphones = (CMicrophone[])obj;
                    break;
                case "Outputs":
                    Outputs = (COutput[])obj;
                    break;
                case "VirtualReferences":
                    VirtualReferences = (CVirtualReference[])obj;
                    break;
                default:
                    // Names not handled here go to base, and its result is returned.
                    returnValue = base.SetObjectProperty(name, obj);
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Gets the value of a variable contained.
        /// </summary>
        /// <param name="name"> the name of the variable</param>
        /// <returns></returns>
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

        #endregion // //Child functions

        #region XML Overrides

        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) return false;
            bool returnedValue;
            try
            {
                // With no name, the element is "Timp128VDDeviceProps". With name "Dev", it is
                // "Dev_Timp128VDDeviceProps".
                XElement xelement = new XElement(string.IsNullOrEmpty(name) ? "Timp128VDDeviceProps" : name + "_Timp128VDDeviceProps");
                xelement.SetAttributeValue("XmlArrayIndex", index);

                // Base values go into the new element first. A failure there stops before any
                // child is written.
                returnedValue = base.ToXml(ref xelement);
                if (!returnedValue) return returnedValue;

                // Kept attributes are set after the base values. SetAttributeValue replaces a
                // value of the same name, so a kept attribute wins over one the base wrote under
                // that name.
                foreach(XAttribute unknownAttribute in _UnknownAttributes)
                    xelement.SetAttributeValue(unknownAttribute.Name, unknownAttribute.Value);
                
                // Each item is written under its array name with its slot number as the index.
                // FromXml picks the slot from the child's XmlArrayIndex, so the two must agree.
                // Null slots are skipped and leave no element.
                if(Microphones[0] is not null)
                {
                    returnedValue = Microphones[0].ToXml(ref xelement, "Microphones", 0);
                    if (!returnedValue) return returnedValue;
                }
                if(Microphones[1] is not null)
                {
                    returnedValue = Microphones[1].ToXml(ref xelement, "Microphones", 1);
                    if (!returnedValue) return returnedValue;
                }
                if(Microphones[2] is not null)
                {
                    returnedValue = Microphones[2].ToXml(ref xelement, "Microphones", 2);
                    if (!returnedValue) return returnedValue;
                }
                if(Microphones[3] is not null)
                {
                    returnedValue = Microphones[3].ToXml(ref xelement, "Microphones", 3);
                    if (!returnedValue) return returnedValue;
                }
                if(Microphones[4] is not null)
                {
                    returnedValue = Microphones[4].ToXml(ref xelement, "Microphones", 4);
                    if (!returnedValue) return returnedValue;
                }
                if(Microphones[5] is not null)
                {
                    returnedValue = Microphones[5].ToXml(ref xelement, "Microphones", 5);
                    if (!returnedValue) return returnedValue;
                }
                if(Microphones[6] is not null)
                {
                    returnedValue = Microphones[6].ToXml(ref xelement, "Microphones", 6);
                    if (!returnedValue) return returnedValue;
                }
                if(Microphones[7] is not null)
                {
                    returnedValue = Microphones[7].ToXml(ref xelement, "Microphones", 7);
                    if (!returnedValue) return returnedValue;
                }
                if(Microphones[8] is not null)
                {
                    returnedValue = Microphones[8].ToXml(ref xelement, "Microphones", 8);
                    if (!returnedValue) return returnedValue;
                }
                if(Microphones[9] is not null)
                {
                    returnedValue = Microphones[9].ToXml(ref xelement, "Microphones", 9);
                    if (!returnedValue) return returnedValue;
                }
                if(Microphones[10] is not null)
                {
                    returnedValue = Microphones[10].ToXml(ref xelement, "Microphones", 10);
                    if (!returnedValue) return returnedValue;
                }
                if(Microphones[11] is not null)
                {
                    returnedValue = Microphones[11].ToXml(ref xelement, "Microphones", 11);
                    if (!returnedValue) return returnedValue;
                }
                if(Outputs[0] is not null)
                {
                    returnedValue = Outputs[0].ToXml(ref xelement, "Outputs", 0);
                    if (!returnedValue) return returnedValue;
                }
                if(Outputs[1] is not null)
                {
                    returnedValue = Outputs[1].ToXml(ref xelement, "Outputs", 1);
                    if (!returnedValue) return returnedValue;
                }
                if(Outputs[2] is not null)
                {
                    returnedValue = Outputs[2].ToXml(ref xelement, "Outputs", 2);
                    if (!returnedValue) return returnedValue;
                }
                if(Outputs[3] is not null)
                {
                    returnedValue = Outputs[3].ToXml(ref xelement, "Outputs", 3);
                    if (!returnedValue) return returnedValue;
                }
                if(Outputs[4] is not null)
                {
                    returnedValue = Outputs[4].ToXml(ref xelement, "Outputs", 4);
                    if (!returnedValue) return returnedValue;
                }
                if(Outputs[5] is not null)
                {
                    returnedValue = Outputs[5].ToXml(ref xelement, "Outputs", 5);
                    if (!returnedValue) return returnedValue;
                }
                if(Outputs[6] is not null)
                {
                    returnedValue = Outputs[6].ToXml(ref xelement, "Outputs", 6);
                    if (!returnedValue) return returnedValue;
                }
                if(Outputs[7] is not null)
                {
                    returnedValue = Outputs[7].ToXml(ref xelement, "Outputs", 7);
                    if (!returnedValue) return returnedValue;
                }
                    if(VirtualReferences[0] is not null)
                    {
                        returnedValue = VirtualReferences[0].ToXml(ref xelement, "VirtualReferences", 0);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[1] is not null)
                    {
                        returnedValue = VirtualReferences[1].ToXml(ref xelement, "VirtualReferences", 1);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[2] is not null)
                    {
                        returnedValue = VirtualReferences[2].ToXml(ref xelement, "VirtualReferences", 2);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[3] is not null)
                    {
                        returnedValue = VirtualReferences[3].ToXml(ref xelement, "VirtualReferences", 3);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[4] is not null)
                    {
                        returnedValue = VirtualReferences[4].ToXml(ref xelement, "VirtualReferences", 4);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[5] is not null)
                    {
                        returnedValue = VirtualReferences[5].ToXml(ref xelement, "VirtualReferences", 5);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[6] is not null)
                    {
                        returnedValue = VirtualReferences[6].ToXml(ref xelement, "VirtualReferences", 6);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[7] is not null)
                    {
                        returnedValue = VirtualReferences[7].ToXml(ref xelement, "VirtualReferences", 7);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[8] is not null)
                    {
                        returnedValue = VirtualReferences[8].ToXml(ref xelement, "VirtualReferences", 8);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[9] is not null)
                    {
                        returnedValue = VirtualReferences[9].ToXml(ref xelement, "VirtualReferences", 9);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[10] is not null)
                    {
                        returnedValue = VirtualReferences[10].ToXml(ref xelement, "VirtualReferences", 10);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[11] is not null)
                    {
                        returnedValue = VirtualReferences[11].ToXml(ref xelement, "VirtualReferences", 11);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[12] is not null)
                    {
                        returnedValue = VirtualReferences[12].ToXml(ref xelement, "VirtualReferences", 12);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[13] is not null)
                    {
                        returnedValue = VirtualReferences[13].ToXml(ref xelement, "VirtualReferences", 13);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[14] is not null)
                    {
                        returnedValue = VirtualReferences[14].ToXml(ref xelement, "VirtualReferences", 14);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[15] is not null)
                    {
                        returnedValue = VirtualReferences[15].ToXml(ref xelement, "VirtualReferences", 15);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[16] is not null)
                    {
                        returnedValue = VirtualReferences[16].ToXml(ref xelement, "VirtualReferences", 16);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[17] is not null)
                    {
                        returnedValue = VirtualReferences[17].ToXml(ref xelement, "VirtualReferences", 17);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[18] is not null)
                    {
                        returnedValue = VirtualReferences[18].ToXml(ref xelement, "VirtualReferences", 18);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[19] is not null)
                    {
                        returnedValue = VirtualReferences[19].ToXml(ref xelement, "VirtualReferences", 19);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[20] is not null)
                    {
                        returnedValue = VirtualReferences[20].ToXml(ref xelement, "VirtualReferences", 20);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[21] is not null)
                    {
                        returnedValue = VirtualReferences[21].ToXml(ref xelement, "VirtualReferences", 21);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[22] is not null)
                    {
                        returnedValue = VirtualReferences[22].ToXml(ref xelement, "VirtualReferences", 22);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[23] is not null)
                    {
                        returnedValue = VirtualReferences[23].ToXml(ref xelement, "VirtualReferences", 23);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[24] is not null)
                    {
                        returnedValue = VirtualReferences[24].ToXml(ref xelement, "VirtualReferences", 24);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[25] is not null)
                    {
                        returnedValue = VirtualReferences[25].ToXml(ref xelement, "VirtualReferences", 25);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[26] is not null)
                    {
                        returnedValue = VirtualReferences[26].ToXml(ref xelement, "VirtualReferences", 26);
                        if (!returnedValue) return returnedValue;
                    }
                    if(VirtualReferences[27] is not null)
                    {
                        returnedValue = VirtualReferences[27].ToXml(ref xelement, "VirtualReferences", 27);
                        if (!returnedValue) return returnedValue;
                    }

                // Kept unknown elements go after all known children. Add copies an element that
                // already has a parent, so the tree it was read from is not changed.
                foreach(XElement unknownNode in _UnknownNodes)
                    xelement.Add(unknownNode);


                // The new element is attached only after every part has been written. Any early
                // false return leaves rootNode unchanged.
                rootNode.Add(xelement);

            }
            catch (ArgumentException)
            {
                // An ArgumentException from any step gives false, and rootNode is left untouched.
                // Other exceptions propagate.
                returnedValue = false;
            }

            return returnedValue;
        }

        /// <summary>
        /// restores the values for this object from the given XML.
        /// The reason the name parameter is needed is that originally, when the XML is written to a file by XmlSerializer from .NET,
        /// the root element (the element that contains all the child elements) has name attribute which is the same as the class name of the contained class
        /// For example, a CGlobalConfig IS a CDevCfg, so the root element would contain the attribute name="CGlobalConfig"
        /// In order to restore the base part (CDevCfg) when reading that XML, we would be looking for a root element called CDevCfg and NOT finding anything
        /// So the solution is to pass the root element name in, and have the checking code check FIRST to see if the XML is for a base
        /// class or derived class.  The fromXML code at the top checks to see if the name attribute is the same as my class name
        /// so if I'm calling from the base class.... i.e. CDevCfg, I would be passing the name in as CDevCfg
        /// and if I'm instead calling from CGlobalConfig, I would pass the name in as CGlobalConfig.
        /// </summary>
        /// <param name="rootNode"> This is the INCOMING root element that contains all the child elements. The attribute name: name="SomethingInThere"
        /// is going to be checked to see if the contents are directly for this object, or if it is for a derived object
        /// This should be the root element for XML given to us from someone above us in the class hierarchy, or someone that
        /// is in a clip board.
        /// Think of it this way: if I am a CDevice and I'm loading a CSubSystem... the paste clip board will contain a root element named CSubSystem
        /// with the settings of a CSubSystem.  Since I'm a CDevice, I know that the root element might be intended only for my CSubSystem part, or it might contain
        /// a CDevice AND a CSubSystem that I can use, so I call fromXml on the rootNode that was given to me.  This data will be parsed by this
        /// fromXML and see if the contents are for this object, or if it's for the derived object.
        /// Example 1 - CSubSystem IS there, but not CDevice:
        /// the call flow would be
        /// CDevice.fromXml(rootNode != name==CSubSystem) ->
        /// CSubSystem.fromXml(rootNode != name==CSubSystem) -> matches name==CSubSystem,
        /// CSubSystem then gets CTobj parts and other Obj Parts (CComp, etc), and then calls the derived class (CDevice) with the 
        /// INCOMING ROOT NODE -> CDevice.fromXml(rootNode != name==CSubSystem ) -> this matches name==CSubSystem
        /// and then just loads with the incoming root node... which is empty except for the XmlArrayIndex attribute
        /// 
        /// Example 2:  both CDevice and CSubSystem sections are there....
        /// CDevice.fromXml(rootNode has name==CDevice and name==CSubSystem)->
        /// CSubSystem.fromXml(rootNode has name==CDevice and name=CSubSystem)->
        /// CTobj.fromXml() -> CObj, etc
        /// then it calls CDevice.fromXml(rootnode with name==CSubsystem ) -> which matches the name, so then it just goes with
        /// what we got, which is the CSubSystem stuff.
        ///  
        /// </param>
        /// <param name="name">This is the name property that you want to match in the root node 
        /// and then get the child values out of it</param>
        /// <returns></returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode is null) return false;
            bool returnedValue = true;
            uint index = 0;
            // Both lists are emptied before parsing so a second load keeps nothing from the first.
            // ToXml writes back whatever they hold.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            foreach (XAttribute attrib in rootNode.Attributes())
            {
                if (attrib.Name.LocalName == "XmlArrayIndex")
                {
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        // Parsed with en-US rules, so the result does not depend on the machine's
                        // culture. Text that is not a non-negative integer within uint range
                        // throws instead of returning false.
                        index = Convert.ToUInt32(attrib.Value, CultureInfo.CreateSpecificCulture("en-US"));
                    }
                }
                else
                {
                    // Every attribute other than XmlArrayIndex is kept and replayed by ToXml, so
                    // attributes this class does not read survive a round trip.
                    _UnknownAttributes.Add(attrib);
                }
            }

            foreach (XElement xelement in rootNode.Elements())
            {
                switch (xelement.Name.LocalName)
                {
	                case "CP2DeviceProps":
                    case "CP2DeviceProps_CP2DeviceProps":
                        // The base part is read from its own nested element, with an empty name.
                        returnedValue = base.FromXml(xelement, "", isCopy, sendNotifications);
                        // A false result from the base part or from any child ends the load at
                        // once. Elements read before it stay applied, and nothing is rolled back.
                        if (!returnedValue) return returnedValue;
                        break;
	                case "Microphones":
                    case "Microphones_Microphone":
                        // Each child element must carry an XmlArrayIndex attribute. Without one,
                        // FirstOrDefault yields null and reading Value throws. The index picks the
                        // slot and must lie in 0–11 here (0–7 for Outputs, 0–27 for
                        // VirtualReferences), or the array access throws. Two elements with the
                        // same index both load into that one child, and the later element is
                        // applied last.
                        index = Convert.ToUInt32(xelement.Attributes("XmlArrayIndex").FirstOrDefault().Value, CultureInfo.CreateSpecificCulture("en-US"));
                        // Values load into the child object already in that slot. The array and
                        // its items keep their identity, so references taken from the getter
                        // before the load stay current.
                        returnedValue = Microphones[index].FromXml(xelement, "", isCopy, sendNotifications);
                        if (!returnedValue) return returnedValue;
                        break;
	                case "Outputs_Output":
                    case "Outputs":
                        index = Convert.ToUInt32(xelement.Attributes("XmlArrayIndex").FirstOrDefault().Value, CultureInfo.CreateSpecificCulture("en-US"));
                        returnedValue = Outputs[index].FromXml(xelement, "", isCopy, sendNotifications);
                        if (!returnedValue) return returnedValue;
                        break;
	                case "VirtualReferences":
                    case "VirtualReferences_VirtualReference":
                        index = Convert.ToUInt32(xelement.Attributes("XmlArrayIndex").FirstOrDefault().Value, CultureInfo.CreateSpecificCulture("en-US"));
                        returnedValue = VirtualReferences[index].FromXml(xelement, "", isCopy, sendNotifications);
                        if (!returnedValue) return returnedValue;
                        break;
                        default:
                        // Elements with names not listed above are kept as they are. ToXml appends
                        // them again after the known children.
                        _UnknownNodes.Add(xelement);
                        break;
                }
            }
            // When the caller turned notifications off for the load, the flag is switched back on
            // here. One change named after the class is then raised, after all children have
            // loaded. An early return on failure skips this step, so the flag stays as it was.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CTimp128VDDeviceProps");
            }

            return returnedValue;
        }

        public override void ClearExtraNodes()
        {
            // Drops what FromXml kept for this object, then asks every child to do the same. Every
            // slot must hold an item.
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

        #endregion //XML

        #region array equals

        public bool MicrophonesEquals(CMicrophone[] other)
        {
            bool returnedValue = true;
            // Returns false for null or for any length other than this array's (12). Otherwise
            // slots are compared in order, and the first difference stops the loop.
            if (other == null || Microphones.Length != other.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                returnedValue = Microphones[i].Equals(other[i]);
                if (!returnedValue) break;
            }
            return returnedValue;
        }

        public bool OutputsEquals(COutput[] other)
        {
            bool returnedValue = true;
            // Same rules as MicrophonesEquals, with a length of 8.
            if (other == null || Outputs.Length != other.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                returnedValue = Outputs[i].Equals(other[i]);
                if (!returnedValue) break;
            }
            return returnedValue;
        }

        public bool VirtualReferencesEquals(CVirtualReference[] other)
        {
            bool returnedValue = true;
            // Same rules as MicrophonesEquals, with a length of 28.
            if (other == null || VirtualReferences.Length != other.Length) return false;
            for (int i = 0; i < other.Length; i++)
            {
                returnedValue = VirtualReferences[i].Equals(other[i]);
                if (!returnedValue) break;
            }
            return returnedValue;
        }

        #endregion // array equals

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            // no need to search the parent. we already know we have the right location ID at this point
            obj = base.GetObjectFromChild(locationid);
            // Matches held by the base part are returned before any child is asked.
            if (obj != null) return obj;
            if(obj == null)
            {
                // Each child does its own location match. The first hit wins, in the order
                // microphones, outputs, virtual references.
                for(int i = 0; i < _Microphones.Length; ++i)
                {
                    obj = Microphones[i].GetObject(locationid);
                    if(obj != null) break;
                }
            }
            if(obj == null)
            {
                for(int i = 0; i < _Outputs.Length; ++i)
                {
                    obj = Outputs[i].GetObject(locationid);
                    if(obj != null) break;
                }
            }
            if(obj == null)
            {
                for(int i = 0; i < _VirtualReferences.Length; ++i)
                {
                    obj = VirtualReferences[i].GetObject(locationid);
                    if(obj != null) break;
                }
            }
            return obj;
        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;
            // no need to search the parent. we already know we have the right location ID at this point
            obj = base.GetRoomObjectFromChild(roomlocationid);
            // A room match from the base part is returned before any child is asked. Children
            // follow in the same order as GetObjectFromChild.
            if (obj != null) return obj;
            if(obj == null)
            {
                for(int i = 0; i < _Microphones.Length; ++i)
                {
                    obj = Microphones[i].GetRoomObject(roomlocationid);
                    if(obj != null) break;
                }
            }
            if(obj == null)
            {
                for(int i = 0; i < _Outputs.Length; ++i)
                {
                    obj = Outputs[i].GetRoomObject(roomlocationid);
                    if(obj != null) break;
                }
            }
            if(obj == null)
            {
                for(int i = 0; i < _VirtualReferences.Length; ++i)
                {
                    obj = VirtualReferences[i].GetRoomObject(roomlocationid);
                    if(obj != null) break;
                }
            }

            return obj;
        }

        #region User Defined


        /// <summary>
        /// Initializes the object with a CCP2DeviceProps object, leaving all specific implementation parts to Defaults
        /// </summary>
        /// <param name="ccp2DeviceProps"></param>
        public CTimp128VDDeviceProps(CCP2DeviceProps ccp2DeviceProps) : this()
        {
            // base.SetValues copies only the shared base part. The override would ignore a plain
            // CCP2DeviceProps and copy nothing. The device arrays keep their defaults even when
            // the argument is a CTimp128VDDeviceProps held in a CCP2DeviceProps variable. When the
            // static type is CTimp128VDDeviceProps, the copy constructor is chosen instead.
            base.SetValues(ccp2DeviceProps);
        }

        /// <summary>
        /// Defines the Voip property set 
        /// </summary>
        public CVoipTransmit[] VoipTransmits { get { return VoipProps.VoipTransmits; } set { VoipProps.VoipTransmits = value; } }
        /// <summary>
        /// These pass straight through to VoipProps. No change notification is raised here.
        /// </summary>
        public CVoipReceive[] VoipReceives { get { return VoipProps.VoipReceives; } set { VoipProps.VoipReceives = value; } }
        public CVoipDevice VoipDevice { get { return VoipProps.VoipDevice; } set { VoipProps.VoipDevice = value; } }
        public CVoipPhone[] VoipPhones { get { return VoipProps.VoipPhones; } set { VoipProps.VoipPhones = value; } }
        /// <summary>
        /// Reads and writes VoipProps.LocationID, not this object's LocationID.
        /// </summary>
        public CLocationID VoipPropsLocationID { get { return VoipProps.LocationID; } set { VoipProps.LocationID = value; } }

        #endregion
    } // End of class CTimp128VDDeviceProps

} // End of namespace WeldeNor
