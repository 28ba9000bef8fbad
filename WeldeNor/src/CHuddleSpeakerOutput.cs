using System;
using System.Linq;
using System.Globalization;
using System.Xml.Linq;
using System.ComponentModel;
using System.Linq.Expressions;

namespace WeldeNor
{
    /// <summary>
    /// HuddleSpeakerOutput. Contains the settings for a huddle speaker output.
    /// </summary>
    public class CHuddleSpeakerOutput : CChannel, WeldeNor.IChannel, System.ComponentModel.INotifyPropertyChanged, WeldeNor.IOutput, System.IDisposable, WeldeNor.IHaveGraphicEqualizer, WeldeNor.IHaveLimiter
        
    {
        #region Private Properties

        /// <summary>
        /// Each child starts as its own default instance, so the child accessors used in
        /// SetDefaultValues and SetValues have an object to act on.
        /// </summary>
        private CGraphicEqualizer _GraphicEqualizer = new CGraphicEqualizer();
        private CLimiter _Limiter = new CLimiter();
        private CPreGainMeter _PreGainMeter = new CPreGainMeter();
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();
        private CPostProcessMeter _PostProcessMeter = new CPostProcessMeter();
        
        #endregion //Private Properties

        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="HuddleSpeakerOutput" /> class.
        /// </summary>
        public CHuddleSpeakerOutput()
        {
            // Defaults are applied first and ExtInitializer runs afterwards, so the meter types it
            // sets are not overwritten by the meters' own SetDefaultValues.
            SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Initializes an instance of the <see cref="HuddleSpeakerOutput" /> class from another instance.
        /// </summary>
        /// <param name="huddlespeakeroutput">Instance that is copied from.</param>
        public CHuddleSpeakerOutput(CHuddleSpeakerOutput huddlespeakeroutput) : this()
        {
            // this() has already applied defaults and meter types. ExtInitializer runs again after
            // the copy, so the meters end up with types 1, 2 and 3 whatever the source meters
            // held.
            SetValues(huddlespeakeroutput);
            ExtInitializer();
        }

        /// <summary>
        /// Initializes an instance of the <see cref="HuddleSpeakerOutput" /> class and writes its values into an xml element.
        /// </summary>
        /// <param name="rootNode">Root node the xml of this instance's values is added to.</param>
        /// <param name="name">Root name to use for the root node.</param>
        public CHuddleSpeakerOutput(ref XElement rootNode, string name = "") : this()
        {
            // Writes a default-valued instance into rootNode. The bool result of ToXml is
            // discarded, so a failed write leaves rootNode unchanged and nothing reports it.
            ToXml(ref rootNode, name);
        }

        #endregion Constructors

        #region Dispose

        /// <summary>
        /// Disposes of this object's resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes of this object's resources.
        /// </summary>
        /// <param name="disposing">A <see cref="bool"/> representing whether the instance should dispose of resources.</param>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion Dispose

        #region Properties

        /// <summary>
        /// Gets the type of this instance.
        /// </summary>
        public override Constants.EDataType DataType { get{ return Constants.EDataType.HuddleSpeakerOutput; } }

        private byte _Polarity;
        /// <summary>
        /// Gets or sets the Polarity for this instance. Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only).
        /// </summary>
        public virtual byte Polarity
        {
            get { return _Polarity; }
            set 
            {
                // Setting the current value returns early and raises no PropertyChanged.
                if (value == _Polarity) return;

                byte newValue = value;
                    // Values above 2 are clamped before validation, so 7 is stored as 2 (toggle)
                    // rather than being rejected.
                    if (newValue > 2) newValue = 2;
                if (newValue < 0) newValue = 0;                
                // The change is announced after the stored value is updated.
                if (IsValidPolarity(newValue)) _Polarity = newValue;
                OnPropertyChanged("Polarity"); 
            }
        }

        #region Read Only Property Polarity

        /// <summary>
        /// Gets the read only value for max of Polarity.
        /// </summary>
        public static byte PolarityMax{ get{return 2;}}

        /// <summary>
        /// Gets the read only value for min of Polarity.
        /// </summary>
        public static byte PolarityMin{ get{return 0;}}

        /// <summary>
        /// Gets the read only value for default of Polarity.
        /// </summary>
        public static byte PolarityDefault{ get{return 0;}}

        /// <summary>
        /// Gets the read only value for increment of Polarity.
        /// </summary>
        public static byte PolarityIncrement{ get{return 1;}}

        /// <summary>
        /// Gets the read only value for precision of Polarity. Determines how many decimal places.
        /// </summary>
        public static byte PolarityPrecision{ get{return 1;}}

        /// <summary>
        /// Gets the read only value for whether Polarity is read only.
        /// </summary>
        public static bool PolarityReadOnly{ get{return false;}}

        /// <summary>
        /// Gets the read only value for how many entries are in the Polarity array.
        /// </summary>
        public static uint PolarityArrayCount{ get{return 0;}}

        /// <summary>
        /// Gets the read only Description for Polarity.
        /// </summary>
        public static string PolarityDescription{ get{return "Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only).";}}

        /// <summary>
        /// Gets the read only PropertyID for Polarity.
        /// </summary>
        public static uint PolarityPropertyID{ get{return 95;}}
     
        #endregion Read Only Property Polarity

        private bool _ReferenceUsed;
        /// <summary>
        /// Gets or sets the ReferenceUsed for this instance. ReferenceUsed will state whether or not the standard reference for an output is being used.
        /// </summary>
        public virtual bool ReferenceUsed
        {
            get { return _ReferenceUsed; }
            set 
            {
                // Setting the current value returns early and raises no PropertyChanged.
                if (value == _ReferenceUsed) return;

                bool newValue = value;
                if (IsValidReferenceUsed(newValue)) _ReferenceUsed = newValue;
                OnPropertyChanged("ReferenceUsed"); 
            }
        }

        #region Read Only Property ReferenceUsed

        /// <summary>
        /// Gets the read only value for max of ReferenceUsed.
        /// </summary>
        public static bool ReferenceUsedMax{ get{return true;}}

        /// <summary>
        /// Gets the read only value for min of ReferenceUsed.
        /// </summary>
        public static bool ReferenceUsedMin{ get{return false;}}

        /// <summary>
        /// Gets the read only value for default of ReferenceUsed.
        /// </summary>
        public static bool ReferenceUsedDefault{ get{return false;}}

        /// <summary>
        /// Gets the read only value for increment of ReferenceUsed.
        /// </summary>
        public static bool ReferenceUsedIncrement{ get{return true;}}

        /// <summary>
        /// Gets the read only value for precision of ReferenceUsed. Determines how many decimal places.
        /// </summary>
        public static byte ReferenceUsedPrecision{ get{return 1;}}

        /// <summary>
        /// Gets the read only value for whether ReferenceUsed is read only.
        /// </summary>
        public static bool ReferenceUsedReadOnly{ get{return false;}}

        /// <summary>
        /// Gets the read only value for how many entries are in the ReferenceUsed array.
        /// </summary>
        public static uint ReferenceUsedArrayCount{ get{return 0;}}

        /// <summary>
        /// Gets the read only Description for ReferenceUsed.
        /// </summary>
        public static string ReferenceUsedDescription{ get{return "ReferenceUsed will state whether or not the standard reference for an output is being used.";}}

        /// <summary>
        /// Gets the read only PropertyID for ReferenceUsed.
        /// </summary>
        public static uint ReferenceUsedPropertyID{ get{return 542;}}
     
        #endregion Read Only Property ReferenceUsed

        /// <summary>
        /// Gets or sets the GraphicEqualizer for this instance.
        /// </summary>
        public CGraphicEqualizer GraphicEqualizer { get{ return _GraphicEqualizer; } set { _GraphicEqualizer = value; OnPropertyChanged("GraphicEqualizer"); } }
        /// <summary>
        /// Gets or sets the Limiter for this instance.
        /// </summary>
        public CLimiter Limiter { get{ return _Limiter; } set { _Limiter = value; OnPropertyChanged("Limiter"); } }
        /// <summary>
        /// Gets or sets the PreGainMeter for this instance.
        /// </summary>
        public CPreGainMeter PreGainMeter { get{ return _PreGainMeter; } set { _PreGainMeter = value; OnPropertyChanged("PreGainMeter"); } }
        /// <summary>
        /// Gets or sets the PostGainMeter for this instance.
        /// </summary>
        public CPostGainMeter PostGainMeter { get{ return _PostGainMeter; } set { _PostGainMeter = value; OnPropertyChanged("PostGainMeter"); } }
        /// <summary>
        /// Gets or sets the PostProcessMeter for this instance.
        /// </summary>
        public CPostProcessMeter PostProcessMeter { get{ return _PostProcessMeter; } set { _PostProcessMeter = value; OnPropertyChanged("PostProcessMeter"); } }
        #endregion //Properties Methods

        #region Methods

        /// <summary>
        /// Sets the default values for this instance of HuddleSpeakerOutput.
        /// </summary>
        public override void SetDefaultValues()
        {
            // Base defaults are applied before this class's own fields and children.
            base.SetDefaultValues();
            this.Polarity = 0;
            this.ReferenceUsed = false;                                    GraphicEqualizer.SetDefaultValues();
            Limiter.SetDefaultValues();
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
            PostProcessMeter.SetDefaultValues();
            
        }

        /// <summary>
        /// Sets the values for this instance of HuddleSpeakerOutput from an existing instance.
        /// </summary>
        /// <param name="obj">Instance to copy values from.</param>
        public override void SetValues(CBaseObject obj)
        {
            if(obj == null) return;
            // A null argument or an object of another type is ignored and leaves this instance
            // unchanged.
            CHuddleSpeakerOutput huddlespeakeroutput = obj as CHuddleSpeakerOutput;
            if (huddlespeakeroutput == null) return;
            // Base values are copied first, then polarity and reference flag, then each child
            // copies from the matching child of the source.
            base.SetValues(huddlespeakeroutput);
            // This goes through the property setter, so clamping applies and a PropertyChanged is
            // raised only if the value differs.
            this.Polarity = huddlespeakeroutput.Polarity;
            this.ReferenceUsed = huddlespeakeroutput.ReferenceUsed;            GraphicEqualizer.SetValues(huddlespeakeroutput.GraphicEqualizer);
            Limiter.SetValues(huddlespeakeroutput.Limiter);
            PreGainMeter.SetValues(huddlespeakeroutput.PreGainMeter);
            PostGainMeter.SetValues(huddlespeakeroutput.PostGainMeter);
            PostProcessMeter.SetValues(huddlespeakeroutput.PostProcessMeter);
            
        }

        /// <summary>
        /// Check if this instance of HuddleSpeakerOutput is equal to another object.
        /// </summary>
        /// <param name="other">Object to compare to.</param>
        /// <returns>A <see cref="bool"/> representing whether these instances are equal.</returns>
        public override bool Equals(object other)
        {
            // Returns false for null or any other type.
            CHuddleSpeakerOutput huddlespeakeroutput = other as CHuddleSpeakerOutput;
            if(huddlespeakeroutput == null) return false;            return (
                    base.Equals(other)                    && ( this.Polarity == huddlespeakeroutput.Polarity )                    && ( this.ReferenceUsed == huddlespeakeroutput.ReferenceUsed )                    && ( GraphicEqualizer.Equals( huddlespeakeroutput.GraphicEqualizer ) )                    && ( Limiter.Equals( huddlespeakeroutput.Limiter ) )                    && ( PreGainMeter.Equals( huddlespeakeroutput.PreGainMeter ) )                    && ( PostGainMeter.Equals( huddlespeakeroutput.PostGainMeter ) )                    && ( PostProcessMeter.Equals( huddlespeakeroutput.PostProcessMeter ) )                    );
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns>>A <see cref="int"/> representing the hash code of this instance.</returns>
        public override int GetHashCode()
        {
            // Only the base hash is used. Instances that differ only in polarity, reference flag
            // or children can therefore share a hash code.
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks if this instance has valid values.
        /// </summary>
        /// <returns>A <see cref="bool"/> representing whether this instance has valid values.</returns>
        public override bool IsValid()
        {
            return (base.IsValid()
                && IsValidPolarity(this.Polarity)
                && IsValidReferenceUsed(this.ReferenceUsed));
        }

        /// <summary>
        /// Sets the location for this instance using the array of IDNodes.
        /// </summary>
        /// <param name="nodes">Array of IDNodes to this instance's location with.</param>
        /// <param name="addNode">bool representing whether to add a node to the array.</param>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // A null path leaves both this location and the children's locations untouched.
            if (nodes == null) return;
            if(addNode == true)
            {
                // This node is appended to the parent's path. For example, a parent path of 2
                // nodes gives this instance a 3-node LocationID.
                CIDNode newHuddleSpeakerOutputNode = new CIDNode { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.HuddleSpeakerOutput } ;
                CIDNode[] newNodes = new CIDNode[nodes.Length + 1];
                for(int i = 0; i < nodes.Length; i++)
                {
                    newNodes[i] = nodes[i];
                }
                newNodes[newNodes.Length - 1] = newHuddleSpeakerOutputNode;
                LocationID.IDNode = newNodes;
            }
            
            // The base receives the already extended path with addNode false, so no node is added
            // twice. Each child is then given addNode true and appends its own node.
            base.SetLocationNodes(LocationID.IDNode, false);GraphicEqualizer.SetLocationNodes(LocationID.IDNode, true);
            Limiter.SetLocationNodes(LocationID.IDNode, true);
            PreGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostProcessMeter.SetLocationNodes(LocationID.IDNode, true);
        }

        /// <summary>
        /// Gets a CBaseObject from this instance or its children from Location ID.
        /// </summary>
        /// <param name="locationid">CLocationID to check with.</param>
        /// <returns>CBaseObject Gotten from the Location ID.</returns>
        public override CBaseObject GetObject(WeldeNor.CLocationID locationid)
        {
            CBaseObject rObj = null;
            // A null location matches nothing and returns null.
            if(locationid == null) return rObj;

            CLocationID thislocation = this.LocationID;
            // This instance matches only when its path is a prefix of the requested one. A shorter
            // request always returns null.
            if(thislocation.IDNode.Length <= locationid.IDNode.Length)
            {
                bool bThis = true;
                for(ushort i = 0; i < thislocation.IDNode.Length; i++)
                {
                    if(!thislocation.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        bThis = false;
                        break;
                    }
                }
                if(bThis == true)
                {
                    // An equal-length match returns this instance. A longer one is looked up in
                    // the children.
                    if(locationid.IDNode.Length > thislocation.IDNode.Length)
                    {
                        rObj = GetObjectFromChild(locationid);
                        return rObj;                    }
                    rObj = this;
                    return rObj;
                }
            }
            return rObj;
        }

        /// <summary>
        /// Sets the object from this instance from Location ID.
        /// </summary>
        /// <param name="locationid">CLocationID to check with.</param>
        /// <returns>bool representing success.</returns>
        public override bool SetObject(WeldeNor.CLocationID locationid, CBaseObject obj)
        {
            bool rVal = false;
            if(locationid == null) return rVal;

            return rVal;
        }

        /// <summary>
        /// Sets a room object from this instance from Location ID.
        /// </summary>
        /// <param name="roomlocationid">CLocationID to check with.</param>
        /// <param name="obj">CBaseObject to set the value to.</param>
        /// <returns>bool representing success.</returns>
        public override bool SetRoomObject(WeldeNor.CLocationID roomlocationid, CBaseObject obj)
        {
            bool rVal = false;
            if(roomlocationid == null) return rVal;

            return rVal;
        }

        /// <summary>
        /// Gets a value of an object in this instance from its location.
        /// </summary>
        /// <param name="locationid">CLocationID to check with.</param>
        /// <param name="propertyid">uint PropertyID to search for.</param>
        /// <returns>object from this location.</returns>
        public override object GetValue(WeldeNor.CLocationID locationid, uint propertyid)
        {
            object rVal = null;
            // The object is held as dynamic so the later GetValue call is bound to the runtime
            // type of the found child.
            dynamic objtochange = GetObject(locationid);
            if(objtochange != null)
            {
            // Only properties 95 and 542 are answered here. Other IDs go to the base for this
            // object, or to the found child.
            if(objtochange is CHuddleSpeakerOutput)
            {
            switch(propertyid)
            {
                case 95: //Polarity
                              rVal = this.Polarity; break;
                case 542: //ReferenceUsed
                              rVal = this.ReferenceUsed; break;
                default:
                    rVal = base.GetValue(locationid, propertyid);
                    break;
            }
            }
            else
            {
                rVal = objtochange.GetValue(locationid, propertyid);
            }
            }
            return rVal;
        }

        /// <summary>
        /// Gets a value of an object in this instance from its location for the room.
        /// </summary>
        /// <param name="roomlocationid">CLocationID to check with.</param>
        /// <param name="propertyid">uint PropertyID to search for.</param>
        /// <returns>object from this location.</returns>
        public override object GetRoomValue(WeldeNor.CLocationID roomlocationid, uint propertyid)
        {
            object rVal = null;
            // The object is held as dynamic so the later GetRoomValue call is bound to the runtime
            // type of the found child.
            dynamic objtochange = GetRoomObject(roomlocationid);
            if(objtochange != null)
            {
            if(objtochange is CHuddleSpeakerOutput)
            {
            switch(propertyid)
            {
                case 95: //Polarity
                              rVal = this.Polarity; break;
                case 542: //ReferenceUsed
                              rVal = this.ReferenceUsed; break;
                default:
                    rVal = base.GetRoomValue(roomlocationid, propertyid);
                    break;
            }
            }
            else
            {
                rVal = objtochange.GetRoomValue(roomlocationid, propertyid);
            }
            }
            return rVal;
        }

        /// <summary>
        /// Gets a value of an object in this instance for the stack from its location.
        /// </summary>
        /// <param name="stacklocationid">CLocationID to check with.</param>
        /// <param name="propertyid">uint PropertyID to search for.</param>
        /// <returns>object from this location.</returns>
        public override object GetStackValue(WeldeNor.CLocationID stacklocationid, uint propertyid)
        {
            object rVal = null;
            // The object is held as dynamic so the later GetStackValue call is bound to the
            // runtime type of the found child.
            dynamic objtochange = GetStackObject(stacklocationid);
            if(objtochange != null)
            {
            if(objtochange is CHuddleSpeakerOutput)
            {
            switch(propertyid)
            {
                case 95: //Polarity
                              rVal = this.Polarity; break;
                case 542: //ReferenceUsed
                              rVal = this.ReferenceUsed; break;
                default:
                    rVal = base.GetStackValue(stacklocationid, propertyid);
                    break;
            }
            }
            else
            {
                rVal = objtochange.GetStackValue(stacklocationid, propertyid);
            }
            }
            return rVal;
        }

        /// <summary>
        /// Sets a value of an object in this instance from its location.
        /// </summary>
        /// <param name="locationid">CLocationID to check with.</param>
        /// <param name="propertyid">uint PropertyID to search for.</param>
        /// <param name="value">object value to set to.</param>
        /// <returns>bool representing success.</returns>
        public override bool SetValue(WeldeNor.CLocationID locationid, uint propertyid, object value)
        {
            bool rVal = false;
            // The object is held as dynamic so SetValue is bound to the runtime type of the found
            // child.
            dynamic objtochange = GetObject(locationid);
            if(objtochange != null)
            {
            if(objtochange is CHuddleSpeakerOutput)
            {
            switch(propertyid)
            {
                case 95: //Polarity
                              // The conversion uses a fixed en-US culture, so string input parses
                              // the same on every machine. Convert.ToByte throws on non-numeric
                              // text or values above 255. Numbers within range are then clamped by
                              // the setter, so "5" is stored as 2.
                              this.Polarity = Convert.ToByte(value, new CultureInfo("en-US")); rVal = true; break;
                case 542: //ReferenceUsed
                              // Convert.ToBoolean accepts "True" or "False" in any case, or
                              // numbers, where nonzero gives true. Other text throws
                              // FormatException.
                              this.ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US")); rVal = true; break;
                default:
                    rVal = base.SetValue(locationid, propertyid, value);
                    break;
            }
            }
            else
            {
                rVal = objtochange.SetValue(locationid, propertyid, value);
            }
            }
            return rVal;
        }

        /// <summary>
        /// Sets a value of an object in this instance from its location for the room.
        /// </summary>
        /// <param name="roomlocationid">CLocationID to check with.</param>
        /// <param name="propertyid">uint PropertyID to search for.</param>
        /// <param name="value">object value to set to.</param>
        /// <returns>bool representing success.</returns>
        public override bool SetRoomValue(WeldeNor.CLocationID roomlocationid, uint propertyid, object value)
        {
            bool rVal = false;
            dynamic objtochange = GetRoomObject(roomlocationid);
            if(objtochange != null)
            {
            if(objtochange is CHuddleSpeakerOutput)
            {
            switch(propertyid)
            {
                case 95: //Polarity
                              // Same conversion and clamping as the location-based SetValue.
                              this.Polarity = Convert.ToByte(value, new CultureInfo("en-US")); rVal = true; break;
                case 542: //ReferenceUsed
                              this.ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US")); rVal = true; break;
                default:
                    rVal = base.SetRoomValue(roomlocationid, propertyid, value);
                    break;
            }
            }
            else
            {
                rVal = objtochange.SetRoomValue(roomlocationid, propertyid, value);
            }
            }
            return rVal;
        }

        /// <summary>
        /// Sets a value of an object in this instance from its location for the stack.
        /// </summary>
        /// <param name="stacklocationid">CLocationID to check with.</param>
        /// <param name="propertyid">uint PropertyID to search for.</param>
        /// <param name="value">object value to set to.</param>
        /// <returns>bool representing success.</returns>
        public override bool SetStackValue(WeldeNor.CLocationID stacklocationid, uint propertyid, object value)
        {
            bool rVal = false;
            dynamic objtochange = GetStackObject(stacklocationid);
            if(objtochange != null)
            {
            if(objtochange is CHuddleSpeakerOutput)
            {
            switch(propertyid)
            {
                case 95: //Polarity
                              // Same conversion and clamping as the location-based SetValue.
                              this.Polarity = Convert.ToByte(value, new CultureInfo("en-US")); rVal = true; break;
                case 542: //ReferenceUsed
                              this.ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US")); rVal = true; break;
                default:
                    rVal = base.SetStackValue(stacklocationid, propertyid, value);
                    break;
            }
            }
            else
            {
                rVal = objtochange.SetStackValue(stacklocationid, propertyid, value);
            }
            }
            return rVal;
        }

        /// <summary>
        /// Clone this instance.
        /// </summary>
        /// <returns>CBaseObject representing the cloned object.</returns>
        public override CBaseObject Clone()
        {
            // The copy constructor reapplies meter types after copying, so the clone's meters are
            // typed 1, 2 and 3.
            return new CHuddleSpeakerOutput(this);
        }

        /// <summary>
        /// Gets the room object for this instance or its children.
        /// </summary>
        /// <param name="locationid">CLocationID to check with.</param>
        /// <returns>CBaseObject Gotten from the Location ID.</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject rObj = null;
            // Only an exact room-location match returns this instance. Otherwise the children are
            // searched in fixed order and the first non-null result wins.
            if(RoomLocationID.Equals(locationid))
            {
                rObj = this;
            }
            else
            {                if(rObj == null) { rObj = GraphicEqualizer.GetRoomObject(locationid); }
                if(rObj == null) { rObj = Limiter.GetRoomObject(locationid); }
                if(rObj == null) { rObj = PreGainMeter.GetRoomObject(locationid); }
                if(rObj == null) { rObj = PostGainMeter.GetRoomObject(locationid); }
                if(rObj == null) { rObj = PostProcessMeter.GetRoomObject(locationid); }
            }
            return rObj;

        }

        /// <summary>
        /// Sets the Room object by the parent location.
        /// </summary>
        /// <param name="parentlocationid">CLocationID of the parent object to check with.</param>
        /// <param name="obj">CBaseObject to endup with.</param>
        /// <returns>bool Representing Success.</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool rVal = false;
            if(obj == null) return rVal;
            // The children are tried in order and the first to report success stops the search. A
            // null obj returns false without asking any child.
            if(rVal == false) { rVal = GraphicEqualizer.SetRoomObjectByParent(parentlocationid, obj); }            if(rVal == false) { rVal = Limiter.SetRoomObjectByParent(parentlocationid, obj); }            if(rVal == false) { rVal = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj); }            if(rVal == false) { rVal = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj); }            if(rVal == false) { rVal = PostProcessMeter.SetRoomObjectByParent(parentlocationid, obj); }            return rVal;
        }

        /// <summary>
        /// Removes a CBaseObject from Room Maps from Parent Location.
        /// </summary>
        /// <param name="parentlocationid">CLocationID of the parent object to check with.</param>
        /// <param name="rmlocationid">CLocationID to check with and remove.</param>
        /// <returns>bool Representing Success.</returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Every child is asked to remove, but only the PostProcessMeter result is returned.
            GraphicEqualizer.RemoveRoomObject(parentlocationid, rmlocationid);
            Limiter.RemoveRoomObject(parentlocationid, rmlocationid);
            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            return PostProcessMeter.RemoveRoomObject(parentlocationid, rmlocationid);

        }

        /// <summary>
        /// Sets the room location for this instance using the array of IDNodes.
        /// </summary>
        /// <param name="nodes">Array of IDNodes to this instance's location with.</param>
        /// <param name="addNode">bool representing whether to add a node to the array.</param>
        /// <param name="addParentNode">bool representing whether to add this instance's full location to the array.</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;
            CIDNode[] newNodes = nodes;
            // addParentNode takes precedence over addNode. It appends this instance's whole
            // LocationID, not just its last node.
            if (addParentNode)
            {
                newNodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if(addNode == true)
            {
                // This takes only this instance's own last location node. It requires LocationID
                // to hold at least one node, or indexing throws. For example, room nodes [R] plus
                // location [A, B] give [R, B].
                newNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }
            
            // The base gets the finished path with addNode false, so it adds no further node. The
            // children each append their own.
            base.SetRoomLocationNodes(newNodes, false);GraphicEqualizer.SetRoomLocationNodes(newNodes, true);
            Limiter.SetRoomLocationNodes(newNodes, true);
            PreGainMeter.SetRoomLocationNodes(newNodes, true);
            PostGainMeter.SetRoomLocationNodes(newNodes, true);
            PostProcessMeter.SetRoomLocationNodes(newNodes, true);

        }

        /// <summary>
        /// Sets the location for this instance using the array of IDNodes.
        /// </summary>
        /// <param name="nodes">Array of IDNodes to this instance's location with.</param>
        /// <param name="addNode">bool representing whether to add a node to the array.</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;
            // The path is passed through unchanged, and this instance records no stack node of its
            // own.
            GraphicEqualizer.SetStackLocationNodes(nodes, addNode);
            Limiter.SetStackLocationNodes(nodes, addNode);
            PreGainMeter.SetStackLocationNodes(nodes, addNode);
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
            PostProcessMeter.SetStackLocationNodes(nodes, addNode);

        }

        /// <summary>
        /// Gets the stack object for this instance or its children.
        /// </summary>
        /// <param name="locationid">CLocationID to check with.</param>
        /// <returns>CBaseObject Gotten from the Location ID.</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // Only children are searched here, so this method never returns this instance itself.
            CBaseObject rObj = null;
            {                if(rObj == null) { rObj = GraphicEqualizer.GetStackObject(locationid); }
                if(rObj == null) { rObj = Limiter.GetStackObject(locationid); }
                if(rObj == null) { rObj = PreGainMeter.GetStackObject(locationid); }
                if(rObj == null) { rObj = PostGainMeter.GetStackObject(locationid); }
                if(rObj == null) { rObj = PostProcessMeter.GetStackObject(locationid); }
            }
            return rObj;

        }

        /// <summary>
        /// Sets the stack object from this instance from Location ID.
        /// </summary>
        /// <param name="stacklocationid">CLocationID for this instance.</param>
        /// <param name="obj">Object to send</param>
        /// <returns>bool representing success.</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool rVal = false;
            if(stacklocationid == null) return rVal;

            return rVal;
        }

        /// <summary>
        /// Removes an object for this instance from Location ID and its children.
        /// </summary>
        /// <param name="locationid">CLocationID to check with.</param>
        /// <param name="exactMatch">bool representing whether to use an exact match to remove this instance or this instance's children.</param>
        public override void RemoveObjectAndChildren(WeldeNor.CLocationID locationid, bool exactMatch = false)
        {
            if(locationid == null) return;
            // The base removal runs before the children are examined.
            base.RemoveObjectAndChildren (locationid, exactMatch);
            // A child whose LocationID equals the target exactly is replaced by a new default
            // instance. Otherwise the removal is passed down into that child.
            if(GraphicEqualizer.LocationID.Equals(locationid))
            {
                GraphicEqualizer = new CGraphicEqualizer();
            }
            else
            {
                GraphicEqualizer.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if(Limiter.LocationID.Equals(locationid))
            {
                Limiter = new CLimiter();
            }
            else
            {
                Limiter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if(PreGainMeter.LocationID.Equals(locationid))
            {
                PreGainMeter = new CPreGainMeter();
            }
            else
            {
                PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if(PostGainMeter.LocationID.Equals(locationid))
            {
                PostGainMeter = new CPostGainMeter();
            }
            else
            {
                PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
            if(PostProcessMeter.LocationID.Equals(locationid))
            {
                PostProcessMeter = new CPostProcessMeter();
            }
            else
            {
                PostProcessMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }
        }

        /// <summary>
        /// Sets this instance's property by name.
        /// </summary>
        /// <param name="name">name of the property to get.</param>
        /// <param name="obj">object to set.</param>
        /// <returns>A <see cref="bool"/> representing success.</returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool rVal = true;
            switch(name)
            {
                case "Polarity":
                    // These are direct casts. A value of the wrong type, such as a boxed int for
                    // Polarity, throws InvalidCastException. Polarity still passes through its
                    // clamping setter.
                    Polarity = (byte)obj;
                    break;
                case "ReferenceUsed":
                    ReferenceUsed = (bool)obj;
                    break;
                case "GraphicEqualizer":
                    GraphicEqualizer = (CGraphicEqualizer)obj;
                    break;
                case "Limiter":
                    Limiter = (CLimiter)obj;
                    break;
                case "PreGainMeter":
                    PreGainMeter = (CPreGainMeter)obj;
                    break;
                case "PostGainMeter":
                    PostGainMeter = (CPostGainMeter)obj;
                    break;
                case "PostProcessMeter":
                    PostProcessMeter = (CPostProcessMeter)obj;
                    break;
                default:
                    // Unknown names are delegated, so the result comes from the base for anything
                    // not listed here.
                    rVal = base.SetObjectProperty(name, obj);
                    break;
            }
            return rVal;
        }

        /// <summary>
        /// Gets a property from this instance using its name.
        /// </summary>
        /// <param name="name">name of the property to get.</param>
        /// <returns>object representing the value of the property.</returns>
        public override object GetObjectProperty(string name)
        {
            switch(name)
            {
                case "Polarity":
                    return Polarity;
                case "ReferenceUsed":
                    return ReferenceUsed;
                case "GraphicEqualizer":
                    return GraphicEqualizer;
                case "Limiter":
                    return Limiter;
                case "PreGainMeter":
                    return PreGainMeter;
                case "PostGainMeter":
                    return PostGainMeter;
                case "PostProcessMeter":
                    return PostProcessMeter;
                default:
                    // Names not listed here are resolved by the base.
                    return base.GetObjectProperty(name);
            }
            
        }

        /// <summary>
        /// Gets the xml representation for an instance of this class.
        /// </summary>
        /// <param name="rootNode">root node to add the CHuddleSpeakerOutput xml to.</param>
        /// <param name="name">root name to use for XElement.</param>
        /// <param name="index">index for this XElement.</param>
        /// <returns>bool representing if the xml was written properly.</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if(rootNode == null) return false;
            bool ret = false;
            try
            {
            // An empty name gives the element name "HuddleSpeakerOutput". The name "Out" gives
            // "Out_HuddleSpeakerOutput".
            XElement curNode = new XElement(string.IsNullOrEmpty(name) == true ? "HuddleSpeakerOutput" : name + "_HuddleSpeakerOutput");
            curNode.SetAttributeValue("XmlArrayIndex", index);
            // The base writes its data into this element rather than into rootNode, so the base
            // data nests inside this node.
            ret = base.ToXml(ref curNode, "", 0);
            // Any failure returns before rootNode.Add, so rootNode never receives a partly written
            // element.
            if(!ret) return ret;
            curNode.SetAttributeValue("Polarity", this.Polarity );
            curNode.SetAttributeValue("ReferenceUsed", this.ReferenceUsed );
            // Attributes not recognised by FromXml are written back, so unknown data survives a
            // read/write round trip.
            foreach(XAttribute attr in this._UnknownAttributes)
            {
                curNode.SetAttributeValue(attr.Name, attr.Value);
            }
            if(GraphicEqualizer != null)
            {
                // A child written with the name "GraphicEqualizer" is expected to come out as
                // "GraphicEqualizer_GraphicEqualizer", which is one of the names FromXml accepts.
                ret = GraphicEqualizer.ToXml(ref curNode, "GraphicEqualizer", 0);
                if(!ret) return ret;
            }
            if(Limiter != null)
            {
                ret = Limiter.ToXml(ref curNode, "Limiter", 0);
                if(!ret) return ret;
            }
            if(PreGainMeter != null)
            {
                ret = PreGainMeter.ToXml(ref curNode, "PreGainMeter", 0);
                if(!ret) return ret;
            }
            if(PostGainMeter != null)
            {
                ret = PostGainMeter.ToXml(ref curNode, "PostGainMeter", 0);
                if(!ret) return ret;
            }
            if(PostProcessMeter != null)
            {
                ret = PostProcessMeter.ToXml(ref curNode, "PostProcessMeter", 0);
                if(!ret) return ret;
            }
            // Unrecognised child elements kept by FromXml are written back after the known
            // children.
            foreach(XElement element in this._UnknownNodes)
            {
                curNode.Add(element);
            }
            // The element is attached only after every part has been written successfully.
            rootNode.Add(curNode);
            }
            catch (System.ArgumentException)
            {
                ret = false;
            }
            return ret;

        }

        /// <summary>
        /// Sets the values of this instance from an xml representation.
        /// </summary>
        /// <param name="rootNode">root node to search through for CHuddleSpeakerOutput.</param>
        /// <param name="name">root name to use for XElement.</param>
        /// <param name="isCopy">bool representing whether the values are being copied.</param>
        /// <param name="sendNotifications">bool representing whether property change notifications are sent while reading.</param>
        /// <returns>bool representing if values were set properly from passed in root node.</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property type mapping is initialised even when rootNode is null.
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;
            bool rVal = true;
            // Unknown attributes and nodes are cleared first, so repeated reads do not accumulate
            // them.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // With notifications off, the individual setters stay silent. One combined
            // "CHuddleSpeakerOutput" notification is raised at the end instead.
            if(sendNotifications == false) _SendNotification = false;
            try
            {
            foreach(XAttribute attr in rootNode.Attributes())
            {
                switch(attr.Name.LocalName)
                {
                    case "Polarity":
                        if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            break;
                        // Blank values are skipped and leave the current value. Non-numeric text
                        // or values above 255 throw here and are not caught. In-range values are
                        // clamped by the setter.
                        this.Polarity = Convert.ToByte(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "ReferenceUsed":
                        if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            break;
                        this.ReferenceUsed = Convert.ToBoolean(attr.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if(string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value))
                            break;
                        // The index is parsed but its value is not used. Malformed text still
                        // throws.
                        Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }

            foreach(XElement curNode in rootNode.Elements())
            {
                switch (curNode.Name.LocalName)
                {
                    // Both the plain element name and the doubled "Name_Name" form produced by
                    // ToXml are accepted for each part.
                    case "Channel":
                        {
                            // The first part that fails to read stops the whole read and returns
                            // false. Parts after it keep their previous values.
                            rVal = base.FromXml(curNode, "", isCopy, sendNotifications);
                            if(!rVal) return rVal;
                            break;
                        }
                    case "Channel_Channel":
                        {
                            rVal = base.FromXml(curNode, "", isCopy, sendNotifications);
                            if(!rVal) return rVal;
                            break;
                        }
                    case "GraphicEqualizer":
                        {
                            rVal = GraphicEqualizer.FromXml(curNode, "", isCopy, sendNotifications);
                            if(!rVal) return rVal;
                            break;
                        }
                    case "GraphicEqualizer_GraphicEqualizer":
                        {
                            rVal = GraphicEqualizer.FromXml(curNode, "", isCopy, sendNotifications);
                            if(!rVal) return rVal;
                            break;
                        }
                    case "Limiter":
                        {
                            rVal = Limiter.FromXml(curNode, "", isCopy, sendNotifications);
                            if(!rVal) return rVal;
                            break;
                        }
                    case "Limiter_Limiter":
                        {
                            rVal = Limiter.FromXml(curNode, "", isCopy, sendNotifications);
                            if(!rVal) return rVal;
                            break;
                        }
                    case "PreGainMeter":
                        {
                            rVal = PreGainMeter.FromXml(curNode, "", isCopy, sendNotifications);
                            if(!rVal) return rVal;
                            break;
                        }
                    case "PreGainMeter_PreGainMeter":
                        {
                            rVal = PreGainMeter.FromXml(curNode, "", isCopy, sendNotifications);
                            if(!rVal) return rVal;
                            break;
                        }
                    case "PostGainMeter":
                        {
                            rVal = PostGainMeter.FromXml(curNode, "", isCopy, sendNotifications);
                            if(!rVal) return rVal;
                            break;
                        }
                    case "PostGainMeter_PostGainMeter":
                        {
                            rVal = PostGainMeter.FromXml(curNode, "", isCopy, sendNotifications);
                            if(!rVal) return rVal;
                            break;
                        }
                    case "PostProcessMeter":
                        {
                            rVal = PostProcessMeter.FromXml(curNode, "", isCopy, sendNotifications);
                            if(!rVal) return rVal;
                            break;
                        }
                    case "PostProcessMeter_PostProcessMeter":
                        {
                            rVal = PostProcessMeter.FromXml(curNode, "", isCopy, sendNotifications);
                            if(!rVal) return rVal;
                            break;
                        }
                    default:
                        {
                            // Unrecognised elements are kept so ToXml can write them back
                            // unchanged.
                            _UnknownNodes.Add(curNode);
                            break;
                        }
                }
            }

            }
            finally
            {
                if(sendNotifications == false) _SendNotification = true;
            }
            // This restores sending and raises the single combined change notice for a silent
            // read.
            if(sendNotifications == false) 
            {
                _SendNotification = true;
                OnPropertyChanged("CHuddleSpeakerOutput");
            }
            return rVal;

        }

        public override void ClearExtraNodes()
        {
            // Unknown data is cleared at every level, so a later ToXml writes only recognised
            // fields.
            this._UnknownNodes.Clear();
            this._UnknownAttributes.Clear();
            GraphicEqualizer.ClearExtraNodes();
            Limiter.ClearExtraNodes();
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
            PostProcessMeter.ClearExtraNodes();
        }

        #region Validity Checks

        /// <summary>
        /// Checks validity for the polarity.
        /// </summary>
        protected static bool IsValidPolarity(byte polarity) 
        {
            bool rVal = true;
            // Only 0, 1 and 2 are accepted. The modulo test can never fail for a byte.
            if(polarity < 0 || polarity > 2) rVal = false;
            else if((polarity % 1 != 0) && polarity != 2) rVal = false;
            return rVal;
        }

        /// <summary>
        /// Checks validity for the referenceused.
        /// </summary>
        protected static bool IsValidReferenceUsed(bool referenceused) 
        {
            bool rVal = true;
            if(!referenceused)
            { if(referenceused) rVal = false; }
            return rVal;
        }

         #endregion Validity Checks

        #region Equals Methods

        /// <summary>
        /// Check if the GraphicEqualizer is equal to the other object.
        /// </summary>
        /// <param name="other">Object to compare to.</param>
        /// <returns>A <see cref="bool"/> representing whether these instances are equal.</returns>
        public bool GraphicEqualizerEquals(CGraphicEqualizer other)
        {
            return GraphicEqualizer.Equals(other);
        }

        /// <summary>
        /// Check if the Limiter is equal to the other object.
        /// </summary>
        /// <param name="other">Object to compare to.</param>
        /// <returns>A <see cref="bool"/> representing whether these instances are equal.</returns>
        public bool LimiterEquals(CLimiter other)
        {
            return Limiter.Equals(other);
        }

        /// <summary>
        /// Check if the PreGainMeter is equal to the other object.
        /// </summary>
        /// <param name="other">Object to compare to.</param>
        /// <returns>A <see cref="bool"/> representing whether these instances are equal.</returns>
        public bool PreGainMeterEquals(CPreGainMeter other)
        {
            return PreGainMeter.Equals(other);
        }

        /// <summary>
        /// Check if the PostGainMeter is equal to the other object.
        /// </summary>
        /// <param name="other">Object to compare to.</param>
        /// <returns>A <see cref="bool"/> representing whether these instances are equal.</returns>
        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }

        /// <summary>
        /// Check if the PostProcessMeter is equal to the other object.
        /// </summary>
        /// <param name="other">Object to compare to.</param>
        /// <returns>A <see cref="bool"/> representing whether these instances are equal.</returns>
        public bool PostProcessMeterEquals(CPostProcessMeter other)
        {
            return PostProcessMeter.Equals(other);
        }

        #endregion //Equals Methods

        /// <summary>
        /// Gets a <see cref="CBaseObject"/> by checking from the child objects.
        /// </summary>
        /// <param name="locationid">The <see cref="CLocationID"/> to search for.</param>
        /// <returns>The <see cref="CBaseObject"/> from the given <see cref="CLocationID"/>.</returns>
        protected override CBaseObject GetObjectFromChild(WeldeNor.CLocationID locationid)
        {
            CBaseObject rVal = null;
            // Children known to the base are searched first, then this class's children in fixed
            // order. The first non-null result is returned.
            rVal = base.GetObjectFromChild(locationid);
            if(rVal != null) return rVal;
            if(rVal == null) { rVal = GraphicEqualizer.GetObject(locationid); }
            if(rVal == null) { rVal = Limiter.GetObject(locationid); }
            if(rVal == null) { rVal = PreGainMeter.GetObject(locationid); }
            if(rVal == null) { rVal = PostGainMeter.GetObject(locationid); }
            if(rVal == null) { rVal = PostProcessMeter.GetObject(locationid); }
            return rVal;
        }

        /// <summary>
        /// Gets a <see cref="CBaseObject"/> by checking from the child objects.
        /// </summary>
        /// <param name="roomlocationid">The <see cref="CLocationID"/> to search for.</param>
        /// <returns>The <see cref="CBaseObject"/> from the given <see cref="CLocationID"/>.</returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object rVal = null;
            // Children known to the base are searched first, then this class's children in fixed
            // order. The first non-null result is returned.
            rVal = base.GetRoomObjectFromChild(roomlocationid);
            if(rVal != null) return rVal;
            if(rVal == null) { rVal = GraphicEqualizer.GetRoomObject(roomlocationid); }
            if(rVal == null) { rVal = Limiter.GetRoomObject(roomlocationid); }
            if(rVal == null) { rVal = PreGainMeter.GetRoomObject(roomlocationid); }
            if(rVal == null) { rVal = PostGainMeter.GetRoomObject(roomlocationid); }
            if(rVal == null) { rVal = PostProcessMeter.GetRoomObject(roomlocationid); }
            return rVal;
        }

        /// <summary>
        /// Retrieves the approximate text representation of this instance.
        /// </summary>
        /// <returns>The name followed by the location and room location nodes.</returns>
        public override string ToString()
        {
            // An empty name falls back to the base text. Otherwise the location and room-location
            // paths follow the name as "ObjectID|Type " pairs, for example "Out
            // (3|HuddleSpeakerOutput ) ()".
            string rVal = this.Name;
            if(string.IsNullOrEmpty(rVal))
            {
                rVal = base.ToString();
            }
            else
            {
                rVal += " (";
                for(int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    rVal += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }
                rVal += ")";
                rVal += " (";
                for(int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    rVal += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }
                rVal += ")";
            }
            return rVal;
        }

        /// <summary>
        /// Sets the meter types of this instance's meters.
        /// </summary>
        public override void ExtInitializer()
        {
            // Each meter gets a fixed type: 1 for pre-gain, 2 for post-gain and 3 for
            // post-process. Any meter copied or defaulted before this call is overwritten with
            // these values.
            PreGainMeter.MeterType = 1;
            PostGainMeter.MeterType = 2;
            PostProcessMeter.MeterType = 3;
        }


        #endregion //Methods

    }
}
