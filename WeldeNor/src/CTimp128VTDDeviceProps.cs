/*
 * Keeps the settings tree for one device type. On top of the CCP2DeviceProps part it holds fixed
 * slots of 12 microphone, 8 output and 28 virtual-reference children, plus one TelcoProps child.
 * Copying, comparing, defaulting, XML saving and loading, and clearing unknown XML each handle the
 * base part first and then the children in one order: microphones, outputs, TelcoProps, virtual
 * references. Location paths are node arrays: SetLocationNodes stores this object's path and
 * passes it down so each child appends its own node. GetObject, RemoveObjectAndChildren and the
 * value getters and setters match requests against those stored paths and then act on, or hand off
 * to, the object that owns the path.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Windows;

namespace WeldeNor
{
    /// <summary>
    /// Adds four child collections to the base device props. The Voip* properties at the end
    /// forward to the VoipProps object from the base part, and the setters raise OnPropertyChanged
    /// with the property's name.
    /// </summary>
    public class CTimp128VTDDeviceProps : CCP2DeviceProps, INotifyPropertyChanged, Interfaces.IHaveVoipProps, IHaveTelcoProps
    {
        #region Private Members

        /// <summary>
        /// The array lengths fix how many children exist. The setters keep the current length.
        /// </summary>
        private CMicrophone[]        _Microphones = new CMicrophone[12];
        /// <summary>
        /// Eight output slots, 0 to 7. After SetDefaultValues each child's ObjectIndex equals its
        /// slot number.
        /// </summary>
        private COutput[]            _Outputs = new COutput[8];
        /// <summary>
        /// Created with the field, so TelcoProps is not null from construction on. Its setter,
        /// unlike the array setters, stores whatever reference it gets.
        /// </summary>
        private CTelcoProps          _TelcoProps = new CTelcoProps();
        /// <summary>
        /// Twenty-eight virtual-reference slots, 0 to 27, numbered by ObjectIndex the same way as
        /// the other arrays.
        /// </summary>
        private CVirtualReference[]  _VirtualReferences = new CVirtualReference[28];

		#endregion

		#region Constructor(s)/Destructor(s)
		//*************************************************************************
        public CTimp128VTDDeviceProps()
            : base()
        {
            // The getter returns the backing array itself, so these writes go straight into
            // _Microphones and raise no change notification.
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
            // Outputs are filled the same way. Every slot must hold an instance before
            // SetDefaultValues and the other methods index into it.
            Outputs[0] = new COutput();
            Outputs[1] = new COutput();
            Outputs[2] = new COutput();
            Outputs[3] = new COutput();
            Outputs[4] = new COutput();
            Outputs[5] = new COutput();
            Outputs[6] = new COutput();
            Outputs[7] = new COutput();
            // Virtual references are filled the same way, one fresh instance per slot.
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
            // SetDefaultValues runs after every slot is filled and stamps each child's
            // ObjectIndex. ExtInitializer runs last, so it sees defaulted children.
            this.SetDefaultValues();
			this.ExtInitializer();
        }
		//*************************************************************************
        public CTimp128VTDDeviceProps(CTimp128VTDDeviceProps timp128vtddeviceprops)
            : this()
        {
            // this() has already built and defaulted all children. SetValues is then called on
            // this object's own child instances, so the copy keeps its own child objects and does
            // not take the source's references. For a copy, ExtInitializer runs twice: once inside
            // this() and once here.
            SetValues(timp128vtddeviceprops);
			this.ExtInitializer();
        }
		//*************************************************************************
        public CTimp128VTDDeviceProps(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }
		
        #endregion
        #region Public (external) Properties
		//*************************************************************************
        public override Constants.EDataType DataType
        {
            // The same tag is used as the Type of the path node that SetLocationNodes appends for
            // this object.
            get { return Constants.EDataType.Timp128VTDDeviceProps; }
        }
		
		//*************************************************************************
        public CMicrophone[] Microphones 
        {
            // Returns the live array. Writing to an element changes the children at once, but only
            // assigning a whole array raises a notification.
            get { return _Microphones; }
            set
            {
				// A null array is ignored without error: nothing changes and no notification is
				// raised.
				if ((value == null)) return;
                // The length never changes: a new array of the current length gets a shallow copy
                // of value's references. If value has 12 items it fills every slot. If it has 10,
                // slots 10 and 11 stay null. If it has more than 12, CopyTo throws
                // ArgumentException.
                _Microphones = new CMicrophone[_Microphones.Length];
                value.CopyTo(_Microphones, 0);
                OnPropertyChanged("Microphones");
            }
        }
		
		//*************************************************************************
        public COutput[] Outputs 
        {
            get { return _Outputs; }
            set
            {
				if ((value == null)) return;
                // Same rule as Microphones: the length stays at 8 and value's references are
                // copied into a fresh array.
                _Outputs = new COutput[_Outputs.Length];
                value.CopyTo(_Outputs, 0);
                OnPropertyChanged("Outputs");
            }
        }
		
		//*************************************************************************
        public CTelcoProps TelcoProps 
        {
            get { return _TelcoProps; }
            set
            {
                // Stores the reference as given, null included, and then notifies listeners.
                _TelcoProps = value;
                OnPropertyChanged("TelcoProps");
            }
        }
		
		//*************************************************************************
        public CVirtualReference[] VirtualReferences 
        {
            get { return _VirtualReferences; }
            set
            {
				if ((value == null)) return;
                // Same rule as the other arrays: the length stays at 28 and the item references
                // are copied shallowly.
                _VirtualReferences = new CVirtualReference[_VirtualReferences.Length];
                value.CopyTo(_VirtualReferences, 0);
                OnPropertyChanged("VirtualReferences");
            }
        }
		
		#endregion
        #region Public (external) Methods
        //*************************************************************************
        public override void SetDefaultValues()
        {
            // Resets the base part first, then each child in slot order. The ObjectIndex given to
            // each child is the same field this class uses as ObjectID when it builds its own path
            // node.
            base.SetDefaultValues();
            // The if covers only the creation. The SetDefaultValues call and the ObjectIndex
            // assignment after it on the same line run for every slot, whether it was refilled or
            // not.
            if (_Microphones[0] ==null) _Microphones[0] = new CMicrophone();_Microphones[0].SetDefaultValues();_Microphones[0].ObjectIndex=0;
            if (_Microphones[1] ==null) _Microphones[1] = new CMicrophone();_Microphones[1].SetDefaultValues();_Microphones[1].ObjectIndex=1;
            if (_Microphones[2] ==null) _Microphones[2] = new CMicrophone();_Microphones[2].SetDefaultValues();_Microphones[2].ObjectIndex=2;
            if (_Microphones[3] ==null) _Microphones[3] = new CMicrophone();_Microphones[3].SetDefaultValues();_Microphones[3].ObjectIndex=3;
            if (_Microphones[4] ==null) _Microphones[4] = new CMicrophone();_Microphones[4].SetDefaultValues();_Microphones[4].ObjectIndex=4;
            if (_Microphones[5] ==null) _Microphones[5] = new CMicrophone();_Microphones[5].SetDefaultValues();_Microphones[5].ObjectIndex=5;
            if (_Microphones[6] ==null) _Microphones[6] = new CMicrophone();_Microphones[6].SetDefaultValues();_Microphones[6].ObjectIndex=6;
            if (_Microphones[7] ==null) _Microphones[7] = new CMicrophone();_Microphones[7].SetDefaultValues();_Microphones[7].ObjectIndex=7;
            if (_Microphones[8] ==null) _Microphones[8] = new CMicrophone();_Microphones[8].SetDefaultValues();_Microphones[8].ObjectIndex=8;
            if (_Microphones[9] ==null) _Microphones[9] = new CMicrophone();_Microphones[9].SetDefaultValues();_Microphones[9].ObjectIndex=9;
            if (_Microphones[10] ==null) _Microphones[10] = new CMicrophone();_Microphones[10].SetDefaultValues();_Microphones[10].ObjectIndex=10;
            if (_Microphones[11] ==null) _Microphones[11] = new CMicrophone();_Microphones[11].SetDefaultValues();_Microphones[11].ObjectIndex=11;
            if (_Outputs[0] ==null) _Outputs[0] = new COutput();_Outputs[0].SetDefaultValues();_Outputs[0].ObjectIndex=0;
            if (_Outputs[1] ==null) _Outputs[1] = new COutput();_Outputs[1].SetDefaultValues();_Outputs[1].ObjectIndex=1;
            if (_Outputs[2] ==null) _Outputs[2] = new COutput();_Outputs[2].SetDefaultValues();_Outputs[2].ObjectIndex=2;
            if (_Outputs[3] ==null) _Outputs[3] = new COutput();_Outputs[3].SetDefaultValues();_Outputs[3].ObjectIndex=3;
            if (_Outputs[4] ==null) _Outputs[4] = new COutput();_Outputs[4].SetDefaultValues();_Outputs[4].ObjectIndex=4;
            if (_Outputs[5] ==null) _Outputs[5] = new COutput();_Outputs[5].SetDefaultValues();_Outputs[5].ObjectIndex=5;
            if (_Outputs[6] ==null) _Outputs[6] = new COutput();_Outputs[6].SetDefaultValues();_Outputs[6].ObjectIndex=6;
            if (_Outputs[7] ==null) _Outputs[7] = new COutput();_Outputs[7].SetDefaultValues();_Outputs[7].ObjectIndex=7;
            // TelcoProps gets no null check here, unlike the array slots.
            TelcoProps.SetDefaultValues();
            if (_VirtualReferences[0] ==null) _VirtualReferences[0] = new CVirtualReference();_VirtualReferences[0].SetDefaultValues();_VirtualReferences[0].ObjectIndex=0;
            if (_VirtualReferences[1] ==null) _VirtualReferences[1] = new CVirtualReference();_VirtualReferences[1].SetDefaultValues();_VirtualReferences[1].ObjectIndex=1;
            if (_VirtualReferences[2] ==null) _VirtualReferences[2] = new CVirtualReference();_VirtualReferences[2].SetDefaultValues();_VirtualReferences[2].ObjectIndex=2;
            if (_VirtualReferences[3] ==null) _VirtualReferences[3] = new CVirtualReference();_VirtualReferences[3].SetDefaultValues();_VirtualReferences[3].ObjectIndex=3;
            if (_VirtualReferences[4] ==null) _VirtualReferences[4] = new CVirtualReference();_VirtualReferences[4].SetDefaultValues();_VirtualReferences[4].ObjectIndex=4;
            if (_VirtualReferences[5] ==null) _VirtualReferences[5] = new CVirtualReference();_VirtualReferences[5].SetDefaultValues();_VirtualReferences[5].ObjectIndex=5;
            if (_VirtualReferences[6] ==null) _VirtualReferences[6] = new CVirtualReference();_VirtualReferences[6].SetDefaultValues();_VirtualReferences[6].ObjectIndex=6;
            if (_VirtualReferences[7] ==null) _VirtualReferences[7] = new CVirtualReference();_VirtualReferences[7].SetDefaultValues();_VirtualReferences[7].ObjectIndex=7;
            if (_VirtualReferences[8] ==null) _VirtualReferences[8] = new CVirtualReference();_VirtualReferences[8].SetDefaultValues();_VirtualReferences[8].ObjectIndex=8;
            if (_VirtualReferences[9] ==null) _VirtualReferences[9] = new CVirtualReference();_VirtualReferences[9].SetDefaultValues();_VirtualReferences[9].ObjectIndex=9;
            if (_VirtualReferences[10] ==null) _VirtualReferences[10] = new CVirtualReference();_VirtualReferences[10].SetDefaultValues();_VirtualReferences[10].ObjectIndex=10;
            if (_VirtualReferences[11] ==null) _VirtualReferences[11] = new CVirtualReference();_VirtualReferences[11].SetDefaultValues();_VirtualReferences[11].ObjectIndex=11;
            if (_VirtualReferences[12] ==null) _VirtualReferences[12] = new CVirtualReference();_VirtualReferences[12].SetDefaultValues();_VirtualReferences[12].ObjectIndex=12;
            if (_VirtualReferences[13] ==null) _VirtualReferences[13] = new CVirtualReference();_VirtualReferences[13].SetDefaultValues();_VirtualReferences[13].ObjectIndex=13;
            if (_VirtualReferences[14] ==null) _VirtualReferences[14] = new CVirtualReference();_VirtualReferences[14].SetDefaultValues();_VirtualReferences[14].ObjectIndex=14;
            if (_VirtualReferences[15] ==null) _VirtualReferences[15] = new CVirtualReference();_VirtualReferences[15].SetDefaultValues();_VirtualReferences[15].ObjectIndex=15;
            if (_VirtualReferences[16] ==null) _VirtualReferences[16] = new CVirtualReference();_VirtualReferences[16].SetDefaultValues();_VirtualReferences[16].ObjectIndex=16;
            if (_VirtualReferences[17] ==null) _VirtualReferences[17] = new CVirtualReference();_VirtualReferences[17].SetDefaultValues();_VirtualReferences[17].ObjectIndex=17;
            if (_VirtualReferences[18] ==null) _VirtualReferences[18] = new CVirtualReference();_VirtualReferences[18].SetDefaultValues();_VirtualReferences[18].ObjectIndex=18;
            if (_VirtualReferences[19] ==null) _VirtualReferences[19] = new CVirtualReference();_VirtualReferences[19].SetDefaultValues();_VirtualReferences[19].ObjectIndex=19;
            if (_VirtualReferences[20] ==null) _VirtualReferences[20] = new CVirtualReference();_VirtualReferences[20].SetDefaultValues();_VirtualReferences[20].ObjectIndex=20;
            if (_VirtualReferences[21] ==null) _VirtualReferences[21] = new CVirtualReference();_VirtualReferences[21].SetDefaultValues();_VirtualReferences[21].ObjectIndex=21;
            if (_VirtualReferences[22] ==null) _VirtualReferences[22] = new CVirtualReference();_VirtualReferences[22].SetDefaultValues();_VirtualReferences[22].ObjectIndex=22;
            if (_VirtualReferences[23] ==null) _VirtualReferences[23] = new CVirtualReference();_VirtualReferences[23].SetDefaultValues();_VirtualReferences[23].ObjectIndex=23;
            if (_VirtualReferences[24] ==null) _VirtualReferences[24] = new CVirtualReference();_VirtualReferences[24].SetDefaultValues();_VirtualReferences[24].ObjectIndex=24;
            if (_VirtualReferences[25] ==null) _VirtualReferences[25] = new CVirtualReference();_VirtualReferences[25].SetDefaultValues();_VirtualReferences[25].ObjectIndex=25;
            if (_VirtualReferences[26] ==null) _VirtualReferences[26] = new CVirtualReference();_VirtualReferences[26].SetDefaultValues();_VirtualReferences[26].ObjectIndex=26;
            if (_VirtualReferences[27] ==null) _VirtualReferences[27] = new CVirtualReference();_VirtualReferences[27].SetDefaultValues();_VirtualReferences[27].ObjectIndex=27;
        }
		//*************************************************************************
        public override void SetValues(CBaseObject obj)
        {
			// A null argument or one of another type leaves this object unchanged and throws
			// nothing.
			if ( ( obj == null ) ||( obj as CTimp128VTDDeviceProps == null )) return;
            CTimp128VTDDeviceProps timp128vtddeviceprops = (obj as CTimp128VTDDeviceProps);
            
            // Copies the base part first, then the children pairwise by slot. Both objects were
            // built through this(), so both have 12, 8 and 28 slots.
            base.SetValues((CBaseObject)timp128vtddeviceprops);
            // Each child copies from the source child in the same slot, so slot positions are
            // kept: the source's Microphones[3] goes into this Microphones[3].
            Microphones[0].SetValues(timp128vtddeviceprops.Microphones[0]);
            Microphones[1].SetValues(timp128vtddeviceprops.Microphones[1]);
            Microphones[2].SetValues(timp128vtddeviceprops.Microphones[2]);
            Microphones[3].SetValues(timp128vtddeviceprops.Microphones[3]);
            Microphones[4].SetValues(timp128vtddeviceprops.Microphones[4]);
            Microphones[5].SetValues(timp128vtddeviceprops.Microphones[5]);
            Microphones[6].SetValues(timp128vtddeviceprops.Microphones[6]);
            Microphones[7].SetValues(timp128vtddeviceprops.Microphones[7]);
            Microphones[8].SetValues(timp128vtddeviceprops.Microphones[8]);
            Microphones[9].SetValues(timp128vtddeviceprops.Microphones[9]);
            Microphones[10].SetValues(timp128vtddeviceprops.Microphones[10]);
            Microphones[11].SetValues(timp128vtddeviceprops.Microphones[11]);
            Outputs[0].SetValues(timp128vtddeviceprops.Outputs[0]);
            Outputs[1].SetValues(timp128vtddeviceprops.Outputs[1]);
            Outputs[2].SetValues(timp128vtddeviceprops.Outputs[2]);
            Outputs[3].SetValues(timp128vtddeviceprops.Outputs[3]);
            Outputs[4].SetValues(timp128vtddeviceprops.Outputs[4]);
            Outputs[5].SetValues(timp128vtddeviceprops.Outputs[5]);
            Outputs[6].SetValues(timp128vtddeviceprops.Outputs[6]);
            Outputs[7].SetValues(timp128vtddeviceprops.Outputs[7]);
            // TelcoProps copies into the existing instance, so this object keeps its own
            // TelcoProps reference.
            TelcoProps.SetValues(timp128vtddeviceprops.TelcoProps);
            VirtualReferences[0].SetValues(timp128vtddeviceprops.VirtualReferences[0]);
            VirtualReferences[1].SetValues(timp128vtddeviceprops.VirtualReferences[1]);
            VirtualReferences[2].SetValues(timp128vtddeviceprops.VirtualReferences[2]);
            VirtualReferences[3].SetValues(timp128vtddeviceprops.VirtualReferences[3]);
            VirtualReferences[4].SetValues(timp128vtddeviceprops.VirtualReferences[4]);
            VirtualReferences[5].SetValues(timp128vtddeviceprops.VirtualReferences[5]);
            VirtualReferences[6].SetValues(timp128vtddeviceprops.VirtualReferences[6]);
            VirtualReferences[7].SetValues(timp128vtddeviceprops.VirtualReferences[7]);
            VirtualReferences[8].SetValues(timp128vtddeviceprops.VirtualReferences[8]);
            VirtualReferences[9].SetValues(timp128vtddeviceprops.VirtualReferences[9]);
            VirtualReferences[10].SetValues(timp128vtddeviceprops.VirtualReferences[10]);
            VirtualReferences[11].SetValues(timp128vtddeviceprops.VirtualReferences[11]);
            VirtualReferences[12].SetValues(timp128vtddeviceprops.VirtualReferences[12]);
            VirtualReferences[13].SetValues(timp128vtddeviceprops.VirtualReferences[13]);
            VirtualReferences[14].SetValues(timp128vtddeviceprops.VirtualReferences[14]);
            VirtualReferences[15].SetValues(timp128vtddeviceprops.VirtualReferences[15]);
            VirtualReferences[16].SetValues(timp128vtddeviceprops.VirtualReferences[16]);
            VirtualReferences[17].SetValues(timp128vtddeviceprops.VirtualReferences[17]);
            VirtualReferences[18].SetValues(timp128vtddeviceprops.VirtualReferences[18]);
            VirtualReferences[19].SetValues(timp128vtddeviceprops.VirtualReferences[19]);
            VirtualReferences[20].SetValues(timp128vtddeviceprops.VirtualReferences[20]);
            VirtualReferences[21].SetValues(timp128vtddeviceprops.VirtualReferences[21]);
            VirtualReferences[22].SetValues(timp128vtddeviceprops.VirtualReferences[22]);
            VirtualReferences[23].SetValues(timp128vtddeviceprops.VirtualReferences[23]);
            VirtualReferences[24].SetValues(timp128vtddeviceprops.VirtualReferences[24]);
            VirtualReferences[25].SetValues(timp128vtddeviceprops.VirtualReferences[25]);
            VirtualReferences[26].SetValues(timp128vtddeviceprops.VirtualReferences[26]);
            VirtualReferences[27].SetValues(timp128vtddeviceprops.VirtualReferences[27]);
        }
        //*************************************************************************
        public override bool Equals(object other)
        {
            // Returns false for null or any other type. The comparison stops at the first
            // difference and works slot by slot, so the same children placed in different slots
            // are unequal.
            CTimp128VTDDeviceProps obj = (other as CTimp128VTDDeviceProps);
            return (obj != null) &&
                  base.Equals(other)&&
            Microphones[0].Equals(obj.Microphones[0])&&
            Microphones[1].Equals(obj.Microphones[1])&&
            Microphones[2].Equals(obj.Microphones[2])&&
            Microphones[3].Equals(obj.Microphones[3])&&
            Microphones[4].Equals(obj.Microphones[4])&&
            Microphones[5].Equals(obj.Microphones[5])&&
            Microphones[6].Equals(obj.Microphones[6])&&
            Microphones[7].Equals(obj.Microphones[7])&&
            Microphones[8].Equals(obj.Microphones[8])&&
            Microphones[9].Equals(obj.Microphones[9])&&
            Microphones[10].Equals(obj.Microphones[10])&&
            Microphones[11].Equals(obj.Microphones[11])&&
            Outputs[0].Equals(obj.Outputs[0])&&
            Outputs[1].Equals(obj.Outputs[1])&&
            Outputs[2].Equals(obj.Outputs[2])&&
            Outputs[3].Equals(obj.Outputs[3])&&
            Outputs[4].Equals(obj.Outputs[4])&&
            Outputs[5].Equals(obj.Outputs[5])&&
            Outputs[6].Equals(obj.Outputs[6])&&
            Outputs[7].Equals(obj.Outputs[7])&&
            TelcoProps.Equals(obj.TelcoProps)&&
            VirtualReferences[0].Equals(obj.VirtualReferences[0])&&
            VirtualReferences[1].Equals(obj.VirtualReferences[1])&&
            VirtualReferences[2].Equals(obj.VirtualReferences[2])&&
            VirtualReferences[3].Equals(obj.VirtualReferences[3])&&
            VirtualReferences[4].Equals(obj.VirtualReferences[4])&&
            VirtualReferences[5].Equals(obj.VirtualReferences[5])&&
            VirtualReferences[6].Equals(obj.VirtualReferences[6])&&
            VirtualReferences[7].Equals(obj.VirtualReferences[7])&&
            VirtualReferences[8].Equals(obj.VirtualReferences[8])&&
            VirtualReferences[9].Equals(obj.VirtualReferences[9])&&
            VirtualReferences[10].Equals(obj.VirtualReferences[10])&&
            VirtualReferences[11].Equals(obj.VirtualReferences[11])&&
            VirtualReferences[12].Equals(obj.VirtualReferences[12])&&
            VirtualReferences[13].Equals(obj.VirtualReferences[13])&&
            VirtualReferences[14].Equals(obj.VirtualReferences[14])&&
            VirtualReferences[15].Equals(obj.VirtualReferences[15])&&
            VirtualReferences[16].Equals(obj.VirtualReferences[16])&&
            VirtualReferences[17].Equals(obj.VirtualReferences[17])&&
            VirtualReferences[18].Equals(obj.VirtualReferences[18])&&
            VirtualReferences[19].Equals(obj.VirtualReferences[19])&&
            VirtualReferences[20].Equals(obj.VirtualReferences[20])&&
            VirtualReferences[21].Equals(obj.VirtualReferences[21])&&
            VirtualReferences[22].Equals(obj.VirtualReferences[22])&&
            VirtualReferences[23].Equals(obj.VirtualReferences[23])&&
            VirtualReferences[24].Equals(obj.VirtualReferences[24])&&
            VirtualReferences[25].Equals(obj.VirtualReferences[25])&&
            VirtualReferences[26].Equals(obj.VirtualReferences[26])&&
            VirtualReferences[27].Equals(obj.VirtualReferences[27])
            ;
        }

        /// <summary>
        /// Uses only the base part's hash. Equals needs base.Equals to be true, so two equal
        /// objects get the same hash as long as the base keeps its own Equals and hash in step.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Adds no checks for the children. Validity is whatever the base part reports.
        /// </summary>
        public override bool IsValid()
        {
            return base.IsValid();
        }

		//*************************************************************************
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null node array changes nothing, and the children keep their current paths.
            if(nodes == null) return;
            // With addNode true, this object's path becomes the given path plus one new node. For
            // parent nodes [A,B] it becomes [A,B,N], where N has ObjectID = ObjectIndex and Type =
            // Timp128VTDDeviceProps.
            if (addNode)
            {
                CIDNode newnode = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.Timp128VTDDeviceProps };
                // Makes a new array one longer than the input, so the caller's array is not
                // changed.
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length - 1] = newnode;
                LocationID.IDNode = newNodes;
            }
            // The base gets the finished path with addNode false, so it adds no second node. With
            // addNode false for this object, the given nodes serve only the null check, and the
            // path already stored in LocationID is passed down.
            base.SetLocationNodes(LocationID.IDNode, false);
 			// Each child gets this object's full path with addNode true, so each appends its own
 			// node below this one.
 			foreach(CMicrophone microphone in _Microphones)
			{
				microphone.SetLocationNodes(LocationID.IDNode, true);
			}
 			foreach(COutput outputs in _Outputs)
			{
				outputs.SetLocationNodes(LocationID.IDNode, true);
			}
			// TelcoProps is placed under the same parent path as the array children.
			TelcoProps.SetLocationNodes(LocationID.IDNode, true);
 			foreach(CVirtualReference virtualreferences in _VirtualReferences)
			{
				virtualreferences.SetLocationNodes(LocationID.IDNode, true);
			}
        }
		//*************************************************************************
        public  override CBaseObject GetObject(CLocationID locationid)
        {
            // Matches by path prefix. With own path [A,B,N], a request for [A,B,N] returns this
            // object, and [A,B,N,M] goes to GetObjectFromChild. Both [A,B] and [A,X,N,M] return
            // null.
            CBaseObject obj = null;
            if (locationid == null) return obj;
            // A request shorter than this object's own path cannot be this object or below it, so
            // null is returned.
            if ( (LocationID.IDNode.Length <= locationid.IDNode.Length))
            {
                bool match = true;
                for (ushort i = 0; i < LocationID.IDNode.Length; i++)
                {
                    // Compares node by node over this object's path length. The first differing
                    // node ends the search.
                    if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    if (locationid.IDNode.Length > LocationID.IDNode.Length)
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
		//*************************************************************************
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool returnValue = false;
            if (locationid == null) return false;
            return returnValue;
        }
		//*************************************************************************
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool returnValue = false;
            if (roomlocationid == null) return false;
            return returnValue;
        }

        /// <summary>
        /// Finds the object that owns the path. If it is this object, the base reads the property
        /// by its id. Otherwise the call goes by dynamic dispatch to the found object's own
        /// GetValue with the same path. Returns null when the path resolves to nothing.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnValue = null;
            dynamic obj = GetObject(locationid);
            if (obj != null )
            {
                if (obj as CTimp128VTDDeviceProps != null)
                {
                    returnValue = base.GetValue(locationid, propertyid);
                }
                else
                {
                    // dynamic binds at run time to the found object's actual type, so the child's
                    // override handles the path.
                    returnValue = obj.GetValue(locationid, propertyid);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Same routing as GetValue, but through GetRoomObject. That method, overridden below, asks
        /// only the children, so the base branch is taken only when a child returns this object.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object returnValue = null;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj as CTimp128VTDDeviceProps != null)
                {
                    returnValue = base.GetRoomValue(roomlocationid, propertyid);
                }
                else
                {
                    returnValue = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Same routing for stack paths through GetStackObject, which also asks only the children.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object returnValue = null;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj as CTimp128VTDDeviceProps != null)
                {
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
        /// Resolves the owner the same way as GetValue. Returns false when the path matches no
        /// object, otherwise whatever the owner's setter reports.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool returnValue = false;
            dynamic obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj as CTimp128VTDDeviceProps != null)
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

        /// <summary>
        /// Room-path variant of SetValue. The owner comes from GetRoomObject.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool returnValue = false;
            dynamic obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj as CTimp128VTDDeviceProps != null)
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

        /// <summary>
        /// Stack-path variant of SetValue. The owner comes from GetStackObject.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool returnValue = false;
            dynamic obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj as CTimp128VTDDeviceProps != null)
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

		//*************************************************************************
        public override CBaseObject Clone()
        {
            // Clones through the copy constructor, so the clone has its own child instances filled
            // from this object.
            return new CTimp128VTDDeviceProps(this);
        }
		//*************************************************************************
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            // Asks the children in order: microphones, outputs, TelcoProps, virtual references.
            // The first non-null answer wins, so if two children claim a path, the earlier one is
            // returned. This object's own path is not checked.
            CBaseObject returnValue = null;
			if ( returnValue == null )
			{
				foreach(CMicrophone microphone in _Microphones)
				{
			        returnValue = microphone.GetRoomObject(locationid);
					if ( returnValue != null ) break;
				}
			}
			if ( returnValue == null )
			{
				foreach(COutput outputs in _Outputs)
				{
			        returnValue = outputs.GetRoomObject(locationid);
					if ( returnValue != null ) break;
				}
			}
			if ( returnValue == null ) returnValue = TelcoProps.GetRoomObject(locationid);
			if ( returnValue == null )
			{
				foreach(CVirtualReference virtualreferences in _VirtualReferences)
				{
			        returnValue = virtualreferences.GetRoomObject(locationid);
					if ( returnValue != null ) break;
				}
			}
            return returnValue;
        }
		//*************************************************************************
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            // A null object returns false without asking any child. Otherwise the children are
            // tried in the same order until one accepts it.
            bool returnValue = false;
            if (obj == null) return returnValue;
			if ( !returnValue )
			{
				foreach(CMicrophone microphone in _Microphones)
				{
			        returnValue = microphone.SetRoomObjectByParent(parentlocationid, obj);
					if ( returnValue == true ) break;
				}
			}
			if ( !returnValue )
			{
				foreach(COutput outputs in _Outputs)
				{
			        returnValue = outputs.SetRoomObjectByParent(parentlocationid, obj);
					if ( returnValue == true ) break;
				}
			}
			if ( !returnValue ) returnValue = TelcoProps.SetRoomObjectByParent(parentlocationid, obj);
			if ( !returnValue )
			{
				foreach(CVirtualReference virtualreferences in _VirtualReferences)
				{
			        returnValue = virtualreferences.SetRoomObjectByParent(parentlocationid, obj);
					if ( returnValue == true ) break;
				}
			}
            return returnValue;
        }
		//*************************************************************************
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Stops at the first child that reports a removal. Once returnValue is true, the ||
            // short-circuits every later call, and each loop breaks on its first pass.
            bool returnValue = false;
			foreach(CMicrophone microphone in _Microphones)
			{
		        returnValue = microphone.RemoveRoomObject(parentlocationid, rmlocationid);
				if ( returnValue == true ) break;
			}
			foreach(COutput outputs in _Outputs)
			{
		        returnValue = returnValue || outputs.RemoveRoomObject(parentlocationid, rmlocationid);
				if ( returnValue == true ) break;
			}
	        returnValue = returnValue || TelcoProps.RemoveRoomObject(parentlocationid, rmlocationid);
			foreach(CVirtualReference virtualreferences in _VirtualReferences)
			{
		        returnValue = returnValue || virtualreferences.RemoveRoomObject(parentlocationid, rmlocationid);
				if ( returnValue == true ) break;
			}

            return returnValue;
        }

        /// <summary>
        /// With addNode true, the last node of this object's own path (the node SetLocationNodes
        /// appended) is added. Given [R], the children get [R,N]. This needs LocationID to already
        /// hold at least one node.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;
            CIDNode[] newNodes = nodes;
            if (addNode)
            {
                // Enumerable.Append builds a new sequence, so the caller's array stays unchanged.
                newNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();

            }
            // The base gets the extended path with both flags false, so it adds no further nodes.
            base.SetRoomLocationNodes(newNodes, false, false);
            foreach (CMicrophone obj in _Microphones)
            {
                    if(obj != null)
                    obj.SetRoomLocationNodes(newNodes, true, true);
            }
            foreach (COutput obj in _Outputs)
            {
                    if(obj != null)
                    obj.SetRoomLocationNodes(newNodes, true, true);
            }
            // TelcoProps gets addParentNode false, while the three arrays get true.
            TelcoProps.SetRoomLocationNodes(newNodes, true, false);
            foreach (CVirtualReference obj in _VirtualReferences)
            {

                if (obj != null)
                    obj.SetRoomLocationNodes(newNodes, true, true);
            }
        }

        /// <summary>
        /// Adds no node of its own and does not call the base. nodes and addNode pass unchanged to
        /// every non-null child.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            foreach (CMicrophone obj in _Microphones)
            {
                if(obj != null)
                    obj.SetStackLocationNodes(nodes, addNode);
            }
            foreach (COutput obj in _Outputs)
            {
                if(obj != null)
                    obj.SetStackLocationNodes(nodes, addNode);
            }
            TelcoProps.SetStackLocationNodes(nodes, addNode);
            foreach (CVirtualReference obj in _VirtualReferences)
            {
                if (obj != null)
                    obj.SetStackLocationNodes(nodes, addNode);
            }
        }
        /// <summary>
        /// Asks the children in the same order as GetRoomObject. The first child that returns an
        /// object wins.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject returnValue = null;
			if ( returnValue == null )
			{
				foreach(CMicrophone microphone in _Microphones)
				{
			        returnValue = microphone.GetStackObject(locationid);
					if ( returnValue != null ) break;
				}
			}
			if ( returnValue == null )
			{
				foreach(COutput outputs in _Outputs)
				{
			        returnValue = outputs.GetStackObject(locationid);
					if ( returnValue != null ) break;
				}
			}
			if ( returnValue == null ) returnValue = TelcoProps.GetStackObject(locationid);
			if ( returnValue == null )
			{
				foreach(CVirtualReference virtualreferences in _VirtualReferences)
				{
			        returnValue = virtualreferences.GetStackObject(locationid);
					if ( returnValue != null ) break;
				}
			}

            return returnValue;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool returnValue = false;
            if (stacklocationid == null) return returnValue;

            return returnValue;
        }


		//*************************************************************************
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null path does nothing. Otherwise the base handles its part first, and then each
            // collection is checked. A child whose path equals the request is removed. A child
            // that matches over the shorter path is also removed unless exactMatch is set. Any
            // other child gets the request passed down.
            if (locationid == null) return;
            base.RemoveObjectAndChildren(locationid, exactMatch);
			{
				bool foundchild = false;				
				for(int i=0; i < Microphones.Length;i++)
				{
					// Exact path equality removes the child whatever exactMatch says.
					if(Microphones[i].LocationID.Equals(locationid))
					{
						// A removed slot is set to null only for now. The refill after the loop
						// puts a fresh child back, so no slot stays null once the method returns.
						Microphones[i] = null;
						foundchild = true;
					}
					else
					{
						bool isequal = true;
						// Every node of the shorter path is compared. Child [A,B,C] and request
						// [A,B,D] differ at the last node, so the child is kept and gets the
						// request.
						int length = Math.Min(Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
						for(int x=0; x < length;x++)
						{
							if(!Microphones[i].LocationID.IDNode[x].Equals(locationid.IDNode[x]))
							{
								isequal = false;
								break;
							}
						}
						// With request [A,B] and child path [A,B,C,M], every node of the shorter
						// path matches, so the child is removed. With exactMatch true, the same
						// child is kept and gets the request instead.
						if(isequal && !exactMatch)
						{
							Microphones[i] = null;
							foundchild = true;
						}
						else 
						{
							// The request goes down one level, so a match deeper in the tree is
							// removed from inside this child.
							Microphones[i].RemoveObjectAndChildren(locationid, exactMatch);
						}
					}
				}
				// Each freed slot gets a fresh default child with the slot's index, so the array
				// keeps its length and the other items keep their slots.
				if(foundchild) { for(int i=0; i<_Microphones.Length; i++) if(_Microphones[i] == null) _Microphones[i] = new CMicrophone { ObjectIndex = (uint)i }; OnPropertyChanged("Microphones"); }
			}			
			{
				bool foundchild = false;				
				// Outputs follow the same two-stage rule: exact equality first, then a match over
				// the shorter path when exactMatch is false.
				for(int i=0; i < Outputs.Length;i++)
				{
					if(Outputs[i].LocationID.Equals(locationid))
					{
						Outputs[i] = null;
						foundchild = true;
					}
					else
					{
						bool isequal = true;
						int length = Math.Min(Outputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
						for(int x=0; x < length;x++)
						{
							if(!Outputs[i].LocationID.IDNode[x].Equals(locationid.IDNode[x]))
							{
								isequal = false;
								break;
							}
						}
						if(isequal && !exactMatch)
						{
							Outputs[i] = null;
							foundchild = true;
						}
						else 
						{
							Outputs[i].RemoveObjectAndChildren(locationid, exactMatch);
						}
					}
				}
				// A refilled slot gets only a new object with its slot index as ObjectIndex.
				// SetDefaultValues and SetLocationNodes are not called here, so the new child
				// keeps whatever its constructor gives until those run again. One notification
				// covers the whole array.
				if(foundchild) { for(int i=0; i<_Outputs.Length; i++) if(_Outputs[i] == null) _Outputs[i] = new COutput { ObjectIndex = (uint)i }; OnPropertyChanged("Outputs"); }
			}
			// TelcoProps is replaced only when its path matches exactly, with no shorter-path
			// rule. Any other request goes down to it with exactMatch unchanged.
			if(TelcoProps.LocationID.Equals(locationid))
			{
				// Replacing it through the setter raises a TelcoProps change notification.
				TelcoProps = new CTelcoProps();
			}
			else 
			{
				TelcoProps.RemoveObjectAndChildren(locationid, exactMatch);
			}
			
			{
				bool foundchild = false;				
				// Virtual references follow the same removal, recursion and refill steps as
				// microphones and outputs.
				for(int i=0; i < VirtualReferences.Length;i++)
				{
					if(VirtualReferences[i].LocationID.Equals(locationid))
					{
						VirtualReferences[i] = null;
						foundchild = true;
					}
					else
					{
						bool isequal = true;
						int length = Math.Min(VirtualReferences[i].LocationID.IDNode.Length, locationid.IDNode.Length);
						for(int x=0; x < length;x++)
						{
							if(!VirtualReferences[i].LocationID.IDNode[x].Equals(locationid.IDNode[x]))
							{
								isequal = false;
								break;
							}
						}
						if(isequal && !exactMatch)
						{
							VirtualReferences[i] = null;
							foundchild = true;
						}
						else 
						{
							VirtualReferences[i].RemoveObjectAndChildren(locationid, exactMatch);
						}
					}
				}
				// Refills the freed virtual-reference slots in place, keeping 28 slots, each with
				// its own index.
				if(foundchild) { for(int i=0; i<_VirtualReferences.Length; i++) if(_VirtualReferences[i] == null) _VirtualReferences[i] = new CVirtualReference { ObjectIndex = (uint)i }; OnPropertyChanged("VirtualReferences"); }
			}
        }
		//*************************************************************************
        public override bool SetObjectProperty(string name, object obj)
        {
            // Known names go through the public setters, so the array rules apply: a null array is
            // skipped but true is still returned. An object of the wrong type makes the cast throw
            // InvalidCastException. Unknown names go to the base.
            bool returnValue = true;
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
                    returnValue = base.SetObjectProperty(name, obj);
                    break;
            }
            return returnValue;
        }
		//*************************************************************************
        public override object GetObjectProperty(string name)
        {
            // Returns the live arrays and the TelcoProps reference, not copies. Unknown names go
            // to the base.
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
		//*************************************************************************
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // Builds one element, fills it, and attaches it to rootNode only at the end. Any early
            // false return or caught exception leaves rootNode unchanged. For name "Devices" and
            // index 3 the element is Devices_Timp128VTDDeviceProps with XmlArrayIndex 3.
            if (rootNode == null) return false;
            
			bool returnValue;
			try
			{
				XElement node = new XElement(( string.IsNullOrEmpty(name) ? "Timp128VTDDeviceProps" : name + "_Timp128VTDDeviceProps"));
				node.SetAttributeValue("XmlArrayIndex", index);
				// The base writes its own part into the new element first. If it fails, the method
				// stops before anything is attached.
				returnValue = base.ToXml(ref node);
				if ( !returnValue ) return returnValue;
                // Attributes that FromXml did not recognise are written back, so a load and save
                // round trip keeps them.
                foreach (var attribute in _UnknownAttributes)
                {
                    
                    node.SetAttributeValue(attribute.Name, attribute.Value);
                }
				if ( Microphones[0] != null )
				{
					// Slot 0 uses the default index 0, and every child carries its slot in
					// XmlArrayIndex. FromXml reads that index to pick the slot again.
					returnValue = Microphones[0].ToXml(ref node, "Microphones");
					if ( !returnValue ) return returnValue;
				}
				if ( Microphones[1] != null )
				{
					returnValue = Microphones[1].ToXml(ref node, "Microphones", 1);
					if ( !returnValue ) return returnValue;
				}
				if ( Microphones[2] != null )
				{
					returnValue = Microphones[2].ToXml(ref node, "Microphones", 2);
					if ( !returnValue ) return returnValue;
				}
				if ( Microphones[3] != null )
				{
					returnValue = Microphones[3].ToXml(ref node, "Microphones", 3);
					if ( !returnValue ) return returnValue;
				}
				if ( Microphones[4] != null )
				{
					returnValue = Microphones[4].ToXml(ref node, "Microphones", 4);
					if ( !returnValue ) return returnValue;
				}
				if ( Microphones[5] != null )
				{
					returnValue = Microphones[5].ToXml(ref node, "Microphones", 5);
					if ( !returnValue ) return returnValue;
				}
				if ( Microphones[6] != null )
				{
					returnValue = Microphones[6].ToXml(ref node, "Microphones", 6);
					if ( !returnValue ) return returnValue;
				}
				if ( Microphones[7] != null )
				{
					returnValue = Microphones[7].ToXml(ref node, "Microphones", 7);
					if ( !returnValue ) return returnValue;
				}
				if ( Microphones[8] != null )
				{
					returnValue = Microphones[8].ToXml(ref node, "Microphones", 8);
					if ( !returnValue ) return returnValue;
				}
				if ( Microphones[9] != null )
				{
					returnValue = Microphones[9].ToXml(ref node, "Microphones", 9);
					if ( !returnValue ) return returnValue;
				}
				if ( Microphones[10] != null )
				{
					returnValue = Microphones[10].ToXml(ref node, "Microphones", 10);
					if ( !returnValue ) return returnValue;
				}
				if ( Microphones[11] != null )
				{
					returnValue = Microphones[11].ToXml(ref node, "Microphones", 11);
					if ( !returnValue ) return returnValue;
				}
				if ( Outputs[0] != null )
				{
					// Output slots are written in order 0 to 7 under the name Outputs. Each write
					// must succeed before the next one starts.
					returnValue = Outputs[0].ToXml(ref node, "Outputs");
					if ( !returnValue ) return returnValue;
				}
				if ( Outputs[1] != null )
				{
					returnValue = Outputs[1].ToXml(ref node, "Outputs", 1);
					if ( !returnValue ) return returnValue;
				}
				if ( Outputs[2] != null )
				{
					returnValue = Outputs[2].ToXml(ref node, "Outputs", 2);
					if ( !returnValue ) return returnValue;
				}
				if ( Outputs[3] != null )
				{
					returnValue = Outputs[3].ToXml(ref node, "Outputs", 3);
					if ( !returnValue ) return returnValue;
				}
				if ( Outputs[4] != null )
				{
					returnValue = Outputs[4].ToXml(ref node, "Outputs", 4);
					if ( !returnValue ) return returnValue;
				}
				if ( Outputs[5] != null )
				{
					returnValue = Outputs[5].ToXml(ref node, "Outputs", 5);
					if ( !returnValue ) return returnValue;
				}
				if ( Outputs[6] != null )
				{
					returnValue = Outputs[6].ToXml(ref node, "Outputs", 6);
					if ( !returnValue ) return returnValue;
				}
				if ( Outputs[7] != null )
				{
					returnValue = Outputs[7].ToXml(ref node, "Outputs", 7);
					if ( !returnValue ) return returnValue;
				}
				// A null TelcoProps is left out of the XML without an error.
				if ( TelcoProps != null )
				{
					returnValue = TelcoProps.ToXml(ref node, "TelcoProps");
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[0] != null )
				{
					// Virtual-reference slots 0 to 27 are written in order under the name
					// VirtualReferences.
					returnValue = VirtualReferences[0].ToXml(ref node, "VirtualReferences");
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[1] != null )
				{
					returnValue = VirtualReferences[1].ToXml(ref node, "VirtualReferences", 1);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[2] != null )
				{
					returnValue = VirtualReferences[2].ToXml(ref node, "VirtualReferences", 2);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[3] != null )
				{
					returnValue = VirtualReferences[3].ToXml(ref node, "VirtualReferences", 3);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[4] != null )
				{
					returnValue = VirtualReferences[4].ToXml(ref node, "VirtualReferences", 4);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[5] != null )
				{
					returnValue = VirtualReferences[5].ToXml(ref node, "VirtualReferences", 5);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[6] != null )
				{
					returnValue = VirtualReferences[6].ToXml(ref node, "VirtualReferences", 6);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[7] != null )
				{
					returnValue = VirtualReferences[7].ToXml(ref node, "VirtualReferences", 7);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[8] != null )
				{
					returnValue = VirtualReferences[8].ToXml(ref node, "VirtualReferences", 8);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[9] != null )
				{
					returnValue = VirtualReferences[9].ToXml(ref node, "VirtualReferences", 9);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[10] != null )
				{
					returnValue = VirtualReferences[10].ToXml(ref node, "VirtualReferences", 10);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[11] != null )
				{
					returnValue = VirtualReferences[11].ToXml(ref node, "VirtualReferences", 11);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[12] != null )
				{
					returnValue = VirtualReferences[12].ToXml(ref node, "VirtualReferences", 12);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[13] != null )
				{
					returnValue = VirtualReferences[13].ToXml(ref node, "VirtualReferences", 13);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[14] != null )
				{
					returnValue = VirtualReferences[14].ToXml(ref node, "VirtualReferences", 14);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[15] != null )
				{
					returnValue = VirtualReferences[15].ToXml(ref node, "VirtualReferences", 15);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[16] != null )
				{
					returnValue = VirtualReferences[16].ToXml(ref node, "VirtualReferences", 16);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[17] != null )
				{
					returnValue = VirtualReferences[17].ToXml(ref node, "VirtualReferences", 17);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[18] != null )
				{
					returnValue = VirtualReferences[18].ToXml(ref node, "VirtualReferences", 18);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[19] != null )
				{
					returnValue = VirtualReferences[19].ToXml(ref node, "VirtualReferences", 19);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[20] != null )
				{
					returnValue = VirtualReferences[20].ToXml(ref node, "VirtualReferences", 20);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[21] != null )
				{
					returnValue = VirtualReferences[21].ToXml(ref node, "VirtualReferences", 21);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[22] != null )
				{
					returnValue = VirtualReferences[22].ToXml(ref node, "VirtualReferences", 22);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[23] != null )
				{
					returnValue = VirtualReferences[23].ToXml(ref node, "VirtualReferences", 23);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[24] != null )
				{
					returnValue = VirtualReferences[24].ToXml(ref node, "VirtualReferences", 24);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[25] != null )
				{
					returnValue = VirtualReferences[25].ToXml(ref node, "VirtualReferences", 25);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[26] != null )
				{
					returnValue = VirtualReferences[26].ToXml(ref node, "VirtualReferences", 26);
					if ( !returnValue ) return returnValue;
				}
				if ( VirtualReferences[27] != null )
				{
					returnValue = VirtualReferences[27].ToXml(ref node, "VirtualReferences", 27);
					if ( !returnValue ) return returnValue;
				}
                // Unrecognised child elements are added after all known ones, so their position in
                // the original XML is not kept.
                foreach (var element in _UnknownNodes)
                {

                    node.Add(element);
                }
				rootNode.Add(node);
			}
			catch(ArgumentException)
			{
				// Only ArgumentException is caught here, and it turns into false. Other exceptions
				// reach the caller.
				returnValue = false;
			}
            return returnValue;
        }
		//*************************************************************************
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy= false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;
            bool returnValue = true;
            uint index = 0;
            // Clears the unknowns kept from the last load, so each load replaces them and does not
            // add to them.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            foreach(XAttribute attrib in rootNode.Attributes())
            {
                if(attrib.Name.LocalName == "XmlArrayIndex")
                {
                    if (!string.IsNullOrEmpty(attrib.Value) && !string.IsNullOrWhiteSpace(attrib.Value))
                    {
                        // Parsed with the en-US culture. A blank value leaves index at 0, and a
                        // value that is not an unsigned integer throws.
                        index = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));
                    }
                }
                else
                {
                    // Every attribute other than XmlArrayIndex is kept, and ToXml writes it back.
                    _UnknownAttributes.Add(attrib);
                }
            }
            foreach(XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                case "CP2DeviceProps":
				case "CP2DeviceProps_CP2DeviceProps":
					returnValue = base.FromXml(node, "", isCopy, sendNotifications);
					// The first failing child ends the load. Children loaded before it keep their
					// new values, and nothing is rolled back.
					if (!returnValue) return returnValue;
					break;
				case "Microphones":
				case "Microphones_Microphone":
					// The slot comes from the child element's XmlArrayIndex. For XmlArrayIndex="5"
					// the data loads into Microphones[5]. The attribute must be present and below
					// 12. If two elements share an index, the later one loads over the earlier.
					index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
					// Loads into the existing child, so slots with no element in the XML keep
					// their current values.
					returnValue = Microphones[index].FromXml(node, "", isCopy, sendNotifications);
					if (!returnValue) return returnValue;
					break;
				case "Outputs":
				case "Outputs_Output":
					index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
					// Output elements pick their slot the same way. The index must be below 8.
					returnValue = Outputs[index].FromXml(node, "", isCopy, sendNotifications);
					if (!returnValue) return returnValue;
					break;
				case "TelcoProps":
				case "TelcoProps_TelcoProps":
					// TelcoProps loads in place, so a missing element leaves it as it was.
					returnValue = TelcoProps.FromXml(node, "", isCopy, sendNotifications);
					if (!returnValue) return returnValue;
					break;
				case "VirtualReferences":
				case "VirtualReferences_VirtualReference":
					index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
					// Virtual-reference elements pick their slot the same way. The index must be
					// below 28.
					returnValue = VirtualReferences[index].FromXml(node, "", isCopy, sendNotifications);
					if (!returnValue) return returnValue;
					break;
                default:
                    // Unrecognised elements are kept, and ToXml appends them after the known
                    // content.
                    _UnknownNodes.Add(node);
                    break;
                }
            }
            // If notifications were held back during the load, they are switched back on and one
            // notification named after the whole object is raised.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CTimp128VTDDeviceProps");
            }
            return returnValue;
        }

        public override void ClearExtraNodes()
        {
            // Drops this object's kept unknown XML, then each child's, so the next ToXml writes
            // only known content.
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

		//*************************************************************************
        public bool MicrophonesEquals(CMicrophone[] other)
        {
            bool returnValue = true;
            // Returns false for null or a different length, then compares slot by slot and stops
            // at the first mismatch. For a 12-item array that differs only at index 4, it returns
            // false after five comparisons.
            if ((other == null)||(Microphones.Length != other.Length))return false;
            for (int i = 0; i < other.Length; i++)
            {
                returnValue = Microphones[i].Equals(other[i]);
                if (!returnValue) break;
            }
            return returnValue;
        }
		//*************************************************************************
        public bool OutputsEquals(COutput[] other)
        {
            bool returnValue = true;
            // Same slot-by-slot rule, over the 8 outputs.
            if ((other == null)||(Outputs.Length != other.Length))return false;
            for (int i = 0; i < other.Length; i++)
            {
                returnValue = Outputs[i].Equals(other[i]);
                if (!returnValue) break;
            }
            return returnValue;
        }
		//*************************************************************************
        public bool TelcoPropsEquals(CTelcoProps other)
        {
            // Delegates to the TelcoProps Equals, with the current TelcoProps on the left.
            return TelcoProps.Equals(other);
        }
		//*************************************************************************
        public bool VirtualReferencesEquals(CVirtualReference[] other)
        {
            bool returnValue = true;
            // Same slot-by-slot rule, over the 28 virtual references.
            if ((other == null)||(VirtualReferences.Length != other.Length))return false;
            for (int i = 0; i < other.Length; i++)
            {
                returnValue = VirtualReferences[i].Equals(other[i]);
                if (!returnValue) break;
            }
            return returnValue;
        }
        #endregion
        #region Protected Members
        /// <summary>
        /// GetObject calls this only for a path longer than this object's own. The base part is
        /// searched first, then microphones, outputs, TelcoProps and virtual references, and the
        /// first non-null result wins.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            obj = base.GetObjectFromChild(locationid);
            if(obj != null ) return obj;
            if (obj == null)
            {
				for(int i = 0; i < _Microphones.Length;i++)
				{
					obj = Microphones[i].GetObject(locationid);
					if (obj != null) break;
				}
            }
            if (obj == null)
            {
				for(int i = 0; i < _Outputs.Length;i++)
				{
					obj = Outputs[i].GetObject(locationid);
					if (obj != null) break;
				}
            }
            if (obj == null) obj = TelcoProps.GetObject(locationid); 
            if (obj == null)
            {
				for(int i = 0; i < _VirtualReferences.Length;i++)
				{
					obj = VirtualReferences[i].GetObject(locationid);
					if (obj != null) break;
				}
            }
            return obj;
        }
		//*************************************************************************
        protected override Object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            // Room-path version of the same search: base first, then the children in the same
            // order.
            Object obj = null;
            obj = base.GetRoomObjectFromChild(roomlocationid);
            if(obj != null ) return obj;
            if (obj == null)
            {
				for(int i = 0; i < _Microphones.Length;i++)
				{
					obj = Microphones[i].GetRoomObject(roomlocationid);
					if (obj != null) break;
				}
            }
            if (obj == null)
            {
				for(int i = 0; i < _Outputs.Length;i++)
				{
					obj = Outputs[i].GetRoomObject(roomlocationid);
					if (obj != null) break;
				}
            }
            if (obj == null) obj = TelcoProps.GetRoomObject(roomlocationid); 
            if (obj == null)
            {
				for(int i = 0; i < _VirtualReferences.Length;i++)
				{
					obj = VirtualReferences[i].GetRoomObject(roomlocationid);
					if (obj != null) break;
				}
            }
            return obj;
        }
		#endregion
		#region Private Members
		#endregion
		#region Backwards Compatible
        /// <summary>
        /// Builds a fully defaulted object and then copies only the base part from ccp2DeviceProps.
        /// All microphone, output, TelcoProps and virtual-reference children keep their defaults.
        /// </summary>
        public CTimp128VTDDeviceProps(CCP2DeviceProps ccp2DeviceProps)
            : this()
        {
            base.SetValues((CBaseObject)ccp2DeviceProps);
        }
		
        /// <summary>
        /// Forwards to VoipProps from the base part. Both get and set act on that object, and this
        /// class raises no notification for them.
        /// </summary>
        public CVoipTransmit[] VoipTransmits
        {
            get { return VoipProps.VoipTransmits; }
            set { VoipProps.VoipTransmits = value; }
        }

        /// <summary>
        /// Forwards the same way, to VoipProps.VoipReceives.
        /// </summary>
        public CVoipReceive[] VoipReceives
        {
            get { return VoipProps.VoipReceives; }
            set { VoipProps.VoipReceives = value; }
        }

        /// <summary>
        /// Forwards the same way, to VoipProps.VoipDevice.
        /// </summary>
        public CVoipDevice VoipDevice
        {
            get { return VoipProps.VoipDevice; }
            set { VoipProps.VoipDevice = value; }
        }
        /// <summary>
        /// Forwards the same way, to VoipProps.VoipPhones.
        /// </summary>
        public CVoipPhone[] VoipPhones
        {
            get { return VoipProps.VoipPhones; }
            set { VoipProps.VoipPhones = value; }
        }

        /// <summary>
        /// Reads and replaces VoipProps' own LocationID, not this object's path.
        /// </summary>
        public CLocationID VoipPropsLocationID
        {
            get { return VoipProps.LocationID; }
            set { VoipProps.LocationID = value; }
        }

		#endregion
    }
}
