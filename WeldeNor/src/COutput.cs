/*
 * Models one audio output channel: three settings (polarity, mic/line switch and reference used)
 * plus four filters, a compressor, a delay, a graphic equalizer, a limiter, an audio destination
 * location ID and three meters, all held as child objects. Objects are addressed by paths of ID
 * nodes. SetLocationNodes appends this output's node to its parent's path and pushes the result
 * down to the children, and GetObject, GetValue and SetValue later walk those paths to find this
 * output or the child that owns a path. Room and stack lookups search the children with their own
 * paths. ToXml and FromXml write and read the same element and attribute names, and keep
 * unrecognised attributes and elements so they are written back out.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Linq;
using System.Collections.ObjectModel;

namespace WeldeNor
{
    /// <summary>
    /// A channel specialised as an output; it implements the IHave* interfaces through the *Equals
    /// helpers near the end and owns every child object it exposes.
    /// </summary>
    public class COutput: CChannel,
                          IOutput, IDisposable, IHaveFilters, IHaveCompressor, IHaveDelay, IHaveGraphicEqualizer,
                          IHaveLimiter, IHaveAudioDestinationLocationID
    {
        #region fields

        // properties
        private byte _Polarity = 0;
        private byte _MicLineSwitch = 0;
        private bool _ReferenceUsed = false;

        /// <summary>
        /// Four slots are created up front, so SetDefaultValues, SetValues, Equals and the
        /// per-index code below find an object at indexes 0 to 3 unless a shorter array given to
        /// the Filter setter leaves slots null.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4]
                                      {
                                      new CFilter(),
                                      new CFilter(),
                                      new CFilter(),
                                      new CFilter()
                                      };

        /// <summary>
        /// Each child is created as the object is built, so the constructors' calls to
        /// SetDefaultValues and ExtInitializer can use the children without null checks.
        /// </summary>
        private CCompressor _Compressor = new();
        private CDelay _Delay = new();
        private CGraphicEqualizer _GraphicEqualizer = new();
        private CLimiter _Limiter = new();
        private CLocationID _AudioDestinationLocationID = new();
        private CPreGainMeter _PreGainMeter = new();
        private CPostGainMeter _PostGainMeter = new();
        private CPostProcessMeter _PostProcessMeter = new();

        #endregion
        #region constructors

        /// <summary>
        /// Field initializers have already run, so the defaults are applied to existing children
        /// before ExtInitializer builds the Filters collection from the four slots.
        /// </summary>
        public COutput() : base()
        {
            SetDefaultValues();
            ExtInitializer();
        }

        // Copy constructor
        public COutput(COutput output) : this()
        {
            // this() has already set defaults and run ExtInitializer; SetValues then copies values
            // into this output's own child objects, so the copy keeps its own children and takes
            // only their values, and ExtInitializer rebuilds Filters.
            SetValues(output);
            ExtInitializer();
        }
        public COutput(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }


        #endregion

        /// <summary>
        /// The Output data type also becomes the Type of the node this output appends to its path
        /// in SetLocationNodes.
        /// </summary>
        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.Output; }
        }

        #region polarity

        //Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only).
        public virtual byte Polarity
        {
            get { return _Polarity; }

            // Input is clamped into 0 to 2 rather than rejected, then checked by IsValidPolarity
            // before it is stored; for example, setting 5 stores 2.
            set
            {
                // An unchanged value returns before OnPropertyChanged, so assigning the current
                // value raises no notification.
                if (value == _Polarity) return;
                byte modifiedValue = value;
                if (modifiedValue > PolarityMax) modifiedValue = PolarityMax;
                if (modifiedValue < PolarityMin) modifiedValue = PolarityMin;

                if (IsValidPolarity(modifiedValue))
                {
                    if (modifiedValue != _Polarity)
                    {
                        _Polarity = modifiedValue;
                    }
                }
                // The notification follows any input that differed from the stored value, even
                // when clamping makes the result equal to it: with Polarity already 2, setting 5
                // clamps to 2, stores nothing, and still notifies.
                OnPropertyChanged("Polarity");
            }
        }

        /// <summary>
        /// The static Polarity* members describe the property to generic callers: range 0 to 2,
        /// step 1, default 0, not read-only and not an array. PolarityPropertyID 95 is the ID that
        /// GetValue and SetValue map to this property.
        /// </summary>
        public static byte PolarityMax
        {
            get { return 2; }
        }

        public static byte PolarityMin
        {
            get { return 0; }
        }

        public static byte PolarityDefault
        {
            get { return 0; }
        }

        public static byte PolarityIncrement
        {
            get { return 1; }
        }

        public static byte PolarityPrecision
        {
            get { return 1; }
        }

        public static bool PolarityReadOnly
        {
            get { return false; }
        }

        // If this is a single property, the array count will be 0
        // If the property is an array, the array count will be specified
        public static UInt32 PolarityArrayCount
        {
            get { return 0; }
        }

        public static string PolarityDescription
        {
            get { return "Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only)."; }
        }

        public static UInt32 PolarityPropertyID
        {
            get { return 95; }
        }

        #endregion
        #region miclineswitch

        //Same as outputGR  0 = line  1 = mic  2 = toggle
        public virtual byte MicLineSwitch
        {
            get { return _MicLineSwitch; }

            // Same steps as the Polarity setter: an equal value returns silently, other input is
            // clamped to 0 to 2, checked, stored, and then notified.
            set
            {
                if (value == _MicLineSwitch) return;
                byte modifiedValue = value;
                // Example: setting 9 stores 2, the upper bound.
                if (modifiedValue > MicLineSwitchMax) modifiedValue = MicLineSwitchMax;
                if (modifiedValue < MicLineSwitchMin) modifiedValue = MicLineSwitchMin;

                if (IsValidMicLineSwitch(modifiedValue))
                {
                    if (modifiedValue != _MicLineSwitch)
                    {
                        _MicLineSwitch = modifiedValue;
                    }
                }
                OnPropertyChanged("MicLineSwitch");
            }
        }

        /// <summary>
        /// Metadata for MicLineSwitch, with range 0 to 2, default 0 and property ID 442, the ID
        /// matched in the value get and set switches.
        /// </summary>
        public static byte MicLineSwitchMax
        {
            get { return 2; }
        }

        public static byte MicLineSwitchMin
        {
            get { return 0; }
        }

        public static byte MicLineSwitchDefault
        {
            get { return 0; }
        }

        public static byte MicLineSwitchIncrement
        {
            get { return 1; }
        }

        public static byte MicLineSwitchPrecision
        {
            get { return 1; }
        }

        public static bool MicLineSwitchReadOnly
        {
            get { return false; }
        }

        // If this is a single property, the array count will be 0
        // If the property is an array, the array count will be specified
        public static UInt32 MicLineSwitchArrayCount
        {
            get { return 0; }
        }

        public static string MicLineSwitchDescription
        {
            get { return "Same as outputGR  0 = line  1 = mic  2 = toggle"; }
        }

        public static UInt32 MicLineSwitchPropertyID
        {
            get { return 442; }
        }

        #endregion
        #region referenceused

        //ReferenceUsed will state whether or not the standard reference for an output is being used.
        public virtual bool ReferenceUsed
        {
            get { return _ReferenceUsed; }

            // An equal value returns without notification; because any bool passes
            // IsValidReferenceUsed, every different value is stored and notified.
            set
            {
                if (value == _ReferenceUsed) return;
                bool modifiedValue = value;
                if (IsValidReferenceUsed(modifiedValue))
                {
                    if (modifiedValue != _ReferenceUsed)
                    {
                        _ReferenceUsed = modifiedValue;
                    }
                }
                OnPropertyChanged("ReferenceUsed");
            }
        }

        /// <summary>
        /// Max and Min cover both bool values; ReferenceUsedPropertyID 542 is the ID matched in the
        /// value get and set switches.
        /// </summary>
        public static bool ReferenceUsedMax
        {
            get { return true; }
        }

        public static bool ReferenceUsedMin
        {
            get { return false; }
        }

        public static bool ReferenceUsedDefault
        {
            get { return false; }
        }

        public static bool ReferenceUsedIncrement
        {
            get { return true; }
        }

        public static byte ReferenceUsedPrecision
        {
            get { return 1; }
        }

        public static bool ReferenceUsedReadOnly
        {
            get { return false; }
        }

        // If this is a single property, the array count will be 0
        // If the property is an array, the array count will be specified
        public static UInt32 ReferenceUsedArrayCount
        {
            get { return 0; }
        }

        public static string ReferenceUsedDescription
        {
            get { return "ReferenceUsed will state whether or not the standard reference for an output is being used."; }
        }

        public static UInt32 ReferenceUsedPropertyID
        {
            get { return 542; }
        }

        #endregion
        #region filter

        /// <summary>
        /// The getter returns the live array, so changing one of its elements changes this output
        /// directly.
        /// </summary>
        public CFilter[] Filter // Note: Length always 4
        {
            get { return _Filter; }

            set
            {
                // A null array is ignored and raises no notification.
                if (value == null) return;

                // A fresh four-slot array is always built and filled by CopyTo, so the caller's
                // array is not kept but its CFilter objects are. A two-element array leaves slots
                // 2 and 3 null, and an array longer than four makes CopyTo throw
                // ArgumentException.
                _Filter = new CFilter[_Filter.Length];
                value.CopyTo(_Filter, 0);
                OnPropertyChanged("Filter");
            }
        }

        #endregion
        #region compressor

        /// <summary>
        /// The child reference is stored as given, with no equality check, so every assignment
        /// notifies; the same object then receives SetDefaultValues, SetValues and path updates
        /// from this output.
        /// </summary>
        public CCompressor Compressor
        {
            get { return _Compressor; }

            set
            {
                _Compressor = value;
                OnPropertyChanged("Compressor");
            }
        }

        #endregion
        #region delay

        /// <summary>
        /// Same as Compressor: the reference is stored as given and every assignment notifies.
        /// </summary>
        public CDelay Delay
        {
            get { return _Delay; }
            set
            {
                _Delay = value;
                OnPropertyChanged("Delay");
            }
        }

        #endregion
        #region graphicequalizer

        public CGraphicEqualizer GraphicEqualizer
        {
            get { return _GraphicEqualizer; }

            set
            {
                _GraphicEqualizer = value;
                OnPropertyChanged("GraphicEqualizer");
            }
        }

        #endregion
        #region limiter

        public CLimiter Limiter
        {
            get { return _Limiter; }

            set
            {
                _Limiter = value;
                OnPropertyChanged("Limiter");
            }
        }

        #endregion
        #region audiodestinationlocationid

        /// <summary>
        /// The location ID object is stored as given; RemoveObjectAndChildren replaces it with a
        /// new one when it equals the path being removed.
        /// </summary>
        public CLocationID AudioDestinationLocationID
        {
            get { return _AudioDestinationLocationID; }

            set
            {
                _AudioDestinationLocationID = value;
                OnPropertyChanged("AudioDestinationLocationID");
            }
        }

        #endregion
        #region pregainmeter

        /// <summary>
        /// The three meter properties follow the same store-and-notify pattern; their MeterType is
        /// set by ExtInitializer, not here.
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

        #endregion
        #region postgainmeter

        public CPostGainMeter PostGainMeter
        {
            get { return _PostGainMeter; }

            set
            {
                _PostGainMeter = value;
                OnPropertyChanged("PostGainMeter");
            }
        }

        #endregion
        #region postprocessmeter

        public CPostProcessMeter PostProcessMeter
        {
            get { return _PostProcessMeter; }

            set
            {
                _PostProcessMeter = value;
                OnPropertyChanged("PostProcessMeter");
            }
        }

        #endregion

        /// <summary>
        /// The base is reset first, then this output's settings through their setters, then each
        /// child in place. Children are reset rather than replaced, so references to them held
        /// elsewhere stay valid. A setting already at its default raises no notification because of
        /// the setters' early return.
        /// </summary>
        public override void SetDefaultValues()
        {
            base.SetDefaultValues();
            Polarity = 0;
            MicLineSwitch = 0;
            ReferenceUsed = false;
            // This recreates a filter slot that a short array assignment has left null, and then resets its
            // ObjectIndex to its position in the array.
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
            // The remaining children are reset in place without a null check.
            Compressor.SetDefaultValues();
            Delay.SetDefaultValues();
            GraphicEqualizer.SetDefaultValues();
            Limiter.SetDefaultValues();
            AudioDestinationLocationID.SetDefaultValues();
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
            PostProcessMeter.SetDefaultValues();
        }

        /// <summary>
        /// Copies from another COutput; null or any other type is ignored, with no error and no
        /// change.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            if (obj == null) return;
            COutput output = obj as COutput;
            if (output == null) return;

            // The base goes first, then the settings through their setters, so the same clamping
            // and notifications apply, and then each child copies from its counterpart in place.
            base.SetValues(output);
            Polarity = output.Polarity;
            MicLineSwitch = output.MicLineSwitch;
            ReferenceUsed = output.ReferenceUsed;
            // Filters are copied slot to slot by index.
            this.Filter[0].SetValues(output.Filter[0]);
            this.Filter[1].SetValues(output.Filter[1]);
            this.Filter[2].SetValues(output.Filter[2]);
            this.Filter[3].SetValues(output.Filter[3]);
            Compressor.SetValues(output.Compressor);
            Delay.SetValues(output.Delay);
            GraphicEqualizer.SetValues(output.GraphicEqualizer);
            Limiter.SetValues(output.Limiter);
            AudioDestinationLocationID.SetValues(output.AudioDestinationLocationID);
            PreGainMeter.SetValues(output.PreGainMeter);
            PostGainMeter.SetValues(output.PostGainMeter);
            PostProcessMeter.SetValues(output.PostProcessMeter);
        }

        /// <summary>
        /// True only when obj is a COutput and its base state, three settings, four filter slots
        /// and every child match; the &amp;&amp; chain stops at the first difference.
        /// </summary>
        public override bool Equals(object obj)
        {
            COutput channel = obj as COutput;
            if (channel == null) return false;

            return base.Equals(obj) &&
                   Polarity == channel.Polarity &&
                   MicLineSwitch == channel.MicLineSwitch &&
                   ReferenceUsed == channel.ReferenceUsed &&
                   Filter[0].Equals(channel.Filter[0]) &&
                   Filter[1].Equals(channel.Filter[1]) &&
                   Filter[2].Equals(channel.Filter[2]) &&
                   Filter[3].Equals(channel.Filter[3]) &&
                   Compressor.Equals(channel.Compressor) &&
                   Delay.Equals(channel.Delay) &&
                   GraphicEqualizer.Equals(channel.GraphicEqualizer) &&
                   Limiter.Equals(channel.Limiter) &&
                   AudioDestinationLocationID.Equals(channel.AudioDestinationLocationID) &&
                   PreGainMeter.Equals(channel.PreGainMeter) &&
                   PostGainMeter.Equals(channel.PostGainMeter) &&
                   PostProcessMeter.Equals(channel.PostProcessMeter);
        }
        /// <summary>
        /// Only the base hash is used, so outputs that differ only in this class's settings or
        /// children get the same hash code, and Equals still tells them apart.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        // Checks all values against known good values.
        public override bool IsValid()
        {
            // The individual checks are combined with &&, so the result is true only when every
            // check passes, including base.IsValid(). A single failing check makes the whole
            // result false.
            return base.IsValid() &&
                   IsValidPolarity(Polarity) &&
                   IsValidMicLineSwitch(MicLineSwitch) &&
                   IsValidReferenceUsed(ReferenceUsed);
        }

        /// <summary>
        /// Gives this output its path from the parent's path, then passes that path to the base and
        /// to every child so their paths follow from it.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // add this node to the end of the locationid nodes then call children's SetLocationNodes() with true idNodes
            if (nodes == null) return;
            // With addNode false, the current LocationID path is kept as is and only handed down.
            // Example: nodes [A,B] with ObjectIndex 3 gives [A,B,(3, Output)].
            if (addNode)
            {
                CIDNode idnode = new CIDNode();
                idnode.ObjectID = ObjectIndex;
                idnode.Type = (uint)Constants.EDataType.Output;
                // A new array one element longer is built, so the caller's nodes array itself is
                // left unchanged.
                CIDNode[] idNodes = new CIDNode[nodes.Length + 1];
                for (int idx = 0; idx < nodes.Length; idx++)
                {
                    idNodes[idx] = nodes[idx];
                }
                idNodes[idNodes.Length - 1] = idnode;
                LocationID.IDNode = idNodes;
            }
            // now call children's SetLocationNodes with the nodes we have
            base.SetLocationNodes(LocationID.IDNode, false);
            // The base call just before this received false because this output's node is already
            // on the path; each child below receives true so it appends its own node.
            foreach (CFilter filter in this._Filter)
            {
                filter.SetLocationNodes(LocationID.IDNode, true);
            }
            Compressor.SetLocationNodes(LocationID.IDNode, true);
            Delay.SetLocationNodes(LocationID.IDNode, true);
            GraphicEqualizer.SetLocationNodes(LocationID.IDNode, true);
            Limiter.SetLocationNodes(LocationID.IDNode, true);
            PreGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostProcessMeter.SetLocationNodes(LocationID.IDNode, true);
        }

        /// <summary>
        /// Returns this output when locationid's path equals its own, the child that owns a longer
        /// path that starts with its own, or null otherwise.
        /// </summary>
        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null) return obj;

            CLocationID thisid = LocationID;
            // Get object for a CChannel using its idnodes
            // check if idnodes matches *my* idnodes and if so, which childnode matches, then call that object's GetObject()
            // if idNodes does not match mine, then see if any childnodes match and hav them GetObject
            if (thisid.IDNode.Length <= locationid.IDNode.Length)
            {
                // match stays true only when every node of this path equals the node at the same
                // position in locationid. Example: with this path [A,B], request [A,B,C] matches
                // and goes to the children, request [A,X,C] fails, and a request shorter than
                // [A,B] is skipped by the length test, so it gives null.
                bool match = true;
                for (ushort i = 0; i < thisid.IDNode.Length; i++)
                {
                    if (!thisid.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match)
                {
                    // do we have a child object that is this object? if so return it
                    // otherwise, GetObject() from children
                    if (locationid.IDNode.Length > thisid.IDNode.Length)
                    {
                        // Longer paths are resolved by GetObjectFromChild, which asks the base
                        // children first and then this output's children in a fixed order.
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
        /// True means an object was found at the path and given obj through its SetValues; the
        /// result does not report what that SetValues did.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool set = false;
            if (locationid == null) return set;

            CBaseObject thisobj = GetObject(locationid);
            if (thisobj != null)
            {
                thisobj.SetValues(obj);
                set = true;
            }
            return set;
        }

        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool set = false;
            if (roomlocationid == null) return set;

            return set;
        }

        /// <summary>
        /// Finds the target object by path. When the target is this output, IDs 95, 442 and 542 map
        /// to Polarity, MicLineSwitch and ReferenceUsed, and any other ID goes to the base. A child
        /// target receives the same call, and a path that nobody owns gives null.
        /// </summary>
        public override object GetValue(CLocationID locationid, UInt32 propertyid)
        {
            object value = null;
            object obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is COutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            // Polarity
                            value = Polarity;
                            break;

                        case 442:
                            // MicLineSwitch
                            value = MicLineSwitch;
                            break;

                        case 542:
                            // ReferenceUsed
                            value = ReferenceUsed;
                            break;

                        default:
                            value = base.GetValue(locationid, propertyid);
                            break;
                    }
                }
                else
                {
                    // dynamic binds the method at run time, so a target type without a matching
                    // GetValue raises a RuntimeBinderException here.
                    value = ((dynamic)obj).GetValue(locationid, propertyid);
                }
            }
            return value;
        }

        /// <summary>
        /// Same dispatch as GetValue, but the target is found with GetRoomObject, which first
        /// compares the room path with RoomLocationID.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, UInt32 propertyid)
        {
            object value = null;
            object obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is COutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            // Polarity
                            value = Polarity;
                            break;

                        case 442:
                            // MicLineSwitch
                            value = MicLineSwitch;
                            break;

                        case 542:
                            // ReferenceUsed
                            value = ReferenceUsed;
                            break;

                        default:
                            value = base.GetRoomValue(roomlocationid, propertyid);
                            break;
                    }
                }
                else
                {
                    value = ((dynamic)obj).GetRoomValue(roomlocationid, propertyid);
                }
            }
            return value;
        }

        /// <summary>
        /// Same dispatch as GetValue, with the target found by GetStackObject.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, UInt32 propertyid)
        {
            object value = null;
            object obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is COutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            // Polarity
                            value = Polarity;
                            break;

                        case 442:
                            // MicLineSwitch
                            value = MicLineSwitch;
                            break;

                        case 542:
                            // ReferenceUsed
                            value = ReferenceUsed;
                            break;

                        default:
                            value = base.GetStackValue(stacklocationid, propertyid);
                            break;
                    }
                }
                else
                {
                    value = ((dynamic)obj).GetStackValue(stacklocationid, propertyid);
                }
            }
            return value;
        }

        /// <summary>
        /// The value is converted with en-US culture and then assigned through the setter, so
        /// clamping and notifications apply: the string "5" becomes byte 5 and Polarity stores 2.
        /// Text outside 0 to 255, such as "300", makes Convert.ToByte throw OverflowException. The
        /// result is true when this output handled the ID; otherwise it is whatever the base or the
        /// child reports.
        /// </summary>
        public override bool SetValue(CLocationID locationid, UInt32 propertyid, object value)
        {
            bool set = false;
            object obj = GetObject(locationid);
            if (obj != null)
            {
                if (obj is COutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            // Polarity
                            Polarity = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            set = true;
                            break;

                        case 442:
                            // MicLineSwitch
                            MicLineSwitch = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            set = true;
                            break;

                        // Convert.ToBoolean accepts "True" or "false" text and numbers, with any
                        // non-zero number giving true.
                        case 542:
                            // ReferenceUsed
                            ReferenceUsed = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            set = true;
                            break;

                        default:
                            set = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    // The located child handles the whole call, including the conversion, through
                    // a run-time bound SetValue.
                    set = ((dynamic)obj).SetValue(locationid, propertyid, value);
                }
            }
            return set;
        }

        /// <summary>
        /// Same conversion and dispatch as SetValue, with the target found by GetRoomObject.
        /// </summary>
        public override bool SetRoomValue(CLocationID roomlocationid, UInt32 propertyid, object value)
        {
            bool set = false;
            object obj = GetRoomObject(roomlocationid);
            if (obj != null)
            {
                if (obj is COutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            // Polarity
                            Polarity = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            set = true;
                            break;

                        case 442:
                            // MicLineSwitch
                            MicLineSwitch = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            set = true;
                            break;

                        case 542:
                            // ReferenceUsed
                            ReferenceUsed = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            set = true;
                            break;

                        default:
                            set = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    set = ((dynamic)obj).SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return set;
        }

        /// <summary>
        /// Same conversion and dispatch as SetValue, with the target found by GetStackObject.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, UInt32 propertyid, object value)
        {
            bool set = false;
            object obj = GetStackObject(stacklocationid);
            if (obj != null)
            {
                if (obj is COutput)
                {
                    switch (propertyid)
                    {
                        case 95:
                            // Polarity
                            Polarity = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            set = true;
                            break;

                        case 442:
                            // MicLineSwitch
                            MicLineSwitch = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                            set = true;
                            break;

                        case 542:
                            // ReferenceUsed
                            ReferenceUsed = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                            set = true;
                            break;

                        default:
                            set = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                }
                else
                {
                    set = ((dynamic)obj).SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return set;
        }

        /// <summary>
        /// The copy gets its own child objects, with values copied in by SetValues through the copy
        /// constructor.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new COutput(this);
        }

        
        /// <summary>
        /// Returns this output when locationid equals RoomLocationID. Otherwise it asks the filters
        /// in slot order, then the compressor, delay, equalizer, limiter and the three meters, and
        /// returns the first non-null answer.
        /// </summary>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;

            if (RoomLocationID.Equals(locationid)) return this;

            if (obj == null)
            {
                for (int x = 0; x < _Filter.Length; x++)
                {
                    obj = _Filter[x].GetRoomObject(locationid);
                    if (obj != null)
                        break;
                }
            }

            if (obj == null)
                obj = Compressor.GetRoomObject(locationid);

            if (obj == null)
                obj = Delay.GetRoomObject(locationid);

            if (obj == null)
                obj = GraphicEqualizer.GetRoomObject(locationid);

            if (obj == null)
                obj = Limiter.GetRoomObject(locationid);

            if (obj == null)
                obj = PreGainMeter.GetRoomObject(locationid);

            if (obj == null)
                obj = PostGainMeter.GetRoomObject(locationid);

            if (obj == null)
                obj = PostProcessMeter.GetRoomObject(locationid);

            return obj;
        }

        /// <summary>
        /// Offers obj to each child in turn, filters first, and stops at the first child that
        /// accepts it, so at most one child takes it; a null obj returns false without asking any
        /// child.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool set = false;

            if (obj == null) return false;

            // Filter
            for (int x = 0; x < _Filter.Length; x++)
            {
                set = _Filter[x].SetRoomObjectByParent(parentlocationid, obj);
                if (set == true) break;
            }

            // Compressor

            if (!set && Compressor.SetRoomObjectByParent(parentlocationid, obj))
                set = true;

            // Delay

            if (!set && Delay.SetRoomObjectByParent(parentlocationid, obj))
                set = true;

            // GraphicEqualizer

            if (!set && GraphicEqualizer.SetRoomObjectByParent(parentlocationid, obj))
                set = true;

            // Limiter

            if (!set && Limiter.SetRoomObjectByParent(parentlocationid, obj))
                set = true;

            if (!set && PreGainMeter.SetRoomObjectByParent(parentlocationid, obj))
                set = true;

            if (!set && PostGainMeter.SetRoomObjectByParent(parentlocationid, obj))
                set = true;

            if (!set && PostProcessMeter.SetRoomObjectByParent(parentlocationid, obj))
                set = true;

            return set;
        }

        /// <summary>
        /// The filter loop stops at the first filter that reports a removal, and every other child
        /// is always asked. Only the PostProcessMeter call decides the result; the earlier results
        /// are not used.
        /// </summary>
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            // Filter
            for (int x = 0; x < _Filter.Length; x++)
            {
                if (_Filter[x].RemoveRoomObject(parentlocationid, rmlocationid)) break;
            }

            Compressor.RemoveRoomObject(parentlocationid, rmlocationid);
            Delay.RemoveRoomObject(parentlocationid, rmlocationid);
            GraphicEqualizer.RemoveRoomObject(parentlocationid, rmlocationid);
            Limiter.RemoveRoomObject(parentlocationid, rmlocationid);
            AudioDestinationLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            return PostProcessMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }

        /// <summary>
        /// Builds the room path to hand down. Example: with nodes [R] and this output's LocationID
        /// [A,B,C], addParentNode gives [R,A,B,C], addNode gives [R,C], and neither flag gives [R].
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) return;

            CIDNode[] newNodes = nodes;

            if (addParentNode)
            {
                // addParentNode takes precedence; addNode is only checked when it is false.
                newNodes = nodes.Concat(this.LocationID.IDNode).ToArray();
            }
            else if (addNode)
            {
                newNodes = nodes.Append(this.LocationID.IDNode[this.LocationID.IDNode.Length - 1]).ToArray();
            }

            // The base gets the finished path with both flags false, so it adds nothing more to
            // it.
            base.SetRoomLocationNodes(newNodes, false, false);

            // Filters get addParentNode true, so each appends its own full LocationID path; the
            // other children get addNode true and append only their last node. Null filter slots
            // are skipped.
            foreach (CFilter tmp in this._Filter)
            {
                if (tmp != null) tmp.SetRoomLocationNodes(newNodes, true, true);
            }

            this.Compressor.SetRoomLocationNodes(newNodes, true, false);
            this.Delay.SetRoomLocationNodes(newNodes, true, false);
            this.GraphicEqualizer.SetRoomLocationNodes(newNodes, true, false);
            this.Limiter.SetRoomLocationNodes(newNodes, true, false);
            this.PreGainMeter.SetRoomLocationNodes(newNodes, true, false);
            this.PostGainMeter.SetRoomLocationNodes(newNodes, true, false);
            this.PostProcessMeter.SetRoomLocationNodes(newNodes, true, false);

        }

        /// <summary>
        /// No node is added for this output: the same nodes and addNode flag go unchanged to each
        /// child, and null filter slots are skipped.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) return;

            foreach (CFilter tmp in this._Filter)
            {
                if (tmp != null) tmp.SetStackLocationNodes(nodes, addNode);
            }
            
            this.Compressor.SetStackLocationNodes(nodes, addNode);
            this.Delay.SetStackLocationNodes(nodes, addNode);
            this.GraphicEqualizer.SetStackLocationNodes(nodes, addNode);
            this.Limiter.SetStackLocationNodes(nodes, addNode);
            this.PreGainMeter.SetStackLocationNodes(nodes, addNode);
            this.PostGainMeter.SetStackLocationNodes(nodes, addNode);
            this.PostProcessMeter.SetStackLocationNodes(nodes, addNode);
        }

        /// <summary>
        /// This output never returns itself here, unlike GetRoomObject; only children are searched,
        /// filters in slot order first, and the first non-null answer wins.
        /// </summary>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject obj=null;

            if (obj == null)
            {
                for (int x = 0; x < _Filter.Length; x++)
                {
                    obj = _Filter[x].GetStackObject(locationid);
                    if (obj != null)
                        break;
                }
            }

            if (obj == null)
                obj = Compressor.GetStackObject(locationid);

            if (obj == null)
                obj = Delay.GetStackObject(locationid);

            if (obj == null)
                obj = GraphicEqualizer.GetStackObject(locationid);

            if (obj == null)
                obj = Limiter.GetStackObject(locationid);

            if (obj == null)
                obj = PreGainMeter.GetStackObject(locationid);

            if (obj == null)
                obj = PostGainMeter.GetStackObject(locationid);

            if (obj == null)
                obj = PostProcessMeter.GetStackObject(locationid);

            return obj;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool set = false;

            if (stacklocationid == null) return false;

            return set;
        }

        /// <summary>
        /// Removes whatever matches locationid from this output's children and replaces each
        /// removed child with a new default object, so no child reference is left null afterwards.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) return;

            // The base removal runs before this output's own children are examined.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            // Filter
            bool bChanged = false;
            for (int x = 0; x < _Filter.Length; x++)
            {
                // An exact path match always removes the filter, whatever exactMatch says.
                if (_Filter[x].LocationID.Equals(locationid))
                {
                    _Filter[x] = null;
                    bChanged = true;
                    continue;
                }

                bool match = true;
                int len = Math.Min(_Filter[x].LocationID.IDNode.Length, locationid.IDNode.Length);
                // Every node of the shorter path is compared. For example, a filter at [a,b,c] and
                // a locationid of [a,b,d] do not match, while a locationid of [a,b] does. When
                // exactMatch is false, such a match also removes the filter.
                for (int i = 0; i < len; i++)
                {
                    if (!_Filter[x].LocationID.IDNode[i].Equals(locationid.IDNode[i]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match && !exactMatch)
                {
                    _Filter[x] = null;
                    bChanged = true;
                }
                else
                {
                    // With no prefix match, or with exactMatch set, the filter stays and is asked
                    // to remove matches among its own children.
                    _Filter[x].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }

            if (bChanged)
            {
                // A removed slot gets a fresh default filter with the slot's index, so the array
                // keeps its 4 slots in place. For example, if filter 1 is removed, the result is
                // [f0, new filter 1, f2, f3].
                for (int x = 0; x < _Filter.Length; x++)
                {
                    if (_Filter[x] == null) _Filter[x] = new CFilter { ObjectIndex = (uint)x };
                }
                // One notification covers the whole array, and it is raised only when some slot
                // was replaced.
                OnPropertyChanged("Filter");
            }

            // Compressor

            if (this.Compressor.LocationID.Equals(locationid))
            {
                // Only an exact path match replaces the compressor. The new compressor is not
                // given a path here, so SetLocationNodes must run again before path lookups can
                // find it; the same holds for the replacements below.
                this.Compressor = new CCompressor();
            }
            else
            {
                this.Compressor.RemoveObjectAndChildren(locationid, exactMatch);
            }

            // Delay

            if (this.Delay.LocationID.Equals(locationid))
            {
                this.Delay = new CDelay();
            }
            else
            {
                this.Delay.RemoveObjectAndChildren(locationid, exactMatch);
            }

            // GraphicEqualizer

            if (this.GraphicEqualizer.LocationID.Equals(locationid))
            {
                this.GraphicEqualizer = new CGraphicEqualizer();
            }
            else
            {
                this.GraphicEqualizer.RemoveObjectAndChildren(locationid, exactMatch);
            }

            // Limiter

            if (this.Limiter.LocationID.Equals(locationid))
            {
                this.Limiter = new CLimiter();
            }
            else
            {
                this.Limiter.RemoveObjectAndChildren(locationid, exactMatch);
            }

            // AudioDestinationLocationID

            if (this.AudioDestinationLocationID.Equals(locationid))
            {
                // AudioDestinationLocationID is itself a location ID, so it is compared directly
                // and has no children to search.
                this.AudioDestinationLocationID = new CLocationID();
            }

            // PreGainMeter

            if (this.PreGainMeter.LocationID.Equals(locationid))
            {
                this.PreGainMeter = new CPreGainMeter();
            }
            else
            {
                this.PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }

            // PostGainMeter

            if (this.PostGainMeter.LocationID.Equals(locationid))
            {
                this.PostGainMeter = new CPostGainMeter();
            }
            else
            {
                this.PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }

            // PostProcessMeter

            if (this.PostProcessMeter.LocationID.Equals(locationid))
            {
                this.PostProcessMeter = new CPostProcessMeter();
            }
            else
            {
                this.PostProcessMeter.RemoveObjectAndChildren(locationid, exactMatch);
            }

        }

        /// <summary>
        /// Assigns by name through the setters with direct casts, so obj must be of the exact type:
        /// a boxed int for "Polarity" throws InvalidCastException, because unboxing to byte needs a
        /// boxed byte. Known names return true, and unknown names return the base's result.
        /// </summary>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool ret = true;
            switch (name)
            {
                case "Polarity":
                    Polarity = (byte)obj;
                    break;

                case "MicLineSwitch":
                    MicLineSwitch = (byte)obj;
                    break;

                case "ReferenceUsed":
                    ReferenceUsed = (bool)obj;
                    break;

                case "Filter":
                    // This goes through the Filter setter, so the array is copied into a new
                    // four-slot array.
                    Filter = (CFilter[])obj;
                    break;

                case "Compressor":
                    Compressor = (CCompressor)obj;
                    break;

                case "Delay":
                    Delay = (CDelay)obj;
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
                    ret = base.SetObjectProperty(name, obj);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Child objects and the Filter array are returned live, not copied, so changes made
        /// through the result change this output; the settings come back as boxed copies.
        /// </summary>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                case "Polarity":
                    return Polarity;

                case "MicLineSwitch":
                    return MicLineSwitch;

                case "ReferenceUsed":
                    return ReferenceUsed;

                case "Filter":
                    return Filter;

                case "Compressor":
                    return Compressor;

                case "Delay":
                    return Delay;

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
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Builds an output element with the base data, the three settings, the kept unknown
        /// attributes, every child and the kept unknown elements, in that order, and adds it to
        /// rootNode.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", UInt32 index = 0)
        {
            if (rootNode == null) return false;

            bool bRet = true;
            try
            {
                XElement outputNode;
                // Example: name "Main" gives an element named "Main_Output"; an empty name gives
                // "Output".
                if (string.IsNullOrEmpty(name)) outputNode = new XElement("Output");
                else outputNode = new XElement(name + "_Output");

                outputNode.SetAttributeValue("XmlArrayIndex", index);

                // Base data is written into the new element first; a base failure returns before
                // rootNode is touched.
                bRet = base.ToXml(ref outputNode);
                if (!bRet) return bRet;

                //
                // protocol data
                //
                outputNode.SetAttributeValue("Polarity", Polarity);
                outputNode.SetAttributeValue("MicLineSwitch", MicLineSwitch);
                outputNode.SetAttributeValue("ReferenceUsed", ReferenceUsed);
                // Attributes kept by the last FromXml are written back; SetAttributeValue replaces
                // an existing attribute that has the same name.
                foreach (var attrib in _UnknownAttributes)
                {
                    outputNode.SetAttributeValue(attrib.Name, attrib.Value);
                }

                // Filter[0]
                if (this.Filter[0] != null)
                {
                    // Each filter is written with its slot as the index, which FromXml reads back
                    // from XmlArrayIndex to choose the slot.
                    bRet = this.Filter[0].ToXml(ref outputNode, "Filter", 0);
                    if (!bRet) return bRet;
                }

                // Filter[1]
                if (this.Filter[1] != null)
                {
                    bRet = this.Filter[1].ToXml(ref outputNode, "Filter", 1);
                    if (!bRet) return bRet;
                }

                // Filter[2]
                if (this.Filter[2] != null)
                {
                    bRet = this.Filter[2].ToXml(ref outputNode, "Filter", 2);
                    if (!bRet) return bRet;
                }

                // Filter[3]
                if (this.Filter[3] != null)
                {
                    bRet = this.Filter[3].ToXml(ref outputNode, "Filter", 3);
                    if (!bRet) return bRet;
                }

                // Compressor

                if (this.Compressor != null)
                {
                    bRet = this.Compressor.ToXml(ref outputNode, "Compressor");
                    if (!bRet) return bRet;
                }

                // Delay

                if (this.Delay != null)
                {
                    bRet = this.Delay.ToXml(ref outputNode, "Delay");
                    if (!bRet) return bRet;
                }

                // GraphicEqualizer

                if (this.GraphicEqualizer != null)
                {
                    bRet = this.GraphicEqualizer.ToXml(ref outputNode, "GraphicEqualizer");
                    if (!bRet) return bRet;
                }

                // Limiter

                if (this.Limiter != null)
                {
                    bRet = this.Limiter.ToXml(ref outputNode, "Limiter");
                    if (!bRet) return bRet;
                }

                // AudioDestinationLocationID

                if (this.AudioDestinationLocationID != null)
                {
                    bRet = this.AudioDestinationLocationID.ToXml(ref outputNode, "AudioDestinationLocationID");
                    if (!bRet) return bRet;
                }

                // PreGainMeter

                if (this.PreGainMeter != null)
                {
                    bRet = this.PreGainMeter.ToXml(ref outputNode, "PreGainMeter");
                    if (!bRet) return bRet;
                }

                // PostGainMeter

                if (this.PostGainMeter != null)
                {
                    bRet = this.PostGainMeter.ToXml(ref outputNode, "PostGainMeter");
                    if (!bRet) return bRet;
                }

                // PostProcessMeter

                if (this.PostProcessMeter != null)
                {
                    bRet = this.PostProcessMeter.ToXml(ref outputNode, "PostProcessMeter");
                    if (!bRet) return bRet;
                }

                // Unknown elements kept by the last FromXml are appended after all known children.
                foreach (var node in _UnknownNodes)
                {
                    outputNode.Add(node);
                }

                // The element is added only after every part has succeeded, so an early false
                // return leaves rootNode without a partial output.
                rootNode.Add(outputNode);
            }
            catch (ArgumentException)
            {
                // An ArgumentException from any XML call becomes false; other exceptions propagate
                // to the caller.
                bRet = false;
            }
            return bRet;
        }

        /// <summary>
        /// Reads attributes into the settings and routes each child element to the matching child's
        /// FromXml; anything unrecognised is kept for ToXml. A child failure returns false at once.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) return false;

            bool bRet = true;
            UInt32 index = 0;

            // Unknown items are cleared first, so ToXml writes back only those found in this
            // rootNode.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            // With sendNotifications false, the property changes below are silent, and a single
            // "COutput" notification is sent at the end instead.
            if (!sendNotifications) _SendNotification = false;
            foreach (XAttribute attr in rootNode.Attributes())
            {
                switch (attr.Name.LocalName)
                {
                    case "Polarity":
                        // An empty or whitespace-only value is skipped and the current value is
                        // kept; other text is parsed with en-US culture, and text that is not a
                        // number or lies outside 0 to 255 throws.
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
                        Polarity = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;

                    case "MicLineSwitch":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
                        MicLineSwitch = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;

                    case "ReferenceUsed":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
                        ReferenceUsed = Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;

                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) continue;
                        index = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                        break;

                    default:
                        _UnknownAttributes.Add(attr);
                        break;
                }
            }

            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    // Both the plain and the prefixed element name are accepted for each child.
                    case "Channel":
                    case "Channel_Channel":
                        bRet = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!bRet) return bRet;
                        break;

                    case "Filter":
                    case "Filter_Filter":
                        {
                            // The slot comes from the element's XmlArrayIndex, so every Filter
                            // element must carry one with a value from 0 to 3: a missing attribute
                            // makes FirstOrDefault return null and .Value throw, and 4 or more
                            // lies outside the array.
                            index = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                            bRet = this.Filter[index].FromXml(node, "", isCopy, sendNotifications);
                            if (!bRet) return bRet;
                        }
                        break;

                    case "Compressor":
                    case "Compressor_Compressor":
                        {
                            bRet = this.Compressor.FromXml(node, "", isCopy, sendNotifications);
                            if (!bRet) return bRet;
                        }
                        break;

                    case "Delay":
                    case "Delay_Delay":
                        {
                            bRet = this.Delay.FromXml(node, "", isCopy, sendNotifications);
                            if (!bRet) return bRet;
                        }
                        break;

                    case "GraphicEqualizer":
                    case "GraphicEqualizer_GraphicEqualizer":
                        {
                            bRet = this.GraphicEqualizer.FromXml(node, "", isCopy, sendNotifications);
                            if (!bRet) return bRet;
                        }
                        break;

                    case "Limiter":
                    case "Limiter_Limiter":
                        {
                            bRet = this.Limiter.FromXml(node, "", isCopy, sendNotifications);
                            if (!bRet) return bRet;
                        }
                        break;

                    case "AudioDestinationLocationID":
                    case "AudioDestinationLocationID_LocationID":
                        {
                            bRet = this.AudioDestinationLocationID.FromXml(node, "", isCopy, sendNotifications);
                            if (!bRet) return bRet;
                        }
                        break;

                    case "PreGainMeter":
                    case "PreGainMeter_PreGainMeter":
                        {
                            bRet = this.PreGainMeter.FromXml(node, "", isCopy, sendNotifications);
                            if (!bRet) return bRet;
                        }
                        break;

                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        {
                            bRet = this.PostGainMeter.FromXml(node, "", isCopy, sendNotifications);
                            if (!bRet) return bRet;
                        }
                        break;

                    case "PostProcessMeter":
                    case "PostProcessMeter_PostProcessMeter":
                        {
                            bRet = this.PostProcessMeter.FromXml(node, "", isCopy, sendNotifications);
                            if (!bRet) return bRet;
                        }
                        break;

                    default:
                        // Other elements are kept unchanged so that ToXml writes them back.
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            // Notifications are switched back on and one summary notification replaces the changes
            // that were suppressed.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("COutput");
            }
            return bRet;
        }

        /// <summary>
        /// Drops the kept unknown attributes and elements here and, through each child, below it,
        /// so the next ToXml writes only known data. The filter slots are called without a null
        /// check; the other children are checked.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();

            // Filter 
            this.Filter[0].ClearExtraNodes();
            this.Filter[1].ClearExtraNodes();
            this.Filter[2].ClearExtraNodes();
            this.Filter[3].ClearExtraNodes();

            // Compressor 
            if (this.Compressor != null)
                this.Compressor.ClearExtraNodes();

            // Delay 
            if (this.Delay != null)
                this.Delay.ClearExtraNodes();

            // GraphicEqualizer 
            if (this.GraphicEqualizer != null)
                this.GraphicEqualizer.ClearExtraNodes();

            // Limiter 
            if (this.Limiter != null)
                this.Limiter.ClearExtraNodes();

            // AudioDestinationLocationID 
            if (this.AudioDestinationLocationID != null)
                this.AudioDestinationLocationID.ClearExtraNodes();

            // PreGainMeter 
            if (this.PreGainMeter != null)
                this.PreGainMeter.ClearExtraNodes();

            // PostGainMeter 
            if (this.PostGainMeter != null)
                this.PostGainMeter.ClearExtraNodes();

            // PostProcessMeter 
            if (this.PostProcessMeter != null)
                this.PostProcessMeter.ClearExtraNodes();

        }

        #region property range checking
        // Note: Range checking and list checking properties belonging to an array of objects will cause an endless loop as this function is called by the array object.

        protected static bool IsValidPolarity(byte polarity)
        {
            // True for 0, 1 and 2, the same range the setter clamps to, so any value the setter
            // stores passes.
            bool ret = true;
            if ((polarity < 0) || (polarity > 2)) ret = false;
            else if ((polarity % 1 != 0) && (polarity != 2)) ret = false; // Also check for list values, where (2) is a special value
            return ret;
        }

        protected static bool IsValidMicLineSwitch(byte miclineswitch)
        {
            // True for 0, 1 and 2, matching MicLineSwitchMin and MicLineSwitchMax.
            bool ret = true;
            if ((miclineswitch < 0) || (miclineswitch > 2)) ret = false;
            else if ((miclineswitch % 1 != 0) && (miclineswitch != 2)) ret = false; // Also check for list values, where (2) is a special value
            return ret;
        }

        // Note: Range checking and list checking properties belonging to an array of objects will cause an endless loop as this function is called by the array object.
        protected static bool IsValidReferenceUsed(bool referenceused)
        {
            // Any bool passes, so IsValid never fails because of ReferenceUsed.
            bool ret = true;
            if ((referenceused != true) && (referenceused != false)) ret = false;
            return ret;
        }

        #endregion

        #region IHaveFilters

        /// <summary>
        /// False for null or for an array whose length differs from four; otherwise the slots are
        /// compared in order and the loop stops at the first mismatch.
        /// </summary>
        public bool FilterEquals(CFilter[] other)
        {
            bool bRet = true;
            if (other == null) return false;
            if (this.Filter.Length != other.Length) return false;
            for (int x = 0; x < other.Length; x++)
            {
                bRet = this.Filter[x].Equals(other[x]);
                if (!bRet) break;
            }
            return bRet;
        }

        #endregion
        #region IHaveCompressor
        /// <summary>
        /// The *Equals helpers from here on each compare one child with the given object through
        /// that child's own Equals.
        /// </summary>
        public bool CompressorEquals(CCompressor other)
        {
            return this.Compressor.Equals(other);
        }

        #endregion
        #region IHaveDelay
        public bool DelayEquals(CDelay other)
        {
            return this.Delay.Equals(other);
        }

        #endregion
        #region IHaveGraphicEqualizer
        public bool GraphicEqualizerEquals(CGraphicEqualizer other)
        {
            return this.GraphicEqualizer.Equals(other);
        }

        #endregion
        #region IHaveLimiter
        public bool LimiterEquals(CLimiter other)
        {
            return this.Limiter.Equals(other);
        }
        #endregion
        #region IHaveAudioDestinationLocationID
        public bool AudioDestinationLocationIDEquals(CLocationID other)
        {
            return this.AudioDestinationLocationID.Equals(other);
        }

        #endregion
        #region meters
        /// <summary>
        /// The meter comparisons follow the same pattern, one per meter.
        /// </summary>
        public bool PreGainMeterEquals(CPreGainMeter other)
        {
            return this.PreGainMeter.Equals(other);
        }

        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return this.PostGainMeter.Equals(other);
        }

        public bool PostProcessMeterEquals(CPostProcessMeter other)
        {
            return this.PostProcessMeter.Equals(other);
        }

        #endregion

        /// <summary>
        /// Asks the base children first, then the filters in slot order and the other children, and
        /// returns the first object that claims the path. Each child runs its own GetObject, which
        /// checks the prefix.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;

            obj = base.GetObjectFromChild(locationid);
            if (obj != null) return obj;

            if (obj == null)
            {
                for (int x = 0; x < _Filter.Length; x++)
                {
                    obj = _Filter[x].GetObject(locationid);
                    if (obj != null)
                        break;
                }
            }

            if (obj == null)
                obj = Compressor.GetObject(locationid);

            if (obj == null)
                obj = Delay.GetObject(locationid);

            if (obj == null)
                obj = GraphicEqualizer.GetObject(locationid);

            if (obj == null)
                obj = Limiter.GetObject(locationid);

            if (obj == null)
                obj = AudioDestinationLocationID.GetObject(locationid);

            if (obj == null)
                obj = PreGainMeter.GetObject(locationid);

            if (obj == null)
                obj = PostGainMeter.GetObject(locationid);

            if (obj == null)
                obj = PostProcessMeter.GetObject(locationid);

            return obj;
        }

        /// <summary>
        /// Same search order as GetObjectFromChild, using each child's GetRoomObject, with
        /// AudioDestinationLocationID also included.
        /// </summary>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;

            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null) return obj;

            if (obj == null)
            {
                for (int x = 0; x < _Filter.Length; x++)
                {
                    obj = _Filter[x].GetRoomObject(roomlocationid);
                    if (obj != null)
                        break;
                }
            }

            if (obj == null)
                obj = Compressor.GetRoomObject(roomlocationid);

            if (obj == null)
                obj = Delay.GetRoomObject(roomlocationid);

            if (obj == null)
                obj = GraphicEqualizer.GetRoomObject(roomlocationid);

            if (obj == null)
                obj = Limiter.GetRoomObject(roomlocationid);

            if (obj == null)
                obj = AudioDestinationLocationID.GetRoomObject(roomlocationid);

            if (obj == null)
                obj = PreGainMeter.GetRoomObject(roomlocationid);

            if (obj == null)
                obj = PostGainMeter.GetRoomObject(roomlocationid);

            if (obj == null)
                obj = PostProcessMeter.GetRoomObject(roomlocationid);

            return obj;
        }

        #region Debug

        /// <summary>
        /// With a name, the name is followed by each path as "objectID|type" pairs. Example: name
        /// "Out1", LocationID [(3,7)] and an empty room path give "Out1 (3|7 ) ()". Without a name,
        /// the base text is used.
        /// </summary>
        public override string ToString()
        {
            string str = Name;

            if (String.IsNullOrEmpty(str))
            {
                str = base.ToString();
            }
            else
            {
                // Special DSP Type display for Locations
                str = str + " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++)
                {
                    str += LocationID.IDNode[i].ObjectID + "|" + LocationID.IDNode[i].Type + " ";
                }
                str += ")";
                str = str + " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++)
                {
                    str += RoomLocationID.IDNode[i].ObjectID + "|" + RoomLocationID.IDNode[i].Type + " ";
                }
                str += ")";
            }

            return str;
        }
        #endregion

        #region Extensions

        /// <summary>
        /// Filled by ExtInitializer with the same CFilter objects as the Filter array, not copies.
        /// </summary>
        [DisplayName("Filters")]
        public ObservableCollection<CFilter> Filters { get; private set; }

        /// <summary>
        /// A new collection is built on each call, so a Filter array or slot replaced later is not
        /// reflected until ExtInitializer runs again. The meters get MeterType 1, 2 and 3, in
        /// pre-gain, post-gain and post-process order, before the base initializer runs.
        /// </summary>
        public override void ExtInitializer()
        {
            // create EXT wrapper arrays
            Filters = new ObservableCollection<CFilter>();
            foreach (CFilter tmp in Filter) { Filters.Add(tmp); }

            PreGainMeter.MeterType = 1;
            PostGainMeter.MeterType = 2;
            PostProcessMeter.MeterType = 3;

            base.ExtInitializer();
        }

        #endregion

        #region IDisposable Support

        /// <summary>
        /// Standard dispose pattern: Dispose(true) and then finalization is suppressed. The
        /// protected overload does nothing here, and overriding classes can add cleanup to it.
        /// </summary>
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
