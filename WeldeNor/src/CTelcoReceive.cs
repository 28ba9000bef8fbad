using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>The CTelcoReceive class.</summary>
    public class CTelcoReceive : CChannel, System.IDisposable, IHaveNoiseCancellation
    {
        /// <summary>The NoiseCancellation object.</summary>
        private CNoiseCancellation _NoiseCancellation = new();
        /// <summary>The PreGainMeter object.</summary>
        private CPreGainMeter _PreGainMeter = new();
        /// <summary>The PostGainMeter object.</summary>
        private CPostGainMeter _PostGainMeter = new();

        /// <summary>
        /// The fields hold the C# defaults false, 0 and 0m only until the constructor's
        /// SetDefaultValues runs.
        /// </summary>
        private bool _ClearEffectEnable;

        private bool _ReceiveBoostEnable;

        /// <summary>
        /// This is a byte used as a 0 or 1 flag; the setter clamps anything above 1 down to 1.
        /// </summary>
        private byte _AutomaticLevelControlEnable;

        /// <summary>
        /// The value is in dB, 0 to 12. The step rule it must meet is in IsValidReceiveBoostLevel.
        /// </summary>
        private decimal _ReceiveBoostLevel;

        /// <summary>Initializes a new instance of the <see cref="CTelcoReceive" /> class.</summary>
        public CTelcoReceive() : base()
        {
            // Defaults are set first and ExtInitializer second, so the meter types assigned there
            // are the last values written during construction.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>Initializes a new instance of the <see cref="CTelcoReceive" /> class.</summary>
        /// <param name="telcoreceive">The telcoreceive.</param>
        public CTelcoReceive(CTelcoReceive telcoreceive) : this()
        {
            // this() has already applied the defaults and run ExtInitializer. It runs again after
            // the copy so the meter types it assigns are written last, on top of whatever
            // SetValues copied into the meters.
            SetValues(telcoreceive);
            ExtInitializer();
        }

        /// <summary>Initializes a new instance of the <see cref="CTelcoReceive" /> class.</summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="name">The name.</param>
        public CTelcoReceive(ref XElement rootNode, string name = "") : this()
        {
            // This writes the freshly defaulted object into rootNode as a new child element; it
            // does not read from rootNode.
            ToXml(ref rootNode, name);
        }

        /// <summary>Gets the data type.</summary>
        /// <value>The data type.</value>
        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.TelcoReceive;
            }
        }

        /// <summary>Gets or sets the ClearEffectEnable object property.</summary>
        /// <value>The ClearEffectEnable value.</value>
        /// <remarks>
        /// ClearEffectEnable will enable the clear effect wide band telco
        /// emulation.
        ///     Data Type: WeldeNor.Constants.EDataType.BoolValue
        ///     Access: Read/Write
        ///     Default Value: true
        /// </remarks>
        public virtual bool ClearEffectEnable
        {
            get
            {
                return _ClearEffectEnable;
            }

            set
            {
                // Assigning the current value again returns here without raising PropertyChanged,
                // so repeated identical writes and reloads stay silent.
                if (value == _ClearEffectEnable)
                {
                    return;
                }

                bool myClearEffectEnableTemp = value;
                if (IsValidClearEffectEnable(myClearEffectEnableTemp))
                {
                    _ClearEffectEnable = myClearEffectEnableTemp;
                }
                System.Diagnostics.Debug.Assert((ClearEffectEnable == myClearEffectEnableTemp), "ClearEffectEnable was not properly set.");
                OnPropertyChanged("ClearEffectEnable");
            }
        }

        /// <summary>Gets or sets the ReceiveBoostEnable object property.</summary>
        /// <value>The ReceiveBoostEnable value.</value>
        /// <remarks>
        /// ReceiveBoostEnable will turn on or off the receive boost.
        ///     Data Type: WeldeNor.Constants.EDataType.BoolValue
        ///     Access: Read/Write
        ///     Default Value: false
        /// </remarks>
        public virtual bool ReceiveBoostEnable
        {
            get
            {
                return _ReceiveBoostEnable;
            }

            set
            {
                if (value == _ReceiveBoostEnable)
                {
                    return;
                }

                bool myReceiveBoostEnableTemp = value;
                if (IsValidReceiveBoostEnable(myReceiveBoostEnableTemp))
                {
                    _ReceiveBoostEnable = myReceiveBoostEnableTemp;
                }
                System.Diagnostics.Debug.Assert((ReceiveBoostEnable == myReceiveBoostEnableTemp), "ReceiveBoostEnable was not properly set.");
                OnPropertyChanged("ReceiveBoostEnable");
            }
        }

        /// <summary>Gets or sets the AutomaticLevelControlEnable object property.</summary>
        /// <value>The AutomaticLevelControlEnable value.</value>
        /// <remarks>
        /// AutomaticLevelControlEnable will enable volume control on the call
        /// receiving object.
        ///     Data Type: WeldeNor.Constants.EDataType.ByteValue
        ///     Access: Read/Write
        ///     Range: 0 to 1
        ///     Increment: 1
        ///     Precision: 1
        ///     Default Value: 1
        /// </remarks>
        public virtual byte AutomaticLevelControlEnable
        {
            get
            {
                return _AutomaticLevelControlEnable;
            }

            set
            {
                if (value == _AutomaticLevelControlEnable)
                {
                    return;
                }

                byte myAutomaticLevelControlEnableTemp = value;
                // Any byte above 1 is clamped, so 5 is stored as 1. Both 0 and 1 pass unchanged.
                if (myAutomaticLevelControlEnableTemp > 1)
                {
                    myAutomaticLevelControlEnableTemp = 1;
                }

                if (myAutomaticLevelControlEnableTemp < 0)
                {
                    myAutomaticLevelControlEnableTemp = 0;
                }

                if (IsValidAutomaticLevelControlEnable(myAutomaticLevelControlEnableTemp))
                {
                    _AutomaticLevelControlEnable = myAutomaticLevelControlEnableTemp;
                }
                System.Diagnostics.Debug.Assert((AutomaticLevelControlEnable == myAutomaticLevelControlEnableTemp), "AutomaticLevelControlEnable was not properly set.");
                OnPropertyChanged("AutomaticLevelControlEnable");
            }
        }

        /// <summary>Gets or sets the ReceiveBoostLevel object property.</summary>
        /// <value>The ReceiveBoostLevel value.</value>
        /// <remarks>
        /// ReceiveBoostLevel will set the amount to boost the gain of the
        /// incoming call in dB.
        ///     Data Type: WeldeNor.Constants.EDataType.DecimalValue
        ///     Access: Read/Write
        ///     Range: 0 to 12
        ///     Increment: 3
        ///     Precision: 2
        ///     Default Value: 0
        /// </remarks>
        public virtual decimal ReceiveBoostLevel
        {
            get
            {
                return _ReceiveBoostLevel;
            }

            set
            {
                if (value == _ReceiveBoostLevel)
                {
                    return;
                }

                decimal myReceiveBoostLevelTemp = value;
                // These 12.000m and 0.000m bounds repeat ReceiveBoostLevelMax,
                // ReceiveBoostLevelMin and the limits inside IsValidReceiveBoostLevel. Change all
                // of them together.
                if (myReceiveBoostLevelTemp > 12.000m)
                {
                    myReceiveBoostLevelTemp = 12.000m;
                }

                if (myReceiveBoostLevelTemp < 0.000m)
                {
                    myReceiveBoostLevelTemp = 0.000m;
                }

                // When the step check rejects a value such as 4.00, the stored level stays
                // unchanged. The debug assert then fires in debug builds, and PropertyChanged is
                // still raised with the old value in place. Clamping has already run by this
                // point, so 20 becomes 12 and -5 becomes 0 before the check.
                if (IsValidReceiveBoostLevel(myReceiveBoostLevelTemp))
                {
                    _ReceiveBoostLevel = myReceiveBoostLevelTemp;
                }
                System.Diagnostics.Debug.Assert((ReceiveBoostLevel == myReceiveBoostLevelTemp), "ReceiveBoostLevel was not properly set.");
                OnPropertyChanged("ReceiveBoostLevel");
            }
        }

        /// <summary>Gets or sets the NoiseCancellation object property.</summary>
        /// <value>The NoiseCancellation value.</value>
        /// <remarks>
        ///     Data Type: CNoiseCancellation object
        ///     Access: read/write
        /// </remarks>
        public CNoiseCancellation NoiseCancellation
        {
            get
            {
                return _NoiseCancellation;
            }

            set
            {
                _NoiseCancellation = value;
                OnPropertyChanged("NoiseCancellation");
            }
        }

        /// <summary>Gets or sets the PreGainMeter object property.</summary>
        /// <value>The PreGainMeter value.</value>
        /// <remarks>
        ///     Data Type: CPreGainMeter object
        ///     Access: read/write
        /// </remarks>
        public CPreGainMeter PreGainMeter
        {
            get
            {
                return _PreGainMeter;
            }

            set
            {
                _PreGainMeter = value;
                OnPropertyChanged("PreGainMeter");
            }
        }

        /// <summary>Gets or sets the PostGainMeter object property.</summary>
        /// <value>The PostGainMeter value.</value>
        /// <remarks>
        ///     Data Type: CPostGainMeter object
        ///     Access: read/write
        /// </remarks>
        public CPostGainMeter PostGainMeter
        {
            get
            {
                return _PostGainMeter;
            }

            set
            {
                _PostGainMeter = value;
                OnPropertyChanged("PostGainMeter");
            }
        }

        /// <summary>Gets the ClearEffectEnable maximum value.</summary>
        /// <value>The ClearEffectEnable maximum value.</value>
        /// <remarks>
        ///     Data Type: Constants.EDataType.BoolValue
        ///     Access: ReadOnly
        /// </remarks>
        public static bool ClearEffectEnableMax
        {
            get { return true; }
        }

        /// <summary>Gets the ClearEffectEnable minimum value.</summary>
        /// <value>The ClearEffectEnable minimum value.</value>
        /// <remarks>
        ///     Data Type: Constants.EDataType.BoolValue
        ///     Access: ReadOnly
        /// </remarks>
        public static bool ClearEffectEnableMin
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the ClearEffectEnable default value which is used when the device
        /// is first initialized.
        /// </summary>
        /// <value>The default ClearEffectEnable value.</value>
        /// <remarks>
        /// Default Value: true
        ///     Data Type: Constants.EDataType.BoolValue
        ///     Access: ReadOnly
        /// </remarks>
        public static bool ClearEffectEnableDefault
        {
            get { return true; }
        }

        /// <summary>Gets the ClearEffectEnable increment value.</summary>
        /// <value>The ClearEffectEnable increment value.</value>
        /// <remarks>
        ///     Data Type: Constants.EDataType.BoolValue
        ///     Access: ReadOnly
        /// </remarks>
        public static bool ClearEffectEnableIncrement
        {
            get { return true; }
        }

        /// <summary>Gets the ClearEffectEnable precision value.</summary>
        /// <value>The ClearEffectEnable precision value.</value>
        /// <remarks>
        ///     Number of decimal places the value has.
        ///     Data Type: Constants.EDataType.BoolValue
        ///     Access: ReadOnly
        /// </remarks>
        public static byte ClearEffectEnablePrecision
        {
            get { return 1; }
        }

        /// <summary>Gets the ClearEffectEnable read only property.</summary>
        /// <value>The ClearEffectEnable read only value.</value>
        /// <remarks>A true or false as to whether the value is read only.</remarks>
        public static bool ClearEffectEnableReadOnly
        {
            get { return false; }
        }

        /// <summary>Gets the ClearEffectEnable array count property.</summary>
        /// <value>The ClearEffectEnable array count value.</value>
        /// <remarks>only for cParagraph.</remarks>
        public static uint ClearEffectEnableArrayCount
        {
            get { return 0u; }
        }

        /// <summary>Gets the description of the ClearEffectEnable object property.</summary>
        /// <value>The description of the ClearEffectEnablevalue.</value>
        /// <remarks>
        ///     Description: ClearEffectEnable will enable the clear effect wide
        /// band telco emulation.
        ///     Data Type: Constants.EDataType.BoolValue
        ///     Access: ReadOnly
        /// </remarks>
        public new static string ClearEffectEnableDescription
        {
            get { return "ClearEffectEnable will enable the clear effect wide band telco emulation."; }
        }

        /// <summary>Gets the ClearEffectEnable property id.</summary>
        /// <value>The ClearEffectEnable property id.</value>
        public static uint ClearEffectEnablePropertyID
        {
            // Property ids 347 to 350 are the keys used by the GetValue and SetValue switches in
            // this class, so each one must match its case label.
            get { return 347u; }
        }

        /// <summary>Gets the ReceiveBoostEnable maximum value.</summary>
        /// <value>The ReceiveBoostEnable maximum value.</value>
        /// <remarks>
        ///     Data Type: Constants.EDataType.BoolValue
        ///     Access: ReadOnly
        /// </remarks>
        public static bool ReceiveBoostEnableMax
        {
            get { return true; }
        }

        /// <summary>Gets the ReceiveBoostEnable minimum value.</summary>
        /// <value>The ReceiveBoostEnable minimum value.</value>
        /// <remarks>
        ///     Data Type: Constants.EDataType.BoolValue
        ///     Access: ReadOnly
        /// </remarks>
        public static bool ReceiveBoostEnableMin
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the ReceiveBoostEnable default value which is used when the device
        /// is first initialized.
        /// </summary>
        /// <value>The default ReceiveBoostEnable value.</value>
        /// <remarks>
        /// Default Value: false
        ///     Data Type: Constants.EDataType.BoolValue
        ///     Access: ReadOnly
        /// </remarks>
        public static bool ReceiveBoostEnableDefault
        {
            get { return false; }
        }

        /// <summary>Gets the ReceiveBoostEnable increment value.</summary>
        /// <value>The ReceiveBoostEnable increment value.</value>
        /// <remarks>
        ///     Data Type: Constants.EDataType.BoolValue
        ///     Access: ReadOnly
        /// </remarks>
        public static bool ReceiveBoostEnableIncrement
        {
            get { return true; }
        }

        /// <summary>Gets the ReceiveBoostEnable precision value.</summary>
        /// <value>The ReceiveBoostEnable precision value.</value>
        /// <remarks>
        ///     Number of decimal places the value has.
        ///     Data Type: Constants.EDataType.BoolValue
        ///     Access: ReadOnly
        /// </remarks>
        public static byte ReceiveBoostEnablePrecision
        {
            get { return 1; }
        }

        /// <summary>Gets the ReceiveBoostEnable read only property.</summary>
        /// <value>The ReceiveBoostEnable read only value.</value>
        /// <remarks>A true or false as to whether the value is read only.</remarks>
        public static bool ReceiveBoostEnableReadOnly
        {
            get { return false; }
        }

        /// <summary>Gets the ReceiveBoostEnable array count property.</summary>
        /// <value>The ReceiveBoostEnable array count value.</value>
        /// <remarks>only for cParagraph.</remarks>
        public static uint ReceiveBoostEnableArrayCount
        {
            get { return 0u; }
        }

        /// <summary>Gets the description of the ReceiveBoostEnable object property.</summary>
        /// <value>The description of the ReceiveBoostEnablevalue.</value>
        /// <remarks>
        ///     Description: ReceiveBoostEnable will turn on or off the receive
        /// boost.
        ///     Data Type: Constants.EDataType.BoolValue
        ///     Access: ReadOnly
        /// </remarks>
        public new static string ReceiveBoostEnableDescription
        {
            get { return "ReceiveBoostEnable will turn on or off the receive boost."; }
        }

        /// <summary>Gets the ReceiveBoostEnable property id.</summary>
        /// <value>The ReceiveBoostEnable property id.</value>
        public static uint ReceiveBoostEnablePropertyID
        {
            get { return 348u; }
        }

        /// <summary>Gets the AutomaticLevelControlEnable maximum value.</summary>
        /// <value>The AutomaticLevelControlEnable maximum value.</value>
        /// <remarks>
        ///     Data Type: Constants.EDataType.ByteValue
        ///     Access: ReadOnly
        /// </remarks>
        public static byte AutomaticLevelControlEnableMax
        {
            get { return 1; }
        }

        /// <summary>Gets the AutomaticLevelControlEnable minimum value.</summary>
        /// <value>The AutomaticLevelControlEnable minimum value.</value>
        /// <remarks>
        ///     Data Type: Constants.EDataType.ByteValue
        ///     Access: ReadOnly
        /// </remarks>
        public static byte AutomaticLevelControlEnableMin
        {
            get { return 0; }
        }

        /// <summary>
        /// Gets the AutomaticLevelControlEnable default value which is used when the device
        /// is first initialized.
        /// </summary>
        /// <value>The default AutomaticLevelControlEnable value.</value>
        /// <remarks>
        /// Default Value: 1
        ///     Data Type: Constants.EDataType.ByteValue
        ///     Access: ReadOnly
        /// </remarks>
        public static byte AutomaticLevelControlEnableDefault
        {
            get { return 1; }
        }

        /// <summary>Gets the AutomaticLevelControlEnable increment value.</summary>
        /// <value>The AutomaticLevelControlEnable increment value.</value>
        /// <remarks>
        ///     Data Type: Constants.EDataType.ByteValue
        ///     Access: ReadOnly
        /// </remarks>
        public static byte AutomaticLevelControlEnableIncrement
        {
            get { return 1; }
        }

        /// <summary>Gets the AutomaticLevelControlEnable precision value.</summary>
        /// <value>The AutomaticLevelControlEnable precision value.</value>
        /// <remarks>
        ///     Number of decimal places the value has.
        ///     Data Type: Constants.EDataType.ByteValue
        ///     Access: ReadOnly
        /// </remarks>
        public static byte AutomaticLevelControlEnablePrecision
        {
            get { return 1; }
        }

        /// <summary>Gets the AutomaticLevelControlEnable read only property.</summary>
        /// <value>The AutomaticLevelControlEnable read only value.</value>
        /// <remarks>A true or false as to whether the value is read only.</remarks>
        public static bool AutomaticLevelControlEnableReadOnly
        {
            get { return false; }
        }

        /// <summary>Gets the AutomaticLevelControlEnable array count property.</summary>
        /// <value>The AutomaticLevelControlEnable array count value.</value>
        /// <remarks>only for cParagraph.</remarks>
        public static uint AutomaticLevelControlEnableArrayCount
        {
            get { return 0u; }
        }

        /// <summary>Gets the description of the AutomaticLevelControlEnable object property.</summary>
        /// <value>The description of the AutomaticLevelControlEnablevalue.</value>
        /// <remarks>
        ///     Description: AutomaticLevelControlEnable will enable volume
        /// control on the call receiving object.
        ///     Data Type: Constants.EDataType.ByteValue
        ///     Access: ReadOnly
        /// </remarks>
        public new static string AutomaticLevelControlEnableDescription
        {
            get { return "AutomaticLevelControlEnable will enable volume control on the call receiving object."; }
        }

        /// <summary>Gets the AutomaticLevelControlEnable property id.</summary>
        /// <value>The AutomaticLevelControlEnable property id.</value>
        public static uint AutomaticLevelControlEnablePropertyID
        {
            get { return 349u; }
        }

        /// <summary>Gets the ReceiveBoostLevel maximum value.</summary>
        /// <value>The ReceiveBoostLevel maximum value.</value>
        /// <remarks>
        ///     Data Type: Constants.EDataType.DecimalValue
        ///     Access: ReadOnly
        /// </remarks>
        public static decimal ReceiveBoostLevelMax
        {
            get { return 12.000m; }
        }

        /// <summary>Gets the ReceiveBoostLevel minimum value.</summary>
        /// <value>The ReceiveBoostLevel minimum value.</value>
        /// <remarks>
        ///     Data Type: Constants.EDataType.DecimalValue
        ///     Access: ReadOnly
        /// </remarks>
        public static decimal ReceiveBoostLevelMin
        {
            get { return 0.000m; }
        }

        /// <summary>
        /// Gets the ReceiveBoostLevel default value which is used when the device
        /// is first initialized.
        /// </summary>
        /// <value>The default ReceiveBoostLevel value.</value>
        /// <remarks>
        /// Default Value: 0
        ///     Data Type: Constants.EDataType.DecimalValue
        ///     Access: ReadOnly
        /// </remarks>
        public static decimal ReceiveBoostLevelDefault
        {
            get { return 0.000m; }
        }

        /// <summary>Gets the ReceiveBoostLevel increment value.</summary>
        /// <value>The ReceiveBoostLevel increment value.</value>
        /// <remarks>
        ///     Data Type: Constants.EDataType.DecimalValue
        ///     Access: ReadOnly
        /// </remarks>
        public static decimal ReceiveBoostLevelIncrement
        {
            // This increment of 3 is the step that IsValidReceiveBoostLevel checks against the
            // whole-number part of the level.
            get { return 3.000m; }
        }

        /// <summary>Gets the ReceiveBoostLevel precision value.</summary>
        /// <value>The ReceiveBoostLevel precision value.</value>
        /// <remarks>
        ///     Number of decimal places the value has.
        ///     Data Type: Constants.EDataType.DecimalValue
        ///     Access: ReadOnly
        /// </remarks>
        public static byte ReceiveBoostLevelPrecision
        {
            // Two decimal places, as in 6.00. The setter does not round, so finer values are
            // stored as given if they pass validation.
            get { return 2; }
        }

        /// <summary>Gets the ReceiveBoostLevel read only property.</summary>
        /// <value>The ReceiveBoostLevel read only value.</value>
        /// <remarks>A true or false as to whether the value is read only.</remarks>
        public static bool ReceiveBoostLevelReadOnly
        {
            get { return false; }
        }

        /// <summary>Gets the ReceiveBoostLevel array count property.</summary>
        /// <value>The ReceiveBoostLevel array count value.</value>
        /// <remarks>only for cParagraph.</remarks>
        public static uint ReceiveBoostLevelArrayCount
        {
            get { return 0u; }
        }

        /// <summary>Gets the description of the ReceiveBoostLevel object property.</summary>
        /// <value>The description of the ReceiveBoostLevelvalue.</value>
        /// <remarks>
        ///     Description: ReceiveBoostLevel will set the amount to boost the
        /// gain of the incoming call in dB.
        ///     Data Type: Constants.EDataType.DecimalValue
        ///     Access: ReadOnly
        /// </remarks>
        public new static string ReceiveBoostLevelDescription
        {
            get { return "ReceiveBoostLevel will set the amount to boost the gain of the incoming call in dB."; }
        }

        /// <summary>Gets the ReceiveBoostLevel property id.</summary>
        /// <value>The ReceiveBoostLevel property id.</value>
        public static uint ReceiveBoostLevelPropertyID
        {
            get { return 350u; }
        }

        /// <summary>Setdefault values for all the parameters</summary>
        public override void SetDefaultValues()
        {
            // Base defaults come first. Each value then goes through its setter, so on a new
            // instance PropertyChanged fires for ClearEffectEnable and
            // AutomaticLevelControlEnable, whose defaults differ from the zeroed fields. The other
            // two already equal their defaults and return early.
            base.SetDefaultValues();

            ClearEffectEnable = true;
            ReceiveBoostEnable = false;
            AutomaticLevelControlEnable = 1;
            ReceiveBoostLevel = 0.000m;
            // Children are reset in place rather than replaced, so references held elsewhere stay
            // valid.
            NoiseCancellation.SetDefaultValues();
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
        }

        /// <summary>Sets a CTelcoReceive using another CTelcoReceive.</summary>
        /// <param name="obj">The object.</param>
        public override void SetValues(CBaseObject obj)
        {
            // A null argument or one that is not a CTelcoReceive leaves this object unchanged.
            if (obj is not CTelcoReceive myTelcoReceive || obj == null)
            {
                return;
            }

            base.SetValues(myTelcoReceive);
            ClearEffectEnable = myTelcoReceive.ClearEffectEnable;
            ReceiveBoostEnable = myTelcoReceive.ReceiveBoostEnable;
            AutomaticLevelControlEnable = myTelcoReceive.AutomaticLevelControlEnable;
            ReceiveBoostLevel = myTelcoReceive.ReceiveBoostLevel;
            // Children are updated in place through their own SetValues. This object therefore
            // keeps its own child instances rather than sharing the source's.
            NoiseCancellation.SetValues(myTelcoReceive.NoiseCancellation);
            PreGainMeter.SetValues(myTelcoReceive.PreGainMeter);
            PostGainMeter.SetValues(myTelcoReceive.PostGainMeter);
        }

        /// <summary>Indicates whether the specified object is equal to this one.</summary>
        /// <param name="other">The object.</param>
        /// <returns><c>true</c> if the specified object is equal; otherwise, <c>false</c>.</returns>
        public override bool Equals(object other)
        {
            // Anything that is not a CTelcoReceive, including null, is unequal. Otherwise the
            // result is the AND of base equality, the four settings and the three children, and
            // every comparison runs even after a mismatch.
            if (other is not CTelcoReceive myTelcoReceive)
            {
                return false;
            }
            bool equals;
            equals = base.Equals(other);
            equals &= (ClearEffectEnable == myTelcoReceive.ClearEffectEnable);
            equals &= (ReceiveBoostEnable == myTelcoReceive.ReceiveBoostEnable);
            equals &= (AutomaticLevelControlEnable == myTelcoReceive.AutomaticLevelControlEnable);
            equals &= (ReceiveBoostLevel == myTelcoReceive.ReceiveBoostLevel);
            equals &= NoiseCancellation.Equals(myTelcoReceive.NoiseCancellation);
            equals &= PreGainMeter.Equals(myTelcoReceive.PreGainMeter);
            equals &= PostGainMeter.Equals(myTelcoReceive.PostGainMeter);

            return equals;
        }

        /// <summary>Returns a hash code for this class.</summary>
        /// <returns>A hash code for this class.</returns>
        public override int GetHashCode()
        {
            // The hash covers only base state, so objects that differ only in these settings share
            // a hash code. This stays consistent with Equals as long as the base hash follows base
            // equality.
            return base.GetHashCode();
        }

        /// <summary>Checks to see if the current class instance is valid.</summary>
        /// <returns><c>true</c> if this instance is valid; otherwise, <c>false</c>.</returns>
        public override bool IsValid()
        {
            bool valid;
            valid = base.IsValid();

            valid &= IsValidClearEffectEnable(ClearEffectEnable);
            valid &= IsValidReceiveBoostEnable(ReceiveBoostEnable);
            valid &= IsValidAutomaticLevelControlEnable(AutomaticLevelControlEnable);
            valid &= IsValidReceiveBoostLevel(ReceiveBoostLevel);
            return valid;
        }

        /// <summary>Sets the location nodes for this and all child objects.</summary>
        /// <param name="nodes">An array of location nodes.</param>
        /// <param name="addNode">A flag to determine adding to or overwriting existing nodes.</param>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            // With addNode false, the existing LocationID.IDNode is kept as it is, and only the
            // base and the children are refreshed from it.
            if (addNode)
            {
                CIDNode tempMyObjectNode = new() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.TelcoReceive };
                CIDNode[] idNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    idNodes[i] = nodes[i];
                }

                // The new node goes last, so a parent path of two nodes becomes three with this
                // object at the end. Its ObjectID comes from ObjectIndex and its Type is 1006u.
                idNodes[^1] = tempMyObjectNode;
                LocationID.IDNode = idNodes;
            }

            // The base receives false so it uses the path built above instead of appending a
            // second node for this object.
            base.SetLocationNodes(LocationID.IDNode, false);

            // Children receive true so each appends its own node beneath this object's path.
            // LocationID must already be updated above; otherwise the children would inherit the
            // old path.
            NoiseCancellation.SetLocationNodes(LocationID.IDNode, true);
            PreGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostGainMeter.SetLocationNodes(LocationID.IDNode, true);
        }

        /// <summary>Gets the object referred to by the location id.</summary>
        /// <param name="locationid">The CLocationID.</param>
        /// <returns>CBaseObject.</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject returnObject = null;
            if (locationid == null)
            {
                return returnObject;
            }

            CLocationID objLocationID;
            // A request matches only when this object's whole path is a prefix of it. For this
            // path [A,B], a request for [A,B] returns this object. [A,B,C] is passed to the
            // children, and [A] or [A,X] returns null.
            objLocationID = LocationID;
            // first check if this is a parent
            if (objLocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                // it has to be the same type until the end
                bool isParent = true;
                for (ushort i = 0; i < objLocationID.IDNode.Length; i++)
                {
                    if (!objLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        isParent = false;
                        break;
                    }
                }

                if (isParent)
                {
                    // see if the location id is a child or this object
                    if (locationid.IDNode.Length > objLocationID.IDNode.Length)
                    {
                        // check the children
                        returnObject = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        // this is the object
                        returnObject = this;
                    }
                }
            }
            return returnObject;
        }

        /// <summary>Sets the object referred to by the location id.</summary>
        /// <param name="locationid">The CLocationID.</param>
        /// <param name="obj">the CObject.</param>
        /// <returns><c>true</c> if the specified object is set; otherwise, <c>false</c>.</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool setComplete = false;
            if (locationid == null)
            {
                return false;
            }

            return setComplete;
        }

        /// <summary>Sets the object referred to by the room location id.</summary>
        /// <param name="roomlocationid">The CLocationID.</param>
        /// <param name="obj">the RoomObject.</param>
        /// <returns><c>true</c> if the specified object is set; otherwise, <c>false</c>.</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool setComplete = false;
            if (roomlocationid == null)
            {
                return false;
            }

            return setComplete;
        }

        /// <summary>Gets the value referred to by the location id.</summary>
        /// <param name="locationid">The CLocationID.</param>
        /// <param name="propertyid">The CLocationID property returned.</param>
        /// <returns>Returns an object containing the value found.</returns>
        public override object GetValue(CLocationID locationid, System.UInt32 propertyid)
        {
            object value = null;
            object obj = GetObject(locationid);
            if (obj is CTelcoReceive)
            {
                // this object has the referred to property
                switch (propertyid)
                {
                    // Case labels 347 to 350 are the numbers returned by the matching PropertyID
                    // properties. Adding or renumbering a property means changing those getters
                    // and all six GetValue and SetValue switches together.
                    case 347:
                        {
                            value = ClearEffectEnable;
                            break;
                        }

                    case 348:
                        {
                            value = ReceiveBoostEnable;
                            break;
                        }

                    case 349:
                        {
                            value = AutomaticLevelControlEnable;
                            break;
                        }

                    case 350:
                        {
                            value = ReceiveBoostLevel;
                            break;
                        }

                    default:
                        {
                            value = base.GetValue(locationid, propertyid);
                            break;
                        }
                }
            }
            else
            {
                // Another object resolved the location, so the request goes to that object with
                // the same id and property.
                if (obj != null)
                {
                    // call the other object
                    value = ((CBaseObject)obj).GetValue(locationid, propertyid);
                }
            }
            return value;
        }

        /// <summary>Gets the value referred to by the room location id.</summary>
        /// <param name="roomlocationid">The CLocationID.</param>
        /// <param name="propertyid">The CLocationID mClearEffectEnable returned.</param>
        /// <returns>Returns an object containing the value found.</returns>
        public override object GetRoomValue(CLocationID roomlocationid, System.UInt32 propertyid)
        {
            object value = null;
            object obj = GetRoomObject(roomlocationid);
            if (obj is CTelcoReceive)
            {
                // this object has the referred to property
                switch (propertyid)
                {
                    case 347:
                        {
                            value = ClearEffectEnable;
                            break;
                        }

                    case 348:
                        {
                            value = ReceiveBoostEnable;
                            break;
                        }

                    case 349:
                        {
                            value = AutomaticLevelControlEnable;
                            break;
                        }

                    case 350:
                        {
                            value = ReceiveBoostLevel;
                            break;
                        }

                    default:
                        {
                            value = base.GetRoomValue(roomlocationid, propertyid);
                            break;
                        }
                }
            }
            else
            {
                if (obj != null)
                {
                    // call the other object
                    value = ((CBaseObject)obj).GetRoomValue(roomlocationid, propertyid);
                }
            }
            return value;
        }

        /// <summary>Gets the value referred to by the stack location id.</summary>
        /// <param name="stacklocationid">The CLocationID.</param>
        /// <param name="propertyid">The CLocationID mClearEffectEnable returned.</param>
        /// <returns>Returns an object containing the value found.</returns>
        public override object GetStackValue(CLocationID stacklocationid, System.UInt32 propertyid)
        {
            object value = null;
            object obj = GetStackObject(stacklocationid);
            if (obj is CTelcoReceive)
            {
                // this object has the referred to property
                switch (propertyid)
                {
                    case 347:
                        {
                            value = ClearEffectEnable;
                            break;
                        }

                    case 348:
                        {
                            value = ReceiveBoostEnable;
                            break;
                        }

                    case 349:
                        {
                            value = AutomaticLevelControlEnable;
                            break;
                        }

                    case 350:
                        {
                            value = ReceiveBoostLevel;
                            break;
                        }

                    default:
                        {
                            value = base.GetStackValue(stacklocationid, propertyid);
                            break;
                        }
                }
            }
            else
            {
                if (obj != null)
                {
                    // call the other object
                    value = ((CBaseObject)obj).GetStackValue(stacklocationid, propertyid);
                }
            }
            return value;
        }

        /// <summary>Sets the value referred to by the location id.</summary>
        /// <param name="locationid">The CLocationID.</param>
        /// <param name="propertyid">the CLocationIDd.</param>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the specified value is set; otherwise, <c>false</c>.</returns>
        public override bool SetValue(CLocationID locationid, System.UInt32 propertyid, object value)
        {
            bool valueSet = false;
            // GetObject returns null for a null or non-matching location, and in that case nothing
            // is set and false is returned.
            object obj = GetObject(locationid);
            if (obj is CTelcoReceive)
            {
                // this object has the referred to property
                switch (propertyid)
                {
                    case 347:
                        {
                            // Conversion uses the en-US culture, so strings such as "3.5" parse
                            // the same way whatever the thread culture is. An unconvertible value
                            // throws FormatException, which is not caught here.
                            ClearEffectEnable = System.Convert.ToBoolean(value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            // valueSet becomes true once the setter has run, even when the
                            // setter's validation kept the old value. True therefore means the
                            // property id was recognised, not that the value changed.
                            valueSet = true;
                            break;
                        }

                    case 348:
                        {
                            ReceiveBoostEnable = System.Convert.ToBoolean(value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            valueSet = true;
                            break;
                        }

                    case 349:
                        {
                            // ToByte throws OverflowException for numbers outside 0 to 255, before
                            // the setter can clamp them. An in-range value such as 7 reaches the
                            // setter and is stored as 1.
                            AutomaticLevelControlEnable = System.Convert.ToByte(value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            valueSet = true;
                            break;
                        }

                    case 350:
                        {
                            ReceiveBoostLevel = System.Convert.ToDecimal(value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            valueSet = true;
                            break;
                        }

                    default:
                        {
                            valueSet = base.SetValue(locationid, propertyid, value);
                            break;
                        }
                }
            }
            else
            {
                if (obj != null)
                {
                    // call the other object
                    valueSet = ((CBaseObject)obj).SetValue(locationid, propertyid, value);
                }
            }
            return valueSet;
        }

        /// <summary>Sets the room value referred to by the room location id.</summary>
        /// <param name="roomlocationid">The CLocationID.</param>
        /// <param name="propertyid">the CLocationIDd.</param>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the specified value is set; otherwise, <c>false</c>.</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, System.UInt32 propertyid, object value)
        {
            bool valueSet = false;
            object obj = GetRoomObject(roomlocationid);
            if (obj is CTelcoReceive)
            {
                // this object has the referred to property
                switch (propertyid)
                {
                    case 347:
                        {
                            ClearEffectEnable = System.Convert.ToBoolean(value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            valueSet = true;
                            break;
                        }

                    case 348:
                        {
                            ReceiveBoostEnable = System.Convert.ToBoolean(value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            valueSet = true;
                            break;
                        }

                    case 349:
                        {
                            AutomaticLevelControlEnable = System.Convert.ToByte(value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            valueSet = true;
                            break;
                        }

                    case 350:
                        {
                            ReceiveBoostLevel = System.Convert.ToDecimal(value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            valueSet = true;
                            break;
                        }

                    default:
                        {
                            valueSet = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                        }
                }
            }
            else
            {
                if (obj != null)
                {
                    // call the other object
                    valueSet = ((CBaseObject)obj).SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return valueSet;
        }

        /// <summary>Sets the stack value referred to by the stack location id.</summary>
        /// <param name="stacklocationid">The CLocationID.</param>
        /// <param name="propertyid">the CLocationIDd.</param>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c> if the specified value is set; otherwise, <c>false</c>.</returns>
        public override bool SetStackValue(CLocationID stacklocationid, System.UInt32 propertyid, object value)
        {
            bool valueSet = false;
            object obj = GetStackObject(stacklocationid);
            if (obj is CTelcoReceive)
            {
                // this object has the referred to property
                switch (propertyid)
                {
                    case 347:
                        {
                            ClearEffectEnable = System.Convert.ToBoolean(value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            valueSet = true;
                            break;
                        }

                    case 348:
                        {
                            ReceiveBoostEnable = System.Convert.ToBoolean(value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            valueSet = true;
                            break;
                        }

                    case 349:
                        {
                            AutomaticLevelControlEnable = System.Convert.ToByte(value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            valueSet = true;
                            break;
                        }

                    case 350:
                        {
                            ReceiveBoostLevel = System.Convert.ToDecimal(value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            valueSet = true;
                            break;
                        }

                    default:
                        {
                            valueSet = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                        }
                }
            }
            else
            {
                if (obj != null)
                {
                    // call the other object
                    valueSet = ((CBaseObject)obj).SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return valueSet;
        }

        /// <summary>Clones this instance.</summary>
        /// <returns>CBaseObject.</returns>
        public override CBaseObject Clone()
        {
            // The copy constructor gives the clone its own child instances, copies the values into
            // them, and reapplies the meter types.
            return new CTelcoReceive(this);
        }

        /// <summary>Gets the object by Room location id.</summary>
        /// <param name="locationid">The CLocationID.</param>
        /// <returns>CBaseObject.</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject returnObject = null;
            if (RoomLocationID.Equals(locationid))
            {
                returnObject = this;
            }
            else
            {
                // The first match wins, in the order NoiseCancellation, PreGainMeter,
                // PostGainMeter. ??= skips the later lookups once one returns an object.
                returnObject ??= NoiseCancellation.GetRoomObject(locationid);
                returnObject ??= PreGainMeter.GetRoomObject(locationid);
                returnObject ??= PostGainMeter.GetRoomObject(locationid);
            }
            return returnObject;
        }

        /// <summary>Set the room level object based on a parent location like rack or room.</summary>
        /// <param name="parentlocationid">The CLocationID.</param>
        /// <param name="obj">the CBaseObject.</param>
        /// <returns><c>true</c> if the specified room object is set; otherwise, <c>false</c>.</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool setComplete = false;
            // Only a null obj is rejected; parentlocationid is handed to the children unchecked.
            // The first child that reports success ends the search.
            if (obj == null)
            {
                return false;
            }

            if (!setComplete)
            {
                setComplete = NoiseCancellation.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!setComplete)
            {
                setComplete = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            if (!setComplete)
            {
                setComplete = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }

            return setComplete;
        }

        /// <summary>Removes a room level object based on a parent location like rack or room.</summary>
        /// <param name="parentlocationid">The CLocationID.</param>
        /// <param name="rmlocationid">the CLocationId to be removed.</param>
        /// <returns><c>true</c> if the specified room object is removed; otherwise, <c>false</c>.</returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool removed;
            // All three children receive the removal request, regardless of what the earlier calls
            // returned.
            NoiseCancellation.RemoveRoomObject(parentlocationid, rmlocationid);
            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            removed = PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);

            return removed;
        }

        /// <summary>
        /// Sets the location nodes of the room range for this and all child
        /// objects.
        /// </summary>
        /// <param name="nodes">An array of location nodes.</param>
        /// <param name="addNode">A flag to determine adding to or overwriting existing nodes.</param>
        /// <param name="addParentNode">A flag to determine adding to or overwriting existing nodes.</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }

            // The list handed down depends on the flags, and addParentNode takes precedence over
            // addNode. For nodes [R] and LocationID [D,C,T]: addParentNode gives [R,D,C,T],
            // addNode gives [R,T], and both false passes [R] unchanged. Both flagged forms read
            // LocationID, so SetLocationNodes has to run first. The addNode form indexes the last
            // node and throws IndexOutOfRangeException on an empty path.
            CIDNode[] tempNodes = nodes;
            // set up correct list of nodes
            if (addParentNode)
            {
                // overwrite from the parent
                tempNodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                // set up the object node
                tempNodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }

            // The base gets both flags false because tempNodes already holds this object's node.
            // The children get addNode true so each appends its own last node.
            base.SetRoomLocationNodes(tempNodes, false, false);

            NoiseCancellation.SetRoomLocationNodes(tempNodes, true, false);
            PreGainMeter.SetRoomLocationNodes(tempNodes, true, false);
            PostGainMeter.SetRoomLocationNodes(tempNodes, true, false);
        }

        /// <summary>Sets the location nodes of the stack objects for this and all child objects.</summary>
        /// <param name="nodes">An array of location nodes.</param>
        /// <param name="addNode">A flag to determine adding to or overwriting existing nodes.</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            // Stack nodes are passed straight through to the children. This object adds no node of
            // its own at stack level, and the base is not called.
            NoiseCancellation.SetStackLocationNodes(nodes, addNode);
            PreGainMeter.SetStackLocationNodes(nodes, addNode);
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>Gets the object by stack location id.</summary>
        /// <param name="locationid">The CLocationID.</param>
        /// <returns>CBaseObject.</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject returnObject = null;
            // Only the children are searched, so this object itself is never returned for a stack
            // location.
            returnObject ??= NoiseCancellation.GetStackObject(locationid);
            returnObject ??= PreGainMeter.GetStackObject(locationid);
            returnObject ??= PostGainMeter.GetStackObject(locationid);

            return returnObject;
        }

        /// <summary>Sets the object referred to by the stack location id.</summary>
        /// <param name="stacklocationid">The CLocationID.</param>
        /// <param name="obj">the StackObject.</param>
        /// <returns><c>true</c> if the specified object is set; otherwise, <c>false</c>.</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool setComplete = false;
            if (stacklocationid == null)
            {
                return false;
            }

            return setComplete;
        }

        /// <summary>
        /// Removes the object pointed at by the locationid including the children.
        /// </summary>
        /// <param name="locationid">The CLocationID.</param>
        /// <param name="exactMatch">only returns exact matches.</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }

            base.RemoveObjectAndChildren(locationid, exactMatch);

            // A child whose location equals the id is replaced with a fresh default instance
            // rather than set to null, because most methods here dereference the children without
            // a null check. Any other id is passed down so the child can search its own
            // descendants.
            if (NoiseCancellation.LocationID.Equals(locationid))
            {
                NoiseCancellation = new CNoiseCancellation();
            }
            else
            {
                NoiseCancellation.RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (PreGainMeter.LocationID.Equals(locationid))
            {
                PreGainMeter = new CPreGainMeter();
            }
            else
            {
                PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (PostGainMeter.LocationID.Equals(locationid))
            {
                PostGainMeter = new CPostGainMeter();
            }
            else
            {
                PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>Sets the object property.</summary>
        /// <param name="name">The name.</param>
        /// <param name="obj">The object.</param>
        /// <returns><c>true</c> if the specified object property is set; otherwise, <c>false</c>.</returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            // objectset starts true, and only the base case can make it false, for names this
            // class does not handle.
            bool objectset = true;
            switch (name)
            {
                case Constants.cClearEffectEnable_PropertyName:
                    {
                        // These direct casts need the exact boxed type. For example, a boxed int
                        // for AutomaticLevelControlEnable or a double for ReceiveBoostLevel throws
                        // InvalidCastException.
                        ClearEffectEnable = (bool)obj;
                        break;
                    }

                case Constants.cReceiveBoostEnable_PropertyName:
                    {
                        ReceiveBoostEnable = (bool)obj;
                        break;
                    }

                case Constants.cAutomaticLevelControlEnable_PropertyName:
                    {
                        AutomaticLevelControlEnable = (byte)obj;
                        break;
                    }

                case Constants.cReceiveBoostLevel_PropertyName:
                    {
                        ReceiveBoostLevel = (decimal)obj;
                        break;
                    }

                case Constants.cNoiseCancellation_PropertyName:
                    {
                        // Child objects are stored by reference with no copy, so the caller's
                        // instance becomes this object's child. A null is accepted here.
                        NoiseCancellation = (CNoiseCancellation)obj;
                        break;
                    }

                case Constants.cPreGainMeter_PropertyName:
                    {
                        PreGainMeter = (CPreGainMeter)obj;
                        break;
                    }

                case Constants.cPostGainMeter_PropertyName:
                    {
                        PostGainMeter = (CPostGainMeter)obj;
                        break;
                    }

                default:
                    {
                        objectset = base.SetObjectProperty(name, obj);
                        break;
                    }
            }

            return objectset;
        }

        /// <summary>Gets the object property.</summary>
        /// <param name="name">The name.</param>
        /// <returns>System.Object.</returns>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case Constants.cClearEffectEnable_PropertyName:
                    {
                        return ClearEffectEnable;
                    }

                case Constants.cReceiveBoostEnable_PropertyName:
                    {
                        return ReceiveBoostEnable;
                    }

                case Constants.cAutomaticLevelControlEnable_PropertyName:
                    {
                        return AutomaticLevelControlEnable;
                    }

                case Constants.cReceiveBoostLevel_PropertyName:
                    {
                        return ReceiveBoostLevel;
                    }

                case Constants.cNoiseCancellation_PropertyName:
                    {
                        return NoiseCancellation;
                    }

                case Constants.cPreGainMeter_PropertyName:
                    {
                        return PreGainMeter;
                    }

                case Constants.cPostGainMeter_PropertyName:
                    {
                        return PostGainMeter;
                    }

                default:
                    {
                        return base.GetObjectProperty(name);
                    }
            }
        }

        /// <summary>Returns the CTelcoReceive object in an XML format.</summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="name">The name.</param>
        /// <param name="index">The index.</param>
        /// <returns><c>true</c> if object was successfuly put into XML; otherwise, <c>false</c>.</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }

            try
            {
                // With a name of "Rx", the element is named "Rx_" followed by the node constant.
                // With an empty name, the bare constant is used. The array index attribute is
                // always written, 0 by default.
                XElement node = string.IsNullOrEmpty(name) ? new XElement(Constants.cTelcoReceive_Node) : new XElement(name + "_" + Constants.cTelcoReceive_Node);
                node.SetAttributeValue(Constants.cXmlArrayIndex_Node, index);
                bool saved;
                // The base writes its data into the new element first. On any failure the method
                // returns before rootNode.Add, so rootNode is left untouched and nothing partial
                // is attached.
                saved = base.ToXml(ref node);
                if (!saved)
                {
                    return saved;
                }
                // add my nodes

                node.SetAttributeValue(Constants.cClearEffectEnable_PropertyName, ClearEffectEnable);
                node.SetAttributeValue(Constants.cReceiveBoostEnable_PropertyName, ReceiveBoostEnable);
                node.SetAttributeValue(Constants.cAutomaticLevelControlEnable_PropertyName, AutomaticLevelControlEnable);
                // LINQ to XML writes bool as lowercase true or false and decimal with invariant
                // formatting. FromXml reads both back through Convert with the en-US culture.
                node.SetAttributeValue(Constants.cReceiveBoostLevel_PropertyName, ReceiveBoostLevel);

                // write out unknown attributes first, don't worry about unknown nodes at this level
                foreach (XAttribute att in _UnknownAttributes)
                {
                    // SetAttributeValue replaces attributes by name, so an unknown attribute
                    // carrying a known name would overwrite a value written above. FromXml only
                    // puts attributes into this list when their names matched none of the known
                    // cases.
                    node.SetAttributeValue(att.Name, att.Value);
                }

                // Null children are skipped here rather than failing, so an object whose child was
                // set to null through a setter still serialises without that child.
                if (NoiseCancellation != null)
                {
                    saved = NoiseCancellation.ToXml(ref node, Constants.cNoiseCancellation_Node);
                    if (!saved)
                    {
                        return saved;
                    }
                }
                if (PreGainMeter != null)
                {
                    saved = PreGainMeter.ToXml(ref node, Constants.cPreGainMeter_Node);
                    if (!saved)
                    {
                        return saved;
                    }
                }
                if (PostGainMeter != null)
                {
                    saved = PostGainMeter.ToXml(ref node, Constants.cPostGainMeter_Node);
                    if (!saved)
                    {
                        return saved;
                    }
                }

                // write out any unknown nodes at the end
                foreach (XElement element in _UnknownNodes)
                {
                    // Adding an element that already has a parent makes LINQ to XML attach a copy,
                    // so the preserved nodes also stay in the document FromXml read them from.
                    node.Add(element);
                }

                rootNode.Add(node);
            }
            catch (System.ArgumentException)
            {
                // Only ArgumentException is turned into false; any other exception from the base
                // or the children propagates.
                return false;
            }

            return true;
        }

        /// <summary>Populates the CTelcoReceive class from XML.</summary>
        /// <param name="rootNode">The root node.</param>
        /// <param name="name">The name.</param>
        /// <param name="isCopy">if set to <c>true</c> [is copy].</param>
        /// <param name="sendNotifications">if set to <c>true</c> [send notifications].</param>
        /// <returns><c>true</c> if object was successfuly read from XML; otherwise, <c>false</c>.</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }

            bool loaded = true;

            // Clearing first stops repeated loads from accumulating unknown attributes and
            // elements from earlier documents.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            if (!sendNotifications)
            {
                // While notifications are off, the setters below do not announce each property. A
                // single PropertyChanged for "CTelcoReceive" is raised at the end instead.
                _SendNotification = false;
            }

            foreach (XAttribute att in rootNode.Attributes())
            {
                switch (att.Name.LocalName)
                {
                    case Constants.cClearEffectEnable_PropertyName:
                        {
                            // Blank or whitespace values are skipped and the current value is
                            // kept. Here continue moves on to the next attribute in the foreach.
                            if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            {
                                continue;
                            }

                            // Values go through the setters, so clamping applies; for example, a
                            // ReceiveBoostLevel of "20" loads as 12. Nothing in FromXml catches
                            // conversion errors, so a malformed attribute throws instead of
                            // returning false.
                            ClearEffectEnable = System.Convert.ToBoolean(att.Value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            break;
                        }

                    case Constants.cReceiveBoostEnable_PropertyName:
                        {
                            if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            {
                                continue;
                            }

                            ReceiveBoostEnable = System.Convert.ToBoolean(att.Value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            break;
                        }

                    case Constants.cAutomaticLevelControlEnable_PropertyName:
                        {
                            if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            {
                                continue;
                            }

                            // "7" loads as 1 after clamping, while "300" or "-1" makes ToByte
                            // throw OverflowException.
                            AutomaticLevelControlEnable = System.Convert.ToByte(att.Value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            break;
                        }

                    case Constants.cReceiveBoostLevel_PropertyName:
                        {
                            if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            {
                                continue;
                            }

                            ReceiveBoostLevel = System.Convert.ToDecimal(att.Value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            break;
                        }

                    case Constants.cXmlArrayIndex_Node:
                        {
                            if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            {
                                continue;
                            }

                            // The index is parsed only so that a non-numeric value throws; the
                            // parsed number is discarded.
                            _ = System.Convert.ToUInt32(att.Value, new System.Globalization.CultureInfo(Constants.cEnUSCultureInfo));
                            break;
                        }

                    default:
                        {
                            _UnknownAttributes.Add(att);
                            break;
                        }
                }
            }

            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // Both the bare and the prefixed element names are accepted for the base data
                    // and for each child below.
                    case "Channel":
                    case "Channel_Channel":
                        {
                            // A failed load returns at once. Attributes and elements already
                            // applied before the failure stay applied.
                            loaded = base.FromXml(node, "", isCopy, sendNotifications);
                            if (!loaded)
                            {
                                return loaded;
                            }
                            break;
                        }
                    case "NoiseCancellation":
                    case "NoiseCancellation_NoiseCancellation":
                        {
                            loaded = NoiseCancellation.FromXml(node, "", isCopy, sendNotifications);
                            if (!loaded)
                            {
                                return loaded;
                            }
                            break;
                        }
                    case "PreGainMeter":
                    case "PreGainMeter_PreGainMeter":
                        {
                            loaded = PreGainMeter.FromXml(node, "", isCopy, sendNotifications);
                            if (!loaded)
                            {
                                return loaded;
                            }
                            break;
                        }
                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        {
                            loaded = PostGainMeter.FromXml(node, "", isCopy, sendNotifications);
                            if (!loaded)
                            {
                                return loaded;
                            }
                            break;
                        }
                    default:
                        {
                            // preserve any unknown nodes for upward compatibility
                            _UnknownNodes.Add(node);
                            break;
                        }
                }
            }

            if (!sendNotifications)
            {
                // Notifications are turned back on before the summary event so that it is actually
                // raised.
                _SendNotification = true;
                // send notifications that we're done.
                OnPropertyChanged("CTelcoReceive");
            }

            return loaded;
        }

        /// <summary>Clears the helper.</summary>
        public override void ClearExtraNodes()
        {
            // This removes preserved unknown attributes and elements here and in every child, so
            // the next ToXml writes only known data.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            NoiseCancellation.ClearExtraNodes();
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
        }

        /// <summary>is the value of cleareffectenable valid.</summary>
        /// <param name="cleareffectenable">The object.</param>  
        /// <returns><c>true</c> if this cleareffectenable is valid; otherwise, <c>false</c>.</returns>
        protected static bool IsValidClearEffectEnable(bool cleareffectenable)
        {
            bool valid = true;
            if (!cleareffectenable)
            {
                if (cleareffectenable != false)
                {
                    valid = false;
                }
            }
            return valid;
        }

        /// <summary>is the value of receiveboostenable valid.</summary>
        /// <param name="receiveboostenable">The object.</param>  
        /// <returns><c>true</c> if this receiveboostenable is valid; otherwise, <c>false</c>.</returns>
        protected static bool IsValidReceiveBoostEnable(bool receiveboostenable)
        {
            bool valid = true;
            if (!receiveboostenable)
            {
                if (receiveboostenable != false)
                {
                    valid = false;
                }
            }
            return valid;
        }

        /// <summary>is the value of automaticlevelcontrolenable valid.</summary>
        /// <param name="automaticlevelcontrolenable">The object.</param>  
        /// <returns><c>true</c> if this automaticlevelcontrolenable is valid; otherwise, <c>false</c>.</returns>
        protected static bool IsValidAutomaticLevelControlEnable(byte automaticlevelcontrolenable)
        {
            // The setter clamps before calling this, so every value it passes in is 0 or 1.
            bool valid = true;
            // check max and min
            if (automaticlevelcontrolenable < 0 || automaticlevelcontrolenable > 1)
            {
                valid = false;
            }
            else
            {
                if ((automaticlevelcontrolenable % 1) != 0
                    && automaticlevelcontrolenable != 1)
                {
                    valid = false;
                }
            }
            return valid;
        }

        /// <summary>is the value of receiveboostlevel valid.</summary>
        /// <param name="receiveboostlevel">The object.</param>  
        /// <returns><c>true</c> if this receiveboostlevel is valid; otherwise, <c>false</c>.</returns>
        protected static bool IsValidReceiveBoostLevel(decimal receiveboostlevel)
        {
            bool valid = true;
            // check max and min
            if (receiveboostlevel < 0.000m || receiveboostlevel > 12.000m)
            {
                valid = false;
            }
            else
            {
                // The fraction is dropped before the step test, so the rule applies to the
                // whole-number part only. 0, 3, 6, 9 and 12 pass. 3.75 passes because it truncates
                // to 3, and 4.00 fails because 4 % 3 is 1. Values outside 0 to 12 never reach this
                // test.
                if (((int)receiveboostlevel % 3) != 0
                    && (int)receiveboostlevel != 12.000m)
                {
                    valid = false;
                }
            }
            return valid;
        }

        /// <summary>Equalses the specified object.</summary>
        /// <param name="other">The object.</param>
        /// <returns><c>true</c> if the specified object is equal; otherwise, <c>false</c>.</returns>
        public bool NoiseCancellationEquals(CNoiseCancellation other)
        {
            return NoiseCancellation.Equals(other);
        }

        /// <summary>Equalses the specified object.</summary>
        /// <param name="other">The object.</param>
        /// <returns><c>true</c> if the specified object is equal; otherwise, <c>false</c>.</returns>
        public bool PreGainMeterEquals(CPreGainMeter other)
        {
            return PreGainMeter.Equals(other);
        }

        /// <summary>Equalses the specified object.</summary>
        /// <param name="other">The object.</param>
        /// <returns><c>true</c> if the specified object is equal; otherwise, <c>false</c>.</returns>
        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }

        /// <summary>Gets the object from child.</summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns>CBaseObject.</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            // return base class if implemented first
            obj = base.GetObjectFromChild(locationid);
            // Base-class children are searched first and take precedence over the three children
            // below.
            if (obj != null)
            {
                return obj;
            }

            obj ??= NoiseCancellation.GetObject(locationid);
            obj ??= PreGainMeter.GetObject(locationid);
            obj ??= PostGainMeter.GetObject(locationid);

            return obj;
        }

        /// <summary>Gets the object from child.</summary>
        /// <param name="roomlocationid">The locationid.</param>
        /// <returns>object.</returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;

            // return base class if implemented first
            obj = base.GetRoomObjectFromChild(roomlocationid);
            // As in GetObjectFromChild, a base-class match is returned before the three children
            // are searched.
            if (obj != null)
            {
                return obj;
            }

            obj ??= NoiseCancellation.GetRoomObject(roomlocationid);
            obj ??= PreGainMeter.GetRoomObject(roomlocationid);
            obj ??= PostGainMeter.GetRoomObject(roomlocationid);

            return obj;
        }

        /// <summary>Formats the CTelcoReceive into a string.</summary>
        /// <returns>A <see cref="string" /> that represents the current CTelcoReceive.</returns>
        /// <remarks>
        /// This would be a great place to create a more human readable name for
        /// debugging purposes.
        /// </remarks>
        public override string ToString()
        {
            string str = Name;
            if (string.IsNullOrEmpty(str))
            {
                return base.ToString();
            }
            else
            {
                // For example, a Name of "Rx" with location node 3|1006 and room node 2|5 gives
                // "Rx (3|1006 ) (2|5 )", with each ObjectID|Type pair followed by a space. An
                // empty Name falls back to the base text.
                str += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    str += LocationID.IDNode[i].ObjectID.ToString() + "|" + LocationID.IDNode[i].Type.ToString() + " ";
                }

                str += ")";

                // add room location
                str += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    str += RoomLocationID.IDNode[i].ObjectID.ToString() + "|" + RoomLocationID.IDNode[i].Type.ToString() + " ";
                }

                str += ")";
            }

            return str;
        }

        /// <summary>Performs any needed post property initialization work.</summary>
        /// <remarks>
        /// This is expected to be set by the partial class if any special
        /// processing is needed.
        /// </remarks>
        public override void ExtInitializer()
        {
            // Each meter's role is fixed here: the first meter is the pre-gain meter and the
            // second the post-gain meter. The base initializer runs after these assignments.
            PreGainMeter.MeterType = (byte)EMeterType.PreGain;
            PostGainMeter.MeterType = (byte)EMeterType.PostGain;
            base.ExtInitializer();
        }

        /// <summary>Releases all resources used by this class.</summary>
        public void Dispose()
        {
            Dispose(true);
            // This follows the standard dispose pattern: derived classes release their resources
            // by overriding Dispose(bool), and SuppressFinalize stops a finalizer from running
            // after an explicit Dispose.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>Releases unmanaged and - optionally - managed resources.</summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
