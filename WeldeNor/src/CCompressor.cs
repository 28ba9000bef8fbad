/*
 * Holds one compressor's settings (ratio, release, enable flags, group, gain, threshold, gate
 * ratio, attack and delay time) together with two location paths, and lets callers read and write
 * them by property name, by numeric property ID or through XML. Every value setter clamps its
 * input to a fixed range, runs the matching IsValid check, stores the value only if the check
 * passes, and then raises PropertyChanged. Location-addressed calls such as GetValue and SetValue
 * first resolve a CLocationID against LocationID, or against RoomLocationID for the room variants,
 * and then switch on property IDs that the static *PropertyID members also return. ToXml writes
 * the values as attributes and the two paths as child elements. FromXml reads them back through
 * the same setters and caches anything it does not recognise, so the next ToXml writes it out
 * again.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using WeldeNor.Interfaces;

namespace WeldeNor
{
    /// <summary>
    /// The static metadata members, the property setters, SetDefaultValues and the validators each
    /// repeat the same ranges, steps and defaults as literals. Changing a range therefore means
    /// editing all of them together. Only Enable, Gain, Threshold, Attack and DelayTime carry
    /// MacroEnabled and DisplayName attributes; the other five properties have none.
    /// </summary>
    [MacroEnabled(EMacroControlType.Object)]
    [DisplayName("Compressor")]
    public class CCompressor : CBaseObject, INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// Defaults are applied before ExtInitializer runs, so that hook sees a fully defaulted
        /// object.
        /// </summary>
        public CCompressor()
        {
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Copy constructor: this() first defaults every value and runs ExtInitializer, then
        /// SetValues overwrites the values from compressor. ExtInitializer therefore runs a second
        /// time, on the copied state. A null compressor leaves the defaults in place, because
        /// SetValues returns early on null.
        /// </summary>
        public CCompressor(CCompressor compressor)
            : this()
        {
            SetValues(compressor);
            ExtInitializer();
        }

        /// <summary>
        /// Builds a default compressor and appends its XML to rootNode; it writes XML and does not
        /// read any. A non-empty name becomes a prefix of the element name, so "Mic" produces a
        /// Mic_Compressor element. The index argument of ToXml takes its default of 0.
        /// </summary>
        public CCompressor(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }

        #endregion

        #region Fields

        /// <summary>
        /// The backing fields start at zero and are filled by SetDefaultValues during construction.
        /// Write them through the properties so that clamping, validation and change notification
        /// all still apply.
        /// </summary>
        private byte _CompressorRatio;
        private ushort _Release;
        private byte _Enable;
        private byte _CompressorGroup;
        private byte _DelayEnable;
        private decimal _Gain;
        private decimal _Threshold;
        private byte _GateRatio;
        private ushort _Attack;
        private decimal _DelayTime; 

        /// <summary>
        /// Each instance creates its own two CLocationID objects. SetDefaultValues and SetValues
        /// work on these existing instances, whereas the property setters and
        /// RemoveObjectAndChildren replace them with other objects.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        private CLocationID _RoomLocationID = new CLocationID(); 
	

        #endregion

        #region Properties

        /// <summary>
        /// Fixed type tag for this object; SetLocationNodes stores the same enum value, cast to
        /// uint, in the node it appends.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.Compressor;
            }
        }

        /// <summary>
        /// Assigning the value already held returns early, with no notification. Any other value is
        /// clamped to 1..20 and checked by IsValidCompressorRatio, and PropertyChanged fires even
        /// when the check fails and the field is left unchanged. Example: 25 is clamped to 20 and
        /// stored. If the field already held 20, the notification still fires, because 25 differed
        /// from it.
        /// </summary>
        public virtual byte CompressorRatio
        {
            get { return _CompressorRatio; }
            set
            {
                if (value == _CompressorRatio)
                    return;
                var newValue = value;
                if (newValue > 20) newValue = 20;
                if (newValue < 1) newValue = 1;

                if (IsValidCompressorRatio(newValue))
                {
                    _CompressorRatio = newValue;
                }
                OnPropertyChanged("CompressorRatio");
            }
        }
        /// <summary>
        /// Same pattern over the range 100..2000. An input of 50 is clamped to 100 and stored, and
        /// 5000 becomes 2000.
        /// </summary>
        public virtual ushort Release
        {
            get { return _Release; }
            set
            {
                if (value == _Release)
                    return;
                var newValue = value;
                if (newValue > 2000) newValue = 2000;
                if (newValue < 100) newValue = 100;

                if (IsValidRelease(newValue))
                {
                    _Release = newValue;
                }
                OnPropertyChanged("Release");
            }
        }
        /// <summary>
        /// Range 0..2 held in a byte. A byte is never below zero, so only the upper clamp can
        /// change the value: 7 becomes 2.
        /// </summary>
        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
         public virtual byte Enable
        {
            get { return _Enable; }
            set
            {
                if (value == _Enable)
                    return;
                var newValue = value;
                if (newValue > 2) newValue = 2;
                if (newValue < 0) newValue = 0;

                if (IsValidEnable(newValue))
                {
                    _Enable = newValue;
                }
                OnPropertyChanged("Enable");
            }
        }
        /// <summary>
        /// Range 0..4. An input of 9 is clamped to 4; as with Enable, only the upper clamp can act
        /// on a byte.
        /// </summary>
        public virtual byte CompressorGroup
        {
            get { return _CompressorGroup; }
            set
            {
                if (value == _CompressorGroup)
                    return;
                var newValue = value;
                if (newValue > 4) newValue = 4;
                if (newValue < 0) newValue = 0;

                if (IsValidCompressorGroup(newValue))
                {
                    _CompressorGroup = newValue;
                }
                OnPropertyChanged("CompressorGroup");
            }
        }
        /// <summary>
        /// DelayEnableDescription gives 0 as off, 1 as on and 2 as toggle. The setter stores 2 like
        /// any other value and does not flip the current state.
        /// </summary>
        public virtual byte DelayEnable
        {
            get { return _DelayEnable; }
            set
            {
                if (value == _DelayEnable)
                    return;
                var newValue = value;
                if (newValue > 2) newValue = 2;
                if (newValue < 0) newValue = 0;

                if (IsValidDelayEnable(newValue))
                {
                    _DelayEnable = newValue;
                }
                OnPropertyChanged("DelayEnable");
            }
        }
        /// <summary>
        /// Clamped to 0..20, after which IsValidGain also requires a multiple of 0.5. So 7.5 is
        /// stored, while 0.3 passes the clamp, fails the step check, leaves the old gain in place
        /// and still raises PropertyChanged.
        /// </summary>
        [MacroEnabled(EMacroControlType.Spin)]
        [DisplayName("Gain")]
         public virtual decimal Gain
        {
            get { return _Gain; }
            set
            {
                if (value == _Gain)
                    return;
                var newValue = value;
                if (newValue > (decimal)20.000) newValue = (decimal)20.000;
                if (newValue < (decimal)0.000) newValue = (decimal)0.000;

                if (IsValidGain(newValue))
                {
                    _Gain = newValue;
                }
                OnPropertyChanged("Gain");
            }
        }
        /// <summary>
        /// Clamped to -60..20, the only range here with a negative minimum. IsValidThreshold tests
        /// its step on the truncated integer part only, so a fractional value such as -12.5 is
        /// stored exactly as given.
        /// </summary>
        [MacroEnabled(EMacroControlType.Spin)]
        [DisplayName("Threshold")]
         public virtual decimal Threshold
        {
            get { return _Threshold; }
            set
            {
                if (value == _Threshold)
                    return;
                var newValue = value;
                if (newValue > (decimal)20.000) newValue = (decimal)20.000;
                if (newValue < (decimal)-60.000) newValue = (decimal)-60.000;

                if (IsValidThreshold(newValue))
                {
                    _Threshold = newValue;
                }
                OnPropertyChanged("Threshold");
            }
        }
        /// <summary>
        /// Uses the same 1..20 clamp and check as CompressorRatio but has its own field, so the two
        /// ratios change independently.
        /// </summary>
        public virtual byte GateRatio
        {
            get { return _GateRatio; }
            set
            {
                if (value == _GateRatio)
                    return;
                var newValue = value;
                if (newValue > 20) newValue = 20;
                if (newValue < 1) newValue = 1;

                if (IsValidGateRatio(newValue))
                {
                    _GateRatio = newValue;
                }
                OnPropertyChanged("GateRatio");
            }
        }
        /// <summary>
        /// A ushort clamped to 0..100, so 250 becomes 100. The default of 10 comes from
        /// SetDefaultValues, not from the field initialiser.
        /// </summary>
        [MacroEnabled(EMacroControlType.Spin)]
        [DisplayName("Attack")]
         public virtual ushort Attack
        {
            get { return _Attack; }
            set
            {
                if (value == _Attack)
                    return;
                var newValue = value;
                if (newValue > 100) newValue = 100;
                if (newValue < 0) newValue = 0;

                if (IsValidAttack(newValue))
                {
                    _Attack = newValue;
                }
                OnPropertyChanged("Attack");
            }
        }
        /// <summary>
        /// A decimal clamped to 0..20. IsValidDelayTime checks only the integer part against its
        /// step, so 2.5 is stored even though DelayTimeIncrement is 1.
        /// </summary>
        [MacroEnabled(EMacroControlType.Spin)]
        [DisplayName("DelayTime")]
         public virtual decimal DelayTime
        {
            get { return _DelayTime; }
            set
            {
                if (value == _DelayTime)
                    return;
                var newValue = value;
                if (newValue > (decimal)20.000) newValue = (decimal)20.000;
                if (newValue < (decimal)0.000) newValue = (decimal)0.000;

                if (IsValidDelayTime(newValue))
                {
                    _DelayTime = newValue;
                }
                OnPropertyChanged("DelayTime");
            }
        }      

        /// <summary>
        /// This setter has no equality check and no validation. Every assignment replaces the
        /// reference and raises PropertyChanged, and the caller's instance is then shared with this
        /// object. ToXml skips a null LocationID, but SetValues, Equals, GetObject and
        /// SetRoomLocationNodes call into it directly and expect it to be non-null.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set { _LocationID = value; OnPropertyChanged("LocationID"); }
        }

        /// <summary>
        /// Replaces the reference and notifies, the same way as LocationID. This is the path that
        /// GetRoomObject, SetRoomObject and the room value methods compare against.
        /// </summary>
        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            set { _RoomLocationID = value; OnPropertyChanged("RoomLocationID"); }
        }

        #endregion

        #region Properties for each attribute

		/// <summary>
		/// Static metadata for each property. Max and Min match the setter clamps, Default matches
		/// SetDefaultValues, and each PropertyID is the case label used in the GetValue and
		/// SetValue family. The getters return literals, so they do not follow edits made to the
		/// setters.
		/// </summary>
		public static byte CompressorRatioMax
        {
            get { return 20; }
        }
        public static byte CompressorRatioMin
        {
            get { return 1; }
        }
        public static byte CompressorRatioDefault
        {
            get { return 1; }
        }
        /// <summary>
        /// For a byte, a step of 1 matches the remainder test in IsValidCompressorRatio, which
        /// therefore accepts every value inside the range.
        /// </summary>
        public static byte CompressorRatioIncrement
        {
            get { return 1; }
        }
        public static byte CompressorRatioPrecision
        {
            get { return 1; }
        }
        public static bool CompressorRatioReadOnly
        {
            get { return false; }
        }
		/// <summary>
		/// Every property in this class reports an ArrayCount of 0, since each one holds a single
		/// value.
		/// </summary>
		public static uint CompressorRatioArrayCount
        {
            get { return 0; }
        }
        public static string CompressorRatioDescription
        {
            get { return "CompressorRatio will set the compression ratio."; }
        }
        /// <summary>
        /// 33 is the case label that selects CompressorRatio in GetValue, SetValue and their room
        /// and stack variants.
        /// </summary>
        public static uint CompressorRatioPropertyID
        {
            get { return 33; }
        }
		
		public static ushort ReleaseMax
        {
            get { return 2000; }
        }
        public static ushort ReleaseMin
        {
            get { return 100; }
        }
        /// <summary>
        /// 500 is the value SetDefaultValues writes. Without it, the zeroed field would be clamped
        /// up to ReleaseMin the first time Release is set.
        /// </summary>
        public static ushort ReleaseDefault
        {
            get { return 500; }
        }
        public static ushort ReleaseIncrement
        {
            get { return 1; }
        }
        public static byte ReleasePrecision
        {
            get { return 1; }
        }
        public static bool ReleaseReadOnly
        {
            get { return false; }
        }
		public static uint ReleaseArrayCount
        {
            get { return 0; }
        }
        public static string ReleaseDescription
        {
            get { return "Release will set the time before the audio processing stops."; }
        }
        /// <summary>
        /// 34 selects Release in the ID-based switches.
        /// </summary>
        public static uint ReleasePropertyID
        {
            get { return 34; }
        }
		
		public static byte EnableMax
        {
            get { return 2; }
        }
        public static byte EnableMin
        {
            get { return 0; }
        }
        public static byte EnableDefault
        {
            get { return 0; }
        }
        public static byte EnableIncrement
        {
            get { return 1; }
        }
        public static byte EnablePrecision
        {
            get { return 1; }
        }
        public static bool EnableReadOnly
        {
            get { return false; }
        }
		public static uint EnableArrayCount
        {
            get { return 0; }
        }
        public static string EnableDescription
        {
            get { return "Enable will state whether or not to Enable the item."; }
        }
        /// <summary>
        /// 178 selects Enable in the ID-based switches.
        /// </summary>
        public static uint EnablePropertyID
        {
            get { return 178; }
        }
		
		public static byte CompressorGroupMax
        {
            get { return 4; }
        }
        public static byte CompressorGroupMin
        {
            get { return 0; }
        }
        public static byte CompressorGroupDefault
        {
            get { return 0; }
        }
        public static byte CompressorGroupIncrement
        {
            get { return 1; }
        }
        public static byte CompressorGroupPrecision
        {
            get { return 1; }
        }
        public static bool CompressorGroupReadOnly
        {
            get { return false; }
        }
		public static uint CompressorGroupArrayCount
        {
            get { return 0; }
        }
        public static string CompressorGroupDescription
        {
            get { return "CompressorGroup will select in which group the compressor belongs"; }
        }
        /// <summary>
        /// 187 selects CompressorGroup in the ID-based switches.
        /// </summary>
        public static uint CompressorGroupPropertyID
        {
            get { return 187; }
        }
		
		public static byte DelayEnableMax
        {
            get { return 2; }
        }
        public static byte DelayEnableMin
        {
            get { return 0; }
        }
        public static byte DelayEnableDefault
        {
            get { return 0; }
        }
        public static byte DelayEnableIncrement
        {
            get { return 1; }
        }
        public static byte DelayEnablePrecision
        {
            get { return 1; }
        }
        public static bool DelayEnableReadOnly
        {
            get { return false; }
        }
		public static uint DelayEnableArrayCount
        {
            get { return 0; }
        }
        public static string DelayEnableDescription
        {
            // Of all the descriptions, only this one gives a meaning to each value; the maximum of
            // 2 is the toggle it describes.
            get { return "DelayEnable will turn on/off the delay. 0 = off, 1 = on, 2 = toggle (used in commands only)."; }
        }
        /// <summary>
        /// 301 selects DelayEnable in the ID-based switches.
        /// </summary>
        public static uint DelayEnablePropertyID
        {
            get { return 301; }
        }
		
		public static decimal GainMax
        {
            get { return (decimal)20.000; }
        }
        public static decimal GainMin
        {
            get { return (decimal)0.000; }
        }
        public static decimal GainDefault
        {
            get { return (decimal)0.000; }
        }
        /// <summary>
        /// IsValidGain enforces this 0.5 step by multiplying by 1000 and testing for divisibility
        /// by 500.
        /// </summary>
        public static decimal GainIncrement
        {
            get { return (decimal)0.500; }
        }
        /// <summary>
        /// Precision is metadata only. The setter keeps whatever decimal places it is given, so
        /// 7.50 is stored as 7.50.
        /// </summary>
        public static byte GainPrecision
        {
            get { return 2; }
        }
        public static bool GainReadOnly
        {
            get { return false; }
        }
		public static uint GainArrayCount
        {
            get { return 0; }
        }
        public static string GainDescription
        {
            get { return "Gain will control the volume level of the audio within the object."; }
        }
        /// <summary>
        /// 65572 selects Gain; the five-digit IDs are matched in the switches the same way as the
        /// small ones.
        /// </summary>
        public static uint GainPropertyID
        {
            get { return 65572; }
        }
		
		public static decimal ThresholdMax
        {
            get { return (decimal)20.000; }
        }
        public static decimal ThresholdMin
        {
            // IsValidThreshold compares against this same -60 as a literal of its own.
            get { return (decimal)-60.000; }
        }
        public static decimal ThresholdDefault
        {
            get { return (decimal)0.000; }
        }
        public static decimal ThresholdIncrement
        {
            // A step of 1 is listed, but IsValidThreshold applies it to the integer part only, so
            // values between steps are still accepted.
            get { return (decimal)1.000; }
        }
        public static byte ThresholdPrecision
        {
            get { return 2; }
        }
        public static bool ThresholdReadOnly
        {
            get { return false; }
        }
		public static uint ThresholdArrayCount
        {
            get { return 0; }
        }
        public static string ThresholdDescription
        {
            get { return "Threshold will set the level at which the object will start processing the audio."; }
        }
        public static uint ThresholdPropertyID
        {
            // 65573 selects Threshold in the ID-based switches.
            get { return 65573; }
        }
		
		public static byte GateRatioMax
        {
            get { return 20; }
        }
        public static byte GateRatioMin
        {
            get { return 1; }
        }
        public static byte GateRatioDefault
        {
            get { return 1; }
        }
        public static byte GateRatioIncrement
        {
            get { return 1; }
        }
        public static byte GateRatioPrecision
        {
            get { return 1; }
        }
        public static bool GateRatioReadOnly
        {
            get { return false; }
        }
		public static uint GateRatioArrayCount
        {
            get { return 0; }
        }
        public static string GateRatioDescription
        {
            get { return "GateRatio will set the gating ratio."; }
        }
        public static uint GateRatioPropertyID
        {
            // 65574 selects GateRatio in the ID-based switches.
            get { return 65574; }
        }
		
		public static ushort AttackMax
        {
            get { return 100; }
        }
        public static ushort AttackMin
        {
            get { return 0; }
        }
        public static ushort AttackDefault
        {
            // 10 is the only non-zero default besides the ratios and Release, and SetDefaultValues
            // writes it literally.
            get { return 10; }
        }
        public static ushort AttackIncrement
        {
            get { return 1; }
        }
        public static byte AttackPrecision
        {
            get { return 1; }
        }
        public static bool AttackReadOnly
        {
            get { return false; }
        }
		public static uint AttackArrayCount
        {
            get { return 0; }
        }
        public static string AttackDescription
        {
            get { return "Attack will set the speed that the audio processing will happen."; }
        }
        public static uint AttackPropertyID
        {
            // 65888 selects Attack in the ID-based switches.
            get { return 65888; }
        }
		
		public static decimal DelayTimeMax
        {
            get { return (decimal)20.000; }
        }
        public static decimal DelayTimeMin
        {
            get { return (decimal)0.000; }
        }
        public static decimal DelayTimeDefault
        {
            // 0M is the same value as the 0.000 literals used elsewhere.
            get { return 0M; }
        }
        public static decimal DelayTimeIncrement
        {
            get { return (decimal)1.000; }
        }
        public static byte DelayTimePrecision
        {
            get { return 1; }
        }
        public static bool DelayTimeReadOnly
        {
            get { return false; }
        }
		public static uint DelayTimeArrayCount
        {
            get { return 0; }
        }
        public static string DelayTimeDescription
        {
            get { return "DelayTime will set the amount of time in ms to delay the audio stream."; }
        }
        public static uint DelayTimePropertyID
        {
            // 66350 selects DelayTime in the ID-based switches.
            get { return 66350; }
        }


        #endregion

        #region Methods

        /// <summary>
        /// Sets base defaults first, then each property through its setter. On a new object the
        /// fields are zero, so CompressorRatio=1, Release=500, GateRatio=1 and Attack=10 change
        /// their fields and notify. Zero defaults such as Enable=0 and Gain=0 hit the setter's
        /// early return and raise nothing. The location paths are reset by calling SetDefaultValues
        /// on the existing instances rather than by replacing them.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            CompressorRatio = 1;
            Release = 500;
            Enable = 0;
            CompressorGroup = 0;
            DelayEnable = 0;
            Gain = (decimal)0.000;
            Threshold = (decimal)0.000;
            GateRatio = 1;
            Attack = 10;
            DelayTime = 0M;
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies values from another compressor. A null obj, or one that is not a CCompressor, is
        /// ignored entirely, including the base part. Each value goes through its setter, so it is
        /// clamped and validated again, and a notification fires for each property that changes.
        /// The two paths are copied into this object's existing CLocationID instances through their
        /// SetValues instead of taking over src's references.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
                return;
            var src = obj as CCompressor;
            if (src == null)
                return;

            base.SetValues(src);
            CompressorRatio = src.CompressorRatio;
            Release = src.Release;
            Enable = src.Enable;
            CompressorGroup = src.CompressorGroup;
            DelayEnable = src.DelayEnable;
            Gain = src.Gain;
            Threshold = src.Threshold;
            GateRatio = src.GateRatio;
            Attack = src.Attack;
            DelayTime = src.DelayTime;
            LocationID.SetValues(src.LocationID);
            RoomLocationID.SetValues(src.RoomLocationID);
        }

        /// <summary>
        /// Checks the type first, then base equality, then each value and both location paths; the
        /// first mismatch short-circuits to false. Decimals compare by value, so gains of 7.5 and
        /// 7.50 count as equal.
        /// </summary>
        public override bool Equals(object other)
        {
            var src = other as CCompressor;
            return src != null &&
                   base.Equals(other) &&
                   CompressorRatio == src.CompressorRatio &&
                   Release == src.Release &&
                   Enable == src.Enable &&
                   CompressorGroup == src.CompressorGroup &&
                   DelayEnable == src.DelayEnable &&
                   Gain == src.Gain &&
                   Threshold == src.Threshold &&
                   GateRatio == src.GateRatio &&
                   Attack == src.Attack &&
                   DelayTime == src.DelayTime &&
                   LocationID.Equals(src.LocationID) &&
                   RoomLocationID.Equals(src.RoomLocationID);
        }

        /// <summary>
        /// Only the base part feeds the hash. The compressor values and paths that Equals also
        /// compares are left out of it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns true only if base validation and all ten validators pass, evaluated left to
        /// right with short-circuiting. The setters never store a value that their own validator
        /// rejects, so the compressor part normally passes once construction has applied the
        /// defaults.
        /// </summary>
        public override bool IsValid()
        {
            return (
                         base.IsValid() &&
                         IsValidCompressorRatio(CompressorRatio) && 
                         IsValidRelease(Release) && 
                         IsValidEnable(Enable) && 
                         IsValidCompressorGroup(CompressorGroup) && 
                         IsValidDelayEnable(DelayEnable) && 
                         IsValidGain(Gain) && 
                         IsValidThreshold(Threshold) && 
                         IsValidGateRatio(GateRatio) && 
                         IsValidAttack(Attack) && 
                         IsValidDelayTime(DelayTime) 
                 );

        }

        /// <summary>
        /// Builds this object's path as the given parent path plus one node carrying ObjectIndex
        /// and the Compressor type. A parent path of two nodes therefore gives a three-node path
        /// with this object's node last. The caller's array is copied, not modified. With addNode
        /// false or nodes null, nothing changes and LocationID keeps its previous path.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            if (addNode)
            {
                var node = new CIDNode();
                node.ObjectID = ObjectIndex;
                node.Type = (uint)Constants.EDataType.Compressor;

                var newNodes = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }

                newNodes[newNodes.Length - 1] = node;
                LocationID.IDNode = newNodes;
            }
        }

        /// <summary>
        /// Matches when this object's path is a prefix of the path in locationid. Example with an
        /// own path of [A,B]: [A,B] returns this, and [A,B,C] is passed to GetObjectFromChild.
        /// [A,X] and the shorter [A] both return null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (locationid == null)
                return obj;

            var loc = LocationID;
            if (loc.IDNode.Length <= locationid.IDNode.Length)
            {
                var isMatch = true;
                // Walks only the length of the own path, which the length check above guarantees
                // is no longer than the query, and stops at the first node that differs.
                for (ushort n = 0; n < loc.IDNode.Length; n++)
                {
                    if (!loc.IDNode[n].Equals(locationid.IDNode[n]))
                    {
                        isMatch = false;
                        break;
                    }
                }

                if (isMatch)
                {
                    if (locationid.IDNode.Length > loc.IDNode.Length)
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

        /// <summary>
        /// An exact LocationID match copies obj into this object. Otherwise GetObject resolves a
        /// deeper target and the values are copied into that target. The result is true whenever a
        /// target is found, even if SetValues then ignores obj because it is null or of another
        /// type.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var setObject = false;

            if (locationid == null)
                return false;

            if (LocationID.Equals(locationid))
            {
                SetValues(obj);
                setObject = true;
            }
            else
            {
                var child = GetObject(locationid);
                if (child != null)
                {
                    child.SetValues(obj);
                    setObject = true;
                }
            }

            return setObject;
        }

        /// <summary>
        /// Same flow, keyed on RoomLocationID. GetRoomObject in this class matches only the exact
        /// room path, which the first branch already handles, so any other id ends here with false.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var setObject = false;

            if (roomlocationid == null)
                return false;

            if (RoomLocationID.Equals(roomlocationid))
            {
                SetValues(obj);
                setObject = true;
            }
            else
            {
                var child = GetRoomObject(roomlocationid);
                if (child != null)
                {
                    child.SetValues(obj);
                    setObject = true;
                }
            }

            return setObject;
        }

        /// <summary>
        /// Resolves locationid first; a null or unmatched id returns null. When the target is a
        /// compressor, the property ID selects which value to box, as the byte, ushort or decimal
        /// it is declared as. An ID outside the ten cases yields null and no base lookup is tried.
        /// A target that is not a compressor answers for itself.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retValue = null;

            var obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CCompressor)
                {
                    switch (propertyid)
                    {
                        case 33:
                            retValue = CompressorRatio;
                            break;
                        case 34:
                            retValue = Release;
                            break;
                        case 178:
                            retValue = Enable;
                            break;
                        case 187:
                            retValue = CompressorGroup;
                            break;
                        case 301:
                            retValue = DelayEnable;
                            break;
                        case 65572:
                            retValue = Gain;
                            break;
                        case 65573:
                            retValue = Threshold;
                            break;
                        case 65574:
                            retValue = GateRatio;
                            break;
                        case 65888:
                            retValue = Attack;
                            break;
                        case 66350:
                            retValue = DelayTime;
                            break;

                    }
                }
                else
                {
                    retValue = obj.GetValue(locationid, propertyid);
                }
            }

            return retValue;

        }

        /// <summary>
        /// Uses the same switch as GetValue, but it is reached only on an exact RoomLocationID
        /// match, because GetRoomObject here does no child search.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retValue = null;

            var obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CCompressor)
                {
                    switch (propertyid)
                    {
                        case 33:
                            retValue = CompressorRatio;
                            break;
                        case 34:
                            retValue = Release;
                            break;
                        case 178:
                            retValue = Enable;
                            break;
                        case 187:
                            retValue = CompressorGroup;
                            break;
                        case 301:
                            retValue = DelayEnable;
                            break;
                        case 65572:
                            retValue = Gain;
                            break;
                        case 65573:
                            retValue = Threshold;
                            break;
                        case 65574:
                            retValue = GateRatio;
                            break;
                        case 65888:
                            retValue = Attack;
                            break;
                        case 66350:
                            retValue = DelayTime;
                            break;

                    }
                }
                else
                {
                    retValue = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return retValue;

        }

        /// <summary>
        /// GetStackObject in this class always returns null, so this method returns null unless a
        /// subclass overrides that lookup.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retValue = null;

            var obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CCompressor)
                {
                    switch (propertyid)
                    {
                        case 33:
                            retValue = CompressorRatio;
                            break;
                        case 34:
                            retValue = Release;
                            break;
                        case 178:
                            retValue = Enable;
                            break;
                        case 187:
                            retValue = CompressorGroup;
                            break;
                        case 301:
                            retValue = DelayEnable;
                            break;
                        case 65572:
                            retValue = Gain;
                            break;
                        case 65573:
                            retValue = Threshold;
                            break;
                        case 65574:
                            retValue = GateRatio;
                            break;
                        case 65888:
                            retValue = Attack;
                            break;
                        case 66350:
                            retValue = DelayTime;
                            break;

                    }
                }
                else
                {
                    retValue = obj.GetStackValue(stacklocationid, propertyid);
                }
            }

            return retValue;

        }

        /// <summary>
        /// Converts value using the en-US culture, so the string "7.5" parses as seven and a half
        /// whatever the machine's culture; the result then goes through the setter for clamping and
        /// validation. The method returns true once a case runs, even if the validator rejected the
        /// value: Gain "0.3" returns true yet leaves the gain unchanged. "300" for a byte property
        /// makes Convert.ToByte throw OverflowException, which is not caught here. IDs not listed
        /// fall back to base.SetValue.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {

            var retValue = false;

            var obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CCompressor)
                {
                    switch (propertyid)
                    {
                        case 33:
                            // For example, "25" converts to 25, the setter clamps it to 20, and 20
                            // is stored.
                            CompressorRatio = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 34:
                            Release = Convert.ToUInt16(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 178:
                            Enable = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 187:
                            CompressorGroup = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 301:
                            DelayEnable = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 65572:
                            Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 65573:
                            Threshold = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 65574:
                            GateRatio = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 65888:
                            Attack = Convert.ToUInt16(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 66350:
                            DelayTime = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        
                        default:
                            retValue = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    retValue = obj.SetValue(locationid, propertyid, value);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Same conversions and setters as SetValue, but reached only through an exact
        /// RoomLocationID match. IDs not listed go to base.SetRoomValue.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {

            var retValue = false;

            var obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CCompressor)
                {
                    switch (propertyid)
                    {
                        case 33:
                            CompressorRatio = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 34:
                            Release = Convert.ToUInt16(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 178:
                            Enable = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 187:
                            CompressorGroup = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 301:
                            DelayEnable = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 65572:
                            Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 65573:
                            Threshold = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 65574:
                            GateRatio = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 65888:
                            Attack = Convert.ToUInt16(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 66350:
                            DelayTime = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        
                        default:
                            retValue = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    retValue = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return retValue;
        }

        /// <summary>
        /// GetStackObject returns null in this class, so nothing is converted or stored and the
        /// result is false.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {

            var retValue = false;

            var obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CCompressor)
                {
                    switch (propertyid)
                    {
                        case 33:
                            CompressorRatio = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 34:
                            Release = Convert.ToUInt16(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 178:
                            Enable = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 187:
                            CompressorGroup = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 301:
                            DelayEnable = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 65572:
                            Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 65573:
                            Threshold = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 65574:
                            GateRatio = Convert.ToByte(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 65888:
                            Attack = Convert.ToUInt16(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        case 66350:
                            DelayTime = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retValue = true;
                            break;
                        
                        default:
                            retValue = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    retValue = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Returns a new compressor built by the copy constructor. The values therefore pass
        /// through the setters again, and ExtInitializer runs on the copy.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CCompressor(this);
        }

        /// <summary>
        /// Matches only on exact equality with RoomLocationID. Unlike GetObject, there is no prefix
        /// search and no child lookup.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (RoomLocationID.Equals(locationid))
                obj = this;

            return obj;
        }

        /// <summary>
        /// Returns false in every case, including a null obj. A matching parent id changes nothing.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool setObject = false;
            if (obj == null)
                return false;

            if (RoomLocationID.Equals(parentlocationid))
            {
            }
            return setObject;
        }

        /// <summary>
        /// Returns false whatever ids are passed; nothing is removed.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            var removeObject = false;

            if (RoomLocationID.Equals(parentlocationid))
            {
            }
            return removeObject;
        }

        /// <summary>
        /// The room path becomes the given nodes plus the last node of LocationID. Example: nodes
        /// [R1,R2] with a LocationID of [A,B,C] gives [R1,R2,C]. LocationID.IDNode must therefore
        /// already hold at least one node, which SetLocationNodes provides in this class; otherwise
        /// the index throws. Append builds a new array and leaves the caller's array untouched,
        /// while with addNode false the caller's array itself is stored.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            var moddedNodes = nodes;
            if (addNode)
            {
                moddedNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length-1]).ToArray();
            }
            RoomLocationID.IDNode = moddedNodes;
        }

        /// <summary>
        /// This class keeps no stack path, so the call changes nothing.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        /// <summary>
        /// No stack lookup exists here. The method always returns null, which makes GetStackValue
        /// and SetStackValue return null and false.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }

        /// <summary>
        /// Always returns false, whether or not the id is null.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            var setObject = false;
            if (stacklocationid == null)
                return false;
            return setObject;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;
            // removes child objects 
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // After the base removal, any location path equal to locationid is replaced by a new
            // CLocationID through its setter, which raises PropertyChanged. exactMatch is passed
            // only to the base call, so the comparisons here are always exact.
            if (LocationID.Equals(locationid))
            {
                LocationID = new CLocationID();
            }
            if (RoomLocationID.Equals(locationid))
            {
                RoomLocationID = new CLocationID();
            }
        }

        /// <summary>
        /// Name-based set that unboxes with a direct cast, so obj must hold exactly the declared
        /// type. A boxed int passed for Release throws InvalidCastException, unlike SetValue, which
        /// converts. Known names return true even when the setter's validator rejects the value,
        /// and location objects are stored by reference. Unknown names go to
        /// base.SetObjectProperty.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            var setProp = true;
            switch (name)
            {
                case "CompressorRatio":
                    CompressorRatio = (byte)obj;
                    break;
                case "Release":
                    Release = (ushort)obj;
                    break;
                case "Enable":
                    Enable = (byte)obj;
                    break;
                case "CompressorGroup":
                    CompressorGroup = (byte)obj;
                    break;
                case "DelayEnable":
                    DelayEnable = (byte)obj;
                    break;
                case "Gain":
                    Gain = (decimal)obj;
                    break;
                case "Threshold":
                    Threshold = (decimal)obj;
                    break;
                case "GateRatio":
                    GateRatio = (byte)obj;
                    break;
                case "Attack":
                    Attack = (ushort)obj;
                    break;
                case "DelayTime":
                    DelayTime = (decimal)obj;
                    break;
                case "LocationID":
                    LocationID = (CLocationID)obj;
                    break;
                case "RoomLocationID":
                    RoomLocationID = (CLocationID)obj;
                    break;
                default:
                        setProp = base.SetObjectProperty(name, obj);
                    break;
            }
            return setProp;
        }

        /// <summary>
        /// Returns the boxed value for each known name. LocationID and RoomLocationID come back as
        /// the live instances, so changes made to them alter this object.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "CompressorRatio":
                    return CompressorRatio;
                case "Release":
                    return Release;
                case "Enable":
                    return Enable;
                case "CompressorGroup":
                    return CompressorGroup;
                case "DelayEnable":
                    return DelayEnable;
                case "Gain":
                    return Gain;
                case "Threshold":
                    return Threshold;
                case "GateRatio":
                    return GateRatio;
                case "Attack":
                    return Attack;
                case "DelayTime":
                    return DelayTime;
                case "LocationID":
                    return LocationID;
                case "RoomLocationID":
                    return RoomLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }
        #endregion
		
        #region Load/Save Methods

        /// <summary>
        /// Create an XML representation of the object and add it to the root node
        /// </summary>
        /// <param name="rootNode">The node that the object should be added to</param>
        /// <param name="name">(Optional) Type name - used if the class is inherited</param>
        /// <returns>Bool indicating success or failure (if an exception is thrown during parsing it will return false)</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null rootNode returns false without writing anything.
            if (rootNode == null)
                return false;
            bool retVal;
            try
            {
                // The element is attached to rootNode only at the very end. An early return or a
                // caught exception therefore leaves rootNode exactly as it was.
                var objNode =  new XElement(string.IsNullOrEmpty(name) ? "Compressor" : name + "_Compressor");
                // The index is written out, but FromXml parses it and then discards it, so it
                // carries no state back in.
                objNode.SetAttributeValue("XmlArrayIndex", index);

                //write out the base node info

                retVal = base.ToXml(ref objNode, "");
                // The base part is written first. FromXml reads it back from a child element named
                // BaseObject or BaseObject_BaseObject.
                if (!retVal)
                    return retVal;

                //write out the object info
                
                objNode.SetAttributeValue("CompressorRatio", CompressorRatio);
                // SetAttributeValue formats numbers independently of the current culture, which
                // agrees with the en-US parsing in FromXml.
                objNode.SetAttributeValue("Release", Release);
                objNode.SetAttributeValue("Enable", Enable);
                objNode.SetAttributeValue("CompressorGroup", CompressorGroup);
                objNode.SetAttributeValue("DelayEnable", DelayEnable);
                objNode.SetAttributeValue("Gain", Gain);
                objNode.SetAttributeValue("Threshold", Threshold);
                objNode.SetAttributeValue("GateRatio", GateRatio);
                objNode.SetAttributeValue("Attack", Attack);
                objNode.SetAttributeValue("DelayTime", DelayTime);

				//write out any cached info
                foreach (var attr in _UnknownAttributes)
                {
                    // Cached unknown attributes are written after the known ones. FromXml caches
                    // only names it does not handle, so these never overwrite the values above.
                    objNode.SetAttributeValue(attr.Name,attr.Value);
                }

                
                if (LocationID != null)
                {
                    // The child element name "LocationID" matches a case in FromXml. A failure
                    // returns false before the compressor element is attached.
                    retVal = LocationID.ToXml(ref objNode, "LocationID");
                    if (!retVal)
                        return retVal;
                }
                if (RoomLocationID != null)
                {
                    // "RoomLocationID" is likewise matched by FromXml, which skips it, like
                    // LocationID, when reading a copy.
                    retVal = RoomLocationID.ToXml(ref objNode, "RoomLocationID");
                    if (!retVal)
                        return retVal;
                }
                

                foreach (var rootElt in _UnknownNodes)
                {
                    // Cached unknown child elements are added back so a round trip keeps them.
                    // XContainer.Add clones an element that already has a parent.
                    objNode.Add(rootElt);
                }

                rootNode.Add(objNode);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is turned into false; any other exception reaches the
                // caller.
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Reads in object from the node - used by CDataCore
        /// </summary>
        /// <param name="rootNode">XML node to read</param>
        /// <param name="name">(Optional) Type name - used if the class is inherited</param>
        /// <returns>Bool indicating success or failure (if an exception is thrown during parsing it will return false)</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is initialised on every call, even when rootNode turns out
            // to be null.
            WeldeNor.Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;

            var retVal = true;

            // Clear cached nodes since this could be called repeatedly during runtime

            _UnknownAttributes.Clear();
            // If the caches were not emptied, a second call would keep the previous document's
            // extra elements, and ToXml would write them alongside the new ones.
            _UnknownNodes.Clear();

            // Temporarily suppress notifications on the object model for bulk updating purposes
            if (!sendNotifications)
            {
                // The suppression lasts until the end of this method, or until one of the early
                // returns below restores the flag.
                _SendNotification = false;
            }

            foreach (var attr in rootNode.Attributes())
            {
                // Blank or whitespace values are skipped and keep the current value. Other values
                // parse with en-US and go through the setters, so out-of-range numbers are clamped
                // and off-step ones are dropped after a notification. Text that does not parse
                // throws FormatException from Convert, which is not caught here.
                switch (attr.Name.LocalName)
                {
                    case "CompressorRatio":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        // For example, CompressorRatio="25" ends up stored as 20, and Gain="0.3"
                        // leaves the previous gain in place.
                        CompressorRatio = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "Release":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        Release = Convert.ToUInt16(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "Enable":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        Enable = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "CompressorGroup":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        CompressorGroup = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "DelayEnable":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        DelayEnable = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "Gain":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        Gain = Convert.ToDecimal(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "Threshold":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        Threshold = Convert.ToDecimal(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "GateRatio":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        GateRatio = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "Attack":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        Attack = Convert.ToUInt16(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "DelayTime":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        DelayTime = Convert.ToDecimal(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
						if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            continue;
                        // The index is parsed only to be discarded, so a value that does not parse
                        // as a uint still throws.
                        var discard__ =  Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        // Unrecognised attributes are kept, so ToXml writes them back unchanged.
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }
            // Elements() yields element nodes only, so text and comment nodes are skipped here.
            foreach (XElement node in rootNode.Elements())
            {
                // Child elements are handled after all attributes, so the base part is read after
                // the compressor values have already been set.
                switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                            // On failure, the notification flag is restored, if it was suppressed,
                            // before returning false.
                            retVal = base.FromXml(node,"", isCopy, sendNotifications);
                        if (!retVal)
                        {
                            if (!sendNotifications)
                                _SendNotification = true;
                            return retVal;
                        }
                        break;
                    case "LocationID":
                    case "LocationID_LocationID":
							// When isCopy is set, the source's location paths are skipped, so this
							// object keeps its own.
							if (isCopy)
								continue;
                        retVal = LocationID.FromXml(node,"", isCopy, sendNotifications);
                        if (!retVal)
                        {
                            if (!sendNotifications)
                                _SendNotification = true;
                            return retVal;
                        }
                        break;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
							if (isCopy)
								continue;
                        retVal = RoomLocationID.FromXml(node,"", isCopy, sendNotifications);
                        if (!retVal)
                        {
                            if (!sendNotifications)
                                _SendNotification = true;
                            return retVal;
                        }
                        break;
                    default:
                        _UnknownNodes.Add(node); // Shouldn't be any, but just in case cache it.
                        break;
                }
            }
            // With notifications suppressed, a single PropertyChanged named CCompressor is raised
            // at the end in place of the individual property notifications.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CCompressor");
            }
            return retVal;
        }

        /// <summary>
        /// Drops the cached unknown attributes and elements here and in both location paths, so the
        /// next ToXml writes only recognised data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
        }
        #endregion
		
        #region Validators

        /// <summary>
        /// The range 1..20 decides the result. The step test subtracts the minimum and takes the
        /// remainder by 1, which is zero for every integer, so it never rejects.
        /// </summary>
        protected static bool IsValidCompressorRatio(byte compressorratio )
        {
            bool isValid = true;
            if (compressorratio < 1 || compressorratio > 20)
            {
                isValid = false;
            } else {
				if ((compressorratio - 1) % 1 != 0 && compressorratio != 20)
				{
                isValid = false;
				}
            }
            return isValid;
        }
        /// <summary>
        /// The range 100..2000 alone decides the result, since the remainder by 1 of an integer is
        /// zero.
        /// </summary>
        protected static bool IsValidRelease(ushort release )
        {
            bool isValid = true;
            if (release < 100 || release > 2000)
            {
                isValid = false;
            } else {
				if ((release - 100) % 1 != 0 && release != 2000)
				{
                isValid = false;
				}
            }
            return isValid;
        }
        /// <summary>
        /// A byte is never below zero, so only enable &gt; 2 rejects. The step test is zero for
        /// every integer.
        /// </summary>
        protected static bool IsValidEnable(byte enable )
        {
            bool isValid = true;
            if (enable < 0 || enable > 2)
            {
                isValid = false;
            } else {
				if (enable % 1 != 0 && enable != 2)
				{
                isValid = false;
				}
            }
            return isValid;
        }
        /// <summary>
        /// Only values above 4 are rejected, for the same reasons as IsValidEnable.
        /// </summary>
        protected static bool IsValidCompressorGroup(byte compressorgroup )
        {
            bool isValid = true;
            if (compressorgroup < 0 || compressorgroup > 4)
            {
                isValid = false;
            } else {
				if (compressorgroup % 1 != 0 && compressorgroup != 4)
				{
                isValid = false;
				}
            }
            return isValid;
        }
        /// <summary>
        /// Same rule as IsValidEnable: only values above 2 are rejected.
        /// </summary>
        protected static bool IsValidDelayEnable(byte delayenable )
        {
            bool isValid = true;
            if (delayenable < 0 || delayenable > 2)
            {
                isValid = false;
            } else {
				if (delayenable % 1 != 0 && delayenable != 2)
				{
                isValid = false;
				}
            }
            return isValid;
        }
        /// <summary>
        /// Works in thousandths: Convert.ToInt64 rounds gain*1000, and the result must lie in
        /// 0..20000 and be a multiple of 500. Example: 7.5 gives 7500 and is valid, while 0.3 gives
        /// 300 and is rejected. Because of the rounding, 7.5004 gives 7500 and passes, and the
        /// setter then stores 7.5004 unchanged.
        /// </summary>
        protected static bool IsValidGain(decimal gain )
        {
            bool isValid = true;
            if (Convert.ToInt64(gain*1000) < Convert.ToInt64(0))
            {
                isValid = false;
            } else if (Convert.ToInt64(gain*1000) > Convert.ToInt64(20000))
            {
                isValid = false;
            } else {
				if (Convert.ToInt64(gain*1000) % Convert.ToInt64(500) != 0 && gain != (decimal)20.000)
				{
                isValid = false;
				}
            }
            return isValid;
        }
        /// <summary>
        /// The range is checked on the exact decimal. The step test casts to int first, which drops
        /// any fraction: -12.5 becomes -12, and -12 + 60 = 48, remainder 0, so it is valid.
        /// </summary>
        protected static bool IsValidThreshold(decimal threshold )
        {
            bool isValid = true;
            if (threshold < (decimal)-60.000)
            {
                isValid = false;
            } else if (threshold > (decimal)20.000)
            {
                isValid = false;
            } else {
				if (((int)threshold- -60) % 1 != 0 && threshold != (decimal)20.000)
				{
                isValid = false;
				}
            }
            return isValid;
        }
        /// <summary>
        /// Same rule as IsValidCompressorRatio: the range 1..20 alone decides the result.
        /// </summary>
        protected static bool IsValidGateRatio(byte gateratio )
        {
            bool isValid = true;
            if (gateratio < 1 || gateratio > 20)
            {
                isValid = false;
            } else {
				if ((gateratio - 1) % 1 != 0 && gateratio != 20)
				{
                isValid = false;
				}
            }
            return isValid;
        }
        /// <summary>
        /// Only values above 100 are rejected; a ushort cannot be negative and the step test is
        /// zero for every integer.
        /// </summary>
        protected static bool IsValidAttack(ushort attack )
        {
            bool isValid = true;
            if (attack < 0 || attack > 100)
            {
                isValid = false;
            } else {
				if (attack % 1 != 0 && attack != 100)
				{
                isValid = false;
				}
            }
            return isValid;
        }
        /// <summary>
        /// The range 0..20 is checked on the exact decimal. The cast to int drops any fraction
        /// before the step test, so 2.5 is accepted.
        /// </summary>
        protected static bool IsValidDelayTime(decimal delaytime )
        {
            bool isValid = true;
            if (delaytime < (decimal)0.000)
            {
                isValid = false;
            } else if (delaytime > (decimal)20.000)
            {
                isValid = false;
            } else {
				if ((int)delaytime % 1 != 0 && delaytime != (decimal)20.000)
				{
                isValid = false;
				}
            }
            return isValid;
        }

        #endregion
		
        #region Container Equals Functions
        /// <summary>
        /// Delegates to LocationID.Equals and expects LocationID to be non-null.
        /// </summary>
        public  bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }
        /// <summary>
        /// Delegates to RoomLocationID.Equals and expects RoomLocationID to be non-null.
        /// </summary>
        public  bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }
        #endregion
		
		#region Protected Methods

        /// <summary>
        /// Gets the object corresponding to the locationid if it exists
        /// </summary>
        /// <param name="locationid"></param>
        /// <returns>Returns null if the object doesn't exist</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // Called by GetObject when the query path is longer than this object's own path. The
            // null test below always passes, so the lookup is always handed to
            // RoomLocationID.GetObject.
            CBaseObject obj = null;


            if (obj == null)
            {
                obj = RoomLocationID.GetObject(locationid);
            }

            return obj;
        }

        /// <summary>
        /// Mirror of GetObjectFromChild for room lookups: the null test always passes, so
        /// LocationID.GetRoomObject is always consulted.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;

            if (obj == null)
            {
                obj = LocationID.GetRoomObject(roomlocationid);
            }

            return obj;
        }
        
        #endregion

        #region Extra Code
        

        /// <summary>
        /// Called from the constructor for any user code that is required
        /// </summary>
        public void ExtInitializer()
        {
        }
        #endregion
    }
}
