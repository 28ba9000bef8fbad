/*
 * Holds the configuration tree of one device: on top of what CCP2DeviceProps keeps, it owns fixed
 * arrays of 4 microphones, 8 outputs, 2 speaker outputs and 28 virtual references, plus
 * pass-through access to VoIP settings. Most operations fan out over those arrays in one fixed
 * order (microphones, outputs, speaker outputs, virtual references): defaults, copying, equality,
 * XML writing and reading, clearing of extra XML, and lookup by location path. Location paths are
 * built top-down: SetLocationNodes appends this device's node and hands the longer path to each
 * child, and GetObject, GetValue and SetValue later walk that path back down to the owning object.
 * Array slots are expected to hold objects, and removals refill freed slots with fresh objects and
 * raise PropertyChanged for the array.
 */
using WeldeNor.Interfaces;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Xml.XPath;
using System.ComponentModel;
using System.Linq;
//--------------------------------------------------------------------------
namespace WeldeNor
{
    /// <summary>
    /// Child position is meaningful: the slot index becomes each child's ObjectIndex, the
    /// XmlArrayIndex written by ToXml, and the index FromXml loads into.
    /// </summary>
    public class CTimp48VDeviceProps : CCP2DeviceProps, INotifyPropertyChanged, IHaveVoipProps
    {
        #region- Private Variables -
		/// <summary>
		/// The lengths fixed here (4, 8, 2 and 28) hold for the object's lifetime, because the
		/// property setters and the removal refill reuse the current length rather than the
		/// incoming one.
		/// </summary>
		private CMicrophone[] _Microphones = new CMicrophone[4];
		private COutput[] _Outputs = new COutput[8];
		private CSpeakerOutput[] _SpeakerOutputs = new CSpeakerOutput[2];
		private CVirtualReference[] _VirtualReferences = new CVirtualReference[28];
        #endregion
        #region - Constructors -
        //----------------------------------------------------------------------
        public CTimp48VDeviceProps()
		{
			// Every slot is filled before SetDefaultValues runs, so its null checks create nothing
			// when called from here; they matter when it is called later on an object whose slots
			// were left null by a short array.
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
            // Defaults are applied before ExtInitializer, so the extension setup runs against
            // fully defaulted children.
            SetDefaultValues();
            ExtInitializer();
        }
        /// <summary>
        /// this() first builds and defaults a full set of children, then SetValues copies the
        /// source's values into them, so the copy has its own child objects rather than the
        /// source's. ExtInitializer therefore runs twice, once inside this() and once here.
        /// </summary>
        public CTimp48VDeviceProps(CTimp48VDeviceProps timp48vdeviceprops) : this()
        {
            SetValues(timp48vdeviceprops);
            ExtInitializer();
        }
        /// <summary>
        /// Runs the default constructor and then ToXml, which appends this freshly defaulted object
        /// as a new element under rootNode, named from name in the way ToXml describes.
        /// </summary>
        public CTimp48VDeviceProps(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }
        #endregion
        #region - Public Properties -
        //----------------------------------------------------------------------
        public override Constants.EDataType DataType {get {return Constants.EDataType.Timp48VDeviceProps;}}
        /// <summary>
        /// The getter hands out the live array, so writing one slot through it changes this object
        /// directly and raises no PropertyChanged; only assigning a whole array goes through the
        /// setter's copy and notification.
        /// </summary>
        public  CMicrophone[] Microphones
		{
			set 
			{
				// A null array is ignored: the old array stays and no notification is raised.
				if (value == null) { return; }
				// A new array is allocated instead of reusing the old one, so a caller still
				// holding the previous array does not see the change. The length is taken from the
				// old array.
				_Microphones = new CMicrophone[_Microphones.Length];
				// CopyTo needs the new array to be at least as long as value. A shorter value
				// leaves the trailing slots null, so passing 3 microphones fills slots 0 to 2 and
				// leaves slot 3 null. A longer value throws ArgumentException after the field
				// already holds the new all-null array, and no notification is raised.
				value.CopyTo(_Microphones, 0); 
                OnPropertyChanged("Microphones");
            }
			get { return _Microphones; }
		}
		public  COutput[] Outputs
		{
			set 
			{
				if (value == null) { return; }
				// Same copy rule as Microphones, over 8 slots: a shorter array leaves trailing
				// nulls and a longer one throws.
				_Outputs = new COutput[_Outputs.Length];
				value.CopyTo(_Outputs, 0); 
                OnPropertyChanged("Outputs");
            }
			get { return _Outputs; }
		}
		public  CSpeakerOutput[] SpeakerOutputs
		{
			set 
			{
				if (value == null) { return; }
				// Same copy rule over 2 slots.
				_SpeakerOutputs = new CSpeakerOutput[_SpeakerOutputs.Length];
				value.CopyTo(_SpeakerOutputs, 0); 
                OnPropertyChanged("SpeakerOutputs");
            }
			get { return _SpeakerOutputs; }
		}
		public  CVirtualReference[] VirtualReferences
		{
			set 
			{
				if (value == null) { return; }
				// Same copy rule over 28 slots.
				_VirtualReferences = new CVirtualReference[_VirtualReferences.Length];
				value.CopyTo(_VirtualReferences, 0); 
                OnPropertyChanged("VirtualReferences");
            }
			get { return _VirtualReferences; }
		}
		#endregion
		#region - Public Methods -
		//----------------------------------------------------------------------
		//=========== set the values of an object the the values in another object
		//	Note: objects must be of the same type
		//----------------------------------------------------------------------
		public override void SetDefaultValues()
		{
			// The base part is reset first; then each slot is created if null, reset to its own
			// defaults and numbered.
			base.SetDefaultValues();
			if (_Microphones[0] == null) 
				_Microphones[0] = new CMicrophone();
			_Microphones[0].SetDefaultValues();
			// ObjectIndex is assigned after the child's reset, so it ends up equal to the slot
			// position whatever SetDefaultValues left there; slot 2 gets ObjectIndex 2.
			_Microphones[0].ObjectIndex = 0 ;
			if (_Microphones[1] == null) 
				_Microphones[1] = new CMicrophone();
			_Microphones[1].SetDefaultValues();
			_Microphones[1].ObjectIndex = 1 ;
			if (_Microphones[2] == null) 
				_Microphones[2] = new CMicrophone();
			_Microphones[2].SetDefaultValues();
			_Microphones[2].ObjectIndex = 2 ;
			if (_Microphones[3] == null) 
				_Microphones[3] = new CMicrophone();
			_Microphones[3].SetDefaultValues();
			_Microphones[3].ObjectIndex = 3 ;
			// Outputs are numbered 0 to 7 in slot order, the same way.
			if (_Outputs[0] == null) 
				_Outputs[0] = new COutput();
			_Outputs[0].SetDefaultValues();
			_Outputs[0].ObjectIndex = 0 ;
			if (_Outputs[1] == null) 
				_Outputs[1] = new COutput();
			_Outputs[1].SetDefaultValues();
			_Outputs[1].ObjectIndex = 1 ;
			if (_Outputs[2] == null) 
				_Outputs[2] = new COutput();
			_Outputs[2].SetDefaultValues();
			_Outputs[2].ObjectIndex = 2 ;
			if (_Outputs[3] == null) 
				_Outputs[3] = new COutput();
			_Outputs[3].SetDefaultValues();
			_Outputs[3].ObjectIndex = 3 ;
			if (_Outputs[4] == null) 
				_Outputs[4] = new COutput();
			_Outputs[4].SetDefaultValues();
			_Outputs[4].ObjectIndex = 4 ;
			if (_Outputs[5] == null) 
				_Outputs[5] = new COutput();
			_Outputs[5].SetDefaultValues();
			_Outputs[5].ObjectIndex = 5 ;
			if (_Outputs[6] == null) 
				_Outputs[6] = new COutput();
			_Outputs[6].SetDefaultValues();
			_Outputs[6].ObjectIndex = 6 ;
			if (_Outputs[7] == null) 
				_Outputs[7] = new COutput();
			_Outputs[7].SetDefaultValues();
			_Outputs[7].ObjectIndex = 7 ;
			// Speaker outputs are numbered 0 and 1.
			if (_SpeakerOutputs[0] == null) 
				_SpeakerOutputs[0] = new CSpeakerOutput();
			_SpeakerOutputs[0].SetDefaultValues();
			_SpeakerOutputs[0].ObjectIndex = 0 ;
			if (_SpeakerOutputs[1] == null) 
				_SpeakerOutputs[1] = new CSpeakerOutput();
			_SpeakerOutputs[1].SetDefaultValues();
			_SpeakerOutputs[1].ObjectIndex = 1 ;
			// Virtual references are numbered 0 to 27.
			if (_VirtualReferences[0] == null) 
				_VirtualReferences[0] = new CVirtualReference();
			_VirtualReferences[0].SetDefaultValues();
			_VirtualReferences[0].ObjectIndex = 0 ;
			if (_VirtualReferences[1] == null) 
				_VirtualReferences[1] = new CVirtualReference();
			_VirtualReferences[1].SetDefaultValues();
			_VirtualReferences[1].ObjectIndex = 1 ;
			if (_VirtualReferences[2] == null) 
				_VirtualReferences[2] = new CVirtualReference();
			_VirtualReferences[2].SetDefaultValues();
			_VirtualReferences[2].ObjectIndex = 2 ;
			if (_VirtualReferences[3] == null) 
				_VirtualReferences[3] = new CVirtualReference();
			_VirtualReferences[3].SetDefaultValues();
			_VirtualReferences[3].ObjectIndex = 3 ;
			if (_VirtualReferences[4] == null) 
				_VirtualReferences[4] = new CVirtualReference();
			_VirtualReferences[4].SetDefaultValues();
			_VirtualReferences[4].ObjectIndex = 4 ;
			if (_VirtualReferences[5] == null) 
				_VirtualReferences[5] = new CVirtualReference();
			_VirtualReferences[5].SetDefaultValues();
			_VirtualReferences[5].ObjectIndex = 5 ;
			if (_VirtualReferences[6] == null) 
				_VirtualReferences[6] = new CVirtualReference();
			_VirtualReferences[6].SetDefaultValues();
			_VirtualReferences[6].ObjectIndex = 6 ;
			if (_VirtualReferences[7] == null) 
				_VirtualReferences[7] = new CVirtualReference();
			_VirtualReferences[7].SetDefaultValues();
			_VirtualReferences[7].ObjectIndex = 7 ;
			if (_VirtualReferences[8] == null) 
				_VirtualReferences[8] = new CVirtualReference();
			_VirtualReferences[8].SetDefaultValues();
			_VirtualReferences[8].ObjectIndex = 8 ;
			if (_VirtualReferences[9] == null) 
				_VirtualReferences[9] = new CVirtualReference();
			_VirtualReferences[9].SetDefaultValues();
			_VirtualReferences[9].ObjectIndex = 9 ;
			if (_VirtualReferences[10] == null) 
				_VirtualReferences[10] = new CVirtualReference();
			_VirtualReferences[10].SetDefaultValues();
			_VirtualReferences[10].ObjectIndex = 10 ;
			if (_VirtualReferences[11] == null) 
				_VirtualReferences[11] = new CVirtualReference();
			_VirtualReferences[11].SetDefaultValues();
			_VirtualReferences[11].ObjectIndex = 11 ;
			if (_VirtualReferences[12] == null) 
				_VirtualReferences[12] = new CVirtualReference();
			_VirtualReferences[12].SetDefaultValues();
			_VirtualReferences[12].ObjectIndex = 12 ;
			if (_VirtualReferences[13] == null) 
				_VirtualReferences[13] = new CVirtualReference();
			_VirtualReferences[13].SetDefaultValues();
			_VirtualReferences[13].ObjectIndex = 13 ;
			if (_VirtualReferences[14] == null) 
				_VirtualReferences[14] = new CVirtualReference();
			_VirtualReferences[14].SetDefaultValues();
			_VirtualReferences[14].ObjectIndex = 14 ;
			if (_VirtualReferences[15] == null) 
				_VirtualReferences[15] = new CVirtualReference();
			_VirtualReferences[15].SetDefaultValues();
			_VirtualReferences[15].ObjectIndex = 15 ;
			if (_VirtualReferences[16] == null) 
				_VirtualReferences[16] = new CVirtualReference();
			_VirtualReferences[16].SetDefaultValues();
			_VirtualReferences[16].ObjectIndex = 16 ;
			if (_VirtualReferences[17] == null) 
				_VirtualReferences[17] = new CVirtualReference();
			_VirtualReferences[17].SetDefaultValues();
			_VirtualReferences[17].ObjectIndex = 17 ;
			if (_VirtualReferences[18] == null) 
				_VirtualReferences[18] = new CVirtualReference();
			_VirtualReferences[18].SetDefaultValues();
			_VirtualReferences[18].ObjectIndex = 18 ;
			if (_VirtualReferences[19] == null) 
				_VirtualReferences[19] = new CVirtualReference();
			_VirtualReferences[19].SetDefaultValues();
			_VirtualReferences[19].ObjectIndex = 19 ;
			if (_VirtualReferences[20] == null) 
				_VirtualReferences[20] = new CVirtualReference();
			_VirtualReferences[20].SetDefaultValues();
			_VirtualReferences[20].ObjectIndex = 20 ;
			if (_VirtualReferences[21] == null) 
				_VirtualReferences[21] = new CVirtualReference();
			_VirtualReferences[21].SetDefaultValues();
			_VirtualReferences[21].ObjectIndex = 21 ;
			if (_VirtualReferences[22] == null) 
				_VirtualReferences[22] = new CVirtualReference();
			_VirtualReferences[22].SetDefaultValues();
			_VirtualReferences[22].ObjectIndex = 22 ;
			if (_VirtualReferences[23] == null) 
				_VirtualReferences[23] = new CVirtualReference();
			_VirtualReferences[23].SetDefaultValues();
			_VirtualReferences[23].ObjectIndex = 23 ;
			if (_VirtualReferences[24] == null) 
				_VirtualReferences[24] = new CVirtualReference();
			_VirtualReferences[24].SetDefaultValues();
			_VirtualReferences[24].ObjectIndex = 24 ;
			if (_VirtualReferences[25] == null) 
				_VirtualReferences[25] = new CVirtualReference();
			_VirtualReferences[25].SetDefaultValues();
			_VirtualReferences[25].ObjectIndex = 25 ;
			if (_VirtualReferences[26] == null) 
				_VirtualReferences[26] = new CVirtualReference();
			_VirtualReferences[26].SetDefaultValues();
			_VirtualReferences[26].ObjectIndex = 26 ;
			if (_VirtualReferences[27] == null) 
				_VirtualReferences[27] = new CVirtualReference();
			_VirtualReferences[27].SetDefaultValues();
			_VirtualReferences[27].ObjectIndex = 27 ;
		}
		public override void SetValues(CBaseObject obj)
		{
			// Null or any other type leaves this object untouched; an instance of a subclass
			// passes the is test and is copied as this type.
			if ((obj == null) || !(obj is CTimp48VDeviceProps)) return ;
			CTimp48VDeviceProps crhs = (CTimp48VDeviceProps ) obj;
			// Base values are copied before the children, and each child copies into the instance
			// already in its slot, so references to this object's children held elsewhere keep
			// pointing at the updated objects.
			base.SetValues(crhs);
			// Slots are matched by index: the source's microphone 2 is copied into this object's
			// microphone 2.
			Microphones[0].SetValues(crhs.Microphones[0]);
			Microphones[1].SetValues(crhs.Microphones[1]);
			Microphones[2].SetValues(crhs.Microphones[2]);
			Microphones[3].SetValues(crhs.Microphones[3]);
			Outputs[0].SetValues(crhs.Outputs[0]);
			Outputs[1].SetValues(crhs.Outputs[1]);
			Outputs[2].SetValues(crhs.Outputs[2]);
			Outputs[3].SetValues(crhs.Outputs[3]);
			Outputs[4].SetValues(crhs.Outputs[4]);
			Outputs[5].SetValues(crhs.Outputs[5]);
			Outputs[6].SetValues(crhs.Outputs[6]);
			Outputs[7].SetValues(crhs.Outputs[7]);
			SpeakerOutputs[0].SetValues(crhs.SpeakerOutputs[0]);
			SpeakerOutputs[1].SetValues(crhs.SpeakerOutputs[1]);
			VirtualReferences[0].SetValues(crhs.VirtualReferences[0]);
			VirtualReferences[1].SetValues(crhs.VirtualReferences[1]);
			VirtualReferences[2].SetValues(crhs.VirtualReferences[2]);
			VirtualReferences[3].SetValues(crhs.VirtualReferences[3]);
			VirtualReferences[4].SetValues(crhs.VirtualReferences[4]);
			VirtualReferences[5].SetValues(crhs.VirtualReferences[5]);
			VirtualReferences[6].SetValues(crhs.VirtualReferences[6]);
			VirtualReferences[7].SetValues(crhs.VirtualReferences[7]);
			VirtualReferences[8].SetValues(crhs.VirtualReferences[8]);
			VirtualReferences[9].SetValues(crhs.VirtualReferences[9]);
			VirtualReferences[10].SetValues(crhs.VirtualReferences[10]);
			VirtualReferences[11].SetValues(crhs.VirtualReferences[11]);
			VirtualReferences[12].SetValues(crhs.VirtualReferences[12]);
			VirtualReferences[13].SetValues(crhs.VirtualReferences[13]);
			VirtualReferences[14].SetValues(crhs.VirtualReferences[14]);
			VirtualReferences[15].SetValues(crhs.VirtualReferences[15]);
			VirtualReferences[16].SetValues(crhs.VirtualReferences[16]);
			VirtualReferences[17].SetValues(crhs.VirtualReferences[17]);
			VirtualReferences[18].SetValues(crhs.VirtualReferences[18]);
			VirtualReferences[19].SetValues(crhs.VirtualReferences[19]);
			VirtualReferences[20].SetValues(crhs.VirtualReferences[20]);
			VirtualReferences[21].SetValues(crhs.VirtualReferences[21]);
			VirtualReferences[22].SetValues(crhs.VirtualReferences[22]);
			VirtualReferences[23].SetValues(crhs.VirtualReferences[23]);
			VirtualReferences[24].SetValues(crhs.VirtualReferences[24]);
			VirtualReferences[25].SetValues(crhs.VirtualReferences[25]);
			VirtualReferences[26].SetValues(crhs.VirtualReferences[26]);
			VirtualReferences[27].SetValues(crhs.VirtualReferences[27]);
		}
		//----------------------------------------------------------------------
		//=========== test equality of two objects
		//	returns true if equal
		//	Two objects are equal if all of their members are equal
		//----------------------------------------------------------------------
		public override bool Equals(object other)
		{
			// as yields null for null or another type, and the && chain then stops with false.
			// Otherwise the base state is compared first and the children follow in slot order,
			// stopping at the first difference.
			CTimp48VDeviceProps crhs = other as CTimp48VDeviceProps;
			return ((crhs != null)
				&& base.Equals((object)crhs)
				&& Microphones[0].Equals((object)crhs.Microphones[0])
				 && Microphones[1].Equals((object)crhs.Microphones[1])
				 && Microphones[2].Equals((object)crhs.Microphones[2])
				 && Microphones[3].Equals((object)crhs.Microphones[3])
				&& Outputs[0].Equals((object)crhs.Outputs[0])
				 && Outputs[1].Equals((object)crhs.Outputs[1])
				 && Outputs[2].Equals((object)crhs.Outputs[2])
				 && Outputs[3].Equals((object)crhs.Outputs[3])
				 && Outputs[4].Equals((object)crhs.Outputs[4])
				 && Outputs[5].Equals((object)crhs.Outputs[5])
				 && Outputs[6].Equals((object)crhs.Outputs[6])
				 && Outputs[7].Equals((object)crhs.Outputs[7])
				&& SpeakerOutputs[0].Equals((object)crhs.SpeakerOutputs[0])
				 && SpeakerOutputs[1].Equals((object)crhs.SpeakerOutputs[1])
				&& VirtualReferences[0].Equals((object)crhs.VirtualReferences[0])
				 && VirtualReferences[1].Equals((object)crhs.VirtualReferences[1])
				 && VirtualReferences[2].Equals((object)crhs.VirtualReferences[2])
				 && VirtualReferences[3].Equals((object)crhs.VirtualReferences[3])
				 && VirtualReferences[4].Equals((object)crhs.VirtualReferences[4])
				 && VirtualReferences[5].Equals((object)crhs.VirtualReferences[5])
				 && VirtualReferences[6].Equals((object)crhs.VirtualReferences[6])
				 && VirtualReferences[7].Equals((object)crhs.VirtualReferences[7])
				 && VirtualReferences[8].Equals((object)crhs.VirtualReferences[8])
				 && VirtualReferences[9].Equals((object)crhs.VirtualReferences[9])
				 && VirtualReferences[10].Equals((object)crhs.VirtualReferences[10])
				 && VirtualReferences[11].Equals((object)crhs.VirtualReferences[11])
				 && VirtualReferences[12].Equals((object)crhs.VirtualReferences[12])
				 && VirtualReferences[13].Equals((object)crhs.VirtualReferences[13])
				 && VirtualReferences[14].Equals((object)crhs.VirtualReferences[14])
				 && VirtualReferences[15].Equals((object)crhs.VirtualReferences[15])
				 && VirtualReferences[16].Equals((object)crhs.VirtualReferences[16])
				 && VirtualReferences[17].Equals((object)crhs.VirtualReferences[17])
				 && VirtualReferences[18].Equals((object)crhs.VirtualReferences[18])
				 && VirtualReferences[19].Equals((object)crhs.VirtualReferences[19])
				 && VirtualReferences[20].Equals((object)crhs.VirtualReferences[20])
				 && VirtualReferences[21].Equals((object)crhs.VirtualReferences[21])
				 && VirtualReferences[22].Equals((object)crhs.VirtualReferences[22])
				 && VirtualReferences[23].Equals((object)crhs.VirtualReferences[23])
				 && VirtualReferences[24].Equals((object)crhs.VirtualReferences[24])
				 && VirtualReferences[25].Equals((object)crhs.VirtualReferences[25])
				 && VirtualReferences[26].Equals((object)crhs.VirtualReferences[26])
				 && VirtualReferences[27].Equals((object)crhs.VirtualReferences[27])
		);
		}
		/// <summary>
		/// Only base state feeds the hash. Objects that Equals finds equal therefore hash alike as
		/// long as base.GetHashCode agrees with base.Equals, while objects differing only in their
		/// children share a hash.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		//----------------------------------------------------------------------
		//=========== check validity of object data
		//	returns true if all members are within valid ranges
		//----------------------------------------------------------------------
		public override bool IsValid()
		{
			// Validity is decided by the base part alone; child values are not checked here.
			return base.IsValid();
		}
		public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			// A null path leaves every location id unchanged, including the children's.
			if (nodes == null)
				return ;
			// With addNode the device extends the path itself. Example: nodes [R] becomes [R, D],
			// where D carries this object's ObjectIndex and the Timp48VDeviceProps type code.
			// Without addNode the argument is only null-checked, and the path already in
			// LocationID is passed on.
			if(addNode)
				{
				CIDNode node = new CIDNode();
				node.ObjectID = ObjectIndex;
				node.Type = (uint)Constants.EDataType.Timp48VDeviceProps;
				// A new array one node longer is built instead of changing nodes, so the caller's
				// array is left as it was and LocationID gets its own.
				CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
				for (int i = 0; i < nodes.Length; i++)
					newNodes[i] = nodes[i];
				newNodes[newNodes.Length - 1] = node;
				LocationID.IDNode = newNodes;
				}
			// false stops the base from appending a second node for this object; the children then
			// receive [R, D] with addNode true, so each appends its own node below D.
			base.SetLocationNodes(LocationID.IDNode, false);
			// The child loops assume no null slots; after a removal has refilled an array there
			// are none, but an array set with too few elements will throw here.
			foreach (CMicrophone elem in _Microphones)
				elem.SetLocationNodes(LocationID.IDNode, true);
			foreach (COutput elem in _Outputs)
				elem.SetLocationNodes(LocationID.IDNode, true);
			foreach (CSpeakerOutput elem in _SpeakerOutputs)
				elem.SetLocationNodes(LocationID.IDNode, true);
			foreach (CVirtualReference elem in _VirtualReferences)
				elem.SetLocationNodes(LocationID.IDNode, true);
		}
        #region - Location Nodes -
        //----------------------------------------------------------------------
        public override CBaseObject GetObject(CLocationID locationid)
        {
            // Lookup by prefix: this object's path must match the start of locationid node by
            // node. Example: with own path [R, D], target [R, D] returns this, target [R, D, M]
            // goes on to the children, and target [R, X] returns null.
            CBaseObject retObj = null;
            if (locationid == null) return retObj;
            CLocationID mylocationid = LocationID;
            // A target shorter than this object's own path cannot name this object or anything
            // below it, so null is returned without comparing nodes.
            if (mylocationid.IDNode.Length <= locationid.IDNode.Length)
            {
                bool ok = true;
                for (UInt16 i = 0; i < mylocationid.IDNode.Length; i++)
                {
                    if (!mylocationid.IDNode[i].Equals(locationid.IDNode[i]))
                    { ok = false; break; }
                }
                if (ok)
                {
                    // A longer target names something below this device, so the search continues
                    // in GetObjectFromChild with the full, unshortened path.
                    if (locationid.IDNode.Length > mylocationid.IDNode.Length)
                    {
                        retObj = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        retObj = this;
                    }
                }
            }
            return retObj;
        }
		/// <summary>
		/// No object is replaced by path here; the result is false for every input, null or not.
		/// </summary>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
            bool retVal = false;
			if (locationid == null) return false;
			return retVal;
		}
        //----------------------------------------------------------------------
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool rVal = false;
			if (roomlocationid == null) return false;
			return rVal;
		}

		/// <summary>
		/// The path is first resolved to an object. If it names this device, the base reads the
		/// property; otherwise the call is forwarded to the found child with the same full path and
		/// property id. An unresolved path yields null.
		/// </summary>
		public override object GetValue(CLocationID locationid, UInt32 propertyid)
		{
			object retVal = null;
            object obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CTimp48VDeviceProps)
                    retVal = base.GetValue(locationid, propertyid);
                else
                    retVal = ((dynamic)obj).GetValue(locationid, propertyid);
            }
            return retVal;
        }
        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
			object retVal = null;
            // GetRoomObject here searches only the children, so the base branch runs only when a
            // child's search returns an object of this type; a path no child recognises gives
            // null.
            object obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CTimp48VDeviceProps)
                    retVal = base.GetRoomValue(roomlocationid, propertyid);
                else
                    retVal = ((dynamic)obj).GetRoomValue(roomlocationid, propertyid);
            }
            return retVal;
        }
        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
		{
			object retVal = null;
            // Stack lookup likewise starts from the children only; when every child returns null,
            // the result is null.
            object obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CTimp48VDeviceProps)
                    retVal = base.GetStackValue(stacklocationid, propertyid);
                else
                    retVal = ((dynamic)obj).GetStackValue(stacklocationid, propertyid);
            }
            return retVal;
        }
        //----------------------------------------------------------------------
        // Set the value of the object referenced by the locationid
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            // Same routing as GetValue: false when the path resolves to nothing, otherwise the
            // result reported by whichever object owns the property.
            bool retVal = false;
            object obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CTimp48VDeviceProps)
                    retVal = base.SetValue(locationid, propertyid, value);
                else
                    retVal = ((dynamic)obj).SetValue(locationid, propertyid, value);
            }
            return retVal;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, object value)
		{
			bool retVal = false;
            // Room writes route through GetRoomObject the same way; false when no child recognises
            // the path.
            object obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CTimp48VDeviceProps)
                    retVal = base.SetRoomValue(roomlocationid, propertyid, value);
                else
                    retVal = ((dynamic)obj).SetRoomValue(roomlocationid, propertyid, value);
            }
            return retVal;
        }
		public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, object value)
		{
			bool retVal = false;
            // Stack writes route through GetStackObject the same way; false when no child
            // recognises the path.
            object obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CTimp48VDeviceProps)
                    retVal = base.SetStackValue(stacklocationid, propertyid, value);
                else
                    retVal = ((dynamic)obj).SetStackValue(stacklocationid, propertyid, value);
            }
            return retVal;
		}
        #endregion
        #region - XML Methods -
        //----------------------------------------------------------------------
        //=========== create a deep copy of an object
        //	returns the copy of object as a CBaseObject
        //----------------------------------------------------------------------
        public override CBaseObject Clone()
		{
			// Uses the copy constructor, so the clone has its own child objects filled by
			// SetValues and its own ExtInitializer runs.
			return new CTimp48VDeviceProps(this);
		}
		// search down all branches for the specified object recursively and return a reference when found
		public override CBaseObject GetRoomObject(CLocationID locationid)
		{
			// Searches the children only, in the order microphones, outputs, speaker outputs,
			// virtual references; the first non-null answer wins and later arrays are not asked.
			// This device's own room path is not compared.
			CBaseObject rVal = null;
			if (rVal == null)
				foreach (CMicrophone elem in _Microphones)
				{
					rVal = elem.GetRoomObject(locationid);
					if (rVal != null)
						break;
				}
			if (rVal == null)
				foreach (COutput elem in _Outputs)
				{
					rVal = elem.GetRoomObject(locationid);
					if (rVal != null)
						break;
				}
			if (rVal == null)
				foreach (CSpeakerOutput elem in _SpeakerOutputs)
				{
					rVal = elem.GetRoomObject(locationid);
					if (rVal != null)
						break;
				}
			if (rVal == null)
				foreach (CVirtualReference elem in _VirtualReferences)
				{
					rVal = elem.GetRoomObject(locationid);
					if (rVal != null)
						break;
				}
			return rVal;
		}
		// search down all branches for the specified parent object then searches
		//  it's children for a child with the same ObjectID and replaces it
		//  with the supplied object
		//  the searching goes down until the parent object is found then its children 
		//  are search for a child of the same type and ID.  if found the supplied objectis used to	
		//  replace the found child
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			bool rVal = false;
			// A null replacement returns false before any child is asked. Otherwise children are
			// tried in the fixed order and the first one reporting success ends the search, so at
			// most one child performs the replacement.
			if (obj == null) return false;
			if (rVal == false)
				foreach (CMicrophone elem in _Microphones)
				{
					rVal = elem.SetRoomObjectByParent(parentlocationid, obj);
					if (rVal == true)
						break;
				}
			if (rVal == false)
				foreach (COutput elem in _Outputs)
				{
					rVal = elem.SetRoomObjectByParent(parentlocationid, obj);
					if (rVal == true)
						break;
				}
			if (rVal == false)
				foreach (CSpeakerOutput elem in _SpeakerOutputs)
				{
					rVal = elem.SetRoomObjectByParent(parentlocationid, obj);
					if (rVal == true)
						break;
				}
			if (rVal == false)
				foreach (CVirtualReference elem in _VirtualReferences)
				{
					rVal = elem.SetRoomObjectByParent(parentlocationid, obj);
					if (rVal == true)
						break;
				}
			return rVal;
		}
		//add functions here to handle other object types



		// search all branches of the object for the parent then removes
		// the child within the parent's children.  
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			// At most one child performs a removal. Once rVal is true, each later loop's rVal ||
			// ... short-circuits without calling the child and breaks on its first pass. Example:
			// if microphone 1 succeeds, the outputs, speaker outputs and virtual references are
			// not asked.
			bool rVal = false;
			foreach (CMicrophone elem in _Microphones)
			{
				rVal = elem.RemoveRoomObject(parentlocationid, rmlocationid);
				if (rVal == true)
					break;
			}
			foreach (COutput elem in _Outputs)
			{
				rVal = rVal || elem.RemoveRoomObject(parentlocationid, rmlocationid);
				if (rVal == true)
					break;
			}
			foreach (CSpeakerOutput elem in _SpeakerOutputs)
			{
				rVal = rVal || elem.RemoveRoomObject(parentlocationid, rmlocationid);
				if (rVal == true)
					break;
			}
			foreach (CVirtualReference elem in _VirtualReferences)
			{
				rVal = rVal || elem.RemoveRoomObject(parentlocationid, rmlocationid);
				if (rVal == true)
					break;
			}
			return rVal;
		}

		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			// A null path changes nothing, here or in the children.
			if (nodes == null)
				return ;
            // The node appended is the last node of this object's own LocationID, not a new one,
            // so SetLocationNodes must already have built that path: an empty IDNode makes Last
            // throw InvalidOperationException. Example: nodes [Room, S] with LocationID [R, D]
            // becomes [Room, S, D].
            if (addNode)
                nodes = nodes.Concat(new[] { LocationID.IDNode.Last() }).ToArray();
			// false, false keeps the base from extending the path again; each non-null child then
			// gets the extended path with addNode and addParentNode both true.
			base.SetRoomLocationNodes(nodes, false, false);
			foreach (CMicrophone elem in _Microphones)
				if(elem!=null)//to be safe
					elem.SetRoomLocationNodes(nodes, true, true);
			foreach (COutput elem in _Outputs)
				if(elem!=null)//to be safe
					elem.SetRoomLocationNodes(nodes, true, true);
			foreach (CSpeakerOutput elem in _SpeakerOutputs)
				if(elem!=null)//to be safe
					elem.SetRoomLocationNodes(nodes, true, true);
			foreach (CVirtualReference elem in _VirtualReferences)
				if(elem!=null)//to be safe
					elem.SetRoomLocationNodes(nodes, true, true);
		}
        //----------------------------------------------------------------------
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // Only the children receive the stack path. base.SetStackLocationNodes is not called,
            // and nodes and addNode are handed unchanged to each non-null child, so this device
            // adds no node of its own.
            if (nodes == null)
                return;
            foreach (CMicrophone mc in _Microphones)
                if (mc != null)
                    mc.SetStackLocationNodes(nodes, addNode);
            foreach (COutput op in _Outputs)
                if (op != null)
                    op.SetStackLocationNodes(nodes, addNode);
            foreach (CSpeakerOutput so in _SpeakerOutputs)
                if (so != null)
                    so.SetStackLocationNodes(nodes, addNode);
            foreach (CVirtualReference vr in _VirtualReferences)
                if (vr != null)
                    vr.SetStackLocationNodes(nodes, addNode);
        }
        //----------------------------------------------------------------------
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // The first child in the fixed order that returns a non-null object wins. Slots must
            // be non-null here; unlike SetStackLocationNodes, this loop has no null check.
            CBaseObject retObj = null;
            if (retObj == null)
                foreach (CMicrophone mc in _Microphones)
                {
                    retObj = mc.GetStackObject(locationid);
                    if (retObj != null)
                        break;
                }
            if (retObj == null)
                foreach (COutput op in _Outputs)
                {
                    retObj = op.GetStackObject(locationid);
                    if (retObj != null)
                        break;
                }
            if (retObj == null)
                foreach (CSpeakerOutput so in _SpeakerOutputs)
                {
                    retObj = so.GetStackObject(locationid);
                    if (retObj != null)
                        break;
                }
            if (retObj == null)
                foreach (CVirtualReference vr in _VirtualReferences)
                {
                    retObj = vr.GetStackObject(locationid);
                    if (retObj != null)
                        break;
                }
            return retObj;
        }
        //----------------------------------------------------------------------
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            // No stack object is replaced here; false is returned for every input.
            bool rVal = false;
            if (stacklocationid == null) return false;
            return rVal;
        }
        //----------------------------------------------------------------------
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null path removes nothing. Otherwise the base part is handled first, and then each
            // array is scanned in the same way.
            if (locationid == null) return;

            //now remove any children that match
            base.RemoveObjectAndChildren(locationid, exactMatch);

			bool refreshArray = false;
			for (int index = 0; index < Microphones.Length; index++)
			{
				// A child whose path equals locationid is dropped whether or not exactMatch is
				// set.
				if (Microphones[index].LocationID.Equals(locationid))
				{
					Microphones[index] = null;
					refreshArray = true;
				}
				else
				{
					bool ok = true;
					// Every node of the shorter path is compared. Example: child [A, B, C] and
					// target [A, B, X] differ at the last node, so the child does not match.
					for (UInt16 i = 0; i < System.Math.Min(Microphones[index].LocationID.IDNode.Length, locationid.IDNode.Length); i++)
					{
						if (!Microphones[index].LocationID.IDNode[i].Equals(locationid.IDNode[i]))
						{ ok = false; break; }
					}
					// Without exactMatch, a prefix match also drops the whole child. Example, with
					// child [R, D, M2]: target [R, D] compares two nodes, both equal, so the slot
					// is cleared; target [R, D, M2, X] compares three, all equal, so that slot is
					// cleared as well. With exactMatch, or on any mismatch, the child is asked to
					// remove matching descendants itself.
					if (ok && !exactMatch)
					{
						Microphones[index] = null;
						refreshArray = true;
					}
					else
					{
						Microphones[index].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			// The refill runs after the scan, so the scan never visits a replacement. This step
			// gives the new objects no location path; they get one the next time SetLocationNodes
			// runs. PropertyChanged fires once for the array, and only when a slot was freed.
			if (refreshArray)
			{
				// A freed slot gets a fresh default object with the slot's index, so the array
				// keeps its fixed length and no slot is left null.
				for (int i = 0; i < _Microphones.Length; i++) if (_Microphones[i] == null) _Microphones[i] = new CMicrophone { ObjectIndex = (uint)i }; OnPropertyChanged("Microphones");
			}
			// The flag is cleared so that a removal among the microphones does not trigger a
			// refill and notification for the outputs.
			refreshArray = false;
			for (int index = 0; index < Outputs.Length; index++)
			{
				if (Outputs[index].LocationID.Equals(locationid))
				{
					Outputs[index] = null;
					refreshArray = true;
				}
				else
				{
					bool ok = true;
					for (UInt16 i = 0; i < System.Math.Min(Outputs[index].LocationID.IDNode.Length, locationid.IDNode.Length); i++)
					{
						if (!Outputs[index].LocationID.IDNode[i].Equals(locationid.IDNode[i]))
						{ ok = false; break; }
					}
					if (ok && !exactMatch)
					{
						Outputs[index] = null;
						refreshArray = true;
					}
					else
					{
						Outputs[index].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (refreshArray)
			{
				// Same refill for outputs, with slot i again receiving ObjectIndex i.
				for (int i = 0; i < _Outputs.Length; i++) if (_Outputs[i] == null) _Outputs[i] = new COutput { ObjectIndex = (uint)i }; OnPropertyChanged("Outputs");
			}
			// Cleared again so the speaker outputs are refilled only for their own removals.
			refreshArray = false;
			for (int index = 0; index < SpeakerOutputs.Length; index++)
			{
				if (SpeakerOutputs[index].LocationID.Equals(locationid))
				{
					SpeakerOutputs[index] = null;
					refreshArray = true;
				}
				else
				{
					bool ok = true;
					for (UInt16 i = 0; i < System.Math.Min(SpeakerOutputs[index].LocationID.IDNode.Length, locationid.IDNode.Length); i++)
					{
						if (!SpeakerOutputs[index].LocationID.IDNode[i].Equals(locationid.IDNode[i]))
						{ ok = false; break; }
					}
					if (ok && !exactMatch)
					{
						SpeakerOutputs[index] = null;
						refreshArray = true;
					}
					else
					{
						SpeakerOutputs[index].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (refreshArray)
			{
				// Same refill for the 2 speaker output slots.
				for (int i = 0; i < _SpeakerOutputs.Length; i++) if (_SpeakerOutputs[i] == null) _SpeakerOutputs[i] = new CSpeakerOutput { ObjectIndex = (uint)i }; OnPropertyChanged("SpeakerOutputs");
			}
			refreshArray = false;
			for (int index = 0; index < VirtualReferences.Length; index++)
			{
				if (VirtualReferences[index].LocationID.Equals(locationid))
				{
					VirtualReferences[index] = null;
					refreshArray = true;
				}
				else
				{
					bool ok = true;
					for (UInt16 i = 0; i < System.Math.Min(VirtualReferences[index].LocationID.IDNode.Length, locationid.IDNode.Length); i++)
					{
						if (!VirtualReferences[index].LocationID.IDNode[i].Equals(locationid.IDNode[i]))
						{ ok = false; break; }
					}
					if (ok && !exactMatch)
					{
						VirtualReferences[index] = null;
						refreshArray = true;
					}
					else
					{
						VirtualReferences[index].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}
			if (refreshArray)
			{
				// Same refill for the 28 virtual reference slots.
				for (int i = 0; i < _VirtualReferences.Length; i++) if (_VirtualReferences[i] == null) _VirtualReferences[i] = new CVirtualReference { ObjectIndex = (uint)i }; OnPropertyChanged("VirtualReferences");
			}
		}
        #endregion
        //----------------------------------------------------------------------
        //----------------------------------------------------------------------
        public override bool SetObjectProperty(string name, dynamic obj)
		{
			bool retVal = true;	//NOTE: must be true for base class fxn to be called when address is lowest type
			switch (name)
			{
				// Array names go through the property setters, so the incoming array is copied
				// into a fresh array of the existing length and PropertyChanged is raised. A null
				// value is ignored but still reports true, and a value of another type makes the
				// cast throw.
				case "Microphones":
					Microphones = (CMicrophone[])obj;
					break;
				case "Outputs":
					Outputs = (COutput[])obj;
					break;
				case "SpeakerOutputs":
					SpeakerOutputs = (CSpeakerOutput[])obj;
					break;
				case "VirtualReferences":
					VirtualReferences = (CVirtualReference[])obj;
					break;
				default:
					// Any other name is handled by the base, and its result is returned.
					retVal = base.SetObjectProperty(name, (object)obj);
					break;
			}
			return retVal;
		}
		public override dynamic GetObjectProperty(string name)
		{
			dynamic retVal = null;
			switch (name)
			{
				case "Microphones":
					retVal = Microphones;
					break;
				case "Outputs":
					retVal = Outputs;
					break;
				case "SpeakerOutputs":
					retVal = SpeakerOutputs;
					break;
				case "VirtualReferences":
					retVal = VirtualReferences;
					break;
				// Names not matched here are resolved by the base.
				default:
					retVal = base.GetObjectProperty(name);
					break;
			}
			return retVal;
		}
		//----------------------------------------------------------------------
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			// A null root returns false with nothing written.
			if (rootNode == null) return false;
			bool retVal = true;
			try
			{
                // The element name depends on name: empty gives Timp48VDeviceProps, and name
                // Device gives Device_Timp48VDeviceProps. index is stored as XmlArrayIndex, just
                // as each child here is written with its slot index.
                XElement node = new XElement(string.IsNullOrEmpty(name) ? "Timp48VDeviceProps" : $"{name}_Timp48VDeviceProps");
                node.SetAttributeValue("XmlArrayIndex", index);
                // The base writes into node, not rootNode; FromXml later reads the base part back
                // from a CP2DeviceProps child element.
                retVal = base.ToXml(ref node);
				if (!retVal)
					return retVal;
				// Attributes kept by the last FromXml are written back, so values this class does
				// not recognise survive a load-and-save round trip.
				foreach (var attribute in _UnknownAttributes) {
                    node.SetAttributeValue(attribute.Name, attribute.Value);
                }
				// Null slots are skipped, each child is written under the name Microphones with
				// its slot index, and the first child that fails ends the method with false.
				if (Microphones[0] != null)
				{
					retVal = Microphones[0].ToXml(ref node, "Microphones", 0);
					if (!retVal) return retVal;
				}
				if (Microphones[1] != null)
				{
					retVal = Microphones[1].ToXml(ref node, "Microphones", 1);
					if (!retVal) return retVal;
				}
				if (Microphones[2] != null)
				{
					retVal = Microphones[2].ToXml(ref node, "Microphones", 2);
					if (!retVal) return retVal;
				}
				if (Microphones[3] != null)
				{
					retVal = Microphones[3].ToXml(ref node, "Microphones", 3);
					if (!retVal) return retVal;
				}
				if (Outputs[0] != null)
				{
					retVal = Outputs[0].ToXml(ref node, "Outputs", 0);
					if (!retVal) return retVal;
				}
				if (Outputs[1] != null)
				{
					retVal = Outputs[1].ToXml(ref node, "Outputs", 1);
					if (!retVal) return retVal;
				}
				if (Outputs[2] != null)
				{
					retVal = Outputs[2].ToXml(ref node, "Outputs", 2);
					if (!retVal) return retVal;
				}
				if (Outputs[3] != null)
				{
					retVal = Outputs[3].ToXml(ref node, "Outputs", 3);
					if (!retVal) return retVal;
				}
				if (Outputs[4] != null)
				{
					retVal = Outputs[4].ToXml(ref node, "Outputs", 4);
					if (!retVal) return retVal;
				}
				if (Outputs[5] != null)
				{
					retVal = Outputs[5].ToXml(ref node, "Outputs", 5);
					if (!retVal) return retVal;
				}
				if (Outputs[6] != null)
				{
					retVal = Outputs[6].ToXml(ref node, "Outputs", 6);
					if (!retVal) return retVal;
				}
				if (Outputs[7] != null)
				{
					retVal = Outputs[7].ToXml(ref node, "Outputs", 7);
					if (!retVal) return retVal;
				}
				if (SpeakerOutputs[0] != null)
				{
					retVal = SpeakerOutputs[0].ToXml(ref node, "SpeakerOutputs", 0);
					if (!retVal) return retVal;
				}
				if (SpeakerOutputs[1] != null)
				{
					retVal = SpeakerOutputs[1].ToXml(ref node, "SpeakerOutputs", 1);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[0] != null)
				{
					retVal = VirtualReferences[0].ToXml(ref node, "VirtualReferences", 0);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[1] != null)
				{
					retVal = VirtualReferences[1].ToXml(ref node, "VirtualReferences", 1);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[2] != null)
				{
					retVal = VirtualReferences[2].ToXml(ref node, "VirtualReferences", 2);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[3] != null)
				{
					retVal = VirtualReferences[3].ToXml(ref node, "VirtualReferences", 3);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[4] != null)
				{
					retVal = VirtualReferences[4].ToXml(ref node, "VirtualReferences", 4);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[5] != null)
				{
					retVal = VirtualReferences[5].ToXml(ref node, "VirtualReferences", 5);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[6] != null)
				{
					retVal = VirtualReferences[6].ToXml(ref node, "VirtualReferences", 6);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[7] != null)
				{
					retVal = VirtualReferences[7].ToXml(ref node, "VirtualReferences", 7);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[8] != null)
				{
					retVal = VirtualReferences[8].ToXml(ref node, "VirtualReferences", 8);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[9] != null)
				{
					retVal = VirtualReferences[9].ToXml(ref node, "VirtualReferences", 9);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[10] != null)
				{
					retVal = VirtualReferences[10].ToXml(ref node, "VirtualReferences", 10);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[11] != null)
				{
					retVal = VirtualReferences[11].ToXml(ref node, "VirtualReferences", 11);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[12] != null)
				{
					retVal = VirtualReferences[12].ToXml(ref node, "VirtualReferences", 12);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[13] != null)
				{
					retVal = VirtualReferences[13].ToXml(ref node, "VirtualReferences", 13);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[14] != null)
				{
					retVal = VirtualReferences[14].ToXml(ref node, "VirtualReferences", 14);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[15] != null)
				{
					retVal = VirtualReferences[15].ToXml(ref node, "VirtualReferences", 15);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[16] != null)
				{
					retVal = VirtualReferences[16].ToXml(ref node, "VirtualReferences", 16);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[17] != null)
				{
					retVal = VirtualReferences[17].ToXml(ref node, "VirtualReferences", 17);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[18] != null)
				{
					retVal = VirtualReferences[18].ToXml(ref node, "VirtualReferences", 18);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[19] != null)
				{
					retVal = VirtualReferences[19].ToXml(ref node, "VirtualReferences", 19);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[20] != null)
				{
					retVal = VirtualReferences[20].ToXml(ref node, "VirtualReferences", 20);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[21] != null)
				{
					retVal = VirtualReferences[21].ToXml(ref node, "VirtualReferences", 21);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[22] != null)
				{
					retVal = VirtualReferences[22].ToXml(ref node, "VirtualReferences", 22);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[23] != null)
				{
					retVal = VirtualReferences[23].ToXml(ref node, "VirtualReferences", 23);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[24] != null)
				{
					retVal = VirtualReferences[24].ToXml(ref node, "VirtualReferences", 24);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[25] != null)
				{
					retVal = VirtualReferences[25].ToXml(ref node, "VirtualReferences", 25);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[26] != null)
				{
					retVal = VirtualReferences[26].ToXml(ref node, "VirtualReferences", 26);
					if (!retVal) return retVal;
				}
				if (VirtualReferences[27] != null)
				{
					retVal = VirtualReferences[27].ToXml(ref node, "VirtualReferences", 27);
					if (!retVal) return retVal;
				}
                // Unknown elements kept by FromXml are added after the known children.
                foreach (var unknownNode in _UnknownNodes) {
                    node.Add(unknownNode);
                }
                // node joins rootNode only after everything has succeeded, so a false result or an
                // ArgumentException leaves rootNode without a partial element.
                rootNode.Add(node);
			}
			catch (ArgumentException) 
			{
				// Only ArgumentException is turned into false; other exceptions reach the caller.
				retVal = false;
			}
			return retVal;
		}
		//same pattern as ToXml()
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The type mapping is initialised before anything else, even before the null check.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;
			var retVal = true;
            uint idx = 0;
            // Extras from an earlier load are discarded, so only this document's unknown
            // attributes and elements are carried to the next ToXml.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // These are the attributes of this device's own element as ToXml writes it: only
            // XmlArrayIndex is understood, and everything else is kept for the round trip.
            foreach (XAttribute at in rootNode.Attributes())
            {
                switch (at.Name.LocalName)
                {
                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(at.Value) && !string.IsNullOrWhiteSpace(at.Value))
                        {
                            // Parsed with the en-US culture so the number reads the same whatever
                            // the machine's culture; a blank value leaves idx at 0.
                            idx = Convert.ToUInt32(at.Value, new System.Globalization.CultureInfo("en-US"));
                        }
                        break;
                    default:                        
                        _UnknownAttributes.Add(at);
                        break;
                }
            }

            // Child elements are processed in document order, so if two elements carry the same
            // index, the later one's values win.
            foreach (XElement xe in rootNode.Elements())
            {
                switch (xe.Name.LocalName)
                {
                    // Both the plain and the prefixed base element names are accepted, and the
                    // base loads its part from that element.
                    case "CP2DeviceProps" :
                    case "CP2DeviceProps_CP2DeviceProps" :
						retVal = base.FromXml(xe, "", isCopy, sendNotifications);
						if (!retVal) return retVal;
						break;
					case "Microphones":
                    case "Microphones_Microphone":
                        // The slot comes from the element's XmlArrayIndex. Example: XmlArrayIndex
                        // 2 loads into Microphones[2], updating the existing child rather than
                        // replacing it. A missing attribute throws NullReferenceException, an
                        // index of 4 or more throws IndexOutOfRangeException, and slots absent
                        // from the XML keep their current values.
                        idx = Convert.ToUInt32(xe.Attributes("XmlArrayIndex").FirstOrDefault().Value, 
                                                                         new System.Globalization.CultureInfo("en-US"));
                        retVal = Microphones[idx].FromXml(xe, "", isCopy, sendNotifications);
						// A failing child stops the load with false; children read before it keep
						// their new values.
						if (!retVal) return retVal;
						break;
					case "Outputs_Output" :
                    case "Outputs" :
                        // Outputs accept indexes 0 to 7.
                        idx = Convert.ToUInt32(xe.Attributes("XmlArrayIndex").FirstOrDefault().Value, 
                                                                         new System.Globalization.CultureInfo("en-US"));
                        retVal = Outputs[idx].FromXml(xe, "", isCopy, sendNotifications);
						if (!retVal) return retVal;
						break;
					case "SpeakerOutputs" :
                    case "SpeakerOutputs_SpeakerOutput" :
                        // Speaker outputs accept indexes 0 and 1.
                        idx = Convert.ToUInt32(xe.Attributes("XmlArrayIndex").FirstOrDefault().Value, 
                                                                         new System.Globalization.CultureInfo("en-US"));
                        retVal = SpeakerOutputs[idx].FromXml(xe, "", isCopy, sendNotifications);
						if (!retVal) return retVal;
						break;
					case "VirtualReferences" :
                    case "VirtualReferences_VirtualReference" :
                        // Virtual references accept indexes 0 to 27.
                        idx = Convert.ToUInt32(xe.Attributes("XmlArrayIndex").FirstOrDefault().Value, 
                                                                         new System.Globalization.CultureInfo("en-US"));
                        retVal = VirtualReferences[idx].FromXml(xe, "", isCopy, sendNotifications);
						if (!retVal) return retVal;
						break;
                    default:
                        // Unrecognised elements are kept whole so that ToXml can write them back.
                        _UnknownNodes.Add(xe);
                        break;
                }
            }
            // When the load ran with sendNotifications false, _SendNotification is set to true and
            // a single PropertyChanged named CTimp48VDeviceProps is raised for the whole object.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CTimp48VDeviceProps));
            }
            return retVal;
        }

		public override void ClearExtraNodes()
        {
			// Drops the extras kept for round trips, here and in each child, so the next ToXml
			// writes only recognised content. Every slot must be non-null here.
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
        #region - Private Methods -
        //----------------------------------------------------------------------
        // arrays are not checked for equality if they don't have same Length
        public bool MicrophonesEquals(CMicrophone[] other)
		{
			bool rval = true;
			// Otherwise slots are compared pairwise until the first difference. Example: two
			// 4-slot arrays differing only at slot 3 compare slots 0 to 3 and return false.
			if((other != null) && (Microphones.Length == other.Length))
			{
				for (int i = 0; i < other.Length; i++)
				{ 
					rval = Microphones[i].Equals(other[i]);
					if(!rval) break;
				}
			}
			else
			{
				return false;
			}
			return rval;
		}
		public bool OutputsEquals(COutput[] other)
		{
			bool rval = true;
			// Same pairwise comparison over the 8 outputs.
			if((other != null) && (Outputs.Length == other.Length))
			{
				for (int i = 0; i < other.Length; i++)
				{ 
					rval = Outputs[i].Equals(other[i]);
					if(!rval) break;
				}
			}
			else
			{
				return false;
			}
			return rval;
		}
		public bool SpeakerOutputsEquals(CSpeakerOutput[] other)
		{
			bool rval = true;
			// Same pairwise comparison over the 2 speaker outputs.
			if((other != null) && (SpeakerOutputs.Length == other.Length))
			{
				for (int i = 0; i < other.Length; i++)
				{ 
					rval = SpeakerOutputs[i].Equals(other[i]);
					if(!rval) break;
				}
			}
			else
			{
				return false;
			}
			return rval;
		}
		public bool VirtualReferencesEquals(CVirtualReference[] other)
		{
			bool rval = true;
			// Same pairwise comparison over the 28 virtual references.
			if((other != null) && (VirtualReferences.Length == other.Length))
			{
				for (int i = 0; i < other.Length; i++)
				{ 
					rval = VirtualReferences[i].Equals(other[i]);
					if(!rval) break;
				}
			}
			else
			{
				return false;
			}
			return rval;
		}
		//add functions to here if new children are added as new objects types
		//----------------------------------------------------------------------
		//----------------------------------------------------------------------
		//IMPORTANT: Used to get the child object given that it's parent
		//	object has been determined.
		//	this function is different from Get1stChildObject(), agfter removing the top-most node from
		//	locationid, this function calls GetObject() for each child that types match
		//	This function is recursive.
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject retObj = null;
            // Objects reached through the base are searched first; only when it finds nothing are
            // this class's arrays tried, in the fixed order.
            retObj = base.GetObjectFromChild(locationid);
            if (retObj != null)
                return retObj;
            if (retObj == null)
				for(int i = 0; i<_Microphones.Length; i++)
				{
				    // Each child gets the full, unshortened path and decides for itself whether it
				    // matches; the first non-null answer ends the search.
				    retObj = Microphones[i].GetObject(locationid);
					if (retObj != null)
						break;
				}
			if (retObj == null)
				for(int i = 0; i<_Outputs.Length; i++)
				{
				    retObj = Outputs[i].GetObject(locationid);
					if (retObj != null)
						break;
				}
			if (retObj == null)
				for(int i = 0; i<_SpeakerOutputs.Length; i++)
				{
				    retObj = SpeakerOutputs[i].GetObject(locationid);
					if (retObj != null)
						break;
				}
			if (retObj == null)
				for(int i = 0; i<_VirtualReferences.Length; i++)
				{
				    retObj = VirtualReferences[i].GetObject(locationid);
					if (retObj != null)
						break;
				}
			return retObj;
		}
		//----------------------------------------------------------------------
		protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			dynamic retObj = null;
            // Room lookups follow the same order: the base first, then the four arrays, each child
            // receiving the unshortened room path.
            retObj = base.GetRoomObjectFromChild(roomlocationid);
            if (retObj != null)
                return retObj;
            if (retObj == null)
				for(int i = 0; i<_Microphones.Length; i++)
				{
				    retObj = Microphones[i].GetRoomObject(roomlocationid);
					if (retObj != null)
						break;
				}
			if (retObj == null)
				for(int i = 0; i<_Outputs.Length; i++)
				{
				    retObj = Outputs[i].GetRoomObject(roomlocationid);
					if (retObj != null)
						break;
				}
			if (retObj == null)
				for(int i = 0; i<_SpeakerOutputs.Length; i++)
				{
				    retObj = SpeakerOutputs[i].GetRoomObject(roomlocationid);
					if (retObj != null)
						break;
				}
			if (retObj == null)
				for(int i = 0; i<_VirtualReferences.Length; i++)
				{
				    retObj = VirtualReferences[i].GetRoomObject(roomlocationid);
					if (retObj != null)
						break;
				}
			return retObj;
		}
		#region - Extended Class Methods -
        /// <summary>
        /// Only the base part is copied from ccp2DeviceProps; this() has already defaulted the
        /// children, and they keep those defaults.
        /// </summary>
        public CTimp48VDeviceProps(CCP2DeviceProps ccp2DeviceProps) : this()
        {
            // This is required for DB caching -> where CTimp48VDeviceProps was previously cached as CCP2DeviceProps
            // -> return the copy from database as the original object type
            base.SetValues(ccp2DeviceProps);
        }
        /// <summary>
        /// The VoIP members forward straight to VoipProps, so this class keeps no copy of its own;
        /// reads and writes both go through that object.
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
        /// This is VoipProps's own location path, held apart from this device's LocationID, which
        /// SetLocationNodes builds.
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
        #endregion
    }
}
