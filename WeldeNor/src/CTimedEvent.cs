/*
 * Models one scheduled event as a set of time, date, count and recurrence values plus two child
 * objects, a CCommand and a CLocationID. Every scalar setter skips a value equal to the current
 * one, clamps numeric values, checks the result with a static IsValid helper and then calls
 * OnPropertyChanged. Access by numeric property id, through plain, room or stack locations, first
 * finds a target among this object and its children, then either answers from this object or
 * forwards the call to the target. Access by name goes straight to a switch over the property
 * names. ToXml and FromXml write and read the values as attributes and the children as nested
 * elements, and they keep unrecognised attributes and elements so these are written back out.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using ICSharpCode.SharpZipLib.Tar;
using System.Globalization;
namespace WeldeNor {
/// <summary>
/// A scheduled event: start and end times and dates, repeat settings, and the command to run.
/// Values are reached by property id, by name, or by room or stack location, and are stored as XML
/// attributes with Command and StackLocationID as child elements.
/// </summary>
public class CTimedEvent : CBaseObject, INotifyPropertyChanged  {
   /// <summary>
   /// IsValid and ToXml read these backing fields directly, so they bypass any override of the
   /// virtual properties. SetValues, Equals, the GetValue and SetValue families, and FromXml all go
   /// through the properties instead.
   /// </summary>
   private String _Name;
   private String _Description;
   /// <summary>
   /// Times are UInt16 values that their setters keep within 0 to 5947. See EndTimeMax below for
   /// how such a value is laid out.
   /// </summary>
   private UInt16 _EndTime;
   private UInt16 _StartTime;
   private Byte _NumberOccurrences;
   private Byte _RepeatCount;
   /// <summary>
   /// The dates are plain strings that are checked only for length. No member of this class parses
   /// them as dates.
   /// </summary>
   private String _StartDate;
   private String _EndDate;
   private UInt16 _EventType;
   private Byte _WeekdayRecurrence;
   private UInt16 _MonthlyRecurrenceType;
   private bool _HasExpirationTime;
   private Byte _WeeklyRecurrence;
   /// <summary>
   /// Both children are created together with the object, and then reset, copied, compared and
   /// serialized in place. Their setters below accept any instance, null included, and replace the
   /// reference.
   /// </summary>
   private CCommand _Command = new CCommand();
   private CLocationID _StackLocationID = new CLocationID();
   /// <summary>
   /// Construction runs base() first, then sets the four strings, and finally calls
   /// SetDefaultValues, which assigns every default again through the setters.
   /// </summary>
   public CTimedEvent() : base() {
      // An empty Name or Description passes the 0-length minimum, so both start as empty strings.
      // When SetDefaultValues later assigns the same empty default, the equality test in the
      // setter returns without another notification.
      Name = String.Empty;
      Description = String.Empty;
      StartDate = String.Empty;
      // EndDate follows the same 1-character minimum as StartDate, so it also stays null here and
      // again in SetDefaultValues. Each refused assignment still calls OnPropertyChanged.
      EndDate = String.Empty;
      // SetDefaultValues is an override called from the constructor. In a subclass, its override
      // therefore runs before that subclass's own constructor body.
      SetDefaultValues();
   }
   /// <summary>
   /// this() sets every default first, so fields that the source cannot supply keep their default
   /// values.
   /// </summary>
   public CTimedEvent(CTimedEvent timedevent) : this() {
      // A null source is ignored by SetValues, so the new object keeps the defaults set by this().
      this.SetValues(timedevent);
   }
   public CTimedEvent(ref XElement rootNode, String name = "") : this() {
      // ToXml appends an element for this new, default-valued object under rootNode, named from
      // name as ToXml builds it. The bool that ToXml returns is discarded.
      this.ToXml(ref rootNode, name);
   }
   /// <summary>
   /// This value becomes the Type of the node that SetRoomLocationNodes appends.
   /// SetStackLocationNodes uses the TimedEvent constant directly instead.
   /// </summary>
   public override Constants.EDataType DataType {
      get {
         return Constants.EDataType.TimedEvent;
      }
   }
   /// <summary>
   /// The setter compares with ==, which is ordinal for strings, so a change in letter case alone
   /// counts as a new value and is stored.
   /// </summary>
   public virtual String Name {
      get { return _Name; }
      set { 
         // Assigning the current value returns here and raises no PropertyChanged event.
         if (value == _Name) {
            return;
         }
               var newValue = value;
         // A value that fails the check leaves the field unchanged, but the PropertyChanged event
         // below is still raised.
         if(IsValidName(newValue))
         {
            _Name = newValue; 
         }
         OnPropertyChanged("Name"); 
      }
   }
   /// <summary>
   /// Description accepts 0 to 2000 characters and refuses null. Assigning null to a Description
   /// that is already set therefore leaves it as it was.
   /// </summary>
   public virtual String Description {
      get { return _Description; }
      set { 
         if (value == _Description) {
            return;
         }
               var newValue = value;
         if(IsValidDescription(newValue))
         {
            _Description = newValue; 
         }
         OnPropertyChanged("Description"); 
      }
   }
   /// <summary>
   /// The equality test sees the raw value, and clamping happens before validation. For example,
   /// assigning 6000 while EndTime is 5947 passes the equality test, is clamped back to 5947, is
   /// stored unchanged, and still calls OnPropertyChanged.
   /// </summary>
   public virtual UInt16 EndTime {
      get { return _EndTime; }
      set { 
         if (value == _EndTime) {
            return;
         }
               var newValue = value;
         // Values above the maximum are set to 5947 instead of being refused. For example 0x1800
         // (6144) is stored as 5947.
         if(newValue > 5947)
         {
            newValue = 5947;
         }
         if(newValue < 0)
         {
            newValue = 0;
         }
         // The clamp above uses the literal 5947, while IsValidEndTime reads EndTimeMax. The two
         // must be changed together, or a clamped value could be refused and the old time kept.
         if(IsValidEndTime(newValue))
         {
            _EndTime = newValue; 
         }
         OnPropertyChanged("EndTime"); 
      }
   }
   /// <summary>
   /// StartTime follows the same clamp-then-validate steps and the same bound as EndTime. No check
   /// here relates the two, so a start time later than the end time is stored.
   /// </summary>
   public virtual UInt16 StartTime {
      get { return _StartTime; }
      set { 
         if (value == _StartTime) {
            return;
         }
               var newValue = value;
         if(newValue > 5947)
         {
            newValue = 5947;
         }
         if(newValue < 0)
         {
            newValue = 0;
         }
         // As with EndTime, the literal 5947 above and StartTimeMax must stay equal for a clamped
         // value to be accepted.
         if(IsValidStartTime(newValue))
         {
            _StartTime = newValue; 
         }
         OnPropertyChanged("StartTime"); 
      }
   }
   /// <summary>
   /// Every Byte lies within 0 to 255 and passes IsValidNumberOccurrences, so any value that
   /// differs from the current one is stored.
   /// </summary>
   public virtual Byte NumberOccurrences {
      get { return _NumberOccurrences; }
      set { 
         if (value == _NumberOccurrences) {
            return;
         }
               var newValue = value;
         if(newValue > 255)
         {
            newValue = 255;
         }
         if(newValue < 0)
         {
            newValue = 0;
         }
         if(IsValidNumberOccurrences(newValue))
         {
            _NumberOccurrences = newValue; 
         }
         OnPropertyChanged("NumberOccurrences"); 
      }
   }
   /// <summary>
   /// RepeatCount uses the same full Byte range, so both 0 and 255 are stored exactly as given.
   /// </summary>
   public virtual Byte RepeatCount {
      get { return _RepeatCount; }
      set { 
         if (value == _RepeatCount) {
            return;
         }
               var newValue = value;
         if(newValue > 255)
         {
            newValue = 255;
         }
         if(newValue < 0)
         {
            newValue = 0;
         }
         if(IsValidRepeatCount(newValue))
         {
            _RepeatCount = newValue; 
         }
         OnPropertyChanged("RepeatCount"); 
      }
   }
   public virtual String StartDate {
      get { return _StartDate; }
      set { 
         if (value == _StartDate) {
            return;
         }
               var newValue = value;
         // The value must be 1 to 10 characters long; "01/01/1970" is exactly 10. An empty string
         // fails, so the field keeps its old value. On a new object that value is null, because
         // the constructor's String.Empty is refused.
         if(IsValidStartDate(newValue))
         {
            _StartDate = newValue; 
         }
         OnPropertyChanged("StartDate"); 
      }
   }
   /// <summary>
   /// Only the length is checked, so any text of 1 to 10 characters, such as "abc", is stored as
   /// the end date.
   /// </summary>
   public virtual String EndDate {
      get { return _EndDate; }
      set { 
         if (value == _EndDate) {
            return;
         }
               var newValue = value;
         if(IsValidEndDate(newValue))
         {
            _EndDate = newValue; 
         }
         OnPropertyChanged("EndDate"); 
      }
   }
   /// <summary>
   /// EventType spans the whole UInt16 range and its increment is 1, so any value that differs from
   /// the current one is stored.
   /// </summary>
   public virtual UInt16 EventType {
      get { return _EventType; }
      set { 
         if (value == _EventType) {
            return;
         }
               var newValue = value;
         if(newValue > 65535)
         {
            newValue = 65535;
         }
         if(newValue < 0)
         {
            newValue = 0;
         }
         if(IsValidEventType(newValue))
         {
            _EventType = newValue; 
         }
         OnPropertyChanged("EventType"); 
      }
   }
   /// <summary>
   /// WeekdayRecurrence is kept as a single Byte. Any of the 256 values is accepted, and there is
   /// no check on which bits are set.
   /// </summary>
   public virtual Byte WeekdayRecurrence {
      get { return _WeekdayRecurrence; }
      set { 
         if (value == _WeekdayRecurrence) {
            return;
         }
               var newValue = value;
         if(newValue > 255)
         {
            newValue = 255;
         }
         if(newValue < 0)
         {
            newValue = 0;
         }
         if(IsValidWeekdayRecurrence(newValue))
         {
            _WeekdayRecurrence = newValue; 
         }
         OnPropertyChanged("WeekdayRecurrence"); 
      }
   }
   /// <summary>
   /// Like EventType, this property stores any UInt16 that differs from the current value. Nothing
   /// here ties it to the other recurrence fields.
   /// </summary>
   public virtual UInt16 MonthlyRecurrenceType {
      get { return _MonthlyRecurrenceType; }
      set { 
         if (value == _MonthlyRecurrenceType) {
            return;
         }
               var newValue = value;
         if(newValue > 65535)
         {
            newValue = 65535;
         }
         if(newValue < 0)
         {
            newValue = 0;
         }
         if(IsValidMonthlyRecurrenceType(newValue))
         {
            _MonthlyRecurrenceType = newValue; 
         }
         OnPropertyChanged("MonthlyRecurrenceType"); 
      }
   }
   /// <summary>
   /// Either bool value is stored when it differs from the current one, and the change then calls
   /// OnPropertyChanged.
   /// </summary>
   public virtual bool HasExpirationTime {
      get { return _HasExpirationTime; }
      set { 
         if (value == _HasExpirationTime) {
            return;
         }
               var newValue = value;
         if(IsValidHasExpirationTime(newValue))
         {
            _HasExpirationTime = newValue; 
         }
         OnPropertyChanged("HasExpirationTime"); 
      }
   }
   /// <summary>
   /// Any Byte is accepted, zero included. No check links this value to WeekdayRecurrence or
   /// MonthlyRecurrenceType.
   /// </summary>
   public virtual Byte WeeklyRecurrence {
      get { return _WeeklyRecurrence; }
      set { 
         if (value == _WeeklyRecurrence) {
            return;
         }
               var newValue = value;
         if(newValue > 255)
         {
            newValue = 255;
         }
         if(newValue < 0)
         {
            newValue = 0;
         }
         if(IsValidWeeklyRecurrence(newValue))
         {
            _WeeklyRecurrence = newValue; 
         }
         OnPropertyChanged("WeeklyRecurrence"); 
      }
   }
   /// <summary>
   /// Unlike the scalar properties, this setter has no equality test and no validation. It always
   /// replaces the instance and calls OnPropertyChanged, even when given the same object or null.
   /// </summary>
   public CCommand Command {
      get { return _Command; }
      set { 
         _Command = value;
         OnPropertyChanged("Command"); 
      }
   }
   /// <summary>
   /// Replacing StackLocationID swaps the instance that GetStackObject, SetStackObject and
   /// RemoveObjectAndChildren compare against, and that SetStackLocationNodes writes its path into.
   /// </summary>
   public CLocationID StackLocationID {
      get { return _StackLocationID; }
      set { 
         _StackLocationID = value;
         OnPropertyChanged("StackLocationID"); 
      }
   }
   /// <summary>
   /// Each PropertyID here must match the case label for the same property in the GetValue and
   /// SetValue switches.
   /// </summary>
   public static uint NameMax { get { return 64; } }
   /// <summary>
   /// A minimum of 0 lets IsValidName accept the empty string, unlike the date fields, whose
   /// minimum is 1.
   /// </summary>
   public static uint NameMin { get { return 0; } }
   public static String NameDefault { get { return ""; } }
   public static uint NameIncrement { get { return 1; } }
   public static byte NamePrecision { get { return 1; } }
   public static bool NameReadOnly { get { return false; } }
   public static uint NameArrayCount { get { return 0; } }
   public static String NameDescription { get { return @"Name is the user defined name that will be given to an object."; } }
   public static uint NamePropertyID { get { return 0; } }
   /// <summary>
   /// IsValidDescription compares the string length with this limit, so a Description of 2001
   /// characters is refused and the old one kept.
   /// </summary>
   public static uint DescriptionMax { get { return 2000; } }
   public static uint DescriptionMin { get { return 0; } }
   public static String DescriptionDefault { get { return ""; } }
   public static uint DescriptionIncrement { get { return 1; } }
   public static byte DescriptionPrecision { get { return 1; } }
   public static bool DescriptionReadOnly { get { return false; } }
   public static uint DescriptionArrayCount { get { return 0; } }
   public static String DescriptionDescription { get { return @"Object Description"; } }
   public static uint DescriptionPropertyID { get { return 261; } }
   /// <summary>
   /// 5947 is 0x173B, which the description gives as 23:59. The high byte 0x17 is 23 and the low
   /// byte 0x3B is 59.
   /// </summary>
   public static UInt16 EndTimeMax { get { return 5947; } }
   /// <summary>
   /// EndTimeMin and EndTimeDefault are both 0, so a new or reset event has an end time of 0.
   /// </summary>
   public static UInt16 EndTimeMin { get { return 0; } }
   public static UInt16 EndTimeDefault { get { return 0; } }
   public static UInt16 EndTimeIncrement { get { return 1; } }
   public static byte EndTimePrecision { get { return 1; } }
   public static bool EndTimeReadOnly { get { return false; } }
   public static uint EndTimeArrayCount { get { return 0; } }
   public static String EndTimeDescription { get { return @"EndTime will state the time to stop the event. An example would be 0x173B (23:59 or 11:59 PM)"; } }
   public static uint EndTimePropertyID { get { return 444; } }
   public static UInt16 StartTimeMax { get { return 5947; } }
   public static UInt16 StartTimeMin { get { return 0; } }
   public static UInt16 StartTimeDefault { get { return 0; } }
   public static UInt16 StartTimeIncrement { get { return 1; } }
   public static byte StartTimePrecision { get { return 1; } }
   public static bool StartTimeReadOnly { get { return false; } }
   public static uint StartTimeArrayCount { get { return 0; } }
   public static String StartTimeDescription { get { return @"StartTime will state the time to start the event. An example would be 0x173B (23:59 or 11:59 PM)"; } }
   public static uint StartTimePropertyID { get { return 445; } }
   /// <summary>
   /// 255 equals Byte.MaxValue, so the range test in IsValidNumberOccurrences cannot refuse any
   /// Byte.
   /// </summary>
   public static Byte NumberOccurrencesMax { get { return 255; } }
   public static Byte NumberOccurrencesMin { get { return 0; } }
   public static Byte NumberOccurrencesDefault { get { return 0; } }
   public static Byte NumberOccurrencesIncrement { get { return 1; } }
   public static byte NumberOccurrencesPrecision { get { return 1; } }
   public static bool NumberOccurrencesReadOnly { get { return true; } }
   public static uint NumberOccurrencesArrayCount { get { return 0; } }
   public static String NumberOccurrencesDescription { get { return @"NumberOccurrances states the amount of times this event has run."; } }
   public static uint NumberOccurrencesPropertyID { get { return 446; } }
   public static Byte RepeatCountMax { get { return 255; } }
   public static Byte RepeatCountMin { get { return 0; } }
   public static Byte RepeatCountDefault { get { return 0; } }
   public static Byte RepeatCountIncrement { get { return 1; } }
   public static byte RepeatCountPrecision { get { return 1; } }
   public static bool RepeatCountReadOnly { get { return false; } }
   public static uint RepeatCountArrayCount { get { return 0; } }
   public static String RepeatCountDescription { get { return @"RepeatCount states to stop the event interval after it has run the specified amount of times."; } }
   public static uint RepeatCountPropertyID { get { return 447; } }
   public static uint StartDateMax { get { return 10; } }
   public static uint StartDateMin { get { return 1; } }
   public static String StartDateDefault { get { return ""; } }
   public static uint StartDateIncrement { get { return 1; } }
   public static byte StartDatePrecision { get { return 1; } }
   public static bool StartDateReadOnly { get { return false; } }
   public static uint StartDateArrayCount { get { return 0; } }
   public static String StartDateDescription { get { return @"StartDate is the date that the event will start. For example 01/01/1970."; } }
   public static uint StartDatePropertyID { get { return 448; } }
   public static uint EndDateMax { get { return 10; } }
   public static uint EndDateMin { get { return 1; } }
   public static String EndDateDefault { get { return ""; } }
   public static uint EndDateIncrement { get { return 1; } }
   public static byte EndDatePrecision { get { return 1; } }
   public static bool EndDateReadOnly { get { return false; } }
   public static uint EndDateArrayCount { get { return 0; } }
   public static String EndDateDescription { get { return @"EndDate is the date that the event will start. For example 01/01/1970."; } }
   public static uint EndDatePropertyID { get { return 449; } }
   /// <summary>
   /// 65535 equals UInt16.MaxValue, so the range test in IsValidEventType cannot refuse any UInt16.
   /// </summary>
   public static UInt16 EventTypeMax { get { return 65535; } }
   public static UInt16 EventTypeMin { get { return 0; } }
   public static UInt16 EventTypeDefault { get { return 0; } }
   public static UInt16 EventTypeIncrement { get { return 1; } }
   public static byte EventTypePrecision { get { return 1; } }
   public static bool EventTypeReadOnly { get { return false; } }
   public static uint EventTypeArrayCount { get { return 0; } }
   public static String EventTypeDescription { get { return @"Enumeration"; } }
   public static uint EventTypePropertyID { get { return 451; } }
   public static Byte WeekdayRecurrenceMax { get { return 255; } }
   public static Byte WeekdayRecurrenceMin { get { return 0; } }
   public static Byte WeekdayRecurrenceDefault { get { return 0; } }
   public static Byte WeekdayRecurrenceIncrement { get { return 1; } }
   public static byte WeekdayRecurrencePrecision { get { return 1; } }
   public static bool WeekdayRecurrenceReadOnly { get { return false; } }
   public static uint WeekdayRecurrenceArrayCount { get { return 0; } }
   public static String WeekdayRecurrenceDescription { get { return @"Bit flags for days of the week included.  Sun-Sat"; } }
   public static uint WeekdayRecurrencePropertyID { get { return 452; } }
   public static UInt16 MonthlyRecurrenceTypeMax { get { return 65535; } }
   public static UInt16 MonthlyRecurrenceTypeMin { get { return 0; } }
   public static UInt16 MonthlyRecurrenceTypeDefault { get { return 0; } }
   public static UInt16 MonthlyRecurrenceTypeIncrement { get { return 1; } }
   public static byte MonthlyRecurrenceTypePrecision { get { return 1; } }
   public static bool MonthlyRecurrenceTypeReadOnly { get { return false; } }
   public static uint MonthlyRecurrenceTypeArrayCount { get { return 0; } }
   public static String MonthlyRecurrenceTypeDescription { get { return @"Enumeration"; } }
   public static uint MonthlyRecurrenceTypePropertyID { get { return 453; } }
   public static bool HasExpirationTimeMax { get { return true; } }
   public static bool HasExpirationTimeMin { get { return false; } }
   public static bool HasExpirationTimeDefault { get { return false; } }
   public static bool HasExpirationTimeIncrement { get { return true; } }
   public static byte HasExpirationTimePrecision { get { return 1; } }
   public static bool HasExpirationTimeReadOnly { get { return false; } }
   public static uint HasExpirationTimeArrayCount { get { return 0; } }
   public static String HasExpirationTimeDescription { get { return @"Are the end time and end date valid?"; } }
   public static uint HasExpirationTimePropertyID { get { return 454; } }
   public static Byte WeeklyRecurrenceMax { get { return 255; } }
   public static Byte WeeklyRecurrenceMin { get { return 0; } }
   public static Byte WeeklyRecurrenceDefault { get { return 0; } }
   public static Byte WeeklyRecurrenceIncrement { get { return 1; } }
   public static byte WeeklyRecurrencePrecision { get { return 1; } }
   public static bool WeeklyRecurrenceReadOnly { get { return false; } }
   public static uint WeeklyRecurrenceArrayCount { get { return 0; } }
   public static String WeeklyRecurrenceDescription { get { return @"Repeat every x weeks"; } }
   public static uint WeeklyRecurrencePropertyID { get { return 455; } }
   /// <summary>
   /// The base defaults are set first, then each property. Children are reset in place and are not
   /// replaced.
   /// </summary>
   public override void SetDefaultValues() {
      base.SetDefaultValues();
      // Each default goes through its setter. A value equal to the current one causes no
      // notification, and a refused value leaves its field unchanged.
      this.Name = CTimedEvent.NameDefault;
      this.Description = CTimedEvent.DescriptionDefault;
      this.EndTime = CTimedEvent.EndTimeDefault;
      this.StartTime = CTimedEvent.StartTimeDefault;
      this.NumberOccurrences = CTimedEvent.NumberOccurrencesDefault;
      this.RepeatCount = CTimedEvent.RepeatCountDefault;
      // The empty default fails the 1-character minimum, so a reset leaves an existing StartDate
      // in place. For example, "01/01/1970" survives SetDefaultValues. EndDate on the next line
      // behaves the same way.
      this.StartDate = CTimedEvent.StartDateDefault;
      this.EndDate = CTimedEvent.EndDateDefault;
      this.EventType = CTimedEvent.EventTypeDefault;
      this.WeekdayRecurrence = CTimedEvent.WeekdayRecurrenceDefault;
      this.MonthlyRecurrenceType = CTimedEvent.MonthlyRecurrenceTypeDefault;
      this.HasExpirationTime = CTimedEvent.HasExpirationTimeDefault;
      this.WeeklyRecurrence = CTimedEvent.WeeklyRecurrenceDefault;
      this.Command.SetDefaultValues();
      this.StackLocationID.SetDefaultValues();
   }
   public override void SetValues(CBaseObject obj) {
      // A null or a non-CTimedEvent argument is ignored without any error, and this object is left
      // as it was.
      if((obj == null) || !(obj is CTimedEvent))
      {
         return;
      }
      CTimedEvent prop = obj as CTimedEvent;
      // The base part is copied first, so the base's own SetValues runs on prop before any event
      // value is assigned.
      base.SetValues(prop);
      // The values pass through this object's setters, so the copy is clamped and validated again.
      // A null date on prop is refused and does not clear a date that is already set here.
      this.Name = prop.Name;
      this.Description = prop.Description;
      this.EndTime = prop.EndTime;
      this.StartTime = prop.StartTime;
      this.NumberOccurrences = prop.NumberOccurrences;
      this.RepeatCount = prop.RepeatCount;
      this.StartDate = prop.StartDate;
      this.EndDate = prop.EndDate;
      this.EventType = prop.EventType;
      this.WeekdayRecurrence = prop.WeekdayRecurrence;
      this.MonthlyRecurrenceType = prop.MonthlyRecurrenceType;
      this.HasExpirationTime = prop.HasExpirationTime;
      this.WeeklyRecurrence = prop.WeeklyRecurrence;
      // The values are copied into this object's existing child instances. No child object is
      // shared with prop.
      this.Command.SetValues(prop.Command);
      this.StackLocationID.SetValues(prop.StackLocationID);
   }
   public override bool Equals(object other) {
      // The as-cast also accepts subclasses of CTimedEvent, so a derived object compares equal
      // when every value checked here matches.
      CTimedEvent lhs = other as CTimedEvent;
      if(lhs == null)
      {
         return false;
      }
      // The tests run left to right and stop at the first mismatch. Strings are compared with
      // ordinal ==, so two null dates count as equal. The children are compared with their own
      // Equals.
      return base.Equals(other) && this.Name == lhs.Name && this.Description == lhs.Description && this.EndTime == lhs.EndTime && this.StartTime == lhs.StartTime && this.NumberOccurrences == lhs.NumberOccurrences && this.RepeatCount == lhs.RepeatCount && this.StartDate == lhs.StartDate && this.EndDate == lhs.EndDate && this.EventType == lhs.EventType && this.WeekdayRecurrence == lhs.WeekdayRecurrence && this.MonthlyRecurrenceType == lhs.MonthlyRecurrenceType && this.HasExpirationTime == lhs.HasExpirationTime && this.WeeklyRecurrence == lhs.WeeklyRecurrence && this.Command.Equals(lhs.Command) && this.StackLocationID.Equals(lhs.StackLocationID);
   }
   public override int GetHashCode() {
      // Equals also requires base.Equals, so two equal objects already have the same base hash.
      return base.GetHashCode();
   }
   public override bool IsValid() {
      // The fields are read directly. A new object fails here because both of its date fields are
      // still null. IsValid can return true only after StartDate and EndDate have each been set to
      // 1 to 10 characters.
      return base.IsValid() && IsValidName(_Name) && IsValidDescription(_Description) && IsValidEndTime(_EndTime) && IsValidStartTime(_StartTime) && IsValidNumberOccurrences(_NumberOccurrences) && IsValidRepeatCount(_RepeatCount) && IsValidStartDate(_StartDate) && IsValidEndDate(_EndDate) && IsValidEventType(_EventType) && IsValidWeekdayRecurrence(_WeekdayRecurrence) && IsValidMonthlyRecurrenceType(_MonthlyRecurrenceType) && IsValidHasExpirationTime(_HasExpirationTime) && IsValidWeeklyRecurrence(_WeeklyRecurrence);
   }
   public override CBaseObject GetObject(CLocationID locationid) {
      // GetObjectFromChild searches Command and then StackLocationID. This method does not test
      // this object's own location.
      return this.GetObjectFromChild(locationid);
   }
   public override bool SetObject(CLocationID locationid, CBaseObject obj) {
      // The result is false for a null location. Otherwise it is true only when a child lookup
      // found an object, and that object's SetValues decides what, if anything, is copied from
      // obj.
      bool isSet = false;
      if(locationid == null)
      {
         return false;
      }
      CBaseObject setobject = this.GetObject(locationid);
      if(setobject != null)
      {
         setobject.SetValues(obj);
         isSet = true;
      }
      return isSet;
   }
   public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj) {
      bool isSet = false;
      if (roomlocationid == null)
      {
         return false;
      }
      return isSet;
   }
   /// <summary>
   /// The results are the raw property values, for example a UInt16 for EndTime and a bool for
   /// HasExpirationTime, held in a dynamic. Callers convert them as needed.
   /// </summary>
   public override dynamic GetValue(CLocationID locationid, uint propertyid) {
      dynamic retval = null;
      // dataobj is dynamic, so the call in the else branch binds at run time to the override of
      // whatever child was found. A null location or an unmatched one gives null.
      dynamic dataobj = this.GetObject(locationid);
      if (dataobj != null)
      {
         // This type test decides between answering from this instance's own properties and
         // forwarding the call to the located object.
         if (dataobj is CTimedEvent)
         {
            switch (propertyid)
            {
               case 0: // "NAME":
                  retval = this.Name;
                  break;
               case 261: // "DESCRIPTION":
                  retval = this.Description;
                  break;
               case 444: // "ENDTIME":
                  retval = this.EndTime;
                  break;
               case 445: // "STARTTIME":
                  retval = this.StartTime;
                  break;
               case 446: // "NUMBEROCCURRENCES":
                  retval = this.NumberOccurrences;
                  break;
               case 447: // "REPEATCOUNT":
                  retval = this.RepeatCount;
                  break;
               case 448: // "STARTDATE":
                  retval = this.StartDate;
                  break;
               case 449: // "ENDDATE":
                  retval = this.EndDate;
                  break;
               case 451: // "EVENTTYPE":
                  retval = this.EventType;
                  break;
               case 452: // "WEEKDAYRECURRENCE":
                  retval = this.WeekdayRecurrence;
                  break;
               case 453: // "MONTHLYRECURRENCETYPE":
                  retval = this.MonthlyRecurrenceType;
                  break;
               case 454: // "HASEXPIRATIONTIME":
                  retval = this.HasExpirationTime;
                  break;
               case 455: // "WEEKLYRECURRENCE":
                  retval = this.WeeklyRecurrence;
                  break;
            }
            // A property id that is not listed gives null. It is not passed on to the base class.
            return retval;
         }
         else
         {
            retval = dataobj.GetValue(locationid, propertyid);
         }
      }
      return retval;
   }
   /// <summary>
   /// Works case by case like GetValue. Only the lookup differs: the target comes from
   /// GetRoomObject.
   /// </summary>
   public override dynamic GetRoomValue(CLocationID roomlocationid, uint propertyid) {
      dynamic retval = null;
      // GetRoomObject searches Command only. A room lookup therefore reaches this object's switch
      // only when Command's search returns a CTimedEvent, and it never reaches StackLocationID.
      dynamic dataobj = this.GetRoomObject(roomlocationid);
      if (dataobj != null)
      {
         if (dataobj is CTimedEvent)
         {
            switch (propertyid)
            {
               case 0: // "NAME":
                  retval = this.Name;
                  break;
               case 261: // "DESCRIPTION":
                  retval = this.Description;
                  break;
               case 444: // "ENDTIME":
                  retval = this.EndTime;
                  break;
               case 445: // "STARTTIME":
                  retval = this.StartTime;
                  break;
               case 446: // "NUMBEROCCURRENCES":
                  retval = this.NumberOccurrences;
                  break;
               case 447: // "REPEATCOUNT":
                  retval = this.RepeatCount;
                  break;
               case 448: // "STARTDATE":
                  retval = this.StartDate;
                  break;
               case 449: // "ENDDATE":
                  retval = this.EndDate;
                  break;
               case 451: // "EVENTTYPE":
                  retval = this.EventType;
                  break;
               case 452: // "WEEKDAYRECURRENCE":
                  retval = this.WeekdayRecurrence;
                  break;
               case 453: // "MONTHLYRECURRENCETYPE":
                  retval = this.MonthlyRecurrenceType;
                  break;
               case 454: // "HASEXPIRATIONTIME":
                  retval = this.HasExpirationTime;
                  break;
               case 455: // "WEEKLYRECURRENCE":
                  retval = this.WeeklyRecurrence;
                  break;
            }
            return retval;
         }
         else
         {
            retval = dataobj.GetRoomValue(roomlocationid, propertyid);
         }
      }
      return retval;
   }
   /// <summary>
   /// Works like GetValue, but the target comes from GetStackObject, which can return this object
   /// itself.
   /// </summary>
   public override dynamic GetStackValue(CLocationID stacklocationid, uint propertyid) {
      dynamic retval = null;
      // GetStackObject returns this object when its StackLocationID equals the given id, which
      // leads into the switch below. For example, a matching id with propertyid 444 returns
      // EndTime.
      dynamic dataobj = this.GetStackObject(stacklocationid);
      if (dataobj != null)
      {
         if (dataobj is CTimedEvent)
         {
            switch (propertyid)
            {
               case 0: // "NAME":
                  retval = this.Name;
                  break;
               case 261: // "DESCRIPTION":
                  retval = this.Description;
                  break;
               case 444: // "ENDTIME":
                  retval = this.EndTime;
                  break;
               case 445: // "STARTTIME":
                  retval = this.StartTime;
                  break;
               case 446: // "NUMBEROCCURRENCES":
                  retval = this.NumberOccurrences;
                  break;
               case 447: // "REPEATCOUNT":
                  retval = this.RepeatCount;
                  break;
               case 448: // "STARTDATE":
                  retval = this.StartDate;
                  break;
               case 449: // "ENDDATE":
                  retval = this.EndDate;
                  break;
               case 451: // "EVENTTYPE":
                  retval = this.EventType;
                  break;
               case 452: // "WEEKDAYRECURRENCE":
                  retval = this.WeekdayRecurrence;
                  break;
               case 453: // "MONTHLYRECURRENCETYPE":
                  retval = this.MonthlyRecurrenceType;
                  break;
               case 454: // "HASEXPIRATIONTIME":
                  retval = this.HasExpirationTime;
                  break;
               case 455: // "WEEKLYRECURRENCE":
                  retval = this.WeeklyRecurrence;
                  break;
            }
            return retval;
         }
         else
         {
            retval = dataobj.GetStackValue(stacklocationid, propertyid);
         }
      }
      return retval;
   }

   public override bool SetValue(CLocationID locationid, uint propertyid, dynamic value) {
      bool retval = false;
      // A null or unmatched location leaves dataobj null, and the method returns false without
      // changing any value.
      dynamic dataobj = this.GetObject(locationid);
      if (dataobj != null)
      {
         if (dataobj is CTimedEvent)
         {
            // Conversion exceptions are not caught here. A value such as "abc" for a number
            // property throws FormatException to the caller, and nothing is stored for that
            // property.
            switch (propertyid)
            {
               case 0: // "NAME":
                  {
                     // A fixed culture makes the conversion the same on every machine, whatever
                     // its locale.
                     this.Name = Convert.ToString(value, new CultureInfo("en-US"));
                     // true means the property id matched, not that the value was stored. A value
                     // the setter rejects still gives true.
                     retval = true;
                     break;
                  }
               case 261: // "DESCRIPTION":
                  {
                     this.Description = Convert.ToString(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 444: // "ENDTIME":
                  {
                     // A number above 65535 or below zero throws OverflowException here. A double
                     // is rounded to the nearest whole number, with a tie going to the even one,
                     // so 2.5 becomes 2. A result above 5947 is then set to 5947 by the setter.
                     this.EndTime = Convert.ToUInt16(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 445: // "STARTTIME":
                  {
                     this.StartTime = Convert.ToUInt16(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 446: // "NUMBEROCCURRENCES":
                  {
                     this.NumberOccurrences = Convert.ToByte(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 447: // "REPEATCOUNT":
                  {
                     this.RepeatCount = Convert.ToByte(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 448: // "STARTDATE":
                  {
                     // The value is turned into its en-US string form before the length check. For
                     // example, the number 12345 becomes "12345", which fits the 10-character
                     // limit and is stored.
                     this.StartDate = Convert.ToString(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 449: // "ENDDATE":
                  {
                     this.EndDate = Convert.ToString(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 451: // "EVENTTYPE":
                  {
                     // Convert.ToUInt16 also parses a numeric string with the en-US culture, so
                     // "451" is stored as 451.
                     this.EventType = Convert.ToUInt16(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 452: // "WEEKDAYRECURRENCE":
                  {
                     this.WeekdayRecurrence = Convert.ToByte(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 453: // "MONTHLYRECURRENCETYPE":
                  {
                     this.MonthlyRecurrenceType = Convert.ToUInt16(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 454: // "HASEXPIRATIONTIME":
                  {
                     // A number becomes true when it is non-zero. A string must be "true" or
                     // "false".
                     this.HasExpirationTime = Convert.ToBoolean(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 455: // "WEEKLYRECURRENCE":
                  {
                     this.WeeklyRecurrence = Convert.ToByte(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               default:
                  {
                     // The cast to object is needed because a base call cannot be bound
                     // dynamically. The base receives the value for ids that this class does not
                     // handle.
                     retval = base.SetValue(locationid, propertyid, (object)value);
                     break;
                  }
            }
            return retval;
         }
         else
         {
            // The located child applies the change to itself, and its bool result is returned as
            // it is.
            retval = dataobj.SetValue(locationid, propertyid, value);
         }
      }
      return retval;
   }
   /// <summary>
   /// Works case by case like SetValue. Only the lookup and the base method in the default branch
   /// differ.
   /// </summary>
   public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, dynamic value) {
      bool retval = false;
      // Room writes find their target through Command alone, the same as room reads.
      dynamic dataobj = this.GetRoomObject(roomlocationid);
      if (dataobj != null)
      {
         if (dataobj is CTimedEvent)
         {
            switch (propertyid)
            {
               case 0: // "NAME":
                  {
                     this.Name = Convert.ToString(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 261: // "DESCRIPTION":
                  {
                     this.Description = Convert.ToString(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 444: // "ENDTIME":
                  {
                     this.EndTime = Convert.ToUInt16(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 445: // "STARTTIME":
                  {
                     this.StartTime = Convert.ToUInt16(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 446: // "NUMBEROCCURRENCES":
                  {
                     this.NumberOccurrences = Convert.ToByte(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 447: // "REPEATCOUNT":
                  {
                     this.RepeatCount = Convert.ToByte(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 448: // "STARTDATE":
                  {
                     this.StartDate = Convert.ToString(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 449: // "ENDDATE":
                  {
                     this.EndDate = Convert.ToString(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 451: // "EVENTTYPE":
                  {
                     this.EventType = Convert.ToUInt16(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 452: // "WEEKDAYRECURRENCE":
                  {
                     this.WeekdayRecurrence = Convert.ToByte(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 453: // "MONTHLYRECURRENCETYPE":
                  {
                     this.MonthlyRecurrenceType = Convert.ToUInt16(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 454: // "HASEXPIRATIONTIME":
                  {
                     this.HasExpirationTime = Convert.ToBoolean(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 455: // "WEEKLYRECURRENCE":
                  {
                     this.WeeklyRecurrence = Convert.ToByte(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               default:
                  {
                     // The object cast is needed here for the same reason as in SetValue: the base
                     // call cannot take a dynamic argument.
                     retval = base.SetRoomValue(roomlocationid, propertyid, (object)value);
                     break;
                  }
            }
            return retval;
         }
         else
         {
            retval = dataobj.SetRoomValue(roomlocationid, propertyid, value);
         }
      }
      return retval;
   }
   /// <summary>
   /// Works case by case like SetValue, but the target comes from GetStackObject.
   /// </summary>
   public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, dynamic value) {
      bool retval = false;
      // A stack id equal to this object's StackLocationID selects this object. For example,
      // propertyid 447 with value 3 sets RepeatCount to 3 and returns true.
      dynamic dataobj = this.GetStackObject(stacklocationid);
      if (dataobj != null)
      {
         if (dataobj is CTimedEvent)
         {
            switch (propertyid)
            {
               case 0: // "NAME":
                  {
                     this.Name = Convert.ToString(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 261: // "DESCRIPTION":
                  {
                     this.Description = Convert.ToString(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 444: // "ENDTIME":
                  {
                     this.EndTime = Convert.ToUInt16(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 445: // "STARTTIME":
                  {
                     this.StartTime = Convert.ToUInt16(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 446: // "NUMBEROCCURRENCES":
                  {
                     this.NumberOccurrences = Convert.ToByte(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 447: // "REPEATCOUNT":
                  {
                     this.RepeatCount = Convert.ToByte(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 448: // "STARTDATE":
                  {
                     this.StartDate = Convert.ToString(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 449: // "ENDDATE":
                  {
                     this.EndDate = Convert.ToString(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 451: // "EVENTTYPE":
                  {
                     this.EventType = Convert.ToUInt16(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 452: // "WEEKDAYRECURRENCE":
                  {
                     this.WeekdayRecurrence = Convert.ToByte(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 453: // "MONTHLYRECURRENCETYPE":
                  {
                     this.MonthlyRecurrenceType = Convert.ToUInt16(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 454: // "HASEXPIRATIONTIME":
                  {
                     this.HasExpirationTime = Convert.ToBoolean(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               case 455: // "WEEKLYRECURRENCE":
                  {
                     this.WeeklyRecurrence = Convert.ToByte(value, new CultureInfo("en-US"));
                     retval = true;
                     break;
                  }
               default:
                  {
                     retval = base.SetStackValue(stacklocationid, propertyid, (object)value);
                     break;
                  }
            }
            return retval;
         }
         else
         {
            retval = dataobj.SetStackValue(stacklocationid, propertyid, value);
         }
      }
      return retval;
   }
   public override CBaseObject Clone() {
      // The copy is built with default values first and then filled through SetValues. Setter
      // limits and checks apply again.
      return new CTimedEvent(this);
   }
   /// <summary>
   /// Only Command is searched. This object never returns itself as a room object.
   /// </summary>
   public override CBaseObject GetRoomObject(CLocationID locationid) {
      CBaseObject retval = null; 
      if(retval == null)
      {
         retval = this.Command.GetRoomObject(locationid);
      }
      return retval; 
   }
   public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj) {
      bool isSet = false;
      if(obj == null)
      {
         return false;
      }
      if (!isSet)
      {
         // The object is placed only through Command. The result is false when obj is null or when
         // Command does not take it.
         isSet = this.Command.SetRoomObjectByParent(parentlocationid, obj);
      }
      return isSet; 
   }
   public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid) {
      this.Command.RemoveRoomObject(parentlocationid, rmlocationid);
      
      // Both children are always asked to remove the object. Only the result from StackLocationID
      // is returned, and Command's result is ignored.
      return this.StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid); 
   }
   public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false) {
      // A null array returns at once, and nothing is passed on to Command.
      if (nodes == null)
      {
         return;
      }
      // When addNode is false, the caller's array itself is passed on, not a copy.
      CIDNode[] newNodes = nodes;
      // make sure the last one is the current object
      if (addNode)
      {
         // The result is a new array: [A, B] becomes [A, B, this object], typed by DataType.
         // Command is told to append its own node in the same way.
         newNodes = (from n in nodes select n).Concat(new CIDNode[] { new CIDNode { ObjectID = ObjectIndex, Type = (UInt32)DataType } }).ToArray();
      }
      this.Command.SetRoomLocationNodes(newNodes,true,false);
   }
   public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true) {
      // A null array returns before StackLocationID or Command is touched.
      if (nodes == null)
      {
         return;
      }
      
      // make sure the last one is the current object
      if (addNode)
      {
         // The type here is the TimedEvent constant, not the virtual DataType used by the room
         // version. A subclass that overrides DataType therefore still records TimedEvent in stack
         // paths.
         CIDNode node = new CIDNode { ObjectID = ObjectIndex, Type = (UInt32)Constants.EDataType.TimedEvent };
         
         // we need to create a copy, and assign this object to the last element 
         var tmp = new CIDNode[nodes.Length + 1];
         // Copying into a new array leaves the caller's array unchanged. For two incoming nodes,
         // the new array holds three, with this object's node at index 2.
         for (int i = 0; i < nodes.Length; i++)
         {
            tmp[i] = nodes[i];
         }
         tmp[tmp.Length - 1] = node;
         
         // StackLocationID now holds the full path ending at this object, which GetStackObject and
         // SetStackObject later compare against.
         this.StackLocationID.IDNode = tmp;
      }
      // When addNode is false, Command gets the path already stored in StackLocationID, not the
      // nodes passed in.
      this.Command.SetStackLocationNodes(this.StackLocationID.IDNode, true); 
   }
   public override CBaseObject GetStackObject(CLocationID locationid) {
      CBaseObject retval = null;
      // This object's own stack id is checked first. Only when it does not match is Command
      // searched.
      if (this.StackLocationID.Equals(locationid))
      {
         retval = this;
      }
      if (retval == null)
      {
         retval = this.Command.GetStackObject(locationid);
      }
      return retval;
   }
   public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj) {
      bool isSet = false;
      if (stacklocationid == null)
      {
         return false;
      }
      // A match on this object's own id copies obj into this object. The children are not
      // searched.
      if (this.StackLocationID.Equals(stacklocationid))
      {
         this.SetValues(obj);
         isSet = true;
      }
      else
      {
         // GetStackObject tests this object's id again before it searches Command, so in this
         // branch only Command can supply the target.
         CBaseObject setobject = this.GetStackObject(stacklocationid);
         if(setobject != null)
         {
            setobject.SetValues(obj);
            isSet = true;
         }
      }
      return isSet; 
   }
   public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false) {
      if (locationid == null)
      {
         return;
      }
      // The base handles the removal first and then Command, and exactMatch is passed on to both.
      base.RemoveObjectAndChildren(locationid, exactMatch); 
      this.Command.RemoveObjectAndChildren(locationid, exactMatch);
      // The stored id is reset only after the base and Command have handled the removal, and it is
      // compared with its old value.
      if (this.StackLocationID.Equals(locationid))
      {
         // The new, empty CLocationID is set through the property, so OnPropertyChanged is called.
         // Any other holder of the old instance keeps the old path.
         this.StackLocationID = new CLocationID();
      }
   }
   public override bool SetObjectProperty(String name, dynamic obj) {
      // retval changes only in the default branch, where the base decides the result.
      bool retval = true;
      switch (name)
      {
         case "Name":
            // obj is dynamic, so each cast is checked at run time. A value whose type cannot be
            // converted, such as a string for a number field, throws RuntimeBinderException. Every
            // matched name returns true.
            this.Name = (string) obj; 
            break; 
         case "Description":
            this.Description = (string) obj; 
            break; 
         case "EndTime":
            // The cast converts by the runtime type of obj, so a boxed int such as 100 becomes the
            // UInt16 100 before the setter clamps and checks it.
            this.EndTime = (UInt16) obj; 
            break; 
         case "StartTime":
            this.StartTime = (UInt16) obj; 
            break; 
         case "NumberOccurrences":
            this.NumberOccurrences = (Byte) obj; 
            break; 
         case "RepeatCount":
            this.RepeatCount = (Byte) obj; 
            break; 
         case "StartDate":
            this.StartDate = (string) obj; 
            break; 
         case "EndDate":
            this.EndDate = (string) obj; 
            break; 
         case "EventType":
            this.EventType = (UInt16) obj; 
            break; 
         case "WeekdayRecurrence":
            this.WeekdayRecurrence = (Byte) obj; 
            break; 
         case "MonthlyRecurrenceType":
            this.MonthlyRecurrenceType = (UInt16) obj; 
            break; 
         case "HasExpirationTime":
            this.HasExpirationTime = (bool) obj; 
            break; 
         case "WeeklyRecurrence":
            this.WeeklyRecurrence = (Byte) obj; 
            break; 
         case "Command":
            // Command and StackLocationID take obj's own instance, so it becomes shared. SetValues
            // instead copies values into the existing children.
            this.Command = (CCommand) obj; 
            break; 
         case "StackLocationID":
            this.StackLocationID = (CLocationID) obj; 
            break; 
         default:
            {
               // The object cast is needed for the same reason as in SetValue: a base call cannot
               // take a dynamic argument.
               retval = base.SetObjectProperty(name, (object)obj); 
               break;
            }
      }
      return retval;
   }
   public override dynamic GetObjectProperty(String name) {
      // Command and StackLocationID are returned as the live instances, so changes a caller makes
      // to them change this event directly.
      switch (name)
      {
         case "Name":
            return this.Name;
         case "Description":
            return this.Description;
         case "EndTime":
            return this.EndTime;
         case "StartTime":
            return this.StartTime;
         case "NumberOccurrences":
            return this.NumberOccurrences;
         case "RepeatCount":
            return this.RepeatCount;
         case "StartDate":
            return this.StartDate;
         case "EndDate":
            return this.EndDate;
         case "EventType":
            return this.EventType;
         case "WeekdayRecurrence":
            return this.WeekdayRecurrence;
         case "MonthlyRecurrenceType":
            return this.MonthlyRecurrenceType;
         case "HasExpirationTime":
            return this.HasExpirationTime;
         case "WeeklyRecurrence":
            return this.WeeklyRecurrence;
         case "Command":
            return this.Command;
         case "StackLocationID":
            return this.StackLocationID;
         default:
            // Names not listed here go to the base, whose result is returned unchanged.
            return base.GetObjectProperty(name);
      }
   }
   public override bool ToXml(ref XElement rootNode, String name = "", uint index = 0) {
      // A null root returns false before any element is built.
      if (rootNode == null) { return false;}
      bool retval;
      try
      {
         // With no name the element is "TimedEvent". With name "Foo" it is "Foo_TimedEvent".
         XElement ocNode = new XElement(String.IsNullOrEmpty(name) ? "TimedEvent" : name + "_TimedEvent");
         // The index argument, 0 by default, is written as the XmlArrayIndex attribute on this
         // element.
         ocNode.SetAttributeValue("XmlArrayIndex", index);
         // The base writes its part into ocNode before any attribute of this class. FromXml reads
         // the base part back from a child element named BaseObject or BaseObject_BaseObject.
         retval = base.ToXml(ref ocNode, "");
         if (!retval)
         {
             return retval;
         }
         // The backing fields are written directly, so overrides of the virtual getters do not
         // change what is saved.
         ocNode.SetAttributeValue("Name", this._Name); 
         ocNode.SetAttributeValue("Description", this._Description); 
         // Numbers and the bool pass through XAttribute's XML conversion. EndTime 5947 is written
         // as "5947", and HasExpirationTime as "true" or "false", which are forms that FromXml
         // reads back.
         ocNode.SetAttributeValue("EndTime", this._EndTime); 
         ocNode.SetAttributeValue("StartTime", this._StartTime); 
         ocNode.SetAttributeValue("NumberOccurrences", this._NumberOccurrences); 
         ocNode.SetAttributeValue("RepeatCount", this._RepeatCount); 
         // SetAttributeValue with a null value writes no attribute and removes any existing one. A
         // date that was never set is therefore left out of the XML.
         ocNode.SetAttributeValue("StartDate", this._StartDate); 
         ocNode.SetAttributeValue("EndDate", this._EndDate); 
         ocNode.SetAttributeValue("EventType", this._EventType); 
         ocNode.SetAttributeValue("WeekdayRecurrence", this._WeekdayRecurrence); 
         ocNode.SetAttributeValue("MonthlyRecurrenceType", this._MonthlyRecurrenceType); 
         ocNode.SetAttributeValue("HasExpirationTime", this._HasExpirationTime); 
         ocNode.SetAttributeValue("WeeklyRecurrence", this._WeeklyRecurrence); 
         
         // add unknown attributes
         foreach(var attr in this._UnknownAttributes)
         {
            // Unknown attributes are written after the known ones. Because SetAttributeValue
            // replaces an attribute with the same name, an unknown attribute would overwrite a
            // known one if the names matched.
            ocNode.SetAttributeValue(attr.Name, attr.Value);
         }
         if (this.Command != null)
         {
            // Command writes its own element into ocNode under the name "Command". FromXml accepts
            // either "Command" or "Command_Command" for it.
            retval = this.Command.ToXml(ref ocNode, "Command");
            if (!retval)
            {
                return retval;
            }
         }
         if (this.StackLocationID != null)
         {
            // StackLocationID is written after Command. FromXml accepts it under either
            // StackLocationID or StackLocationID_LocationID.
            retval = this.StackLocationID.ToXml(ref ocNode, "StackLocationID");
            if (!retval)
            {
                return retval;
            }
         }
         foreach (var elem in this._UnknownNodes)
         {
            // XElement.Add copies a node that already has a parent. The stored unknown nodes
            // therefore stay in the tree they were read from, and each save writes a fresh copy.
            ocNode.Add(elem);
         }
         // ocNode is attached to rootNode only after the base, the attributes and both children
         // have been written. When this method returns false, rootNode has not been changed.
         rootNode.Add(ocNode);
      }
      catch (ArgumentException)
      {
         // Only ArgumentException is turned into false. Any other exception leaves this method.
         retval = false;
      }
      return retval;
   }
   public override bool FromXml(XElement rootNode, String name = "", bool isCopy = false, bool sendNotifications = true) {
      Constants.InitPropertyTypeMapping();
      if (rootNode == null) { return false; }
      // retval stays true unless the base or a child fails to load, so an element that carries
      // only attributes returns true.
      bool retval = true;
      // Unknown attributes and nodes are cleared before reading, so loading twice does not pile up
      // duplicates from the first load.
      this._UnknownAttributes.Clear();
      this._UnknownNodes.Clear();
      // With notifications off, each setter below changes its field without raising events. The
      // one "CTimedEvent" notification at the end then covers the whole load.
      if (!sendNotifications)
      {
         this._SendNotification = false;
      }
      // Attributes are read in document order, each through its property setter, so clamps and
      // validity checks apply to the loaded values.
      foreach (var attribute in rootNode.Attributes())
      {
         // Only the local name is matched, so an attribute in any namespace whose local name is
         // known is read as that property.
         switch (attribute.Name.LocalName)
         {
            case "Name":
               {
                  // A copy keeps its own current name and ignores the name stored in the XML.
                  if (isCopy || string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {
                     break;
                  }
                  // A name longer than 64 characters is refused by the setter, and the current
                  // name stays.
                  this.Name = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                  break;
               }
            case "Description":
               {
                  // An attribute that is empty or only whitespace is skipped, so the field keeps
                  // its current value. A Description of only spaces can therefore not be loaded.
                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {
                     break;
                  }
                  this.Description = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                  break;
               }
            case "EndTime":
               {
                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {
                     break;
                  }
                  // The setter limits the parsed number, so "6000" is stored as 5947. A value
                  // above 65535, such as "70000", throws OverflowException from Convert.ToUInt16
                  // before the setter runs.
                  this.EndTime = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
                  break;
               }
            case "StartTime":
               {
                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {
                     break;
                  }
                  this.StartTime = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
                  break;
               }
            case "NumberOccurrences":
               {
                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {
                     break;
                  }
                  // Convert.ToByte throws OverflowException for "300" and FormatException for text
                  // that is not a number. The exception leaves this method, and the attributes
                  // already read keep their new values.
                  this.NumberOccurrences = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                  break;
               }
            case "RepeatCount":
               {
                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {
                     break;
                  }
                  this.RepeatCount = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                  break;
               }
            case "StartDate":
               {
                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {
                     break;
                  }
                  // The value is already a string. A date longer than 10 characters is refused by
                  // the setter, and the current date stays.
                  this.StartDate = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                  break;
               }
            case "EndDate":
               {
                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {
                     break;
                  }
                  this.EndDate = Convert.ToString(attribute.Value, new CultureInfo("en-US"));
                  break;
               }
            case "EventType":
               {
                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {
                     break;
                  }
                  // EventType accepts any number from 0 to 65535. A larger one throws
                  // OverflowException from Convert.ToUInt16.
                  this.EventType = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
                  break;
               }
            case "WeekdayRecurrence":
               {
                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {
                     break;
                  }
                  this.WeekdayRecurrence = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                  break;
               }
            case "MonthlyRecurrenceType":
               {
                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {
                     break;
                  }
                  this.MonthlyRecurrenceType = Convert.ToUInt16(attribute.Value, new CultureInfo("en-US"));
                  break;
               }
            case "HasExpirationTime":
               {
                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {
                     break;
                  }
                  // For a string, Convert.ToBoolean accepts "true" or "false" in any letter case,
                  // with surrounding whitespace allowed. "1" or "0" throws FormatException.
                  this.HasExpirationTime = Convert.ToBoolean(attribute.Value, new CultureInfo("en-US"));
                  break;
               }
            case "WeeklyRecurrence":
               {
                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {
                     break;
                  }
                  this.WeeklyRecurrence = Convert.ToByte(attribute.Value, new CultureInfo("en-US"));
                  break;
               }
            case "XmlArrayIndex":
               {
                  if (string.IsNullOrEmpty(attribute.Value) || string.IsNullOrWhiteSpace(attribute.Value))
                  {
                     break;
                  }
                  // The parsed index is thrown away and nothing is stored. A non-numeric or
                  // negative index still throws from Convert.ToUInt32.
                  Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                  break;
               }
            default:
               {
                  // Unrecognised attributes are kept and written back by ToXml after the known
                  // ones.
                  this._UnknownAttributes.Add(attribute);
                  break;
               }
         }
      }
      // Only child elements are read; text and comment nodes are skipped.
      foreach (XElement node in rootNode.Elements())
      {
         // Element names are matched by local name too, so a namespace prefix does not affect
         // which case is taken.
         switch (node.Name.LocalName)
         {
            case "BaseObject":
            case "BaseObject_BaseObject":
               {
                  // The base values come from a child element. They are applied after all of this
                  // element's attributes have been read.
                  retval = base.FromXml(node, "", isCopy, sendNotifications);
                  if (!retval) { return retval; }
                  break;
               }
            // Both the plain and the prefixed element name are accepted, so XML written with
            // either naming form can be loaded.
            case "Command":
            case "Command_Command":
               {
                  retval = this.Command.FromXml(node, "", isCopy, sendNotifications);
                  // When a child fails to load, reading stops here and any later child elements
                  // are not read.
                  if (!retval) { return retval; }
                  break;
               }
            case "StackLocationID":
            case "StackLocationID_LocationID":
               {
                  retval = this.StackLocationID.FromXml(node, "", isCopy, sendNotifications);
                  if (!retval) { return retval; }
                  break;
               }
            default:
               {
                  // Unrecognised elements are kept, and ToXml adds a copy of each one after the
                  // two children.
                  this._UnknownNodes.Add(node);
                  break;
               }
         }
      }
      // With notifications on, each setter has already notified as it ran, and no summary
      // notification is sent.
      if (!sendNotifications)
      {
         this._SendNotification = true;
         // The notification carries the class name, not a property name. A listener that filters
         // by property name must handle "CTimedEvent" to learn of a silent load.
         this.OnPropertyChanged("CTimedEvent");
      }
      return retval;
   }
   /// <summary>
   /// Unknown nodes and attributes are cleared on this object and, recursively, on both children.
   /// </summary>
   public override void ClearExtraNodes() {
      this._UnknownNodes.Clear();
      this._UnknownAttributes.Clear();
      this.Command.ClearExtraNodes();
      this.StackLocationID.ClearExtraNodes();
   }
   /// <summary>
   /// Any length from 0 to 64 passes, so an empty name is valid. null is rejected.
   /// </summary>
   protected static bool IsValidName(String name) {
      var retval = true;
      if ((name == null) || (name.Length < NameMin) || (name.Length > NameMax))
      {
         retval = false;
      }
      return retval; 
   }
   protected static bool IsValidDescription(String description) {
      // Null is refused, and any length from 0 to 2000 passes.
      var retval = true;
      if ((description == null) || (description.Length < DescriptionMin) || (description.Length > DescriptionMax))
      {
         retval = false;
      }
      return retval; 
   }
   protected static bool IsValidEndTime(UInt16 endtime) {
      // The range test refuses anything above 5947: for example, 5948 fails and 5947 passes. The
      // step test exempts the maximum itself, so with an increment of 5, the value 5947, which
      // leaves a remainder of 2, would still pass.
      var retval = true;
      if ((endtime < 0) || (endtime > EndTimeMax))
      {
         retval = false;
      }
      else if ((endtime % EndTimeIncrement != 0) && ((endtime != EndTimeMax))) // 5947
      {
         retval = false;
      }
      return retval; 
   }
   protected static bool IsValidStartTime(UInt16 starttime) {
      // Same range and step rule as IsValidEndTime, using StartTimeMax and StartTimeIncrement.
      var retval = true;
      if ((starttime < 0) || (starttime > StartTimeMax))
      {
         retval = false;
      }
      else if ((starttime % StartTimeIncrement != 0) && ((starttime != StartTimeMax))) // 5947
      {
         retval = false;
      }
      return retval; 
   }
   protected static bool IsValidNumberOccurrences(Byte numberoccurrences) {
      // Same range and step rule, using NumberOccurrencesMax and NumberOccurrencesIncrement, with
      // the maximum exempt from the step test.
      var retval = true;
      if ((numberoccurrences < 0) || (numberoccurrences > NumberOccurrencesMax))
      {
         retval = false;
      }
      else if ((numberoccurrences % NumberOccurrencesIncrement != 0) && ((numberoccurrences != NumberOccurrencesMax))) // 255
      {
         retval = false;
      }
      return retval; 
   }
   protected static bool IsValidRepeatCount(Byte repeatcount) {
      // Same range and step rule, using the RepeatCount limits.
      var retval = true;
      if ((repeatcount < 0) || (repeatcount > RepeatCountMax))
      {
         retval = false;
      }
      else if ((repeatcount % RepeatCountIncrement != 0) && ((repeatcount != RepeatCountMax))) // 255
      {
         retval = false;
      }
      return retval; 
   }
   protected static bool IsValidStartDate(String startdate) {
      // Only the length is tested. Null, "" and anything over 10 characters fail, and the content
      // is not parsed as a date.
      var retval = true;
      if ((startdate == null) || (startdate.Length < StartDateMin) || (startdate.Length > StartDateMax))
      {
         retval = false;
      }
      return retval; 
   }
   protected static bool IsValidEndDate(String enddate) {
      // Same length rule as IsValidStartDate, using the EndDate limits.
      var retval = true;
      if ((enddate == null) || (enddate.Length < EndDateMin) || (enddate.Length > EndDateMax))
      {
         retval = false;
      }
      return retval; 
   }
   protected static bool IsValidEventType(UInt16 eventtype) {
      // Same range and step rule over the full UInt16 range, using the EventType limits.
      var retval = true;
      if ((eventtype < 0) || (eventtype > EventTypeMax))
      {
         retval = false;
      }
      else if ((eventtype % EventTypeIncrement != 0) && ((eventtype != EventTypeMax))) // 65535
      {
         retval = false;
      }
      return retval; 
   }
   protected static bool IsValidWeekdayRecurrence(Byte weekdayrecurrence) {
      // Same range and step rule over the full Byte range, using the WeekdayRecurrence limits.
      var retval = true;
      if ((weekdayrecurrence < 0) || (weekdayrecurrence > WeekdayRecurrenceMax))
      {
         retval = false;
      }
      else if ((weekdayrecurrence % WeekdayRecurrenceIncrement != 0) && ((weekdayrecurrence != WeekdayRecurrenceMax))) // 255
      {
         retval = false;
      }
      return retval; 
   }
   protected static bool IsValidMonthlyRecurrenceType(UInt16 monthlyrecurrencetype) {
      // Same range and step rule over the full UInt16 range, using the MonthlyRecurrenceType
      // limits.
      var retval = true;
      if ((monthlyrecurrencetype < 0) || (monthlyrecurrencetype > MonthlyRecurrenceTypeMax))
      {
         retval = false;
      }
      else if ((monthlyrecurrencetype % MonthlyRecurrenceTypeIncrement != 0) && ((monthlyrecurrencetype != MonthlyRecurrenceTypeMax))) // 65535
      {
         retval = false;
      }
      return retval; 
   }
   protected static bool IsValidHasExpirationTime(bool hasexpirationtime) {
      var retval = true;
      if (hasexpirationtime == false)
      {
         if (hasexpirationtime)
         {
            retval = false;
         }
      }
      return retval; 
   }
   protected static bool IsValidWeeklyRecurrence(Byte weeklyrecurrence) {
      // Same range and step rule over the full Byte range, using the WeeklyRecurrence limits.
      var retval = true;
      if ((weeklyrecurrence < 0) || (weeklyrecurrence > WeeklyRecurrenceMax))
      {
         retval = false;
      }
      else if ((weeklyrecurrence % WeeklyRecurrenceIncrement != 0) && ((weeklyrecurrence != WeeklyRecurrenceMax))) // 255
      {
         retval = false;
      }
      return retval; 
   }
   /// <summary>
   /// Uses Command's own Equals, so the result depends on how CCommand compares.
   /// </summary>
   public bool CommandEquals(CCommand other) {
      return this.Command.Equals(other);
   }
   /// <summary>
   /// Delegates to CLocationID's Equals, the same comparison that GetStackObject uses for this
   /// object's own id.
   /// </summary>
   public bool StackLocationIDEquals(CLocationID other) {
      return this.StackLocationID.Equals(other);
   }
   /// <summary>
   /// Command is searched before StackLocationID, and the first non-null result is returned.
   /// </summary>
   protected override CBaseObject GetObjectFromChild(CLocationID locationid) {
      CBaseObject retval = null;
      if (retval == null)
      {
         retval = this.Command.GetObject(locationid);
      }
      if (retval == null)
      {
         retval = this.StackLocationID.GetObject(locationid);
      }
      return retval; 
   }
   /// <summary>
   /// Same order as GetObjectFromChild: Command first, then StackLocationID.
   /// </summary>
   protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid) {
      dynamic retval = null;
      if (retval == null)
      {
         retval = this.Command.GetRoomObject(roomlocationid);
      }
      if (retval == null)
      {
         // Unlike GetRoomObject above, this search also reaches StackLocationID when Command finds
         // nothing.
         retval = this.StackLocationID.GetRoomObject(roomlocationid);
      }
      return retval;
   }
}
}
