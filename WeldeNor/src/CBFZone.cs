/*
 * Holds a zone's seven settings (Mute, TalkerHeight, BeamWidth, Enable, IsActiveLive, X, Y) and
 * two location paths, and exposes them to the object tree by numeric property ID, by property name
 * and as XML. The byte and decimal setters clamp to static limits, and all seven setters check
 * validity and raise PropertyChanged, so defaults, copies, ID-based SetValue, name-based
 * SetObjectProperty and FromXml share one set of rules. Path-based calls first resolve a target
 * through GetObject, GetRoomObject or GetStackObject, then either read or write this zone's values
 * or forward the call dynamically to the resolved object. SetLocationNodes must give LocationID
 * its path before SetRoomLocationNodes runs, because the room path copies LocationID's last node.
 * Reading and writing XML keeps unrecognised attributes and child elements, so they survive a
 * round trip.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Inherits addressing and base XML handling from CBaseObject; the overrides here add the
    /// zone's own values and pair LocationID with RoomLocationID for lookups that go past this
    /// zone.
    /// </summary>
    public class CBFZone : CBaseObject, INotifyPropertyChanged
    {
        #region "Private Variable(s)"

        /// <summary>
        /// Backing fields for the seven values; only the matching property setters write them,
        /// after clamping and validation.
        /// </summary>
        private byte _Mute;
        private byte _TalkerHeight;
        private byte _BeamWidth;
        private byte _Enable;
        private bool _IsActiveLive;
        private decimal _X;
        private decimal _Y;
        /// <summary>
        /// Both location IDs start as fresh objects, so SetDefaultValues, SetValues and FromXml can
        /// update them in place; they become null only if null is assigned through the property or
        /// through SetObjectProperty.
        /// </summary>
        private CLocationID _LocationID = new CLocationID();
        private CLocationID _RoomLocationID = new CLocationID();

        #endregion

        #region "Constructor(s)"

        /// <summary>
        /// Applies defaults through the setters. TalkerHeight, Enable, X and Y therefore raise
        /// change notifications, while Mute, BeamWidth and IsActiveLive do not, because their
        /// defaults equal the fields' initial values.
        /// </summary>
        public CBFZone()
        {
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Starts from defaults through this(), then copies every value and both location paths
        /// from bfzone through SetValues; a null bfzone leaves the defaults in place.
        /// </summary>
        public CBFZone(CBFZone bfzone) : this()
        {
            SetValues(bfzone);
            ExtInitializer();
        }

        /// <summary>
        /// Builds a default zone, then writes it through ToXml as a new child element of rootNode,
        /// using name to form the element name.
        /// </summary>
        public CBFZone(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        #endregion

        #region "Properties(s)"

        /// <summary>
        /// Type tag for the object tree; SetLocationNodes also stores it, cast to uint, in the node
        /// that addresses this zone.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.BFZone;
            }
        }

        [MacroEnabled(EMacroControlType.Combo)]
        [DisplayName("Mute")]
        [DisplayType(typeof(EBoolean))]
        public virtual byte Mute
        {
            get { return _Mute; }
            set
            {
                // Setter pipeline shared by the byte and decimal values: ignore an equal value,
                // clamp to [MuteMin, MuteMax], store only if IsValidMute accepts, then notify. For
                // example, 5 is clamped to 2 and stored.
                if (value != _Mute)
                {
                    byte propTmp = value;
                    
                    if (propTmp > MuteMax)
                    {
                        propTmp = MuteMax;
                    }
                    
                    // MuteMin is 0, so this branch cannot fire for a byte; it only matters if
                    // MuteMin is raised.
                    if (propTmp < MuteMin)
                    {
                        propTmp = MuteMin;
                    }

                    if (IsValidMute(propTmp))
                    {
                        _Mute = propTmp;
                    }

                    // Fires whenever the incoming value differed from the stored one, even if the
                    // stored value ends up unchanged. Example: setting 7 when Mute is already 2
                    // clamps to 2, stores 2 and still notifies.
                    OnPropertyChanged("Mute");
                }
            }
        }

        public virtual byte TalkerHeight
        {
            get { return _TalkerHeight; }
            set
            {
                if (value != _TalkerHeight)
                {
                    byte propTmp = value;
                    
                    // Example: 15 clamps to TalkerHeightMax 10; with increment 1 the validation
                    // then passes, so 10 is stored.
                    if (propTmp > TalkerHeightMax)
                    {
                        propTmp = TalkerHeightMax;
                    }
                    
                    if (propTmp < TalkerHeightMin)
                    {
                        propTmp = TalkerHeightMin;
                    }

                    if (IsValidTalkerHeight(propTmp))
                    {
                        _TalkerHeight = propTmp;
                    }

                    OnPropertyChanged("TalkerHeight");
                }
            }
        }

        public virtual byte BeamWidth
        {
            get { return _BeamWidth; }
            set
            {
                if (value != _BeamWidth)
                {
                    byte propTmp = value;
                    
                    // BeamWidth accepts 0 to 2; a value such as 200 clamps to 2 before validation.
                    if (propTmp > BeamWidthMax)
                    {
                        propTmp = BeamWidthMax;
                    }
                    
                    if (propTmp < BeamWidthMin)
                    {
                        propTmp = BeamWidthMin;
                    }

                    if (IsValidBeamWidth(propTmp))
                    {
                        _BeamWidth = propTmp;
                    }

                    OnPropertyChanged("BeamWidth");
                }
            }
        }

        public virtual byte Enable
        {
            get { return _Enable; }
            set
            {
                if (value != _Enable)
                {
                    byte propTmp = value;
                    
                    // Enable runs 0 to 2 with default 1; larger bytes clamp to 2.
                    if (propTmp > EnableMax)
                    {
                        propTmp = EnableMax;
                    }
                    
                    if (propTmp < EnableMin)
                    {
                        propTmp = EnableMin;
                    }

                    if (IsValidEnable(propTmp))
                    {
                        _Enable = propTmp;
                    }

                    OnPropertyChanged("Enable");
                }
            }
        }

        public virtual bool IsActiveLive
        {
            get { return _IsActiveLive; }
            set
            {
                // A bool has no bounds to clamp, so only the equality test and IsValidIsActiveLive
                // guard the flag.
                if (value != _IsActiveLive)
                {
                    bool propTmp = value;
                    
                    if (IsValidIsActiveLive(propTmp))
                    {
                        _IsActiveLive = propTmp;
                    }

                    OnPropertyChanged("IsActiveLive");
                }
            }
        }

        public virtual decimal X
        {
            get { return _X; }
            set
            {
                if (value != _X)
                {
                    decimal propTmp = value;
                    
                    // Clamps to ±75.000 first, so 80 becomes 75.000. IsValidX can still reject a
                    // value off the 0.010 grid, such as 3.456: _X then keeps its old value, but
                    // PropertyChanged still fires.
                    if (propTmp > XMax)
                    {
                        propTmp = XMax;
                    }
                    
                    if (propTmp < XMin)
                    {
                        propTmp = XMin;
                    }

                    if (IsValidX(propTmp))
                    {
                        _X = propTmp;
                    }

                    OnPropertyChanged("X");
                }
            }
        }

        public virtual decimal Y
        {
            get { return _Y; }
            set
            {
                if (value != _Y)
                {
                    decimal propTmp = value;
                    
                    // Same rules as X. For example, -100 clamps to -75.000 and is stored, because
                    // -75000 is a multiple of the 10-thousandths step.
                    if (propTmp > YMax)
                    {
                        propTmp = YMax;
                    }
                    
                    if (propTmp < YMin)
                    {
                        propTmp = YMin;
                    }

                    if (IsValidY(propTmp))
                    {
                        _Y = propTmp;
                    }

                    OnPropertyChanged("Y");
                }
            }
        }
        
        /// <summary>
        /// Replaces the reference with no equality test or validation, so every assignment
        /// notifies, and null is accepted.
        /// </summary>
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set
            {
                _LocationID = value;
                OnPropertyChanged("LocationID");
            }
        }
        
        /// <summary>
        /// Works like LocationID; RemoveObjectAndChildren uses this setter to install an empty
        /// path.
        /// </summary>
        public CLocationID RoomLocationID
        {
            get { return _RoomLocationID; }
            set
            {
                _RoomLocationID = value;
                OnPropertyChanged("RoomLocationID");
            }
        }

        #endregion

        #region "Property Members"

        /// <summary>
        /// Static metadata for each value. Max, Min, Default and Increment drive clamping, defaults
        /// and the IsValid* step checks. The *PropertyID values equal the literal case labels in
        /// GetValue, SetValue and their room and stack variants, so changing an ID means changing
        /// those switches too.
        /// </summary>
        public static byte MuteMax
        {
            get { return 2; }
        }

        public static byte MuteMin
        {
            get { return 0; }
        }

        public static byte MuteDefault
        {
            get { return 0; }
        }

        public static byte MuteIncrement
        {
            get { return 1; }
        }
        
        public static byte MutePrecision
        {
            get { return 1; }
        }

        public static bool MuteReadOnly
        {
            get { return false; }
        }

        public static uint MuteArrayCount
        {
            get { return 0; }
        }

        public static string MuteDescription
        {
            get { return "0 = off and 1 = on"; }
        }

        public static uint MutePropertyID
        {
            get { return 197; }
        }

        public static byte TalkerHeightMax
        {
            get { return 10; }
        }

        public static byte TalkerHeightMin
        {
            get { return 0; }
        }

        public static byte TalkerHeightDefault
        {
            get { return 4; }
        }

        public static byte TalkerHeightIncrement
        {
            get { return 1; }
        }
        
        public static byte TalkerHeightPrecision
        {
            get { return 1; }
        }

        public static bool TalkerHeightReadOnly
        {
            get { return false; }
        }

        public static uint TalkerHeightArrayCount
        {
            get { return 0; }
        }

        public static string TalkerHeightDescription
        {
            get { return "TalkerHeight will state how high a person is sitting from the floor"; }
        }

        public static uint TalkerHeightPropertyID
        {
            get { return 550; }
        }

        public static byte BeamWidthMax
        {
            get { return 2; }
        }

        public static byte BeamWidthMin
        {
            get { return 0; }
        }

        public static byte BeamWidthDefault
        {
            get { return 0; }
        }

        public static byte BeamWidthIncrement
        {
            get { return 1; }
        }
        
        public static byte BeamWidthPrecision
        {
            get { return 1; }
        }

        public static bool BeamWidthReadOnly
        {
            get { return false; }
        }

        public static uint BeamWidthArrayCount
        {
            get { return 0; }
        }

        public static string BeamWidthDescription
        {
            get { return "BeamWidth is the width of a beam. 0=35, 1=45, 2=55"; }
        }

        public static uint BeamWidthPropertyID
        {
            get { return 551; }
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
            get { return 1; }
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

        public static uint EnablePropertyID
        {
            get { return 66256; }
        }

        /// <summary>
        /// Uses the same layout as the numeric metadata, but the IsActiveLive setter does not
        /// clamp, so IsActiveLiveMax and IsActiveLiveMin are never read by it.
        /// </summary>
        public static bool IsActiveLiveMax
        {
            get { return true; }
        }

        public static bool IsActiveLiveMin
        {
            get { return false; }
        }

        public static bool IsActiveLiveDefault
        {
            get { return false; }
        }

        public static bool IsActiveLiveIncrement
        {
            get { return true; }
        }
        
        public static byte IsActiveLivePrecision
        {
            get { return 1; }
        }

        public static bool IsActiveLiveReadOnly
        {
            get { return false; }
        }

        public static uint IsActiveLiveArrayCount
        {
            get { return 0; }
        }

        public static string IsActiveLiveDescription
        {
            get { return "IsActiveLive will state when connected whether the beam is active or not"; }
        }

        public static uint IsActiveLivePropertyID
        {
            get { return 66365; }
        }

        public static decimal XMax
        {
            get { return 75.000m; }
        }

        public static decimal XMin
        {
            get { return -75.000m; }
        }

        public static decimal XDefault
        {
            get { return 1.000m; }
        }

        /// <summary>
        /// With IsValidX scaling by 1000, this 0.010 increment becomes a step of 10 thousandths.
        /// </summary>
        public static decimal XIncrement
        {
            get { return 0.010m; }
        }
        
        public static byte XPrecision
        {
            get { return 2; }
        }

        public static bool XReadOnly
        {
            get { return false; }
        }

        public static uint XArrayCount
        {
            get { return 0; }
        }

        public static string XDescription
        {
            get { return "X is a value that represents the horizontal coordinate point."; }
        }

        public static uint XPropertyID
        {
            get { return 66374; }
        }

        public static decimal YMax
        {
            get { return 75.000m; }
        }

        public static decimal YMin
        {
            get { return -75.000m; }
        }

        public static decimal YDefault
        {
            get { return 1.000m; }
        }

        public static decimal YIncrement
        {
            get { return 0.010m; }
        }
        
        public static byte YPrecision
        {
            get { return 2; }
        }

        public static bool YReadOnly
        {
            get { return false; }
        }

        public static uint YArrayCount
        {
            get { return 0; }
        }

        public static string YDescription
        {
            get { return "Y is a value that represents the vertical coordinate point."; }
        }

        public static uint YPropertyID
        {
            get { return 66375; }
        }

        #endregion

        #region "Method(s)"

        /// <summary>
        /// Resets base fields first, then each value through its setter so clamping and
        /// notifications apply, then resets both location IDs in place rather than replacing them.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Mute = MuteDefault;
            TalkerHeight = TalkerHeightDefault;
            BeamWidth = BeamWidthDefault;
            Enable = EnableDefault;
            IsActiveLive = IsActiveLiveDefault;
            X = XDefault;
            Y = YDefault;
            LocationID.SetDefaultValues();
            RoomLocationID.SetDefaultValues();
        }

        /// <summary>
        /// Returns silently for null or a non-CBFZone argument. Values go through the setters, so
        /// an out-of-range source value is clamped. The location IDs are filled through their own
        /// SetValues, so this object keeps its own CLocationID instances.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null || !(obj is CBFZone)) { return; }
            CBFZone bfzone = (CBFZone)obj;
            base.SetValues(obj);
            Mute = bfzone.Mute;
            TalkerHeight = bfzone.TalkerHeight;
            BeamWidth = bfzone.BeamWidth;
            Enable = bfzone.Enable;
            IsActiveLive = bfzone.IsActiveLive;
            X = bfzone.X;
            Y = bfzone.Y;
            LocationID.SetValues(bfzone.LocationID);
            RoomLocationID.SetValues(bfzone.RoomLocationID);
        }
        
        /// <summary>
        /// Value equality: requires a CBFZone, base equality, all seven values equal and both
        /// location IDs equal. Decimals compare numerically, so 1.0m matches 1.000m.
        /// </summary>
        public override bool Equals(object other)
        {
            CBFZone otherType = other as CBFZone;
            
            return otherType != null && base.Equals(other) 
                && Mute == otherType.Mute 
                && TalkerHeight == otherType.TalkerHeight 
                && BeamWidth == otherType.BeamWidth 
                && Enable == otherType.Enable 
                && IsActiveLive == otherType.IsActiveLive 
                && X == otherType.X 
                && Y == otherType.Y 
                && LocationID.Equals(otherType.LocationID) 
                && RoomLocationID.Equals(otherType.RoomLocationID);
        }
        
        /// <summary>
        /// Uses only the base hash. Since Equals also requires base.Equals, zones that are equal
        /// here have equal base fields, so the hash stays consistent as long as base hashing
        /// follows base equality.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Combines the base check with each per-value validator; any single failure makes the
        /// result false.
        /// </summary>
        public override bool IsValid()
        {
            bool valid = true;

            if (!base.IsValid() || !IsValidMute(Mute)
                || !IsValidTalkerHeight(TalkerHeight)
                || !IsValidBeamWidth(BeamWidth)
                || !IsValidEnable(Enable)
                || !IsValidIsActiveLive(IsActiveLive)
                || !IsValidX(X)
                || !IsValidY(Y))
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Builds this zone's address as the parent path plus one trailing node that holds
        /// ObjectIndex and the BFZone type. Example: parents [P1, P2] give [P1, P2, Z]. A null
        /// nodes argument or addNode false leaves LocationID unchanged.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes != null)
            {
                if (addNode)
                {
                    CIDNode bfZoneNode = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.BFZone };
                    // A new array one longer than nodes is allocated, so the caller's array itself
                    // is not modified.
                    CIDNode[] lnodes = new CIDNode[nodes.Length + 1];
                    
                    for (int i = 0; i < nodes.Length; i++)
                    {
                        lnodes[i] = nodes[i];
                    }

                    lnodes[lnodes.Length - 1] = bfZoneNode;
                    LocationID.IDNode = lnodes;
                }
            }
        }

        /// <summary>
        /// Treats LocationID as a prefix of locationid. An exact match returns this zone, a longer
        /// path that starts with this zone's path goes to GetObjectFromChild, and a mismatch, a
        /// shorter path or null gives null. Example: with its own path [A,B], a request for [A,B,C]
        /// goes to the child lookup, while [A,X] returns null.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (locationid != null && LocationID.IDNode.Length <= locationid.IDNode.Length)
            {
                bool equals = true;

                // Compares node by node over this zone's path length only; the length check above
                // keeps the index within locationid's nodes.
                for (ushort i = 0; i < LocationID.IDNode.Length; i++)
                {
                    if (!LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        equals = false;
                        break;
                    }
                }

                if (equals)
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

        /// <summary>
        /// On an exact match, obj's values are copied into this zone; otherwise the path is
        /// resolved through GetObject and the found object copies them. True means a target was
        /// found; CBFZone.SetValues returns without change when obj is not a CBFZone.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool success = false;

            if (locationid != null)
            {
                if (LocationID.Equals(locationid))
                {
                    SetValues(obj);
                    success = true;
                }
                else
                {
                    CBaseObject lobj = GetObject(locationid);
                    
                    if (lobj != null)
                    {
                        lobj.SetValues(obj);
                        success = true;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Room-path counterpart of SetObject. It matches RoomLocationID exactly, or else resolves
        /// through GetRoomObject, which in this class also matches only exactly, so the else branch
        /// finds nothing unless a subclass overrides GetRoomObject.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool success = false;

            if (roomlocationid != null)
            {
                if (RoomLocationID.Equals(roomlocationid))
                {
                    SetValues(obj);
                    success = true;
                }
                else
                {
                    CBaseObject lobj = GetRoomObject(roomlocationid);
                    
                    if (lobj != null)
                    {
                        lobj.SetValues(obj);
                        success = true;
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Resolves locationid with GetObject. If the target is a CBFZone, the property ID selects
        /// one of this instance's seven values, boxed; an unknown ID gives null. Any other target
        /// receives the same call through dynamic dispatch, bound at run time.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object val = null;
            
            object obj = GetObject(locationid);
            
            if (obj != null)
            {
                if (obj is CBFZone)
                {
                    // The case labels are the *PropertyID values: 197 Mute, 550 TalkerHeight, 551
                    // BeamWidth, 66256 Enable, 66365 IsActiveLive, 66374 X, 66375 Y.
                    switch (propertyid)
                    {
                        case 197:
                            val = Mute;
                            break;

                        case 550:
                            val = TalkerHeight;
                            break;

                        case 551:
                            val = BeamWidth;
                            break;

                        case 66256:
                            val = Enable;
                            break;

                        case 66365:
                            val = IsActiveLive;
                            break;

                        case 66374:
                            val = X;
                            break;

                        case 66375:
                            val = Y;
                            break;

                        default:
                        break;
                    }
                }
                else
                {
                    // Bound at run time; if the target type has no matching GetValue, the runtime
                    // binder throws.
                    val = ((dynamic)obj).GetValue(locationid, propertyid);
                }
            }

            return val;
        }

        /// <summary>
        /// Same dispatch as GetValue, but the target is found by room path through GetRoomObject,
        /// which here matches only RoomLocationID exactly.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object val = null;
            
            object obj = GetRoomObject(roomlocationid);
            
            if (obj != null)
            {
                if (obj is CBFZone)
                {
                    switch (propertyid)
                    {
                        case 197:
                            val = Mute;
                            break;

                        case 550:
                            val = TalkerHeight;
                            break;

                        case 551:
                            val = BeamWidth;
                            break;

                        case 66256:
                            val = Enable;
                            break;

                        case 66365:
                            val = IsActiveLive;
                            break;

                        case 66374:
                            val = X;
                            break;

                        case 66375:
                            val = Y;
                            break;

                        default:
                        break;
                    }
                }
                else
                {
                    val = ((dynamic)obj).GetRoomValue(roomlocationid, propertyid);
                }
            }

            return val;
        }

        /// <summary>
        /// Stack-path variant. GetStackObject in this class returns null, so this returns null
        /// unless a subclass overrides it.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object val = null;
            
            object obj = GetStackObject(stacklocationid);
            
            if (obj != null)
            {
                if (obj is CBFZone)
                {
                    switch (propertyid)
                    {
                        case 197:
                            val = Mute;
                            break;

                        case 550:
                            val = TalkerHeight;
                            break;

                        case 551:
                            val = BeamWidth;
                            break;

                        case 66256:
                            val = Enable;
                            break;

                        case 66365:
                            val = IsActiveLive;
                            break;

                        case 66374:
                            val = X;
                            break;

                        case 66375:
                            val = Y;
                            break;

                        default:
                        break;
                    }
                }
                else
                {
                    val = ((dynamic)obj).GetStackValue(stacklocationid, propertyid);
                }
            }

            return val;
        }

        /// <summary>
        /// Converts value with the en-US culture, so strings use '.' as the decimal separator
        /// ('1.5' parses as 1.5), then assigns through the setter for clamping and validation.
        /// Returns true for any known ID even if the setter rejected the value; unknown IDs are
        /// passed to base.SetValue.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool result = false;
            
            object obj = GetObject(locationid);
            
            if (obj != null)
            {
                if (obj is CBFZone)
                {
                    switch (propertyid)
                    {
                        case 197:
                            // Convert.ToByte throws OverflowException outside 0 to 255 before
                            // clamping can apply. For example, 5 converts and then clamps to 2,
                            // but 300 throws.
                            Mute = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 550:
                            TalkerHeight = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 551:
                            BeamWidth = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 66256:
                            Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 66365:
                            // A string must read 'True' or 'False', in any case; a number converts
                            // as nonzero meaning true.
                            IsActiveLive = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 66374:
                            // Out-of-range X clamps to ±75.000. An off-grid value such as 0.005 is
                            // rejected by IsValidX and left unstored, yet the method still reports
                            // true.
                            X = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 66375:
                            Y = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        default:
                            result = base.SetValue(locationid, propertyid, value);
                        break;
                    }
                }
                else
                {
                    result = ((dynamic)obj).SetValue(locationid, propertyid, value);
                }
            }

            return result;
        }

        /// <summary>
        /// Room-path counterpart of SetValue. It resolves through GetRoomObject, so in this class
        /// only an exact RoomLocationID match reaches the switch.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool result = false;
            
            object obj = GetRoomObject(roomlocationid);
            
            if (obj != null)
            {
                if (obj is CBFZone)
                {
                    switch (propertyid)
                    {
                        case 197:
                            Mute = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 550:
                            TalkerHeight = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 551:
                            BeamWidth = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 66256:
                            Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 66365:
                            IsActiveLive = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 66374:
                            X = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 66375:
                            Y = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        default:
                            result = base.SetRoomValue(roomlocationid, propertyid, value);
                        break;
                    }
                }
                else
                {
                    result = ((dynamic)obj).SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return result;
        }

        /// <summary>
        /// Stack-path counterpart. Because GetStackObject returns null here, this returns false
        /// unless a subclass overrides the lookup.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool result = false;
            
            object obj = GetStackObject(stacklocationid);
            
            if (obj != null)
            {
                if (obj is CBFZone)
                {
                    switch (propertyid)
                    {
                        case 197:
                            Mute = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 550:
                            TalkerHeight = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 551:
                            BeamWidth = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 66256:
                            Enable = Convert.ToByte(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 66365:
                            IsActiveLive = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 66374:
                            X = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        case 66375:
                            Y = Convert.ToDecimal(value, new CultureInfo("en-US"));
                            result = true;
                        break;

                        default:
                            result = base.SetStackValue(stacklocationid, propertyid, value);
                        break;
                    }
                }
                else
                {
                    result = ((dynamic)obj).SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return result;
        }
        
        /// <summary>
        /// Copies through the copy constructor, so the clone gets its own CLocationID instances,
        /// filled through SetValues.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CBFZone(this);
        }

        /// <summary>
        /// Exact match only, with no prefix handling or descent as in GetObject; any path not equal
        /// to RoomLocationID returns null.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            
            if (RoomLocationID.Equals(locationid))
            {
                obj = this;
            }

            return obj;
        }

        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool success = false;
            
            if (obj == null)
            {
                return false;
            }

            bool equals = RoomLocationID.Equals(parentlocationid);
            
            return success;
        }

        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool success = false;

            bool equals = RoomLocationID.Equals(parentlocationid);
            
            return success;
        }

        /// <summary>
        /// Sets the room path to nodes, optionally followed by this zone's own node, which is the
        /// last entry of LocationID. SetLocationNodes must have run first, since an empty
        /// LocationID path makes the index -1 and throws. Example: room [R1] with LocationID [P1,
        /// Z] gives [R1, Z]. Null nodes leaves the room path unchanged.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
            {
                return;
            }

            CIDNode[] lNodes = nodes;
            
            if (addNode)
            {
                // LINQ Append produces a new sequence, and ToArray copies it, so the caller's
                // array is not modified.
                lNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }

            RoomLocationID.IDNode = lNodes;
        }

        /// <summary>
        /// Ignores its arguments; no stack path is stored for this zone.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            return;
        }

        /// <summary>
        /// Returns null, so stack-based get and set calls resolve no object in this class.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            return obj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool success = false;
            if (stacklocationid == null)
            {
                return false;
            }


            return success;
        }

        /// <summary>
        /// Lets the base handle removal first. Then, where either path equals locationid exactly,
        /// it is replaced with a new empty CLocationID through its setter, which raises a
        /// notification. exactMatch is passed only to the base.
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
        /// Name-based write. Value types are unboxed with direct casts, so obj must be exactly the
        /// property's type: a boxed int for Mute throws InvalidCastException, and null throws for
        /// these value types. Returns true for known names even if the setter rejected the value;
        /// unknown names go to the base.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool result = true;
            switch (name)
            {
                case "Mute":
                    Mute = (byte)obj;
                    break;

                case "TalkerHeight":
                    TalkerHeight = (byte)obj;
                    break;

                case "BeamWidth":
                    BeamWidth = (byte)obj;
                    break;

                case "Enable":
                    Enable = (byte)obj;
                    break;

                case "IsActiveLive":
                    IsActiveLive = (bool)obj;
                    break;

                case "X":
                    X = (decimal)obj;
                    break;

                case "Y":
                    Y = (decimal)obj;
                    break;

                // Replaces the location IDs by reference here, unlike SetValues, which fills the
                // existing instances.
                case "LocationID":
                    LocationID = (CLocationID)obj;
                    break;

                case "RoomLocationID":
                    RoomLocationID = (CLocationID)obj;
                    break;

                default:
                    result = base.SetObjectProperty(name, obj);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Name-based read: value types come back boxed, the location IDs as the live instances,
        /// and unknown names from the base.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            object obj = null;
            switch (name)
            {
                case "Mute":
                    obj = Mute;
                    break;

                case "TalkerHeight":
                    obj = TalkerHeight;
                    break;

                case "BeamWidth":
                    obj = BeamWidth;
                    break;

                case "Enable":
                    obj = Enable;
                    break;

                case "IsActiveLive":
                    obj = IsActiveLive;
                    break;

                case "X":
                    obj = X;
                    break;

                case "Y":
                    obj = Y;
                    break;

                case "LocationID":
                    obj = LocationID;
                    break;

                case "RoomLocationID":
                    obj = RoomLocationID;
                    break;

                default:
                    obj = base.GetObjectProperty(name);
                    break;
            }

            return obj;
        }

        /// <summary>
        /// Builds the element detached and adds it to rootNode only after every step succeeds, so
        /// an early failure or an ArgumentException leaves rootNode unchanged. The element is named
        /// 'BFZone', or name + '_BFZone' when a name is given.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }

            bool success;
            
            try
            {
                XElement objNode = new XElement(string.IsNullOrEmpty(name) ? "BFZone" : name + "_BFZone");
                // Records index as an attribute; it is 0 when the caller passes none.
                objNode.SetAttributeValue("XmlArrayIndex", index);

                // Base fields are written into objNode before the zone's own attributes; if the
                // base fails, the method returns before anything reaches rootNode.
                success = base.ToXml(ref objNode);
                if (!success) { return success; }

                // Values are written as attributes in XML formatting (bools as 'true'/'false',
                // decimals with '.'), which the en-US parsing in FromXml reads back.
                objNode.SetAttributeValue("Mute", Mute);

                objNode.SetAttributeValue("TalkerHeight", TalkerHeight);

                objNode.SetAttributeValue("BeamWidth", BeamWidth);

                objNode.SetAttributeValue("Enable", Enable);

                objNode.SetAttributeValue("IsActiveLive", IsActiveLive);

                objNode.SetAttributeValue("X", X);

                objNode.SetAttributeValue("Y", Y);

                // Writes back the attributes FromXml did not recognise, so unknown data survives a
                // read and write cycle.
                foreach (XAttribute attribute in _UnknownAttributes)
                {
                    objNode.SetAttributeValue(attribute.Name, attribute.Value);
                }

                // Location IDs are written as child elements; a null one is left out.
                if (LocationID != null)
                {
                    success = LocationID.ToXml(ref objNode, "LocationID");
                    if (!success) { return success; }
                }

                if (RoomLocationID != null)
                {
                    success = RoomLocationID.ToXml(ref objNode, "RoomLocationID");
                    if (!success) { return success; }
                }

                // Unknown child elements kept by FromXml are appended after the known children.
                foreach (XElement node in _UnknownNodes)
                {
                    objNode.Add(node);
                }
                
                rootNode.Add(objNode);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is turned into false; other exceptions reach the caller.
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Reads a zone from rootNode. Attributes set the seven values through the setters, known
        /// child elements fill the base fields and location IDs, and anything else is kept for
        /// ToXml. An unparsable value throws from Convert and is not caught here.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // Runs before the null check, so the mapping is initialised even when rootNode is
            // null.
            Constants.InitPropertyTypeMapping();

            if (rootNode == null)
            {
                return false;
            }

            bool success = true;

            // Clears unknown data from any earlier read, so it does not pile up across calls.
            _UnknownAttributes.Clear();            
            _UnknownNodes.Clear();

            // With sendNotifications false, per-property notifications are turned off for the
            // read, and one 'CBFZone' notification is raised at the end.
            if (!sendNotifications) { _SendNotification = false; }

            var values = from attribs in rootNode.Attributes()
                         select attribs;
            
            foreach (XAttribute attribute in values)
            {
                switch (attribute.Name.LocalName)
                {
                    case "Mute":
                    // IsNullOrWhiteSpace already covers empty strings, so a blank attribute leaves
                    // the current value. A parsed value is still clamped: Mute='9' stores 2.
                    if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                    {
                        Mute = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                    }

                    break;

                    case "TalkerHeight":
                    if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                    {
                        TalkerHeight = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                    }

                    break;

                    case "BeamWidth":
                    if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                    {
                        BeamWidth = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                    }

                    break;

                    case "Enable":
                    if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                    {
                        Enable = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                    }

                    break;

                    case "IsActiveLive":
                    if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                    {
                        IsActiveLive = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                    }

                    break;

                    case "X":
                    if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                    {
                        // Parsed with '.' as the decimal separator. '12.345' is within range but
                        // off the 0.010 grid, so X keeps its previous value.
                        X = Convert.ToDecimal(attribute.Value, new CultureInfo("en-US"));
                    }

                    break;

                    case "Y":
                    if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                    {
                        Y = Convert.ToDecimal(attribute.Value, new CultureInfo("en-US"));
                    }

                    break;
                    
                    // Listed so it does not land in _UnknownAttributes, where ToXml would write it
                    // over the new index.
                    case "XmlArrayIndex":
                    if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                    {
                        uint arrIndex = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                    }
                        
                    break;

                    // Attributes not handled above are kept as they are, for ToXml to write back.
                    default:
                        _UnknownAttributes.Add(attribute);
                    break;
                    }
            }
            var nodes = from node in rootNode.Elements()
                        select node;

            foreach (XElement node in nodes)
            {
                switch (node.Name.LocalName)
                {
                    // Both the plain and the suffixed name forms are accepted for each known
                    // child; a failed child read returns false at once.
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        success = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!success) { return success; }
                        break;
                    
                    case "LocationID":
                    case "LocationID_LocationID":
                        // When isCopy is true the location IDs are skipped, so a copied zone keeps
                        // its own addresses rather than the source's.
                        if (!isCopy)
                        {
                            success = LocationID.FromXml(node, "", isCopy, sendNotifications);
                            if (!success) { return success; }
                        }
                        break;

                    case "RoomLocationID":
                    case "RoomLocationID_LocationID":
                        if (!isCopy)
                        {
                            success = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
                            if (!success) { return success; }
                        }
                        break;

                    // Other child elements are kept for ToXml.
                    default:
                        _UnknownNodes.Add(node);
                    break;
                }
            }

            if (!sendNotifications) { _SendNotification = true; OnPropertyChanged("CBFZone"); }

            return success;
        }

        /// <summary>
        /// Drops the kept unknown XML here and in both location IDs, so the next ToXml writes only
        /// known data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            LocationID.ClearExtraNodes();
            RoomLocationID.ClearExtraNodes();
        }

        /// <summary>
        /// Rejects values outside [MuteMin, MuteMax], then values off the increment grid counted
        /// from zero; Max is always allowed. With increment 1, every in-range byte passes: 2 is
        /// valid and 3 is not.
        /// </summary>
        protected static bool IsValidMute(byte mute)
        {
            bool valid = true;

            if (mute > MuteMax || mute < MuteMin)
            {
                valid = false;
            }
            else
            {
                if (mute % MuteIncrement != 0 && mute != MuteMax)
                {
                    valid = false;
                }
            }

            return valid;
        }

        /// <summary>
        /// Same rule over 0 to 10. The setter clamps first, so calls coming through it only see
        /// in-range values.
        /// </summary>
        protected static bool IsValidTalkerHeight(byte talkerheight)
        {
            bool valid = true;

            if (talkerheight > TalkerHeightMax || talkerheight < TalkerHeightMin)
            {
                valid = false;
            }
            else
            {
                if (talkerheight % TalkerHeightIncrement != 0 && talkerheight != TalkerHeightMax)
                {
                    valid = false;
                }
            }

            return valid;
        }

        /// <summary>
        /// Same rule over 0 to 2 with step 1.
        /// </summary>
        protected static bool IsValidBeamWidth(byte beamwidth)
        {
            bool valid = true;

            if (beamwidth > BeamWidthMax || beamwidth < BeamWidthMin)
            {
                valid = false;
            }
            else
            {
                if (beamwidth % BeamWidthIncrement != 0 && beamwidth != BeamWidthMax)
                {
                    valid = false;
                }
            }

            return valid;
        }

        /// <summary>
        /// Same rule over 0 to 2 with step 1.
        /// </summary>
        protected static bool IsValidEnable(byte enable)
        {
            bool valid = true;

            if (enable > EnableMax || enable < EnableMin)
            {
                valid = false;
            }
            else
            {
                if (enable % EnableIncrement != 0 && enable != EnableMax)
                {
                    valid = false;
                }
            }

            return valid;
        }

        protected static bool IsValidIsActiveLive(bool isactivelive)
        {
            bool valid = true;

            if (isactivelive == false && isactivelive == true)
            {
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Works in thousandths: x*1000 is converted to long, with Convert rounding to the nearest
        /// integer and halves to even. The range is -75000 to 75000 and the step is 10, so 12.34
        /// gives 12340 and passes, while 12.345 gives 12345, leaves remainder 5 and fails. XMax
        /// itself skips the step check.
        /// </summary>
        protected static bool IsValidX(decimal x)
        {
            bool valid = true;

            if (Convert.ToInt64(x * 1000) < Convert.ToInt64(XMin * 1000) || Convert.ToInt64(x * 1000) > Convert.ToInt64(XMax * 1000))
            {
                valid = false;
            }
            else
            {
                if (Convert.ToInt64(x * 1000) % Convert.ToInt64(XIncrement * 1000) != 0 && x != XMax)
                {
                    valid = false;
                }
            }

            return valid;
        }

        /// <summary>
        /// Same thousandths check for Y. -0.01 gives -10, remainder 0, so it is valid; -0.005 gives
        /// -5, remainder -5, so it is invalid.
        /// </summary>
        protected static bool IsValidY(decimal y)
        {
            bool valid = true;

            if (Convert.ToInt64(y * 1000) < Convert.ToInt64(YMin * 1000) || Convert.ToInt64(y * 1000) > Convert.ToInt64(YMax * 1000))
            {
                valid = false;
            }
            else
            {
                if (Convert.ToInt64(y * 1000) % Convert.ToInt64(YIncrement * 1000) != 0 && y != YMax)
                {
                    valid = false;
                }
            }

            return valid;
        }

        /// <summary>
        /// Both helpers just call CLocationID.Equals on the matching path.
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
        /// Child lookup for GetObject: a path deeper than this zone is passed to
        /// RoomLocationID.GetObject.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (obj == null)
            {
                obj = RoomLocationID.GetObject(locationid);
            }

            return obj;
        }

        /// <summary>
        /// The reverse pairing: room-object lookups from children go through
        /// LocationID.GetRoomObject.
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

        /// <summary>
        /// Has no body; both the default and the copy constructor call it after their values are
        /// set.
        /// </summary>
        public void ExtInitializer()
        {
        }

        #endregion

    }
}
