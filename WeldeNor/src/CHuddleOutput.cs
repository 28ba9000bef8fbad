/*
 * Represents an audio output channel that extends CChannel with a polarity and a reference flag,
 * and owns a graphic equalizer, a limiter, an audio destination location and three level meters.
 * Objects are addressed by paths of CIDNode entries. SetLocationNodes builds this output's path
 * from its parent's path and passes it down to the children. GetObject, GetValue and SetValue
 * resolve a path either to this output, where property ids 95 and 542 select Polarity and
 * ReferenceUsed, or to a child that answers it; room and stack paths are handled the same way by
 * the Room and Stack variants. ToXml and FromXml read and write the whole subtree and keep
 * unrecognized attributes and elements so they are written back out. Each constructor applies
 * defaults first and calls ExtInitializer last, which sets the meter types.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
	public class CHuddleOutput : CChannel, IOutput, IDisposable, IHaveGraphicEqualizer, IHaveLimiter
	{
		#region Member Variables

		private byte					_Polarity;
		private bool					_ReferenceUsed;
		/// <summary>
		/// The child components are created here, with the fields, so SetDefaultValues, SetValues
		/// and the path walks can call into them without null checks; RemoveObjectAndChildren
		/// replaces them with fresh instances rather than setting them to null.
		/// </summary>
		private CGraphicEqualizer		_GraphicEqualizer						= new CGraphicEqualizer();
		private CLimiter				_Limiter								= new CLimiter();
		private CLocationID				_AudioDestinationLocationID				= new CLocationID();
		private CPreGainMeter			_PreGainMeter							= new CPreGainMeter();
		private CPostGainMeter			_PostGainMeter							= new CPostGainMeter();
		private CPostProcessMeter		_PostProcessMeter						= new CPostProcessMeter();
		#endregion  // Member Variables

		#region Constructors

		// default constructor
		public CHuddleOutput()
		{
			// Defaults are set first and meter types after, so ExtInitializer has the final say on
			// MeterType for a newly built output.
			SetDefaultValues();
			ExtInitializer();
		}

		// copy constructor
		public CHuddleOutput(CHuddleOutput huddleoutput)
			: this()
		{
			// SetValues copies into the child instances that this() created rather than sharing
			// the source's children. ExtInitializer then runs again, so the meter types are still
			// 1, 2 and 3 after the copy.
			SetValues(huddleoutput);
			ExtInitializer();
		}
		// xml node constructor
		public CHuddleOutput(ref XElement rootNode, string name = "")
			: this()
		{
		  // this() has already applied defaults and meter types, so any attribute or child element
		  // missing from the XML keeps its default value.
		  FromXml(rootNode, name);
		}



		#endregion // constructors

		#region Public Properties
		/// <summary>
		/// SetLocationNodes writes this same value as the Type of this output's own path node.
		/// </summary>
		public override Constants.EDataType DataType
		{
			get
			{
				return Constants.EDataType.HuddleOutput;
			}
		}
		public virtual byte Polarity
		{
			get { return _Polarity; }
			set
			{
				// Assigning the current value returns before any notification, so repeated
				// assignments raise no PropertyChanged events.
				if (value == _Polarity) 
					return;

				var x = value;
				// Out-of-range input is clamped rather than rejected. For example, 7 becomes
				// PolarityMax (2). The byte type already rules out values below 0.
				if (x > PolarityMax) x = PolarityMax;
				if (x < PolarityMin) x = PolarityMin;

				if (IsValidPolarity(x)) 
				{
					_Polarity = x;
				}

				// The notification fires whenever the incoming value differed from the stored one,
				// including when the validity check leaves the field unchanged.
				OnPropertyChanged("Polarity");
			}
		}
		public virtual bool ReferenceUsed
		{
			get { return _ReferenceUsed; }
			set
			{
				if (value == _ReferenceUsed) 
					return;

				var x = value;

				// With ReferenceUsedMax true and ReferenceUsedMin false, both true and false pass
				// this check, so every differing value is stored.
				if (IsValidReferenceUsed(x)) 
				{
					_ReferenceUsed = x;
				}

				OnPropertyChanged("ReferenceUsed");
			}
		}
		public CGraphicEqualizer GraphicEqualizer
		{
			get{return _GraphicEqualizer;} 
			// This setter replaces the reference instead of copying into the existing child the
			// way SetValues does. No location path is assigned here, so SetLocationNodes has to
			// run again before path lookups can reach the new child.
			set
			{
				_GraphicEqualizer = value;
			
				OnPropertyChanged("GraphicEqualizer");
			}
		}
		public CLimiter Limiter
		{
			get{return _Limiter;} 
			set
			{
				_Limiter = value;
			
				OnPropertyChanged("Limiter");
			}
		}
		public CLocationID AudioDestinationLocationID
		{
			get{return _AudioDestinationLocationID;} 
			set
			{
				_AudioDestinationLocationID = value;
			
				OnPropertyChanged("AudioDestinationLocationID");
			}
		}
		public CPreGainMeter PreGainMeter
		{
			get{return _PreGainMeter;} 
			set
			{
				_PreGainMeter = value;
			
				OnPropertyChanged("PreGainMeter");
			}
		}
		public CPostGainMeter PostGainMeter
		{
			get{return _PostGainMeter;} 
			set
			{
				_PostGainMeter = value;
			
				OnPropertyChanged("PostGainMeter");
			}
		}
		public CPostProcessMeter PostProcessMeter
		{
			get{return _PostProcessMeter;} 
			set
			{
				_PostProcessMeter = value;
			
				OnPropertyChanged("PostProcessMeter");
			}
		}


		#endregion // public properties

		#region Static Properties

		/// <summary>
		/// The Polarity setter clamps into PolarityMin..PolarityMax, which is 0..2, and
		/// IsValidPolarity checks against the same bounds and step.
		/// </summary>
		public static byte PolarityMax
		{
			get
			{
				return 2;
			}
		}
		public static byte PolarityMin
		{
			get
			{
				return 0;
			}
		}
		public static byte PolarityDefault
		{
			get
			{
				return 0;
			}
		}
		public static byte PolarityIncrement
		{
			get 
			{
				return 1;
			}
		}
		public static byte PolarityPrecision
		{
			get 
			{
				return 1;
			}
		}
		public static bool PolarityReadOnly
		{
			get 
			{
				return false;
			}
		}
        public static uint PolarityArrayCount
        {
            get
            {
                return 0;
            }
        }
		public static string PolarityDescription
		{
			get 
			{
				 return "Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only)." ; 
			}
		}
        /// <summary>
        /// GetValue, SetValue and their room and stack forms switch on this id (95) to reach
        /// Polarity; any change here has to be made in those switch cases too.
        /// </summary>
        public static uint PolarityPropertyID
		{
			get 
			{
				return 95;
			}
		}
        /// <summary>
        /// Max true and Min false are the bounds that make IsValidReferenceUsed accept both boolean
        /// values.
        /// </summary>
        public static bool ReferenceUsedMax
        {
            get
            {
                return true;
            }
        }
        public static bool ReferenceUsedMin
        {
            get
            {
                return false;
            }
        }
        public static bool ReferenceUsedDefault
        {
            get
            {
                return false;
            }
        }
        public static bool ReferenceUsedIncrement
        {
            get 
            {
                return true;
            }
        }
        public static byte ReferenceUsedPrecision
        {
            get 
            {
                return 1;
            }
        }
        public static bool ReferenceUsedReadOnly
        {
            get 
            {
                return false;
            }
        }
        public static uint ReferenceUsedArrayCount
        {
            get
            {
                return 0;
            }
        }
        public static string ReferenceUsedDescription
        {
            get 
            {
				 return "ReferenceUsed will state whether or not the standard reference for an output is being used." ; 
			}
        }
        /// <summary>
        /// The id 542 is hard-coded in the GetValue and SetValue switch cases as the route to
        /// ReferenceUsed.
        /// </summary>
        public static uint ReferenceUsedPropertyID
        {
            get 
            {
                return 542;
            }
        }
		#endregion // static properties

		#region Public Methods

		public override void SetDefaultValues()
		{
			// The base channel resets first, then this output's own values, then each child resets
			// in place.
			base.SetDefaultValues();
			Polarity = PolarityDefault;
			ReferenceUsed = ReferenceUsedDefault;
			GraphicEqualizer.SetDefaultValues();
			Limiter.SetDefaultValues();
			AudioDestinationLocationID.SetDefaultValues();
			PreGainMeter.SetDefaultValues();
			PostGainMeter.SetDefaultValues();
			PostProcessMeter.SetDefaultValues();
		}

		public override void SetValues(CBaseObject obj)
		{
			// An object of any other type, or null, is ignored without an error and leaves this
			// output unchanged.
			CHuddleOutput _CHuddleOutput = obj as CHuddleOutput;
			if (_CHuddleOutput == null)
				return;
			base.SetValues(_CHuddleOutput);
			Polarity = _CHuddleOutput.Polarity;
			ReferenceUsed = _CHuddleOutput.ReferenceUsed;
			// Children receive the source's values by their own SetValues, so this output keeps
			// its own child instances and their location paths.
			GraphicEqualizer.SetValues(_CHuddleOutput.GraphicEqualizer);
			Limiter.SetValues(_CHuddleOutput.Limiter);
			AudioDestinationLocationID.SetValues(_CHuddleOutput.AudioDestinationLocationID);
			PreGainMeter.SetValues(_CHuddleOutput.PreGainMeter);
			PostGainMeter.SetValues(_CHuddleOutput.PostGainMeter);
			PostProcessMeter.SetValues(_CHuddleOutput.PostProcessMeter);
		}

		/// <summary>
		/// Equal only when the base channel data, both scalar properties and every child compare
		/// equal, child by child.
		/// </summary>
		public override bool Equals(object other)
		{
			CHuddleOutput obj = other as CHuddleOutput;
			if (obj == null)
				return false;
			else
				return base.Equals(other) && Polarity == obj.Polarity && ReferenceUsed == obj.ReferenceUsed && GraphicEqualizer.Equals(obj.GraphicEqualizer) && Limiter.Equals(obj.Limiter) && AudioDestinationLocationID.Equals(obj.AudioDestinationLocationID) && PreGainMeter.Equals(obj.PreGainMeter) && PostGainMeter.Equals(obj.PostGainMeter) && PostProcessMeter.Equals(obj.PostProcessMeter);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
		public override bool IsValid()
		{
			return base.IsValid() && IsValidPolarity(Polarity) && IsValidReferenceUsed(ReferenceUsed);
		}

		/// <summary>
		/// Builds this output's path by appending a node for itself to the parent's path. For
		/// example, parent nodes [A, B] become [A, B, self], where self carries ObjectIndex and the
		/// HuddleOutput type. With addNode false, the existing LocationID path is passed on
		/// unchanged.
		/// </summary>
		public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
				return;

			if (addNode)
			{
				CIDNode i = new CIDNode();
				i.ObjectID = ObjectIndex;
				i.Type = (uint)Constants.EDataType.HuddleOutput;
				CIDNode[] idnodes = new CIDNode[nodes.Length + 1];
				for (int j = 0; j < nodes.Length; j++)
				{
					idnodes[j] = nodes[j];
				}
				idnodes[idnodes.Length - 1] = i;
				LocationID.IDNode = idnodes;
			}
			// The base is called with addNode false so it does not append a second node. The
			// children use the default addNode and so append their own nodes to this output's
			// path.
			base.SetLocationNodes(LocationID.IDNode, false);
			GraphicEqualizer.SetLocationNodes(LocationID.IDNode);
			Limiter.SetLocationNodes(LocationID.IDNode);
			PreGainMeter.SetLocationNodes(LocationID.IDNode);
			PostGainMeter.SetLocationNodes(LocationID.IDNode);
			PostProcessMeter.SetLocationNodes(LocationID.IDNode);
		}

		/// <summary>
		/// Matches a path by prefix. Each node of this output's path must equal the node at the
		/// same position in the query. An equal-length match returns this output; a longer query,
		/// for example own [A, B, C] against query [A, B, C, D], is passed to GetObjectFromChild. A
		/// shorter query or a null query yields null.
		/// </summary>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject returnValue = null;

			if (locationid == null)
				return returnValue;

			CLocationID idnode = LocationID;
			if (idnode.IDNode.Length <= locationid.IDNode.Length)
			{
				bool match = true;
				ushort i = 0;
				for (i = 0; i < idnode.IDNode.Length; i++)
				{
					if (!idnode.IDNode[i].Equals(locationid.IDNode[i]))
					{
						match = false;
						break;
					}
				}

				if (match)
				{
					if (locationid.IDNode.Length > idnode.IDNode.Length)
					{
						returnValue = GetObjectFromChild(locationid);
					}
					else
					{
						returnValue = this;
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Copies values into the object found at the location with its own SetValues, rather than
		/// replacing it. Returns false when no object matches the path.
		/// </summary>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			bool returnValue = false;
			if (locationid == null)
				return false;

			CBaseObject currentobj = GetObject(locationid);
			if (currentobj != null)
			{
				currentobj.SetValues(obj);
				returnValue = true;
			}
			return returnValue;
		}

		/// <summary>
		/// Returns false for every input, null or not; no room object is placed through this method
		/// in this class.
		/// </summary>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			bool returnValue = false;
			if (roomlocationid == null)
				return false;

			return returnValue;
		}

		/// <summary>
		/// A null or unmatched location leaves the result null. When the match is a huddle output,
		/// ids 95 and 542 read its own properties and other ids go to the base channel. Any other
		/// matched object is asked directly, with the same location and id, through dynamic
		/// dispatch.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object o = null;

			dynamic currentobj = GetObject(locationid);
			if (currentobj != null)
            {
                if (currentobj is CHuddleOutput)
                {
                    switch (propertyid)
				    {
				        case 95:
					        o = Polarity;
					        break;
				        case 542:
					        o = ReferenceUsed;
					        break;
				        default:
					        o = base.GetValue(locationid, propertyid);
					        break;
			        }
                }
                else
                {
                    o = currentobj.GetValue(locationid, propertyid);
                }
			}
            return o;
		}
        /// <summary>
        /// Works like GetValue but resolves the object through the room path, which GetRoomObject
        /// matches exactly rather than by prefix.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object o = null;

            dynamic currentobj = GetRoomObject(roomlocationid);
            if (currentobj != null)
            {
                if (currentobj is CHuddleOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            o = Polarity;
                            break;
                        case 542:
                            o = ReferenceUsed;
                            break;
                        default:
                            o = base.GetRoomValue(roomlocationid, propertyid);
                            break;
                    }
                }
                else
                {
                    o = currentobj.GetRoomValue(roomlocationid, propertyid);
                }
            }
            return o;
        }
        /// <summary>
        /// GetStackObject searches only the children, so the result here comes from whichever child
        /// answers the stack path.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object o = null;

            dynamic currentobj = GetStackObject(stacklocationid);
            if (currentobj != null)
            {
                if (currentobj is CHuddleOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            o = Polarity;
                            break;
                        case 542:
                            o = ReferenceUsed;
                            break;
                        default:
                            o = base.GetStackValue(stacklocationid, propertyid);
                            break;
                    }
                }
                else
                {
                    o = currentobj.GetStackValue(stacklocationid, propertyid);
                }
            }
            return o;
        }
		/// <summary>
		/// Incoming values are converted with the en-US culture, so text such as "1" or "True"
		/// parses the same way on every machine. For example, "5" converts to byte 5 and the setter
		/// then clamps it to 2. Text above 255 makes Convert.ToByte throw an OverflowException
		/// before the setter runs. The method returns true even when clamping changed the value.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			bool setvalue = false;
			dynamic currentobj = GetObject(locationid);
			if (currentobj != null)
            {
                if (currentobj is CHuddleOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                            setvalue = true;
                            break;
                        case 542:
                            ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            setvalue = true;
                            break;
                        default:
                            setvalue = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    setvalue = currentobj.SetValue(locationid, propertyid, value);
                }
			}
			return setvalue;
		}
        /// <summary>
        /// Same conversions and clamping as SetValue, but the target is found through the room
        /// path.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool setvalue = false;
            dynamic currentobj = GetRoomObject(roomlocationid);
            if (currentobj != null)
            {
                if (currentobj is CHuddleOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                            setvalue = true;
                            break;
                        case 542:
                            ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            setvalue = true;
                            break;
                        default:
                            setvalue = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    setvalue = currentobj.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return setvalue;
        }
        /// <summary>
        /// Same conversions as SetValue, but the target comes from a child's stack lookup.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool setvalue = false;
            dynamic currentobj = GetStackObject(stacklocationid);
            if (currentobj != null)
            {
                if (currentobj is CHuddleOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                            setvalue = true;
                            break;
                        case 542:
                            ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            setvalue = true;
                            break;
                        default:
                            setvalue = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                  setvalue = currentobj.SetStackValue(stacklocationid, propertyid, value);
				}
			}
			return setvalue;
		}
		/// <summary>
		/// Goes through the copy constructor, so the clone gets its own child instances and freshly
		/// applied meter types.
		/// </summary>
		public override CBaseObject Clone()
		{
			return new CHuddleOutput(this);
		}
        /// <summary>
        /// A room path equal to this output's RoomLocationID selects the output itself. Otherwise
        /// the children are asked in a fixed order and the first non-null answer wins;
        /// AudioDestinationLocationID is not asked here.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject returnValue = null;

            if (RoomLocationID.Equals(locationid))
                returnValue = this;
            else
            {
                if (returnValue == null)
                    returnValue = GraphicEqualizer.GetRoomObject(locationid);
                if (returnValue == null)
                    returnValue = Limiter.GetRoomObject(locationid);
                if (returnValue == null)
                    returnValue = PreGainMeter.GetRoomObject(locationid);
                if (returnValue == null)
                    returnValue = PostGainMeter.GetRoomObject(locationid);
                if (returnValue == null)
                    returnValue = PostProcessMeter.GetRoomObject(locationid);
            }

            return returnValue;
        }

        /// <summary>
        /// A null object returns false. Otherwise each child is offered the object in order until
        /// one accepts it, and the remaining children are not called.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool returnValue = false;
            if (obj == null)
                return false;

            if (!returnValue)
                returnValue=GraphicEqualizer.SetRoomObjectByParent(parentlocationid, obj);
            if (!returnValue)
                returnValue=Limiter.SetRoomObjectByParent(parentlocationid, obj);
            if (!returnValue)
                returnValue=PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!returnValue)
                returnValue=PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            if (!returnValue)
                returnValue=PostProcessMeter.SetRoomObjectByParent(parentlocationid, obj);

            return returnValue;
        }

        /// <summary>
        /// Every child receives the removal, but only PostProcessMeter's result is returned; the
        /// results from the other children are discarded.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            GraphicEqualizer.RemoveRoomObject(parentlocationid, rmlocationid);
            Limiter.RemoveRoomObject(parentlocationid, rmlocationid);
            AudioDestinationLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            return PostProcessMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Three modes, shown for nodes [R] and LocationID [A, B, C]: addParentNode gives [R, A, B,
        /// C], addNode alone gives [R, C], and neither passes [R] through unchanged. The addNode
        /// mode reads the last entry of LocationID, so SetLocationNodes must already have built a
        /// non-empty path.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
			    return;

            CIDNode[] newnodes = nodes;

            if (addParentNode)
            {
                newnodes = nodes.Concat(LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                newnodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
            }

		    // The base receives addNode false because the node for this output was appended above;
		    // the children use the default addNode and append their own nodes.
		    base.SetRoomLocationNodes(newnodes, false);
            GraphicEqualizer.SetRoomLocationNodes(newnodes);
            Limiter.SetRoomLocationNodes(newnodes);
            PreGainMeter.SetRoomLocationNodes(newnodes);
            PostGainMeter.SetRoomLocationNodes(newnodes);
            PostProcessMeter.SetRoomLocationNodes(newnodes);
		}

        /// <summary>
        /// This output's own stack path is not set here; only the children receive the nodes,
        /// together with the caller's addNode flag.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
			    return;

            GraphicEqualizer.SetStackLocationNodes(nodes, addNode);
            Limiter.SetStackLocationNodes(nodes, addNode);
            PreGainMeter.SetStackLocationNodes(nodes, addNode);
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
            PostProcessMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// Only the children are searched, in a fixed order, so this method never returns this
        /// output itself.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject returnValue = null;

            if (returnValue == null)
                returnValue = GraphicEqualizer.GetStackObject(locationid);
            if (returnValue == null)
                returnValue = Limiter.GetStackObject(locationid);
            if (returnValue == null)
                returnValue = PreGainMeter.GetStackObject(locationid);
            if (returnValue == null)
                returnValue = PostGainMeter.GetStackObject(locationid);
            if (returnValue == null)
                returnValue = PostProcessMeter.GetStackObject(locationid);

            return returnValue;
        }

        /// <summary>
        /// Returns false for every input, null or not.
        /// </summary>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool returnValue = false;
            if (stacklocationid == null)
                return false;

            return returnValue;
        }

		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			if (locationid == null)
				return;

			// The base channel handles its own part first. Then each child whose path equals the
			// target is replaced with a new default instance through its property setter, which
			// raises PropertyChanged; a child that does not match is asked to remove matches among
			// its own descendants.
			base.RemoveObjectAndChildren(locationid, exactMatch);
			if(GraphicEqualizer.LocationID.Equals(locationid))
                GraphicEqualizer = new CGraphicEqualizer();
            else
			    GraphicEqualizer.RemoveObjectAndChildren(locationid, exactMatch);
			if(Limiter.LocationID.Equals(locationid))
                Limiter = new CLimiter();
            else
			    Limiter.RemoveObjectAndChildren(locationid, exactMatch);
			// AudioDestinationLocationID is compared as a location value itself and reset on a
			// match; it is never searched recursively.
			if(AudioDestinationLocationID.Equals(locationid))
                AudioDestinationLocationID = new CLocationID();
			if(PreGainMeter.LocationID.Equals(locationid))
                PreGainMeter = new CPreGainMeter();
            else
			    PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
			if(PostGainMeter.LocationID.Equals(locationid))
                PostGainMeter = new CPostGainMeter();
            else
			    PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
			if(PostProcessMeter.LocationID.Equals(locationid))
                PostProcessMeter = new CPostProcessMeter();
            else
			    PostProcessMeter.RemoveObjectAndChildren(locationid, exactMatch);
		}

		/// <summary>
		/// Values are cast directly, so the boxed type must match exactly. For example, a boxed int
		/// passed for "Polarity" throws InvalidCastException because it cannot be unboxed as a
		/// byte. Known names return true; other names defer to the base.
		/// </summary>
		public override bool SetObjectProperty(string name, object obj)
		{
			bool returnValue = true;

			switch(name)
			{
				case "Polarity":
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
				case "AudioDestinationLocationID":
				    AudioDestinationLocationID = (CLocationID)obj;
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
					returnValue = base.SetObjectProperty(name, obj);
				    break;
			}
			
			return returnValue;
		}

		/// <summary>
		/// Known names return live references to the children, not copies; any other name falls
		/// through to the base.
		/// </summary>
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
				case "AudioDestinationLocationID":
				    return AudioDestinationLocationID;
				case "PreGainMeter":
				    return PreGainMeter;
				case "PostGainMeter":
				    return PostGainMeter;
				case "PostProcessMeter":
				    return PostProcessMeter;
				default:
				    break;
			}
			
			return base.GetObjectProperty(name);
		}

		/// <summary>
		/// The element is named "HuddleOutput", or name plus "_HuddleOutput" when a name is given,
		/// for example "Out" gives "Out_HuddleOutput". It is added to rootNode only after every
		/// step succeeds, so a failed base or child write returns false and leaves rootNode
		/// unchanged.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name="", uint index = 0)
		{
			if (rootNode == null)
				return false;
		
			try
			{
				XElement x = new XElement(String.IsNullOrEmpty(name) ? "HuddleOutput" : name + "_HuddleOutput");
            	x.SetAttributeValue("XmlArrayIndex", index);
    
				// The base channel writes into the new element before this output's own
				// attributes, so a failed base write stops everything else from being written.
				bool returnValue = base.ToXml(ref x);
				if (!returnValue)
					return returnValue;
				x.SetAttributeValue("Polarity", Polarity);
				x.SetAttributeValue("ReferenceUsed", ReferenceUsed);
    
    			// Attributes kept from the last FromXml are written back, so data this class does
    			// not recognize survives a load and save round trip.
    			foreach (XAttribute xa in _UnknownAttributes)
                {
                    x.SetAttributeValue(xa.Name, xa.Value);
                }
    
                if (GraphicEqualizer != null)
                {
                    // Each child is written as a nested element under the name given here; FromXml
                    // accepts both this bare name and the name joined with the child's type
                    // suffix.
                    returnValue = GraphicEqualizer.ToXml(ref x, "GraphicEqualizer");
                    if (!returnValue)
                        return returnValue;
                }
                if (Limiter != null)
                {
                    returnValue = Limiter.ToXml(ref x, "Limiter");
                    if (!returnValue)
                        return returnValue;
                }
                if (AudioDestinationLocationID != null)
                {
                    returnValue = AudioDestinationLocationID.ToXml(ref x, "AudioDestinationLocationID");
                    if (!returnValue)
                        return returnValue;
                }
                if (PreGainMeter != null)
                {
                    returnValue = PreGainMeter.ToXml(ref x, "PreGainMeter");
                    if (!returnValue)
                        return returnValue;
                }
                if (PostGainMeter != null)
                {
                    returnValue = PostGainMeter.ToXml(ref x, "PostGainMeter");
                    if (!returnValue)
                        return returnValue;
                }
                if (PostProcessMeter != null)
                {
                    returnValue = PostProcessMeter.ToXml(ref x, "PostProcessMeter");
                    if (!returnValue)
                        return returnValue;
                }
                 foreach (XElement xn in _UnknownNodes)
                {
                    x.Add(xn);
                }
                rootNode.Add(x);
			}
			catch (ArgumentException)
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// The property type mapping is initialized before the null check, so it runs even when
		/// rootNode is null. Unknown attributes and elements are cleared at the start so that only
		/// data from this element is kept.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name="", bool isCopy = false, bool sendNotifications = true)
		{
            Constants.InitPropertyTypeMapping();
			if (rootNode == null)
				return false;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // With notifications off, the property setters below stay quiet during the load, and a
            // single "CHuddleOutput" notification is raised at the end instead.
            if (!sendNotifications)
                _SendNotification = false;

            bool returnValue = true;
            foreach (XAttribute xa in rootNode.Attributes())
            {
				switch(xa.Name.LocalName)
                {
                    case "Polarity":
                        // A blank or whitespace-only attribute is skipped, which leaves the
                        // current or default value in place.
                        if (String.IsNullOrEmpty(xa.Value) || String.IsNullOrWhiteSpace(xa.Value))
                            break;
                        // Parsed with the en-US culture and then clamped by the setter, so an
                        // attribute value of "5" stores 2.
                        Polarity = Convert.ToByte(xa.Value, new CultureInfo("en-US"));
                        break;
                    case "ReferenceUsed":
                        if (String.IsNullOrEmpty(xa.Value) || String.IsNullOrWhiteSpace(xa.Value))
                            break;
                        ReferenceUsed = Convert.ToBoolean(xa.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (String.IsNullOrEmpty(xa.Value) || String.IsNullOrWhiteSpace(xa.Value))
                            break;
                        uint u = Convert.ToUInt32(xa.Value, new CultureInfo("en-US"));
                        break;

                    default:
                        // Attributes that are not recognized are stored so ToXml can write them
                        // back unchanged.
                        _UnknownAttributes.Add(xa);
                        break;
                }
            }
            foreach(XElement x in rootNode.Elements())
            {
				switch (x.Name.LocalName)
                {
                    // The base channel data is read from a "Channel" child element, accepted under
                    // either form of the name.
                    case "Channel":
                    case "Channel_Channel":
                        returnValue = base.FromXml(x, "", isCopy, sendNotifications);
                        if (!returnValue)
                            return returnValue;
                        break;
                    case "GraphicEqualizer":
                    case "GraphicEqualizer_GraphicEqualizer":
                        returnValue = GraphicEqualizer.FromXml(x, "", isCopy, sendNotifications);
                        if (!returnValue)
                            return returnValue;
                        break;
                    case "Limiter":
                    case "Limiter_Limiter":
                        returnValue = Limiter.FromXml(x, "", isCopy, sendNotifications);
                        if (!returnValue)
                            return returnValue;
                        break;
                    case "AudioDestinationLocationID":
                    case "AudioDestinationLocationID_LocationID":
                        returnValue = AudioDestinationLocationID.FromXml(x, "", isCopy, sendNotifications);
                        if (!returnValue)
                            return returnValue;
                        break;
                    case "PreGainMeter":
                    case "PreGainMeter_PreGainMeter":
                        returnValue = PreGainMeter.FromXml(x, "", isCopy, sendNotifications);
                        if (!returnValue)
                            return returnValue;
                        break;
                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        returnValue = PostGainMeter.FromXml(x, "", isCopy, sendNotifications);
                        if (!returnValue)
                            return returnValue;
                        break;
                    case "PostProcessMeter":
                    case "PostProcessMeter_PostProcessMeter":
                        returnValue = PostProcessMeter.FromXml(x, "", isCopy, sendNotifications);
                        if (!returnValue)
                            return returnValue;
                        break;
                    default:
                        // Elements that are not recognized are stored for ToXml to re-emit.
                        _UnknownNodes.Add(x);
                        break;
                }
            }

            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CHuddleOutput");
            }
            
            return returnValue;
		}
        /// <summary>
        /// Clears the stored unknown attributes and elements for this output and every child, so
        /// the next ToXml writes only recognized data.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
			_UnknownAttributes.Clear();
            GraphicEqualizer.ClearExtraNodes();
            Limiter.ClearExtraNodes();
            AudioDestinationLocationID.ClearExtraNodes();
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
            PostProcessMeter.ClearExtraNodes();
        }
        /// <summary>
        /// Checks the range first, then the step. With PolarityIncrement 1 every value from 0 to 2
        /// passes, and PolarityMax is exempt from the step rule whatever the step is.
        /// </summary>
        protected static bool IsValidPolarity(byte polarity)
		{
			bool returnValue = true;
			if (polarity < PolarityMin)
				returnValue = false;
			else if (polarity > PolarityMax)
				returnValue = false;
			else if (PolarityIncrement != 0 && (polarity % PolarityIncrement) != 0 && polarity != PolarityMax)
				returnValue = false;
            
			return returnValue;
		}
        /// <summary>
        /// A true value fails only when Max is false, and a false value fails only when Min is
        /// true; with the current bounds both values pass.
        /// </summary>
        protected static bool IsValidReferenceUsed(bool referenceused)
        {
            bool returnValue = true;
            if (!ReferenceUsedMax && referenceused)
                returnValue = false;
            else if (ReferenceUsedMin && !referenceused)
                returnValue = false;
            
			return returnValue;
        }

        public bool GraphicEqualizerEquals(CGraphicEqualizer other)
        {
            return GraphicEqualizer.Equals(other);
        }
        public bool LimiterEquals(CLimiter other)
        {
            return Limiter.Equals(other);
        }
        public bool AudioDestinationLocationIDEquals(CLocationID other)
        {
            return AudioDestinationLocationID.Equals(other);
        }
        public bool PreGainMeterEquals(CPreGainMeter other)
        {
            return PreGainMeter.Equals(other);
        }
        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }
        public bool PostProcessMeterEquals(CPostProcessMeter other)
        {
            return PostProcessMeter.Equals(other);
        }
	    #endregion // Public Methods
		#region Non-Public Methods

		/// <summary>
		/// The base channel's descendants are searched first. After that the children are asked in
		/// a fixed order, including AudioDestinationLocationID, and the first non-null result is
		/// returned.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject returnValue = null;
			returnValue = base.GetObjectFromChild(locationid);
			if (returnValue != null)
				return returnValue;

			if (returnValue == null)
				returnValue = GraphicEqualizer.GetObject(locationid);
			if (returnValue == null)
				returnValue = Limiter.GetObject(locationid);
			if (returnValue == null)
				returnValue = AudioDestinationLocationID.GetObject(locationid);
			if (returnValue == null)
				returnValue = PreGainMeter.GetObject(locationid);
			if (returnValue == null)
				returnValue = PostGainMeter.GetObject(locationid);
			if (returnValue == null)
				returnValue = PostProcessMeter.GetObject(locationid);

			return returnValue;
		}
        /// <summary>
        /// Same order as GetObjectFromChild but using room paths, which unlike GetRoomObject also
        /// asks AudioDestinationLocationID.
        /// </summary>
        protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            dynamic returnValue = null;
            returnValue = base.GetRoomObjectFromChild(roomlocationid);
            if (returnValue != null)
                return returnValue;

            if (returnValue == null)
                returnValue = GraphicEqualizer.GetRoomObject(roomlocationid);
            if (returnValue == null)
                returnValue = Limiter.GetRoomObject(roomlocationid);
            if (returnValue == null)
                returnValue = AudioDestinationLocationID.GetRoomObject(roomlocationid);
            if (returnValue == null)
                returnValue = PreGainMeter.GetRoomObject(roomlocationid);
            if (returnValue == null)
                returnValue = PostGainMeter.GetRoomObject(roomlocationid);
            if (returnValue == null)
                returnValue = PostProcessMeter.GetRoomObject(roomlocationid);

            return returnValue;
        }
        /// <summary>
        /// With a name set, the result is the name plus two bracketed groups of ObjectID|Type
        /// pairs, first the location path and then the room path. For example, "Out1 (1|2 5|9 ) ()"
        /// shows an empty room path. Without a name the base text is returned.
        /// </summary>
        public override string ToString()
        {
            string returnValue = Name;
            if (String.IsNullOrEmpty(returnValue))
            {
                returnValue = base.ToString(); ;
            }
            else
            {
                returnValue += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    returnValue += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                }
                returnValue += ")";

                returnValue += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    returnValue += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                }
                returnValue += ")";
            }
            return returnValue;
        }
		#endregion  // Non-Public Methods

        /// <summary>
        /// Called last by the default and copy constructors, so these meter types win over any
        /// value left by defaults or by copying.
        /// </summary>
        public override void ExtInitializer()
        {
            PreGainMeter.MeterType = 1; // Pre Gain Meter
            PostGainMeter.MeterType = 2; // Post Gain Meter
            PostProcessMeter.MeterType = 3; // Post Process Meter
        }
        /// <summary>
        /// Follows the standard dispose pattern: cleanup goes in an override of Dispose(bool), and
        /// SuppressFinalize stops the runtime from finalizing the object after disposal.
        /// </summary>
        public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		protected virtual void Dispose(bool disposing)
		{
		}
    }
}
