/*
 * Models an automatic gain control block inside a tree of objects. It holds five tunable values
 * (Threshold, Target, Attack, Enable, Gain) and two CLocationID paths: one for the device
 * hierarchy and one for room placement. Each setter clamps its input to the static Min/Max limits,
 * stores it only if the matching IsValid check passes, and raises a change notification.
 * Path-based calls find a target with GetObject or GetRoomObject, then either use this instance's
 * properties by numeric property ID or forward the call to the found object through dynamic
 * dispatch. ToXml and FromXml write the values as attributes and the paths as child elements, and
 * keep unrecognized attributes and elements so they survive a round trip.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
namespace WeldeNor
{
    /// <summary>
    /// Part of the object tree through CBaseObject. Its DataType is AGC, and that value is also
    /// stamped into the CIDNode that SetLocationNodes appends for this object.
    /// </summary>
    [DisplayName("AGC")]
    [MacroEnabled(EMacroControlType.Object)]
    public class CAGC : CBaseObject, INotifyPropertyChanged, IHaveLocationID
    {
        #region --- Local Variables -----
        /// <summary>
        /// Hierarchy path of this object. Field initializers run before any constructor body, so
        /// both paths exist by the time SetDefaultValues calls their SetDefaultValues. Many methods
        /// call members on them directly, so neither should be set to null.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        private decimal _Threshold;
        private decimal _Target;
        /// <summary>
        /// Stored as a whole number from 100 to 10000. Unlike the decimal values it has no
        /// fractional step.
        /// </summary>
        private ushort _Attack;
        /// <summary>
        /// A byte shown through the EBoolean display type, but setter and validator both accept 0,
        /// 1 and 2.
        /// </summary>
        private byte _Enable;
        private decimal _Gain;
        /// <summary>
        /// Room-placement path. SetRoomLocationNodes builds it from a caller-supplied prefix plus
        /// the last node of _LocationID.
        /// </summary>
        private CLocationID _RoomLocationID = new CLocationID();
        #endregion
       

        #region ------ Constructors ------
        /// <summary>
        /// Applies the defaults through the public setters, so the setter clamping and change
        /// notifications run during construction. ExtInitializer is an empty hook called last.
        /// </summary>
        public CAGC()
        {
            SetDefaultValues();

            ExtInitializer();
        }

        /// <summary>
        /// Copy constructor used by Clone. this() first applies defaults and calls ExtInitializer,
        /// then SetValues copies every value from agc. The copy's paths stay its own CLocationID
        /// instances, filled through their SetValues, and ExtInitializer runs a second time.
        /// </summary>
        public CAGC(
            CAGC agc)
            :
            this() 
        { 
            SetValues(agc);

            ExtInitializer();
        }

        public CAGC(
            ref XElement rootNode,
            string name = "")
            :
            this()
        {
            ToXml(
                ref rootNode,
                name,
                0);
        }
        #endregion
        
        public override Constants.EDataType DataType { get { return Constants.EDataType.AGC; } }


        #region ------ Properties ------
        /// <summary>
        /// Threshold in decimal units, kept between ThresholdMin and ThresholdMax on a 0.5 step.
        /// The spin-control comment is in thousandths, the same scale IsValidThreshold uses.
        /// </summary>
        [MacroEnabled(EMacroControlType.Spin)] //min=-50000, max=0
        [DisplayName("Threshold")] 
        public virtual decimal Threshold
        {
            get { return _Threshold; }
            // Clamp first, then validate. For example, 12 is clamped to 0 and stored, and -70
            // becomes -50 and is stored. -25.3 is inside the range but off the 0.5 step, so
            // _Threshold keeps its old value, yet "Threshold" is still raised.
            set
            {
                // exit if value is unchanged
                if (value == _Threshold)
                {
                    return;
                }

                decimal Threshold = value;

                // min/max limit so it fits within capability of hardware
                if (Threshold > ThresholdMax)
                {
                    Threshold = ThresholdMax;
                }
                // min/max limit so it fits within capability of hardware
                if (Threshold < ThresholdMin)
                {
                    Threshold = ThresholdMin;
                }

                if (IsValidThreshold(Threshold))
                {
                    _Threshold = Threshold;
                }

                OnPropertyChanged("Threshold");
            }
        }

        [MacroEnabled(EMacroControlType.Spin)] //min=-30000, max=20000
        [DisplayName("Target")] 
        public virtual decimal Target
        {
            get { return _Target; }
            // Same clamp-then-validate path as Threshold, with limits -30 to 20 on a 0.5 step. For
            // example, 25 is stored as 20, and 1.2 is not stored.
            set
            {
                // exit if value is unchanged
                if (value == _Target)
                {
                    return;
                }

                decimal Target = value;

                // min/max limit so it fits within capability of hardware
                if (Target > TargetMax)
                {
                    Target = TargetMax;
                }
                // min/max limit so it fits within capability of hardware
                if (Target < TargetMin)
                {
                    Target = TargetMin;
                }

                if (IsValidTarget(Target))
                {
                    _Target = Target;
                }

                OnPropertyChanged("Target");
            }
        }

        [MacroEnabled(EMacroControlType.Spin)] //min=100, max=10,000
        [DisplayName("Attack")] 
        public virtual ushort Attack
        {
            get { return _Attack; }
            // Clamps to 100..10000. Any whole number in that range then passes IsValidAttack, so
            // after clamping every ushort input is stored, e.g. 50 becomes 100 and 60000 becomes
            // 10000.
            set
            {
                // exit if value is unchanged
                if (value == _Attack)
                { 
                    return; 
                }

                ushort Attack = value;

                // min/max limit so it fits within capability of hardware
                if (Attack > AttackMax)
                {
                    Attack = AttackMax;
                }
                // min/max limit so it fits within capability of hardware
                if (Attack < AttackMin)
                {
                    Attack = AttackMin;
                }

                if (IsValidAttack(Attack))
                {
                    _Attack = Attack;
                }

                OnPropertyChanged("Attack");
            }
        }

        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Enable")] [DisplayType(typeof(EBoolean))]
        public virtual byte Enable
        {
            get { return _Enable; }
            // Clamps to EnableMin..EnableMax (0..2). For example, 7 is stored as 2. Since a byte
            // can't be negative, the lower clamp never changes the value.
            set
            {
                // exit if value is unchanged
                if (value == _Enable)
                {
                    return; 
                }

                byte Enable = value;

                // min/max limit so it fits within capability of hardware
                if (Enable > EnableMax)
                {
                    Enable = EnableMax;
                }
                // min/max limit so it fits within capability of hardware
                if (Enable < EnableMin)
                {
                    Enable = EnableMin;
                }

                if (IsValidEnable(Enable))
                {
                    _Enable = Enable;
                }

                OnPropertyChanged("Enable");
            }
        }

        /// <summary>
        /// Gain uses limits -65 to 20 on a 0.5 step, with the same clamp-then-validate setter. For
        /// example, -80 becomes -65 and is stored, and 3.25 is clamped nowhere but rejected by the
        /// step check.
        /// </summary>
        [DisplayName("Gain")]
        [MacroEnabled(EMacroControlType.Spin)] //min=-65000, max=20000
        public virtual decimal Gain
        {
            get { return _Gain; }
            set
            {
                // exit if value is unchanged
                if (value == _Gain)
                {
                    return;
                }

                decimal Gain = value;

                // min/max limit so it fits within capability of hardware
                if (Gain > GainMax)
                {
                    Gain = GainMax;
                }
                // min/max limit so it fits within capability of hardware
                if (Gain < GainMin)
                {
                    Gain = GainMin;
                }

                if (IsValidGain(Gain))
                {
                    _Gain = Gain;
                }

                OnPropertyChanged("Gain");
            }
        }

        public CLocationID LocationID
        {
            get { return _LocationID; }
            // Replaces the reference without copying and always notifies, even when the same
            // instance is assigned again. Callers then share the CLocationID object they passed.
            set
            {
                _LocationID = value;

                OnPropertyChanged("LocationID");
            }
        }
        
        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            // Same reference-replacing behaviour as LocationID. The room path is compared with
            // Equals by the room lookups, so the assigned object's contents decide what matches.
            set
            {
                _RoomLocationID = value;

                OnPropertyChanged("RoomLocationID");
            }
        }
        #endregion


        #region -------- Per Property static constants ---------
        /// <summary>
        /// Maximum for Threshold
        /// </summary>
        public static decimal ThresholdMax
        {
            get
            {
                // Upper clamp for the Threshold setter. IsValidThreshold hard-codes the same
                // bounds in thousandths (-50000..0), so changing one limit needs the matching
                // change there.
                return 0;
            }
        }

        /// <summary>
        /// Minimum for Threshold
        /// </summary>
        public static decimal ThresholdMin
        {
            get
            {
                return Convert.ToDecimal((decimal)(-50.000));
            }
        }

        /// <summary>
        /// Default for Threshold
        /// </summary>
        public static decimal ThresholdDefault
        {
            get
            {
                return Convert.ToDecimal((decimal)(-25.000));
            }
        }

        /// <summary>
        /// Increment for Threshold
        /// </summary>
        public static decimal ThresholdIncrement
        {
            get
            {
                // A step of 0.5 corresponds to the modulus 500 in IsValidThreshold, which works on
                // value*1000.
                return Convert.ToDecimal((decimal)(0.500));
            }
        }

        /// <summary>
        /// Precision for Threshold
        /// </summary>
        public static byte ThresholdPrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ReadOnly for Threshold
        /// </summary>
        public static bool ThresholdReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for Threshold
        /// </summary>
        public static uint ThresholdArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for Threshold
        /// </summary>
        public static string ThresholdDescription
        {
            get
            {
                return "Threshold will set the level at which the object will start processing the audio.";
            }
        }

        /// <summary>
        /// Property ID for Threshold
        /// </summary>
        public static uint ThresholdPropertyID
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// Maximum for Target
        /// </summary>
        public static decimal TargetMax
        {
            get
            {
                // TargetMax and TargetMin match the hard-coded 20000 and -30000 in IsValidTarget.
                // Keep them in step when editing either.
                return Convert.ToDecimal((decimal)(20.000));
            }
        }

        /// <summary>
        /// Minimum for Target
        /// </summary>
        public static decimal TargetMin
        {
            get
            {
                return Convert.ToDecimal((decimal)(-30.000));
            }
        }

        /// <summary>
        /// Default for Target
        /// </summary>
        public static decimal TargetDefault
        {
            get
            {
                return Convert.ToDecimal((decimal)(0.000));
            }
        }

        /// <summary>
        /// Increment for Target
        /// </summary>
        public static decimal TargetIncrement
        {
            get
            {
                return Convert.ToDecimal((decimal)(0.500));
            }
        }

        /// <summary>
        /// Precision for Target
        /// </summary>
        public static byte TargetPrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ReadOnly for Target
        /// </summary>
        public static bool TargetReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for Target
        /// </summary>
        public static uint TargetArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for Target
        /// </summary>
        public static string TargetDescription
        {
            get
            {
                return "Target will set the level to which the audio processing will strive to adjust the audio to this point.";
            }
        }

        /// <summary>
        /// Property ID for Target
        /// </summary>
        public static uint TargetPropertyID
        {
            get
            {
                return 6;
            }
        }

        /// <summary>
        /// Maximum for Attack
        /// </summary>
        public static ushort AttackMax
        {
            get
            {
                // AttackMax and AttackMin mirror the literal 100 and 10000 checks in
                // IsValidAttack.
                return 10000;
            }
        }

        /// <summary>
        /// Minimum for Attack
        /// </summary>
        public static ushort AttackMin
        {
            get
            {
                return 100;
            }
        }

        /// <summary>
        /// Default for Attack
        /// </summary>
        public static ushort AttackDefault
        {
            get
            {
                return 2000;
            }
        }

        /// <summary>
        /// Increment for Attack
        /// </summary>
        public static ushort AttackIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Precision for Attack
        /// </summary>
        public static byte AttackPrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ReadOnly for Attack
        /// </summary>
        public static bool AttackReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for Attack
        /// </summary>
        public static uint AttackArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for Attack
        /// </summary>
        public static string AttackDescription
        {
            get
            {
                return "Attack will set the speed that the audio processing will happen.";
            }
        }

        /// <summary>
        /// Property ID for Attack
        /// </summary>
        public static uint AttackPropertyID
        {
            get
            {
                return 7;
            }
        }

        /// <summary>
        /// Maximum for Enable
        /// </summary>
        public static byte EnableMax
        {
            get
            {
                // EnableMax mirrors the literal 2 in IsValidEnable.
                return 2;
            }
        }

        /// <summary>
        /// Minimum for Enable
        /// </summary>
        public static byte EnableMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Default for Enable
        /// </summary>
        public static byte EnableDefault
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Increment for Enable
        /// </summary>
        public static byte EnableIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Precision for Enable
        /// </summary>
        public static byte EnablePrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// ReadOnly for Enable
        /// </summary>
        public static bool EnableReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for Enable
        /// </summary>
        public static uint EnableArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for Enable
        /// </summary>
        public static string EnableDescription
        {
            get
            {
                return "Enable will state whether or not to Enable the item.";
            }
        }

        /// <summary>
        /// Property ID for Enable
        /// </summary>
        public static uint EnablePropertyID
        {
            get
            {
                return 178;
            }
        }

        /// <summary>
        /// Maximum for Gain
        /// </summary>
        public static decimal GainMax
        {
            get
            {
                // GainMax and GainMin mirror the 20000 and -65000 thousandths bounds in
                // IsValidGain.
                return Convert.ToDecimal((decimal)(20.000));
            }
        }

        /// <summary>
        /// Minimum for Gain
        /// </summary>
        public static decimal GainMin
        {
            get
            {
                return Convert.ToDecimal((decimal)(-65.000));
            }
        }

        /// <summary>
        /// Default for Gain
        /// </summary>
        public static decimal GainDefault
        {
            get
            {
                return Convert.ToDecimal((decimal)(0.000));
            }
        }

        /// <summary>
        /// Increment for Gain
        /// </summary>
        public static decimal GainIncrement
        {
            get
            {
                return Convert.ToDecimal((decimal)(0.500));
            }
        }

        /// <summary>
        /// Precision for Gain
        /// </summary>
        public static byte GainPrecision
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// ReadOnly for Gain
        /// </summary>
        public static bool GainReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Array count for Gain
        /// </summary>
        public static uint GainArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Description for Gain
        /// </summary>
        public static string GainDescription
        {
            get
            {
                return "Gain will control the volume level of the audio within the object.";
            }
        }

        /// <summary>
        /// Property ID for Gain
        /// </summary>
        public static uint GainPropertyID
        {
            get
            {
                return 66367;
            }
        }
        #endregion


        #region ------ Methods ------
        /// <summary>
        /// Resets base state, then assigns literals equal to the *Default constants through the
        /// setters. A setter returns early when the value already matches. For example, a fresh
        /// object's _Target is already 0, so setting Target to 0 raises no notification, while
        /// Threshold moves from 0 to -25 and does notify.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();

            this.Threshold = (decimal)(-25.000);
            this.Target = (decimal)(0.000);
            this.Attack = 2000;
            this.Enable = 0;
            this.Gain = (decimal)(0.000);
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Copies only from another CAGC. A null obj or a non-CAGC obj returns silently and changes
        /// nothing, including base state. Values pass through this object's setters again, so
        /// clamping and validation reapply.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null)
            {
                return;
            }
            CAGC temp = obj as CAGC;
            if (temp == null)
            {
                return;
            }
            // Base state is copied before the AGC values. The two paths are filled in place rather
            // than replaced, so this object keeps its own CLocationID instances.
            base.SetValues(temp);
            this.Threshold = temp.Threshold;
            this.Target = temp.Target;
            this.Attack = temp.Attack;
            this.Enable = temp.Enable;
            this.Gain = temp.Gain;
            this.LocationID.SetValues(temp.LocationID); 
            this.RoomLocationID.SetValues(temp.RoomLocationID); 

        }

        /// <summary>
        /// True only for a CAGC whose base state, five values and both paths all match. A null
        /// argument or any other type gives false.
        /// </summary>
        public override bool Equals(object other)
        {
            CAGC agc = other as CAGC;

            if (agc == null) return false;

            return ( 
                base.Equals(other)
                && (this.Threshold == agc.Threshold)
                && (this.Target == agc.Target)
                && (this.Attack == agc.Attack)
                && (this.Enable == agc.Enable)
                && (this.Gain == agc.Gain)
            	&& (this.LocationID.Equals(agc.LocationID)) 
                && (this.RoomLocationID.Equals(agc.RoomLocationID)) 
           );
        }

        /// <summary>
        /// Hashes only base state. Equals requires base.Equals as well, so objects equal here share
        /// a hash code as long as the base keeps its own Equals and hash in agreement.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// The checks are joined with AND, so the result is true only when every part is valid.
        /// </summary>
        public override bool IsValid()
        {
            // This class's setters store only values that pass these same checks, so under normal
            // use the per-property parts hold and the result mostly reflects base.IsValid.
            return (
                base.IsValid()
                && IsValidThreshold(Threshold)
                && IsValidTarget(Target)
                && IsValidAttack(Attack)
                && IsValidEnable(Enable)
                && IsValidGain(Gain)
            );
        }

        /// <summary>
        /// Sets LocationID to the parent path plus one node for this object, built from ObjectIndex
        /// and the AGC data type. For example, three parent nodes give a four-node path whose last
        /// node is this object. With addNode false, or nodes null, LocationID is left unchanged.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
            {
                return;
            }

            if (addNode)
            {
                CIDNode node = new CIDNode
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.AGC,
                };

                // A fresh array is built, so later changes to the caller's nodes array don't alter
                // this path, though the node objects themselves are shared.
                CIDNode[] array = new CIDNode[nodes.Length + 1];
                for (int i = 0; i < (nodes.Length); i++)
                {
                    array[i] = nodes[i];
                }
                array[array.Length - 1] = node;

                LocationID.IDNode = array;
            }
        }

        public override CBaseObject GetObject(
            CLocationID locationid)
        {
            // Measurement of if object exists at specified locationid
            CBaseObject objectptr = null;

            // Handle null
            if (locationid == null)
                return objectptr;

            CLocationID idNode = LocationID; // Convenience variable

            // Check if the this object's id node matches up with the first n node(s)
            // of the specified node location.
            // Ex. specified node:1.34.101.3.12
            //     this node: 1.34.101.3
            // Look for a exact match
            if (idNode.IDNode.Length <= locationid.IDNode.Length)
            {
                bool foundExactMatch = true;
                for (ushort i = 0; i < idNode.IDNode.Length; i++)
                {
                    if (!(idNode.IDNode[i].Equals(locationid.IDNode[i])))
                    {
                        foundExactMatch = false;
                        break;
                    }
                }

                if (foundExactMatch)
                {
                    // Check if the specified locationid is just to this object or further down
                    if (idNode.IDNode.Length < locationid.IDNode.Length)
                    {
                        // Check this object's child objects
                        objectptr = GetObjectFromChild(locationid);
                    }
                    else
                    {
                        // Return this object, since it is at the specified location
                        objectptr = this;
                    }
                }
            }


            return objectptr;
        }

        /// <summary>
        /// Writes obj into whatever sits at locationid. It returns true once a target is found,
        /// even if the target's SetValues ignored obj for being null or of another type.
        /// </summary>
        public override bool SetObject(
            CLocationID locationid,
            CBaseObject obj)
        {
            bool retVal = false;

            if (locationid == null)
                return false;

            // Check if the specified object is for this instance
            if (LocationID.Equals(locationid))
            {
                // set type without guard. It's akin to a struct.
                SetValues(obj);
                retVal = true;
            }
            else
            {
                CBaseObject baseObj = GetObject(locationid);
                if (baseObj != null)
                {
                    baseObj.SetValues(obj);
                    retVal = true;
                }
            }


            return retVal;
        }

        /// <summary>
        /// Mirror of SetObject that matches on RoomLocationID and resolves other paths with
        /// GetRoomObject.
        /// </summary>
        public override bool SetRoomObject(
            CLocationID roomlocationid,
            CBaseObject obj)
        {
            bool retVal = false;

            if (roomlocationid == null)
                return false;


            // Check if the specified object is for this instance
            if (RoomLocationID.Equals(roomlocationid))
            {
                // set type without guard. It's akin to a struct.
                SetValues(obj);
                retVal = true;
            }
            else
            {
                CBaseObject baseObj = GetRoomObject(roomlocationid);
                if (baseObj != null)
                {
                    baseObj.SetValues(obj);
                    retVal = true;
                }
            }


            return retVal;
        }

        /// <summary>
        /// Resolves locationid with GetObject. When the result is a CAGC, the switch reads this
        /// instance's properties by property ID, and an ID with no case returns null without asking
        /// the base. Any other found object gets the call through dynamic dispatch, so its type
        /// must expose a matching GetValue at runtime.
        /// </summary>
        public override object GetValue(
            CLocationID locationid,
            uint propertyid)
        {
            object objret = null;

            object obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CAGC)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.EPropertyIDs.Threshold:
                            objret = Threshold;
                            break;
                        case (uint)Constants.EPropertyIDs.Target:
                            objret = Target;
                            break;
                        case (uint)Constants.EPropertyIDs.Attack:
                            objret = Attack;
                            break;
                        case (uint)Constants.EPropertyIDs.Enable:
                            objret = Enable;
                            break;
                        case (uint)Constants.EPropertyIDs.Gain:
                            objret = Gain;
                            break;
                    }
                }
                else
                {
                    objret = ((dynamic)obj).GetValue(locationid, propertyid);
                }
            }

            return objret;
        }


        /// <summary>
        /// Same shape as GetValue, but the target comes from GetRoomObject, which in this class
        /// finds only this object on an exact RoomLocationID match.
        /// </summary>
        public override object GetRoomValue(
            CLocationID roomlocationid,
            uint propertyid)
        {
            object objret = null;

            object obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CAGC)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.EPropertyIDs.Threshold:
                            objret = Threshold;
                            break;
                        case (uint)Constants.EPropertyIDs.Target:
                            objret = Target;
                            break;
                        case (uint)Constants.EPropertyIDs.Attack:
                            objret = Attack;
                            break;
                        case (uint)Constants.EPropertyIDs.Enable:
                            objret = Enable;
                            break;
                        case (uint)Constants.EPropertyIDs.Gain:
                            objret = Gain;
                            break;
                    }
                }
                else
                {
                    objret = ((dynamic)obj).GetRoomValue(roomlocationid, propertyid);
                }
            }

            return objret;
        }

        /// <summary>
        /// GetStackObject in this class always returns null, so unless a subclass overrides it this
        /// method returns null for every input.
        /// </summary>
        public override object GetStackValue(
            CLocationID stacklocationid,
            uint propertyid)
        {
            object objret = null;

            object obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CAGC)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.EPropertyIDs.Threshold:
                            objret = Threshold;
                            break;
                        case (uint)Constants.EPropertyIDs.Target:
                            objret = Target;
                            break;
                        case (uint)Constants.EPropertyIDs.Attack:
                            objret = Attack;
                            break;
                        case (uint)Constants.EPropertyIDs.Enable:
                            objret = Enable;
                            break;
                        case (uint)Constants.EPropertyIDs.Gain:
                            objret = Gain;
                            break;
                    }
                }
                else
                {
                    objret = ((dynamic)obj).GetStackValue(stacklocationid, propertyid);
                }
            }

            return objret;
        }

        /// <summary>
        /// Converts value with en-US culture, so a string like "-12.5" parses with a dot decimal
        /// separator, and a non-numeric string makes Convert throw a FormatException. The result
        /// goes through the property setter, so true means the ID was handled, not that the value
        /// was stored. For example, Threshold "-25.3" returns true but is rejected by the step
        /// check. IDs not listed go to base.SetValue.
        /// </summary>
        public override bool SetValue(
            CLocationID locationid,
            uint propertyid,
            object value)
        {
            bool retVal = false;

            object obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is CAGC)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.EPropertyIDs.Threshold:
                            Threshold = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case (uint)Constants.EPropertyIDs.Target:
                            Target = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case (uint)Constants.EPropertyIDs.Attack:
                            Attack = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case (uint)Constants.EPropertyIDs.Enable:
                            Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case (uint)Constants.EPropertyIDs.Gain:
                            Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        default:
                            retVal = base.SetValue(
                                locationid,
                                propertyid,
                                value);
                            break;
                    }
                }
                else
                {
                    retVal = ((dynamic)obj).SetValue(
                                locationid,
                                propertyid,
                                value);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Room-path twin of SetValue, with the same en-US conversion, setter clamping and base
        /// fallback. The target is resolved with GetRoomObject.
        /// </summary>
        public override bool SetRoomValue(
            CLocationID roomlocationid,
            uint propertyid,
            object value)
        {
            bool retVal = false;

            object obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is CAGC)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.EPropertyIDs.Threshold:
                            Threshold = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case (uint)Constants.EPropertyIDs.Target:
                            Target = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case (uint)Constants.EPropertyIDs.Attack:
                            Attack = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case (uint)Constants.EPropertyIDs.Enable:
                            Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case (uint)Constants.EPropertyIDs.Gain:
                            Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        default:
                            retVal = base.SetRoomValue(
                                roomlocationid,
                                propertyid,
                                value);
                            break;
                    }
                }
                else
                {
                    retVal = ((dynamic)obj).SetRoomValue(
                                roomlocationid,
                                propertyid,
                                value);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Stack-path twin of SetValue. With GetStackObject returning null in this class, it
        /// returns false without converting value.
        /// </summary>
        public override bool SetStackValue(
            CLocationID stacklocationid,
            uint propertyid,
            object value)
        {
            bool retVal = false;

            object obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is CAGC)
                {
                    switch (propertyid)
                    {
                        case (uint)Constants.EPropertyIDs.Threshold:
                            Threshold = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case (uint)Constants.EPropertyIDs.Target:
                            Target = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case (uint)Constants.EPropertyIDs.Attack:
                            Attack = Convert.ToUInt16(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case (uint)Constants.EPropertyIDs.Enable:
                            Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        case (uint)Constants.EPropertyIDs.Gain:
                            Gain = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            retVal = true;
                            break;
                        default:
                            retVal = base.SetStackValue(
                                stacklocationid,
                                propertyid,
                                value);
                            break;
                    }
                }
                else
                {
                    retVal = ((dynamic)obj).SetStackValue(
                                stacklocationid,
                                propertyid,
                                value);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Builds a new object through the copy constructor, so the clone starts with defaults and
        /// then takes every value and both paths from this object.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CAGC(this);
        }


        /// <summary>
        /// Matches only this object, and only when RoomLocationID equals the given path. A null
        /// locationid is passed to CLocationID.Equals as is.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            // Measurement of if object exists at specified locationid
            CBaseObject objectptr = null;

            // Check if this object is stored in the room node
            if (RoomLocationID.Equals(locationid))
            {
                objectptr = this;
            }

            return objectptr;
        }


        /// <summary>
        /// Always returns false: this type holds no child room objects, so a match on the parent
        /// path changes nothing.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid,
            CBaseObject obj)
        {
            // Can't add objects to this type
            bool retVal = false;

            if (obj == null)
                return false;

            if (RoomLocationID.Equals(parentlocationid))
            {
                // intentionally left blank
            }

            return retVal;
        }

        /// <summary>
        /// Always returns false for the same reason. No child room object is ever removed.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Can't remove objects from this type
            bool retVal = false;

            if (RoomLocationID.Equals(parentlocationid))
            {
                // intentionally left blank
            }

            return retVal;
        }

        /// <summary>
        /// Room path becomes the given prefix plus the last node of LocationID. For example, room
        /// nodes [R1, R2] and LocationID [D1, D2, A] give [R1, R2, A]. This needs LocationID to
        /// hold at least one node, so SetLocationNodes must run first. With addNode false, the
        /// caller's array itself is stored.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;

            CIDNode[] tempnodes = nodes;
            if (addNode)
            {
                tempnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }

            RoomLocationID.IDNode = tempnodes;
        }


        // Not part of this object, pass down this call.
        // Does not do anything here.
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        /// <summary>
        /// Returns null for every path, which makes GetStackValue and SetStackValue no-ops in this
        /// class.
        /// </summary>
        public override CBaseObject GetStackObject(
            CLocationID locationid)
        {
            // Measurement of if object exists at specified locationid
            CBaseObject objectptr = null;

            return objectptr;
        }

        /// <summary>
        /// Returns false for every input, so no stack object is ever stored here.
        /// </summary>
        public override bool SetStackObject(
            CLocationID stacklocationid,
            CBaseObject obj)
        {
            bool retVal = false;

            if (stacklocationid == null)
                return false;

            return retVal;
        }


        /// <summary>
        /// Runs the base removal first, then resets whichever of this object's paths equals
        /// locationid to a fresh, empty CLocationID. Setting LocationID or RoomLocationID this way
        /// raises their change notifications.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
            {
                return;
            }

            base.RemoveObjectAndChildren(locationid, exactMatch);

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
        /// Sets a property by name. The direct casts unbox, so obj must be boxed as exactly the
        /// property's type: a boxed int for Attack, or a double for Threshold, throws
        /// InvalidCastException. Known names return true even when the setter clamps or rejects the
        /// value. Location names replace the reference, as the properties do.
        /// </summary>
        public override bool SetObjectProperty(
            string name,
            object obj)
        {
            bool retVal = true;

            switch (name)
            {
                case "Threshold":
                    Threshold = (decimal)obj;
                    break;
                case "Target":
                    Target = (decimal)obj;
                    break;
                case "Attack":
                    Attack = (ushort)obj;
                    break;
                case "Enable":
                    Enable = (byte)obj;
                    break;
                case "Gain":
                    Gain = (decimal)obj;
                    break;
                case "LocationID":
                    LocationID = (CLocationID)obj;
                    break;
                case "RoomLocationID":
                    RoomLocationID = (CLocationID)obj;
                    break;
                default:
                    retVal = base.SetObjectProperty(
                        name,
                        obj);
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Read side of SetObjectProperty. Unknown names fall through to the base, and the location
        /// entries return the live CLocationID objects, not copies.
        /// </summary>
        public override object GetObjectProperty(
            string name)
        {
            switch (name)
            {
                case "Threshold":
                    return Threshold;
                case "Target":
                    return Target;
                case "Attack":
                    return Attack;
                case "Enable":
                    return Enable;
                case "Gain":
                    return Gain;
                case "LocationID":
                    return LocationID;
                case "RoomLocationID":
                    return RoomLocationID;
                default:
                    return base.GetObjectProperty(
                        name);
            }
        }

        /// <summary>
        /// Builds a new element and adds it to rootNode only after every part succeeds, so a
        /// failure part way leaves rootNode untouched. The element is named "AGC", or name plus
        /// "_AGC" (e.g. "Mic_AGC"). Base data is written into it first, then the values, preserved
        /// attributes, both paths and preserved child elements.
        /// </summary>
        public override bool ToXml(
            ref XElement rootNode,
            string name = "",
            uint index = 0)
        {
            // Exit if null
            if (rootNode == null)
                return false;

            bool bRetVal;

            try
            {
                string rName = (String.IsNullOrEmpty(name) ? "AGC" : name + "_AGC");
                // Synthesize root node
                var element = new XElement(rName);

                // Set attributes, these are set regardless of new or old
                element.SetAttributeValue("XmlArrayIndex", index);

                bRetVal = base.ToXml(
                    ref element,
                    "");
                // exit if not successful
                if (bRetVal == false)
                {
                    return bRetVal;
                }

                // XAttribute formats decimals culture-invariant, with a dot separator, which
                // matches the en-US parsing in FromXml.
                element.SetAttributeValue("Threshold", Threshold);

                element.SetAttributeValue("Target", Target);

                element.SetAttributeValue("Attack", Attack);

                element.SetAttributeValue("Enable", Enable);
   
                element.SetAttributeValue("Gain", Gain);
                

                // Re-emitted after the known attributes. SetAttributeValue replaces an attribute
                // of the same name, so a kept unknown attribute named like a known one would
                // overwrite it.
                foreach (XAttribute item in _UnknownAttributes)
                {
                    element.SetAttributeValue(item.Name, item.Value);
                }


                CLocationID id = LocationID;
                if (id != null)
                {
                    bRetVal = id.ToXml(
                        ref element,
                        "LocationID");
                    // exit if not successful
                    if (bRetVal == false)
                    {
                        return bRetVal;
                    }
                }
                CLocationID rmId = RoomLocationID;
                if (rmId != null)
                {
                    bRetVal = rmId.ToXml(
                        ref element,
                        "RoomLocationID");
                    // exit if not successful
                    if (bRetVal == false)
                    {
                        return bRetVal;
                    }
                }


                // Preserved unknown elements come last, after the two path elements.
                foreach (XElement item in _UnknownNodes)
                {
                    element.Add(item);
                }

                // Add element onto rootNode
                rootNode.Add(element);
            }
            catch (ArgumentException)
            {
                bRetVal = false;
                // exit if not successful
            }

            return bRetVal;
        }

        /// <summary>
        /// Reads attributes first, then child elements, from rootNode itself (the name parameter is
        /// not used here). Values go through the setters, so out-of-range input is clamped, e.g.
        /// Threshold="-60" becomes -50, and empty or whitespace values keep the current value. A
        /// non-numeric value makes Convert throw, and nothing here catches that exception. A failed
        /// child load returns false at once.
        /// </summary>
        public override bool FromXml(
            XElement rootNode,
            string name = "",
            bool isCopy = false,
            bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            // Exit if null
            if (rootNode == null)
                return false;

            bool bRetVal = true;

            // Clear unknowns
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // This flag defers notifier from going off.
            // We'll fire it after the components
            // are done being set.
            if (sendNotifications == false)
                _SendNotification = false;


            foreach (XAttribute item in rootNode.Attributes())
            {
                switch (item.Name.LocalName)
                {
                    case "Threshold":
                        if (String.IsNullOrEmpty(item.Value) == false &&
                            String.IsNullOrWhiteSpace(item.Value) == false)
                        {
                            Threshold = Convert.ToDecimal(item.Value, new CultureInfo("en-US"));
                        }
                        break;

                    case "Target":
                        if (String.IsNullOrEmpty(item.Value) == false &&
                            String.IsNullOrWhiteSpace(item.Value) == false)
                        {
                            Target = Convert.ToDecimal(item.Value, new CultureInfo("en-US"));
                        }
                        break;

                    case "Attack":
                        if (String.IsNullOrEmpty(item.Value) == false &&
                            String.IsNullOrWhiteSpace(item.Value) == false)
                        {
                            Attack = Convert.ToUInt16(item.Value, new CultureInfo("en-US"));
                        }
                        break;

                    case "Enable":
                        if (String.IsNullOrEmpty(item.Value) == false &&
                            String.IsNullOrWhiteSpace(item.Value) == false)
                        {
                            Enable = Convert.ToByte(item.Value, new CultureInfo("en-US"));
                        }
                        break;

                    case "Gain":
                        if (String.IsNullOrEmpty(item.Value) == false &&
                            String.IsNullOrWhiteSpace(item.Value) == false)
                        {
                            Gain = Convert.ToDecimal(item.Value, new CultureInfo("en-US"));
                        }
                        break;


                    // Ignore the version and array position
                    case "XmlArrayIndex":
                        if (String.IsNullOrEmpty(item.Value) == false &&
                            String.IsNullOrWhiteSpace(item.Value) == false)
                        {
                            uint i = Convert.ToUInt32(item.Value, new CultureInfo("en-US"));
                        }
                        break;

                    // Any attribute not listed is kept so that ToXml writes it back unchanged.
                    default:
                        _UnknownAttributes.Add(item);
                        break;
                }
            }

            foreach (XElement item in rootNode.Elements())
            {
                switch (item.Name.LocalName)
                {
                    // Both element name forms are accepted for each part, so either naming style
                    // loads the same data.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        bRetVal = base.FromXml(
                            item,
                            "",
                            isCopy: isCopy,
                            sendNotifications: sendNotifications);
                        if (bRetVal == false)
                        {
                            return bRetVal;
                        }
                        break;

                    case "LocationID":
                    case "LocationID_LocationID":
                        // A copy keeps its own paths: location elements are skipped entirely and
                        // are not kept as unknowns either.
                        if (isCopy)
                            continue;

                        bRetVal = LocationID.FromXml(
                            item,
                            "",
                            isCopy: isCopy,
                            sendNotifications: sendNotifications);
                        if (bRetVal == false)
                        {
                            return bRetVal;
                        }
                        break;

                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (isCopy)
                            continue;

                        bRetVal = RoomLocationID.FromXml(
                            item,
                            "",
                            isCopy: isCopy,
                            sendNotifications: sendNotifications);
                        if (bRetVal == false)
                        {
                            return bRetVal;
                        }
                        break;

                    // Unrecognized child elements are kept for ToXml to write back.
                    default:
                        _UnknownNodes.Add(item);
                        break;
                }
            }

            // allow property notifications to be fired.
            // The changes have all been made. The component
            // objects have thier own notifies so they
            // shouldn't nedd this call.
            if (sendNotifications == false)
            {
                _SendNotification = true;

                // One summary notification under the name "CAGC" replaces the per-property ones
                // that were held back during the load.
                OnPropertyChanged("CAGC");
            }

            return bRetVal;
        }

        /// <summary>
        /// Drops every preserved unknown attribute and element here and in both paths, so the next
        /// ToXml writes only known data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            LocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
        }

        /// <summary>
        /// Works in thousandths: the value times 1000 is rounded to a whole number by
        /// Convert.ToInt64, then checked against -50000..0 and for a multiple of 500. For example,
        /// -25.5 gives -25500, which is valid, and -25.3 gives -25300 with remainder -300, which is
        /// invalid. Because of the rounding, -25.0004 becomes -25000 and passes.
        /// </summary>
        protected static bool IsValidThreshold(decimal threshold)
        {
            bool bRetVal = true;

            if (Convert.ToInt64(threshold * 1000) < Convert.ToInt64(50000 * (-1)) || Convert.ToInt64(threshold * 1000) > Convert.ToInt64(0))
            {
                bRetVal = false;
            }
            else if (Convert.ToInt64(threshold * 1000) % Convert.ToInt64(500) != 0 && threshold != 0)
            {
                bRetVal = false;
            }


            return bRetVal;
        }
        
        /// <summary>
        /// Same thousandths scheme with bounds -30000..20000 and a 500 step. For example, 19.5
        /// gives 19500, which is valid, and 0.2 gives remainder 200, which is invalid.
        /// </summary>
        protected static bool IsValidTarget(decimal target)
        {
            bool bRetVal = true;

            if (Convert.ToInt64(target * 1000) < Convert.ToInt64(30000 * (-1)) || Convert.ToInt64(target * 1000) > Convert.ToInt64(20000))
            {
                bRetVal = false;
            }
            else if (Convert.ToInt64(target * 1000) % Convert.ToInt64(500) != 0 && target != 20)
            {
                bRetVal = false;
            }


            return bRetVal;
        }
        
        /// <summary>
        /// Any remainder by 1 is zero, so every whole number from 100 to 10000 passes and only the
        /// range test can reject.
        /// </summary>
        protected static bool IsValidAttack(ushort attack)
        {
            bool bRetVal = true;

            if (attack < 100 || attack > 10000)
            {
                bRetVal = false;
            }
            else if ((attack - 100) % 1 != 0 && attack != 10000)
            {
                bRetVal = false;
            }


            return bRetVal;
        }
        
        /// <summary>
        /// A byte is never negative and any remainder by 1 is zero, so exactly 0, 1 and 2 pass.
        /// </summary>
        protected static bool IsValidEnable(byte enable)
        {
            bool bRetVal = true;

            if (enable < 0 || enable > 2)
            {
                bRetVal = false;
            }
            else if (enable % 1 != 0 && enable != 2)
            {
                bRetVal = false;
            }


            return bRetVal;
        }
        
        /// <summary>
        /// Thousandths check with bounds -65000..20000 and a 500 step. For example, -64.5 gives
        /// -64500, which is valid, and 3.25 gives 3250 with remainder 250, which is invalid.
        /// </summary>
        protected static bool IsValidGain(decimal gain)
        {
            bool bRetVal = true;

            if (Convert.ToInt64(gain * 1000) < Convert.ToInt64(65000 * (-1)) || Convert.ToInt64(gain * 1000) > Convert.ToInt64(20000))
            {
                bRetVal = false;
            }
            else if (Convert.ToInt64(gain * 1000) % Convert.ToInt64(500) != 0 && gain != 20)
            {
                bRetVal = false;
            }


            return bRetVal;
        }


        /// <summary>
        /// Convenience comparisons that delegate to CLocationID.Equals on each path.
        /// </summary>
        public bool LocationIDEquals(CLocationID other)
        {
            return LocationID.Equals(other);
        }
        
        public bool RoomLocationIDEquals(CLocationID other)
        {
            return RoomLocationID.Equals(other);
        }


        #region ----- Helper Methods ------
        /// <summary>
        /// Child lookups for GetObject are handed to RoomLocationID's own GetObject. objectptr
        /// starts null, so that call is always made.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject objectptr = null;
            // The necessary values were not found.
            if (objectptr == null)
            {
                objectptr = RoomLocationID.GetObject(locationid);
            }
            return objectptr;
        }

        /// <summary>
        /// Mirror of GetObjectFromChild: room child lookups are handed to the LocationID member's
        /// GetRoomObject.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object objectptr = null;
            // The necessary values were not found.
            if (objectptr == null)
            {
                objectptr = LocationID.GetRoomObject(roomlocationid);
            }
            return objectptr;
        }
        #endregion


        /// <summary>
        /// Empty hook run at the end of both the default constructor and the copy constructor.
        /// </summary>
        public void ExtInitializer()
        {
        }
        #endregion
    }
}
