using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Globalization;

namespace WeldeNor {
    /// <summary>
    /// The CD20Transmitter object definition
    /// </summary>
    public partial class CD20Transmitter : CBaseObject, INotifyPropertyChanged {

        #region Constructors

        /// <summary>
        /// CD20Transmitter constructor
        /// </summary>
        public CD20Transmitter() {
            this.SetDefaultValues();
        }
        
        /// <summary>
        /// CD20Transmitter constructor
        /// </summary>
        /// <param name="d20transmitter">Object to be copied</param>
        public CD20Transmitter(CD20Transmitter d20transmitter) : this() {
            this.SetValues(d20transmitter); 
        }

        /// <summary>
        /// CD20Transmitter constructor
        /// </summary>
        /// <param name="rootNode">XML node to be written to</param>
        /// <param name="name">Name of the node, if blank default node name is used</param>
        public CD20Transmitter(ref XElement rootNode, string name="") : this() {
            this.ToXml(ref rootNode, name);
        }

        #endregion
        #region Properties

        /// <summary>
        ///  Data type getter
        /// </summary>
        public override Constants.EDataType DataType {
            get {return Constants.EDataType.D20Transmitter;}
        }

      

        /// <summary>
        /// Stores the value of the "LEDMode" property
        /// </summary>
        private byte _LEDMode;

        /// <summary>
        /// Accessor function the property "LEDMode"
        /// </summary>
        public virtual byte LEDMode {
        get { return this._LEDMode; }
            set {
                // An equal value does nothing and raises no notification. Because the check runs
                // before clamping, an out-of-range value whose clamped form equals the current
                // value still raises a notification.
                if (value != this._LEDMode) {
                    byte ledmode = value;
                    // The value is clamped to 0..2, so 200 is stored as 2.
                    if (ledmode > 2) {
                        ledmode = 2;
                    }
                    if (CD20Transmitter.IsValidLEDMode(ledmode)) {
                        this._LEDMode = ledmode;
                    }

                    // Notify anyone listening for notifications about the change to the data
                    
                    this.OnPropertyChanged("LEDMode");
                }
            }
        }

        /// <summary>
        /// Stores the value of the "PowerSwitchMode" property
        /// </summary>
        private byte _PowerSwitchMode;

        /// <summary>
        /// Accessor function the property "PowerSwitchMode"
        /// </summary>
        public virtual byte PowerSwitchMode {
        get { return this._PowerSwitchMode; }
            set {
                if (value != this._PowerSwitchMode) {
                    byte powerswitchmode = value;
                    // The value is clamped to 1..3. For example, 9 is stored as 3.
                    if (powerswitchmode > 3) {
                        powerswitchmode = 3;
                    }
                    else if (powerswitchmode < 1) {
                        powerswitchmode = 1;
                    }
                    if (CD20Transmitter.IsValidPowerSwitchMode(powerswitchmode)) {
                        this._PowerSwitchMode = powerswitchmode;
                    }

                    // Notify anyone listening for notifications about the change to the data
                    
                    this.OnPropertyChanged("PowerSwitchMode");
                }
            }
        }

        /// <summary>
        /// Stores the value of the "LowCut" property
        /// </summary>
        private byte _LowCut;

        /// <summary>
        /// Accessor function the property "LowCut"
        /// </summary>
        public virtual byte LowCut {
        get { return this._LowCut; }
            set {
                if (value != this._LowCut) {
                    byte lowcut = value;
                    // Values above 1 are stored as 1. The lower branch can never run for a byte.
                    if (lowcut > 1) {
                        lowcut = 1;
                    }
                    else if (lowcut < 0) {
                        lowcut = 0;
                    }
                    if (CD20Transmitter.IsValidLowCut(lowcut)) {
                        this._LowCut = lowcut;
                    }

                    // Notify anyone listening for notifications about the change to the data
                    
                    this.OnPropertyChanged("LowCut");
                }
            }
        }

        /// <summary>
        /// Stores the value of the "RFStandbyMode" property
        /// </summary>
        private byte _RFStandbyMode;

        /// <summary>
        /// Accessor function the property "RFStandbyMode"
        /// </summary>
        public virtual byte RFStandbyMode {
        get { return this._RFStandbyMode; }
            set {
                if (value != this._RFStandbyMode) {
                    byte rfstandbymode = value;
                    if (rfstandbymode > 1) {
                        rfstandbymode = 1;
                    }
                    else if (rfstandbymode < 0) {
                        rfstandbymode = 0;
                    }
                    if (CD20Transmitter.IsValidRFStandbyMode(rfstandbymode)) {
                        this._RFStandbyMode = rfstandbymode;
                    }

                    // Notify anyone listening for notifications about the change to the data
                    
                    this.OnPropertyChanged("RFStandbyMode");
                }
            }
        }

        /// <summary>
        /// Stores the value of the "MuteMode" property
        /// </summary>
        private byte _MuteMode;

        /// <summary>
        /// Accessor function the property "MuteMode"
        /// </summary>
        public virtual byte MuteMode {
        get { return this._MuteMode; }
            set {
                if (value != this._MuteMode) {
                    byte mutemode = value;
                    if (mutemode > 2) {
                        mutemode = 2;
                    }
                    else if (mutemode < 1) {
                        mutemode = 1;
                    }
                    if (CD20Transmitter.IsValidMuteMode(mutemode)) {
                        this._MuteMode = mutemode;
                    }

                    // Notify anyone listening for notifications about the change to the data
                    
                    this.OnPropertyChanged("MuteMode");
                }
            }
        }

        /// <summary>
        /// Stores the value of the "TransmitRFPower" property
        /// </summary>
        private byte _TransmitRFPower;

        /// <summary>
        /// Accessor function the property "TransmitRFPower"
        /// </summary>
        public virtual byte TransmitRFPower {
        get { return this._TransmitRFPower; }
            set {
                if (value != this._TransmitRFPower) {
                    byte transmitrfpower = value;
                    if (transmitrfpower > 2) {
                        transmitrfpower = 2;
                    }
                    else if (transmitrfpower < 1) {
                        transmitrfpower = 1;
                    }
                    if (CD20Transmitter.IsValidTransmitRFPower(transmitrfpower)) {
                        this._TransmitRFPower = transmitrfpower;
                    }

                    // Notify anyone listening for notifications about the change to the data
                    
                    this.OnPropertyChanged("TransmitRFPower");
                }
            }
        }

        /// <summary>
        /// Stores the value of the "TransmitterType" property
        /// </summary>
        private byte _TransmitterType;

        /// <summary>
        /// Accessor function the property "TransmitterType"
        /// </summary>
        public virtual byte TransmitterType {
        get { return this._TransmitterType; }
            set {
                if (value != this._TransmitterType) {
                    byte transmittertype = value;
                    // The value is clamped to 0..4. TransmitterTypeReadOnly is true, but this
                    // setter still accepts values.
                    if (transmittertype > 4) {
                        transmittertype = 4;
                    }
                    else if (transmittertype < 0) {
                        transmittertype = 0;
                    }
                    if (CD20Transmitter.IsValidTransmitterType(transmittertype)) {
                        this._TransmitterType = transmittertype;
                    }

                    // Notify anyone listening for notifications about the change to the data
                    
                    this.OnPropertyChanged("TransmitterType");
                }
            }
        }

        /// <summary>
        /// Stores the value of the "HandheldTXControlsLock" property
        /// </summary>
        private byte _HandheldTXControlsLock;

        /// <summary>
        /// Accessor function the property "HandheldTXControlsLock"
        /// </summary>
        public virtual byte HandheldTXControlsLock {
        get { return this._HandheldTXControlsLock; }
            set {
                if (value != this._HandheldTXControlsLock) {
                    byte handheldtxcontrolslock = value;
                    if (handheldtxcontrolslock > 1) {
                        handheldtxcontrolslock = 1;
                    }
                    else if (handheldtxcontrolslock < 0) {
                        handheldtxcontrolslock = 0;
                    }
                    if (CD20Transmitter.IsValidHandheldTXControlsLock(handheldtxcontrolslock)) {
                        this._HandheldTXControlsLock = handheldtxcontrolslock;
                    }

                    // Notify anyone listening for notifications about the change to the data
                    
                    this.OnPropertyChanged("HandheldTXControlsLock");
                }
            }
        }

        /// <summary>
        /// Stores the value of the "BodyPackTXControlsLock" property
        /// </summary>
        private byte _BodyPackTXControlsLock;

        /// <summary>
        /// Accessor function the property "BodyPackTXControlsLock"
        /// </summary>
        public virtual byte BodyPackTXControlsLock {
        get { return this._BodyPackTXControlsLock; }
            set {
                if (value != this._BodyPackTXControlsLock) {
                    byte bodypacktxcontrolslock = value;
                    if (bodypacktxcontrolslock > 1) {
                        bodypacktxcontrolslock = 1;
                    }
                    else if (bodypacktxcontrolslock < 0) {
                        bodypacktxcontrolslock = 0;
                    }
                    if (CD20Transmitter.IsValidBodyPackTXControlsLock(bodypacktxcontrolslock)) {
                        this._BodyPackTXControlsLock = bodypacktxcontrolslock;
                    }

                    // Notify anyone listening for notifications about the change to the data
                    
                    this.OnPropertyChanged("BodyPackTXControlsLock");
                }
            }
        }

        /// <summary>
        /// Stores the value of the "PodiumButtonMode" property
        /// </summary>
        private byte _PodiumButtonMode;

        /// <summary>
        /// Accessor function the property "PodiumButtonMode"
        /// </summary>
        public virtual byte PodiumButtonMode {
        get { return this._PodiumButtonMode; }
            set {
                if (value != this._PodiumButtonMode) {
                    byte podiumbuttonmode = value;
                    // The value is clamped to 1..3, the same as BoundaryButtonMode.
                    if (podiumbuttonmode > 3) {
                        podiumbuttonmode = 3;
                    }
                    else if (podiumbuttonmode < 1) {
                        podiumbuttonmode = 1;
                    }
                    if (CD20Transmitter.IsValidPodiumButtonMode(podiumbuttonmode)) {
                        this._PodiumButtonMode = podiumbuttonmode;
                    }

                    // Notify anyone listening for notifications about the change to the data
                    
                    this.OnPropertyChanged("PodiumButtonMode");
                }
            }
        }

        /// <summary>
        /// Stores the value of the "BoundaryButtonMode" property
        /// </summary>
        private byte _BoundaryButtonMode;

        /// <summary>
        /// Accessor function the property "BoundaryButtonMode"
        /// </summary>
        public virtual byte BoundaryButtonMode {
        get { return this._BoundaryButtonMode; }
            set {
                if (value != this._BoundaryButtonMode) {
                    byte boundarybuttonmode = value;
                    if (boundarybuttonmode > 3) {
                        boundarybuttonmode = 3;
                    }
                    else if (boundarybuttonmode < 1) {
                        boundarybuttonmode = 1;
                    }
                    if (CD20Transmitter.IsValidBoundaryButtonMode(boundarybuttonmode)) {
                        this._BoundaryButtonMode = boundarybuttonmode;
                    }

                    // Notify anyone listening for notifications about the change to the data
                    
                    this.OnPropertyChanged("BoundaryButtonMode");
                }
            }
        }

        /// <summary>
        /// Stores the value of the "LocationID" property
        /// </summary>
        private CLocationID _LocationID = new CLocationID();

        /// <summary>
        /// Accessor function the property "LocationID"
        /// </summary>
        public CLocationID LocationID {
            get {
                return this._LocationID;
            }
            set {
                // The reference is stored as given, so the caller and this object share the same
                // CLocationID instance.
                this._LocationID = value;
                this.OnPropertyChanged("LocationID");
            }
        }    

        /// <summary>
        /// Maximum value of the LEDMode property
        /// </summary>
        public static byte LEDModeMax {
            get {
                return((byte)(2));
            }
        }

        /// <summary>
        /// Minimum value of the LEDMode property
        /// </summary>
        public static byte LEDModeMin {
            get {
                return((byte)(0));
            }
        }

        /// <summary>
        /// Default value of the LEDMode property
        /// </summary>
        public static byte LEDModeDefault {
            get {
                return((byte)((0)));
            }
        }

        /// <summary>
        /// Increment value of the LEDMode property
        /// </summary>
        public static byte LEDModeIncrement {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Precision value of the LEDMode property
        /// </summary>
        public static byte LEDModePrecision {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Read only getter of the LEDMode property
        /// </summary>
        public static bool LEDModeReadOnly {
            get {
                return(false);
            }
        }

        /// <summary>
        /// ArrayCount getter of the LEDMode property
        /// </summary>
        public static uint LEDModeArrayCount {
            get {
                return(0);
            }
        }

        /// <summary>
        /// Description getter of the LEDMode property
        /// </summary>
        public static string LEDModeDescription {
            get {
                return("Rx Mute LED Control  0 = Normal, 1 = GPIO");
            }
        }

        /// <summary>
        /// Property ID getter of the LEDMode property
        /// </summary>
        public static uint LEDModePropertyID {
            get {
                return((uint)(468));
            }
        }


        /// <summary>
        /// Maximum value of the PowerSwitchMode property
        /// </summary>
        public static byte PowerSwitchModeMax {
            get {
                return((byte)(3));
            }
        }

        /// <summary>
        /// Minimum value of the PowerSwitchMode property
        /// </summary>
        public static byte PowerSwitchModeMin {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Default value of the PowerSwitchMode property
        /// </summary>
        public static byte PowerSwitchModeDefault {
            get {
                return((byte)((1)));
            }
        }

        /// <summary>
        /// Increment value of the PowerSwitchMode property
        /// </summary>
        public static byte PowerSwitchModeIncrement {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Precision value of the PowerSwitchMode property
        /// </summary>
        public static byte PowerSwitchModePrecision {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Read only getter of the PowerSwitchMode property
        /// </summary>
        public static bool PowerSwitchModeReadOnly {
            get {
                return(false);
            }
        }

        /// <summary>
        /// ArrayCount getter of the PowerSwitchMode property
        /// </summary>
        public static uint PowerSwitchModeArrayCount {
            get {
                return(0);
            }
        }

        /// <summary>
        /// Description getter of the PowerSwitchMode property
        /// </summary>
        public static string PowerSwitchModeDescription {
            get {
                return("Power Switch Mode enumeration");
            }
        }

        /// <summary>
        /// Property ID getter of the PowerSwitchMode property
        /// </summary>
        public static uint PowerSwitchModePropertyID {
            get {
                return((uint)(475));
            }
        }


        /// <summary>
        /// Maximum value of the LowCut property
        /// </summary>
        public static byte LowCutMax {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Minimum value of the LowCut property
        /// </summary>
        public static byte LowCutMin {
            get {
                return((byte)(0));
            }
        }

        /// <summary>
        /// Default value of the LowCut property
        /// </summary>
        public static byte LowCutDefault {
            get {
                return((byte)((0)));
            }
        }

        /// <summary>
        /// Increment value of the LowCut property
        /// </summary>
        public static byte LowCutIncrement {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Precision value of the LowCut property
        /// </summary>
        public static byte LowCutPrecision {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Read only getter of the LowCut property
        /// </summary>
        public static bool LowCutReadOnly {
            get {
                return(false);
            }
        }

        /// <summary>
        /// ArrayCount getter of the LowCut property
        /// </summary>
        public static uint LowCutArrayCount {
            get {
                return(0);
            }
        }

        /// <summary>
        /// Description getter of the LowCut property
        /// </summary>
        public static string LowCutDescription {
            get {
                return("Low Cut enumeration");
            }
        }

        /// <summary>
        /// Property ID getter of the LowCut property
        /// </summary>
        public static uint LowCutPropertyID {
            get {
                return((uint)(476));
            }
        }


        /// <summary>
        /// Maximum value of the RFStandbyMode property
        /// </summary>
        public static byte RFStandbyModeMax {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Minimum value of the RFStandbyMode property
        /// </summary>
        public static byte RFStandbyModeMin {
            get {
                return((byte)(0));
            }
        }

        /// <summary>
        /// Default value of the RFStandbyMode property
        /// </summary>
        public static byte RFStandbyModeDefault {
            get {
                return((byte)((0)));
            }
        }

        /// <summary>
        /// Increment value of the RFStandbyMode property
        /// </summary>
        public static byte RFStandbyModeIncrement {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Precision value of the RFStandbyMode property
        /// </summary>
        public static byte RFStandbyModePrecision {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Read only getter of the RFStandbyMode property
        /// </summary>
        public static bool RFStandbyModeReadOnly {
            get {
                return(false);
            }
        }

        /// <summary>
        /// ArrayCount getter of the RFStandbyMode property
        /// </summary>
        public static uint RFStandbyModeArrayCount {
            get {
                return(0);
            }
        }

        /// <summary>
        /// Description getter of the RFStandbyMode property
        /// </summary>
        public static string RFStandbyModeDescription {
            get {
                return("RF Standby Mode enumeration");
            }
        }

        /// <summary>
        /// Property ID getter of the RFStandbyMode property
        /// </summary>
        public static uint RFStandbyModePropertyID {
            get {
                return((uint)(477));
            }
        }


        /// <summary>
        /// Maximum value of the MuteMode property
        /// </summary>
        public static byte MuteModeMax {
            get {
                return((byte)(2));
            }
        }

        /// <summary>
        /// Minimum value of the MuteMode property
        /// </summary>
        public static byte MuteModeMin {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Default value of the MuteMode property
        /// </summary>
        public static byte MuteModeDefault {
            get {
                return((byte)((1)));
            }
        }

        /// <summary>
        /// Increment value of the MuteMode property
        /// </summary>
        public static byte MuteModeIncrement {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Precision value of the MuteMode property
        /// </summary>
        public static byte MuteModePrecision {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Read only getter of the MuteMode property
        /// </summary>
        public static bool MuteModeReadOnly {
            get {
                return(false);
            }
        }

        /// <summary>
        /// ArrayCount getter of the MuteMode property
        /// </summary>
        public static uint MuteModeArrayCount {
            get {
                return(0);
            }
        }

        /// <summary>
        /// Description getter of the MuteMode property
        /// </summary>
        public static string MuteModeDescription {
            get {
                return("Mute Mode enumeration");
            }
        }

        /// <summary>
        /// Property ID getter of the MuteMode property
        /// </summary>
        public static uint MuteModePropertyID {
            get {
                return((uint)(478));
            }
        }


        /// <summary>
        /// Maximum value of the TransmitRFPower property
        /// </summary>
        public static byte TransmitRFPowerMax {
            get {
                return((byte)(2));
            }
        }

        /// <summary>
        /// Minimum value of the TransmitRFPower property
        /// </summary>
        public static byte TransmitRFPowerMin {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Default value of the TransmitRFPower property
        /// </summary>
        public static byte TransmitRFPowerDefault {
            get {
                return((byte)((1)));
            }
        }

        /// <summary>
        /// Increment value of the TransmitRFPower property
        /// </summary>
        public static byte TransmitRFPowerIncrement {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Precision value of the TransmitRFPower property
        /// </summary>
        public static byte TransmitRFPowerPrecision {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Read only getter of the TransmitRFPower property
        /// </summary>
        public static bool TransmitRFPowerReadOnly {
            get {
                return(false);
            }
        }

        /// <summary>
        /// ArrayCount getter of the TransmitRFPower property
        /// </summary>
        public static uint TransmitRFPowerArrayCount {
            get {
                return(0);
            }
        }

        /// <summary>
        /// Description getter of the TransmitRFPower property
        /// </summary>
        public static string TransmitRFPowerDescription {
            get {
                return("Transmitter RF Power:  1, 10 mW  (0 - 1)");
            }
        }

        /// <summary>
        /// Property ID getter of the TransmitRFPower property
        /// </summary>
        public static uint TransmitRFPowerPropertyID {
            get {
                return((uint)(479));
            }
        }


        /// <summary>
        /// Maximum value of the TransmitterType property
        /// </summary>
        public static byte TransmitterTypeMax {
            get {
                return((byte)(4));
            }
        }

        /// <summary>
        /// Minimum value of the TransmitterType property
        /// </summary>
        public static byte TransmitterTypeMin {
            get {
                return((byte)(0));
            }
        }

        /// <summary>
        /// Default value of the TransmitterType property
        /// </summary>
        public static byte TransmitterTypeDefault {
            get {
                return((byte)((0)));
            }
        }

        /// <summary>
        /// Increment value of the TransmitterType property
        /// </summary>
        public static byte TransmitterTypeIncrement {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Precision value of the TransmitterType property
        /// </summary>
        public static byte TransmitterTypePrecision {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Read only getter of the TransmitterType property
        /// </summary>
        public static bool TransmitterTypeReadOnly {
            get {
                return(true);
            }
        }

        /// <summary>
        /// ArrayCount getter of the TransmitterType property
        /// </summary>
        public static uint TransmitterTypeArrayCount {
            get {
                return(0);
            }
        }

        /// <summary>
        /// Description getter of the TransmitterType property
        /// </summary>
        public static string TransmitterTypeDescription {
            get {
                return("Transmitter Type");
            }
        }

        /// <summary>
        /// Property ID getter of the TransmitterType property
        /// </summary>
        public static uint TransmitterTypePropertyID {
            get {
                return((uint)(480));
            }
        }


        /// <summary>
        /// Maximum value of the HandheldTXControlsLock property
        /// </summary>
        public static byte HandheldTXControlsLockMax {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Minimum value of the HandheldTXControlsLock property
        /// </summary>
        public static byte HandheldTXControlsLockMin {
            get {
                return((byte)(0));
            }
        }

        /// <summary>
        /// Default value of the HandheldTXControlsLock property
        /// </summary>
        public static byte HandheldTXControlsLockDefault {
            get {
                return((byte)((0)));
            }
        }

        /// <summary>
        /// Increment value of the HandheldTXControlsLock property
        /// </summary>
        public static byte HandheldTXControlsLockIncrement {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Precision value of the HandheldTXControlsLock property
        /// </summary>
        public static byte HandheldTXControlsLockPrecision {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Read only getter of the HandheldTXControlsLock property
        /// </summary>
        public static bool HandheldTXControlsLockReadOnly {
            get {
                return(false);
            }
        }

        /// <summary>
        /// ArrayCount getter of the HandheldTXControlsLock property
        /// </summary>
        public static uint HandheldTXControlsLockArrayCount {
            get {
                return(0);
            }
        }

        /// <summary>
        /// Description getter of the HandheldTXControlsLock property
        /// </summary>
        public static string HandheldTXControlsLockDescription {
            get {
                return("Lock/Unlock the handheld TX controls");
            }
        }

        /// <summary>
        /// Property ID getter of the HandheldTXControlsLock property
        /// </summary>
        public static uint HandheldTXControlsLockPropertyID {
            get {
                return((uint)(481));
            }
        }


        /// <summary>
        /// Maximum value of the BodyPackTXControlsLock property
        /// </summary>
        public static byte BodyPackTXControlsLockMax {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Minimum value of the BodyPackTXControlsLock property
        /// </summary>
        public static byte BodyPackTXControlsLockMin {
            get {
                return((byte)(0));
            }
        }

        /// <summary>
        /// Default value of the BodyPackTXControlsLock property
        /// </summary>
        public static byte BodyPackTXControlsLockDefault {
            get {
                return((byte)((0)));
            }
        }

        /// <summary>
        /// Increment value of the BodyPackTXControlsLock property
        /// </summary>
        public static byte BodyPackTXControlsLockIncrement {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Precision value of the BodyPackTXControlsLock property
        /// </summary>
        public static byte BodyPackTXControlsLockPrecision {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Read only getter of the BodyPackTXControlsLock property
        /// </summary>
        public static bool BodyPackTXControlsLockReadOnly {
            get {
                return(false);
            }
        }

        /// <summary>
        /// ArrayCount getter of the BodyPackTXControlsLock property
        /// </summary>
        public static uint BodyPackTXControlsLockArrayCount {
            get {
                return(0);
            }
        }

        /// <summary>
        /// Description getter of the BodyPackTXControlsLock property
        /// </summary>
        public static string BodyPackTXControlsLockDescription {
            get {
                return("Lock/Unlock the body pack TX controls");
            }
        }

        /// <summary>
        /// Property ID getter of the BodyPackTXControlsLock property
        /// </summary>
        public static uint BodyPackTXControlsLockPropertyID {
            get {
                return((uint)(482));
            }
        }


        /// <summary>
        /// Maximum value of the PodiumButtonMode property
        /// </summary>
        public static byte PodiumButtonModeMax {
            get {
                return((byte)(3));
            }
        }

        /// <summary>
        /// Minimum value of the PodiumButtonMode property
        /// </summary>
        public static byte PodiumButtonModeMin {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Default value of the PodiumButtonMode property
        /// </summary>
        public static byte PodiumButtonModeDefault {
            get {
                return((byte)((1)));
            }
        }

        /// <summary>
        /// Increment value of the PodiumButtonMode property
        /// </summary>
        public static byte PodiumButtonModeIncrement {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Precision value of the PodiumButtonMode property
        /// </summary>
        public static byte PodiumButtonModePrecision {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Read only getter of the PodiumButtonMode property
        /// </summary>
        public static bool PodiumButtonModeReadOnly {
            get {
                return(false);
            }
        }

        /// <summary>
        /// ArrayCount getter of the PodiumButtonMode property
        /// </summary>
        public static uint PodiumButtonModeArrayCount {
            get {
                return(0);
            }
        }

        /// <summary>
        /// Description getter of the PodiumButtonMode property
        /// </summary>
        public static string PodiumButtonModeDescription {
            get {
                return("Change the podium button mode");
            }
        }

        /// <summary>
        /// Property ID getter of the PodiumButtonMode property
        /// </summary>
        public static uint PodiumButtonModePropertyID {
            get {
                return((uint)(483));
            }
        }


        /// <summary>
        /// Maximum value of the BoundaryButtonMode property
        /// </summary>
        public static byte BoundaryButtonModeMax {
            get {
                return((byte)(3));
            }
        }

        /// <summary>
        /// Minimum value of the BoundaryButtonMode property
        /// </summary>
        public static byte BoundaryButtonModeMin {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Default value of the BoundaryButtonMode property
        /// </summary>
        public static byte BoundaryButtonModeDefault {
            get {
                return((byte)((1)));
            }
        }

        /// <summary>
        /// Increment value of the BoundaryButtonMode property
        /// </summary>
        public static byte BoundaryButtonModeIncrement {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Precision value of the BoundaryButtonMode property
        /// </summary>
        public static byte BoundaryButtonModePrecision {
            get {
                return((byte)(1));
            }
        }

        /// <summary>
        /// Read only getter of the BoundaryButtonMode property
        /// </summary>
        public static bool BoundaryButtonModeReadOnly {
            get {
                return(false);
            }
        }

        /// <summary>
        /// ArrayCount getter of the BoundaryButtonMode property
        /// </summary>
        public static uint BoundaryButtonModeArrayCount {
            get {
                return(0);
            }
        }

        /// <summary>
        /// Description getter of the BoundaryButtonMode property
        /// </summary>
        public static string BoundaryButtonModeDescription {
            get {
                return("Change the boundary button mode");
            }
        }

        /// <summary>
        /// Property ID getter of the BoundaryButtonMode property
        /// </summary>
        public static uint BoundaryButtonModePropertyID {
            get {
                return((uint)(484));
            }
        }


        #endregion
        #region CLS Data model sets

        /// <summary>
        /// This will set each member to its default value
        /// </summary>
        public override void SetDefaultValues() {
            // Base defaults are set first, then each setter clamps and notifies as it does for any
            // other assignment.
            base.SetDefaultValues();
            // 0 (Normal) is within the 0..2 range, so after a reset the property holds 0.
            this.LEDMode = 0;
            this.PowerSwitchMode = 1;
            this.LowCut = 0;
            this.RFStandbyMode = 0;
            this.MuteMode = 1;
            this.TransmitRFPower = 1;
            this.TransmitterType = 0;
            this.HandheldTXControlsLock = 0;
            this.BodyPackTXControlsLock = 0;
            this.PodiumButtonMode = 1;
            this.BoundaryButtonMode = 1;
            this.LocationID.SetDefaultValues(); 

        }

        /// <summary>
        /// This will copy all the values of the passed in object 
        /// </summary>
        /// <param name="obj">CBaseObject to read values from</param>
        public override void SetValues(CBaseObject obj) {
            // Anything that is not a CD20Transmitter, including null, is ignored and nothing is
            // copied.
            CD20Transmitter d20transmitter = obj as CD20Transmitter;
            if (d20transmitter == null) { 
                return;
            }

            base.SetValues(d20transmitter);
            this.LEDMode = d20transmitter.LEDMode;
            this.PowerSwitchMode = d20transmitter.PowerSwitchMode;
            this.LowCut = d20transmitter.LowCut;
            this.RFStandbyMode = d20transmitter.RFStandbyMode;
            this.MuteMode = d20transmitter.MuteMode;
            this.TransmitRFPower = d20transmitter.TransmitRFPower;
            this.TransmitterType = d20transmitter.TransmitterType;
            this.HandheldTXControlsLock = d20transmitter.HandheldTXControlsLock;
            this.BodyPackTXControlsLock = d20transmitter.BodyPackTXControlsLock;
            this.PodiumButtonMode = d20transmitter.PodiumButtonMode;
            this.BoundaryButtonMode = d20transmitter.BoundaryButtonMode;
            // The location ID is copied by value into the existing instance, so the two objects do
            // not share it.
            this.LocationID.SetValues(d20transmitter.LocationID);
        }

        /// <summary>
        ///  This will compare the values to see if they are the same
        /// </summary>
        /// <param name="other">Other object</param>
        /// <returns>true if they are the same, false otherwise</returns>
        public override bool Equals(object other) {
            bool ret = false;
            CD20Transmitter d20transmitter = other as CD20Transmitter;
            // The base fields must match as well as every setting and the location ID.
            if (d20transmitter != null && base.Equals(other)) {
                if (this.LEDMode == d20transmitter.LEDMode &&
                    this.PowerSwitchMode == d20transmitter.PowerSwitchMode &&
                    this.LowCut == d20transmitter.LowCut &&
                    this.RFStandbyMode == d20transmitter.RFStandbyMode &&
                    this.MuteMode == d20transmitter.MuteMode &&
                    this.TransmitRFPower == d20transmitter.TransmitRFPower &&
                    this.TransmitterType == d20transmitter.TransmitterType &&
                    this.HandheldTXControlsLock == d20transmitter.HandheldTXControlsLock &&
                    this.BodyPackTXControlsLock == d20transmitter.BodyPackTXControlsLock &&
                    this.PodiumButtonMode == d20transmitter.PodiumButtonMode &&
                    this.BoundaryButtonMode == d20transmitter.BoundaryButtonMode &&
                    this.LocationID.Equals(d20transmitter.LocationID)) {   
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        ///  HashCode getter
        /// </summary>
        public override int GetHashCode() {
            // Only the base hash is used. Objects that Equals treats as equal share that hash, and
            // objects that differ only in these settings collide.
            int hash = base.GetHashCode();

            return hash;
        }

        /// <summary>
        /// IsValid check
        /// </summary>
        /// <returns>true if the object is valid, false otherwise</returns>
        public override bool IsValid() {
            return base.IsValid() && 
                CD20Transmitter.IsValidLEDMode(this.LEDMode) &&
                CD20Transmitter.IsValidPowerSwitchMode(this.PowerSwitchMode) &&
                CD20Transmitter.IsValidLowCut(this.LowCut) &&
                CD20Transmitter.IsValidRFStandbyMode(this.RFStandbyMode) &&
                CD20Transmitter.IsValidMuteMode(this.MuteMode) &&
                CD20Transmitter.IsValidTransmitRFPower(this.TransmitRFPower) &&
                CD20Transmitter.IsValidTransmitterType(this.TransmitterType) &&
                CD20Transmitter.IsValidHandheldTXControlsLock(this.HandheldTXControlsLock) &&
                CD20Transmitter.IsValidBodyPackTXControlsLock(this.BodyPackTXControlsLock) &&
                CD20Transmitter.IsValidPodiumButtonMode(this.PodiumButtonMode) &&
                CD20Transmitter.IsValidBoundaryButtonMode(this.BoundaryButtonMode);
        }

        #endregion
        #region CLS Location Helpers

        /// <summary>
        /// Builds this object's location path by taking the caller's path and adding one node of
        /// type 1140 that carries this object's index. A null path leaves the location ID
        /// untouched, and so does addNode false.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            if (addNode)
            {
                CIDNode node = new CIDNode() { 
                   ObjectID = this.ObjectIndex, 
                   Type = (uint)Constants.EDataType.D20Transmitter 
                };

                // The new array is one longer than the parent path, so the parent nodes keep their
                // order and this object's node is always last. For example, a parent path of 2
                // nodes gives a 3-node location ID.
                CIDNode[] array = new CIDNode[nodes.Length + 1];
                for(int i=0; i < nodes.Length; i++)
                {
                    array[i] = nodes[i];   
                }

                array[array.Length - 1] = node;
                // This replaces the node array outright, so any path set before is lost.
                this.LocationID.IDNode = array;    
            }
        }
        #endregion
        #region CLS Object methods

        /// <summary>
        /// Gets an object from the location id using the object manager
        /// </summary>
        /// <param name="locationid">Location id</param>
        /// <returns>CBase object, null if not found</returns>
        public override CBaseObject GetObject(CLocationID locationid) {
            // Matches by prefix: every node of this object's location ID must equal the node at
            // the same position in the requested ID. A null request returns null.
            CBaseObject obj = null;
            if (locationid == null) { return obj; }
            CLocationID objid = this.LocationID;

            // A requested ID shorter than this object's own ID can never name this object or a
            // child, so it returns null without comparing nodes.
            if (objid.IDNode.Length <= locationid.IDNode.Length) {
                bool isSame = true;
                for(ushort i = 0; i < objid.IDNode.Length; i++) {
                    if (!(objid.IDNode[i].Equals(locationid.IDNode[i]))) {
                        isSame = false;
                        break;
                    }
                } 

                // Equal length means the request names this object. A longer request names
                // something below it, and GetObjectFromChild always returns null here.
                if (isSame) {
                    if(locationid.IDNode.Length > objid.IDNode.Length) {
                       obj = this.GetObjectFromChild(locationid); 
                    }
                    else {
                        obj = this;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Sets an object in the object manager
        /// </summary>
        /// <param name="locationid">Location id of the object</param>
        /// <param name="obj">CBaseObject derived class</param>
        /// <returns>true if successful, false otherwise</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj) {
            bool dirty = false;
            if (locationid == null) { return dirty; }
            // An exact match copies all values into this object. Otherwise the lookup goes through
            // GetObject, so only this object or a child under the same path prefix can be updated.
            if (this.LocationID.Equals(locationid)) {
                this.SetValues(obj);
                dirty = true;
            }
            else {
                 CBaseObject cache = this.GetObject(locationid);
                if (cache != null) {
                    // SetValues ignores anything that is not a CD20Transmitter, but dirty is still
                    // reported as true.
                    cache.SetValues(obj);
                    dirty = true;
                }
            }

            return dirty;
        }
    
        /// <summary>
        /// Sets an object in the object manager
        /// </summary>
        /// <param name="roomlocationid">Room location id of the object</param>
        /// <param name="obj">CBaseObject derived class</param>
        /// <returns>true if successful, false otherwise</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj) {
            bool dirty = false;
            if (roomlocationid == null) { return dirty; }
         

            return dirty;
        }

        /// <summary>
        /// Gets a value from a property 
        /// </summary>
        /// <param name="locationid">Location id of the object</param>
        /// <param name="propertyid">Property id of the property</param>
        /// <returns>Boxed object, a cast may be needed to cast back into type</returns>
        public override object GetValue(CLocationID locationid, uint propertyid) {
            object ret = null;
            // The value is held as dynamic so the call in the else branch binds at run time to the
            // object's own GetValue override.
            dynamic obj = this.GetObject(locationid);
            if (obj != null) {
                // When the location resolves to this transmitter, the property ID picks the field.
                // The IDs match the *PropertyID getters, 468 and 475 to 484. An unknown ID returns
                // null.
                if (obj is CD20Transmitter) {
                    switch(propertyid) { 
                        case 468:
                            ret = this.LEDMode;
                            break;
                        case 475:
                            ret = this.PowerSwitchMode;
                            break;
                        case 476:
                            ret = this.LowCut;
                            break;
                        case 477:
                            ret = this.RFStandbyMode;
                            break;
                        case 478:
                            ret = this.MuteMode;
                            break;
                        case 479:
                            ret = this.TransmitRFPower;
                            break;
                        case 480:
                            ret = this.TransmitterType;
                            break;
                        case 481:
                            ret = this.HandheldTXControlsLock;
                            break;
                        case 482:
                            ret = this.BodyPackTXControlsLock;
                            break;
                        case 483:
                            ret = this.PodiumButtonMode;
                            break;
                        case 484:
                            ret = this.BoundaryButtonMode;
                            break;
                        default:
                            break;
                    }
                }
                else {
                    ret = obj.GetValue(locationid,propertyid);
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets a value from a property 
        /// </summary>
        /// <param name="roomlocationid">RoomLocation ID of the object lives in</param>
        /// <param name="propertyid">Property id of the property</param>
        /// <returns>Boxed object, a cast may be needed to cast back into type</returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid) {
            object ret = null;
            // GetRoomObject always returns null for this class, so this method always returns
            // null.
            dynamic obj = this.GetRoomObject(roomlocationid);
            if (obj != null) {
                if (obj is CD20Transmitter) {
                    switch(propertyid) { 
                        case 468:
                            ret = this.LEDMode;
                            break;
                        case 475:
                            ret = this.PowerSwitchMode;
                            break;
                        case 476:
                            ret = this.LowCut;
                            break;
                        case 477:
                            ret = this.RFStandbyMode;
                            break;
                        case 478:
                            ret = this.MuteMode;
                            break;
                        case 479:
                            ret = this.TransmitRFPower;
                            break;
                        case 480:
                            ret = this.TransmitterType;
                            break;
                        case 481:
                            ret = this.HandheldTXControlsLock;
                            break;
                        case 482:
                            ret = this.BodyPackTXControlsLock;
                            break;
                        case 483:
                            ret = this.PodiumButtonMode;
                            break;
                        case 484:
                            ret = this.BoundaryButtonMode;
                            break;
                        default:
                            break;
                    }
                }
                else {
                    ret = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return ret;
        }

        /// <summary>
        /// Gets a value from a property 
        /// </summary>
        /// <param name="stacklocationid">Location id of the object</param>
        /// <param name="propertyid">Property id of the property</param>
        /// <returns>Boxed object, a cast may be needed to cast back into type</returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid) {
            object ret = null;
            // GetStackObject always returns null for this class, so this method always returns
            // null.
            dynamic obj = this.GetStackObject(stacklocationid);
            if (obj != null) {
                if (obj is CD20Transmitter) {
                    switch(propertyid) { 
                        case 468:
                            ret = this.LEDMode;
                            break;
                        case 475:
                            ret = this.PowerSwitchMode;
                            break;
                        case 476:
                            ret = this.LowCut;
                            break;
                        case 477:
                            ret = this.RFStandbyMode;
                            break;
                        case 478:
                            ret = this.MuteMode;
                            break;
                        case 479:
                            ret = this.TransmitRFPower;
                            break;
                        case 480:
                            ret = this.TransmitterType;
                            break;
                        case 481:
                            ret = this.HandheldTXControlsLock;
                            break;
                        case 482:
                            ret = this.BodyPackTXControlsLock;
                            break;
                        case 483:
                            ret = this.PodiumButtonMode;
                            break;
                        case 484:
                            ret = this.BoundaryButtonMode;
                            break;
                        default:
                            break;
                    }
                }
                else {
                    ret = obj.GetStackValue(stacklocationid, propertyid);
                }
            }

            return ret;
        }

        /// <summary>
        /// Sets a value in a property
        /// </summary>
        /// <param name="locationid">Location id of the object</param>
        /// <param name="propertyid">Property id of the property</param>
        /// <param name="value">Value to set</param>
        /// <returns>true if successful, false otherwise</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value) {
            bool dirty = false;
            dynamic obj = this.GetObject(locationid);
            if (obj != null) {
                if (obj is CD20Transmitter) {
                    switch(propertyid) { 
                        case 468:
                            // Convert.ToByte with the en-US culture parses strings the same way on
                            // every machine locale. A value above 255 or below 0 makes it throw
                            // OverflowException rather than wrap. The setter then clamps the byte
                            // into range, so 9 is stored as 2.
                            this.LEDMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            // Dirty is true whenever the ID is matched, even if the value equals
                            // the current one and nothing changes.
                            dirty = true;
                            break;
                        case 475:
                            this.PowerSwitchMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 476:
                            this.LowCut = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 477:
                            this.RFStandbyMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 478:
                            this.MuteMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 479:
                            this.TransmitRFPower = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 480:
                            this.TransmitterType = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 481:
                            this.HandheldTXControlsLock = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 482:
                            this.BodyPackTXControlsLock = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 483:
                            this.PodiumButtonMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 484:
                            this.BoundaryButtonMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        default:
                            // IDs this class does not own are passed to the base class so it can
                            // handle properties it defines.
                            dirty = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else {
                    dirty = obj.SetValue(locationid, propertyid, value);  
                }
            }

            return dirty;
        }

        /// <summary>
        /// Sets a value in a property
        /// </summary>
        /// <param name="roomlocationid">RoomLocation ID of the object lives in</param>
        /// <param name="propertyid">Property id of the property</param>
        /// <param name="value">Value to set</param>
        /// <returns>true if successful, false otherwise</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value) {
            bool dirty = false;
            // GetRoomObject always returns null for this class, so this method always returns
            // false.
            dynamic obj = this.GetRoomObject(roomlocationid);
            if (obj != null) {
                if (obj is CD20Transmitter) {
                    switch(propertyid) { 
                        case 468:
                            this.LEDMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 475:
                            this.PowerSwitchMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 476:
                            this.LowCut = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 477:
                            this.RFStandbyMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 478:
                            this.MuteMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 479:
                            this.TransmitRFPower = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 480:
                            this.TransmitterType = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 481:
                            this.HandheldTXControlsLock = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 482:
                            this.BodyPackTXControlsLock = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 483:
                            this.PodiumButtonMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 484:
                            this.BoundaryButtonMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        default:
                            dirty = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else {
                    dirty = obj.SetRoomValue(roomlocationid, propertyid, value);  
                }
            }

            return dirty;
        }

        /// <summary>
        /// Sets a value in a property
        /// </summary>
        /// <param name="stacklocationid">Location id of the object</param>
        /// <param name="propertyid">Property id of the property</param>
        /// <param name="value">Value to set</param>
        /// <returns>true if successful, false otherwise</returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value) {
            bool dirty = false;
            // GetStackObject always returns null for this class, so this method always returns
            // false.
            dynamic obj = this.GetStackObject(stacklocationid);
            if (obj != null) {
                if (obj is CD20Transmitter) {
                    switch(propertyid) { 
                        case 468:
                            this.LEDMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 475:
                            this.PowerSwitchMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 476:
                            this.LowCut = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 477:
                            this.RFStandbyMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 478:
                            this.MuteMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 479:
                            this.TransmitRFPower = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 480:
                            this.TransmitterType = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 481:
                            this.HandheldTXControlsLock = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 482:
                            this.BodyPackTXControlsLock = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 483:
                            this.PodiumButtonMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        case 484:
                            this.BoundaryButtonMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            dirty = true;
                            break;
                        default:
                            dirty = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else {
                    dirty = obj.SetStackValue(stacklocationid, propertyid, value);  
                }
            }

            return dirty;
        }

        /// <summary>
        /// Clones an object
        /// </summary>
        public override CBaseObject Clone() {
            // The copy constructor first applies the defaults and then copies every value,
            // including the location ID and the base fields.
            return new CD20Transmitter(this);
        }
        #endregion
        #region CLS Object Methods

        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return null;
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool dirty = false;
            if (obj == null) { return dirty; }

            return dirty;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Removal is delegated to the location ID, which owns the room structure.
            return this.LocationID.RemoveRoomObject(parentlocationid,rmlocationid);
        }

        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }

            if (addNode)
            {
                nodes.ToArray().Append(this.LocationID.IDNode[this.LocationID.IDNode.Length - 1]).ToArray();
            }
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            
            return;
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj) {
            bool dirty = false;
            if (stacklocationid == null) { return dirty; }
   

            return dirty;
        }
       
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // Failure safeguard
            if (locationid == null)
            {
                return;
            }

            // The base class handles the removal first, and only then is this object's own
            // location cleared.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            if (this.LocationID.Equals(locationid))
            {
                // When the removed location is this object's own, it gets a fresh empty location
                // ID, so later lookups by the old path no longer match.
                this.LocationID = new CLocationID();
            }  
        }

        public override bool SetObjectProperty(string name, object obj) {
            bool ret = true;
             switch (name) {
                case "LEDMode":
                    // This is an unboxing cast, so obj must be a boxed byte. A boxed int such as 1
                    // throws InvalidCastException, unlike SetValue, which converts.
                    this.LEDMode = (byte)obj;
                    break;
                case "PowerSwitchMode":
                    this.PowerSwitchMode = (byte)obj;
                    break;
                case "LowCut":
                    this.LowCut = (byte)obj;
                    break;
                case "RFStandbyMode":
                    this.RFStandbyMode = (byte)obj;
                    break;
                case "MuteMode":
                    this.MuteMode = (byte)obj;
                    break;
                case "TransmitRFPower":
                    this.TransmitRFPower = (byte)obj;
                    break;
                case "TransmitterType":
                    this.TransmitterType = (byte)obj;
                    break;
                case "HandheldTXControlsLock":
                    this.HandheldTXControlsLock = (byte)obj;
                    break;
                case "BodyPackTXControlsLock":
                    this.BodyPackTXControlsLock = (byte)obj;
                    break;
                case "PodiumButtonMode":
                    this.PodiumButtonMode = (byte)obj;
                    break;
                case "BoundaryButtonMode":
                    this.BoundaryButtonMode = (byte)obj;
                    break;
                case "LocationID":
                    // A null here is stored as is. Methods that dereference LocationID, such as
                    // Equals, SetValues and GetObject, would then throw.
                    this.LocationID = (CLocationID)obj;
                    break;
                default:
                    ret = base.SetObjectProperty(name, obj);
                    break;
            }
             return ret;
        }

        public override object GetObjectProperty(string name) {
            switch (name) {
                case "LEDMode":
                    return this.LEDMode;
                case "PowerSwitchMode":
                    return this.PowerSwitchMode;
                case "LowCut":
                    return this.LowCut;
                case "RFStandbyMode":
                    return this.RFStandbyMode;
                case "MuteMode":
                    return this.MuteMode;
                case "TransmitRFPower":
                    return this.TransmitRFPower;
                case "TransmitterType":
                    return this.TransmitterType;
                case "HandheldTXControlsLock":
                    return this.HandheldTXControlsLock;
                case "BodyPackTXControlsLock":
                    return this.BodyPackTXControlsLock;
                case "PodiumButtonMode":
                    return this.PodiumButtonMode;
                case "BoundaryButtonMode":
                    return this.BoundaryButtonMode;
                case "LocationID":
                    return this.LocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        #endregion
        #region CLS Serialization

        /// <summary>
        /// Converts an object to an XML node
        /// </summary>
        /// <param name="rootNode">XML node being written to</param>
        /// <param name="name">Name used to override the default naming when serializing</param>
        /// <param name="index">Index to use within an array, index is appended to the name using the following format "_X" where X is the index</param>
        /// <returns>true if successful, false otherwise</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0) {
            if (rootNode == null) { return false; }

            bool ret = false;
            try
            {
                // An empty name gives the element "D20Transmitter". A name such as "Tx" gives
                // "Tx_D20Transmitter".
                XElement node = new XElement(string.IsNullOrEmpty(name)?"D20Transmitter":name + "_D20Transmitter");
                // The array index is written on every element, and is 0 when the object is not in
                // an array.
                node.SetAttributeValue("XmlArrayIndex", index);            
                // Base fields are written into this node first. If that fails, the method returns
                // before anything is added to rootNode, so a partial element is never attached.
                ret = base.ToXml(ref node);

                if (!ret) return ret;
                node.SetAttributeValue("LEDMode",this.LEDMode);
                node.SetAttributeValue("PowerSwitchMode",this.PowerSwitchMode);
                node.SetAttributeValue("LowCut",this.LowCut);
                node.SetAttributeValue("RFStandbyMode",this.RFStandbyMode);
                node.SetAttributeValue("MuteMode",this.MuteMode);
                node.SetAttributeValue("TransmitRFPower",this.TransmitRFPower);
                node.SetAttributeValue("TransmitterType",this.TransmitterType);
                node.SetAttributeValue("HandheldTXControlsLock",this.HandheldTXControlsLock);
                node.SetAttributeValue("BodyPackTXControlsLock",this.BodyPackTXControlsLock);
                node.SetAttributeValue("PodiumButtonMode",this.PodiumButtonMode);
                node.SetAttributeValue("BoundaryButtonMode",this.BoundaryButtonMode);

                // Attributes kept from an earlier FromXml are written back, so data this class
                // does not recognise survives a round trip.
                foreach(XAttribute attrib in this._UnknownAttributes) {
                    node.SetAttributeValue(attrib.Name,attrib.Value);
                }

                if (this.LocationID != null) {
                    ret = this.LocationID.ToXml(ref node,"LocationID"); 
                    if (!ret) return ret;
                }


                // Child elements that were not recognised are written back in the same way as the
                // unknown attributes.
                foreach (XElement elem in this._UnknownNodes) {
                    node.Add(elem);
                }

                // The node is attached last, so an ArgumentException thrown earlier leaves
                // rootNode unchanged.
                rootNode.Add(node);
            }
            catch(ArgumentException) {
                ret = false;
            }
            
            return ret;
        }

        /// <summary>
        /// Converts an XML node to an object
        /// </summary>
        /// <param name="rootNode">XML node being read from</param>
        /// <param name="name">Name used to override the default naming when de-serializing</param>
        /// <param name="isCopy">Indicates to ignore properties that are not shared such as location IDs</param>
        /// <param name="sendNotifications">Indicates if notifications should be sent</param>
        /// <returns>true if successful, false otherwise</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true) {
            // The type mapping is set up before anything is parsed, and this happens even when
            // rootNode is null.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) { return(false); }

            bool ret = true;

            // Reset unknown node lists for things that are parsed but don't exist any more
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With notifications turned off, each setter stays silent and a single change event is
            // raised at the end instead.
            if (!sendNotifications) {
                this._SendNotification = false;
            }

            foreach(XAttribute attrib in rootNode.Attributes()) {
                switch(attrib.Name.LocalName) {
                    case "LEDMode":
                        // An empty or blank attribute keeps the current value instead of failing
                        // in Convert.ToByte. Text that is not a number, or is out of byte range,
                        // still throws and is not caught here.
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                        // The setter clamps the parsed value, so a file value of 0 for LEDMode
                        // becomes 1 unless the current value is already 0.
                        this.LEDMode = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "PowerSwitchMode":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                        this.PowerSwitchMode = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "LowCut":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                        this.LowCut = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "RFStandbyMode":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                        this.RFStandbyMode = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "MuteMode":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                        this.MuteMode = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "TransmitRFPower":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                        this.TransmitRFPower = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "TransmitterType":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                        this.TransmitterType = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "HandheldTXControlsLock":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                        this.HandheldTXControlsLock = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "BodyPackTXControlsLock":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                        this.BodyPackTXControlsLock = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "PodiumButtonMode":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                        this.PodiumButtonMode = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "BoundaryButtonMode":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                        this.BoundaryButtonMode = Convert.ToByte(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value)) { break; }
                        Convert.ToUInt32(attrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    default:
                        // Attributes not recognised by this class are kept as they are for
                        // re-serialisation.
                        this._UnknownAttributes.Add(attrib);
                        break;
                }
            }
            foreach(XElement elem in rootNode.Elements()) {
                switch(elem.Name.LocalName) {
                    // Both the plain element name and the prefixed form that ToXml produces when
                    // it is given a name are accepted.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        ret = base.FromXml(elem,"",isCopy,sendNotifications);
                        // A failed child parse returns at once, so notifications stay turned off
                        // when sendNotifications was false.
                        if (!ret) { return ret; }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // A copy keeps its own location and skips the location ID held in the XML.
                        if (isCopy) { break; }
                        ret = this.LocationID.FromXml(elem,"",isCopy,sendNotifications);
                        if (!ret) { return ret; }
                        break;
                    default:
                        this._UnknownNodes.Add(elem);
                        break;
                }
            }

            if (!sendNotifications) {
                this._SendNotification = true;
                // The name of the class is raised as the property name so listeners refresh all
                // values at once.
                this.OnPropertyChanged("CD20Transmitter");
            }

            return ret;
        }

        /// <summary>
        /// Clears the extra nodes and attributes
        /// </summary>
        public override void ClearExtraNodes () {
            // The location ID's extra nodes are cleared as well, because its XML is nested inside
            // this object's.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            this.LocationID.ClearExtraNodes();
        }
        #endregion
        #region CLS Static Methods

        /// <summary>
        /// The step check (x - 1) % 1 always gives 0 for a byte, so in practice only the range 1..2
        /// decides the result.
        /// </summary>
        protected static bool IsValidLEDMode(byte ledmode) {
            bool ret = true;
            if (ledmode > 2) { ret = false; }

            return ret; 
        }

        protected static bool IsValidPowerSwitchMode(byte powerswitchmode) {
            bool ret = true;
            if (powerswitchmode < 1 || powerswitchmode > 3) { ret = false; }
            else if (((powerswitchmode - 1) % 1) != 0 && powerswitchmode != 3) { ret = false; }

            return ret; 
        }

        /// <summary>
        /// A byte can never be below 0, so only the upper bound of 1 can fail.
        /// </summary>
        protected static bool IsValidLowCut(byte lowcut) {
            bool ret = true;
            if (lowcut < 0 || lowcut > 1) { ret = false; }
            else if ((lowcut % 1) != 0 && lowcut != 1) { ret = false; }

            return ret; 
        }

        protected static bool IsValidRFStandbyMode(byte rfstandbymode) {
            bool ret = true;
            if (rfstandbymode < 0 || rfstandbymode > 1) { ret = false; }
            else if ((rfstandbymode % 1) != 0 && rfstandbymode != 1) { ret = false; }

            return ret; 
        }

        protected static bool IsValidMuteMode(byte mutemode) {
            bool ret = true;
            if (mutemode < 1 || mutemode > 2) { ret = false; }
            else if (((mutemode - 1) % 1) != 0 && mutemode != 2) { ret = false; }

            return ret; 
        }

        protected static bool IsValidTransmitRFPower(byte transmitrfpower) {
            bool ret = true;
            if (transmitrfpower < 1 || transmitrfpower > 2) { ret = false; }
            else if (((transmitrfpower - 1) % 1) != 0 && transmitrfpower != 2) { ret = false; }

            return ret; 
        }

        /// <summary>
        /// A byte can never be below 0, so only the upper bound of 4 can fail.
        /// </summary>
        protected static bool IsValidTransmitterType(byte transmittertype) {
            bool ret = true;
            if (transmittertype < 0 || transmittertype > 4) { ret = false; }
            else if ((transmittertype % 1) != 0 && transmittertype != 4) { ret = false; }

            return ret; 
        }

        protected static bool IsValidHandheldTXControlsLock(byte handheldtxcontrolslock) {
            bool ret = true;
            if (handheldtxcontrolslock < 0 || handheldtxcontrolslock > 1) { ret = false; }
            else if ((handheldtxcontrolslock % 1) != 0 && handheldtxcontrolslock != 1) { ret = false; }

            return ret; 
        }

        protected static bool IsValidBodyPackTXControlsLock(byte bodypacktxcontrolslock) {
            bool ret = true;
            if (bodypacktxcontrolslock < 0 || bodypacktxcontrolslock > 1) { ret = false; }
            else if ((bodypacktxcontrolslock % 1) != 0 && bodypacktxcontrolslock != 1) { ret = false; }

            return ret; 
        }

        protected static bool IsValidPodiumButtonMode(byte podiumbuttonmode) {
            bool ret = true;
            if (podiumbuttonmode < 1 || podiumbuttonmode > 3) { ret = false; }
            else if (((podiumbuttonmode - 1) % 1) != 0 && podiumbuttonmode != 3) { ret = false; }

            return ret; 
        }

        protected static bool IsValidBoundaryButtonMode(byte boundarybuttonmode) {
            bool ret = true;
            if (boundarybuttonmode < 1 || boundarybuttonmode > 3) { ret = false; }
            else if (((boundarybuttonmode - 1) % 1) != 0 && boundarybuttonmode != 3) { ret = false; }

            return ret; 
        }
        #endregion
        #region CLS Property Helpers
        public bool LocationIDEquals(CLocationID other) {
            return this.LocationID.Equals(other);
        }
        #endregion
        #region CLS Private Methods

        /// <summary>
        /// This type has no sub-objects, so every longer location ID resolves to null.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid) {
            // There are no subobjects, return NULL indicating it was not found
            return null;
        }
 
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid) {
            object ret = null;

            if (ret == null)
            {              
                // The room lookup is delegated to the location ID, since this object keeps no room
                // children of its own.
                ret = this.LocationID.GetRoomObject(roomlocationid);
            }

            return ret;
        }
        #endregion 
    }
}
