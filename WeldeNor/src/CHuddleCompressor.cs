/*
 * Holds eight numeric settings for one processing object in a CBaseObject tree, each clamped by
 * its setter to a fixed range and then stored only if a matching IsValid check accepts it. Static
 * members give every setting a range, default, step, description and numeric property ID, and
 * those IDs key the GetValue and SetValue families once a CLocationID path has been resolved. Two
 * paths are kept: LocationID, matched by prefix in GetObject, and RoomLocationID, matched exactly
 * in GetRoomObject. The stack-path members find nothing and change nothing. SetValues copies
 * state, Equals compares it, and ToXml and FromXml round-trip it, keeping unrecognized attributes
 * and elements.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// OnPropertyChanged, _SendNotification, ObjectIndex and the two unknown-XML lists are not
    /// declared here and come from CBaseObject. This class adds its settings and overrides the
    /// lookup, copy and XML members to cover them.
    /// </summary>
    public class CHuddleCompressor : CBaseObject, INotifyPropertyChanged
    {
        #region Constructors
        /// <summary>
        /// Empty Constructor
        /// </summary>
        public CHuddleCompressor()
            : base()
        {
            // Defaults go through the property setters, so each one is clamped and validated the
            // same way as any later assignment. A change notification can be raised for each
            // setting that differs from its field's initial value.
            SetDefaultValues();

            // ExtInitializer runs last, so any code added to it sees the default values.
            ExtInitializer();
        }

        /// <summary>
        /// Copy Constructor
        /// </summary>
        /// <param name="huddlecompressor"></param>
        public CHuddleCompressor(CHuddleCompressor huddlecompressor)
            : this()
        {
            // Chaining to this() first resets everything to defaults, and SetValues then
            // overwrites them from the source. If the source is null, SetValues returns at once
            // and the copy keeps the defaults.
            SetValues(huddlecompressor);

            // The chained empty constructor has already called ExtInitializer, so any code added
            // to it runs twice for every copy.
            ExtInitializer();
        }


        /// <summary>
        /// Construct from XML
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        public CHuddleCompressor(ref XElement rootNode, string name = "")
            : this()
        {
            // Starts from defaults and hands rootNode to ToXml, which appends this object's
            // serialized element to it. No setting is read from rootNode here.
            this.ToXml(ref rootNode, name);
        }

        /// <summary>
        /// SetLocationNodes stores this value, cast to uint, as the Type of the node it appends for
        /// this object.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.HuddleCompressor; } }

        /// <summary>
        /// Backing field for CompressorRatio. Once assigned through the property, it stays in
        /// 1..20.
        /// </summary>
        private byte _CompressorRatio;
        /// <summary>
        /// CompressorRatio will set the compression ratio.
        /// </summary>
        public virtual byte CompressorRatio
        {
            get { return _CompressorRatio; }
            set
            {
                // The comparison uses the raw value before clamping. Assigning 25 while 20 is
                // stored still enters this block, clamps to 20 and raises a notification even
                // though nothing changed.
                if (value != _CompressorRatio)
                {
                    byte tmpVal = value;
                    // Out-of-range input is clamped rather than rejected: 0 becomes 1 and 30
                    // becomes 20.
                    if (tmpVal > CHuddleCompressor.CompressorRatioMax)
                        tmpVal = CHuddleCompressor.CompressorRatioMax;
                    if (tmpVal < CHuddleCompressor.CompressorRatioMin)
                        tmpVal = CHuddleCompressor.CompressorRatioMin;

                    // After clamping, the validity check only decides whether the field is
                    // written. A rejected value leaves the old one in place.
                    if (IsValidCompressorRatio(tmpVal))
                        _CompressorRatio = tmpVal;
                    

                    // Raised whenever the incoming value differed from the field, even if clamping
                    // or validation left the stored value unchanged.
                    OnPropertyChanged("CompressorRatio");
                }
            }
        }

        private ushort _Release;
        /// <summary>
        /// Release will set the time before the audio processing stops.
        /// </summary>
        public virtual ushort Release
        {
            get { return _Release; }
            set
            {
                // Same clamp-then-validate pattern as CompressorRatio, with the range 100..2000.
                // Assigning 50 stores 100, and assigning 5000 stores 2000.
                if (value != _Release)
                {
                    ushort tmpVal = value;
                    if (tmpVal > CHuddleCompressor.ReleaseMax)
                        tmpVal = CHuddleCompressor.ReleaseMax;
                    if (tmpVal < CHuddleCompressor.ReleaseMin)
                        tmpVal = CHuddleCompressor.ReleaseMin;

                    if (IsValidRelease(tmpVal))
                        _Release = tmpVal;
                    

                    OnPropertyChanged("Release");
                }
            }
        }

        /// <summary>
        /// Holds 0, 1 or 2 after clamping even though the display type is EBoolean. Any byte of 3
        /// or more is clamped to 2.
        /// </summary>
        private byte _Enable;
        /// <summary>
        /// Enable will state whether or not to Enable the item.
        /// </summary>
        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Enable")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte Enable
        {
            get { return _Enable; }
            set
            {
                if (value != _Enable)
                {
                    byte tmpVal = value;
                    // A byte can't be below EnableMin of 0, so only the upper clamp can ever
                    // change the value here.
                    if (tmpVal > CHuddleCompressor.EnableMax)
                        tmpVal = CHuddleCompressor.EnableMax;
                    if (tmpVal < CHuddleCompressor.EnableMin)
                        tmpVal = CHuddleCompressor.EnableMin;

                    if (IsValidEnable(tmpVal))
                        _Enable = tmpVal;
                    

                    OnPropertyChanged("Enable");
                }
            }
        }

        /// <summary>
        /// Stored in 0..4. Any byte above 4 is clamped to 4 before the check runs.
        /// </summary>
        private byte _CompressorGroup;
        /// <summary>
        /// CompressorGroup will select in which group the compressor belongs
        /// </summary>
        public virtual byte CompressorGroup
        {
            get { return _CompressorGroup; }
            set
            {
                if (value != _CompressorGroup)
                {
                    byte tmpVal = value;
                    if (tmpVal > CHuddleCompressor.CompressorGroupMax)
                        tmpVal = CHuddleCompressor.CompressorGroupMax;
                    if (tmpVal < CHuddleCompressor.CompressorGroupMin)
                        tmpVal = CHuddleCompressor.CompressorGroupMin;

                    if (IsValidCompressorGroup(tmpVal))
                        _CompressorGroup = tmpVal;
                    

                    OnPropertyChanged("CompressorGroup");
                }
            }
        }

        /// <summary>
        /// Backing field for Gain. Validation lets through only multiples of 500 between 0 and
        /// 20000.
        /// </summary>
        private decimal _Gain;
        /// <summary>
        /// Gain will control the volume level of the audio within the object.
        /// </summary>
        public virtual decimal Gain
        {
            get { return _Gain; }
            set
            {
                if (value != _Gain)
                {
                    decimal tmpVal = value;
                    if (tmpVal > CHuddleCompressor.GainMax)
                        tmpVal = CHuddleCompressor.GainMax;
                    if (tmpVal < CHuddleCompressor.GainMin)
                        tmpVal = CHuddleCompressor.GainMin;

                    // Clamping keeps Gain in 0..20000, but IsValidGain also demands a multiple of
                    // 500. So 750 is dropped and the old value stays, while 1500 is stored, and so
                    // is 25000 once it has been clamped to 20000.
                    if (IsValidGain(tmpVal))
                        _Gain = tmpVal;
                    

                    OnPropertyChanged("Gain");
                }
            }
        }

        /// <summary>
        /// Holds -60000..20000. IsValidThreshold checks only the range, so any decimal inside it,
        /// fractions included, is kept.
        /// </summary>
        private decimal _Threshold;
        /// <summary>
        /// Threshold will set the level at which the object will start processing the audio.
        /// </summary>
        public virtual decimal Threshold
        {
            get { return _Threshold; }
            set
            {
                if (value != _Threshold)
                {
                    decimal tmpVal = value;
                    if (tmpVal > CHuddleCompressor.ThresholdMax)
                        tmpVal = CHuddleCompressor.ThresholdMax;
                    if (tmpVal < CHuddleCompressor.ThresholdMin)
                        tmpVal = CHuddleCompressor.ThresholdMin;

                    if (IsValidThreshold(tmpVal))
                        _Threshold = tmpVal;
                    

                    OnPropertyChanged("Threshold");
                }
            }
        }

        /// <summary>
        /// Same 1..20 range and the same checks as CompressorRatio, but it is a separate value with
        /// its own property ID.
        /// </summary>
        private byte _GateRatio;
        /// <summary>
        /// GateRatio will set the gating ratio.
        /// </summary>
        public virtual byte GateRatio
        {
            get { return _GateRatio; }
            set
            {
                if (value != _GateRatio)
                {
                    byte tmpVal = value;
                    if (tmpVal > CHuddleCompressor.GateRatioMax)
                        tmpVal = CHuddleCompressor.GateRatioMax;
                    if (tmpVal < CHuddleCompressor.GateRatioMin)
                        tmpVal = CHuddleCompressor.GateRatioMin;

                    if (IsValidGateRatio(tmpVal))
                        _GateRatio = tmpVal;
                    

                    OnPropertyChanged("GateRatio");
                }
            }
        }

        /// <summary>
        /// Range 0..100 with a default of 10. Assigning 150 stores 100.
        /// </summary>
        private ushort _Attack;
        /// <summary>
        /// Attack will set the speed that the audio processing will happen.
        /// </summary>
        public virtual ushort Attack
        {
            get { return _Attack; }
            set
            {
                if (value != _Attack)
                {
                    ushort tmpVal = value;
                    if (tmpVal > CHuddleCompressor.AttackMax)
                        tmpVal = CHuddleCompressor.AttackMax;
                    if (tmpVal < CHuddleCompressor.AttackMin)
                        tmpVal = CHuddleCompressor.AttackMin;

                    if (IsValidAttack(tmpVal))
                        _Attack = tmpVal;
                    

                    OnPropertyChanged("Attack");
                }
            }
        }

        /// <summary>
        /// Path identifying this object in the main tree; GetObject matches requests against it by
        /// prefix. It starts as an empty CLocationID rather than null.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        public CLocationID LocationID
        {
            get { return _LocationID; }

            set
            {
                // Any value, null included, is stored and announced without being compared to the
                // old one. SetDefaultValues, SetValues, Equals and ClearExtraNodes call methods on
                // this reference directly.
                _LocationID = value;

                OnPropertyChanged("LocationID");
            }
        }

        /// <summary>
        /// Second path, used by the room-based members. Only an exact match in GetRoomObject
        /// returns this object.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();

        /// <summary>Room The location this object is stored at.</summary>
        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            set
            {
                // Replaces the reference. SetValues and SetDefaultValues instead work on the
                // instance already held.
                _RoomLocationID = value;

                OnPropertyChanged("RoomLocationID");
            }
        }

        /// <summary>
        /// The setter clamps to Max and Min, and SetDefaultValues uses Default.
        /// IsValidCompressorRatio uses its own literal bounds, which match these values, so a
        /// change here must be mirrored there.
        /// </summary>
        public static byte CompressorRatioMax { get { return 20; } }
        public static byte CompressorRatioMin { get { return 1; } }
        public static byte CompressorRatioDefault { get { return 1; } }
        public static byte CompressorRatioIncrement { get { return 1; } }
        public static byte CompressorRatioPrecision { get { return 1; } }
        public static bool CompressorRatioReadOnly { get { return false; } }
        public static uint CompressorRatioArrayCount { get { return 0; } }
        public static string CompressorRatioDescription
        {
            get { return @"CompressorRatio will set the compression ratio."; }
        }
        /// <summary>
        /// Each property ID is also a case label in GetValue, SetValue and their room and stack
        /// variants. A new or changed ID needs matching cases in all six.
        /// </summary>
        public static uint CompressorRatioPropertyID { get { return 33; } }
        public static ushort ReleaseMax { get { return 2000; } }
        public static ushort ReleaseMin { get { return 100; } }
        public static ushort ReleaseDefault { get { return 500; } }
        public static ushort ReleaseIncrement { get { return 1; } }
        public static byte ReleasePrecision { get { return 1; } }
        public static bool ReleaseReadOnly { get { return false; } }
        public static uint ReleaseArrayCount { get { return 0; } }
        public static string ReleaseDescription
        {
            get { return @"Release will set the time before the audio processing stops."; }
        }
        public static uint ReleasePropertyID { get { return 34; } }
        public static byte EnableMax { get { return 2; } }
        public static byte EnableMin { get { return 0; } }
        public static byte EnableDefault { get { return 0; } }
        public static byte EnableIncrement { get { return 1; } }
        public static byte EnablePrecision { get { return 1; } }
        public static bool EnableReadOnly { get { return false; } }
        public static uint EnableArrayCount { get { return 0; } }
        public static string EnableDescription
        {
            get { return @"Enable will state whether or not to Enable the item."; }
        }
        public static uint EnablePropertyID { get { return 178; } }
        public static byte CompressorGroupMax { get { return 4; } }
        public static byte CompressorGroupMin { get { return 0; } }
        public static byte CompressorGroupDefault { get { return 0; } }
        public static byte CompressorGroupIncrement { get { return 1; } }
        public static byte CompressorGroupPrecision { get { return 1; } }
        public static bool CompressorGroupReadOnly { get { return false; } }
        public static uint CompressorGroupArrayCount { get { return 0; } }
        public static string CompressorGroupDescription
        {
            get { return @"CompressorGroup will select in which group the compressor belongs"; }
        }
        public static uint CompressorGroupPropertyID { get { return 187; } }
        /// <summary>
        /// The Increment of 500 is the step IsValidGain enforces. That method works in thousandths,
        /// so the step appears there as 500000.
        /// </summary>
        public static decimal GainMax { get { return 20000.000M; } }
        public static decimal GainMin { get { return 0.000M; } }
        public static decimal GainDefault { get { return 0.000M; } }
        public static decimal GainIncrement { get { return 500.000M; } }
        public static byte GainPrecision { get { return 2; } }
        public static bool GainReadOnly { get { return false; } }
        public static uint GainArrayCount { get { return 0; } }
        public static string GainDescription
        {
            get { return @"Gain will control the volume level of the audio within the object."; }
        }
        public static uint GainPropertyID { get { return 66285; } }
        /// <summary>
        /// Threshold allows negative values down to -60000. Its Increment of 1000 is not tested by
        /// IsValidThreshold.
        /// </summary>
        public static decimal ThresholdMax { get { return 20000.000M; } }
        public static decimal ThresholdMin { get { return -60000.000M; } }
        public static decimal ThresholdDefault { get { return 0.000M; } }
        public static decimal ThresholdIncrement { get { return 1000.000M; } }
        public static byte ThresholdPrecision { get { return 2; } }
        public static bool ThresholdReadOnly { get { return false; } }
        public static uint ThresholdArrayCount { get { return 0; } }
        public static string ThresholdDescription
        {
            get { return @"Threshold will set the level at which the object will start processing the audio."; }
        }
        public static uint ThresholdPropertyID { get { return 66286; } }
        public static byte GateRatioMax { get { return 20; } }
        public static byte GateRatioMin { get { return 1; } }
        public static byte GateRatioDefault { get { return 1; } }
        public static byte GateRatioIncrement { get { return 1; } }
        public static byte GateRatioPrecision { get { return 1; } }
        public static bool GateRatioReadOnly { get { return false; } }
        public static uint GateRatioArrayCount { get { return 0; } }
        public static string GateRatioDescription
        {
            get { return @"GateRatio will set the gating ratio."; }
        }
        public static uint GateRatioPropertyID { get { return 66287; } }
        public static ushort AttackMax { get { return 100; } }
        public static ushort AttackMin { get { return 0; } }
        public static ushort AttackDefault { get { return 10; } }
        public static ushort AttackIncrement { get { return 1; } }
        public static byte AttackPrecision { get { return 1; } }
        public static bool AttackReadOnly { get { return false; } }
        public static uint AttackArrayCount { get { return 0; } }
        public static string AttackDescription
        {
            get { return @"Attack will set the speed that the audio processing will happen."; }
        }
        public static uint AttackPropertyID { get { return 66288; } }

        /// <summary>
        /// Base defaults are set first, then each setting in declaration order. The two CLocationID
        /// instances are kept and reset through their own SetDefaultValues rather than being
        /// replaced.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            CompressorRatio = CHuddleCompressor.CompressorRatioDefault;
            Release = CHuddleCompressor.ReleaseDefault;
            Enable = CHuddleCompressor.EnableDefault;
            CompressorGroup = CHuddleCompressor.CompressorGroupDefault;
            Gain = CHuddleCompressor.GainDefault;
            Threshold = CHuddleCompressor.ThresholdDefault;
            GateRatio = CHuddleCompressor.GateRatioDefault;
            Attack = CHuddleCompressor.AttackDefault;
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies settings from obj only when it is a CHuddleCompressor; null or any other type is
        /// ignored without error. Values pass through the setters, so they are clamped and
        /// validated again.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
                return;

            if (!(obj is CHuddleCompressor))
                return;

            // Base fields are copied first, then this class's settings. Last, the paths are copied
            // into the existing CLocationID instances instead of taking over obj's references.
            CHuddleCompressor huddlecompressorBase = (CHuddleCompressor)obj;
            base.SetValues(huddlecompressorBase);

            CompressorRatio = huddlecompressorBase.CompressorRatio;
            Release = huddlecompressorBase.Release;
            Enable = huddlecompressorBase.Enable;
            CompressorGroup = huddlecompressorBase.CompressorGroup;
            Gain = huddlecompressorBase.Gain;
            Threshold = huddlecompressorBase.Threshold;
            GateRatio = huddlecompressorBase.GateRatio;
            Attack = huddlecompressorBase.Attack;
            LocationID.SetValues(huddlecompressorBase.LocationID);
            RoomLocationID.SetValues(huddlecompressorBase.RoomLocationID);
        }

        /// <summary>
        /// Equal only if other is a CHuddleCompressor, base.Equals agrees, and all eight settings
        /// and both paths match. Decimals compare by value, so 500 and 500.000 count as equal.
        /// </summary>
        public override bool Equals(object other)
        {
            CHuddleCompressor huddlecompressor = other as CHuddleCompressor;
            return huddlecompressor != null &&
            base.Equals(other) &&
            (CompressorRatio == huddlecompressor.CompressorRatio) &&
            (Release == huddlecompressor.Release) &&
            (Enable == huddlecompressor.Enable) &&
            (CompressorGroup == huddlecompressor.CompressorGroup) &&
            (Gain == huddlecompressor.Gain) &&
            (Threshold == huddlecompressor.Threshold) &&
            (GateRatio == huddlecompressor.GateRatio) &&
            (Attack == huddlecompressor.Attack) &&
            (LocationID.Equals(huddlecompressor.LocationID)) &&
            (RoomLocationID.Equals(huddlecompressor.RoomLocationID));
        }

        /// <summary>
        /// Uses only the base hash; none of the settings compared in Equals feed into it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool IsValid()
        {
            // The checks are joined with AND, so this returns true only if every check passes.
            // The setters store only values that pass their own checks, so the field checks
            // normally pass for any object built through them.
            return base.IsValid() &&
            IsValidCompressorRatio(CompressorRatio) &&
            IsValidRelease(Release) &&
            IsValidEnable(Enable) &&
            IsValidCompressorGroup(CompressorGroup) &&
            IsValidGain(Gain) &&
            IsValidThreshold(Threshold) &&
            IsValidGateRatio(GateRatio) &&
            IsValidAttack(Attack);
        }

        /// <summary>
        /// sets the location ids for the object
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="addNode"></param>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null array leaves LocationID unchanged. So does addNode set to false, because only
            // the true branch writes anything.
            if (nodes == null)
                return;

            if (addNode)
            {
                // The node appended for this object carries its ObjectIndex and its data type, so
                // the resulting path ends at this object.
                CIDNode thisnode = new CIDNode()
                {
                    ObjectID = this.ObjectIndex,
                    Type = (uint)Constants.EDataType.HuddleCompressor
                };

                // A new array one element longer than nodes is built, leaving the caller's array
                // untouched. For nodes [A, B] the result is [A, B, this].
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];

                for (int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }

                newNodes[newNodes.Length - 1] = thisnode;


                // The array is written into LocationID.IDNode directly, so the LocationID property
                // setter is not called here.
                this.LocationID.IDNode = newNodes;

            }
        }

        /// <summary>
        /// Resolves locationid against this object's path by prefix. With this path [A, B], a
        /// request of [A, B] returns this, [A, B, C] is handed to GetObjectFromChild, and [A] or
        /// [A, X] returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject ret = null;

            if (locationid == null)
                return ret;

            CLocationID thisID = this.LocationID;

            // A request shorter than this path cannot name this object or anything below it. The
            // length check also keeps the loop index inside locationid.IDNode.
            if (thisID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool equal = true;

                // Compares node by node with CIDNode.Equals and stops at the first mismatch. An
                // empty own path matches every request.
                for (UInt16 i = 0; i < thisID.IDNode.Length; i++)
                {
                    if (!thisID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        equal = false;
                        break;
                    }
                }
                if (equal)
                {
                    if (locationid.IDNode.Length > thisID.IDNode.Length)
                    {
                        ret = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        ret = this;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Writes obj's values into the addressed object. Returns true once an object is found,
        /// whether or not SetValues accepted obj's type.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool ret = false;

            if (locationid == null)
                return false;

            // An exact match on this path copies into this object; otherwise GetObject resolves
            // the target by prefix.
            if (LocationID.Equals(locationid))
            {
                SetValues(obj);
                ret = true;
            }
            else
            {
                CBaseObject ourObj = GetObject(locationid);
                if (ourObj != null)
                {
                    ourObj.SetValues(obj);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Room-path counterpart of SetObject. The fallback uses GetRoomObject, which here returns
        /// this object only on the same exact match tested first. So when that first test fails,
        /// the fallback finds nothing and the method returns false.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool ret = false;

            if (roomlocationid == null)
                return false;

            if (RoomLocationID.Equals(roomlocationid))
            {
                SetValues(obj);
                ret = true;
            }
            else
            {
                CBaseObject ourObj = GetRoomObject(roomlocationid);
                if (ourObj != null)
                {
                    ourObj.SetValues(obj);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Gets the value of the property specified by propertyid from the object at locationid.
        /// </summary>
        /// <param name="locationid">ID of object containing the property.</param>
        /// <param name="propertyid">ID of the property whos value is being requested.</param>
        /// <returns>The value requested.</returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            // Returns the setting as a boxed byte, ushort or decimal. Returns null when no object
            // is found or when the ID is not one of the eight below; unlike SetValue, unknown IDs
            // are not passed to the base class.
            object retval = null;

            // dynamic lets the call in the else branch bind at run time to the resolved object's
            // own GetValue.
            dynamic obj = this.GetObject(locationid);

            if (obj != null)
            {
                // When the resolved object is a CHuddleCompressor, the switch reads this
                // instance's own properties; any other resolved object answers the request itself.
                // For example, propertyid 66285 yields Gain, such as 1500M boxed as a decimal.
                if(obj is CHuddleCompressor)
                {
                    switch (propertyid)
                    {
                        case 33:
                            retval = CompressorRatio;
                        break;
                        case 34:
                            retval = Release;
                        break;
                        case 178:
                            retval = Enable;
                        break;
                        case 187:
                            retval = CompressorGroup;
                        break;
                        case 66285:
                            retval = Gain;
                        break;
                        case 66286:
                            retval = Threshold;
                        break;
                        case 66287:
                            retval = GateRatio;
                        break;
                        case 66288:
                            retval = Attack;
                        break;
                        default:
                            break;
                    }
                }
                else
                {
                    retval = obj.GetValue(locationid, propertyid);
                }
            }

            return retval;
        }

        /// <summary>
        /// Gets the value of the property specified by propertyid from the object at roomlocationid.
        /// </summary>
        /// <param name="roomlocationid">Array identifying the classname and indexes to get to the device entry.</param>
        /// <param name="propertyid">ID of the property whos value is being requested.</param>
        /// <returns>The value requested.</returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            // With GetRoomObject as written in this class, the resolved object is either this one,
            // when the room path matches exactly, or null.
            object retval = null;

            dynamic obj = this.GetRoomObject(roomlocationid);

            if (obj != null)
            {
                if(obj is CHuddleCompressor)
                {
                    switch (propertyid)
                    {
                        case 33:
                            retval = CompressorRatio;
                        break;
                        case 34:
                            retval = Release;
                        break;
                        case 178:
                            retval = Enable;
                        break;
                        case 187:
                            retval = CompressorGroup;
                        break;
                        case 66285:
                            retval = Gain;
                        break;
                        case 66286:
                            retval = Threshold;
                        break;
                        case 66287:
                            retval = GateRatio;
                        break;
                        case 66288:
                            retval = Attack;
                        break;
                        default:
                            break;
                    }
                }
                else
                {
                    retval = obj.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return retval;
        }

        /// <summary>
        /// Gets the value of the property specified by propertyid from the object at stacklocationid.
        /// </summary>
        /// <param name="stacklocationid">Array identifying the classname and indexes to get to the device entry.</param>
        /// <param name="propertyid">ID of the property whos value is being requested.</param>
        /// <returns>The value requested.</returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            // GetStackObject always returns null in this class, so this method returns null for
            // every input.
            object retval = null;

            dynamic obj = this.GetStackObject(stacklocationid);

            if (obj != null)
            {
                if(obj is CHuddleCompressor)
                {
                    switch (propertyid)
                    {
                        case 33:
                            retval = CompressorRatio;
                        break;
                        case 34:
                            retval = Release;
                        break;
                        case 178:
                            retval = Enable;
                        break;
                        case 187:
                            retval = CompressorGroup;
                        break;
                        case 66285:
                            retval = Gain;
                        break;
                        case 66286:
                            retval = Threshold;
                        break;
                        case 66287:
                            retval = GateRatio;
                        break;
                        case 66288:
                            retval = Attack;
                        break;
                        default:
                            break;
                    }
                }
                else
                {
                    retval = obj.GetStackValue(stacklocationid, propertyid);
                }
            }

            return retval;
        }

        /// <summary>
        /// Converts value to the setting's type and assigns it through the setter. Returns true for
        /// any of the eight IDs even when the setter clamps or rejects the value: Gain "750"
        /// returns true while Gain stays unchanged. Unknown IDs go to base.SetValue, and its result
        /// is returned.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool ret = false;

            dynamic obj = this.GetObject(locationid);
            if (obj != null)
            {
                if(obj is CHuddleCompressor)
                {
                    switch (propertyid)
                    {
                        case 33:
                            // Convert.ToByte rounds a double 2.5 to 2 (ties to even), throws
                            // OverflowException for 300 and FormatException for text like "abc".
                            // None of these exceptions are caught here.
                            this.CompressorRatio = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 34:
                            this.Release = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 178:
                            this.Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 187:
                            this.CompressorGroup = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 66285:
                            // With en-US formatting, "1500.5" is read with a dot as the decimal
                            // separator, whatever the current thread culture is.
                            this.Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 66286:
                            this.Threshold = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 66287:
                            this.GateRatio = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 66288:
                            this.Attack = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            ret = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    // For a resolved object of another type, the call binds at run time to that
                    // object's own SetValue.
                    ret = obj.SetValue(locationid, propertyid, value);
                }
            }

            return ret;
        }

        /// <summary>
        /// Same conversions and return rule as SetValue, but the target is found through
        /// GetRoomObject. Only a request equal to RoomLocationID reaches the switch.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool ret = false;

            dynamic obj = this.GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if(obj is CHuddleCompressor)
                {
                    switch (propertyid)
                    {
                        case 33:
                            this.CompressorRatio = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 34:
                            this.Release = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 178:
                            this.Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 187:
                            this.CompressorGroup = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 66285:
                            this.Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 66286:
                            this.Threshold = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 66287:
                            this.GateRatio = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 66288:
                            this.Attack = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            ret = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    ret = obj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return ret;
        }

        /// <summary>
        /// GetStackObject returns null here, so this method always returns false and changes
        /// nothing.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool ret = false;

            dynamic obj = this.GetStackObject(stacklocationid);
            if (obj != null)
            {
                if(obj is CHuddleCompressor)
                {
                    switch (propertyid)
                    {
                        case 33:
                            this.CompressorRatio = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 34:
                            this.Release = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 178:
                            this.Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 187:
                            this.CompressorGroup = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 66285:
                            this.Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 66286:
                            this.Threshold = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 66287:
                            this.GateRatio = Convert.ToByte(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        case 66288:
                            this.Attack = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            ret = true;
                            break;
                        default:
                            ret = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    ret = obj.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return ret;
        }

        /// <summary>
        /// Goes through the copy constructor: the clone starts at defaults, then SetValues fills
        /// it. Its paths are its own CLocationID instances, filled from this one.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CHuddleCompressor(this);
        }

        /// <summary>
        /// Exact match only. There is no prefix search here, and GetRoomObjectFromChild is not
        /// called.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject ret = null;

            if (this.RoomLocationID.Equals(locationid))
            {
                ret = this;
            }

            return ret;
        }

        /// <summary>
        /// Returns false in every case: a null obj exits early, and the matching branch is empty.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool ret = false;
            if (obj == null)
                return false;

            if (RoomLocationID.Equals(parentlocationid))
            {

            }
            return ret;
        }

        /// <summary>
        /// Also returns false in every case; a matching parent path only reaches an empty block.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool ret = false;

            if (RoomLocationID.Equals(parentlocationid))
            {
            }

            return ret;
        }

        /// <summary>
        /// With addNode true, the room path becomes nodes followed by the last node of LocationID:
        /// for nodes [R] and LocationID [A, B] it becomes [R, B]. LocationID must already hold at
        /// least one node, or the index read throws.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            if (addNode)
            {
                // Append builds a new sequence, so the caller's array is left as it was.
                RoomLocationID.IDNode = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }
            else
            {
                // Stores nodes as given, without adding this object's node.
                RoomLocationID.IDNode = nodes;
            }
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }

        /// <summary>
        /// Returns false for every input, null or not.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool ret = false;


            if (stacklocationid == null)
                return false;


            return ret;
        }

        

        /// <summary>
        /// base.RemoveObjectAndChildren runs first. Then each path that equals locationid is
        /// replaced, through its setter, with a new empty CLocationID, which raises a change
        /// notification. exactMatch is only forwarded to the base call.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;

            base.RemoveObjectAndChildren(locationid, exactMatch);

            if (LocationID.Equals(locationid))
            {
                        
                // A fresh instance is assigned instead of resetting the old one in place, so any
                // other holder of the old reference keeps the old path.
                LocationID = new CLocationID();
            }
            if (RoomLocationID.Equals(locationid))
            {
                        
                RoomLocationID = new CLocationID();
            }
        }

        /// <summary>
        /// The casts are unboxing conversions, so obj must hold exactly the setting's type: a boxed
        /// int for Release throws InvalidCastException, and null for a numeric setting throws
        /// NullReferenceException. Returns true for every name listed, even when the setter clamps
        /// or rejects the value.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool ret = true;

            switch (name)
            {
                case "CompressorRatio":
                    this.CompressorRatio = (byte)obj;
                    break;
                case "Release":
                    this.Release = (ushort)obj;
                    break;
                case "Enable":
                    this.Enable = (byte)obj;
                    break;
                case "CompressorGroup":
                    this.CompressorGroup = (byte)obj;
                    break;
                case "Gain":
                    this.Gain = (decimal)obj;
                    break;
                case "Threshold":
                    this.Threshold = (decimal)obj;
                    break;
                case "GateRatio":
                    this.GateRatio = (byte)obj;
                    break;
                case "Attack":
                    this.Attack = (ushort)obj;
                    break;
                case "LocationID":
                    // The given reference is stored as is, null included, replacing the current
                    // instance.
                    this.LocationID = (CLocationID)obj;
                    break;
                case "RoomLocationID":
                    this.RoomLocationID = (CLocationID)obj;
                    break;
                default:
                    ret = base.SetObjectProperty(name, obj);
                    break;
            }

            return ret;
        }

        /// <summary>
        /// Settings come back boxed, and the two path names return the CLocationID references held.
        /// Any other name is answered by base.GetObjectProperty.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            object ret = null;

            switch (name)
            {
                case "CompressorRatio":
                    ret = this.CompressorRatio;
                    break;
                case "Release":
                    ret = this.Release;
                    break;
                case "Enable":
                    ret = this.Enable;
                    break;
                case "CompressorGroup":
                    ret = this.CompressorGroup;
                    break;
                case "Gain":
                    ret = this.Gain;
                    break;
                case "Threshold":
                    ret = this.Threshold;
                    break;
                case "GateRatio":
                    ret = this.GateRatio;
                    break;
                case "Attack":
                    ret = this.Attack;
                    break;
                case "LocationID":
                    ret = this.LocationID;
                    break;
                case "RoomLocationID":
                    ret = this.RoomLocationID;
                    break;
                default:
                    ret = base.GetObjectProperty(name);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Builds one element for this object and appends it to rootNode only after every part has
        /// been written, so a failure in the base or a path leaves rootNode unchanged. The element
        /// is named HuddleCompressor, or name plus "_HuddleCompressor" when name is given, so
        /// "Main" gives Main_HuddleCompressor.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            bool ret = false;
            if (rootNode == null)
                return false;

            try
            {
                XElement thisNode = new XElement(string.IsNullOrEmpty(name) ? "HuddleCompressor" : name + "_HuddleCompressor");
                // index is written as the XmlArrayIndex attribute and is 0 when not given.
                thisNode.SetAttributeValue("XmlArrayIndex", index);

                // The base class writes its part into thisNode first. If it reports failure, the
                // method returns false before any setting is written.
                ret = base.ToXml(ref thisNode);

                if (!ret)
                    return ret;

                // SetAttributeValue formats numbers with XmlConvert, independent of the current
                // culture. Gain 1500.5 is written as "1500.5", which FromXml's en-US parsing reads
                // back.
                thisNode.SetAttributeValue("CompressorRatio", this.CompressorRatio);
                thisNode.SetAttributeValue("Release", this.Release);
                thisNode.SetAttributeValue("Enable", this.Enable);
                thisNode.SetAttributeValue("CompressorGroup", this.CompressorGroup);
                thisNode.SetAttributeValue("Gain", this.Gain);
                thisNode.SetAttributeValue("Threshold", this.Threshold);
                thisNode.SetAttributeValue("GateRatio", this.GateRatio);
                thisNode.SetAttributeValue("Attack", this.Attack);

                // Attributes kept from the last FromXml are written after the known ones.
                // SetAttributeValue replaces an existing attribute of the same name rather than
                // adding a duplicate.
                foreach (XAttribute attrib in this._UnknownAttributes)
                {
                    thisNode.SetAttributeValue(attrib.Name, attrib.Value);
                }

                // Each path writes itself as a child of thisNode under the given name. A failure
                // returns false before thisNode is attached.
                if (this.LocationID != null)
                {
                    ret = LocationID.ToXml(ref thisNode, "LocationID");
                    if (!ret)
                        return ret;
                }
                if (this.RoomLocationID != null)
                {
                    ret = RoomLocationID.ToXml(ref thisNode, "RoomLocationID");
                    if (!ret)
                        return ret;
                }

                // Child elements kept from FromXml are added back. LINQ to XML clones an element
                // that already has a parent, so the stored nodes stay where they were.
                foreach (XElement node in this._UnknownNodes)
                {
                    thisNode.Add(node);
                }

                rootNode.Add(thisNode);
            }
            catch (ArgumentException)
            {
                // An ArgumentException thrown while building the element makes the method return
                // false. Other exception types are not caught.
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Reads settings from rootNode's attributes, and the base and path sections from its child
        /// elements. All attributes are handled before any child element, and each setting goes
        /// through its setter, so XML values are clamped and validated like any other assignment.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs before the null check, so the mapping is initialized even when rootNode is
            // null.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
                return false;

            bool ret = true;

            // Clearing first makes the unknown lists reflect only this read. Without it, repeated
            // reads would pile up duplicates for ToXml to write.
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();


            // With sendNotifications false, the shared _SendNotification flag is cleared for the
            // load. At the end it is set back to true and one notification named CHuddleCompressor
            // is raised.
            if (!sendNotifications)
                _SendNotification = false;

            foreach (XAttribute attrib in rootNode.Attributes())
            {
                switch (attrib.Name.LocalName)
                {
                    case "CompressorRatio":
                        // Blank or whitespace values are skipped with continue, leaving the
                        // current value: Gain=" " keeps the old Gain.
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            continue;

                        // A value that doesn't fit the type, such as CompressorRatio="300", throws
                        // OverflowException out of FromXml.
                        this.CompressorRatio = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Release":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            continue;

                        this.Release = Convert.ToUInt16(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Enable":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            continue;

                        this.Enable = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "CompressorGroup":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            continue;

                        this.CompressorGroup = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Gain":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            continue;

                        // Gain parsed from "750" passes the clamp but fails IsValidGain, so the
                        // loaded object keeps its previous Gain and no error is raised.
                        this.Gain = Convert.ToDecimal(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Threshold":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            continue;

                        this.Threshold = Convert.ToDecimal(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "GateRatio":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            continue;

                        this.GateRatio = Convert.ToByte(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "Attack":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            continue;

                        this.Attack = Convert.ToUInt16(attrib.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attrib.Value) || string.IsNullOrWhiteSpace(attrib.Value))
                            continue;

                        UInt32 index = Convert.ToUInt32(attrib.Value, new CultureInfo("en-US"));

                        break;
                    default:
                        // Attributes with any other name are kept for ToXml to write back.
                        this._UnknownAttributes.Add(attrib);
                        continue;
                }

            }

            foreach (XElement node in rootNode.Elements())
            {                
                switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        // The base section is read with the same isCopy and notification
                        // arguments. A failure returns false at once, and later elements are not
                        // read.
                        ret = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!ret)
                            return ret;
                        continue;
                    case "LocationID":
                    case "LocationID_LocationID":
                        // With isCopy set, both path sections are skipped, so the object keeps its
                        // current LocationID and RoomLocationID.
                        if(isCopy)
                          continue;

                        ret = LocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!ret)
                            return ret;
                        continue;
                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if(isCopy)
                          continue;

                        ret = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                        if (!ret)
                            return ret;
                        continue;
                    default:
                        // Any other child element is kept in _UnknownNodes for ToXml to add back.
                        this._UnknownNodes.Add(node);
                        break;
                }
            }

            // Restores the flag only when this call cleared it; with sendNotifications true, the
            // flag is left as it was found.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CHuddleCompressor");
            }

            // ret is true here, because any base or path section reporting failure has already
            // caused a return.
            return ret;
        }

        /// <summary>
        /// Drops the unknown XML kept by FromXml, here and in both paths, so the next ToXml writes
        /// only known data for them.
        /// </summary>
        public override void ClearExtraNodes()
        {
            this._UnknownNodes.Clear();
            this._UnknownAttributes.Clear();

            LocationID.ClearExtraNodes();

            RoomLocationID.ClearExtraNodes();
        }

        /// <summary>
        /// Valid in 1..20. The remainder by 1 is always zero for whole numbers, so the second test
        /// never fails and only the range decides.
        /// </summary>
        protected static bool IsValidCompressorRatio(byte compressorratio)
        {
            bool ret = true;

            if (compressorratio < 1 || compressorratio > 20)
                ret = false;
            else if ((compressorratio - 1) % 1 != 0 && compressorratio != 20)
                ret = false;

            return ret;
        }

        /// <summary>
        /// Valid in 100..2000. As with the other whole-number checks, the step test by 1 always
        /// passes.
        /// </summary>
        protected static bool IsValidRelease(ushort release)
        {
            bool ret = true;

            if (release < 100 || release > 2000)
                ret = false;
            else if ((release - 100) % 1 != 0 && release != 2000)
                ret = false;

            return ret;
        }

        /// <summary>
        /// Only enable above 2 can fail, since a byte is never below 0.
        /// </summary>
        protected static bool IsValidEnable(byte enable)
        {
            bool ret = true;

            if (enable < 0 || enable > 2)
                ret = false;
            else if (enable % 1 != 0 && enable != 2)
                ret = false;

            return ret;
        }

        /// <summary>
        /// Only compressorgroup above 4 can fail, for the same reason.
        /// </summary>
        protected static bool IsValidCompressorGroup(byte compressorgroup)
        {
            bool ret = true;

            if (compressorgroup < 0 || compressorgroup > 4)
                ret = false;
            else if (compressorgroup % 1 != 0 && compressorgroup != 4)
                ret = false;

            return ret;
        }

        /// <summary>
        /// Works in thousandths: gain 1500 gives 1500000, which 500000 divides, so it is valid;
        /// 1250 gives 1250000, leaving 250000, so it is not. The range test compares 0..20000000
        /// thousandths. Convert.ToInt64 rounds to nearest, ties to even, so any part below a
        /// thousandth is dropped first.
        /// </summary>
        protected static bool IsValidGain(decimal gain)
        {
            bool ret = true;

            if (Convert.ToInt64(gain * 1000) < Convert.ToInt64(0.000M) || Convert.ToInt64(gain * 1000) > Convert.ToInt64(20000000.000M))
                ret = false;
            else if (Convert.ToInt64(gain * 1000) % Convert.ToInt64(500000.000M) != 0 && gain != 20000.000M)
                ret = false;

            return ret;
        }

        /// <summary>
        /// Only the range decides. The int cast and the remainder by 1 always give 0, so fractions
        /// such as -12.5 pass.
        /// </summary>
        protected static bool IsValidThreshold(decimal threshold)
        {
            bool ret = true;

            if (threshold < -60000.000M || threshold > 20000.000M)
                ret = false;
            else if (((int)threshold - -60) % 1 != 0 && (int)threshold != 20000.000M)
                ret = false;

            return ret;
        }

        /// <summary>
        /// Same 1..20 rule as IsValidCompressorRatio.
        /// </summary>
        protected static bool IsValidGateRatio(byte gateratio)
        {
            bool ret = true;

            if (gateratio < 1 || gateratio > 20)
                ret = false;
            else if ((gateratio - 1) % 1 != 0 && gateratio != 20)
                ret = false;

            return ret;
        }

        /// <summary>
        /// Only attack above 100 can fail, since a ushort is never negative.
        /// </summary>
        protected static bool IsValidAttack(ushort attack)
        {
            bool ret = true;

            if (attack < 0 || attack > 100)
                ret = false;
            else if (attack % 1 != 0 && attack != 100)
                ret = false;

            return ret;
        }

        /// <summary>
        /// Forwards to the path's own Equals, so the matching rules are those of CLocationID.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }


        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }

        /// <summary>
        /// obj starts as null, so the null test always passes and the lookup always goes to
        /// RoomLocationID.GetObject. GetObject calls this method when a request extends this
        /// object's main path.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;


            if (obj == null)
                obj = RoomLocationID.GetObject(locationid);

            return obj;
        }

        /// <summary>
        /// Likewise always asks LocationID.GetRoomObject. GetRoomObject in this class does not call
        /// this method.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;

            if (obj == null)
                obj = LocationID.GetRoomObject(roomlocationid);      

            return obj;
        }

        #endregion
        /// <summary>
        /// Empty. Both non-XML constructors call it, so it runs twice for a copy, and the XML
        /// constructor reaches it once through this().
        /// </summary>
        public void ExtInitializer() 
        {
        }
    }
}
