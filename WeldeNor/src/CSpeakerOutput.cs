using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor
{
    /// -------------------------------------------------------------------
    /// @class CSpeakerOutput
    /// -------------------------------------------------------------------
    public class CSpeakerOutput : CChannel, IOutput, IDisposable, IHaveFilters, IHaveCompressor, IHaveDelay, IHaveGraphicEqualizer,
                                  IHaveLimiter
    {
        private byte _Polarity;
        private bool _ReferenceUsed;
        /// <summary>
        /// The length of four is relied on by the constructor, SetDefaultValues, SetValues, Equals,
        /// ToXml and ClearExtraNodes, which index slots 0 to 3 directly. The Filter setter also
        /// sizes its copy from this array's current length.
        /// </summary>
        private CFilter[] _Filter = new CFilter[4];
        private CCompressor _Compressor = new CCompressor();
        private CDelay _Delay = new CDelay();
        private CGraphicEqualizer _GraphicEqualizer = new CGraphicEqualizer();
        private CLimiter _Limiter = new CLimiter();
        private CPreGainMeter _PreGainMeter = new CPreGainMeter();
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();
        private CPostProcessMeter _PostProcessMeter = new CPostProcessMeter();

        /// <summary>
        /// This is a snapshot built in ExtInitializer from the Filter array. Assigning Filter or
        /// removing filters later does not rebuild it.
        /// </summary>
        [DisplayName("Filters")] public ObservableCollection<CFilter> Filters { get; private set; }

        /* ---------------------------------------------------------------
        * Constructor - 
        */
        public CSpeakerOutput()
        {
            //
            // Standard constructor
            //
            Filter[0] = new CFilter();
            // All four slots must be non-null before SetDefaultValues runs, because later code
            // dereferences every slot.
            Filter[1] = new CFilter();
            Filter[2] = new CFilter();
            Filter[3] = new CFilter();

            // Defaults are applied before ExtInitializer, so the meter types it sets are not
            // overwritten by the meters' own defaults.
            SetDefaultValues();
            ExtInitializer();
        }

        /* ---------------------------------------------------------------
          * Constructor - 
          */
        public CSpeakerOutput(CSpeakerOutput speakeroutput) : this()
        {
            //
            // Copy constructor
            //
            SetValues(speakeroutput);
            // ExtInitializer has already run once inside this(). Running it again after SetValues
            // rebuilds Filters and reasserts the meter types over any copied values.
            ExtInitializer();
        }

        /* ---------------------------------------------------------------
            * Constructor - 
            */
        public CSpeakerOutput(ref XElement rootNode, string name = "") : this()
        {
            // This constructor writes a default-valued SpeakerOutput element into rootNode. It
            // does not read from it, and rootNode gains a new child element on each call.
            ToXml(ref rootNode, name, 0);
        }


        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.SpeakerOutput; }
        }

        /// -------------------------------------------------------------------
        /// Polarity
        /// @property Polarity
        /// @brief Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only).
        /// @param polarity [out] byte : 
        /// -------------------------------------------------------------------
        public virtual byte Polarity
        {
            // A value out of range is clamped before storing. For example, 7 becomes PolarityMax,
            // which is 2.
            get { return _Polarity; }
            set
            {
                // Assigning the current value returns before the notification, so repeated writes
                // of the same polarity raise no PropertyChanged.
                if (value == _Polarity)
                    return;

                var polarity = value;
                if (polarity > PolarityMax)
                    polarity = PolarityMax;
                if (polarity < PolarityMin)
                    polarity = PolarityMin;

                if (IsValidPolarity(polarity))
                    _Polarity = polarity;
                // The notification is raised for every differing assignment, including ones that
                // were clamped.
                OnPropertyChanged(nameof(Polarity));
            }
        } // Polarity

        /// -------------------------------------------------------------------
        /// ReferenceUsed
        /// @property ReferenceUsed
        /// @brief ReferenceUsed will state whether or not the standard reference for an output is being used.
        /// @param referenceused [out] bool : 
        /// -------------------------------------------------------------------
        public virtual bool ReferenceUsed
        {
            get { return _ReferenceUsed; }
            set
            {
                // As with Polarity, an unchanged value raises no notification.
                if (value == _ReferenceUsed)
                    return;

                var referenceused = value;

                if (IsValidReferenceUsed(referenceused))
                    _ReferenceUsed = referenceused;
                OnPropertyChanged(nameof(ReferenceUsed));
            }
        } // ReferenceUsed

        /// -------------------------------------------------------------------
        /// Filter
        /// @property Filter
        /// @brief Filter is an array of filter objects. 
        /// @param filter [out] array of CFilter : 
        /// -------------------------------------------------------------------
        public CFilter[] Filter
        {
            get { return _Filter; }
            set
            {
                // Null is ignored rather than clearing the filters.
                if (value == null)
                    return;
                // The destination keeps the old length, so the content is copied rather than the
                // caller's array being adopted. A shorter source leaves trailing null slots. A
                // longer source makes Array.CopyTo throw ArgumentException.
                _Filter = new CFilter[_Filter.Count()];
                value.CopyTo(_Filter, 0);
                OnPropertyChanged(nameof(Filter));
            }
        } // Filter

        /// -------------------------------------------------------------------
        /// Compressor
        /// @property Compressor
        /// @brief Compressor is a compressor object.
        /// @param compressor [out] CCompressor : 
        /// -------------------------------------------------------------------
        public CCompressor Compressor
        {
            get { return _Compressor; }
            set
            {
                // Nulls are accepted here. However, SetDefaultValues, SetValues, Equals, the
                // lookup methods and ClearExtraNodes all dereference this without a check.
                _Compressor = value;
                OnPropertyChanged(nameof(Compressor));
            }
        } // Compressor

        /// -------------------------------------------------------------------
        /// Delay
        /// @property Delay
        /// @brief Delay is a delay object.
        /// @param delay [out] CDelay : 
        /// -------------------------------------------------------------------
        public CDelay Delay
        {
            get { return _Delay; }
            set
            {
                _Delay = value;
                OnPropertyChanged(nameof(Delay));
            }
        } // Delay

        /// -------------------------------------------------------------------
        /// GraphicEqualizer
        /// @property GraphicEqualizer
        /// @brief GraphicEqualizer is a graphic equalizer object.
        /// @param graphicequalizer [out] CGraphicEqualizer : 
        /// -------------------------------------------------------------------
        public CGraphicEqualizer GraphicEqualizer
        {
            get { return _GraphicEqualizer; }
            set
            {
                _GraphicEqualizer = value;
                OnPropertyChanged(nameof(GraphicEqualizer));
            }
        } // GraphicEqualizer

        /// -------------------------------------------------------------------
        /// Limiter
        /// @property Limiter
        /// @brief Limiter is a limiter object.
        /// @param limiter [out] CLimiter : 
        /// -------------------------------------------------------------------
        public CLimiter Limiter
        {
            get { return _Limiter; }
            set
            {
                _Limiter = value;
                OnPropertyChanged(nameof(Limiter));
            }
        } // Limiter

        /// -------------------------------------------------------------------
        /// PreGainMeter
        /// @property PreGainMeter
        /// @brief PreGainMeter is a pre gain meter object.
        /// @param pregainmeter [out] CMeter : 
        /// -------------------------------------------------------------------
        public CPreGainMeter PreGainMeter
        {
            get { return _PreGainMeter; }
            set
            {
                _PreGainMeter = value;
                OnPropertyChanged(nameof(PreGainMeter));
            }
        } // PreGainMeter

        /// -------------------------------------------------------------------
        /// PostGainMeter
        /// @property PostGainMeter
        /// @brief PostGainMeter is a post gain meter object.
        /// @param postgainmeter [out] CMeter : 
        /// -------------------------------------------------------------------
        public CPostGainMeter PostGainMeter
        {
            get { return _PostGainMeter; }
            set
            {
                _PostGainMeter = value;
                OnPropertyChanged(nameof(PostGainMeter));
            }
        } // PostGainMeter

        /// -------------------------------------------------------------------
        /// PostProcessMeter
        /// @property PostProcessMeter
        /// @brief PostProcessMeter is a post process meter object.
        /// @param postprocessmeter [out] CPostProcessMeter : 
        /// -------------------------------------------------------------------
        public CPostProcessMeter PostProcessMeter
        {
            get { return _PostProcessMeter; }
            set
            {
                _PostProcessMeter = value;
                OnPropertyChanged(nameof(PostProcessMeter));
            }
        } // PostProcessMeter

        /// -------------------------------------------------------------------
        /// PolarityMax
        /// @brief Maximum value for CSpeakerOutput.Polarity.
        /// -------------------------------------------------------------------
        public static byte PolarityMax
        {
            // Value 2 means toggle and is meant for commands. It still passes clamping and
            // IsValidPolarity, so it can be stored.
            get { return 2; }
        }

        /// -------------------------------------------------------------------
        /// PolarityMin
        /// @brief Minimum value for CSpeakerOutput.Polarity.
        /// -------------------------------------------------------------------
        public static byte PolarityMin
        {
            get { return 0; }
        }

        /// -------------------------------------------------------------------
        /// PolarityDefault
        /// @brief Default value for CSpeakerOutput.Polarity.
        /// -------------------------------------------------------------------
        public static byte PolarityDefault
        {
            get { return 0; }
        }

        /// -------------------------------------------------------------------
        /// PolarityIncrement
        /// @brief Increment value for CSpeakerOutput.Polarity.
        /// -------------------------------------------------------------------
        public static byte PolarityIncrement
        {
            get { return 1; }
        }

        /// -------------------------------------------------------------------
        /// PolarityPrecision
        /// @brief Precision value for CSpeakerOutput.Polarity.
        /// -------------------------------------------------------------------
        public static byte PolarityPrecision
        {
            get { return 1; }
        }

        /// -------------------------------------------------------------------
        /// PolarityReadOnly
        /// @brief ReadOnly value for CSpeakerOutput.Polarity.
        /// -------------------------------------------------------------------
        public static bool PolarityReadOnly
        {
            get { return false; }
        }

        /// -------------------------------------------------------------------
        /// PolarityArrayCount
        /// @brief Number of Polarity items in the array.
        /// -------------------------------------------------------------------
        public static uint PolarityArrayCount
        {
            get { return 0; }
        }

        /// -------------------------------------------------------------------
        /// PolarityDescription
        /// @brief Description for CSpeakerOutput.Polarity.
        /// -------------------------------------------------------------------
        public static string PolarityDescription
        {
            get
            {
                return
                    "Polarity changes the audio signal polarity. 0 = normal, 1 = reverse, 2 = toggle (used in commands only).";
            }
        }

        /// -------------------------------------------------------------------
        /// PolarityPropertyID
        /// @brief Property ID for CSpeakerOutput.Polarity.
        /// -------------------------------------------------------------------
        public static uint PolarityPropertyID
        {
            // This ID must match the case 95 labels in GetValue, SetValue and their room and stack
            // variants.
            get { return 95; }
        }

        /// -------------------------------------------------------------------
        /// ReferenceUsedMax
        /// @brief Maximum value for CSpeakerOutput.ReferenceUsed.
        /// -------------------------------------------------------------------
        public static bool ReferenceUsedMax
        {
            get { return true; }
        }

        /// -------------------------------------------------------------------
        /// ReferenceUsedMin
        /// @brief Minimum value for CSpeakerOutput.ReferenceUsed.
        /// -------------------------------------------------------------------
        public static bool ReferenceUsedMin
        {
            get { return false; }
        }

        /// -------------------------------------------------------------------
        /// ReferenceUsedDefault
        /// @brief Default value for CSpeakerOutput.ReferenceUsed.
        /// -------------------------------------------------------------------
        public static bool ReferenceUsedDefault
        {
            get { return false; }
        }

        /// -------------------------------------------------------------------
        /// ReferenceUsedIncrement
        /// @brief Increment value for CSpeakerOutput.ReferenceUsed.
        /// -------------------------------------------------------------------
        public static bool ReferenceUsedIncrement
        {
            get { return true; }
        }

        /// -------------------------------------------------------------------
        /// ReferenceUsedPrecision
        /// @brief Precision value for CSpeakerOutput.ReferenceUsed.
        /// -------------------------------------------------------------------
        public static byte ReferenceUsedPrecision
        {
            get { return 1; }
        }

        /// -------------------------------------------------------------------
        /// ReferenceUsedReadOnly
        /// @brief ReadOnly value for CSpeakerOutput.ReferenceUsed.
        /// -------------------------------------------------------------------
        public static bool ReferenceUsedReadOnly
        {
            get { return false; }
        }

        /// -------------------------------------------------------------------
        /// ReferenceUsedArrayCount
        /// @brief Number of ReferenceUsed items in the array.
        /// -------------------------------------------------------------------
        public static uint ReferenceUsedArrayCount
        {
            get { return 0; }
        }

        /// -------------------------------------------------------------------
        /// ReferenceUsedDescription
        /// @brief Description for CSpeakerOutput.ReferenceUsed.
        /// -------------------------------------------------------------------
        public static string ReferenceUsedDescription
        {
            get { return "ReferenceUsed will state whether or not the standard reference for an output is being used."; }
        }

        /// -------------------------------------------------------------------
        /// ReferenceUsedPropertyID
        /// @brief Property ID for CSpeakerOutput.ReferenceUsed.
        /// -------------------------------------------------------------------
        public static uint ReferenceUsedPropertyID
        {
            // This ID must match the case 542 labels in the get and set value switches.
            get { return 542; }
        }

        /// -------------------------------------------------------------------
        /// SetDefaultValues
        /// @brief Default initializing method for CSpeakerOutput.
        /// A function to set all the values in CSpeakerOutput to their default values.
        /// -------------------------------------------------------------------
        public override void SetDefaultValues()
        {
            // The base runs first so that channel-level defaults are in place before this class's
            // own fields are set.
            base.SetDefaultValues();
            // This goes through the property setter, so a change from the current value raises
            // PropertyChanged.
            Polarity = PolarityDefault;
            ReferenceUsed = ReferenceUsedDefault;
            // A slot emptied by RemoveObjectAndChildren or a short Filter assignment is refilled
            // here. Defaults therefore always restore four filters.
            if (_Filter[0] == null)
                _Filter[0] = new CFilter();
            _Filter[0].SetDefaultValues();
            // ObjectIndex becomes the ObjectID of the node that each filter appends in
            // SetLocationNodes, so slot i must keep index i.
            _Filter[0].ObjectIndex = 0;
            if (_Filter[1] == null)
                _Filter[1] = new CFilter();
            _Filter[1].SetDefaultValues();
            _Filter[1].ObjectIndex = 1;
            if (_Filter[2] == null)
                _Filter[2] = new CFilter();
            _Filter[2].SetDefaultValues();
            _Filter[2].ObjectIndex = 2;
            if (_Filter[3] == null)
                _Filter[3] = new CFilter();
            _Filter[3].SetDefaultValues();
            _Filter[3].ObjectIndex = 3;

            // These reset the existing child instances in place. References held elsewhere stay
            // attached to this channel.
            Compressor.SetDefaultValues();
            Delay.SetDefaultValues();
            GraphicEqualizer.SetDefaultValues();
            Limiter.SetDefaultValues();
            PreGainMeter.SetDefaultValues();
            PostGainMeter.SetDefaultValues();
            PostProcessMeter.SetDefaultValues();
        }
        // SetDefaultValues

        /// -------------------------------------------------------------------
        /// SetValues
        /// @brief Copy method for CSpeakerOutput.
        ///
        /// This method copies an CSpeakerOutput object, but ignores the
        /// ObjectID and the locations to remain unique.
        /// 
        /// @param speakeroutput CSpeakerOutput : the object to copy.
        /// -------------------------------------------------------------------
        public override void SetValues(CBaseObject obj)
        {
            // Any other type is ignored silently, with no exception and no change.
            if (!(obj is CSpeakerOutput speakeroutput))
                return;

            base.SetValues(speakeroutput);
            Polarity = speakeroutput.Polarity;
            ReferenceUsed = speakeroutput.ReferenceUsed;
            // Values are copied into this object's own child instances, so no child object is
            // shared with the source. The source must also have four non-null filters.
            Filter[0].SetValues(speakeroutput.Filter[0]);
            Filter[1].SetValues(speakeroutput.Filter[1]);
            Filter[2].SetValues(speakeroutput.Filter[2]);
            Filter[3].SetValues(speakeroutput.Filter[3]);
            Compressor.SetValues(speakeroutput.Compressor);
            Delay.SetValues(speakeroutput.Delay);
            GraphicEqualizer.SetValues(speakeroutput.GraphicEqualizer);
            Limiter.SetValues(speakeroutput.Limiter);
            PreGainMeter.SetValues(speakeroutput.PreGainMeter);
            PostGainMeter.SetValues(speakeroutput.PostGainMeter);
            PostProcessMeter.SetValues(speakeroutput.PostProcessMeter);
        }
        // SetValues

        /// -------------------------------------------------------------------
        /// Equals
        /// @brief Comparison method for CSpeakerOutput.
        ///
        /// This method returns true if the object has the same value as the
        /// input object. It ignores the ObjectID and location in it's comparison.
        /// 
        /// @param other object : the object being compared to.
        /// -------------------------------------------------------------------
        public override bool Equals(object other)
        {
            if (other is not CSpeakerOutput otherSpeakerOutput)
                return false;
            // The base comparison runs first and short-circuits. Every child must compare equal,
            // and filters are compared slot by slot.
            return base.Equals(other) && Polarity == otherSpeakerOutput.Polarity &&
                   ReferenceUsed == otherSpeakerOutput.ReferenceUsed &&
                   Filter[0].Equals(otherSpeakerOutput.Filter[0]) &&
                   Filter[1].Equals(otherSpeakerOutput.Filter[1]) &&
                   Filter[2].Equals(otherSpeakerOutput.Filter[2]) &&
                   Filter[3].Equals(otherSpeakerOutput.Filter[3]) &&
                   Compressor.Equals(otherSpeakerOutput.Compressor) &&
                   Delay.Equals(otherSpeakerOutput.Delay) &&
                   GraphicEqualizer.Equals(otherSpeakerOutput.GraphicEqualizer) &&
                   Limiter.Equals(otherSpeakerOutput.Limiter) &&
                   PreGainMeter.Equals(otherSpeakerOutput.PreGainMeter) &&
                   PostGainMeter.Equals(otherSpeakerOutput.PostGainMeter) &&
                   PostProcessMeter.Equals(otherSpeakerOutput.PostProcessMeter);
        }
        // Equals

        /// -------------------------------------------------------------------
        /// GetHashCode
        /// @brief HashCode method for the CSpeakerOutput.
        /// -------------------------------------------------------------------
        public override int GetHashCode()
        {
            // The hash comes only from the base, so objects that differ only in fields declared
            // here share a hash code. Equal objects still hash equally as long as base equality
            // implies equal base hashes.
            return base.GetHashCode();
        }


        /// -------------------------------------------------------------------
        /// IsValid
        /// @brief Validation method for CSpeakerOutput.
        /// A function to validate if the values in the object being set
        /// are properly in range.
        /// -------------------------------------------------------------------
        public override bool IsValid()
        {
            //
            // validate the values
            //
            return base.IsValid() && IsValidPolarity(Polarity)
                                  && IsValidReferenceUsed(ReferenceUsed);
        }
        // IsValid


        /// -------------------------------------------------------------------
        /// SetLocationNodes
        /// @brief Set the location nodes for the CSpeakerOutput object
        /// -------------------------------------------------------------------
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;
            //
            // add our location Id node to the list
            //
            if (addNode)
            {
                // The node type 1027 and this object's ObjectIndex form the last step of this
                // output's path. For example, a parent path of three nodes gives a LocationID of
                // four nodes ending in (ObjectIndex, 1027).
                CIDNode node = new()
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.SpeakerOutput
                };
                // A new array is built rather than resizing the caller's array, so the nodes
                // passed in are never modified.
                var newIDNodes = new CIDNode[nodes.Length + 1];
                for (var i = 0; i < nodes.Length; i++)
                    newIDNodes[i] = nodes[i];
                newIDNodes[newIDNodes.Length - 1] = node;
                LocationID.IDNode = newIDNodes;
            }

            //
            // set the location of all the child objects
            //
            base.SetLocationNodes(LocationID.IDNode, false);
            // Children receive this output's full path and append their own node to it. This must
            // run after LocationID.IDNode is assigned above.
            foreach (var filter in _Filter)
                filter.SetLocationNodes(LocationID.IDNode, true);
            Compressor.SetLocationNodes(LocationID.IDNode, true);
            Delay.SetLocationNodes(LocationID.IDNode, true);
            GraphicEqualizer.SetLocationNodes(LocationID.IDNode, true);
            Limiter.SetLocationNodes(LocationID.IDNode, true);
            PreGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostGainMeter.SetLocationNodes(LocationID.IDNode, true);
            PostProcessMeter.SetLocationNodes(LocationID.IDNode, true);
        }

        /// -------------------------------------------------------------------
        /// GetObject
        /// @brief Get an object of a given locationid.
        /// @returns a CBaseObject.
        /// -------------------------------------------------------------------
        public override CBaseObject GetObject(CLocationID locationid)
        {
            // The result is null when the path does not start with this object's path, or when no
            // child matches a longer path.
            CBaseObject obj = null;

            if (locationid == null)
                return obj;

            var mylid = LocationID;

            //
            // If the locationid is shorter or the same length as mine, then
            // see if I qualify.
            //
            if (mylid.IDNode.Length <= locationid.IDNode.Length)
            {
                var match = true;

                //
                // check to see if this node value matches the locationid value.
                //
                for (ushort i = 0; i < mylid.IDNode.Length; i++)
                    if (mylid.IDNode[i].Equals(locationid.IDNode[i]) == false)
                    {
                        match = false;
                        break;
                    }

                if (match)
                {
                    // An exact-length match names this object. A longer path is resolved by
                    // searching the children in order.
                    if (locationid.IDNode.Length > mylid.IDNode.Length)
                        obj = GetObjectFromChild(locationid);
                    else
                        obj = this;
                }
            }

            return obj;
        }
        // GetObject

        /// -------------------------------------------------------------------
        /// SetObject
        /// @brief Set an object based on locationid.
        /// @returns a bool
        /// -------------------------------------------------------------------
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            // This method only rejects a null location and always reports false. It does not place
            // objects.
            var found = false;
            if (locationid == null)
                return false;

            return found;
        }
        // SetObject

        /// -------------------------------------------------------------------
        /// SetRoomObject
        /// @brief Set an object based on locationid.
        /// @returns a bool
        /// -------------------------------------------------------------------
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            // As in SetObject, the result is always false.
            var found = false;
            if (roomlocationid == null)
                return false;

            return found;
        }

        /// -------------------------------------------------------------------
        /// GetValue
        /// @brief Get a value from the specified object.
        /// @return object : returns an object which can then be cast into whatever is needed.
        /// @param locationid CLocationID : the location id of the object that the object.
        /// @param propertyid UInt32 : the id of the property that you would like to get.
        /// -------------------------------------------------------------------
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object value = null;

            var obj = GetObject(locationid);

            if (obj != null)

            {
                // For a match on this type, the value is read from this instance's fields. Other
                // property IDs fall through to the channel base.
                if (obj is CSpeakerOutput)
                    switch (propertyid)
                    {
                        case 95:
                            value = Polarity;
                            break;
                        case 542:
                            value = ReferenceUsed;
                            break;
                        default:
                            value = base.GetValue(locationid, propertyid);
                            break;
                    }
                else
                    value = obj.GetValue(locationid, propertyid);
            }

            return value;
        }
        // GetValue

        /// -------------------------------------------------------------------
        /// GetRoomValue
        /// @brief Get a value from the specified object.
        /// @return object : returns an object which can then be cast into whatever is needed.
        /// @param roomlocationid CLocationID : the location id of the object that the object.
        /// @param propertyid UInt32 : the id of the property that you would like to get.
        /// -------------------------------------------------------------------
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object value = null;

            // Room lookup uses RoomLocationID rather than LocationID, but otherwise follows the
            // same dispatch as GetValue.
            var obj = GetRoomObject(roomlocationid);

            if (obj != null)

            {
                if (obj is CSpeakerOutput)
                    switch (propertyid)
                    {
                        case 95:
                            value = Polarity;
                            break;
                        case 542:
                            value = ReferenceUsed;
                            break;
                        default:
                            value = base.GetRoomValue(roomlocationid, propertyid);
                            break;
                    }
                else
                    value = obj.GetRoomValue(roomlocationid, propertyid);
            }

            return value;
        }
        // GetRoomValue

        /// -------------------------------------------------------------------
        /// GetStackValue
        /// @brief Get a value from the specified object.
        /// @return object : returns an object which can then be cast into whatever is needed.
        /// @param stacklocationid CLocationID : the location id of the object that the object.
        /// @param propertyid UInt32 : the id of the property that you would like to get.
        /// -------------------------------------------------------------------
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object value = null;

            // GetStackObject only searches the children, so this branch is reached only if a child
            // returns a CSpeakerOutput.
            var obj = GetStackObject(stacklocationid);

            if (obj != null)

            {
                if (obj is CSpeakerOutput)
                    switch (propertyid)
                    {
                        case 95:
                            value = Polarity;
                            break;
                        case 542:
                            value = ReferenceUsed;
                            break;
                        default:
                            value = base.GetStackValue(stacklocationid, propertyid);
                            break;
                    }
                else
                    value = obj.GetStackValue(stacklocationid, propertyid);
            }

            return value;
        }
        // GetStackValue

        /// -------------------------------------------------------------------
        /// SetValue
        /// @brief Set a value from the specified object.
        /// @param locationid CLocationID : the location id of the object that the object.
        /// @param propertyid UInt32 : the id of the property that you would like to get.
        /// @param value object : the object with the value that you would like to set.
        /// -------------------------------------------------------------------
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            var found = false;
            var obj = GetObject(locationid);

            if (obj != null)

            {
                if (obj is CSpeakerOutput)
                    switch (propertyid)
                    {
                        case 95:
                            // The en-US culture fixes the number format no matter what the
                            // machine's locale is. Convert.ToByte throws OverflowException for
                            // values above 255 and FormatException for text that is not a number.
                            // Values from 3 to 255 are clamped to 2 by the setter.
                            Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 542:
                            // Convert.ToBoolean accepts "True" or "False" strings, ignoring case,
                            // and any nonzero number means true. Other strings throw
                            // FormatException.
                            ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        default:
                            // True means some class in the hierarchy recognised the property ID.
                            // It does not mean the value changed.
                            found = base.SetValue(locationid, propertyid, value);
                            break;
                    }
                else
                    found = obj.SetValue(locationid, propertyid, value);
            }

            return found;
        }
        // SetValue

        /// -------------------------------------------------------------------
        /// SetRoomValue
        /// @brief Set a value from the specified object.
        /// @param roomlocationid CLocationID : the location id of the object that the object.
        /// @param propertyid UInt32 : the id of the property that you would like to get.
        /// @param value object : the object with the value that you would like to set.
        /// -------------------------------------------------------------------
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            var found = false;
            var obj = GetRoomObject(roomlocationid);

            if (obj != null)

            {
                if (obj is CSpeakerOutput)
                    switch (propertyid)
                    {
                        case 95:
                            // The same conversions and exceptions apply as in SetValue.
                            Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 542:
                            ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        default:
                            found = base.SetRoomValue(roomlocationid, propertyid, value);
                            break;
                    }
                else
                    found = obj.SetRoomValue(roomlocationid, propertyid, value);
            }

            return found;
        }
        // SetRoomValue

        /// -------------------------------------------------------------------
        /// SetStackValue
        /// @brief Set a value from the specified object.
        /// @param stacklocationid CLocationID : the location id of the object that the object.
        /// @param propertyid UInt32 : the id of the property that you would like to get.
        /// @param value object : the object with the value that you would like to set.
        /// -------------------------------------------------------------------
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            var found = false;
            var obj = GetStackObject(stacklocationid);

            if (obj != null)

            {
                if (obj is CSpeakerOutput)
                    switch (propertyid)
                    {
                        case 95:
                            // The same conversions and exceptions apply as in SetValue.
                            Polarity = Convert.ToByte(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        case 542:
                            ReferenceUsed = Convert.ToBoolean(value, new CultureInfo("en-US"));
                            found = true;
                            break;
                        default:
                            found = base.SetStackValue(stacklocationid, propertyid, value);
                            break;
                    }
                else
                    found = obj.SetStackValue(stacklocationid, propertyid, value);
            }

            return found;
        }
        // SetStackValue

        /// -------------------------------------------------------------------
        /// Clone
        /// @brief Shallow copy.
        /// @returns an CBaseObject.
        ///
        /// Creates a new object with all the same values, except it has a new ObjectID.
        /// -------------------------------------------------------------------
        public override CBaseObject Clone()
        {
            // The copy constructor gives the clone its own child instances. Values are copied, but
            // location data is not, according to the SetValues contract.
            return new CSpeakerOutput(this);
        }
        // Clone


        /// -------------------------------------------------------------------
        /// GetRoomObject
        /// @brief Get an object of a given locationid.
        /// @returns a CBaseObject.
        /// -------------------------------------------------------------------
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            // An exact room-path match returns this object before any child is searched.
            if (RoomLocationID.Equals(locationid))
            {
                obj = this;
                return obj;
            }


            // Otherwise the first child that matches wins, using the fixed child order. A later
            // child is searched only if every earlier one returned null.
            if (obj == null)
                foreach (var filter in _Filter)
                {
                    obj = filter.GetRoomObject(locationid);
                    if (obj != null)
                        break;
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
        // GetRoomObject

        /// -------------------------------------------------------------------
        /// SetRoomObjectByParent
        /// @returns True if the object was set.
        /// -------------------------------------------------------------------
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            var found = false;
            // A null object is rejected before any child sees it. A null parent location is passed
            // on to the children unchecked.
            if (obj == null)
                return false;

            // The search stops at the first child that accepts the object, so at most one child
            // receives it.
            if (found == false)
                foreach (var filter in _Filter)
                {
                    found = filter.SetRoomObjectByParent(parentlocationid, obj);
                    if (found)
                        break;
                }

            if (found == false)
                found = Compressor.SetRoomObjectByParent(parentlocationid, obj);

            if (found == false)
                found = Delay.SetRoomObjectByParent(parentlocationid, obj);

            if (found == false)
                found = GraphicEqualizer.SetRoomObjectByParent(parentlocationid, obj);

            if (found == false)
                found = Limiter.SetRoomObjectByParent(parentlocationid, obj);

            if (found == false)
                found = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);

            if (found == false)
                found = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);

            if (found == false)
                found = PostProcessMeter.SetRoomObjectByParent(parentlocationid, obj);

            return found;
        }
        // SetRoomObjectByParent


        /// -------------------------------------------------------------------
        /// RemoveRoomObject
        /// @brief This method will remove the object defined in the locationid
        /// from the room location.
        /// @returns True if the object was set.
        /// -------------------------------------------------------------------
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            //
            // Find and remove it if the object is found.
            //
            foreach (var filter in _Filter)
                if (filter.RemoveRoomObject(parentlocationid, rmlocationid))
                    break;
            Compressor.RemoveRoomObject(parentlocationid, rmlocationid);
            Delay.RemoveRoomObject(parentlocationid, rmlocationid);
            GraphicEqualizer.RemoveRoomObject(parentlocationid, rmlocationid);
            Limiter.RemoveRoomObject(parentlocationid, rmlocationid);
            PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
            // The return value reflects only the post-process meter. Success in an earlier child
            // is not reported.
            return PostProcessMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        }
        // RemoveRoomObject


        /// -------------------------------------------------------------------
        /// SetRoomLocationNodes
        /// @brief Set the room location nodes for the CSpeakerOutput object
        /// @returns void.
        /// @param nodes CIDNode[] : an array of nodes defining this wrapper's room location.
        /// -------------------------------------------------------------------
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null)
                return;
            //
            // add our location Id node to the list
            //
            var newIDNodes = nodes;
            // With addParentNode set, the whole LocationID is appended. For example, room nodes
            // [R1,R2] and LocationID [A,B,C] give [R1,R2,A,B,C].
            if (addParentNode)
                newIDNodes = nodes.Concat(LocationID.IDNode).ToArray();
            else if (addNode)
                newIDNodes = nodes.Append(LocationID.IDNode[^1]).ToArray();

            // The base gets the finished path with addNode false, so it does not append a second
            // node.
            base.SetRoomLocationNodes(newIDNodes, false);

            //
            // set the location of all the child objects
            //
            foreach (var filter in _Filter)
                filter?.SetRoomLocationNodes(newIDNodes, true, true);
            Compressor.SetRoomLocationNodes(newIDNodes, true);
            Delay.SetRoomLocationNodes(newIDNodes, true);
            GraphicEqualizer.SetRoomLocationNodes(newIDNodes, true);
            Limiter.SetRoomLocationNodes(newIDNodes, true);
            PreGainMeter.SetRoomLocationNodes(newIDNodes, true);
            PostGainMeter.SetRoomLocationNodes(newIDNodes, true);
            PostProcessMeter.SetRoomLocationNodes(newIDNodes, true);
        }
        // SetRoomLocationNodes


        /// -------------------------------------------------------------------
        /// SetStackLocationNodes
        /// @brief Set the room location nodes for the CSpeakerOutput object
        /// @returns void.
        /// @param nodes CIDNode[] : an array of nodes defining this wrappers stack location.
        /// -------------------------------------------------------------------
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            // The nodes and addNode are handed to every child unchanged. This object adds no stack
            // node of its own.
            if (nodes == null)
                return;
            //
            // set the location of all the child objects
            //
            foreach (var filter in _Filter)
                filter?.SetStackLocationNodes(nodes, addNode);
            Compressor.SetStackLocationNodes(nodes, addNode);
            Delay.SetStackLocationNodes(nodes, addNode);
            GraphicEqualizer.SetStackLocationNodes(nodes, addNode);
            Limiter.SetStackLocationNodes(nodes, addNode);
            PreGainMeter.SetStackLocationNodes(nodes, addNode);
            PostGainMeter.SetStackLocationNodes(nodes, addNode);
            PostProcessMeter.SetStackLocationNodes(nodes, addNode);
        }
        // SetStackLocationNodes


        /// -------------------------------------------------------------------
        /// GetStackObject
        /// @brief Get an object of a given stacklocationid.
        /// @returns a CBaseObject.
        /// @param locationid CLocationID : This is the stacklocation of the parent object that the object is located within.
        /// -------------------------------------------------------------------
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // The search never returns this object itself. Only children are matched, in the fixed
            // child order.
            CBaseObject obj = null;
            if (obj == null)
                foreach (var filter in _Filter)
                {
                    obj = filter.GetStackObject(locationid);
                    if (obj != null)
                        break;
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
        // GetStackObject

        /// -------------------------------------------------------------------
        /// SetStackObject
        /// @brief Set an object in the stack
        /// @returns a bool.
        /// @param stacklocationid CLocationID : This is the stack location of the parent object.
        /// -------------------------------------------------------------------
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            var found = false;

            // Only a null location is rejected, and the result is false in every case.
            if (stacklocationid == null)
                return false;

            return found;
        }
        // SetStackObject

        /// -------------------------------------------------------------------
        /// RemoveObjectAndChildren
        /// -------------------------------------------------------------------
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;

            //
            // this will clear any children of this object
            //
            base.RemoveObjectAndChildren(locationid, exactMatch);

            //
            // Find and reset if the object is found.
            //
            var needToResize = false;
            // Filters are removed by nulling the slot; the freed slots are refilled after the
            // loop.
            for (var i = 0; i < Filter.Length; i++)
                if (Filter[i].LocationID.Equals(locationid))
                {
                    Filter[i] = null;
                    needToResize = true;
                }
                else // is it a child
                {
                    var isMatch = true;
                    // Every node of the shorter path is compared. For example, a filter path of
                    // five nodes and a target of three compares three nodes.
                    var matchNodeCount = Math.Min(Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                    for (var j = 0; j < matchNodeCount; j++)
                        if (Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]) == false)
                            isMatch = false;
                    // When exactMatch is true, a prefix match never removes the filter. The
                    // removal request goes down into that filter instead.
                    if (isMatch && !exactMatch)
                    {
                        Filter[i] = null;
                        needToResize = true;
                    }
                    else
                    {
                        Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
                    }
                }

            //
            // refill the freed slots in place: each gets a fresh default filter with the slot's
            // index, so the array keeps its four slots and none is left null
            //
            if (needToResize)
            {
                for (var i = 0; i < _Filter.Length; i++)
                    if (_Filter[i] == null)
                        _Filter[i] = new CFilter { ObjectIndex = (uint)i };
                OnPropertyChanged("Filter");
            }
            // Non-filter children are never left null. A matched child is replaced by a fresh
            // default instance, which has no location until SetLocationNodes runs again.
            if (Compressor.LocationID.Equals(locationid))
                Compressor = new CCompressor();
            else
                Compressor.RemoveObjectAndChildren(locationid, exactMatch);

            if (Delay.LocationID.Equals(locationid))
                Delay = new CDelay();
            else
                Delay.RemoveObjectAndChildren(locationid, exactMatch);

            if (GraphicEqualizer.LocationID.Equals(locationid))
                GraphicEqualizer = new CGraphicEqualizer();
            else
                GraphicEqualizer.RemoveObjectAndChildren(locationid, exactMatch);

            if (Limiter.LocationID.Equals(locationid))
                Limiter = new CLimiter();
            else
                Limiter.RemoveObjectAndChildren(locationid, exactMatch);

            if (PreGainMeter.LocationID.Equals(locationid))
                PreGainMeter = new CPreGainMeter();
            else
                PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);

            if (PostGainMeter.LocationID.Equals(locationid))
                PostGainMeter = new CPostGainMeter();
            else
                PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);

            if (PostProcessMeter.LocationID.Equals(locationid))
                PostProcessMeter = new CPostProcessMeter();
            else
                PostProcessMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }
        // RemoveObjectAndChildren


        /// -------------------------------------------------------------------
        /// SetObjectProperty
        /// @brief Set an object property with the values in the specified name and object
        /// @param name string : the name of the property to set.
        /// @param obj object : the object to get the values from.
        /// -------------------------------------------------------------------
        public override bool SetObjectProperty(string name, object obj)
        {
            var handled = true;
            switch (name)
            {
                case "Polarity":
                    // Unboxing requires the exact type. For example, an int holding 1 throws
                    // InvalidCastException, where SetValue would convert it. Property names are
                    // case-sensitive.
                    Polarity = (byte)obj;
                    break;
                case "ReferenceUsed":
                    ReferenceUsed = (bool)obj;
                    break;
                case "Filter":
                    // The setter copies this array into the existing length. A null argument is
                    // ignored.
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
                    // True only if this class or a base recognised the name.
                    handled = base.SetObjectProperty(name, obj);
                    break;
            }

            return handled;
        }
        // SetObjectProperty

        /// -------------------------------------------------------------------
        /// GetObjectProperty
        /// @brief Get an object property based on the specified name.
        /// @param name string : the name of the property to get.
        /// @return object : the object based on the specifed name.
        /// -------------------------------------------------------------------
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
                case "Compressor":
                    return Compressor;
                case "Delay":
                    return Delay;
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
                    return base.GetObjectProperty(name);
            }
        }

        /// -------------------------------------------------------------------
        /// GetXMLString
        /// @brief Writes out an XML string for the object.
        /// @param rootNode XElement : the parent node used to build this object into.
        /// @param name string : a name of this object type. 
        /// @return bool : true on success, false otherwise.
        ///
        /// If the name is not specified the name of the tag will be SpeakerOutput.
        /// If a name is specifed the tag will be {name}_SpeakerOutput.
        /// -------------------------------------------------------------------
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // A null root gives false without creating anything.
            if (rootNode == null)
                return false;

            try
            {
                //
                // create the root element
                //
                var container =
                    new XElement(string.IsNullOrEmpty(name) ? "SpeakerOutput" : name + "_" + "SpeakerOutput");

                // Each filter is written with its slot as XmlArrayIndex. FromXml reads this back
                // to choose the slot to load into.
                container.SetAttributeValue("XmlArrayIndex", index);

                //
                // Write out the base object
                //
                bool success;
                // Base channel data is written as a nested element inside the container before
                // this class's own attributes.
                success = base.ToXml(ref container, "");
                if (!success)
                    return success;

                //
                // define the element
                //

                container.SetAttributeValue("Polarity", Polarity);
                // bool and byte are written in their invariant forms, such as "True" and "2",
                // which FromXml parses back with the en-US culture.
                container.SetAttributeValue("ReferenceUsed", ReferenceUsed);

                // Unknown attributes and nodes kept from the last FromXml are written back, so
                // data this class does not understand survives a round trip.
                foreach (var att in _UnknownAttributes)
                    container.SetAttributeValue(att.Name, att.Value);

                //
                // Filters
                //
                if (Filter[0] != null)
                {
                    // An empty slot is skipped, so fewer than four Filter elements can be written.
                    // Any failure returns before the container is attached, which leaves rootNode
                    // unchanged.
                    success = Filter[0].ToXml(ref container, "Filter", 0);
                    if (!success)
                        return success;
                }

                if (Filter[1] != null)
                {
                    success = Filter[1].ToXml(ref container, "Filter", 1);
                    if (!success)
                        return success;
                }

                if (Filter[2] != null)
                {
                    success = Filter[2].ToXml(ref container, "Filter", 2);
                    if (!success)
                        return success;
                }

                if (Filter[3] != null)
                {
                    success = Filter[3].ToXml(ref container, "Filter", 3);
                    if (!success)
                        return success;
                }

                //
                // Compressor
                //
                if (Compressor != null)
                {
                    success = Compressor.ToXml(ref container, "Compressor");
                    if (!success)
                        return success;
                }

                //
                // Delay
                //
                if (Delay != null)
                {
                    success = Delay.ToXml(ref container, "Delay");
                    if (!success)
                        return success;
                }

                //
                // GraphicEqualizer
                //
                if (GraphicEqualizer != null)
                {
                    success = GraphicEqualizer.ToXml(ref container, "GraphicEqualizer");
                    if (!success)
                        return success;
                }

                //
                // Limiter
                //
                if (Limiter != null)
                {
                    success = Limiter.ToXml(ref container, "Limiter");
                    if (!success)
                        return success;
                }

                //
                // PreGainMeter
                //
                if (PreGainMeter != null)
                {
                    success = PreGainMeter.ToXml(ref container, "PreGainMeter");
                    if (!success)
                        return success;
                }

                //
                // PostGainMeter
                //
                if (PostGainMeter != null)
                {
                    success = PostGainMeter.ToXml(ref container, "PostGainMeter");
                    if (!success)
                        return success;
                }

                //
                // PostProcessMeter
                //
                if (PostProcessMeter != null)
                {
                    success = PostProcessMeter.ToXml(ref container, "PostProcessMeter");
                    if (!success)
                        return success;
                }

                foreach (var node in _UnknownNodes)
                    container.Add(node);

                // The container is attached only after every part has been written successfully.
                rootNode.Add(container);

                return success;
            }
            catch (ArgumentException)
            {
                // XElement and SetAttributeValue throw ArgumentException for invalid names or
                // values. That is reported as false, and nothing is added to rootNode.
                return false;
            }
        }
        // GetXMLString

        /// -------------------------------------------------------------------
        /// SetFromXML
        /// @brief Sets the object from an XML string.
        /// @param rootNode XElement : the parent node of this object.
        /// @param name string : the name of this objecttype
        /// @param isCopy bool : if this is a copy, do not copy any IDs
        /// @return bool : true on success, false otherwise.
        /// -------------------------------------------------------------------
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false,
                                     bool sendNotifications = true)
        {
            bool success = true;
            uint index = 0;

            // The property-type mapping is initialised before anything is parsed.
            Constants.InitPropertyTypeMapping();
            //
            // Make sure there is something in the element
            //
            if (rootNode == null)
                return false;

            //
            // reset the unknown xml nodes
            //
            _UnknownAttributes.Clear();
            // Leftovers from a previous load are cleared so that they are not written out twice.
            _UnknownNodes.Clear();

            //
            // turn property change notifications off if requested
            //
            if (sendNotifications == false)
                _SendNotification = false;

            try
            {
            //
            // Read in the attributes
            //
            foreach (var att in rootNode.Attributes())
            {
                switch (att.Name.LocalName)
                {
                    case "Polarity":
                        // Empty or whitespace values leave the current value untouched rather than
                        // resetting it.
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        // The setter clamps a value such as 5 to 2. A value above 255 throws
                        // OverflowException out of this method.
                        Polarity = Convert.ToByte(att.Value, new CultureInfo("en-US"));
                        break;
                    case "ReferenceUsed":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        ReferenceUsed = Convert.ToBoolean(att.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (string.IsNullOrEmpty(att.Value) || string.IsNullOrWhiteSpace(att.Value))
                            break;
                        // This records the element's own array index. Later Filter children
                        // overwrite the same variable.
                        index = Convert.ToUInt32(att.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(att);
                        break;
                }
            }

            //
            // Read in the nodes.
            //
            foreach (var node in rootNode.Elements())
            {
                // Only child elements are read; text and comment nodes are skipped.
                var element = node;
                switch (element.Name.LocalName)
                {
                    case "Channel_Channel":
                    case "Channel":
                        success = base.FromXml(element, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "Filter_Filter":
                    case "Filter":
                        // Each Filter element must carry an XmlArrayIndex from 0 to 3. A missing
                        // attribute throws NullReferenceException, and an index outside the four
                        // slots throws IndexOutOfRangeException. Filters are loaded into existing
                        // slots, so a slot that is null at this point cannot be loaded.
                        index = Convert.ToUInt32(
                            element.Attributes("XmlArrayIndex").FirstOrDefault().Value,
                            new CultureInfo("en-US"));
                        // A failed child load returns false immediately, and the remaining nodes
                        // are not read.
                        success = Filter[index].FromXml(element, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "Compressor_Compressor":
                    case "Compressor":
                        success = Compressor.FromXml(element, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "Delay_Delay":
                    case "Delay":
                        success = Delay.FromXml(element, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "GraphicEqualizer_GraphicEqualizer":
                    case "GraphicEqualizer":
                        success = GraphicEqualizer.FromXml(element, isCopy: isCopy,
                                                           sendNotifications: sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "Limiter_Limiter":
                    case "Limiter":
                        success = Limiter.FromXml(element, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "PreGainMeter_PreGainMeter":
                    case "PreGainMeter":
                        success = PreGainMeter.FromXml(element, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "PostGainMeter_PostGainMeter":
                    case "PostGainMeter":
                        success = PostGainMeter.FromXml(element, isCopy: isCopy, sendNotifications: sendNotifications);
                        if (!success)
                            return success;
                        break;
                    case "PostProcessMeter_PostProcessMeter":
                    case "PostProcessMeter":
                        success = PostProcessMeter.FromXml(element, isCopy: isCopy,
                                                           sendNotifications: sendNotifications);
                        if (!success)
                            return success;
                        break;

                    default:
                        // Unrecognised child elements are kept in order and written back by ToXml.
                        _UnknownNodes.Add(element);
                        break;
                }
            }
            }
            finally
            {
                // Notifications are turned back on even when a value or a child fails to load.
                if (sendNotifications == false)
                    _SendNotification = true;
            }

            //
            // turn property change notifications back on
            //
            if (sendNotifications == false)
            {
                _SendNotification = true;
                // This single notification, named after the class, stands in for every change
                // suppressed during the load.
                OnPropertyChanged(nameof(CSpeakerOutput));
            }

            return success;
        }
        // SetFromXML

        /// -------------------------------------------------------------------
        /// ClearExtraNodes
        /// -------------------------------------------------------------------
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            // Every filter slot is dereferenced, so all four slots must be non-null.
            Filter[0].ClearExtraNodes();
            Filter[1].ClearExtraNodes();
            Filter[2].ClearExtraNodes();
            Filter[3].ClearExtraNodes();
            Compressor.ClearExtraNodes();
            Delay.ClearExtraNodes();
            GraphicEqualizer.ClearExtraNodes();
            Limiter.ClearExtraNodes();
            PreGainMeter.ClearExtraNodes();
            PostGainMeter.ClearExtraNodes();
            PostProcessMeter.ClearExtraNodes();
        }
        // ClearExtraNodes

        /// -------------------------------------------------------------------
        /// IsValidPolarity
        /// @brief Is the value valid non object way.
        /// @param polarity byte : value to be validated.
        /// @return True if value is within range.
        /// -------------------------------------------------------------------
        protected static bool IsValidPolarity(byte polarity)
        {
            var isValid = true;
            // A byte can never be negative, so only the upper bound of 2 can reject a value. For
            // example, 3 is invalid.
            if (polarity < 0)
                isValid = false;
            else if (polarity > 2)
                isValid = false;
            else if (polarity % 1 != 0 && polarity != 2)
                isValid = false;

            return isValid;
        }
        // IsValidPolarity

        /// -------------------------------------------------------------------
        /// IsValidReferenceUsed
        /// @brief Is the value valid non object way.
        /// @param referenceused bool : value to be validated.
        /// @return True if value is within range.
        /// -------------------------------------------------------------------
        protected static bool IsValidReferenceUsed(bool referenceused)
        {
            var isValid = true;
            // One value cannot be both false and true, so every bool passes.
            if (referenceused == false && referenceused)
                isValid = false;

            return isValid;
        }
        // IsValidReferenceUsed

        /// --------------------------------------------------------------------
        /// FilterEquals
        /// @Brief Compare the CSpeakerOutput.Filter object to another object.
        /// @Returns true if the object is equal. false otherwise.
        /// ---------------------------------------------------------------------
        public bool FilterEquals(CFilter[] other)
        {
            var areEqual = true;
            if (other == null)
                return false;
            // Arrays of different lengths are never equal. Filters are then compared slot by slot,
            // and the loop stops at the first difference.
            if (Filter.Length != other.Length)
                return false;
            var count = other.Length;
            for (var i = 0; areEqual && i < count; i++)
                areEqual = Filter[i].Equals(other[i]);

            return areEqual;
        }
        // FilterEquals

        /// --------------------------------------------------------------------
        /// CompressorEquals
        /// @Brief Compare the CSpeakerOutput.Compressor object to another object.
        /// @Returns true if the object is equal. false otherwise.
        /// ---------------------------------------------------------------------
        public bool CompressorEquals(CCompressor other)
        {
            return Compressor.Equals(other);
        }
        // CompressorEquals

        /// --------------------------------------------------------------------
        /// DelayEquals
        /// @Brief Compare the CSpeakerOutput.Delay object to another object.
        /// @Returns true if the object is equal. false otherwise.
        /// ---------------------------------------------------------------------
        public bool DelayEquals(CDelay other)
        {
            return Delay.Equals(other);
        }
        // DelayEquals

        /// --------------------------------------------------------------------
        /// GraphicEqualizerEquals
        /// @Brief Compare the CSpeakerOutput.GraphicEqualizer object to another object.
        /// @Returns true if the object is equal. false otherwise.
        /// ---------------------------------------------------------------------
        public bool GraphicEqualizerEquals(CGraphicEqualizer other)
        {
            return GraphicEqualizer.Equals(other);
        }
        // GraphicEqualizerEquals

        /// --------------------------------------------------------------------
        /// LimiterEquals
        /// @Brief Compare the CSpeakerOutput.Limiter object to another object.
        /// @Returns true if the object is equal. false otherwise.
        /// ---------------------------------------------------------------------
        public bool LimiterEquals(CLimiter other)
        {
            return Limiter.Equals(other);
        }
        // LimiterEquals

        /// --------------------------------------------------------------------
        /// PreGainMeterEquals
        /// @Brief Compare the CSpeakerOutput.PreGainMeter object to another object.
        /// @Returns true if the object is equal. false otherwise.
        /// ---------------------------------------------------------------------
        public bool PreGainMeterEquals(CPreGainMeter other)
        {
            return PreGainMeter.Equals(other);
        }
        // PreGainMeterEquals

        /// --------------------------------------------------------------------
        /// PostGainMeterEquals
        /// @Brief Compare the CSpeakerOutput.PostGainMeter object to another object.
        /// @Returns true if the object is equal. false otherwise.
        /// ---------------------------------------------------------------------
        public bool PostGainMeterEquals(CPostGainMeter other)
        {
            return PostGainMeter.Equals(other);
        }
        // PostGainMeterEquals

        /// --------------------------------------------------------------------
        /// PostProcessMeterEquals
        /// @Brief Compare the CSpeakerOutput.PostProcessMeter object to another object.
        /// @Returns true if the object is equal. false otherwise.
        /// ---------------------------------------------------------------------
        public bool PostProcessMeterEquals(CPostProcessMeter other)
        {
            return PostProcessMeter.Equals(other);
        }

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            // Children of the channel base are searched before this class's own children.
            obj = base.GetObjectFromChild(locationid);
            if (obj != null)
                return obj;
            if (obj == null)
                for (var i = 0; i < _Filter.Length; i++)
                {
                    // The first child along the fixed order whose GetObject matches wins.
                    obj = Filter[i].GetObject(locationid);
                    if (obj != null)
                        break;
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
                obj = PreGainMeter.GetObject(locationid);

            if (obj == null)
                obj = PostGainMeter.GetObject(locationid);

            if (obj == null)
                obj = PostProcessMeter.GetObject(locationid);

            return obj;
        } // GetObjectFromChild

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;
            // This follows the same order as GetObjectFromChild, but matches on room paths.
            obj = base.GetRoomObjectFromChild(roomlocationid);
            if (obj != null)
                return obj;
            if (obj == null)
                for (var i = 0; i < _Filter.Length; i++)
                {
                    obj = Filter[i].GetRoomObject(roomlocationid);
                    if (obj != null)
                        break;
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
                obj = PreGainMeter.GetRoomObject(roomlocationid);

            if (obj == null)
                obj = PostGainMeter.GetRoomObject(roomlocationid);

            if (obj == null)
                obj = PostProcessMeter.GetRoomObject(roomlocationid);

            return obj;
        } // GetRoomObjectFromChild

        
        /// -------------------------------------------------------------------
        /// ToString
        /// @brief Output a nice string representation of this object.
        /// -------------------------------------------------------------------
        public override string ToString()
        {
            var str = Name;

            if (string.IsNullOrEmpty(str))
                str = base.ToString();
            else
            {
                str += " (";
                // Each path node is printed as ObjectID|Type. For example, a name "Out" with one
                // node (2,1027) and an empty room path gives "Out (2|1027 ) ()".
                for (var i = 0; i < LocationID.IDNode.Length; i++)
                    str += $"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
                str += ")";
                str += " (";
                for (var i = 0; i < RoomLocationID.IDNode.Length; i++)
                    str += $"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
                str += ")";
            }

            return str;
        }


        /// -------------------------------------------------------------------
        /// ExtInitializer
        /// @brief Method that Initializes the class. Call at end of the ctor.
        /// -------------------------------------------------------------------
        public override void ExtInitializer()
        {
            Filters = new ObservableCollection<CFilter>();
            // The list holds the same instances as the array, not copies.
            foreach (var filter in Filter)
                Filters.Add(filter);
            // The meter types 1, 2 and 3 tell apart the pre-gain, post-gain and post-process
            // meters. They are set here, after defaults and copies, so they always have these
            // values after construction.
            PreGainMeter.MeterType = 1;
            PostGainMeter.MeterType = 2;
            PostProcessMeter.MeterType = 3;
            // The base initialiser runs last, after this class's children are ready.
            base.ExtInitializer();
        }

        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    } // Class
} // Namespace
