/*
 * Holds one filter's seven scalar settings and two location paths, and lets callers reach them by
 * typed property, by numeric property ID along a location path, by property name, or through XML.
 * Every route for the scalar values ends in the same setters, which clamp to the static Min/Max,
 * store only what the matching IsValid* method accepts, and call OnPropertyChanged. Location
 * lookups treat LocationID's node path as a prefix of the requested path, room lookups need an
 * exact RoomLocationID match, and stack lookups find nothing here. ToXml writes the values as
 * attributes and the two location IDs as child elements. FromXml reads them back and caches
 * anything it does not recognise, so the next ToXml writes it out again.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

// Parent Type = CBaseObject
namespace WeldeNor
{
	/// <summary>
	/// A new property has to be added to each name and ID switch below, as well as to Equals,
	/// IsValid, SetValues, ToXml and FromXml, or one of the access routes will not see it.
	/// </summary>
	[MacroEnabled(EMacroControlType.Object)]
	[DisplayName("Filter")]
	public class CFilter : CBaseObject, INotifyPropertyChanged
	{
		private decimal _Frequency;
		private decimal _FilterGain;
		private decimal _Bandwidth;
		private byte _FilterType;
		private byte _Enable;
		private byte _FilterSlope;
		private byte _FilterSubType;
		/// <summary>
		/// Each filter starts with its own CLocationID objects; SetValues and SetDefaultValues
		/// change them in place, while the LocationID and RoomLocationID setters replace them.
		/// </summary>
		private CLocationID _LocationID = new CLocationID();
		private CLocationID _RoomLocationID = new CLocationID();

		/// <summary>
		/// SetDefaultValues sends the defaults through the public setters, so OnPropertyChanged is
		/// called during construction for each default that differs from the zero field value;
		/// FilterType, FilterGain and Enable default to 0 and return early.
		/// </summary>
		public CFilter()
		{
			SetDefaultValues();
			ExtInitializer();
		}

		/// <summary>
		/// The default constructor runs first, so the copy starts from defaults and then takes the
		/// source's values through SetValues, which fills this instance's own CLocationID objects.
		/// A null source leaves the defaults in place, because SetValues ignores anything that
		/// isn't a CFilter.
		/// </summary>
		public CFilter(CFilter filter) : this()
		{
			SetValues(filter);
			ExtInitializer();
		}

		/// <summary>
		/// Builds a default filter and appends it to rootNode as a new child element through ToXml;
		/// the passed element itself is not read.
		/// </summary>
		public CFilter(ref XElement rootNode, string name = "") : this()
		{
			ToXml(ref rootNode, name);
		}

		#region PublicVars

		public override Constants.EDataType DataType
		{
			get { return Constants.EDataType.Filter; }
		}

		[MacroEnabled(EMacroControlType.Spin)]
		[DisplayName("Frequency")]
		public virtual decimal Frequency
		{
			get { return _Frequency; }
			set
			{
				// Assigning the current value again returns before any notification.
				if (value == _Frequency)
				{
					return;
				}

				// Out-of-range input is moved to the nearest bound rather than refused: 25000
				// becomes 20000 and 5 becomes 20.
				var freq = value;
				if (freq > FrequencyMax) { freq = FrequencyMax; }
				if (freq < FrequencyMin) { freq = FrequencyMin; }

				// After clamping, only the step check can fail. 1000.005 is in range but is not a
				// multiple of 0.01, so the field keeps its old value, yet the notification below
				// is still raised.
				if (IsValidFrequency(freq))
				{
					_Frequency = freq;
				}
				OnPropertyChanged("Frequency");
			}
		}

		[MacroEnabled(EMacroControlType.Spin)]
		[DisplayName("FilterGain")]
		public virtual decimal FilterGain
		{
			get { return _FilterGain; }
			set
			{
				if (value == _FilterGain)
				{
					return;
				}

				// Clamped to -15..15, then checked for a 0.01 step: 20 is stored as 15, and 3.005
				// is dropped.
				var fg = value;
				if (fg > FilterGainMax) { fg = FilterGainMax; }
				if (fg < FilterGainMin) { fg = FilterGainMin; }

				if (IsValidFilterGain(fg))
				{
					_FilterGain = fg;
				}
				OnPropertyChanged("FilterGain");
			}
		}

		[MacroEnabled(EMacroControlType.Spin)]
		[DisplayName("Bandwidth")]
		public virtual decimal Bandwidth
		{
			get { return _Bandwidth; }
			set
			{
				if (value == _Bandwidth)
				{
					return;
				}

				// Clamped to 0.05..5, so 7 is stored as 5. The validator counts in thousandths,
				// matching BandwidthIncrement.
				var bw = value;
				if (bw > BandwidthMax) { bw = BandwidthMax; }
				if (bw < BandwidthMin) { bw = BandwidthMin; }

				if (IsValidBandwidth(bw))
				{
					_Bandwidth = bw;
				}
				OnPropertyChanged("Bandwidth");
			}
		}

		[MacroEnabled(EMacroControlType.Combo)]
		[DisplayName("FilterType")]
		public virtual byte FilterType
		{
			get { return _FilterType; }
			set
			{
				if (value == _FilterType)
				{
					return;
				}

				// Values above 11 become 11; the byte type already excludes anything below 0.
				var ft = value;
				if (ft > FilterTypeMax) { ft = FilterTypeMax; }
				if (ft < FilterTypeMin) { ft = FilterTypeMin; }

				if (IsValidFilterType(ft))
				{
					_FilterType = ft;
				}
				OnPropertyChanged("FilterType");
			}
		}

		[MacroEnabled(EMacroControlType.Combo)]
		[DisplayName("Enable")]
		[DisplayType(typeof(EBoolean))]
		public virtual byte Enable
		{
			get { return _Enable; }
			set
			{
				if (value == _Enable)
				{
					return;
				}

				// Clamped to 0..2, so 5 is stored as 2.
				var e = value;
				if (e > EnableMax) { e = EnableMax; }
				if (e < EnableMin) { e = EnableMin; }

				if (IsValidEnable(e))
				{
					_Enable = e;
				}
				OnPropertyChanged("Enable");
			}
		}

		public virtual byte FilterSlope
		{
			get { return _FilterSlope; }
			set
			{
				if (value == _FilterSlope)
				{
					return;
				}

				// Clamped to 12..24, then only 6-steps from 12 are kept. 30 becomes 24; 20 is in
				// range, but (20 - 12) % 6 is 2, so the old slope stays.
				var fs = value;
				if (fs > FilterSlopeMax) { fs = FilterSlopeMax; }
				if (fs < FilterSlopeMin) { fs = FilterSlopeMin; }

				if (IsValidFilterSlope(fs))
				{
					_FilterSlope = fs;
				}
				OnPropertyChanged("FilterSlope");
			}
		}

		public virtual byte FilterSubType
		{
			get { return _FilterSubType; }
			set
			{
				if (value == _FilterSubType)
				{
					return;
				}

				// Clamped to 2..3, so 0 is stored as 2 and 9 as 3.
				var fst = value;
				if (fst > FilterSubTypeMax) { fst = FilterSubTypeMax; }
				if (fst < FilterSubTypeMin) { fst = FilterSubTypeMin; }

				if (IsValidFilterSubType(fst))
				{
					_FilterSubType = fst;
				}
				OnPropertyChanged("FilterSubType");
			}
		}

		/// <summary>
		/// Stores the reference as given, with no copy, check or equality test, so the filter then
		/// shares the caller's CLocationID and the notification is raised on every assignment. A
		/// null is accepted here; of the code shown, only ToXml tests for it.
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
		/// Follows the same rules as LocationID: the reference is kept as given, and every
		/// assignment raises a notification.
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

		#region Statics
		/// <summary>
		/// Each property has its own set of static limits. Max and Min drive the setter clamp, and
		/// Default feeds SetDefaultValues. Increment matches the step that the IsValid* methods
		/// check with their own literals.
		/// </summary>
		public static decimal FrequencyMax { get { return 20000.000m; } }
		public static decimal FrequencyMin { get { return 20.000m; } }
		public static decimal FrequencyDefault { get { return 1000.000m; } }
		public static decimal FrequencyIncrement { get { return 0.010m; } }
		public static byte FrequencyPrecision { get { return 2; } }

		public static bool FrequencyReadOnly { get { return false; } }
		public static uint FrequencyArrayCount { get { return 0; } }

		public static string FrequencyDescription { get { return @"Frequency will set the frequency level."; } }

		/// <summary>
		/// The PropertyID values are the numbers used as case labels in the GetValue and SetValue
		/// switches below; changing a value here does not change those switches.
		/// </summary>
		public static uint FrequencyPropertyID { get { return 29; } }
		public static decimal FilterGainMax { get { return 15.000m; } }
		public static decimal FilterGainMin { get { return -15.000m; } }
		public static decimal FilterGainDefault { get { return 0.000m; } }
		public static decimal FilterGainIncrement { get { return 0.010m; } }
		public static byte FilterGainPrecision { get { return 2; } }

		public static bool FilterGainReadOnly { get { return false; } }
		public static uint FilterGainArrayCount { get { return 0; } }

		public static string FilterGainDescription { get { return @"FilterGain will set the gain value on the filter."; } }

		public static uint FilterGainPropertyID { get { return 30; } }
		public static decimal BandwidthMax { get { return 5.000m; } }
		public static decimal BandwidthMin { get { return 0.050m; } }
		public static decimal BandwidthDefault { get { return 0.330m; } }
		public static decimal BandwidthIncrement { get { return 0.001m; } }
		public static byte BandwidthPrecision { get { return 3; } }

		public static bool BandwidthReadOnly { get { return false; } }
		public static uint BandwidthArrayCount { get { return 0; } }

		public static string BandwidthDescription { get { return @"Bandwidth will set the bandwidth of the filter."; } }

		public static uint BandwidthPropertyID { get { return 31; } }
		public static byte FilterTypeMax { get { return 11; } }
		public static byte FilterTypeMin { get { return 0; } }
		public static byte FilterTypeDefault { get { return 0; } }
		public static byte FilterTypeIncrement { get { return 1; } }
		public static byte FilterTypePrecision { get { return 1; } }

		public static bool FilterTypeReadOnly { get { return false; } }
		public static uint FilterTypeArrayCount { get { return 0; } }

		public static string FilterTypeDescription { get { return @"FilterType will set the type of filter to use. 0 = none, 1 = all pass, 2 = low pass, 3 = high pass, 4 = low shelf, 5 = high shelf, 6 = parametric EQ, 7 = CD horn, 8 = Bessel, 9 = Butterworth, 10 = Linkwitz/Riley, 11 = Notch."; } }

		public static uint FilterTypePropertyID { get { return 32; } }
		public static byte EnableMax { get { return 2; } }
		public static byte EnableMin { get { return 0; } }
		public static byte EnableDefault { get { return 0; } }
		public static byte EnableIncrement { get { return 1; } }
		public static byte EnablePrecision { get { return 1; } }

		public static bool EnableReadOnly { get { return false; } }
		public static uint EnableArrayCount { get { return 0; } }

		public static string EnableDescription { get { return @"Enable will state whether or not to Enable the item."; } }

		public static uint EnablePropertyID { get { return 178; } }
		public static byte FilterSlopeMax { get { return 24; } }
		public static byte FilterSlopeMin { get { return 12; } }
		public static byte FilterSlopeDefault { get { return 12; } }
		public static byte FilterSlopeIncrement { get { return 6; } }
		public static byte FilterSlopePrecision { get { return 1; } }

		public static bool FilterSlopeReadOnly { get { return false; } }
		public static uint FilterSlopeArrayCount { get { return 0; } }

		public static string FilterSlopeDescription { get { return @"FilterSlope is the slope value used for certain filter types."; } }

		public static uint FilterSlopePropertyID { get { return 190; } }
		public static byte FilterSubTypeMax { get { return 3; } }
		public static byte FilterSubTypeMin { get { return 2; } }
		public static byte FilterSubTypeDefault { get { return 2; } }
		public static byte FilterSubTypeIncrement { get { return 1; } }
		public static byte FilterSubTypePrecision { get { return 1; } }

		public static bool FilterSubTypeReadOnly { get { return false; } }
		public static uint FilterSubTypeArrayCount { get { return 0; } }

		public static string FilterSubTypeDescription { get { return @"FilterSubType will set the type of filter to use. 0 = none, 1 = all pass, 2 = low pass, 3 = high pass, 4 = low shelf, 5 = high shelf, 6 = parametric EQ, 7 = CD horn, 8 = Bessel, 9 = Butterworth, 10 = Linkwitz/Riley, 11 = Notch."; } }

		public static uint FilterSubTypePropertyID { get { return 65898; } }

		public const decimal NotchGainMin = -15.000m;

		public const decimal GainDefault = 0.000m;
		public const decimal GainIncrement = 0.010m;
		public const decimal QMax = 28.85m;
		public const decimal QMin = 0.1825m;
		#endregion

		#region Methods

		/// <summary>
		/// Base defaults come first, and then each property goes through its setter. The two
		/// location IDs are reset in place rather than replaced, so anyone holding a reference to
		/// them sees the reset.
		/// </summary>
		public override void SetDefaultValues()
		{
			base.SetDefaultValues();
			Frequency = FrequencyDefault;
			FilterGain = FilterGainDefault;
			Bandwidth = BandwidthDefault;
			FilterType = FilterTypeDefault;
			Enable = EnableDefault;
			FilterSlope = FilterSlopeDefault;
			FilterSubType = FilterSubTypeDefault;
			LocationID.SetDefaultValues();
			RoomLocationID.SetDefaultValues();
		}

		/// <summary>
		/// Anything that isn't a CFilter, null included, is ignored with no signal. Values pass
		/// through this instance's setters, so clamping and notifications apply to the copy, and
		/// the location IDs are copied into the existing objects.
		/// </summary>
		public override void SetValues(CBaseObject obj)
		{
			var filter = obj as CFilter;
			if (filter == null)
			{
				return;
			}
			base.SetValues(filter);
			Frequency = filter.Frequency;
			FilterGain = filter.FilterGain;
			Bandwidth = filter.Bandwidth;
			FilterType = filter.FilterType;
			Enable = filter.Enable;
			FilterSlope = filter.FilterSlope;
			FilterSubType = filter.FilterSubType;
			LocationID.SetValues(filter.LocationID);
			RoomLocationID.SetValues(filter.RoomLocationID);
		}

		/// <summary>
		/// A null or non-CFilter argument gives false before base.Equals runs; the location IDs are
		/// compared through CLocationID.Equals.
		/// </summary>
		public override bool Equals(object other)
		{
			var obj = other as CFilter;
			return obj != null && base.Equals(other) && Frequency.Equals(obj.Frequency) && FilterGain.Equals(obj.FilterGain) && Bandwidth.Equals(obj.Bandwidth) && FilterType.Equals(obj.FilterType) && Enable.Equals(obj.Enable) && FilterSlope.Equals(obj.FilterSlope) && FilterSubType.Equals(obj.FilterSubType) && LocationID.Equals(obj.LocationID) && RoomLocationID.Equals(obj.RoomLocationID);
		}

		/// <summary>
		/// Hashes only what the base class hashes, so filters that differ only in properties
		/// declared here can share a hash code; Equals still tells them apart.
		/// </summary>
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Re-checks the stored values with the same validators the setters use, together with the
		/// base check.
		/// </summary>
		public override bool IsValid()
		{
			return
				base.IsValid() && IsValidFrequency(Frequency) && IsValidFilterGain(FilterGain) && IsValidBandwidth(Bandwidth) && IsValidFilterType(FilterType) && IsValidEnable(Enable) && IsValidFilterSlope(FilterSlope) && IsValidFilterSubType(FilterSubType);
		}

		/// <summary>
		/// Builds this filter's path as the given parent path plus one node for itself, carrying
		/// ObjectIndex and the Filter data type: parent nodes [A, B] give [A, B, filter]. A null
		/// array, or addNode false, leaves LocationID unchanged. The input array is copied, not
		/// modified.
		/// </summary>
		public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
			if (nodes == null)
			{
				return;
			}

			if (addNode)
			{
				var filterNode = new CIDNode
				{
					ObjectID = ObjectIndex,
					Type = (uint)Constants.EDataType.Filter
				};

				var newNodes = new CIDNode[nodes.Length + 1];

				for (var i = 0; i < nodes.Length; i++) 
				{
					newNodes[i] = nodes[i];
				}

				newNodes[newNodes.Length - 1] = filterNode;
				LocationID.IDNode = newNodes;
			}
		}

		/// <summary>
		/// Treats this filter's node path as a prefix of the requested one. With own path [A, B], a
		/// request for [A, B] returns this, [A, B, C] goes on to GetObjectFromChild, and [A, X] or
		/// the shorter [A] returns null.
		/// </summary>
		public override CBaseObject GetObject(CLocationID locationid)
		{
			CBaseObject obj = null;

			if (locationid == null)
			{
				return obj;
			}

			var id = LocationID;
			if (id.IDNode.Length <= locationid.IDNode.Length)
			{
				var found = true;
				for (ushort i = 0; i < id.IDNode.Length; i++)
				{
					if (id.IDNode[i].Equals(locationid.IDNode[i]))
					{
						continue;
					}

					found = false;
					break;
				}
				if (found)
				{
					// A longer request points below this filter, so the search continues through
					// the room location ID.
					if (locationid.IDNode.Length > id.IDNode.Length)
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
		/// An exact path match copies obj into this filter; otherwise GetObject resolves the path,
		/// possibly through a child. True means a target was found, not that values changed,
		/// because SetValues in this class ignores an obj that isn't a CFilter.
		/// </summary>
		public override bool SetObject(CLocationID locationid, CBaseObject obj)
		{
			var objSet = false;

			if (locationid == null)
			{
				return false;
			}

			if (LocationID.Equals(locationid))
			{
				SetValues(obj);
				objSet = true;
			}
			else
			{
				var child = GetObject(locationid);
				if (child != null)
				{
					child.SetValues(obj);
					objSet = true;
				}
			}

			return objSet;
		}

		/// <summary>
		/// Follows the same flow on the room path. GetRoomObject here matches only the exact
		/// RoomLocationID, so when the first test fails the lookup finds nothing and the method
		/// returns false.
		/// </summary>
		public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
		{
			var objSet = false;

			if (roomlocationid == null)
			{
				return false;
			}

			if (RoomLocationID.Equals(roomlocationid))
			{
				SetValues(obj);
				objSet = true;
			}
			else
			{
				var child = GetRoomObject(roomlocationid);
				if (child != null)
				{
					child.SetValues(obj);
					objSet = true;
				}
			}

			return objSet;
		}
		/// <summary>
		/// A null or unmatched path gives null. When the target is a CFilter, the switch reads this
		/// instance's properties by property ID and returns them boxed as decimal or byte. An
		/// unknown ID also gives null, without asking the base class. Any other target answers for
		/// itself.
		/// </summary>
		public override object GetValue(CLocationID locationid, uint propertyid)
		{
			object value = null;

			// Find object at locationid
			var obj = GetObject(locationid);

			if (obj != null)
			{
				if (obj is CFilter)
				{
				switch (propertyid)
				{
					case 29:
						value = Frequency;
						break;
					case 30:
						value = FilterGain;
						break;
					case 31:
						value = Bandwidth;
						break;
					case 32:
						value = FilterType;
						break;
					case 178:
						value = Enable;
						break;
					case 190:
						value = FilterSlope;
						break;
					case 65898:
						value = FilterSubType;
						break;
					default:
						break;
					}
				}
				else
				{
					value = obj.GetValue(locationid, propertyid);
				}
			}
			return value;
		}

		/// <summary>
		/// Room-path twin of GetValue. GetRoomObject returns this only for an exact RoomLocationID
		/// match, so any other path gives null.
		/// </summary>
		public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
		{
			object value = null;

			// Find object at locationid
			var obj = GetRoomObject(roomlocationid);

			if (obj != null)
			{
				if (obj is CFilter)
				{
				switch (propertyid)
				{
					case 29:
						value = Frequency;
						break;
					case 30:
						value = FilterGain;
						break;
					case 31:
						value = Bandwidth;
						break;
					case 32:
						value = FilterType;
						break;
					case 178:
						value = Enable;
						break;
					case 190:
						value = FilterSlope;
						break;
					case 65898:
						value = FilterSubType;
						break;
					default:
						break;
					}
				}
				else
				{
					value = obj.GetRoomValue(roomlocationid, propertyid);
				}
			}
			return value;
		}

		/// <summary>
		/// GetStackObject in this class returns null, so this method returns null unless a subclass
		/// overrides the stack lookup.
		/// </summary>
		public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
		{
			object value = null;

			// Find object at locationid
			var obj = GetStackObject(stacklocationid);

			if (obj != null)
			{
				if (obj is CFilter)
				{
				switch (propertyid)
				{
					case 29:
						value = Frequency;
						break;
					case 30:
						value = FilterGain;
						break;
					case 31:
						value = Bandwidth;
						break;
					case 32:
						value = FilterType;
						break;
					case 178:
						value = Enable;
						break;
					case 190:
						value = FilterSlope;
						break;
					case 65898:
						value = FilterSubType;
						break;
					default:
						break;
					}
				}
				else
				{
					value = obj.GetStackValue(stacklocationid, propertyid);
				}
			}
			return value;
		}

		/// <summary>
		/// Converts with the en-US culture, so the string "1000.5" parses the same under any thread
		/// culture. A malformed string throws FormatException, and a number outside the target
		/// type, such as 300 for a byte property, throws OverflowException; neither is caught here.
		/// True means the ID was recognised: property 190 with value 20 returns true although the
		/// slope setter keeps its old value. Unknown IDs go to the base class.
		/// </summary>
		public override bool SetValue(CLocationID locationid, uint propertyid, object value)
		{
			var retVal = false;

			// Find object at locationid
			var obj = GetObject(locationid);

			if (obj != null)
			{
				if (obj is CFilter)
				{
					switch (propertyid)
					{
						case 29:
							Frequency = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 30:
							FilterGain = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 31:
							Bandwidth = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 32:
							FilterType = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 178:
							Enable = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 190:
							FilterSlope = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 65898:
							FilterSubType = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						default:
							retVal = base.SetValue(locationid, propertyid, value);
							break;
					}
				}
				else
				{
					retVal = obj.SetValue(locationid, propertyid, value);
				}
			}

			return retVal;
		}
		/// <summary>
		/// Uses the same conversions and return rules as SetValue, and is reached only through an
		/// exact RoomLocationID match.
		/// </summary>
		public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
		{
			var retVal = false;

			// Find object at locationid
			var obj = GetRoomObject(roomlocationid);

			if (obj != null)
			{
				if (obj is CFilter)
				{
					switch (propertyid)
					{
						case 29:
							Frequency = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 30:
							FilterGain = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 31:
							Bandwidth = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 32:
							FilterType = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 178:
							Enable = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 190:
							FilterSlope = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 65898:
							FilterSubType = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						default:
							retVal = base.SetRoomValue(roomlocationid, propertyid, value);
							break;
					}
				}
				else
				{
					retVal = obj.SetRoomValue(roomlocationid, propertyid, value);
				}
			}

			return retVal;
		}

		/// <summary>
		/// GetStackObject returns null in this class, so this method returns false and changes
		/// nothing.
		/// </summary>
		public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
		{
			var retVal = false;

			// Find object at locationid
			var obj = GetStackObject(stacklocationid);

			if (obj != null)
			{
				if (obj is CFilter)
				{
					switch (propertyid)
					{
						case 29:
							Frequency = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 30:
							FilterGain = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 31:
							Bandwidth = Convert.ToDecimal(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 32:
							FilterType = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 178:
							Enable = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 190:
							FilterSlope = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						case 65898:
							FilterSubType = Convert.ToByte(value, new CultureInfo("en-US"));
							retVal = true;
							break;
						default:
							retVal = base.SetStackValue(stacklocationid, propertyid, value);
							break;
					}
				}
				else
				{
					retVal = obj.SetStackValue(stacklocationid, propertyid, value);
				}
			}

			return retVal;
		}

		/// <summary>
		/// Goes through the copy constructor, so the clone starts from defaults and then takes this
		/// filter's values and location contents into its own CLocationID objects.
		/// </summary>
		public override CBaseObject Clone()
		{
			return new CFilter(this);
		}

		/// <summary>
		/// Matches only the exact room path and does not descend into children, unlike the prefix
		/// walk in GetObject.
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

		/// <summary>
		/// Returns false in every case, whether obj is null or the parent path matches.
		/// </summary>
		public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
		{
			var retVal = false;
			if (obj == null)
			{
				return false;
			}

			if (RoomLocationID.Equals(parentlocationid))
			{
			}
			return retVal;
		}

		/// <summary>
		/// Returns false in every case and changes nothing.
		/// </summary>
		public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
		{
			var retVal = false;
			if (RoomLocationID.Equals(parentlocationid))
			{
			}
			return retVal;
		}

		/// <summary>
		/// The room path is the given nodes plus the last node of LocationID, so both paths end in
		/// the same node: room nodes [R1, R2] with LocationID [A, B, F] give [R1, R2, F]. When
		/// addNode is true, LocationID must hold at least one node, because Last throws
		/// InvalidOperationException on an empty array. With addNode false, the caller's array is
		/// stored as is and shared.
		/// </summary>
		public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
		{
			if (nodes == null)
			{
				return;
			}

			var rmNodes = nodes;
			if (addNode)
			{
				rmNodes = nodes.Append(LocationID.IDNode.Last()).ToArray();
			}

			RoomLocationID.IDNode = rmNodes;
		}

		/// <summary>
		/// Has no body, so this filter keeps no stack path.
		/// </summary>
		public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
		{
		}

		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			return null;
		}

		/// <summary>
		/// Returns false for every input.
		/// </summary>
		public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
		{
			var objSet = false;

			if (stacklocationid == null)
			{
				return false;
			}
			return objSet;
		}

		/// <summary>
		/// The base class handles its part first and is the only one that reads exactMatch. After
		/// that, each location ID that equals the path exactly is replaced by a new empty
		/// CLocationID, so holders of the old object keep the old path.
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
		/// Uses unboxing casts rather than Convert, so obj must be a boxed value of the exact type:
		/// a boxed double for Frequency, or a boxed int for Enable, throws InvalidCastException.
		/// Known names return true even when the setter keeps the old value, and the two location
		/// names store the caller's instance. Unknown names go to the base class.
		/// </summary>
		public override bool SetObjectProperty(string name, object obj)
		{
			var retVal = true;

			switch (name)
			{
				case "Frequency":
					Frequency = (decimal)obj;
					break;
				case "FilterGain":
					FilterGain = (decimal)obj;
					break;
				case "Bandwidth":
					Bandwidth = (decimal)obj;
					break;
				case "FilterType":
					FilterType = (byte)obj;
					break;
				case "Enable":
					Enable = (byte)obj;
					break;
				case "FilterSlope":
					FilterSlope = (byte)obj;
					break;
				case "FilterSubType":
					FilterSubType = (byte)obj;
					break;
				case "LocationID":
					LocationID = (CLocationID)obj;
					break;
				case "RoomLocationID":
					RoomLocationID = (CLocationID)obj;
					break;
				default:
					retVal = base.SetObjectProperty(name, obj);
					break;
			}
			return retVal;
		}

		/// <summary>
		/// Name-keyed mirror of SetObjectProperty. The location IDs come back as the live objects,
		/// so changes made through them reach this filter.
		/// </summary>
		public override object GetObjectProperty(string name)
		{
			switch (name)
			{
				case "Frequency":
					return Frequency;
				case "FilterGain":
					return FilterGain;
				case "Bandwidth":
					return Bandwidth;
				case "FilterType":
					return FilterType;
				case "Enable":
					return Enable;
				case "FilterSlope":
					return FilterSlope;
				case "FilterSubType":
					return FilterSubType;
				case "LocationID":
					return LocationID;
				case "RoomLocationID":
					return RoomLocationID;
				default:
					return base.GetObjectProperty(name);
			}
		}


		/// <summary>
		/// Writes a new element named "Filter", or name plus "_Filter" (name "Left" gives
		/// "Left_Filter"), and adds it to rootNode only after every part succeeds, so a failure
		/// leaves rootNode unchanged. Base data goes in first, then the properties as attributes in
		/// the invariant form that FromXml's en-US parsing reads back, then cached attributes, the
		/// two location IDs and cached elements. An ArgumentException from LINQ to XML becomes
		/// false.
		/// </summary>
		public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
		{
			if (rootNode == null)
			{
				return false;
			}
			var success = false;

			try
			{
				// Set Xml Attributes
				var colNode = new XElement(string.IsNullOrEmpty(name) ? "Filter" : name + "_" + "Filter");
				colNode.SetAttributeValue("XmlArrayIndex", index);

				// Call base save method
				success = base.ToXml(ref colNode);
				if (!success)
				{
					return success;
				}

				// Set properties as xml attributes
				colNode.SetAttributeValue("Frequency", Frequency);
				colNode.SetAttributeValue("FilterGain", FilterGain);
				colNode.SetAttributeValue("Bandwidth", Bandwidth);
				colNode.SetAttributeValue("FilterType", FilterType);
				colNode.SetAttributeValue("Enable", Enable);
				colNode.SetAttributeValue("FilterSlope", FilterSlope);
				colNode.SetAttributeValue("FilterSubType", FilterSubType);

				// Save non-array sub-elements as xml elements
				foreach (var unknownAttrib in _UnknownAttributes)
				{
					// Attributes that FromXml did not recognise are written back here, so a load
					// followed by a save keeps them.
					colNode.SetAttributeValue(unknownAttrib.Name, unknownAttrib.Value);
				}

				if (LocationID != null)
				{
					success = LocationID.ToXml(ref colNode, "LocationID");
					if (!success)
					{
						return success;
					}
				}

				if (RoomLocationID != null)
				{
					success = RoomLocationID.ToXml(ref colNode, "RoomLocationID");
					if (!success)
					{
						return success;
					}
				}

				foreach (var unknownNodes in _UnknownNodes)
				{
					// Cached elements come last. XContainer.Add copies an element that already has
					// a parent, so the cache keeps its own nodes.
					colNode.Add(unknownNodes);
				}

				// Add Element to parent node.
				rootNode.Add(colNode);
			}
			catch (ArgumentException)
			{
				success = false;
			}

			return success;
		}

		/// <summary>
		/// Reads the attributes and then the child elements, sending each known value through its
		/// setter so that clamping and validation apply: Frequency="50000" is stored as 20000.
		/// Empty or blank attributes keep the current value, and a malformed one throws
		/// FormatException, which is not caught here. With sendNotifications false,
		/// _SendNotification is cleared for the read and set again at the end, followed by one
		/// "CFilter" notification.
		/// </summary>
		public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
		{
			Constants.InitPropertyTypeMapping();
			if (rootNode == null)
			{
				return false;
			}

			var success = true;

			// Clear cached unknown xml attributes and nodes
			_UnknownAttributes.Clear();
			// Without this clearing, loading twice would carry the first element's unknown items
			// into the next ToXml.
			_UnknownNodes.Clear();

			if (!sendNotifications)
			{
				_SendNotification = false;
			}

			// Parse attributes first, we need to add them to our collection.
			foreach (var nodeAttrib in rootNode.Attributes())
			{
				switch (nodeAttrib.Name.LocalName)
				{
					case "Frequency":
						if (string.IsNullOrEmpty(nodeAttrib.Value) || string.IsNullOrWhiteSpace(nodeAttrib.Value))
						{
							break;
						}
						Frequency = Convert.ToDecimal(nodeAttrib.Value, new CultureInfo("en-US"));
						break;
					case "FilterGain":
						if (string.IsNullOrEmpty(nodeAttrib.Value) || string.IsNullOrWhiteSpace(nodeAttrib.Value))
						{
							break;
						}
						FilterGain = Convert.ToDecimal(nodeAttrib.Value, new CultureInfo("en-US"));
						break;
					case "Bandwidth":
						if (string.IsNullOrEmpty(nodeAttrib.Value) || string.IsNullOrWhiteSpace(nodeAttrib.Value))
						{
							break;
						}
						Bandwidth = Convert.ToDecimal(nodeAttrib.Value, new CultureInfo("en-US"));
						break;
					case "FilterType":
						if (string.IsNullOrEmpty(nodeAttrib.Value) || string.IsNullOrWhiteSpace(nodeAttrib.Value))
						{
							break;
						}
						FilterType = Convert.ToByte(nodeAttrib.Value, new CultureInfo("en-US"));
						break;
					case "Enable":
						if (string.IsNullOrEmpty(nodeAttrib.Value) || string.IsNullOrWhiteSpace(nodeAttrib.Value))
						{
							break;
						}
						Enable = Convert.ToByte(nodeAttrib.Value, new CultureInfo("en-US"));
						break;
					case "FilterSlope":
						if (string.IsNullOrEmpty(nodeAttrib.Value) || string.IsNullOrWhiteSpace(nodeAttrib.Value))
						{
							break;
						}
						FilterSlope = Convert.ToByte(nodeAttrib.Value, new CultureInfo("en-US"));
						break;
					case "FilterSubType":
						if (string.IsNullOrEmpty(nodeAttrib.Value) || string.IsNullOrWhiteSpace(nodeAttrib.Value))
						{
							break;
						}
						FilterSubType = Convert.ToByte(nodeAttrib.Value, new CultureInfo("en-US"));
						break;
					// Listing XmlArrayIndex as a known name keeps it out of the unknown cache, so
					// ToXml writes only the index it is given.
					case "XmlArrayIndex":
						if (string.IsNullOrEmpty(nodeAttrib.Value) || string.IsNullOrWhiteSpace(nodeAttrib.Value))
						{
							break;
						}
						var xmlArrayIndexValue = Convert.ToUInt32(nodeAttrib.Value, new CultureInfo("en-US"));
						break;
					default:
						// Any other attribute is kept for ToXml to write back.
						_UnknownAttributes.Add(nodeAttrib);
						break;
				}
			}

			// Parse xml nodes
			foreach (var node in rootNode.Elements())
			{
				// Only child elements are read; text and comment nodes are skipped.
				switch (node.Name.LocalName)
				{
					case "BaseObject":
					case "BaseObject_BaseObject":
						// Both the plain and the name_Type element names are accepted, and a
						// failure in the base read stops the whole read at once.
						success = base.FromXml(node, "", isCopy, sendNotifications);
						if (!success)
						{
							return success;
						}
						break;
					case "LocationID":
					case "LocationID_LocationID":
						// With isCopy true, the stored location elements are skipped and the copy
						// keeps its own location paths.
						if (isCopy)
						{
							break;
						}

						success = LocationID.FromXml(node, "", isCopy, sendNotifications);
						if (!success)
						{
							return success;
						}
						break;
					case "RoomLocationID":
					case "RoomLocationID_LocationID":
						if (isCopy)
						{
							break;
						}

						success = RoomLocationID.FromXml(node, "", isCopy, sendNotifications);
						if (!success)
						{
							return success;
						}
						break;

					default:
						// Unrecognised child elements are kept for ToXml to write back.
						_UnknownNodes.Add(node);
						break;
				}
			}

			// Re-Enable Notifications before sending a final notification.
			if (!sendNotifications)
			{
				_SendNotification = true;
				OnPropertyChanged("CFilter");
			}

			return success;
		}

		/// <summary>
		/// Drops the unknown attributes and elements cached by FromXml, both here and inside the
		/// two location IDs, so the next ToXml writes only known data.
		/// </summary>
		public override void ClearExtraNodes()
		{
			// Clear unknown xml nodes and attributes.
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();

			LocationID.ClearExtraNodes();
			RoomLocationID.ClearExtraNodes();
		}

		#endregion

		#region Protected/Private
		/// <summary>
		/// Works in thousandths: the value times 1000, rounded by Convert.ToInt64, must lie in
		/// 20000..20000000 and be a multiple of 10, which is a 0.01 step. 1000.01 gives 1000010 and
		/// passes, while 1000.005 gives 1000005 and fails. Because of the rounding, 1000.0004
		/// becomes 1000000 and passes. The upper bound skips the step test.
		/// </summary>
		protected static bool IsValidFrequency(decimal frequency)
		{
			var valid = true;

			if (Convert.ToInt64(frequency * 1000) < Convert.ToInt64(20000.000m) || Convert.ToInt64(frequency * 1000) > Convert.ToInt64(20000000.000m))
			{
				valid = false;
			}
			else if (Convert.ToInt64(frequency * 1000) % Convert.ToInt64(10.000m) != 0 && frequency != 20000.000m)
			{
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// Uses the same scheme over -15000..15000 thousandths with a step of 10, so 2.5 (2500)
		/// passes and 2.505 (2505) fails.
		/// </summary>
		protected static bool IsValidFilterGain(decimal filtergain)
		{
			var valid = true;

			if (Convert.ToInt64(filtergain * 1000) < Convert.ToInt64(-15000.000m) || Convert.ToInt64(filtergain * 1000) > Convert.ToInt64(15000.000m))
			{
				valid = false;
			}
			else if (Convert.ToInt64(filtergain * 1000) % Convert.ToInt64(10.000m) != 0 && filtergain != 15.000m)
			{
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// Uses the same scheme with a 1-thousandth step over 50..5000, so 0.05 and 5 pass and
		/// 0.049 (49) fails the range test.
		/// </summary>
		protected static bool IsValidBandwidth(decimal bandwidth)
		{
			var valid = true;

			if (Convert.ToInt64(bandwidth * 1000) < Convert.ToInt64(50.000m) || Convert.ToInt64(bandwidth * 1000) > Convert.ToInt64(5000.000m))
			{
				valid = false;
			}
			else if (Convert.ToInt64(bandwidth * 1000) % Convert.ToInt64(1.000m) != 0 && bandwidth != 5.000m)
			{
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// Accepts 0 through 11 inclusive.
		/// </summary>
		protected static bool IsValidFilterType(byte filtertype)
		{
			var valid = true;

			if (filtertype < 0 || filtertype > 11)
			{
				valid = false;
			}
			else if (filtertype % 1 != 0 && filtertype != 11)
			{
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// Accepts 0 through 2 inclusive.
		/// </summary>
		protected static bool IsValidEnable(byte enable)
		{
			var valid = true;

			if (enable < 0 || enable > 2)
			{
				valid = false;
			}
			else if (enable % 1 != 0 && enable != 2)
			{
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// Accepts 12, 18 and 24: the value must be in range and a whole number of 6-steps above
		/// 12.
		/// </summary>
		protected static bool IsValidFilterSlope(byte filterslope)
		{
			var valid = true;

			if (filterslope < 12 || filterslope > 24)
			{
				valid = false;
			}
			else if ((filterslope - 12) % 6 != 0 && filterslope != 24)
			{
				valid = false;
			}
			return valid;
		}

		/// <summary>
		/// Accepts 2 and 3 only.
		/// </summary>
		protected static bool IsValidFilterSubType(byte filtersubtype)
		{
			var valid = true;

			if (filtersubtype < 2 || filtersubtype > 3)
			{
				valid = false;
			}
			else if ((filtersubtype - 2) % 1 != 0 && filtersubtype != 3)
			{
				valid = false;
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
		/// Child lookups from GetObject go through the room location ID, and its answer, null
		/// included, is returned unchanged.
		/// </summary>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			CBaseObject retObj = null;

			if (retObj == null)
			{
				retObj = RoomLocationID.GetObject(locationid);
			}

			return retObj;
		}

		/// <summary>
		/// Asks LocationID to resolve a room path and returns its answer as an object.
		/// </summary>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object value = null;

			if (value == null)
			{
				value = LocationID.GetRoomObject(roomlocationid);
			}
			return value;
		}

		public void ExtInitializer()
		{
		}
 

		/// <summary>
		/// Compares only the settings that matter for the shared FilterType. Two PEQ filters with
		/// equal frequency, gain, bandwidth and enable match even if their slopes differ, and two
		/// None filters always match. A null argument throws NullReferenceException, and a
		/// FilterType not named in the switch gives false.
		/// </summary>
		public bool FilterEquals(CFilter filter)
		{
			if (filter == null)
			{
				throw new NullReferenceException();
			}

			if (FilterType != filter.FilterType)
			{
				return false;
			}
			switch ((EFilterType)FilterType)
			{
				case EFilterType.AllPass:
				case EFilterType.LowPass:
				case EFilterType.HighPass:
				case EFilterType.CDHorn:
					if (Frequency == filter.Frequency && Enable == filter.Enable)
					{
						return true;
					}
					break;
				// These types also compare slope and subtype, but not gain or bandwidth.
				case EFilterType.Bessel:
				case EFilterType.Butterworth:
				case EFilterType.LinkwitzRiley:
					if (Frequency == filter.Frequency && FilterSlope == filter.FilterSlope && FilterSubType == filter.FilterSubType && Enable == filter.Enable)
					{
						return true;
					}
					break;
				case EFilterType.LowShelving:
				case EFilterType.HighShelving:
					if (Frequency == filter.Frequency && FilterGain == filter.FilterGain && Enable == filter.Enable)
					{
						return true;
					}
					break;
				case EFilterType.PEQ:
				case EFilterType.Notch:
					if (Frequency == filter.Frequency && FilterGain == filter.FilterGain && Bandwidth == filter.Bandwidth && Enable == filter.Enable)
					{
						return true;
					}
					break;
				case EFilterType.None:
					return true;
			}

			return false;
		}

		#endregion
	}
}
