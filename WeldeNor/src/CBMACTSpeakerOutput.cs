using System;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
	/// <summary>
	/// Features of the BMACT speaker output model
	/// </summary>
	public class CBMACTSpeakerOutput : CChannel, IChannel, System.ComponentModel.INotifyPropertyChanged, IHaveFilters, IOutput, IDisposable
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CBMACTSpeakerOutput"/> class.
        /// </summary>
        public CBMACTSpeakerOutput()
        {
			// All four slots must be filled before SetDefaultValues, which otherwise creates them
			// itself, and before ExtInitializer copies them into Filters.
			Filter[0] = new CFilter();
			Filter[1] = new CFilter();
			Filter[2] = new CFilter();
			Filter[3] = new CFilter();
			SetDefaultValues();
            ExtInitializer();
        }

        /// <summary>
        /// Instantiates a new <see cref="CBMACTSpeakerOutput"/> instance by copying the values from the specified instance.
        /// </summary>
        /// <param name="bmactspeakeroutput">The <see cref="CBMACTSpeakerOutput"/> instance to copy values from.</param>
        public CBMACTSpeakerOutput(CBMACTSpeakerOutput bmactspeakeroutput) : this()
        {
			// The chained constructor has already created the filters and meters. SetValues copies
			// values into them rather than sharing the source's objects.
			SetValues(bmactspeakeroutput);
			// ExtInitializer is called a second time here, after the one in this(). Filters is
			// rebuilt from the current Filter array.
			ExtInitializer();
		}

		/// <summary>
		/// Instantiates a new <see cref="CBMACTSpeakerOutput"/> instance with default values and writes them to the specified XML node.
		/// </summary>
		/// <param name="rootNode">The root <see cref="XElement"/> to which the properties are written.</param>
		/// <param name="name">The name of this parameter.</param>
		public CBMACTSpeakerOutput(ref XElement rootNode, string name = "") : this() => ToXml(ref rootNode, name);

        /// <summary>
        /// Gets the data type for this instance.
        /// </summary>
        public override Constants.EDataType DataType { get { return Constants.EDataType.BMACTSpeakerOutput; } }

        #region Properties

		/// <summary>
		/// Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only).
		/// </summary>
		private byte _Polarity;
		public virtual byte Polarity
		{
			get { return _Polarity; }
			set
			{
				// The compare happens before clamping. Setting 5 while 2 is stored still clamps to
				// 2 and raises a change notification.
				if (value == _Polarity)
					return;

				byte newValue = value;
				// Out-of-range input is clamped before validation, so IsValidPolarity always
				// passes here. For example, 7 is stored as 2, and the stored value always stays
				// within 0..2.
				if (newValue > PolarityMax)
					newValue = PolarityMax;
				else if (newValue < PolarityMin)
					newValue = PolarityMin;

				// Validation is applied after clamping. A value that fails it leaves the old value
				// stored.
				if (IsValidPolarity(newValue))
				{
					_Polarity = newValue;
				}
				// The notification is raised even when validation rejects the value and the field
				// is unchanged.
				OnPropertyChanged("Polarity");
			}
		}
		/// <summary>
		/// Maximum Polarity value.
		/// </summary>
		public static byte PolarityMax { get { return 2; } }
		/// <summary>
		/// Minimum Polarity value.
		/// </summary>
		public static byte PolarityMin { get { return 0; } }
		/// <summary>
		/// Default Polarity value.
		/// </summary>
		public static byte PolarityDefault { get { return 0; } }
		/// <summary>
		/// Polarity increment value.
		/// </summary>
		public static byte PolarityIncrement { get { return 1; } }
		/// <summary>
		/// Polarity precision value.
		/// </summary>
		public static byte PolarityPrecision { get { return 1; } }
		/// <summary>
		/// Determines if the Polarity value is dependent on a property.
		/// </summary>
		public static bool PolarityReadOnly { get { return false; } }
		/// <summary>
		/// Returns the number of possible Polarity values.
		/// </summary>
		public static uint PolarityArrayCount { get { return 0; } }
		/// <summary>
		/// Returns the description for Polarity.
		/// </summary>
		public static string PolarityDescription { get { return "Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only)." ; } }
		/// <summary>
		/// Returns the PropertyID of Polarity.
		/// </summary>
		public static uint PolarityPropertyID { get { return 95; } }
		/// <summary>
		/// ReferenceUsed will state whether or not the standard reference for an output is being used.
		/// </summary>
		private bool _ReferenceUsed;
		public virtual bool ReferenceUsed
		{
			get { return _ReferenceUsed; }
			set
			{
				if (value == _ReferenceUsed)
					return;

				bool newValue = value;

				if (IsValidReferenceUsed(newValue))
				{
					_ReferenceUsed = newValue;
				}
				OnPropertyChanged("ReferenceUsed");
			}
		}
		/// <summary>
		/// Maximum ReferenceUsed value.
		/// </summary>
		public static bool ReferenceUsedMax { get { return true; } }
		/// <summary>
		/// Minimum ReferenceUsed value.
		/// </summary>
		public static bool ReferenceUsedMin { get { return false; } }
		/// <summary>
		/// Default ReferenceUsed value.
		/// </summary>
		public static bool ReferenceUsedDefault { get { return false; } }
		/// <summary>
		/// ReferenceUsed increment value.
		/// </summary>
		public static bool ReferenceUsedIncrement { get { return true; } }
		/// <summary>
		/// ReferenceUsed precision value.
		/// </summary>
		public static byte ReferenceUsedPrecision { get { return 1; } }
		/// <summary>
		/// Determines if the ReferenceUsed value is dependent on a property.
		/// </summary>
		public static bool ReferenceUsedReadOnly { get { return false; } }
		/// <summary>
		/// Returns the number of possible ReferenceUsed values.
		/// </summary>
		public static uint ReferenceUsedArrayCount { get { return 0; } }
		/// <summary>
		/// Returns the description for ReferenceUsed.
		/// </summary>
		public static string ReferenceUsedDescription { get { return "ReferenceUsed will state whether or not the standard reference for an output is being used." ; } }
		/// <summary>
		/// Returns the PropertyID of ReferenceUsed.
		/// </summary>
		public static uint ReferenceUsedPropertyID { get { return 542; } }
		/// <summary>
		/// The four filters of this output.
		/// </summary>
		private CFilter[] _Filter = new CFilter[4];
		public CFilter[] Filter
		{
			get { return _Filter; }
			set
			{
				if (value == null)
					return;

				// The setter keeps the current length and copies the incoming references, not
				// clones. CopyTo throws if value is longer than the current array. A shorter value
				// leaves the tail slots null.
				_Filter = new CFilter[_Filter.Length];
				// Filters, the observable list, still holds the old filter objects after this
				// assignment. Only ExtInitializer rebuilds it.
				value.CopyTo(_Filter, 0);

				OnPropertyChanged("Filter");
			}
		}

		private CPreGainMeter _PreGainMeter = new CPreGainMeter();
		/// <summary>
		/// Access to PreGainMeter, gets or sets PreGainMeter.
		/// </summary>
		public CPreGainMeter PreGainMeter
		{
			get { return _PreGainMeter; }
			set
			{
				_PreGainMeter = value;
				OnPropertyChanged("PreGainMeter");
			}
		}

		private CLevelOutMeter _LevelOutMeter = new CLevelOutMeter();
		/// <summary>
		/// Access to LevelOutMeter, gets or sets LevelOutMeter.
		/// </summary>
		public CLevelOutMeter LevelOutMeter
		{
			get { return _LevelOutMeter; }
			set
			{
				_LevelOutMeter = value;
				OnPropertyChanged("LevelOutMeter");
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Sets the values for this class to default values.
		/// </summary>
		public override void SetDefaultValues()
        {
			base.SetDefaultValues();

            Polarity = PolarityDefault;
            ReferenceUsed = ReferenceUsedDefault;
			if (_Filter[0] == null) _Filter[0] = new CFilter();
			_Filter[0].SetDefaultValues();
			_Filter[0].ObjectIndex = 0;
			if (_Filter[1] == null) _Filter[1] = new CFilter();
			_Filter[1].SetDefaultValues();
			_Filter[1].ObjectIndex = 1;
			if (_Filter[2] == null) _Filter[2] = new CFilter();
			_Filter[2].SetDefaultValues();
			_Filter[2].ObjectIndex = 2;
			if (_Filter[3] == null) _Filter[3] = new CFilter();
			_Filter[3].SetDefaultValues();
			_Filter[3].ObjectIndex = 3;
			PreGainMeter.SetDefaultValues();
			LevelOutMeter.SetDefaultValues();
        }

        /// <summary>
        /// Sets the property values for this class with the specified <see cref="CBaseObject"/> instance.
        /// </summary>
        /// <param name="obj">The <see cref="CBaseObject"/> instance whose properties to set this class' properties from.</param>
        public override void SetValues(CBaseObject obj)
        {
			// An argument of another type, or null, is ignored without any error.
			if ((obj is CBMACTSpeakerOutput) == false) return;
            CBMACTSpeakerOutput bmactspeakeroutput = (CBMACTSpeakerOutput)obj;

			base.SetValues(bmactspeakeroutput);

			Polarity = bmactspeakeroutput.Polarity;
			ReferenceUsed = bmactspeakeroutput.ReferenceUsed;
			Filter[0].SetValues(bmactspeakeroutput.Filter[0]);
			Filter[1].SetValues(bmactspeakeroutput.Filter[1]);
			Filter[2].SetValues(bmactspeakeroutput.Filter[2]);
			Filter[3].SetValues(bmactspeakeroutput.Filter[3]);
			PreGainMeter.SetValues(bmactspeakeroutput.PreGainMeter);
			LevelOutMeter.SetValues(bmactspeakeroutput.LevelOutMeter);
		}

		/// <summary>
		/// Overrides the Equals method to compare for equality.
		/// </summary>
		/// <param name="other">Instance to compare to this instance.</param>
		/// <returns>Returns whether or not the two instances match.</returns>
		public override bool Equals(object other)
		{
			CBMACTSpeakerOutput bmactspeakeroutput = other as CBMACTSpeakerOutput;
			if (bmactspeakeroutput == null) return false;

			return base.Equals(other) &&
                Polarity == bmactspeakeroutput.Polarity &&
                ReferenceUsed == bmactspeakeroutput.ReferenceUsed &&
                Filter[0].Equals(bmactspeakeroutput.Filter[0]) &&
                Filter[1].Equals(bmactspeakeroutput.Filter[1]) &&
                Filter[2].Equals(bmactspeakeroutput.Filter[2]) &&
                Filter[3].Equals(bmactspeakeroutput.Filter[3]) &&
                PreGainMeter.Equals(bmactspeakeroutput.PreGainMeter) &&
                LevelOutMeter.Equals(bmactspeakeroutput.LevelOutMeter);
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>A hash code for the current hash set.</returns>
		public override int GetHashCode()
		{
			// The hash uses only base state, while Equals also compares Polarity, ReferenceUsed,
			// the filters and the meters. Objects that are equal therefore still hash alike.
			return base.GetHashCode();
		}

		/// <summary>
		/// Returns a value indicating if the current instance contains valid data.
		/// </summary>
		/// <returns>True if the instance passes validation, false if the instance is invalid.</returns>
		public override bool IsValid()
        {
            // The checks are joined with AND, so the instance counts as valid only if all of them
            // pass.
            return base.IsValid() && IsValidPolarity(Polarity) && IsValidReferenceUsed(ReferenceUsed);
        }

        /// <summary>
        /// Sets the array of <see cref="CIDNode"/> that represent the Location ID of this instance.
        /// </summary>
        /// <param name="nodes">The array of <see cref="CIDNode"/> to add to the Location ID of this instance.</param>
        /// <param name="addNode">Whether or not to add the model node to the specified array of <see cref="CIDNode"/>.</param>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes != null)
            {
                if (addNode)
                {
                    // This appends this output's own node, with type 1163 and its ObjectIndex, to
                    // the parent path. Children then receive the extended path, one node deeper.
                    CIDNode node = new CIDNode() { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.BMACTSpeakerOutput };
                    CIDNode[] idNodes = new CIDNode[nodes.Length + 1];
                    for (int i = 0; i < nodes.Length; i++)
                        idNodes[i] = nodes[i];
                    idNodes[idNodes.Length - 1] = node;
                    LocationID.IDNode = idNodes;
                }
                // LocationID already ends with this object's node, so addNode is false for the
                // base call. Passing true would append the node a second time.
                base.SetLocationNodes(LocationID.IDNode, false);
				// This throws if any filter slot is null, for example after a shorter array is
				// assigned to Filter. The room and stack variants use ?. instead.
				Array.ForEach(_Filter, x => x.SetLocationNodes(LocationID.IDNode, true));
				PreGainMeter.SetLocationNodes(LocationID.IDNode, true);
				LevelOutMeter.SetLocationNodes(LocationID.IDNode, true);
			}
        }

        /// <summary>
        /// Gets the object matching the specified Location ID.
        /// </summary>
        /// <param name="locationid">The Location ID of the object to retrieve.</param>
        /// <returns>The object with the matching Location ID.</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null) return obj;

			CLocationID myLID = LocationID;
			// A location shorter than this object's own ID can never match. An equal-length ID
			// that matches every node returns this object. A longer ID is searched in the
			// children, starting with the base class children.
			if (myLID.IDNode.Length <= locationid.IDNode.Length)
			{
				bool match = true;
				for (ushort i = 0; i < myLID.IDNode.Length; i++)
				{
					if (!myLID.IDNode[i].Equals(locationid.IDNode[i]))
					{
						match = false;
						break;
					}
				}

				if (match)
				{
					if (locationid.IDNode.Length > myLID.IDNode.Length)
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
        /// Sets the object at the specified Location ID.
        /// </summary>
        /// <param name="locationid">The Location ID of the instance into which the source value will be copied.</param>
        /// <param name="obj">The object containing values to be copied.</param>
        /// <returns>True if the object was set, false otherwise.</returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool setobj = false;
            // Nothing is ever set by this method. It always returns false.
            if (locationid == null) return setobj;

            return setobj;
        }

        /// <summary>
        /// Sets the Room object located at the specified Location ID.
        /// </summary>
        /// <param name="roomlocationid">The <see cref="CLocationID"/> of the location of the Room object to set.</param>
        /// <param name="obj">The <see cref="CBaseObject"/> instance to attempt to set.</param>
        /// <returns>True if the object was successfully set, false otherwise.</returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool setobj = false;
            if (roomlocationid == null) return setobj;

            return setobj;
        }

        /// <summary>
        /// Gets the value of the property specified by the LocationID and PropertyID of the model.
        /// </summary>
        /// <param name="locationid">The full LocationID of the property to retrieve.</param>
        /// <param name="propertyid">The specific Property ID of the property to retrieve.</param>
        /// <returns>The value of the specified property as an Object.</returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object retobj = null;
            dynamic myobj = GetObject(locationid);

            if (myobj != null)
            {
                // Property IDs 95 and 542 are Polarity and ReferenceUsed. Matching the constants
                // PolarityPropertyID and ReferenceUsedPropertyID must be kept by hand.
                if (myobj is CBMACTSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            retobj = Polarity;
                            break;
                        case 542:
                            retobj = ReferenceUsed;
                            break;
                        default:
                            retobj = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else retobj = myobj.GetValue(locationid, propertyid);
            }

            return retobj;
        }
        /// <summary>
        /// Gets the value of the property specified by the room LocationID and PropertyID of the model.
        /// </summary>
        /// <param name="roomlocationid">The full LocationID of the property to retrieve.</param>
        /// <param name="propertyid">The specific Property ID of the property to retrieve.</param>
        /// <returns>The value of the specified property as an Object.</returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object retobj = null;
            dynamic myobj = GetRoomObject(roomlocationid);

            if (myobj != null)
            {
                if (myobj is CBMACTSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            retobj = Polarity;
                            break;
                        case 542:
                            retobj = ReferenceUsed;
                            break;
                        default:
                            retobj = base.GetRoomValue(roomlocationid, propertyid);
                            break;
                    }
                }
                else retobj = myobj.GetRoomValue(roomlocationid, propertyid);
            }

            return retobj;
        }

        /// <summary>
        /// Gets the value of the property at the stack location.
        /// </summary>
        /// <param name="stacklocationid">The stack location of the property to retrieve.</param>
        /// <param name="propertyid">The specific Property ID of the property to retrieve.</param>
        /// <returns>The value of the specified property as an Object.</returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object retobj = null;
            dynamic myobj = GetStackObject(stacklocationid);

            if (myobj != null)
            {
                if (myobj is CBMACTSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            retobj = Polarity;
                            break;
                        case 542:
                            retobj = ReferenceUsed;
                            break;
                        default:
                            retobj = base.GetStackValue(stacklocationid, propertyid);
                            break;
                    }
                }
                else retobj = myobj.GetStackValue(stacklocationid, propertyid);
            }

            return retobj;
        }

        /// <summary>
        /// Sets the value of the property in the model specified by the Location ID of the Model object and Property ID.
        /// </summary>
        /// <param name="locationid">The Location ID of the destination instance object.</param>
        /// <param name="propertyid">The Property ID of the property to set.</param>
        /// <param name="value">The destination value to be set.</param>
        /// <returns>Bool indicating if the Value was successfully set.</returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool retval = false;
            dynamic myobj = GetObject(locationid);

            if (myobj != null)
            {
                if (myobj is CBMACTSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            // Values go through the property setter, so a number above 2 is
                            // clamped rather than rejected. The call still returns true. A value
                            // above 255 throws from Convert.ToByte.
                            Polarity = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            retval = true;
                            break;
                        case 542:
                            ReferenceUsed = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            retval = true;
                            break;
                        default:
                            retval = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else retval = myobj.SetValue(locationid, propertyid, value);
            }

            return retval;
        }
        /// <summary>
        /// Sets the value of the property in the model specified by the Location ID of the Model object and Property ID.
        /// </summary>
        /// <param name="roomlocationid">The Location ID of the destination instance object.</param>
        /// <param name="propertyid">The Property ID of the property to set.</param>
        /// <param name="value">The destination value to be set.</param>
        /// <returns>Bool indicating if the Value was successfully set.</returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool retval = false;
            dynamic myobj = GetRoomObject(roomlocationid);

            if (myobj != null)
            {
                // The room lookup can match a child of this object. Only an exact match on this
                // object reaches the switch.
                if (myobj is CBMACTSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            Polarity = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            retval = true;
                            break;
                        case 542:
                            ReferenceUsed = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            retval = true;
                            break;
                        default:
                            retval = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else retval = myobj.SetRoomValue(roomlocationid, propertyid, value);
            }

            return retval;
        }

        /// <summary>
        /// Sets the value of the property located in the stack.
        /// </summary>
        /// <param name="stacklocationid">The stack location of the destination instance object to set.</param>
        /// <param name="propertyid">The Property ID of the property to set.</param>
        /// <param name="value">The destination value to be set.</param>
        /// <returns>Bool indicating if the Value was successfully set.</returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool retval = false;
            dynamic myobj = GetStackObject(stacklocationid);

            if (myobj != null)
            {
                if (myobj is CBMACTSpeakerOutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            Polarity = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            retval = true;
                            break;
                        case 542:
                            ReferenceUsed = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            retval = true;
                            break;
                        default:
                            retval = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else retval = myobj.SetStackValue(stacklocationid, propertyid, value);
            }

            return retval;
        }

        /// <summary>
        /// Creates a new <see cref="CBMACTSpeakerOutput"/> from the current instance.
        /// </summary>
        /// <returns>The cloned <see cref="CBaseObject"/> instance.</returns>
        public override CBaseObject Clone()
        {
            return new CBMACTSpeakerOutput(this);
        }

        /// <summary>
        /// Gets the Model object located at the specified Room Location ID.
        /// </summary>
        /// <param name="locationid">The <see cref="CLocationID"/> of the location of the Model object to retrieve.</param>
        /// <returns>Returns an instance of a <see cref="CBaseObject"/> if exists in the Room, null otherwise.</returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject retobj = null;
            // A match on the room location returns this object before any child is searched.
            // Children are searched in order: filters, then the pre-gain meter, then the level
            // meter.
            if (RoomLocationID.Equals(locationid))
                retobj = this;
            else
            {
                if (retobj == null)
                {
					foreach (CFilter item in _Filter)
					{
						retobj = item.GetRoomObject(locationid);
						if (retobj != null)
							break;
					}
				}

				if (retobj == null)
				{
					retobj = PreGainMeter.GetRoomObject(locationid);
				}

				if (retobj == null)
				{
					retobj = LevelOutMeter.GetRoomObject(locationid);
				}
			}

            return retobj;
        }

        /// <summary>
        /// Attempt to set a child object of the Room object where the other instance's parent Location ID matches the Location ID of the current instance's Room.
        /// </summary>
        /// <param name="parentlocationid">The parent <see cref="CLocationID"/> to match.</param>
        /// <param name="obj">The instance object to add to the Room if a matching child.</param>
        /// <returns>True if the object was successfully set, false otherwise.</returns>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool isSet = false;
            if (obj == null) return isSet;

			if (!isSet)
			{
				foreach (CFilter st in _Filter)
				{
					// The assignment inside the condition records the first child that accepted
					// the object and stops the search there.
					if (isSet = st.SetRoomObjectByParent(parentlocationid, obj))
						break;
				}
			}
			if (!isSet)
				isSet = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);

			if (!isSet)
				isSet = LevelOutMeter.SetRoomObjectByParent(parentlocationid, obj);

			return isSet;
        }

        /// <summary>
        /// Removes room object located at specified Location ID.
        /// </summary>
        /// <param name="parentlocationid">The Location ID of the parent object of the instance to remove.</param>
        /// <param name="rmlocationid">The Location ID of the instance to remove.</param>
        /// <returns>True if the object was successfully removed, false otherwise.</returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool isremoved = false;

			foreach (CFilter st in _Filter)
			{
				if (isremoved = st.RemoveRoomObject(parentlocationid, rmlocationid))
					break;
			}

			// The meters are tried only if no earlier child reported a removal.
			if (!isremoved)
				isremoved = PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);

			if (!isremoved)
				isremoved = LevelOutMeter.RemoveRoomObject(parentlocationid, rmlocationid);

			return isremoved;
        }

        /// <summary>
        /// Sets the array of <see cref="CIDNode"/> that represent the room Location ID of this instance.
        /// </summary>
        /// <param name="nodes">The array of <see cref="CIDNode"/> to add to the room Location ID of this instance.</param>
        /// <param name="addNode">Whether or not to add the last node of this instance's Location ID to the specified array of <see cref="CIDNode"/>.</param>
        /// <param name="addParentNode">Whether or not to add the parent node to the specified array of <see cref="CIDNode"/>.</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes != null)
			{
                CIDNode[] results;

                // With addParentNode set, this object's whole LocationID is appended, not just its
                // last node. Filters always get that mode below, while the meters get only the
                // last node.
                if (addParentNode) results = nodes.Concat(LocationID.IDNode).ToArray();
                else if (addNode) results = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
                else results = nodes;

                base.SetRoomLocationNodes(results, false, false);
				Array.ForEach(_Filter, x => x?.SetRoomLocationNodes(results, true, true));
				PreGainMeter.SetRoomLocationNodes(results, true);
				LevelOutMeter.SetRoomLocationNodes(results, true);
			}
        }

        /// <summary>
        /// Sets the array of <see cref="CIDNode"/> that represent the stack Location ID of this instance.
        /// </summary>
        /// <param name="nodes">The array of <see cref="CIDNode"/> to add to the stack Location ID of this instance.</param>
        /// <param name="addNode">Whether or not to add the node to the specified array of <see cref="CIDNode"/>.</param>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes != null)
			{
				Array.ForEach(_Filter, x => x?.SetStackLocationNodes(nodes, addNode));
				PreGainMeter.SetStackLocationNodes(nodes, addNode);
				LevelOutMeter.SetStackLocationNodes(nodes, addNode);
			}
        }

        /// <summary>
        /// Gets the Object located at the specified Stack Location ID.
        /// </summary>
        /// <param name="locationid">The <see cref="CLocationID"/> of the location of the object to retrieve.</param>
        /// <returns>Returns an instance of a <see cref="CBaseObject"/> if exists within the Model, null otherwise.</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // Unlike GetRoomObject, there is no check against this object's own stack location.
            // Only the children are searched.
            CBaseObject retobj = null;

            if (retobj == null)
			{
				foreach (CFilter st in _Filter)
				{
					retobj = st.GetStackObject(locationid);
					if (retobj != null)
						break;
				}
			}

			if (retobj == null)
			{
				retobj = PreGainMeter.GetStackObject(locationid);
			}

			if (retobj == null)
            {
                retobj = LevelOutMeter.GetStackObject(locationid);
            }

            return retobj;
        }

        /// <summary>
        /// Sets the Object containing properties that need to be copied into the stack at the specified Stack Location ID.
        /// </summary>
        /// <param name="stacklocationid">The <see cref="CLocationID"/> of the location of the object to set.</param>
        /// <param name="obj">The values to be copied into the object at the specified location.</param>
        /// <returns>True if the object was successfully set, false otherwise.</returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool setobj = false;
            if (stacklocationid == null) return setobj;

            return setobj;
        }

        #endregion Methods

        #region Remove Commands

        /// <summary>
        /// Removes the object and all child objects stored at location id.
        /// </summary>
        /// <param name="locationid">The <see cref="CLocationID"/> of the location of the object to be removed.</param>
        /// <param name="exactMatch">Whether or not to only remove an object of an exact Location, false removes nested children under Controls and lower matching Objects and Streams in a specified instance.</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;

            base.RemoveObjectAndChildren(locationid, exactMatch);

			bool removed = false;
			for (int i = 0; i < Filter.Length; i++)
			{
				if (Filter[i].LocationID.Equals(locationid))
				{
					// A removed filter is replaced in place with a fresh object, as the meters
					// below are.
					Filter[i] = new CFilter() { ObjectIndex = (uint)i }; // remove object
					removed = true;
				}
				else
				{
					bool match = true;
					// The first min(length) nodes of both IDs are compared. With exactMatch
					// false, a match on all of them drops the whole filter.
					for (int j = 0, end = Math.Min(Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < end; j++)
					{
						if (!Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
						{
							match = false;
							break;
						}
					}
					if (match && !exactMatch)
					{
						Filter[i] = new CFilter() { ObjectIndex = (uint)i };
						removed = true;
					}
					else
						Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
				}
			}
			if (removed)
				OnPropertyChanged("Filter");

			if (PreGainMeter.LocationID.Equals(locationid))
                PreGainMeter = new CPreGainMeter(); // remove object
            else
                PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);

            if (LevelOutMeter.LocationID.Equals(locationid))
                LevelOutMeter = new CLevelOutMeter(); // remove object
            else
                LevelOutMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }

        #endregion Remove Commands

        #region Generics

        /// <summary>
        /// Sets an object property of this instance.
        /// </summary>
        /// <param name="name">Property name to set.</param>
        /// <param name="obj">The object to be set to the property.</param>
        /// <returns>True if the object was successfully set, false otherwise.</returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool setobj = true;

            switch (name)
            {
                case "Polarity":
                    Polarity = (byte)obj;
                    break;
                case "ReferenceUsed":
                    ReferenceUsed = (bool)obj;
                    break;
				case "Filter":
					Filter = (CFilter[])obj;
					break;
				case "PreGainMeter":
					PreGainMeter = (CPreGainMeter)obj;
					break;
				case "LevelOutMeter":
					LevelOutMeter = (CLevelOutMeter)obj;
					break;
				default:
                    setobj = base.SetObjectProperty(name, obj);
                    break;
            }
            return setobj;
        }

        /// <summary>
        /// Gets an object from a property of this instance.
        /// </summary>
        /// <param name="name">Property name to get.</param>
        /// <returns>Object containing the retrieved property value.</returns>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Polarity":
                    return Polarity;
                case "ReferenceUsed":
                    return ReferenceUsed;
				case "Filter":
					return Filter;
				case "PreGainMeter":
					return PreGainMeter;
				case "LevelOutMeter":
					return LevelOutMeter;
				default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Writes the property values of this instance to an XML file.
        /// </summary>
        /// <param name="rootNode">The <see cref="XElement"/> where the instance will be written to.</param>
        /// <param name="name">The name of the property.</param>
        /// <param name="index">The array index written to the XmlArrayIndex attribute.</param>
        /// <returns>True if the instance was successfully written, false otherwise.</returns>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
                return false;

            bool retVal = true;
            try
            {
                // A named parent gives "<name>_BMACTSpeakerOutput". FromXml only matches its
                // children, such as "Filter" and "Filter_Filter", by those fixed names.
                XElement xeCBMACTSpeakerOutput = new XElement(string.IsNullOrEmpty(name) ? "BMACTSpeakerOutput" : name + "_BMACTSpeakerOutput");

				// The index is written as an attribute so FromXml can place each Filter element
				// back into its slot.
				xeCBMACTSpeakerOutput.SetAttributeValue("XmlArrayIndex", index);

				retVal = base.ToXml(ref xeCBMACTSpeakerOutput);
				// An early failure returns false before rootNode.Add, so a partial element is
				// never attached to rootNode.
				if (!retVal) return retVal;

				xeCBMACTSpeakerOutput.SetAttributeValue("Polarity", Polarity);
				xeCBMACTSpeakerOutput.SetAttributeValue("ReferenceUsed", ReferenceUsed);
				// Attributes and elements not recognized on the last FromXml read are written back
				// unchanged, so unknown data survives a load and save round trip.
				foreach (var x in _UnknownAttributes)
					xeCBMACTSpeakerOutput.SetAttributeValue(x.Name, x.Value);

				if (Filter[0] != null)
				{
					retVal = Filter[0].ToXml(ref xeCBMACTSpeakerOutput, "Filter", 0);
					if (!retVal) return retVal;
				}

				if (Filter[1] != null)
				{
					retVal = Filter[1].ToXml(ref xeCBMACTSpeakerOutput, "Filter", 1);
					if (!retVal) return retVal;
				}

				if (Filter[2] != null)
				{
					retVal = Filter[2].ToXml(ref xeCBMACTSpeakerOutput, "Filter", 2);
					if (!retVal) return retVal;
				}

				if (Filter[3] != null)
				{
					retVal = Filter[3].ToXml(ref xeCBMACTSpeakerOutput, "Filter", 3);
					if (!retVal) return retVal;
				}

				if (PreGainMeter != null)
				{
					retVal = PreGainMeter.ToXml(ref xeCBMACTSpeakerOutput, "PreGainMeter");
					if (!retVal) return retVal;
				}

				if (LevelOutMeter != null)
				{
					retVal = LevelOutMeter.ToXml(ref xeCBMACTSpeakerOutput, "LevelOutMeter");
					if (!retVal) return retVal;
				}

				foreach (var x in _UnknownNodes)
					xeCBMACTSpeakerOutput.Add(x);

				rootNode.Add(xeCBMACTSpeakerOutput);
            }
            catch(ArgumentException)
            {
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Reads the property values for this instance from an XML file.
        /// </summary>
        /// <param name="rootNode">The <see cref="XElement"/> from which the instance will read its properties.</param>
        /// <param name="name">The name of the property.</param>
        /// <param name="isCopy">True if object is being copied, false if normal read from xml.</param>
        /// <param name="sendNotifications">True if change notifications shall be sent.</param>
        /// <returns>True if the instance was successfully read, false otherwise.</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
			// The type mapping is set up before the null check, so it runs even when rootNode is
			// null.
			Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;

            bool retVal = true;
			uint arrayIndex = 0;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // With notifications off, the property setters stay silent during the read. A single
            // "CBMACTSpeakerOutput" change is raised at the end instead. If a child read fails and
            // returns early, the flag is left false.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }

            foreach (XAttribute xAttrib in rootNode.Attributes())
            {
                switch (xAttrib.Name.LocalName)
                {
                    case "Polarity":  // Byte
                        // Blank attributes are skipped and keep their current values. A
                        // non-numeric value or a value above 255 throws from Convert.
                        if (!string.IsNullOrEmpty(xAttrib.Value.ToString()) && !string.IsNullOrWhiteSpace(xAttrib.Value.ToString()))
                            Polarity = Convert.ToByte(xAttrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
                    case "ReferenceUsed":  // Boolean
                        if (!string.IsNullOrEmpty(xAttrib.Value.ToString()) && !string.IsNullOrWhiteSpace(xAttrib.Value.ToString()))
                            ReferenceUsed = Convert.ToBoolean(xAttrib.Value, new System.Globalization.CultureInfo("en-US"));
                        break;
					// This value is read but not used by this object. It only affects the local
					// variable.
					case "XmlArrayIndex":  // UInt32
						if (!string.IsNullOrEmpty(xAttrib.Value.ToString()) && !string.IsNullOrWhiteSpace(xAttrib.Value.ToString()))
							arrayIndex = Convert.ToUInt32(xAttrib.Value, new System.Globalization.CultureInfo("en-US"));
						break;
					default:
                        _UnknownAttributes.Add(xAttrib);
                        break;
                }
            }

            // Only child elements are read. Text and comment nodes are skipped.
            foreach (XElement element in rootNode.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "Channel":
                    case "Channel_Channel":
                        // This element holds the base channel data, which the base class reads
                        // itself.
                        retVal = base.FromXml(element, "", isCopy, sendNotifications);
                        if (!retVal) return retVal;
                        break;
                    case "Filter":
                    case "Filter_Filter":
						// The XmlArrayIndex attribute picks which filter slot is filled. A Filter
						// element without that attribute throws on the Value access, and an index
						// of 4 or more throws on the array access. Neither exception is caught
						// here. Elements are handled in document order, so a later element with
						// the same index overwrites the earlier one.
						arrayIndex = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
						retVal = Filter[arrayIndex].FromXml(element, "", isCopy, sendNotifications);
                        if (!retVal) return retVal;
                        break;
                    case "PreGainMeter":
                    case "PreGainMeter_PreGainMeter":
                        retVal = PreGainMeter.FromXml(element, "", isCopy, sendNotifications);
                        if (!retVal) return retVal;
                        break;
                    case "LevelOutMeter":
                    case "LevelOutMeter_LevelOutMeter":
                        retVal = LevelOutMeter.FromXml(element, "", isCopy, sendNotifications);
                        if (!retVal) return retVal;
                        break;
                    default:
                        _UnknownNodes.Add(element);
                        break;
                }
            }

            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CBMACTSpeakerOutput");
            }

            return retVal;
        }

		/// <summary>
		/// Frees the storage used by the extra nodes in this instance.
		/// </summary>
		public override void ClearExtraNodes()
		{
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();

			Filter[0].ClearExtraNodes();
			Filter[1].ClearExtraNodes();
			Filter[2].ClearExtraNodes();
			Filter[3].ClearExtraNodes();
			PreGainMeter.ClearExtraNodes();
			LevelOutMeter.ClearExtraNodes();
		}

		#endregion Generics

        #region Validation Methods

        /// <summary>
        /// Returns a value indicating whether the value given for Polarity is valid for the data type.
        /// </summary>
        /// <param name="polarity">Value to be validated.</param>
        /// <returns>A value indicating whether the value is in range.</returns>
        protected static bool IsValidPolarity(byte polarity)
        {
            bool valid = true;
            
            if (polarity < PolarityMin || polarity > PolarityMax)
                valid = false;
            else if (polarity % PolarityIncrement != 0 && polarity < PolarityMax)
                valid = false;

            return valid;
        }

		/// <summary>
		/// Returns a value indicating whether the value given for ReferenceUsed is valid for the data type.
		/// </summary>
		/// <param name="referenceused">Value to be validated.</param>
		/// <returns>A value indicating whether the value is valid; every boolean value is.</returns>
		protected static bool IsValidReferenceUsed(bool referenceused)
		{
			bool valid = true;

			return valid;
		}

		/// <summary>
		/// Serves as a comparison for child Filter.
		/// </summary>
		/// <returns>True if the instance is matches the value being tested.</returns>
		public bool FilterEquals(CFilter[] other)
		{
			bool match = true;
			if (other == null || Filter.Length != other.Length)
				return false;

			for (int i = 0; i < other.Length; i++)
			{
				// Comparison stops at the first mismatch. Both arrays must have the same length,
				// and a null slot in Filter throws.
				if (!(match &= Filter[i].Equals(other[i]))) break;
			}
			return match;
		}

		/// <summary>
		/// Serves as a comparison for child PreGainMeter.
		/// </summary>
		/// <returns>True if the instance is matches the value being tested.</returns>
		public bool PreGainMeterEquals(CPreGainMeter other)
		{
			return PreGainMeter.Equals(other);
		}

		/// <summary>
		/// Serves as a comparison for child LevelOutMeter.
		/// </summary>
		/// <returns>True if the instance is matches the value being tested.</returns>
		public bool LevelOutMeterEquals(CLevelOutMeter other)
		{
			return LevelOutMeter.Equals(other);
		}

		#endregion Validation Methods

		#region Private Methods

		/// <summary>
		/// Gets the object matching the specified Location ID from the children of this object.
		/// </summary>
		/// <param name="locationid">The Location ID of the object to check for.</param>
		/// <returns>The object with the matching Location ID.</returns>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject obj = null;

			obj = base.GetObjectFromChild(locationid);
			if (obj != null) return obj;

			if (obj == null)
			{
				for (int i = 0; i < _Filter.Length; i++)
				{
					obj = Filter[i].GetObject(locationid);
					if (obj != null)
						break;
				}
			}

			if (obj == null)
			{
				obj = PreGainMeter.GetObject(locationid);
			}

			if (obj == null)
			{
				obj = LevelOutMeter.GetObject(locationid);
			}

			return obj;
		}

		/// <summary>
		/// Gets the Room object matching the specified Location ID.
		/// </summary>
		/// <param name="roomlocationid">The Location ID of the object to check for.</param>
		/// <returns>The object with the matching Location ID.</returns>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object obj = null;

			obj = base.GetRoomObjectFromChild(roomlocationid);
			if (obj != null) return obj;

			if (obj == null)
			{
				for (int i = 0; i < _Filter.Length; i++)
				{
					obj = Filter[i].GetRoomObject(roomlocationid);
					if (obj != null)
						break;
				}
			}

			if (obj == null)
			{
				obj = PreGainMeter.GetRoomObject(roomlocationid);
			}

			if (obj == null)
			{
				obj = LevelOutMeter.GetRoomObject(roomlocationid);
			}

			return obj;
		}

		#endregion Private Methods

		#region Debug

		/// <summary>
		/// Gets the string value of this class, uses the <see cref="Name"/> property.
		/// </summary>
		public override string ToString()
        {
            string objname = Name;
            if (string.IsNullOrEmpty(objname))
            {
                objname = base.ToString();
            }
            else
            {
                objname += " (";
                // Each node prints as "ObjectID|Type". For example, a node with ObjectID 0 and
                // Type 1163 shows as "0|1163 ".
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                    objname += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                objname += ")";

                objname += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                    objname += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                objname += ")";
            }

            return objname;
        }

        #endregion Debug

        #region singleton stuff

        /// <summary>
        /// An observable collection of CFilter items.
        /// </summary>
        [System.ComponentModel.DisplayName("Filters")]
		public System.Collections.ObjectModel.ObservableCollection<CFilter> Filters { get; private set; }

		/// <summary>
		/// The Extended Initializer for this class instance.
		/// </summary>
		public override void ExtInitializer()
		{
			Filters = new System.Collections.ObjectModel.ObservableCollection<CFilter>();
			foreach (var item in Filter)
				Filters.Add(item);
			// These meter type numbers are set on every construction and clone. SetValues runs
			// before this point, so any copied MeterType is overwritten.
			PreGainMeter.MeterType = 1;
			LevelOutMeter.MeterType = 10;
			base.ExtInitializer();
		}
		#endregion // singleton stuff

		#region IDisposable Support
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
		#endregion
	}
}
