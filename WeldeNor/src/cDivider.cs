using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;

namespace WeldeNor
{
   /// <summary>
   /// A room divider with its dimensions, room, GPIO and subroom locations.
   /// </summary>
   public class CDivider : CBaseObject, INotifyPropertyChanged
   {
      #region Private Members
      /// <summary>
      /// Each array field is paired with a Count field. The array setters keep the two equal, and
      /// ToXml and FromXml use the Count fields.
      /// </summary>
      private string _Name;
      private bool _FixedState;
      private bool _DividerOpenOnHigh;
      private bool _DefaultClosed;
      private CFVDimension[] _FVDimensions;
      private uint _FVDimensionsCount;
      private CLocationID _GPIOLocationID = new CLocationID();
      private CLocationID _RoomLocationID = new CLocationID();
      private CLocationID[] _LeftSubroomLocationID;
      private uint _LeftSubroomLocationIDCount;
      private CLocationID[] _RightSubroomLocationID;
      private uint _RightSubroomLocationIDCount;
      #endregion

      #region Constructors
      /// <summary>
      /// Creates a new instance of the <see cref="CDivider"/> class.
      /// </summary>
      public CDivider()
      {
         // The arrays are set to empty before SetDefaultValues runs, because it reads their
         // lengths.
         Name = string.Empty;
         _FVDimensionsCount = 0;
         // The count is zeroed first. The setter then sets it again from the array length, which
         // is also 0.
         FVDimensions = new CFVDimension[_FVDimensionsCount];
         _LeftSubroomLocationIDCount = 0;
         LeftSubroomLocationID = new CLocationID[_LeftSubroomLocationIDCount];
         _RightSubroomLocationIDCount = 0;
         RightSubroomLocationID = new CLocationID[_RightSubroomLocationIDCount];
         // SetDefaultValues also resets the base class, so it runs last in the constructor.
         SetDefaultValues();
      }

      /// <summary>
      /// Clones another divider object.
      /// </summary>
      public CDivider(CDivider divider) : this()
      {
         // this() has already built empty arrays and location objects. SetValues then replaces
         // them with copies of the source.
         SetValues(divider);
      }

      /// <summary>
      /// Creates a new instance of the <see cref="CDivider"/> class and exports it to an Xml element.
      /// </summary>
      /// <param name="rootNode">The root Xml node that will contain this class as a child.</param>
      /// <param name="name">The name of this class's Xml element that is a child of rootNode.</param>
      public CDivider(ref XElement rootNode, string name = "") : this()
      {
         // A fresh divider has default values, so this writes a default divider element into
         // rootNode.
         ToXml(ref rootNode, name);
      }
      #endregion

      #region Properties
      public override Constants.EDataType DataType => Constants.EDataType.Divider;

      /// <summary>
      /// Name is the user defined name that will be given to an object.
      /// </summary>
      public virtual string Name
      {
         set
         {
            // Assigning the current value does nothing and raises no event. A changed value raises
            // PropertyChanged even when it fails validation and is not stored.
            if (value != _Name)
            {
               string stringvalue = value;
               // A null name, or one longer than NameMax (64) characters, is dropped and the old
               // name stays. For example, a 65-character string leaves Name unchanged.
               if (IsValidName(stringvalue))
               {
                  _Name = stringvalue;
               }

               OnPropertyChanged("Name");
            }
         }

         get
         {
            return _Name;
         }
      }

      /// <summary>
      /// FixedState will state whether the object associated with is in a fixed state or not.
      /// </summary>
      public virtual bool FixedState
      {
         set
         {
            if (value != _FixedState)
            {
               bool boolvalue = value;
               if (IsValidFixedState(boolvalue))
               {
                  _FixedState = boolvalue;
               }

               OnPropertyChanged("FixedState");
            }
         }

         get
         {
            return _FixedState;
         }
      }

      /// <summary>
      /// DividerOpenOnHigh will state whether the divider is open or not when the pin is high
      /// </summary>
      public virtual bool DividerOpenOnHigh
      {
         set
         {
            if (value != _DividerOpenOnHigh)
            {
               bool boolvalue = value;
               if (IsValidDividerOpenOnHigh(boolvalue))
               {
                  _DividerOpenOnHigh = boolvalue;
               }

               OnPropertyChanged("DividerOpenOnHigh");
            }
         }

         get
         {
            return _DividerOpenOnHigh;
         }
      }

      /// <summary>
      /// DefaultClosed will state whether or not the default state is closed.
      /// </summary>
      public virtual bool DefaultClosed
      {
         set
         {
            if (value != _DefaultClosed)
            {
               bool boolvalue = value;
               if (IsValidDefaultClosed(boolvalue))
               {
                  _DefaultClosed = boolvalue;
               }

               OnPropertyChanged("DefaultClosed");
            }
         }

         get
         {
            return _DefaultClosed;
         }
      }

      /// <summary>
      /// FVDimensions is an array of CFVDimension objects
      /// </summary>
      public CFVDimension[] FVDimensions
      {
         set
         {
            // A null assignment is ignored without raising an event. Otherwise the count is set
            // from the new length; for example, assigning 4 elements sets _FVDimensionsCount to 4.
            if (value != null)
            {
               // The array is stored by reference, not copied. Changes the caller later makes to
               // the array show up here.
               _FVDimensions = value;
               _FVDimensionsCount = (uint)(value.Length);

               OnPropertyChanged("FVDimensions");
            }
         }

         get
         {
            return _FVDimensions;
         }
      }

      /// <summary>
      /// GPIOLocationID is the location ID of the GPIO of this object.  It has no validation other than its maximum and minimum allowed values.
      /// </summary>
      public CLocationID GPIOLocationID
      {
         set
         {
            _GPIOLocationID = value;
            OnPropertyChanged("GPIOLocationID");
         }

         get
         {
            return _GPIOLocationID;
         }
      }

      /// <summary>
      /// RoomLocationID denotes the room this object resides in.  It has no validation other than its maximum and minimum allowed values.
      /// </summary>
      public CLocationID RoomLocationID
      {
         set
         {
            _RoomLocationID = value;
            OnPropertyChanged("RoomLocationID");
         }

         get
         {
            return _RoomLocationID;
         }
      }

      /// <summary>
      /// LeftSubroomLocationID denotes the left side subroom locations.
      /// </summary>
      public CLocationID[] LeftSubroomLocationID
      {
         set
         {
            // A null array is ignored. The stored array is the caller's own instance, and the
            // count follows its length.
            if (value != null)
            {
               _LeftSubroomLocationID = value;
               _LeftSubroomLocationIDCount = (uint)(value.Length);

               OnPropertyChanged("LeftSubroomLocationID");
            }
         }

         get
         {
            return _LeftSubroomLocationID;
         }
      }

      /// <summary>
      /// RightSubroomLocationID denotes the right side subroom locations.
      /// </summary>
      public CLocationID[] RightSubroomLocationID
      {
         set
         {
            // A null array is ignored. The count field is kept equal to the length of the array.
            if (value != null)
            {
               _RightSubroomLocationID = value;
               _RightSubroomLocationIDCount = (uint)(value.Length);

               OnPropertyChanged("RightSubroomLocationID");
            }
         }

         get
         {
            return _RightSubroomLocationID;
         }
      }
      #endregion

      #region Static Properties
      /// <summary>
      /// NameMax is the maximum value of the Name type.
      /// </summary>
      public static uint NameMax => 64;

      /// <summary>
      /// NameMin is the minimum value of the Name type.
      /// </summary>
      public static uint NameMin => 0;

      /// <summary>
      /// NameDefault is the default value of the Name type.
      /// </summary>
      public static string NameDefault => "";

      /// <summary>
      /// NameIncrement is the increment value of the Name type.
      /// </summary>
      public static uint NameIncrement => 1;

      /// <summary>
      /// NamePrecision is the precision value of the Name type.
      /// </summary>
      public static byte NamePrecision => 1;

      /// <summary>
      /// NameReadOnly is the read only value of the Name type.
      /// </summary>
      public static bool NameReadOnly => false;

      /// <summary>
      /// NameArrayCount is the array count value of the Name type.
      /// </summary>
      public static uint NameArrayCount => 0;

      /// <summary>
      /// NameDescription is the description value of the Name type.
      /// </summary>
      public static string NameDescription => "Name is the user defined name that will be given to an object.";

      /// <summary>
      /// NamePropertyID is the property ID of the Name type.
      /// </summary>
      public static uint NamePropertyID => 0;

      /// <summary>
      /// FixedStateMax is the maximum value of the FixedState type.
      /// </summary>
      public static bool FixedStateMax => true;

      /// <summary>
      /// FixedStateMin is the minimum value of the FixedState type.
      /// </summary>
      public static bool FixedStateMin => false;

      /// <summary>
      /// FixedStateDefault is the default value of the FixedState type.
      /// </summary>
      public static bool FixedStateDefault => false;

      /// <summary>
      /// FixedStateIncrement is the increment value of the FixedState type.
      /// </summary>
      public static bool FixedStateIncrement => true;

      /// <summary>
      /// FixedStatePrecision is the precision value of the FixedState type.
      /// </summary>
      public static byte FixedStatePrecision => 1;

      /// <summary>
      /// FixedStateReadOnly is the read only value of the FixedState type.
      /// </summary>
      public static bool FixedStateReadOnly => false;

      /// <summary>
      /// FixedStateArrayCount is the array count value of the FixedState type.
      /// </summary>
      public static uint FixedStateArrayCount => 0;

      /// <summary>
      /// FixedStateDescription is the description value of the FixedState type.
      /// </summary>
      public static string FixedStateDescription => "FixedState will state whether the object associated with is in a fixed state or not.";

      /// <summary>
      /// FixedStatePropertyID is the property ID of the FixedState type.
      /// </summary>
      public static uint FixedStatePropertyID => 278;

      /// <summary>
      /// DividerOpenOnHighMax is the maximum value of the DividerOpenOnHigh type.
      /// </summary>
      public static bool DividerOpenOnHighMax => true;

      /// <summary>
      /// DividerOpenOnHighMin is the minimum value of the DividerOpenOnHigh type.
      /// </summary>
      public static bool DividerOpenOnHighMin => false;

      /// <summary>
      /// DividerOpenOnHighDefault is the default value of the DividerOpenOnHigh type.
      /// </summary>
      public static bool DividerOpenOnHighDefault => false;

      /// <summary>
      /// DividerOpenOnHighIncrement is the increment value of the DividerOpenOnHigh type.
      /// </summary>
      public static bool DividerOpenOnHighIncrement => false;

      /// <summary>
      /// DividerOpenOnHighPrecision is the precision value of the DividerOpenOnHigh type.
      /// </summary>
      public static byte DividerOpenOnHighPrecision => 1;

      /// <summary>
      /// DividerOpenOnHighReadOnly is the read only value of the DividerOpenOnHigh type.
      /// </summary>
      public static bool DividerOpenOnHighReadOnly => false;

      /// <summary>
      /// DividerOpenOnHighArrayCount is the array count value of the DividerOpenOnHigh type.
      /// </summary>
      public static uint DividerOpenOnHighArrayCount => 0;

      /// <summary>
      /// DividerOpenOnHighDescription is the description value of the DividerOpenOnHigh type.
      /// </summary>
      public static string DividerOpenOnHighDescription => "DividerOpenOnHigh will state whether the divider is open or not when the pin is high";

      /// <summary>
      /// DividerOpenOnHighPropertyID is the property ID of the DividerOpenOnHigh type.
      /// </summary>
      public static uint DividerOpenOnHighPropertyID => 361;

      /// <summary>
      /// DefaultClosedMax is the maximum value of the DefaultClosed type.
      /// </summary>
      public static bool DefaultClosedMax => true;

      /// <summary>
      /// DefaultClosedMin is the minimum value of the DefaultClosed type.
      /// </summary>
      public static bool DefaultClosedMin => false;

      /// <summary>
      /// DefaultClosedDefault is the default value of the DefaultClosed type.
      /// </summary>
      public static bool DefaultClosedDefault => false;

      /// <summary>
      /// DefaultClosedIncrement is the increment value of the DefaultClosed type.
      /// </summary>
      public static bool DefaultClosedIncrement => true;

      /// <summary>
      /// DefaultClosedPrecision is the precision value of the DefaultClosed type.
      /// </summary>
      public static byte DefaultClosedPrecision => 1;

      /// <summary>
      /// DefaultClosedReadOnly is the read only value of the DefaultClosed type.
      /// </summary>
      public static bool DefaultClosedReadOnly => false;

      /// <summary>
      /// DefaultClosedArrayCount is the array count value of the DefaultClosed type.
      /// </summary>
      public static uint DefaultClosedArrayCount => 0;

      /// <summary>
      /// DefaultClosedDescription is the description value of the DefaultClosed type.
      /// </summary>
      public static string DefaultClosedDescription => "DefaultClosed will state whether or not the default state is closed.";

      /// <summary>
      /// DefaultClosedPropertyID is the property ID of the DefaultClosed type.
      /// </summary>
      public static uint DefaultClosedPropertyID => 548;
      #endregion

      #region Public Methods
      /// <summary>
      /// Sets members of this object to their default values.
      /// </summary>
      public override void SetDefaultValues()
      {
         // The base state is reset first, and then the divider's own fields.
         base.SetDefaultValues();

         Name = "";
         FixedState = false;
         DividerOpenOnHigh = false;
         DefaultClosed = false;
         _FVDimensionsCount = 0;
         // The array has zero length, so the loop below does not run and no defaults are created.
         FVDimensions = new CFVDimension[_FVDimensionsCount];
         for (int i = 0; i < _FVDimensions.Length; ++i)
         {
            FVDimensions[i] = new CFVDimension();
            FVDimensions[i].SetDefaultValues();
            FVDimensions[i].ObjectIndex = (uint)i;
         } // for FVDimensions.Length
         // The two location objects are reset in place, so any references to them held elsewhere
         // stay valid.
         GPIOLocationID.SetDefaultValues();
         RoomLocationID.SetDefaultValues();
         _LeftSubroomLocationIDCount = 0;
         // The length is zero here too, so the loop has nothing to fill.
         LeftSubroomLocationID = new CLocationID[_LeftSubroomLocationIDCount];
         for (int i = 0; i < _LeftSubroomLocationID.Length; ++i)
         {
            LeftSubroomLocationID[i] = new CLocationID();
            LeftSubroomLocationID[i].SetDefaultValues();
            LeftSubroomLocationID[i].ObjectIndex = (uint)i;
         } // for LeftSubroomLocationID.Length
         _RightSubroomLocationIDCount = 0;
         RightSubroomLocationID = new CLocationID[_RightSubroomLocationIDCount];
         for (int i = 0; i < _RightSubroomLocationID.Length; ++i)
         {
            RightSubroomLocationID[i] = new CLocationID();
            RightSubroomLocationID[i].SetDefaultValues();
            RightSubroomLocationID[i].ObjectIndex = (uint)i;
         } // for RightSubroomLocationID.Length
      }

      /// <summary>
      /// Sets values of this object to equal the object passed into this method.
      /// </summary>
      /// <param name="obj">CDivider object that contains the values this object will use to set its values to.</param>
      public override void SetValues(CBaseObject obj)
      {
         // A null argument, or an object that is not a CDivider, leaves this object unchanged.
         CDivider divider = obj as CDivider;
         if (divider != null)
         {
            base.SetValues(divider);
            Name = divider.Name;
            FixedState = divider.FixedState;
            DividerOpenOnHigh = divider.DividerOpenOnHigh;
            DefaultClosed = divider.DefaultClosed;
            // Each element is copied through its copy constructor, so this object never shares
            // array elements with the source.
            FVDimensions = new CFVDimension[divider.FVDimensions.Length];
            for (int i = 0; i < FVDimensions.Length; ++i)
            {
               FVDimensions[i] = new CFVDimension(divider.FVDimensions[i]);
            } // for FVDimensions.Length
            // The location objects are updated in place rather than replaced, so the existing
            // instances are kept.
            GPIOLocationID.SetValues(divider.GPIOLocationID);
            RoomLocationID.SetValues(divider.RoomLocationID);
            LeftSubroomLocationID = new CLocationID[divider.LeftSubroomLocationID.Length];
            for (int i = 0; i < LeftSubroomLocationID.Length; ++i)
            {
               LeftSubroomLocationID[i] = new CLocationID(divider.LeftSubroomLocationID[i]);
            } // for LeftSubroomLocationID.Length
            RightSubroomLocationID = new CLocationID[divider.RightSubroomLocationID.Length];
            for (int i = 0; i < RightSubroomLocationID.Length; ++i)
            {
               RightSubroomLocationID[i] = new CLocationID(divider.RightSubroomLocationID[i]);
            } // for RightSubroomLocationID.Length
         }
      }

      /// <summary>
      /// Compares this object to the object passed in.  Returns true if they are the same.
      /// </summary>
      /// <param name="other">CDivider that contains the value to be compared.</param>
      /// <returns>true or false</returns>
      public override bool Equals(object other)
      {
         CDivider divider = other as CDivider;
         if (divider == null)
         {
            return false;
         }
         // Arrays compare element by element in order. The same items in a different order are not
         // equal.
         return (base.Equals(other) &&
                          Name == divider.Name &&
                          FixedState == divider.FixedState &&
                          DividerOpenOnHigh == divider.DividerOpenOnHigh &&
                          DefaultClosed == divider.DefaultClosed &&
                          FVDimensionsEquals(divider._FVDimensions) &&
                          GPIOLocationID.Equals(divider.GPIOLocationID) &&
                          RoomLocationID.Equals(divider.RoomLocationID) &&
                          LeftSubroomLocationIDEquals(divider._LeftSubroomLocationID) &&
                          RightSubroomLocationIDEquals(divider._RightSubroomLocationID));
      }

      /// <summary>
      /// Hashing function used in Dictionaries.
      /// </summary>
      /// <returns>int</returns>
      public override int GetHashCode()
      {
         // The hash comes from the base state only. Changing divider fields does not change it,
         // and objects that are equal under Equals also share the base state.
         return base.GetHashCode();
      }

      /// <summary>
      /// Checks to see if any of the properties of this object have been set by the user.
      /// </summary>
      /// <returns>true or false</returns>
      public override bool IsValid()
      {
         return base.IsValid() ||
            IsValidName(Name) ||
            IsValidFixedState(FixedState) ||
            IsValidDividerOpenOnHigh(DividerOpenOnHigh) ||
            IsValidDefaultClosed(DefaultClosed);
      }

      /// <summary>
      /// Retreives an object whose location in the greater local matches the locationid parameter.
      /// </summary>
      /// <param name="locationid">Specifies the location in the greater local of the object being retrieved.</param>
      /// <returns>CBaseObject if found, null if not.</returns>
      public override CBaseObject GetObject(CLocationID locationid)
      {
         // Only the children are searched. The divider does not match its own location here.
         return GetObjectFromChild(locationid);
      }

      /// <summary>
      /// Finds an object whose location is specified by the locationid parameter and sets its values.
      /// </summary>
      /// <param name="locationid">Specifies the location in the greater local where the object will have its values set.</param>
      /// <param name="obj">Object that has the values that will be set on the object at the specified location.</param>
      /// <returns>true or false</returns>
      public override bool SetObject(CLocationID locationid, CBaseObject obj)
      {
         bool returnvalue = false;
         if (locationid != null)
         {
            // The values are copied onto the object that was found, so that object's identity and
            // position in the tree are kept.
            CBaseObject location = GetObject(locationid);
            if (location != null)
            {
               location.SetValues(obj);
               returnvalue = true;
            }
         }
         return returnvalue;
      }

      /// <summary>
      /// Finds an object whose room location id matches the roomlocationid parameter and sets its values.
      /// </summary>
      /// <param name="roomlocationid">Specifies the room location id of the object that will have its values set.</param>
      /// <param name="obj">Object that has the values that will be set on the object at the specified location.</param>
      /// <returns>true or false</returns>
      public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
      {
         bool returnvalue = false;
         if (roomlocationid != null)
         {
            // When the divider's own room location matches, obj's values are copied onto the
            // divider itself.
            if (RoomLocationID.Equals(roomlocationid))
            {
               SetValues(obj);
               returnvalue = true;
            }
            else
            {
               CBaseObject location = GetRoomObject(roomlocationid);

               if (location != null)
               {
                  location.SetValues(obj);
                  returnvalue = true;
               }
            }
         }
         return returnvalue;
      }

      /// <summary>
      /// Finds an object whose location is specified by the locationid parameter and gets its property ID.  It will return null if the object is not found.
      /// </summary>
      /// <param name="locationid">Specifies the location in the greater local where the object will have its values set.</param>
      public override dynamic GetValue(CLocationID locationid, uint propertyid)
      {
         dynamic returnvalue = null;

         // The value is read from this divider's own properties whenever the object found is any
         // CDivider.
         dynamic location = GetObject(locationid);
         if (location != null)
         {
            if (location is CDivider)
            {
               switch (propertyid)
               {
                  case 0:
                  {
                     returnvalue = Name;
                     break;
                  }
                  case 278:
                  {
                     returnvalue = FixedState;
                     break;
                  }
                  case 361:
                  {
                     returnvalue = DividerOpenOnHigh;
                     break;
                  }
                  case 548:
                  {
                     returnvalue = DefaultClosed;
                     break;
                  }

                  default:
                  {
                     break;
                  }
               }
            }
            else
            {
               // Locations that resolve to other types are handed down to that object through
               // dynamic dispatch.
               returnvalue = location.GetValue(locationid, propertyid);
            }
         }

         return returnvalue;
      }

      /// <summary>
      /// Finds an object whose location is specified by the roomlocationid parameter and gets its property ID.  It will return null if the object is not found.
      /// </summary>
      /// <param name="roomlocationid">Specifies the room location id of the object to get.</param>
      public override dynamic GetRoomValue(CLocationID roomlocationid, uint propertyid)
      {
         dynamic returnvalue = null;

         dynamic location = GetRoomObject(roomlocationid);
         if (location != null)
         {
            if (location is CDivider)
            {
               switch (propertyid)
               {
                  case 0:
                  {
                     returnvalue = Name;
                     break;
                  }
                  case 278:
                  {
                     returnvalue = FixedState;
                     break;
                  }
                  case 361:
                  {
                     returnvalue = DividerOpenOnHigh;
                     break;
                  }
                  case 548:
                  {
                     returnvalue = DefaultClosed;
                     break;
                  }

                  default:
                  {
                     break;
                  }
               }
            }
            else
            {
               returnvalue = location.GetRoomValue(roomlocationid, propertyid);
            }
         }

         return returnvalue;
      }

      /// <summary>
      /// Gets the value of an object at the specified location.
      /// </summary>
      /// <param name="stacklocationid">Specifies the stack location id of the object to get.</param>
      /// <param name="propertyid">The property id of the object.</param>
      /// <returns>The value of the object at the specified location.</returns>
      public override dynamic GetStackValue(CLocationID stacklocationid, uint propertyid)
      {
         dynamic returnvalue = null;

         dynamic location = GetStackObject(stacklocationid);
         if (location != null)
         {
            if (location is CDivider)
            {
               switch (propertyid)
               {
                  case 0:
                  {
                     returnvalue = Name;
                     break;
                  }
                  case 278:
                  {
                     returnvalue = FixedState;
                     break;
                  }
                  case 361:
                  {
                     returnvalue = DividerOpenOnHigh;
                     break;
                  }
                  case 548:
                  {
                     returnvalue = DefaultClosed;
                     break;
                  }

                  default:
                  {
                     break;
                  }
               }
            }
            else
            {
               returnvalue = location.GetStackValue(stacklocationid, propertyid);
            }
         }

         return returnvalue;
      }

      /// <summary>
      /// Finds an object whose location is specified by the locationid parameter and sets its values.
      /// </summary>
      /// <param name="locationid">Specifies the location in the greater local where the object will have its values set.</param>
      /// <param name="propertyid">The property id of the object.</param>
      /// <param name="value">Object that has the values that will be set on the object at the specified location.</param>
      /// <returns>true or false</returns>
      public override bool SetValue(CLocationID locationid, uint propertyid, dynamic value)
      {
         bool returnvalue = false;

         dynamic location = GetObject(locationid);
         if (location != null)
         {
            if (location is CDivider)
            {
               switch (propertyid)
               {
                  case 0:
                  {
                     // The en-US culture makes the conversion independent of the thread's culture.
                     // Convert.ToBoolean on a string throws unless the text is "True" or "False".
                     Name = Convert.ToString(value, new CultureInfo("en-US"));
                     returnvalue = true;
                     break;
                  }
                  case 278:
                  {
                     FixedState = Convert.ToBoolean(value, new CultureInfo("en-US"));
                     returnvalue = true;
                     break;
                  }
                  case 361:
                  {
                     DividerOpenOnHigh = Convert.ToBoolean(value, new CultureInfo("en-US"));
                     returnvalue = true;
                     break;
                  }
                  case 548:
                  {
                     DefaultClosed = Convert.ToBoolean(value, new CultureInfo("en-US"));
                     returnvalue = true;
                     break;
                  }

                  default:
                  {
                     // Property IDs the divider does not own are passed to the base class.
                     returnvalue = base.SetValue(locationid, propertyid, (object)value);

                     break;
                  }
               }
            }
            else
            {
               // The call is dispatched at run time on the object found.
               returnvalue = location.SetValue(locationid, propertyid, value);
            }
         }

         return returnvalue;
      }

      /// <summary>
      /// Finds an object whose location is specified by the roomlocationid parameter and it will set the value of that object.
      /// </summary>
      /// <param name="roomlocationid">Specifies the room location id.</param>
      /// <param name="propertyid">The property id of the object.</param>
      /// <param name="value">Object that has the values that will be set on the object at the specified location.</param>
      /// <returns>true or false</returns>
      public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, dynamic value)
      {
         bool returnvalue = false;

         dynamic location = GetRoomObject(roomlocationid);
         if (location != null)
         {
            if (location is CDivider)
            {
               switch (propertyid)
               {
                  case 0:
                  {
                     Name = Convert.ToString(value, new CultureInfo("en-US"));
                     returnvalue = true;
                     break;
                  }
                  case 278:
                  {
                     FixedState = Convert.ToBoolean(value, new CultureInfo("en-US"));
                     returnvalue = true;
                     break;
                  }
                  case 361:
                  {
                     DividerOpenOnHigh = Convert.ToBoolean(value, new CultureInfo("en-US"));
                     returnvalue = true;
                     break;
                  }
                  case 548:
                  {
                     DefaultClosed = Convert.ToBoolean(value, new CultureInfo("en-US"));
                     returnvalue = true;
                     break;
                  }

                  default:
                  {
                     returnvalue = base.SetRoomValue(roomlocationid, propertyid, (object)value);

                     break;
                  }
               }
            }
            else
            {
               returnvalue = location.SetRoomValue(roomlocationid, propertyid, value);
            }
         }

         return returnvalue;
      }

      /// <summary>
      /// Sets the value of an object at the specified location.
      /// </summary>
      /// <param name="stacklocationid">Specifies the stack location id of the object to set.</param>
      /// <param name="propertyid">Specifies the property id of the object.</param>
      /// <param name="value">The value that will be set that will be set at the specified location.</param>
      /// <returns>true or false</returns>
      public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, dynamic value)
      {
         bool returnvalue = false;

         dynamic location = GetStackObject(stacklocationid);
         if (location != null)
         {
            if (location is CDivider)
            {
               switch (propertyid)
               {
                  case 0:
                  {
                     Name = Convert.ToString(value, new CultureInfo("en-US"));
                     returnvalue = true;
                     break;
                  }
                  case 278:
                  {
                     FixedState = Convert.ToBoolean(value, new CultureInfo("en-US"));
                     returnvalue = true;
                     break;
                  }
                  case 361:
                  {
                     DividerOpenOnHigh = Convert.ToBoolean(value, new CultureInfo("en-US"));
                     returnvalue = true;
                     break;
                  }
                  case 548:
                  {
                     DefaultClosed = Convert.ToBoolean(value, new CultureInfo("en-US"));
                     returnvalue = true;
                     break;
                  }

                  default:
                  {
                     returnvalue = base.SetStackValue(stacklocationid, propertyid, (object)value);

                     break;
                  }
               }
            }
            else
            {
               returnvalue = location.SetStackValue(stacklocationid, propertyid, value);
            }
         }

         return returnvalue;
      }

      /// <summary>
      /// Clones this object.
      /// </summary>
      /// <returns>Clone of this object.</returns>
      public override CBaseObject Clone()
      {
         // The copy constructor copies every field and array element, so the clone shares no
         // children with this divider.
         return new CDivider(this);
      }

      /// <summary>
      /// Retreives an object whose location in the greater local matches the roomlocationid parameter.
      /// </summary>
      /// <param name="locationid">Specifies the location id in the greater local of the object being retrieved.</param>
      /// <returns>CBaseObject if found, null if not.</returns>
      public override CBaseObject GetRoomObject(CLocationID locationid)
      {
         CBaseObject returnvalue = null;
         // The divider itself is checked first. After that the dimensions are searched in array
         // order, and the first match wins.
         if (RoomLocationID.Equals(locationid))
         {
            returnvalue = this;
         }

         if (returnvalue == null)
         {
            foreach (CFVDimension dimension in _FVDimensions)
            {
               returnvalue = dimension.GetRoomObject(locationid);
               if (returnvalue != null)
               {
                  break;
               }
            }
         }
         return returnvalue;
      }

      /// <summary>
      /// Looks for an object with the specified parent room location id and adds the object as a child to it if found.
      /// </summary>
      /// <param name="parentlocationid">Specifies the parent room location id.</param>
      /// <param name="obj">Specifies the object to be inserted into the greater local tree.</param>
      /// <returns>true or false</returns>
      public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
      {
         bool returnvalue = false;
         // A null object is rejected before any array is grown.
         if (obj == null)
         {
            return false;
         }

         // New children are attached only when this divider is the named parent. Otherwise the
         // search goes down into the dimensions.
         if (RoomLocationID.Equals(parentlocationid))
         {
            if (returnvalue == false &&
               obj.DataType == Constants.EDataType.FVDimension)
            {
               // The array grows by one slot. The slot holds a copy of obj, not obj itself.
               Array.Resize(ref _FVDimensions, _FVDimensions.Length + 1);
               _FVDimensions[_FVDimensions.Length - 1] = new CFVDimension((CFVDimension)obj);
               // The new child's room path is built from this divider's path plus a node for the
               // child.
               _FVDimensions[_FVDimensions.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
               _FVDimensionsCount = (uint)_FVDimensions.Length;

               returnvalue = true;
            }

            if (returnvalue == false &&
               obj.DataType == Constants.EDataType.LocationID)
            {
               // A LocationID object is appended to the left subroom array.
               Array.Resize(ref _LeftSubroomLocationID, _LeftSubroomLocationID.Length + 1);
               _LeftSubroomLocationID[_LeftSubroomLocationID.Length - 1] = new CLocationID((CLocationID)obj);
               _LeftSubroomLocationID[_LeftSubroomLocationID.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
               _LeftSubroomLocationIDCount = (uint)_LeftSubroomLocationID.Length;

               returnvalue = true;
            }

            if (returnvalue == false &&
               obj.DataType == Constants.EDataType.LocationID)
            {
               Array.Resize(ref _RightSubroomLocationID, _RightSubroomLocationID.Length + 1);
               _RightSubroomLocationID[_RightSubroomLocationID.Length - 1] = new CLocationID((CLocationID)obj);
               _RightSubroomLocationID[_RightSubroomLocationID.Length - 1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
               _RightSubroomLocationIDCount = (uint)_RightSubroomLocationID.Length;

               returnvalue = true;
            }

         }
         else
         {
            if (returnvalue == false && _FVDimensions != null)
            {
               foreach (CFVDimension dimension in _FVDimensions)
               {
                  returnvalue = dimension.SetRoomObjectByParent(parentlocationid, obj);
                  // The count is set from the length again after each child call, so it stays in
                  // step.
                  _FVDimensionsCount = (uint)_FVDimensions.Length;
                  if (returnvalue == true)
                  {
                     break;
                  }
               }
            }
         }

         return returnvalue;
      }

      /// <summary>
      /// Looks for an object with the specified parent room location id and removes the object from the greater local tree.
      /// </summary>
      /// <param name="parentlocationid">Specifies the parent room location id.</param>
      /// <param name="rmlocationid">Specifies the room location id that will be removed.</param>
      /// <returns>true or false</returns>
      public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
      {
         bool returnvalue = false;

         if (RoomLocationID.Equals(parentlocationid))
         {
            // Every dimension whose room location matches is removed, not only the first one. The
            // count is reset to the new length.
            if (_FVDimensions.Any(x => x.RoomLocationID.Equals(rmlocationid)))
            {
               _FVDimensions = _FVDimensions.Where(x => !x.RoomLocationID.Equals(rmlocationid)).Select(y => y).ToArray();
               _FVDimensionsCount = (uint)(_FVDimensions.Length);
               returnvalue = true;
            }
         }
         else
         {
            if (returnvalue == false)
            {
               // The search stops at the first dimension that reports a removal.
               foreach (CFVDimension dimension in _FVDimensions)
               {
                  returnvalue = dimension.RemoveRoomObject(parentlocationid, rmlocationid);
                  if (returnvalue == true)
                  {
                     break;
                  }
               }
            }
         }
         return returnvalue;
      }

      /// <summary>
      /// Sets the room location nodes array.  It will create a new array that is the existing nodes parameter array concatenated with the new array node created for this object.
      /// </summary>
      /// <param name="nodes">The array of CIDNodes that will be search.</param>
      /// <param name="addnode">Flags whether to add the node associated with this object to the list or not.</param>
      public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
      {
         // A null path leaves all room locations unchanged.
         if (nodes == null)
         {
            return;
         }

         var newarray = nodes;
         if (addNode)
         {
            // The node added for this divider carries its ObjectIndex and its DataType. Each
            // dimension then adds its own node to this path.
            newarray = nodes.Concat(new CIDNode[] { new CIDNode { ObjectID = this.ObjectIndex, Type = (uint)DataType } }).ToArray();
         }

         RoomLocationID.IDNode = newarray;

         if (_FVDimensions != null)
         {
            foreach (CFVDimension node in _FVDimensions)
            {
               if (node != null)
               {
                  node.SetRoomLocationNodes(newarray, true, true);
               }
            }
         }
      }

      /// <summary>
      /// Sets the stack location nodes array.  It will create a new array that is the existing nodes parameter array concatenated with the new array node created for this object.
      /// </summary>
      /// <param name="nodes">The array of CIDNodes that will be search.</param>
      /// <param name="addnode">Flags whether to add the node associated with this object to the list or not.</param>
      public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
      {
         if (nodes == null)
         {
            return;
         }

         // The path is passed to the dimensions unchanged. The divider adds no node of its own to
         // stack paths.
         if (_FVDimensions != null)
         {
            foreach (CFVDimension node in _FVDimensions)
            {
               if (node != null)
               {
                  node.SetStackLocationNodes(nodes, addNode);
               }
            }
         }
      }

      /// <summary>
      /// Retreives an object that resides on a stack whose location id in the greater local matches the stacklocationid parameter.
      /// </summary>
      /// <param name="stacklocationid">Specifies the stack location id in the greater local of the object being retrieved.</param>
      /// <returns>CBaseObject if found, null if not.</returns>
      public override CBaseObject GetStackObject(CLocationID locationid)
      {
         CBaseObject returnvalue = null;

         // Only the dimensions are searched for stack objects, and the first one found is
         // returned.
         if (returnvalue == null && _FVDimensions != null)
         {
            foreach (CFVDimension dimension in _FVDimensions)
            {
               returnvalue = dimension.GetStackObject(locationid);
               if (returnvalue != null)
               {
                  break;
               }
            }
         }
         return returnvalue;
      }

      /// <summary>
      /// Finds an object that resides on a stack whose location is specified by the stacklocationid parameter and sets its values.
      /// </summary>
      /// <param name="locationid">Specifies the stack location in the greater local where the object will have its values set.</param>
      /// <param name="obj">Object that has the values that will be set on the object at the specified location.</param>
      /// <returns>true or false</returns>
      public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
      {
         bool returnvalue = false;

         // A null stack location returns false.
         if (stacklocationid == null)
         {
            return false;
         }

         return returnvalue;
      }

      /// <summary>
      /// Finds an object whose location in the greater local matches the locationid parameter and removes the object and all of its array elements that are children of the object.  If exactmatch is true, only remove an object when it has an exact match.
      /// </summary>
      /// <param name="locationid">Specifies the location in the greater local of the object being retrieved.</param>
      /// <param name="exactMatch">If true, the object must have an exact match in the greater local and its type in order to be removed. If false, this will remove all objects that match the locationid parameter, no matter what the type of the object is.</param>
      public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
      {
         if (locationid == null)
         {
            return;
         }

         // The base class handles its own part first, and then each dimension removes matches
         // among its children.
         base.RemoveObjectAndChildren(locationid, exactMatch);

         bool removeEmpty = false;

         for (int i = 0; i < FVDimensions.Length; ++i)
         {
            FVDimensions[i].RemoveObjectAndChildren(locationid, exactMatch);
         }

         if (removeEmpty)
         {
            FVDimensions = FVDimensions.Where(x => x != null).Select(y => y).ToArray();
         }


         // A matching location object is replaced with a fresh default instance rather than set to
         // null.
         if (GPIOLocationID.Equals(locationid))
         {
            GPIOLocationID = new CLocationID();
         }


         if (RoomLocationID.Equals(locationid))
         {
            RoomLocationID = new CLocationID();
         }

         removeEmpty = false;

         // Matching entries are set to null first and removed afterwards in one pass. For example,
         // [A, B, A] with A matched becomes [B], and the setter sets the count to 1.
         for (int lsli = 0; lsli < LeftSubroomLocationID.Length; ++lsli)
         {
            if (LeftSubroomLocationID[lsli].Equals(locationid))
            {
               LeftSubroomLocationID[lsli] = null;
               removeEmpty = true;
            }
         }

         if (removeEmpty)
         {
            LeftSubroomLocationID = LeftSubroomLocationID.Where(x => x != null).Select(y => y).ToArray();
         }

         removeEmpty = false;

         for (int rsli = 0; rsli < RightSubroomLocationID.Length; ++rsli)
         {
            if (RightSubroomLocationID[rsli].Equals(locationid))
            {
               RightSubroomLocationID[rsli] = null;
               removeEmpty = true;
            }
         }

         if (removeEmpty)
         {
            RightSubroomLocationID = RightSubroomLocationID.Where(x => x != null).Select(y => y).ToArray();
         }
      }

      /// <summary>
      /// This sets the data type and property on the object passed in based upon the match of the type and the name parameter.
      /// </summary>
      /// <param name="name">The name of the object you are looking for.</param>
      /// <param name="obj">The object that will get set to the data type and property of the object.</param>
      public override bool SetObjectProperty(string name, object obj)
      {
         // The casts throw InvalidCastException when obj has the wrong type. Unknown names are
         // passed to the base class.
         bool returnvalue = true;
         switch (name)
         {
            case "Name":
            {
               Name = (string)(obj);
               break;
            }
            case "FixedState":
            {
               FixedState = (bool)(obj);
               break;
            }
            case "DividerOpenOnHigh":
            {
               DividerOpenOnHigh = (bool)(obj);
               break;
            }
            case "DefaultClosed":
            {
               DefaultClosed = (bool)(obj);
               break;
            }
            case "FVDimensions":
            {
               // Array values go through the property setters, so a null array is ignored and the
               // counts stay in step.
               FVDimensions = (CFVDimension[])(obj);
               break;
            }
            case "GPIOLocationID":
            {
               GPIOLocationID = (CLocationID)(obj);
               break;
            }
            case "RoomLocationID":
            {
               RoomLocationID = (CLocationID)(obj);
               break;
            }
            case "LeftSubroomLocationID":
            {
               LeftSubroomLocationID = (CLocationID[])(obj);
               break;
            }
            case "RightSubroomLocationID":
            {
               RightSubroomLocationID = (CLocationID[])(obj);
               break;
            }

            default:
            {
               returnvalue = base.SetObjectProperty(name, obj);

               break;
            }
         }

         return returnvalue;
      }

      /// <summary>
      /// This returns the value of the property based upon a match of the name.
      /// </summary>
      /// <param name="name">The name of the object you are looking for.</param>
      /// <returns>The object is returned from the match of data type and property name.  If not match is found, null is returned.</returns>
      public override dynamic GetObjectProperty(string name)
      {
         switch (name)
         {
            case "Name":
            {
               return Name;
            }

            case "FixedState":
            {
               return FixedState;
            }

            case "DividerOpenOnHigh":
            {
               return DividerOpenOnHigh;
            }

            case "DefaultClosed":
            {
               return DefaultClosed;
            }

            case "FVDimensions":
            {
               return FVDimensions;
            }

            case "GPIOLocationID":
            {
               return GPIOLocationID;
            }

            case "RoomLocationID":
            {
               return RoomLocationID;
            }

            case "LeftSubroomLocationID":
            {
               return LeftSubroomLocationID;
            }

            case "RightSubroomLocationID":
            {
               return RightSubroomLocationID;
            }

            default:
            {
               // Names the divider does not know are resolved by the base class.
               return base.GetObjectProperty(name);
            }
         }
      }
      #endregion

      #region Import/Export Methods
      /// <summary>
      /// Exports an object with all of its properties/fields to an Xml element.
      /// </summary>
      /// <param name="rootNode">The root Xml element that contains the Xml element the properties/fields of this object are being exported to.</param>
      /// <param name="name">This objects name in the Xml element that is a child of rootNode.</param>
      /// <param name="index">An index that is assigned to the _XmlArrayIndex Xml node attribute in the Xml element of this object, used in array objects.</param>
      /// <returns>true or false</returns>
      public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
      {
         if (rootNode == null)
         {
            return false;
         }

         bool retval = true;


         try
         {
            // With no name the element is called "Divider". Otherwise it is called name +
            // "_Divider"; for example, "Left" becomes "Left_Divider". FromXml reads the children
            // by these same two patterns.
            XElement thisRootNode = new XElement(string.IsNullOrEmpty(name) ? "Divider" : name + "_Divider");
            // The index marks this element's slot when the divider is an element of an array.
            // FromXml reads it back from this attribute.
            thisRootNode.SetAttributeValue("XmlArrayIndex", index);
            // The base class writes into this element before the divider's own attributes are
            // added. If the base fails, nothing is added to rootNode.
            retval = base.ToXml(ref thisRootNode);
            if (!retval)
            {
               return retval;
            }

            thisRootNode.SetAttributeValue("Name", Name);
            thisRootNode.SetAttributeValue("FixedState", FixedState);
            thisRootNode.SetAttributeValue("DividerOpenOnHigh", DividerOpenOnHigh);
            thisRootNode.SetAttributeValue("DefaultClosed", DefaultClosed);


            // Attributes that were not recognised on import are written back, so they survive a
            // load and save round trip.
            foreach (var ac in _UnknownAttributes)
            {
               thisRootNode.SetAttributeValue(ac.Name, ac.Value);
            }

            // The count is written even when it is zero. FromXml uses it to size the array before
            // reading the elements.
            thisRootNode.SetAttributeValue("_FVDimensionsCount", _FVDimensionsCount);
            if (_FVDimensionsCount > 0 && _FVDimensions != null)
            {
               XElement tempRootNode = new XElement("FVDimensions");

               // The loop is bounded by both the count and the array length, so a count larger
               // than the array cannot index past its end. Null slots are skipped and leave gaps
               // in XmlArrayIndex.
               for (uint i = 0; i < _FVDimensionsCount && i < _FVDimensions.Length; ++i)
               {
                  if (_FVDimensions[i] != null)
                  {
                     retval = _FVDimensions[i].ToXml(ref tempRootNode, "FVDimensions", i);
                     if (!retval)
                     {
                        return retval;
                     }
                  }
               }

               thisRootNode.Add(tempRootNode);
            }

            if (GPIOLocationID != null)
            {
               retval = GPIOLocationID.ToXml(ref thisRootNode, "GPIOLocationID");
               if (!retval)
               {
                  return retval;
               }
            }

            if (RoomLocationID != null)
            {
               retval = RoomLocationID.ToXml(ref thisRootNode, "RoomLocationID");
               if (!retval)
               {
                  return retval;
               }
            }

            thisRootNode.SetAttributeValue("_LeftSubroomLocationIDCount", _LeftSubroomLocationIDCount);
            if (_LeftSubroomLocationIDCount > 0 && _LeftSubroomLocationID != null)
            {
               XElement tempRootNode = new XElement("LeftSubroomLocationID");

               for (uint i = 0; i < _LeftSubroomLocationIDCount && i < _LeftSubroomLocationID.Length; ++i)
               {
                  if (LeftSubroomLocationID[i] != null)
                  {
                     retval = LeftSubroomLocationID[i].ToXml(ref tempRootNode, "LeftSubroomLocationID", i);
                     if (!retval)
                     {
                        return retval;
                     }
                  }
               }

               thisRootNode.Add(tempRootNode);
            }

            thisRootNode.SetAttributeValue("_RightSubroomLocationIDCount", _RightSubroomLocationIDCount);
            if (_RightSubroomLocationIDCount > 0 && _RightSubroomLocationID != null)
            {
               XElement tempRootNode = new XElement("RightSubroomLocationID");

               for (uint i = 0; i < _RightSubroomLocationIDCount && i < _RightSubroomLocationID.Length; ++i)
               {
                  if (RightSubroomLocationID[i] != null)
                  {
                     retval = RightSubroomLocationID[i].ToXml(ref tempRootNode, "RightSubroomLocationID", i);
                     if (!retval)
                     {
                        return retval;
                     }
                  }
               }

               thisRootNode.Add(tempRootNode);
            }


            // Unknown child elements go last, after all the known parts.
            foreach (var xe in _UnknownNodes)
            {
               thisRootNode.Add(xe);
            }

            // The element is attached to rootNode only after every part has been written, so a
            // failure partway leaves rootNode untouched.
            rootNode.Add(thisRootNode);
         }
         catch (ArgumentException)
         {
            retval = false;
         }

         return retval;

      }

      /// <summary>
      /// Imports an object with all of its properties/fields from an Xml element.
      /// </summary>
      /// <param name="rootNode">The root Xml element that contains the Xml element the properties/fields of this object are being imported from.</param>
      /// <param name="name">This objects name in the Xml element that is a child of rootNode.</param>
      /// <returns>true or false</returns>
      public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
      {
         // The property type mapping is set up before any value is parsed.
         Constants.InitPropertyTypeMapping();

         if (rootNode == null)
         {
            return false;
         }

         bool retval = true;
         uint index = 0;
         // The unknown collections are cleared first, so importing twice does not pile up
         // attributes or elements left over from an earlier run.
         _UnknownAttributes.Clear();
         _UnknownNodes.Clear();

         // With notifications off, the setters called during the import raise no events. A single
         // "CDivider" change is raised at the end instead.
         if (!sendNotifications)
         {
            _SendNotification = false;
         }

         // All attributes are handled before any child element, which keeps the counts available
         // for sizing the arrays. An attribute with an unknown name is kept in _UnknownAttributes
         // so that ToXml can write it back.
         foreach (var xa in rootNode.Attributes())
         {
            switch (xa.Name.LocalName)
            {
               case "Name":
               {
                  // On a copy import the Name attribute is ignored, so the target keeps its own
                  // name. Empty or whitespace-only values are skipped for every attribute, so the
                  // current value stays.
                  if (!isCopy &&
                     !string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                  {
                     Name = Convert.ToString(xa.Value, new CultureInfo("en-US"));
                  }
                  break;
               }
               case "FixedState":
               {
                  if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                  {
                     // Convert.ToBoolean on a string accepts only "True" or "False", in any letter
                     // case. Any other text throws a FormatException.
                     FixedState = Convert.ToBoolean(xa.Value, new CultureInfo("en-US"));
                  }
                  break;
               }
               case "DividerOpenOnHigh":
               {
                  if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                  {
                     DividerOpenOnHigh = Convert.ToBoolean(xa.Value, new CultureInfo("en-US"));
                  }
                  break;
               }
               case "DefaultClosed":
               {
                  if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                  {
                     DefaultClosed = Convert.ToBoolean(xa.Value, new CultureInfo("en-US"));
                  }
                  break;
               }
               case "_FVDimensionsCount":
               {
                  if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                  {
                     // Convert.ToUInt32 throws on text that is not a number, on negative values,
                     // and on values above 4294967295. Nothing in this method catches those
                     // exceptions.
                     _FVDimensionsCount = Convert.ToUInt32(xa.Value, new CultureInfo("en-US"));
                  }
                  break;
               }
               case "_LeftSubroomLocationIDCount":
               {
                  if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                  {
                     _LeftSubroomLocationIDCount = Convert.ToUInt32(xa.Value, new CultureInfo("en-US"));
                  }
                  break;
               }
               case "_RightSubroomLocationIDCount":
               {
                  if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                  {
                     _RightSubroomLocationIDCount = Convert.ToUInt32(xa.Value, new CultureInfo("en-US"));
                  }
                  break;
               }
               case "XmlArrayIndex":
               {
                  if (!string.IsNullOrEmpty(xa.Value) && !string.IsNullOrWhiteSpace(xa.Value))
                  {
                     index = Convert.ToUInt32(xa.Value, new CultureInfo("en-US"));
                  }
                  break;
               }

               default:
               {
                  _UnknownAttributes.Add(xa);
                  break;
               }
            } // switch
         } // foreach

         foreach (System.Xml.Linq.XElement xe in rootNode.Elements())
         {
            switch (xe.Name.LocalName)
            {
               // Both the plain element name and the "name_Type" form are accepted, to match the
               // names that ToXml writes. For example, "GPIOLocationID_LocationID" is one such
               // form.
               case "BaseObject":
               case "BaseObject_BaseObject":
               {
                  retval = base.FromXml(xe, "", isCopy, sendNotifications);
                  if (!retval)
                  {
                     return retval;
                  }
                  break;
               }
               case "FVDimensions":
               case "FVDimensions_FVDimension":
               {
                  // The attribute loop above runs to the end before any child element is read, so
                  // _FVDimensionsCount already holds the count from the Xml here. The array is
                  // rebuilt only when its length differs from that count. A count larger than the
                  // number of child elements fails the import; for example, _FVDimensionsCount="3"
                  // with only two child elements returns false.
                  if (FVDimensions.Length != _FVDimensionsCount)
                  {
                     if (_FVDimensionsCount > (uint)xe.Elements().Count())
                     {
                        return false;
                     }
                     // The new array holds nulls. Each slot gets an instance only when an element
                     // names it through XmlArrayIndex, so a slot with no element stays null.
                     FVDimensions = new CFVDimension[_FVDimensionsCount];
                  }
                  foreach (System.Xml.Linq.XElement node in xe.Elements())
                  {
                     switch (node.Name.LocalName)
                     {
                        case "FVDimensions":
                        case "FVDimensions_FVDimension":
                       {
                           // XmlArrayIndex picks the slot, so the order of the elements in the Xml
                           // does not matter. An index at or past the array length fails the
                           // import. For example, index 2 into an array of length 2 returns false.
                           index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                           if (index >= FVDimensions.Length)
                           {
                              return false;
                           }
                           if (FVDimensions[index] == null)
                           {
                              FVDimensions[index] = new CFVDimension();
                           }
                           retval = FVDimensions[index].FromXml(node, "", isCopy, sendNotifications);
                           if (!retval)
                           {
                              return retval;
                           }
                           break;
                        }
                        default:
                        {
                           _UnknownNodes.Add(xe);
                           break;
                        }
                     } // switch
                  } // foreach
                  break;
               }
               case "GPIOLocationID":
               case "GPIOLocationID_LocationID":
               {
                  retval = GPIOLocationID.FromXml(xe, "", isCopy, sendNotifications);
                  if (!retval)
                  {
                     return retval;
                  }
                  break;
               }
               case "RoomLocationID":
               case "RoomLocationID_LocationID":
               {
                  // On a copy import the room location is not taken from the Xml, so the copy
                  // keeps its own place in the room tree.
                  if (isCopy)
                  {
                     break;
                  }
                  retval = RoomLocationID.FromXml(xe, "", isCopy, sendNotifications);
                  if (!retval)
                  {
                     return retval;
                  }
                  break;
               }
               case "LeftSubroomLocationID":
               case "LeftSubroomLocationID_LocationID":
               {
                  // This follows the same rule as FVDimensions. The count attribute read above
                  // sets the array length, and it may not exceed the number of child elements.
                  if (LeftSubroomLocationID.Length != _LeftSubroomLocationIDCount)
                  {
                     if (_LeftSubroomLocationIDCount > (uint)xe.Elements().Count())
                     {
                        return false;
                     }
                     LeftSubroomLocationID = new CLocationID[_LeftSubroomLocationIDCount];
                  }
                  foreach (System.Xml.Linq.XElement node in xe.Elements())
                  {
                     switch (node.Name.LocalName)
                     {
                        case "LeftSubroomLocationID":
                        case "LeftSubroomLocationID_LocationID":
                       {
                           // The slot comes from XmlArrayIndex, not from the element's position.
                           // An index outside the array ends the import with false.
                           index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                           if (index >= LeftSubroomLocationID.Length)
                           {
                              return false;
                           }
                           if (LeftSubroomLocationID[index] == null)
                           {
                              LeftSubroomLocationID[index] = new CLocationID();
                           }
                           retval = LeftSubroomLocationID[index].FromXml(node, "", isCopy, sendNotifications);
                           if (!retval)
                           {
                              return retval;
                           }
                           break;
                        }
                        default:
                        {
                           _UnknownNodes.Add(xe);
                           break;
                        }
                     } // switch
                  } // foreach
                  break;
               }
               case "RightSubroomLocationID":
               case "RightSubroomLocationID_LocationID":
               {
                  // This follows the same sizing rule as the other arrays. When the count
                  // attribute equals the current length, the existing elements are kept and
                  // updated in place.
                  if (RightSubroomLocationID.Length != _RightSubroomLocationIDCount)
                  {
                     if (_RightSubroomLocationIDCount > (uint)xe.Elements().Count())
                     {
                        return false;
                     }
                     RightSubroomLocationID = new CLocationID[_RightSubroomLocationIDCount];
                  }
                  foreach (System.Xml.Linq.XElement node in xe.Elements())
                  {
                     switch (node.Name.LocalName)
                     {
                        case "RightSubroomLocationID":
                        case "RightSubroomLocationID_LocationID":
                       {
                           // An index outside the array rejects the whole import. Elements read
                           // before that point stay applied.
                           index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                           if (index >= RightSubroomLocationID.Length)
                           {
                              return false;
                           }
                           if (RightSubroomLocationID[index] == null)
                           {
                              RightSubroomLocationID[index] = new CLocationID();
                           }
                           retval = RightSubroomLocationID[index].FromXml(node, "", isCopy, sendNotifications);
                           if (!retval)
                           {
                              return retval;
                           }
                           break;
                        }
                        default:
                        {
                           _UnknownNodes.Add(xe);
                           break;
                        }
                     } // switch
                  } // foreach
                  break;
               }

               // A child element with an unknown name is kept as is so that ToXml can write it
               // back.
               default:
               {
                  _UnknownNodes.Add(xe);
                  break;
               }
            } // switch
         } // foreach

         // This restores notifications and reports the whole object as changed once, rather than
         // once per property.
         if (!sendNotifications)
         {
            _SendNotification = true;
            OnPropertyChanged("CDivider");
         }


         return retval;
      }

      /// <summary>
      /// Removes any Xml attribute nodes or child Xml element nodes that were not used in processing of known properties/fields of this object and any of its array elements.
      /// </summary>
      public override void ClearExtraNodes()
      {
         // Only the divider and its two location objects are cleared. The array elements keep
         // their extra nodes.
         _UnknownNodes.Clear();
         _UnknownAttributes.Clear();
         GPIOLocationID.ClearExtraNodes();
         RoomLocationID.ClearExtraNodes();
      }

      #endregion

      #region Protected Methods
      /// <summary>
      /// Verifies that the value of name is a valid value of type Name.
      /// </summary>
      /// <param name="name">The value to be checked.</param>
      /// <returns>true or false</returns>
      protected static bool IsValidName(string name)
      {
         bool returnvalue = true;
         // The length limits are 0 to 64 characters inclusive. Null is always invalid.
         if (name == null
            || name.Length < NameMin
            || name.Length > NameMax)
         {
            returnvalue = false;
         }
         return returnvalue;
      }

      /// <summary>
      /// Verifies that the value of fixedstate is a valid value of type FixedState.
      /// </summary>
      /// <param name="fixedstate">The value to be checked.</param>
      /// <returns>true or false</returns>
      protected static bool IsValidFixedState(bool fixedstate)
      {
         bool returnvalue = true;
           if ((fixedstate != false
            && fixedstate != true ))
               {
            returnvalue = false;
         }
         return returnvalue;
      }

      /// <summary>
      /// Verifies that the value of divideropenonhigh is a valid value of type DividerOpenOnHigh.
      /// </summary>
      /// <param name="divideropenonhigh">The value to be checked.</param>
      /// <returns>true or false</returns>
      protected static bool IsValidDividerOpenOnHigh(bool divideropenonhigh)
      {
         bool returnvalue = true;
           if ((divideropenonhigh != false
            && divideropenonhigh != true ))
               {
            returnvalue = false;
         }
         return returnvalue;
      }

      /// <summary>
      /// Verifies that the value of defaultclosed is a valid value of type DefaultClosed.
      /// </summary>
      /// <param name="defaultclosed">The value to be checked.</param>
      /// <returns>true or false</returns>
      protected static bool IsValidDefaultClosed(bool defaultclosed)
      {
         bool returnvalue = true;
           if ((defaultclosed != false
            && defaultclosed != true ))
               {
            returnvalue = false;
         }
         return returnvalue;
      }
      #endregion

      #region Private Methods
      /// <summary>
      /// This resets the size of the FVDimensions array to the _FVDimensionsCount size.
      /// </summary>
      private void SetFVDimensionsArray()
      {
         // Unlike the array setters, this fills every slot with a fresh default element. The count
         // must be set before it is called.
         _FVDimensions = new CFVDimension[_FVDimensionsCount];
         for (int i = 0; i < _FVDimensionsCount; ++i)
         {
            _FVDimensions[i] = new CFVDimension();
         }
      }

      /// <summary>
      /// This resets the size of the LeftSubroomLocationID array to the _LeftSubroomLocationIDCount size.
      /// </summary>
      private void SetLeftSubroomLocationIDArray()
      {
         _LeftSubroomLocationID = new CLocationID[_LeftSubroomLocationIDCount];
         for (int i = 0; i < _LeftSubroomLocationIDCount; ++i)
         {
            _LeftSubroomLocationID[i] = new CLocationID();
         }
      }

      /// <summary>
      /// This resets the size of the RightSubroomLocationID array to the _RightSubroomLocationIDCount size.
      /// </summary>
      private void SetRightSubroomLocationIDArray()
      {
         _RightSubroomLocationID = new CLocationID[_RightSubroomLocationIDCount];
         for (int i = 0; i < _RightSubroomLocationIDCount; ++i)
         {
            _RightSubroomLocationID[i] = new CLocationID();
         }
      }

      /// <summary>
      /// Compares the FVDimensions array to the other array to see if they are equal.
      /// </summary>
      /// <param name="other">An array to compare to.</param>
      /// <returns>true or false</returns>
      public bool FVDimensionsEquals(CFVDimension[] other)
      {
         bool returnvalue = true;
         // A null array, or one of a different length, is never equal.
         if (other == null ||
             FVDimensions.Length != other.Length)
         {
            return false;
         }

         for (int i = 0; i < other.Length && returnvalue; ++i)
         {
            returnvalue = FVDimensions[i].Equals(other[i]);
         }
         return returnvalue;
      }

      /// <summary>
      /// Compares the GPIOLocationID property to see if they are equal.
      /// </summary>
      /// <param name="other">A value to compare to.</param>
      /// <returns>true or false</returns>
      public bool GPIOLocationIDEquals(CLocationID other)
      {
         return GPIOLocationID.Equals(other);
      }

      /// <summary>
      /// Compares the RoomLocationID property to see if they are equal.
      /// </summary>
      /// <param name="other">A value to compare to.</param>
      /// <returns>true or false</returns>
      public bool RoomLocationIDEquals(CLocationID other)
      {
         return RoomLocationID.Equals(other);
      }

      /// <summary>
      /// Compares the LeftSubroomLocationID array to the other array to see if they are equal.
      /// </summary>
      /// <param name="other">An array to compare to.</param>
      /// <returns>true or false</returns>
      public bool LeftSubroomLocationIDEquals(CLocationID[] other)
      {
         bool returnvalue = true;
         if (other == null ||
             LeftSubroomLocationID.Length != other.Length)
         {
            return false;
         }

         for (int i = 0; i < other.Length && returnvalue; ++i)
         {
            returnvalue = LeftSubroomLocationID[i].Equals(other[i]);
         }
         return returnvalue;
      }

      /// <summary>
      /// Compares the RightSubroomLocationID array to the other array to see if they are equal.
      /// </summary>
      /// <param name="other">An array to compare to.</param>
      /// <returns>true or false</returns>
      public bool RightSubroomLocationIDEquals(CLocationID[] other)
      {
         bool returnvalue = true;
         if (other == null ||
             RightSubroomLocationID.Length != other.Length)
         {
            return false;
         }

         for (int i = 0; i < other.Length && returnvalue; ++i)
         {
            returnvalue = RightSubroomLocationID[i].Equals(other[i]);
         }
         return returnvalue;
      }

      /// <summary>
      /// Gets the mathcing child object of this object.
      /// </summary>
      /// <param name="locationid">The ID of the child object that will be searched.</param>
      /// <returns>Returns the child object if found.  If not found, null is returned.</returns>
      protected override CBaseObject GetObjectFromChild(CLocationID locationid)
      {
         CBaseObject returnobj = null;
         // The search order is dimensions, GPIO location, room location, left subrooms, then right
         // subrooms. The first object found wins.
         if (returnobj == null)
         {
            for (int i = 0; i < _FVDimensions.Length; ++i)
            {
               returnobj = FVDimensions[i].GetObject(locationid);
               if (returnobj != null)
               {
                  break;
               }
            }
         } // if returnobj == null
         if (returnobj == null)
         {
            returnobj = GPIOLocationID.GetObject(locationid);
         }
         if (returnobj == null)
         {
            returnobj = RoomLocationID.GetObject(locationid);
         }
         if (returnobj == null)
         {
            for (int i = 0; i < _LeftSubroomLocationID.Length; ++i)
            {
               returnobj = LeftSubroomLocationID[i].GetObject(locationid);
               if (returnobj != null)
               {
                  break;
               }
            }
         } // if returnobj == null
         if (returnobj == null)
         {
            for (int i = 0; i < _RightSubroomLocationID.Length; ++i)
            {
               returnobj = RightSubroomLocationID[i].GetObject(locationid);
               if (returnobj != null)
               {
                  break;
               }
            }
         } // if returnobj == null
         return returnobj;
      }

      /// <summary>
      /// Gets the mathcing child object of this object.
      /// </summary>
      /// <param name="roomlocationid">The room location ID of the child object that will be searched.</param>
      /// <returns>Returns the child object if found.  If not found, null is returned.</returns>
      protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
      {
         dynamic returnobj = null;
         
         // The room search covers the dimensions, the GPIO location and the subrooms.
         // RoomLocationID is not checked here.
         if (returnobj == null)
         {
            for (int i = 0; i < _FVDimensions.Length; ++i)
            {
               returnobj = FVDimensions[i].GetRoomObject(roomlocationid);
               if (returnobj != null)
               {
                  break;
               }
            }
         } // if returnobj == null

         if (returnobj == null)
         {
            returnobj = GPIOLocationID.GetRoomObject(roomlocationid);
         }

         if (returnobj == null)
         {
            for (int i = 0; i < _LeftSubroomLocationID.Length; ++i)
            {
               returnobj = LeftSubroomLocationID[i].GetRoomObject(roomlocationid);
               if (returnobj != null)
               {
                  break;
               }
            }
         } // if returnobj == null

         if (returnobj == null)
         {
            for (int i = 0; i < _RightSubroomLocationID.Length; ++i)
            {
               returnobj = RightSubroomLocationID[i].GetRoomObject(roomlocationid);
               if (returnobj != null)
               {
                  break;
               }
            }
         } // if returnobj == null

         return returnobj;
      }
      #endregion
   }  // CDivider class
}  // WeldeNor namespace
