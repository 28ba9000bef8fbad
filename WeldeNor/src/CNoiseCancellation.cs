using System;
using System.Globalization;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    [DisplayName("NoiseCancellation")]
    [MacroEnabled(EMacroControlType.Object)]
    public class CNoiseCancellation : CBaseObject, INotifyPropertyChanged
    {
        #region Class variables		
        private byte _NoiseCancellationLevel;
        private byte _Enable;
        #endregion
	    #region Constructor
	    /// <summary>
        /// Constructor.
        /// </summary>
	    public CNoiseCancellation()
	    {
			SetDefaultValues();
            ExtInitializer();
	    }
		
		/// <summary>
        /// Copy Constructor.
        /// </summary>	
	    public CNoiseCancellation(CNoiseCancellation noisecancellation) : this()
	    {
		    // this() has already set defaults and run ExtInitializer, so ExtInitializer runs a
		    // second time after the copy. A null source leaves the defaults in place.
		    SetValues(noisecancellation);
            ExtInitializer();
	    }
		
		/// <summary>
        /// Constructor.
        /// </summary>
        public CNoiseCancellation(ref XElement rootNode, string name = "") : this()
        {
			// This writes this object's default values as a new child of rootNode; nothing is read
			// from rootNode.
			ToXml(ref rootNode, name);
        }
		#endregion
		#region Class Properties
		public override Constants.EDataType DataType { get { return Constants.EDataType.NoiseCancellation; } }
		
		/// <summary>
        /// Gets/Sets the NoiseCancellationLevel value.
        /// Array Count: 0
		/// Read Only: False
        /// </summary>
		[PropertyType(EPropertyType.Database)]
        [CategoryAttribute("Dsp"),
        DescriptionAttribute("NoiseCancellationLevel set the depth level of the noise cancellation."),
        DataTypeAttribute(typeof(byte)),
        DefaultValueAttribute(6),
        DisplayNameAttribute("NoiseCancellationLevel"),
        RangeAttribute(6, 25),
        Parameters(1, 1, false, 18u, 0)]
        public virtual byte NoiseCancellationLevel
        {
            get
			{
				return _NoiseCancellationLevel;
			}
            set
            {
				// An equal value returns before any notification. A different value is clamped to
				// 6..25, so 30 stores 25 and 2 stores 6. PropertyChanged is raised even when the
				// clamped result equals the old value, e.g. setting 30 while already at 25.
				if (value.Equals( _NoiseCancellationLevel))
					return;
				
                byte minValue = 6;
				byte maxValue = 25;
				byte noisecancellationlevel = value;
				
				// Make sure value is between the min and max
				if (noisecancellationlevel > maxValue)
					noisecancellationlevel = maxValue;
				else if (noisecancellationlevel < minValue)
					noisecancellationlevel = minValue;
				
                // After clamping, every value is in 6..25 and on a step of 1, so this check passes
                // for the current limits.
                if (IsValidNoiseCancellationLevel(noisecancellationlevel))
                    _NoiseCancellationLevel = noisecancellationlevel;
				
                OnPropertyChanged("NoiseCancellationLevel");
            }
        }

        /// <summary>
        /// Gets the NoiseCancellationLevel Max value.
        /// </summary>
        public static byte NoiseCancellationLevelMax
        {
            get
            {
                // Keep 25 and 6 in step with RangeAttribute, the setter limits and
                // IsValidNoiseCancellationLevel.
                return 25;
            }
        }

        /// <summary>
        /// Gets the NoiseCancellationLevel Min value.
        /// </summary>
        public static byte NoiseCancellationLevelMin
        {
            get
            {
                return 6;
            }
        }

        /// <summary>
        /// Gets the NoiseCancellationLevel Default value.
        /// </summary>
        public static byte NoiseCancellationLevelDefault
        {
            get
            {
                // Must match DefaultValueAttribute(6) and the value set in SetDefaultValues.
                return 6;
            }
		}
		
		/// <summary>
        /// Gets the NoiseCancellationLevel Increment value.
        /// </summary>
        public static byte NoiseCancellationLevelIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets the NoiseCancellationLevel Array Count value.
        /// </summary>
        public static uint NoiseCancellationLevelArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the NoiseCancellationLevel Precision value.
        /// </summary>
        public static byte NoiseCancellationLevelPrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets the NoiseCancellationLevel Read Only value.
        /// </summary>
        public static bool NoiseCancellationLevelReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the NoiseCancellationLevel Description.
        /// </summary>
        public static string NoiseCancellationLevelDescription
        {
            get
            {
                return "NoiseCancellationLevel set the depth level of the noise cancellation.";
            }		
		}
	
		/// <summary>
        /// Gets the Property ID.
        /// </summary>
        public static uint NoiseCancellationLevelPropertyID
        {
            get
            {
                // Must stay equal to 18u in Parameters and to the case labels in the Get/Set value
                // methods.
                return 18;
            }
        }
		
		/// <summary>
        /// Gets/Sets the Enable value.
        /// Array Count: 0
		/// Read Only: False
        /// </summary>
		[CategoryAttribute("Dsp"),
        DescriptionAttribute("Enable will state whether or not to Enable the item."),
        DataTypeAttribute(typeof(byte)),
        DefaultValueAttribute(1),
        DisplayNameAttribute("Enable"),
        RangeAttribute(0, 2),
        Parameters(1, 1, false, 66349u, 0)]
        public virtual byte Enable
        {
            get
			{
				return _Enable;
			}
            set
            {
				// Same rules as NoiseCancellationLevel with range 0..2: 5 stores 2, and an equal
				// value raises nothing.
				if (value.Equals( _Enable))
					return;
				
                byte minValue = 0;
				byte maxValue = 2;
				byte enable = value;
				
				// Make sure value is between the min and max
				if (enable > maxValue)
					enable = maxValue;
				else if (enable < minValue)
					enable = minValue;
				
                if (IsValidEnable(enable))
                    _Enable = enable;
				
                OnPropertyChanged("Enable");
            }
        }

        /// <summary>
        /// Gets the Enable Max value.
        /// </summary>
        public static byte EnableMax
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Gets the Enable Min value.
        /// </summary>
        public static byte EnableMin
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the Enable Default value.
        /// </summary>
        public static byte EnableDefault
        {
            get
            {
                // Must match DefaultValueAttribute(1) and the value set in SetDefaultValues.
                return 1;
            }
		}
		
		/// <summary>
        /// Gets the Enable Increment value.
        /// </summary>
        public static byte EnableIncrement
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets the Enable Array Count value.
        /// </summary>
        public static uint EnableArrayCount
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Gets the Enable Precision value.
        /// </summary>
        public static byte EnablePrecision
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Gets the Enable Read Only value.
        /// </summary>
        public static bool EnableReadOnly
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the Enable Description.
        /// </summary>
        public static string EnableDescription
        {
            get
            {
                return "Enable will state whether or not to Enable the item.";
            }		
		}
	
		/// <summary>
        /// Gets the Property ID.
        /// </summary>
        public static uint EnablePropertyID
        {
            get
            {
                // Must stay equal to 66349u in Parameters and to the case labels in the Get/Set
                // value methods.
                return 66349;
            }
        }
		/// <summary>
		/// Gets/Sets the LocationID
		/// </summary>
		/// <value>The LocationID</value>
        private CLocationID _LocationID = new CLocationID();
		[CategoryAttribute("Dsp")]
		[PropertyType(EPropertyType.Location)]
        public CLocationID LocationID
        {
            get { return _LocationID; }
            set
            {
                // There is no equality check, so every assignment, even of the same instance,
                // raises PropertyChanged. null is stored as given, and ToXml then skips that
                // element.
                _LocationID = value;
				OnPropertyChanged("LocationID");
            }
        }

		/// <summary>
		/// Gets/Sets the RoomLocationID
		/// </summary>
		/// <value>The RoomLocationID</value>
        private CLocationID _RoomLocationID = new CLocationID();
		[CategoryAttribute("Dsp")]
		[PropertyType(EPropertyType.RoomLocation)]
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
		#region Public Methods
		/// <summary>
        /// Sets the object's default values.
        /// </summary>
        public override void SetDefaultValues()
        {	
			base.SetDefaultValues();
			// Set through the setters, so each raises PropertyChanged. 6 and 1 match
			// NoiseCancellationLevelDefault and EnableDefault and must change with them.
			NoiseCancellationLevel = 6;
			Enable = 1;
			LocationID.SetDefaultValues();
			RoomLocationID.SetDefaultValues();
		}
	
		/// <summary>
        /// Sets the object's values equal to the passed object's values.
        /// </summary>		
		/// <param name='obj'>The passed object value</param>
		public override void SetValues(CBaseObject obj)
		{
			if (obj == null)
				return;
				
		    CNoiseCancellation otherNoiseCancellation = obj as CNoiseCancellation;
            if (otherNoiseCancellation == null)
                return;
			
			// Base values are copied first, then the two bytes through their setters, so clamping
			// and notifications apply.
			base.SetValues(otherNoiseCancellation);
			NoiseCancellationLevel = otherNoiseCancellation.NoiseCancellationLevel;
			Enable = otherNoiseCancellation.Enable;
			// Values are copied into the existing location objects; this object keeps its own
			// references.
			LocationID.SetValues( otherNoiseCancellation.LocationID );
			RoomLocationID.SetValues( otherNoiseCancellation.RoomLocationID );
		}
		
		/// <summary>
        /// Compares the object's values to the passed object's values for equality.
        /// </summary>		
		/// <param name='other'>The passed object to compare against</param>
		/// <returns><c>true</c>if the values are equal, otherwise <c>false</c></returns>
		public override bool Equals(object other)
		{
			// null or any other type gives false. Base state, both bytes and both location ids
			// must all match.
			CNoiseCancellation otherNoiseCancellation = other as CNoiseCancellation;
			if (null == otherNoiseCancellation)
			    return false;
				
			return ( 
				base.Equals(other) &&
				NoiseCancellationLevel == otherNoiseCancellation.NoiseCancellationLevel &&
				Enable == otherNoiseCancellation.Enable &&
				LocationID.Equals(otherNoiseCancellation.LocationID) &&
				RoomLocationID.Equals(otherNoiseCancellation.RoomLocationID)
				);
		}
		
		public override int GetHashCode()
		{
			// The hash comes from the base object only; the two bytes and the location ids do not
			// feed it.
			return base.GetHashCode();
		}
		
		/// <summary>
        /// Gets whether the object is valid.
        /// </summary>		
		/// <returns><c>true</c>if object is valid, otherwise <c>false</c></returns>
		public override bool IsValid()
		{
			return( 
				base.IsValid() &&
				IsValidNoiseCancellationLevel(NoiseCancellationLevel) &&
				IsValidEnable(Enable)
				);
		}
		
        /// <summary>
        /// Sets the object's stack nodes.
        /// </summary>
        public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
			
			// With addNode false, LocationID is left unchanged.
			if (addNode)
			{
				CIDNode node = new CIDNode();
				node.ObjectID = ObjectIndex;
				node.Type = (uint)Constants.EDataType.NoiseCancellation;
				
				// Builds a new array one longer than nodes, so the caller's array is not modified.
				// Three parent nodes give a four-node path whose last node is this object.
				CIDNode []newNodes = new CIDNode[nodes.Length + 1];
				for (int nCtr = 0; nCtr < nodes.Length; nCtr++)
					newNodes[nCtr] = nodes[nCtr];
				
				newNodes[newNodes.Length - 1] = node;
				LocationID.IDNode = newNodes;
			}
        }

        /// <summary>
        /// Gets the child object pointed to by the passed location id.
        /// </summary>
        /// <param name="locationid">The child's locationid</param>
        /// <returns>The object</returns>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
			if (locationid == null)
            	return obj;
			
			CLocationID objLocId = LocationID;
			// A stored path longer than the query cannot match, so a shorter locationid returns
			// null. With our path [a, b], the query [a, b] returns this, [a, b, c] is passed on to
			// the children, and [a] returns null.
			if (objLocId.IDNode.Length <= locationid.IDNode.Length)
			{
				// Make sure our node ids match, because 
				// otherwise they are not related
				bool theyMatch = true;
				for (ushort tmpCtr = 0; tmpCtr < objLocId.IDNode.Length; tmpCtr++)
				{
					if (!objLocId.IDNode[tmpCtr].Equals( locationid.IDNode[tmpCtr]) )
					{
						theyMatch = false;
						break;
					}
				}
				
				if (theyMatch)
				{
					// Spin through our children and see if
	                // the locationid matches one of our
	                // children, or their children
					if (locationid.IDNode.Length > objLocId.IDNode.Length)
					{
						obj = GetObjectFromChild(locationid);
					}
					else
					{
						// Otherwise, we found a match, so
		                // assign it to our return variable
						obj = this;
					}
				}
			}
			
            return obj;
		}

        /// <summary>
        /// Sets the child object pointed to by the passed location id.
        /// </summary>
        /// <param name="locationid">The child's locationid</param>
        /// <param name="obj">The object we are using to set the child's values</param>
        /// <returns><c>true</c>if set, otherwise <c>false</c></returns>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool set = false;
			if (locationid == null)
            	return set;
			
			// An exact match copies obj into this object; otherwise the path is resolved through
			// GetObject.
			if (LocationID.Equals(locationid))
			{
			    SetValues(obj);			
			    set = true;
			}
			else
			{
			    CBaseObject child = GetObject(locationid);
			    if (child != null)
			    {
				    child.SetValues(obj);
				    set = true;
			    }
			}
			
            return set;
        }
		
        /// <summary>
        /// Sets the child object pointed to by the passed location id.
        /// </summary>
        /// <param name="roomlocationid">The child's room locationid</param>
        /// <param name="obj">The object we are using to set the child's values</param>
        /// <returns><c>true</c>if set, otherwise <c>false</c></returns>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool set = false;
			if (roomlocationid == null)
            	return set;
			
			if (RoomLocationID.Equals(roomlocationid))
			{
			    SetValues(obj);			
			    set = true;
			}
			else
			{
			    CBaseObject child = GetRoomObject(roomlocationid);
			    if (child != null)
			    {
				    child.SetValues(obj);
				    set = true;
			    }
			}
			
            return set;
        }

		/// <summary>
        /// Gets the property value pointed to by the passed location id and property id.
        /// </summary>
        /// <param name="locationid">The child's locationid</param>
        /// <param name="propertyid">The child's propertyid</param>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
			object value = null;
			dynamic obj = GetObject(locationid);
			// dynamic allows us to get the object's properties
			// from the object itself, instead of having to 
			// use Reflection
			if (obj != null)
			{
				// Make sure obj is of type CNoiseCancellation
				// if it is, we don't need to do anymore with it
				// other than getting the value from it
				if (obj is CNoiseCancellation)
				{
					// 18 and 66349 are NoiseCancellationLevelPropertyID and EnablePropertyID; any
					// other id returns null. Values come back as boxed bytes.
					switch (propertyid)
					{						
						case 18:
							value = NoiseCancellationLevel;
						    break;
						case 66349:
							value = Enable;
						    break;
						default:
						    break;
					}
				}
				else
					value = obj.GetValue(locationid, propertyid);
			}
			
            return value;
        }

		/// <summary>
        /// Gets the property value pointed to by the passed room location id and property id.
        /// </summary>
        /// <param name="locationid">The child's locationid</param>
        /// <param name="propertyid">The child's propertyid</param>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
			object value = null;
			dynamic obj = GetRoomObject(roomlocationid);
			// dynamic allows us to get the object's properties
			// from the object itself, instead of having to 
			// use Reflection
			if (obj != null)
			{
				// Make sure obj is of type CNoiseCancellation
				// if it is, we don't need to do anymore with it
				// other than getting the value from it
				if (obj is CNoiseCancellation)
				{
					switch (propertyid)
					{						
						case 18:
							value = NoiseCancellationLevel;
						    break;
						case 66349:
							value = Enable;
						    break;
						default:
						    break;
					}
				}
				else
					value = obj.GetRoomValue(roomlocationid, propertyid);
			}
			
            return value;
        }

		/// <summary>
        /// Gets the property value pointed to by the passed location id and property id.
        /// </summary>
        /// <param name="locationid">The child's locationid</param>
        /// <param name="propertyid">The child's propertyid</param>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
			object value = null;
			dynamic obj = GetStackObject(stacklocationid);
			// dynamic allows us to get the object's properties
			// from the object itself, instead of having to 
			// use Reflection
			if (obj != null)
			{
				// Make sure obj is of type CNoiseCancellation
				// if it is, we don't need to do anymore with it
				// other than getting the value from it
				if (obj is CNoiseCancellation)
				{
					switch (propertyid)
					{						
						case 18:
							value = NoiseCancellationLevel;
						    break;
						case 66349:
							value = Enable;
						    break;
						default:
						    break;
					}
				}
				else
					value = obj.GetStackValue(stacklocationid, propertyid);
			}
			
            return value;
        }
		
        /// <summary>
        /// Sets the property value pointed to by the passed location id and property id.
        /// </summary>
        /// <remarks>throws an exception if property not found</remarks>
        /// <param name="locationid">The child's locationid</param>
        /// <param name="propertyid">The child's propertyid</param>
        /// <param name="value">The child's value</param>
        /// <returns><c>true</c>if set, otherwise <c>false</c></returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
			bool set = false;
			dynamic obj = GetObject(locationid);
			// dynamic allows us to get the object's properties
			// from the object itself, instead of having to 
			// use Reflection
			if (obj != null)
			{
				// Make sure obj is of type CNoiseCancellation
				// if it is, we don't need to do anymore with it
				// other than getting the value from it
				if (obj is CNoiseCancellation)
				{
					switch (propertyid)
					{						
						case 18:
							// Convert.ToByte parses strings with the en-US culture and rounds
							// fractional numbers to even, so 7.5 and 8.5 both become 8. "300"
							// throws OverflowException and "abc" throws FormatException before the
							// setter runs. A parsed value is then clamped, so "40" stores 25.
							NoiseCancellationLevel = Convert.ToByte(value, new CultureInfo("en-US"));
							set = true;
						    break;
						case 66349:
							Enable = Convert.ToByte(value, new CultureInfo("en-US"));
							set = true;
						    break;
						default:
						    // Unknown property ids fall to the base class, which decides the
						    // result.
						    set = base.SetValue(locationid, propertyid, value);
						    break;
					}
				}
				else
					set = obj.SetValue(locationid, propertyid, value);
			}
			
            return set;
        }

		/// <summary>
        /// Sets the property value pointed to by the passed location id and property id.
        /// </summary>
        /// <remarks>throws an exception if property not found</remarks>
        /// <param name="locationid">The child's locationid</param>
        /// <param name="propertyid">The child's propertyid</param>
        /// <param name="value">The child's value</param>
        /// <returns><c>true</c>if set, otherwise <c>false</c></returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
			bool set = false;
			dynamic obj = GetRoomObject(roomlocationid);
			// dynamic allows us to get the object's properties
			// from the object itself, instead of having to 
			// use Reflection
			if (obj != null)
			{
				// Make sure obj is of type CNoiseCancellation
				// if it is, we don't need to do anymore with it
				// other than getting the value from it
				if (obj is CNoiseCancellation)
				{
					switch (propertyid)
					{						
						case 18:
							NoiseCancellationLevel = Convert.ToByte(value, new CultureInfo("en-US"));
							set = true;
						    break;
						case 66349:
							Enable = Convert.ToByte(value, new CultureInfo("en-US"));
							set = true;
						    break;
						default:
						    set = base.SetRoomValue(roomlocationid, propertyid, value);
						    break;
					}
				}
				else
					set = obj.SetRoomValue(roomlocationid, propertyid, value);
			}
			
            return set;
        }

		/// <summary>
        /// Sets the property value pointed to by the passed location id and property id.
        /// </summary>
        /// <remarks>throws an exception if property not found</remarks>
        /// <param name="locationid">The child's locationid</param>
        /// <param name="propertyid">The child's propertyid</param>
        /// <param name="value">The child's value</param>
        /// <returns><c>true</c>if set, otherwise <c>false</c></returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
			bool set = false;
			dynamic obj = GetStackObject(stacklocationid);
			// dynamic allows us to get the object's properties
			// from the object itself, instead of having to 
			// use Reflection
			if (obj != null)
			{
				// Make sure obj is of type CNoiseCancellation
				// if it is, we don't need to do anymore with it
				// other than getting the value from it
				if (obj is CNoiseCancellation)
				{
					switch (propertyid)
					{						
						case 18:
							NoiseCancellationLevel = Convert.ToByte(value, new CultureInfo("en-US"));
							set = true;
						    break;
						case 66349:
							Enable = Convert.ToByte(value, new CultureInfo("en-US"));
							set = true;
						    break;
						default:
						    set = base.SetStackValue(stacklocationid, propertyid, value);
						    break;
					}
				}
				else
					set = obj.SetStackValue(stacklocationid, propertyid, value);
			}
			
            return set;
        }
		
		/// <summary>
        /// Clones a new CNoiseCancellation object
        /// </summary>
		/// <returns>The cloned CNoiseCancellation object</returns>
        public override CBaseObject Clone()
        {
			// The copy constructor sets defaults first and then copies, so the clone holds the
			// same values but its own location objects.
			return new CNoiseCancellation(this);
		}

		/// <summary>
        /// Gets the object pointed to by the passed room location id.
        /// </summary>
        /// <param name="locationid">The room locationid.</param>
        /// <returns>The object, otherwise <c>null</c></returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            // Only an exact room path match returns this; no children are searched here.
            if (RoomLocationID.Equals(locationid))
				obj = this;

            return obj;
        }
	
	    /// <summary>
        /// Sets the child locationid of the passed object.
        /// </summary>
        /// <param name="parentlocationid">The LocationID of the parent.</param>
        /// <param name="obj">The object we are being set</param>
        /// <returns><c>true</c>if locationid set, otherwise <c>false</c></returns>
	    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
	    {
            bool set = false;
			if (obj == null)
            	return set;
			
            return set;
	    }

        /// <summary>
        /// Removes the child locationid of the passed object.
        /// </summary>
        /// <param name="parentlocationid">The LocationID of the parent.</param>
        /// <param name="locationid">The LocationID of the child.</param>
        /// <returns><c>true</c>if locationid set, otherwise <c>false</c></returns>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
		    bool remove = false;
			
			return remove;
        }
		
        /// <summary>
        /// Sets the object's room location nodes.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
			
			CIDNode []newNodes = nodes;
			
			if (addNode)
			{
				// Appends the last node of this object's own location path, so the room path ends
				// with the same node as LocationID. For example, room nodes [r1, r2] and location
				// [a, b, n] give [r1, r2, n]. LocationID.IDNode must hold at least one node,
				// otherwise the index is -1 and the access throws.
				newNodes = nodes.Append( LocationID.IDNode[LocationID.IDNode.Length-1] ).ToArray();
			}
			
			// When addNode is false the passed array itself is stored, not a copy, so later
			// changes to that array show up in RoomLocationID.
			RoomLocationID.IDNode = newNodes;
        }

        /// <summary>
        /// Sets the object's stack nodes.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        /// <summary>
        /// Gets the child object pointed to by the passed stack location id.
        /// </summary>
        /// <param name="locationid">The child's stacklocationid</param>
        /// <returns>The object</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
		}

        /// <summary>
        /// Sets the child object pointed to by the passed stack location id.
        /// </summary>
        /// <param name="stacklocationid">The child's stacklocationid</param>
        /// <param name="obj">The object we are using to set the child's values</param>
        /// <returns><c>true</c>if set, otherwise<c>false</c></returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
			bool set = false;
			if (stacklocationid == null)
				return false;
			
			return set;
        }
		
		/// <summary>
        /// Cleans up the memory used by this object
        /// so that we are as efficient as possible.
        /// </summary>
        /// <param name="locationid">The locationid of the child the object is wanting to remove.</param>
        /// <param name="exactMatch">Whether we are looking to remove the object that is an exact match or if they are only a child in the family tree</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
			if (locationid == null)
            	return;
			
			// Base removal runs first. Both ids are then compared with the same locationid, and a
			// match replaces that id with a fresh CLocationID through its setter, which raises
			// PropertyChanged.
			base.RemoveObjectAndChildren(locationid, exactMatch);
			
			if( LocationID.Equals( locationid ) ) 
				LocationID = new CLocationID();
			if( RoomLocationID.Equals( locationid ) ) 
				RoomLocationID = new CLocationID();
        }
        #endregion
		
		/// <summary>
        /// Overridden SetProperty helper function
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool setValue = true;
            switch (name)
            {
				case "NoiseCancellationLevel":
					// The direct cast unboxes, so obj must be a boxed byte; a boxed int such as 7
					// throws InvalidCastException instead of being converted. The setter still
					// clamps, so (byte)40 stores 25.
					NoiseCancellationLevel = (byte)obj;
				    break;
				case "Enable":
					Enable = (byte)obj;
				    break;
				case "LocationID":
					// A null obj casts to null and is stored as null.
					LocationID = (CLocationID)obj;
				    break;
				case "RoomLocationID":
					RoomLocationID = (CLocationID)obj;
				    break;
                default:
                    setValue = base.SetObjectProperty(name, obj);
                    break;
            }
			
            return setValue;
        }

        /// <summary>
        /// Overridden GetProperty helper function
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {						
				case "NoiseCancellationLevel":
					return NoiseCancellationLevel;
				case "Enable":
					return Enable;
				case "LocationID":
					return LocationID;
				case "RoomLocationID":
					return RoomLocationID;
                default:
                    return base.GetObjectProperty(name);
            }
        }
		#region XML Methods
		/// <summary>
        /// Writes the member variables to an XmlNode
        /// </summary>
        /// <returns>Whether the XmlNode read was successfull</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
			if (rootNode == null)
				return false;
			
			bool toXml = false;
			try
			{
				// An empty name gives the element "NoiseCancellation"; name "Dsp" gives
				// "Dsp_NoiseCancellation".
				XElement node = new XElement(string.IsNullOrEmpty(name) ? "NoiseCancellation" : name + "_NoiseCancellation");
				node.SetAttributeValue("XmlArrayIndex", index);
				
                // Add all of the base object properties
                toXml = base.ToXml(ref node, "", 0);
                // node is added to rootNode only at the very end, so a failure here or in a
                // location id returns false and leaves rootNode without a partial entry.
                if (!toXml)
                    return toXml;
				
				node.SetAttributeValue("NoiseCancellationLevel", NoiseCancellationLevel);
				node.SetAttributeValue("Enable", Enable);
				
				// Restore any unknown attributes we came across from the jsn
				foreach (XAttribute attr in _UnknownAttributes)
				{
					// SetAttributeValue replaces an attribute of the same name, so a kept
					// attribute written here wins over one written above it.
					node.SetAttributeValue(attr.Name, attr.Value);
				}
				
				// Type is CLocationID
				if (LocationID != null)
				{
                	toXml = LocationID.ToXml(ref node, "LocationID");
                	if (!toXml)
                    	return toXml;
				}
				
				// Type is CLocationID
				if (RoomLocationID != null)
				{
                	toXml = RoomLocationID.ToXml(ref node, "RoomLocationID");
                	if (!toXml)
                    	return toXml;
				}
				
				// Restore any unknown nodes we came across from the jsn
				foreach (XElement el in _UnknownNodes)
				{
					// XContainer.Add copies an element that already has a parent, so elements kept
					// from FromXml also stay in their source document.
					node.Add(el);
				}
				
                // Add our node to the root
                rootNode.Add(node);
			}
			catch (ArgumentException e)
			{
				// Only ArgumentException is turned into false; any other exception reaches the
				// caller.
				toXml = false;
			}
			
            return toXml;
        }
		
        /// <summary>
        /// Reads the member variables from an XmlNode
        /// </summary>
        /// <returns>Whether the XmlNode read was successfull</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {		
			// This runs before the null check, so the mapping is initialised even when rootNode is
			// null.
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
				return false;
			
			bool fromXml = true;
			
			// Cleared first so that reading into the same object twice does not pile up unknown
			// attributes and elements from the earlier read.
			_UnknownAttributes.Clear();
			_UnknownNodes.Clear();
			
			// Notifications are switched off for the whole read so the setters below do not each
			// raise PropertyChanged. They are switched back on after both loops, and one
			// "CNoiseCancellation" change is raised instead.
			if (!sendNotifications)
				_SendNotification = false;
			
			string attrVal = "";
			foreach (XAttribute attr in rootNode.Attributes())
			{
				switch (attr.Name.LocalName)
				{
					case "NoiseCancellationLevel":
						attrVal = attr.Value;
						// We allow empty strings, so don't make a big deal if we find one
						if (string.IsNullOrEmpty(attrVal) || string.IsNullOrWhiteSpace(attrVal))
							break;
						// Parse errors are not caught here and reach the caller, with attributes
						// read before them already applied. Parsed values go through the setter,
						// so "3" becomes 6 and "40" becomes 25.
						NoiseCancellationLevel = Convert.ToByte(attrVal, new CultureInfo("en-US"));
						break;
					case "Enable":
						attrVal = attr.Value;
						// We allow empty strings, so don't make a big deal if we find one
						if (string.IsNullOrEmpty(attrVal) || string.IsNullOrWhiteSpace(attrVal))
							break;
						Enable = Convert.ToByte(attrVal, new CultureInfo("en-US"));
						break;
					case "XmlArrayIndex":
						attrVal = attr.Value;
						// We allow empty strings, so don't make a big deal if we find one
						if (string.IsNullOrEmpty(attrVal) || string.IsNullOrWhiteSpace(attrVal))
							break;
						Convert.ToUInt32(attrVal, new CultureInfo("en-US"));
						break;
					default:
						// Keep any attribute we don't know about
						_UnknownAttributes.Add(attr);
						break;
				}
			}
			
            // Read in all of our nodes
			foreach (XElement node in rootNode.Elements())
			{
				switch (node.Name.LocalName)
				{
					// This is for objects who are upgrading from an older version
					case "BaseObject":
					// Both element names are read the same way.
					case "BaseObject_BaseObject":
		                // Read in the base object properties, but make sure we send our notifications
		                fromXml = base.FromXml(node, "", isCopy, sendNotifications);
		                if (!fromXml)
		                    return fromXml;
					    break;
					case "LocationID":
					case "LocationID_LocationID":
						// We don't care about our Id when we are copying or 
						// reading in a fragment, so only read it in if this
						// is a fresh shiny new CNoiseCancellation
						if (!isCopy)
						{
			                fromXml = LocationID.FromXml(node, "", isCopy, sendNotifications);
			                if (!fromXml)
			                    return fromXml;
						}
					    break;
					case "RoomLocationID":
					case "RoomLocationID_LocationID":
						// We don't care about our Id when we are copying or 
						// reading in a fragment, so only read it in if this
						// is a fresh shiny new CNoiseCancellation
						if (!isCopy)
						{
			                fromXml = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
			                if (!fromXml)
			                    return fromXml;
						}
					    break;
					default:
						// Keep any element we don't know about
						_UnknownNodes.Add(node);
						break;
				}
			}
			
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CNoiseCancellation");
			}
			
            // true unless a base or location id read failed, which returns false earlier.
            return fromXml;
        }
		#endregion
		#region Extended Methods
		/// <summary>
        /// Cleans up the memory used by this object
        /// so that we are as efficient as possible.
        /// </summary>
        public override void ClearExtraNodes()
        {
			// We want to make our unknown XML lists as small
			// as possible, so clear them when the object saves,
			// since that's when we are most likely to no longer
			// need them.
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();

            // Call extra nodes on the child objects
			LocationID.ClearExtraNodes();
			RoomLocationID.ClearExtraNodes();
        }
		#endregion
		#region Private Methods
		
		/// <summary>
        /// Gets whether the value is valid.
        /// </summary>		
		/// <returns><c>true</c>if value is valid, otherwise <c>false</c></returns>
		protected static bool IsValidNoiseCancellationLevel(byte noisecancellationlevel)
		{
			bool valid = true;
			
            byte minValue = 6;
			byte maxValue = 25;
			byte increment = 1;
			
			// Make sure value's datatype is aligned with it's increment,
			// whether or not it is a valid increment, we will
			// handle that seperately
			if (noisecancellationlevel < minValue || noisecancellationlevel > maxValue)
			{
				valid = false;
			}
			else
			{
				// Make sure increment is on the correct step, or is
				// at the max value.
				if ((((noisecancellationlevel - minValue) % increment) != 0) && noisecancellationlevel != maxValue)
				{
					valid = false;
				}
			}
			
			return valid;
    	}

		/// <summary>
        /// Gets whether the value is valid.
        /// </summary>		
		/// <returns><c>true</c>if value is valid, otherwise <c>false</c></returns>
		protected static bool IsValidEnable(byte enable)
		{
			bool valid = true;
			
            byte minValue = 0;
			byte maxValue = 2;
			byte increment = 1;
			
			// Make sure value's datatype is aligned with it's increment,
			// whether or not it is a valid increment, we will
			// handle that seperately
			if (enable < minValue || enable > maxValue)
			{
				valid = false;
			}
			else
			{
				// Make sure increment is on the correct step, or is
				// at the max value.
				if (((enable % increment) != 0) && enable != maxValue)
				{
					valid = false;
				}
			}
			
			return valid;
    	}

		public bool LocationIDEquals(CLocationID other)
		{
			return LocationID.Equals(other);
		}

		public bool RoomLocationIDEquals(CLocationID other)
		{
			return RoomLocationID.Equals(other);
		}

		/// <summary>
        ///	Run through the following children looking
        /// for a child that matches the passed locationid
        /// and return the object associated to it
        /// </summary>
        /// <param name="locationid">The passed locationid</param>
        /// <returns>The object associated to the passed locationid</returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
			
			if (obj == null )
                obj = RoomLocationID.GetObject(locationid);
			
			return obj;
        }
		
        /// <summary>
        ///	Run through the following children looking
        /// for a child that matches the passed locationid
        /// and return the object associated to it
        /// </summary>
        /// <param name="locationid">The passed locationid</param>
        /// <returns>The object associated to the passed locationid</returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;
			
			if (obj == null )
                obj = LocationID.GetRoomObject(roomlocationid);
			
			return obj;
        }
		
		#region Extended Pre/During/After Methods
#pragma warning disable 672
		/// <summary>
		/// This function gets called at the end of the
		/// constructor, use it to init any parameters.
		/// Do NOT move its location in the function, or
		/// change its signature.
		/// </summary>
		public void ExtInitializer()
		{
		    
		}
#pragma warning restore 672
		#endregion
	    #endregion
    }
}
