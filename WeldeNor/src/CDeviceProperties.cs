/*
 * Holds one project object's device-property lists, one array per device kind, each next to a uint
 * field that mirrors that array's length. Each list is replaced as a whole through its property
 * setter. The setter ignores null, updates the count and raises a change notification under the
 * property's name. The parameterless constructor builds empty lists and then runs
 * SetDefaultValues, which empties every list again and resets the shared stack location in place.
 * The copy and XML constructors both start from that default state before handing over to
 * SetValues or ToXml.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.ComponentModel;

namespace WeldeNor
{
    public partial class CDeviceProperties : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Leaves every list as a zero-length array rather than null, so code that reads Length or
        /// loops over a list works before anything is loaded. Each assignment goes through the
        /// public setter, so a change notification is raised for every list even during
        /// construction.
        /// </summary>
        public CDeviceProperties()
        {
            // Each of these lines does two things. It sets the count to 0, then sizes a new array
            // from that count through the setter. The setter writes the count again from the
            // array's Length, so both end at 0: new CKBMA2DeviceProps[0] is empty and 0 is stored
            // a second time. The same pattern repeats for the 32 lists, in the order
            // SetDefaultValues also uses.
            _KBMA2DevicePropsCount = 0; KBMA2DeviceProps = new CKBMA2DeviceProps[_KBMA2DevicePropsCount];
            _BMA2DevicePropsCount = 0; BMA2DeviceProps = new CBMA2DeviceProps[_BMA2DevicePropsCount];
            _BMA360DevicePropsCount = 0; BMA360DeviceProps = new CBMA360DeviceProps[_BMA360DevicePropsCount];
            _BMACTDevicePropsCount = 0; BMACTDeviceProps = new CBMACTDeviceProps[_BMACTDevicePropsCount];
            _BMACTHDevicePropsCount = 0; BMACTHDeviceProps = new CBMACTHDeviceProps[_BMACTHDevicePropsCount];
            _D20DevicePropsCount = 0; D20DeviceProps = new CD20DeviceProps[_D20DevicePropsCount];
            _GPIOExpanderDevicePropsCount = 0; GPIOExpanderDeviceProps = new CGPIOExpanderDeviceProps[_GPIOExpanderDevicePropsCount];
            _USBExpanderDevicePropsCount = 0; USBExpanderDeviceProps = new CUSBExpanderDeviceProps[_USBExpanderDevicePropsCount];
            _TBluetoothDevicePropsCount = 0; TBluetoothDeviceProps = new CBluetoothDeviceProps[_TBluetoothDevicePropsCount];
            _HuddleDevicePropsCount = 0; HuddleDeviceProps = new CHuddleDeviceProps[_HuddleDevicePropsCount];
            _ZalviroDevicePropsCount = 0; ZalviroDeviceProps = new CZalviroDeviceProps[_ZalviroDevicePropsCount];
            _Timp120DevicePropsCount = 0; Timp120DeviceProps = new CTimp120DeviceProps[_Timp120DevicePropsCount];
            _Timp012DevicePropsCount = 0; Timp012DeviceProps = new CTimp012DeviceProps[_Timp012DevicePropsCount];
            _Timp128DevicePropsCount = 0; Timp128DeviceProps = new CTimp128DeviceProps[_Timp128DevicePropsCount];
            _Timp128DDevicePropsCount = 0; Timp128DDeviceProps = new CTimp128DDeviceProps[_Timp128DDevicePropsCount];
            _Timp128TDevicePropsCount = 0; Timp128TDeviceProps = new CTimp128TDeviceProps[_Timp128TDevicePropsCount];
            _Timp128VDevicePropsCount = 0; Timp128VDeviceProps = new CTimp128VDeviceProps[_Timp128VDevicePropsCount];
            _Timp128VDDevicePropsCount = 0; Timp128VDDeviceProps = new CTimp128VDDeviceProps[_Timp128VDDevicePropsCount];
            _Timp128VTDevicePropsCount = 0; Timp128VTDeviceProps = new CTimp128VTDeviceProps[_Timp128VTDevicePropsCount];
            _Timp128VTDDevicePropsCount = 0; Timp128VTDDeviceProps = new CTimp128VTDDeviceProps[_Timp128VTDDevicePropsCount];
            _Timp128SRDevicePropsCount = 0; Timp128SRDeviceProps = new CTimp128SRDeviceProps[_Timp128SRDevicePropsCount];
            _Timp128SRDDevicePropsCount = 0; Timp128SRDDeviceProps = new CTimp128SRDDeviceProps[_Timp128SRDDevicePropsCount];
            _Timp48TDevicePropsCount = 0; Timp48TDeviceProps = new CTimp48TDeviceProps[_Timp48TDevicePropsCount];
            _Timp48VDevicePropsCount = 0; Timp48VDeviceProps = new CTimp48VDeviceProps[_Timp48VDevicePropsCount];
            _Timp48VTDevicePropsCount = 0; Timp48VTDeviceProps = new CTimp48VTDeviceProps[_Timp48VTDevicePropsCount];
            _Timp48VTDDevicePropsCount = 0; Timp48VTDDeviceProps = new CTimp48VTDDeviceProps[_Timp48VTDDevicePropsCount];
            _Timp128TDDevicePropsCount = 0; Timp128TDDeviceProps = new CTimp128TDDeviceProps[_Timp128TDDevicePropsCount];
            _USBExpanderDevPropsCount = 0; USBExpanderDevProps = new CKUSBExpanderDeviceProps[_USBExpanderDevPropsCount];
            _BluetoothDevPropsCount = 0; BluetoothDevProps = new CKBluetoothDeviceProps[_BluetoothDevPropsCount];
            _CTKBeamForm2DevPropsCount = 0; CTKBeamForm2DevProps = new CCTKBeamForm2DeviceProps[_CTKBeamForm2DevPropsCount];
            _KanabDevicePropsCount = 0; KanabDeviceProps = new CKanabDeviceProps[_KanabDevicePropsCount];
            _BMA360DanteDevicePropsCount = 0; BMA360DanteDeviceProps = new CBMA360DanteDeviceProps[_BMA360DanteDevicePropsCount];
            // Runs only after every array exists, so the override finds non-null lists. It first
            // resets the base object. It then replaces each list once more with a fresh empty
            // array and resets StackLocationID in place.
            SetDefaultValues();
        }
        /// <summary>
        /// Chains to the parameterless constructor first, so all lists are empty and defaults are
        /// set before SetValues receives the source object. Anything SetValues does not assign
        /// keeps that default state.
        /// </summary>
        public CDeviceProperties(CDeviceProperties deviceproperties) : this() { SetValues(deviceproperties); }
        /// <summary>
        /// Also starts from the default state. It then passes the element together with the name
        /// and 0u to ToXml, and the name defaults to an empty string when omitted. Because rootNode
        /// is passed by ref at both levels, ToXml is able to replace the caller's variable, not
        /// only the element it points to.
        /// </summary>
        public CDeviceProperties(ref XElement rootNode, string name = "") : this() { ToXml(ref rootNode, name, 0u); }
        /// <summary>
        /// Returns the same fixed tag on every call, whatever the lists contain.
        /// </summary>
        public override Constants.EDataType DataType => Constants.EDataType.DeviceProperties;
        
        #region Class elements
        /// <summary>
        /// Backing array and count for one device kind. The setter below keeps the count equal to
        /// the array's Length; the cast to uint keeps the value because Length is never negative.
        /// The setter never stores null: a null assignment returns early, keeps the old array and
        /// raises nothing. It stores the caller's array itself, not a copy. Later changes to that
        /// array's elements by the caller therefore show up here without any notification; only
        /// assigning a new array raises PropertyChanged.
        /// </summary>
        CKBMA2DeviceProps[] _KBMA2DeviceProps; uint _KBMA2DevicePropsCount;
        /// <summary>KBMA2 Device properties </summary>
        public CKBMA2DeviceProps[] KBMA2DeviceProps { get { return _KBMA2DeviceProps; } set { if(value == null) return; _KBMA2DeviceProps = value; _KBMA2DevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(KBMA2DeviceProps)); } }
        // The p-link devices of the project, one list per kind: the same rules as KBMA2DeviceProps.
        CBMA2DeviceProps[] _BMA2DeviceProps; uint _BMA2DevicePropsCount;
        public CBMA2DeviceProps[] BMA2DeviceProps { get { return _BMA2DeviceProps; } set { if(value == null) return; _BMA2DeviceProps = value; _BMA2DevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(BMA2DeviceProps)); } }
        CBMA360DeviceProps[] _BMA360DeviceProps; uint _BMA360DevicePropsCount;
        public CBMA360DeviceProps[] BMA360DeviceProps { get { return _BMA360DeviceProps; } set { if(value == null) return; _BMA360DeviceProps = value; _BMA360DevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(BMA360DeviceProps)); } }
        CBMACTDeviceProps[] _BMACTDeviceProps; uint _BMACTDevicePropsCount;
        public CBMACTDeviceProps[] BMACTDeviceProps { get { return _BMACTDeviceProps; } set { if(value == null) return; _BMACTDeviceProps = value; _BMACTDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(BMACTDeviceProps)); } }
        CBMACTHDeviceProps[] _BMACTHDeviceProps; uint _BMACTHDevicePropsCount;
        public CBMACTHDeviceProps[] BMACTHDeviceProps { get { return _BMACTHDeviceProps; } set { if(value == null) return; _BMACTHDeviceProps = value; _BMACTHDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(BMACTHDeviceProps)); } }
        CD20DeviceProps[] _D20DeviceProps; uint _D20DevicePropsCount;
        public CD20DeviceProps[] D20DeviceProps { get { return _D20DeviceProps; } set { if(value == null) return; _D20DeviceProps = value; _D20DevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(D20DeviceProps)); } }
        CGPIOExpanderDeviceProps[] _GPIOExpanderDeviceProps; uint _GPIOExpanderDevicePropsCount;
        public CGPIOExpanderDeviceProps[] GPIOExpanderDeviceProps { get { return _GPIOExpanderDeviceProps; } set { if(value == null) return; _GPIOExpanderDeviceProps = value; _GPIOExpanderDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(GPIOExpanderDeviceProps)); } }
        /// <summary>
        /// This list is separate from USBExpanderDevProps further down. That one holds
        /// CKUSBExpanderDeviceProps with its own count, so expander code has to read and write the
        /// property that matches its element type.
        /// </summary>
        CUSBExpanderDeviceProps[] _USBExpanderDeviceProps; uint _USBExpanderDevicePropsCount;
        public CUSBExpanderDeviceProps[] USBExpanderDeviceProps { get { return _USBExpanderDeviceProps; } set { if(value == null) return; _USBExpanderDeviceProps = value; _USBExpanderDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(USBExpanderDeviceProps)); } }
        /// <summary>
        /// Separate from BluetoothDevProps further down, which holds CKBluetoothDeviceProps with
        /// its own count. Assigning one of the two lists leaves the other and its count unchanged.
        /// </summary>
        CBluetoothDeviceProps[] _TBluetoothDeviceProps; uint _TBluetoothDevicePropsCount;
        public CBluetoothDeviceProps[] TBluetoothDeviceProps { get { return _TBluetoothDeviceProps; } set { if(value == null) return; _TBluetoothDeviceProps = value; _TBluetoothDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(TBluetoothDeviceProps)); } }
        CHuddleDeviceProps[] _HuddleDeviceProps; uint _HuddleDevicePropsCount;
        /// <summary>Huddle Device List</summary>
        public CHuddleDeviceProps[] HuddleDeviceProps { get { return _HuddleDeviceProps; } set { if(value == null) return; _HuddleDeviceProps = value; _HuddleDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(HuddleDeviceProps)); } }
        /// <summary>
        /// Unlike the device lists, this is a single object created together with the field. Its
        /// setter does not reject null, and it raises PropertyChanged on every assignment, even
        /// when the same instance is assigned again. SetDefaultValues resets it by calling into the
        /// current instance rather than assigning a new one. So a non-null value is needed whenever
        /// defaults are applied, and that reset raises no StackLocationID notification.
        /// </summary>
        CLocationID _StackLocationID = new CLocationID();
        /// <summary>Stack Location ID(Station Object) to which the Huddle Devices is a part of</summary>
        public CLocationID StackLocationID{ get { return _StackLocationID; } set { _StackLocationID = value;  OnPropertyChanged(nameof(StackLocationID)); } }
        CZalviroDeviceProps[] _ZalviroDeviceProps; uint _ZalviroDevicePropsCount;
        /// <summary>Zalviro Device List</summary>
        public CZalviroDeviceProps[] ZalviroDeviceProps { get { return _ZalviroDeviceProps; } set { if(value == null) return; _ZalviroDeviceProps = value; _ZalviroDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(ZalviroDeviceProps)); } }
        /// <summary>
        /// The Timp lists from here down to Timp128TD follow the same setter rules. Each variant
        /// has its own array and count, so replacing one variant's list leaves every other count as
        /// it was.
        /// </summary>
        CTimp120DeviceProps[] _Timp120DeviceProps; uint _Timp120DevicePropsCount;
        /// <summary>Timp120 Device Properties</summary>
        public CTimp120DeviceProps[] Timp120DeviceProps { get { return _Timp120DeviceProps; } set { if(value == null) return; _Timp120DeviceProps = value; _Timp120DevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp120DeviceProps)); } }
        CTimp012DeviceProps[] _Timp012DeviceProps; uint _Timp012DevicePropsCount;
        /// <summary>Timp012 Device Properties</summary>
        public CTimp012DeviceProps[] Timp012DeviceProps { get { return _Timp012DeviceProps; } set { if(value == null) return; _Timp012DeviceProps = value; _Timp012DevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp012DeviceProps)); } }
        CTimp128DeviceProps[] _Timp128DeviceProps; uint _Timp128DevicePropsCount;
        /// <summary>Timp128 Device Properties</summary>
        public CTimp128DeviceProps[] Timp128DeviceProps { get { return _Timp128DeviceProps; } set { if(value == null) return; _Timp128DeviceProps = value; _Timp128DevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp128DeviceProps)); } }
        CTimp128DDeviceProps[] _Timp128DDeviceProps; uint _Timp128DDevicePropsCount;
        /// <summary>Timp128D Device Properties</summary>
        public CTimp128DDeviceProps[] Timp128DDeviceProps { get { return _Timp128DDeviceProps; } set { if(value == null) return; _Timp128DDeviceProps = value; _Timp128DDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp128DDeviceProps)); } }
        CTimp128TDeviceProps[] _Timp128TDeviceProps; uint _Timp128TDevicePropsCount;
        /// <summary>Timp128T Device Properties</summary>
        public CTimp128TDeviceProps[] Timp128TDeviceProps { get { return _Timp128TDeviceProps; } set { if(value == null) return; _Timp128TDeviceProps = value; _Timp128TDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp128TDeviceProps)); } }
        CTimp128VDeviceProps[] _Timp128VDeviceProps; uint _Timp128VDevicePropsCount;
        /// <summary>Timp128V Device Properties</summary>
        public CTimp128VDeviceProps[] Timp128VDeviceProps { get { return _Timp128VDeviceProps; } set { if(value == null) return; _Timp128VDeviceProps = value; _Timp128VDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp128VDeviceProps)); } }
        CTimp128VDDeviceProps[] _Timp128VDDeviceProps; uint _Timp128VDDevicePropsCount;
        /// <summary>Timp128VD Device Properties</summary>
        public CTimp128VDDeviceProps[] Timp128VDDeviceProps { get { return _Timp128VDDeviceProps; } set { if(value == null) return; _Timp128VDDeviceProps = value; _Timp128VDDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp128VDDeviceProps)); } }
        CTimp128VTDeviceProps[] _Timp128VTDeviceProps; uint _Timp128VTDevicePropsCount;
        /// <summary>Timp128VT Device Properties</summary>
        public CTimp128VTDeviceProps[] Timp128VTDeviceProps { get { return _Timp128VTDeviceProps; } set { if(value == null) return; _Timp128VTDeviceProps = value; _Timp128VTDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp128VTDeviceProps)); } }
        CTimp128VTDDeviceProps[] _Timp128VTDDeviceProps; uint _Timp128VTDDevicePropsCount;
        /// <summary>Timp128VTD Device Properties</summary>
        public CTimp128VTDDeviceProps[] Timp128VTDDeviceProps { get { return _Timp128VTDDeviceProps; } set { if(value == null) return; _Timp128VTDDeviceProps = value; _Timp128VTDDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp128VTDDeviceProps)); } }
        CTimp128SRDeviceProps[] _Timp128SRDeviceProps; uint _Timp128SRDevicePropsCount;
        /// <summary>Timp128SR Device Properties</summary>
        public CTimp128SRDeviceProps[] Timp128SRDeviceProps { get { return _Timp128SRDeviceProps; } set { if(value == null) return; _Timp128SRDeviceProps = value; _Timp128SRDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp128SRDeviceProps)); } }
        CTimp128SRDDeviceProps[] _Timp128SRDDeviceProps; uint _Timp128SRDDevicePropsCount;
        /// <summary> Timp128SRD Device Properties </summary>
        public CTimp128SRDDeviceProps[] Timp128SRDDeviceProps { get { return _Timp128SRDDeviceProps; } set { if(value == null) return; _Timp128SRDDeviceProps = value; _Timp128SRDDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp128SRDDeviceProps)); } }
        CTimp48TDeviceProps[] _Timp48TDeviceProps; uint _Timp48TDevicePropsCount;
        /// <summary>Timp48T Device Properties</summary>
        public CTimp48TDeviceProps[] Timp48TDeviceProps { get { return _Timp48TDeviceProps; } set { if(value == null) return; _Timp48TDeviceProps = value; _Timp48TDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp48TDeviceProps)); } }
        CTimp48VDeviceProps[] _Timp48VDeviceProps; uint _Timp48VDevicePropsCount;
        /// <summary>Timp48 Device Properties</summary>
        public CTimp48VDeviceProps[] Timp48VDeviceProps { get { return _Timp48VDeviceProps; } set { if(value == null) return; _Timp48VDeviceProps = value; _Timp48VDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp48VDeviceProps)); } }
        CTimp48VTDeviceProps[] _Timp48VTDeviceProps; uint _Timp48VTDevicePropsCount;
        /// <summary>Timp48v Device Properties</summary>
        public CTimp48VTDeviceProps[] Timp48VTDeviceProps { get { return _Timp48VTDeviceProps; } set { if(value == null) return; _Timp48VTDeviceProps = value; _Timp48VTDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp48VTDeviceProps)); } }
        CTimp48VTDDeviceProps[] _Timp48VTDDeviceProps; uint _Timp48VTDDevicePropsCount;
        /// <summary>Timp48v Device Properties</summary>
        public CTimp48VTDDeviceProps[] Timp48VTDDeviceProps { get { return _Timp48VTDDeviceProps; } set { if(value == null) return; _Timp48VTDDeviceProps = value; _Timp48VTDDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp48VTDDeviceProps)); } }
        /// <summary>
        /// Listed after the Timp48 lists, not beside the other Timp128 variants. The constructor
        /// and SetDefaultValues visit it in this same position, so notifications for it arrive
        /// after the Timp48 ones.
        /// </summary>
        CTimp128TDDeviceProps[] _Timp128TDDeviceProps; uint _Timp128TDDevicePropsCount;
        /// <summary>Timp128TD Device Properties</summary>
        public CTimp128TDDeviceProps[] Timp128TDDeviceProps { get { return _Timp128TDDeviceProps; } set { if(value == null) return; _Timp128TDDeviceProps = value; _Timp128TDDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(Timp128TDDeviceProps)); } }
        /// <summary>
        /// Separate from USBExpanderDeviceProps above. Its count field is named with DevProps
        /// rather than DeviceProps, and SetDefaultValues resets it in its own step.
        /// </summary>
        CKUSBExpanderDeviceProps[] _USBExpanderDevProps; uint _USBExpanderDevPropsCount;
        /// <summary>USB Expander Device Properties (K540, K541, K543)- To support S540 new expander sensors </summary>
        public CKUSBExpanderDeviceProps[] USBExpanderDevProps { get { return _USBExpanderDevProps; } set { if(value == null) return; _USBExpanderDevProps = value; _USBExpanderDevPropsCount = (uint)value.Length; OnPropertyChanged(nameof(USBExpanderDevProps)); } }
        /// <summary>
        /// Separate from TBluetoothDeviceProps above, with its own element type and count. Emptying
        /// either list leaves the other unchanged.
        /// </summary>
        CKBluetoothDeviceProps[] _BluetoothDevProps; uint _BluetoothDevPropsCount;
        /// <summary>USB Expander Device Properties (K515, K516)- To support the Bluetooth Sensors</summary>
        public CKBluetoothDeviceProps[] BluetoothDevProps { get { return _BluetoothDevProps; } set { if(value == null) return; _BluetoothDevProps = value; _BluetoothDevPropsCount = (uint)value.Length; OnPropertyChanged(nameof(BluetoothDevProps)); } }
        CCTKBeamForm2DeviceProps[] _CTKBeamForm2DevProps; uint _CTKBeamForm2DevPropsCount;
        /// <summary>CTK Beam Form2 Device Properties (K537)</summary>
        public CCTKBeamForm2DeviceProps[] CTKBeamForm2DevProps { get { return _CTKBeamForm2DevProps; } set { if(value == null) return; _CTKBeamForm2DevProps = value; _CTKBeamForm2DevPropsCount = (uint)value.Length; OnPropertyChanged(nameof(CTKBeamForm2DevProps)); } }
        /// <summary>
        /// Same setter rules as the other lists. A null assignment keeps the current Kanab array
        /// and raises nothing.
        /// </summary>
        CKanabDeviceProps[] _KanabDeviceProps; uint _KanabDevicePropsCount;
        /// <summary>Kanab(Dante/QQ) Device properties</summary>
        public CKanabDeviceProps[] KanabDeviceProps { get { return _KanabDeviceProps; } set { if(value == null) return; _KanabDeviceProps = value; _KanabDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(KanabDeviceProps)); } }
        CBMA360DanteDeviceProps[] _BMA360DanteDeviceProps; uint _BMA360DanteDevicePropsCount;
        /// <summary> BMA360 Dante Device Properties </summary>
        public CBMA360DanteDeviceProps[] BMA360DanteDeviceProps { get { return _BMA360DanteDeviceProps; } set { if(value == null) return; _BMA360DanteDeviceProps = value; _BMA360DanteDevicePropsCount = (uint)value.Length; OnPropertyChanged(nameof(BMA360DanteDeviceProps)); } }
        /// <summary>
        /// Returns the object to its empty state. Base defaults are applied first. Then each list
        /// is replaced by a fresh zero-length array through its setter, so each list property
        /// raises a change notification. Element objects held before the reset are not reset
        /// themselves; they are only no longer referenced by this object. A caller that kept an old
        /// array still has it, unchanged.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Runs before any list is rebuilt, so the base state is already reset when the first
            // list's PropertyChanged is raised.
            base.SetDefaultValues();
            // Count first, then an array sized from it. The setter then overwrites the count with
            // the new array's Length, so both end at 0.
            _KBMA2DevicePropsCount = 0; KBMA2DeviceProps = new CKBMA2DeviceProps[_KBMA2DevicePropsCount];
            // With the count at 0 the array is empty and this loop body does not run. For a longer
            // array each slot would get a new element with its own defaults and ObjectIndex set to
            // its position; a length of 3 gives indices 0, 1 and 2. Slots are filled through the
            // getter into the stored array, so no PropertyChanged is raised per element.
            for (int idx = 0; idx < _KBMA2DeviceProps.Length; idx++) { KBMA2DeviceProps[idx] = new CKBMA2DeviceProps(); KBMA2DeviceProps[idx].SetDefaultValues();  KBMA2DeviceProps[idx].ObjectIndex = (uint)idx; }
            _BMA2DevicePropsCount = 0; BMA2DeviceProps = new CBMA2DeviceProps[_BMA2DevicePropsCount];
            for (int idx = 0; idx < _BMA2DeviceProps.Length; idx++) { BMA2DeviceProps[idx] = new CBMA2DeviceProps(); BMA2DeviceProps[idx].SetDefaultValues();  BMA2DeviceProps[idx].ObjectIndex = (uint)idx; }
            _BMA360DevicePropsCount = 0; BMA360DeviceProps = new CBMA360DeviceProps[_BMA360DevicePropsCount];
            for (int idx = 0; idx < _BMA360DeviceProps.Length; idx++) { BMA360DeviceProps[idx] = new CBMA360DeviceProps(); BMA360DeviceProps[idx].SetDefaultValues();  BMA360DeviceProps[idx].ObjectIndex = (uint)idx; }
            _BMACTDevicePropsCount = 0; BMACTDeviceProps = new CBMACTDeviceProps[_BMACTDevicePropsCount];
            for (int idx = 0; idx < _BMACTDeviceProps.Length; idx++) { BMACTDeviceProps[idx] = new CBMACTDeviceProps(); BMACTDeviceProps[idx].SetDefaultValues();  BMACTDeviceProps[idx].ObjectIndex = (uint)idx; }
            _BMACTHDevicePropsCount = 0; BMACTHDeviceProps = new CBMACTHDeviceProps[_BMACTHDevicePropsCount];
            for (int idx = 0; idx < _BMACTHDeviceProps.Length; idx++) { BMACTHDeviceProps[idx] = new CBMACTHDeviceProps(); BMACTHDeviceProps[idx].SetDefaultValues();  BMACTHDeviceProps[idx].ObjectIndex = (uint)idx; }
            _D20DevicePropsCount = 0; D20DeviceProps = new CD20DeviceProps[_D20DevicePropsCount];
            for (int idx = 0; idx < _D20DeviceProps.Length; idx++) { D20DeviceProps[idx] = new CD20DeviceProps(); D20DeviceProps[idx].SetDefaultValues();  D20DeviceProps[idx].ObjectIndex = (uint)idx; }
            _GPIOExpanderDevicePropsCount = 0; GPIOExpanderDeviceProps = new CGPIOExpanderDeviceProps[_GPIOExpanderDevicePropsCount];
            for (int idx = 0; idx < _GPIOExpanderDeviceProps.Length; idx++) { GPIOExpanderDeviceProps[idx] = new CGPIOExpanderDeviceProps(); GPIOExpanderDeviceProps[idx].SetDefaultValues();  GPIOExpanderDeviceProps[idx].ObjectIndex = (uint)idx; }
            _USBExpanderDevicePropsCount = 0; USBExpanderDeviceProps = new CUSBExpanderDeviceProps[_USBExpanderDevicePropsCount];
            for (int idx = 0; idx < _USBExpanderDeviceProps.Length; idx++) { USBExpanderDeviceProps[idx] = new CUSBExpanderDeviceProps(); USBExpanderDeviceProps[idx].SetDefaultValues();  USBExpanderDeviceProps[idx].ObjectIndex = (uint)idx; }
            _TBluetoothDevicePropsCount = 0; TBluetoothDeviceProps = new CBluetoothDeviceProps[_TBluetoothDevicePropsCount];
            for (int idx = 0; idx < _TBluetoothDeviceProps.Length; idx++) { TBluetoothDeviceProps[idx] = new CBluetoothDeviceProps(); TBluetoothDeviceProps[idx].SetDefaultValues();  TBluetoothDeviceProps[idx].ObjectIndex = (uint)idx; }
            // The Huddle list is emptied here, but the stack location it belongs to is reset
            // separately in the next step. Clearing the list therefore does not replace that
            // object.
            _HuddleDevicePropsCount = 0; HuddleDeviceProps = new CHuddleDeviceProps[_HuddleDevicePropsCount];
            for (int idx = 0; idx < _HuddleDeviceProps.Length; idx++) { HuddleDeviceProps[idx] = new CHuddleDeviceProps(); HuddleDeviceProps[idx].SetDefaultValues();  HuddleDeviceProps[idx].ObjectIndex = (uint)idx; }
            // Reset in place on the existing instance, not through the setter. Listeners on
            // StackLocationID get no notification from this step, and the instance must not be
            // null here.
            StackLocationID.SetDefaultValues();
            _ZalviroDevicePropsCount = 0; ZalviroDeviceProps = new CZalviroDeviceProps[_ZalviroDevicePropsCount];
            for (int idx = 0; idx < _ZalviroDeviceProps.Length; idx++) { ZalviroDeviceProps[idx] = new CZalviroDeviceProps(); ZalviroDeviceProps[idx].SetDefaultValues();  ZalviroDeviceProps[idx].ObjectIndex = (uint)idx; }
            // The Timp resets follow in the same order as their declarations, each emptying only
            // its own array and count.
            _Timp120DevicePropsCount = 0; Timp120DeviceProps = new CTimp120DeviceProps[_Timp120DevicePropsCount];
            for (int idx = 0; idx < _Timp120DeviceProps.Length; idx++) { Timp120DeviceProps[idx] = new CTimp120DeviceProps(); Timp120DeviceProps[idx].SetDefaultValues();  Timp120DeviceProps[idx].ObjectIndex = (uint)idx; }
            _Timp012DevicePropsCount = 0; Timp012DeviceProps = new CTimp012DeviceProps[_Timp012DevicePropsCount];
            for (int idx = 0; idx < _Timp012DeviceProps.Length; idx++) { Timp012DeviceProps[idx] = new CTimp012DeviceProps(); Timp012DeviceProps[idx].SetDefaultValues();  Timp012DeviceProps[idx].ObjectIndex = (uint)idx; }
            _Timp128DevicePropsCount = 0; Timp128DeviceProps = new CTimp128DeviceProps[_Timp128DevicePropsCount];
            for (int idx = 0; idx < _Timp128DeviceProps.Length; idx++) { Timp128DeviceProps[idx] = new CTimp128DeviceProps(); Timp128DeviceProps[idx].SetDefaultValues();  Timp128DeviceProps[idx].ObjectIndex = (uint)idx; }
            _Timp128DDevicePropsCount = 0; Timp128DDeviceProps = new CTimp128DDeviceProps[_Timp128DDevicePropsCount];
            for (int idx = 0; idx < _Timp128DDeviceProps.Length; idx++) { Timp128DDeviceProps[idx] = new CTimp128DDeviceProps(); Timp128DDeviceProps[idx].SetDefaultValues();  Timp128DDeviceProps[idx].ObjectIndex = (uint)idx; }
            _Timp128TDevicePropsCount = 0; Timp128TDeviceProps = new CTimp128TDeviceProps[_Timp128TDevicePropsCount];
            for (int idx = 0; idx < _Timp128TDeviceProps.Length; idx++) { Timp128TDeviceProps[idx] = new CTimp128TDeviceProps(); Timp128TDeviceProps[idx].SetDefaultValues();  Timp128TDeviceProps[idx].ObjectIndex = (uint)idx; }
            _Timp128VDevicePropsCount = 0; Timp128VDeviceProps = new CTimp128VDeviceProps[_Timp128VDevicePropsCount];
            for (int idx = 0; idx < _Timp128VDeviceProps.Length; idx++) { Timp128VDeviceProps[idx] = new CTimp128VDeviceProps(); Timp128VDeviceProps[idx].SetDefaultValues();  Timp128VDeviceProps[idx].ObjectIndex = (uint)idx; }
            _Timp128VDDevicePropsCount = 0; Timp128VDDeviceProps = new CTimp128VDDeviceProps[_Timp128VDDevicePropsCount];
            for (int idx = 0; idx < _Timp128VDDeviceProps.Length; idx++) { Timp128VDDeviceProps[idx] = new CTimp128VDDeviceProps(); Timp128VDDeviceProps[idx].SetDefaultValues();  Timp128VDDeviceProps[idx].ObjectIndex = (uint)idx; }
            _Timp128VTDevicePropsCount = 0; Timp128VTDeviceProps = new CTimp128VTDeviceProps[_Timp128VTDevicePropsCount];
            for (int idx = 0; idx < _Timp128VTDeviceProps.Length; idx++) { Timp128VTDeviceProps[idx] = new CTimp128VTDeviceProps(); Timp128VTDeviceProps[idx].SetDefaultValues();  Timp128VTDeviceProps[idx].ObjectIndex = (uint)idx; }
            _Timp128VTDDevicePropsCount = 0; Timp128VTDDeviceProps = new CTimp128VTDDeviceProps[_Timp128VTDDevicePropsCount];
            for (int idx = 0; idx < _Timp128VTDDeviceProps.Length; idx++) { Timp128VTDDeviceProps[idx] = new CTimp128VTDDeviceProps(); Timp128VTDDeviceProps[idx].SetDefaultValues();  Timp128VTDDeviceProps[idx].ObjectIndex = (uint)idx; }
            _Timp128SRDevicePropsCount = 0; Timp128SRDeviceProps = new CTimp128SRDeviceProps[_Timp128SRDevicePropsCount];
            for (int idx = 0; idx < _Timp128SRDeviceProps.Length; idx++) { Timp128SRDeviceProps[idx] = new CTimp128SRDeviceProps(); Timp128SRDeviceProps[idx].SetDefaultValues();  Timp128SRDeviceProps[idx].ObjectIndex = (uint)idx; }
            _Timp128SRDDevicePropsCount = 0; Timp128SRDDeviceProps = new CTimp128SRDDeviceProps[_Timp128SRDDevicePropsCount];
            for (int idx = 0; idx < _Timp128SRDDeviceProps.Length; idx++) { Timp128SRDDeviceProps[idx] = new CTimp128SRDDeviceProps(); Timp128SRDDeviceProps[idx].SetDefaultValues();  Timp128SRDDeviceProps[idx].ObjectIndex = (uint)idx; }
            _Timp48TDevicePropsCount = 0; Timp48TDeviceProps = new CTimp48TDeviceProps[_Timp48TDevicePropsCount];
            for (int idx = 0; idx < _Timp48TDeviceProps.Length; idx++) { Timp48TDeviceProps[idx] = new CTimp48TDeviceProps(); Timp48TDeviceProps[idx].SetDefaultValues();  Timp48TDeviceProps[idx].ObjectIndex = (uint)idx; }
            _Timp48VDevicePropsCount = 0; Timp48VDeviceProps = new CTimp48VDeviceProps[_Timp48VDevicePropsCount];
            for (int idx = 0; idx < _Timp48VDeviceProps.Length; idx++) { Timp48VDeviceProps[idx] = new CTimp48VDeviceProps(); Timp48VDeviceProps[idx].SetDefaultValues();  Timp48VDeviceProps[idx].ObjectIndex = (uint)idx; }
            _Timp48VTDevicePropsCount = 0; Timp48VTDeviceProps = new CTimp48VTDeviceProps[_Timp48VTDevicePropsCount];
            for (int idx = 0; idx < _Timp48VTDeviceProps.Length; idx++) { Timp48VTDeviceProps[idx] = new CTimp48VTDeviceProps(); Timp48VTDeviceProps[idx].SetDefaultValues();  Timp48VTDeviceProps[idx].ObjectIndex = (uint)idx; }
            _Timp48VTDDevicePropsCount = 0; Timp48VTDDeviceProps = new CTimp48VTDDeviceProps[_Timp48VTDDevicePropsCount];
            for (int idx = 0; idx < _Timp48VTDDeviceProps.Length; idx++) { Timp48VTDDeviceProps[idx] = new CTimp48VTDDeviceProps(); Timp48VTDDeviceProps[idx].SetDefaultValues();  Timp48VTDDeviceProps[idx].ObjectIndex = (uint)idx; }
            // Timp128TD is reset here, after the Timp48 lists, matching its position in the
            // constructor.
            _Timp128TDDevicePropsCount = 0; Timp128TDDeviceProps = new CTimp128TDDeviceProps[_Timp128TDDevicePropsCount];
            for (int idx = 0; idx < _Timp128TDDeviceProps.Length; idx++) { Timp128TDDeviceProps[idx] = new CTimp128TDDeviceProps(); Timp128TDDeviceProps[idx].SetDefaultValues();  Timp128TDDeviceProps[idx].ObjectIndex = (uint)idx; }
            // This list is emptied separately from USBExpanderDeviceProps above. The two expander
            // lists share no count, so resetting one step never touches the other's array.
            _USBExpanderDevPropsCount = 0; USBExpanderDevProps = new CKUSBExpanderDeviceProps[_USBExpanderDevPropsCount];
            for (int idx = 0; idx < _USBExpanderDevProps.Length; idx++) { USBExpanderDevProps[idx] = new CKUSBExpanderDeviceProps(); USBExpanderDevProps[idx].SetDefaultValues();  USBExpanderDevProps[idx].ObjectIndex = (uint)idx; }
            // Emptied independently of TBluetoothDeviceProps above, which has already been reset
            // earlier in this method.
            _BluetoothDevPropsCount = 0; BluetoothDevProps = new CKBluetoothDeviceProps[_BluetoothDevPropsCount];
            for (int idx = 0; idx < _BluetoothDevProps.Length; idx++) { BluetoothDevProps[idx] = new CKBluetoothDeviceProps(); BluetoothDevProps[idx].SetDefaultValues();  BluetoothDevProps[idx].ObjectIndex = (uint)idx; }
            _CTKBeamForm2DevPropsCount = 0; CTKBeamForm2DevProps = new CCTKBeamForm2DeviceProps[_CTKBeamForm2DevPropsCount];
            for (int idx = 0; idx < _CTKBeamForm2DevProps.Length; idx++) { CTKBeamForm2DevProps[idx] = new CCTKBeamForm2DeviceProps(); CTKBeamForm2DevProps[idx].SetDefaultValues();  CTKBeamForm2DevProps[idx].ObjectIndex = (uint)idx; }
            _KanabDevicePropsCount = 0; KanabDeviceProps = new CKanabDeviceProps[_KanabDevicePropsCount];
            for (int idx = 0; idx < _KanabDeviceProps.Length; idx++) { KanabDeviceProps[idx] = new CKanabDeviceProps(); KanabDeviceProps[idx].SetDefaultValues();  KanabDeviceProps[idx].ObjectIndex = (uint)idx; }
            _BMA360DanteDevicePropsCount = 0; BMA360DanteDeviceProps = new CBMA360DanteDeviceProps[_BMA360DanteDevicePropsCount];
            // Last list in the sequence. A list left out of this method is not emptied on reset
            // and keeps its previous array. A list that is also missing from the constructor stays
            // null until it is first assigned.
            for (int idx = 0; idx < _BMA360DanteDeviceProps.Length; idx++) { BMA360DanteDeviceProps[idx] = new CBMA360DanteDeviceProps(); BMA360DanteDeviceProps[idx].SetDefaultValues();  BMA360DanteDeviceProps[idx].ObjectIndex = (uint)idx; }
        }
        #endregion
        
    }
}
