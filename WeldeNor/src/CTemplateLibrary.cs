/*
 * Keeps a library of CC1Template objects in two linked forms. The C1Template array is what gets
 * copied, compared, and written to or read from XML. A two-level dictionary, keyed by
 * TemplateIdentifier and then by template name, serves lookups, adding, renaming and deleting.
 * AddTemplate, DeleteTemplate and AddTemplateToDictionary update both forms together and subscribe
 * or unsubscribe the library from each template's PropertyChanged, so a rename moves the template
 * to its new key. Location-based get and set calls are passed to the templates in array order, and
 * the first child that answers wins. The dictionary is built by RebuildDictionary, which the
 * constructors run; code that fills the array directly, such as FromXml, SetValues or
 * SetObjectProperty, leaves the dictionary as it was until RebuildDictionary runs again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;

namespace WeldeNor
{
    /// <summary>
    ///
    /// </summary>
    public class CTemplateLibrary : CBaseObject, INotifyPropertyChanged, IDisposable
    {
        #region Private Member Variables

        /// <summary>
        ///
        /// </summary>
        private CC1Template[] _C1Template;

        /// <summary>
        ///
        /// </summary>
        private uint _C1TemplateCount;

        /// <summary>
        /// The templates themselves are stored as CC1Template objects.  To facilitate faster searching and retrieval of 
        /// templates, I'm storing the actual templates in a dictionary, organized by "type" (i.e. the type of object that
        /// the template contains) and the device type that the template supports.  So for instance, the first level key's
        /// value could be "Microphone" and the secondary key could be "Standard" which would return a list of all templates 
        /// that contains microphone channels in a standard DMS device or preset.
        /// </summary>
        private Dictionary<TemplateIdentifier, Dictionary<string, CC1Template>> _TemplateDictionary;

        /// <summary>
        ///
        /// </summary>
        public static TemplateIdentifier[] SupportedTypes = new TemplateIdentifier[]
        {
            new TemplateIdentifier(){
                // Each entry pairs a data type with the device flags its templates are filed
                // under. RebuildDictionary creates an empty group for every entry here before
                // filing templates, so GetTemplatesByIdentifier returns an empty list rather than
                // null for these identifiers even when the library holds no templates of that
                // kind.
                DataType = Constants.EDataType.Microphone,
                DeviceTypes = EDeviceTypes.Timp},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.StandardMicrophone,
                DeviceTypes = EDeviceTypes.Timp},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.HuddleMicrophone,
                DeviceTypes = EDeviceTypes.Huddle},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.HuddleLineInput,
                DeviceTypes = EDeviceTypes.Huddle},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.BMA2Microphone,
                DeviceTypes = EDeviceTypes.Timp},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.BMACTMicrophone,
                DeviceTypes = EDeviceTypes.Timp},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.BMACTHMicrophone,
                DeviceTypes = EDeviceTypes.Huddle},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.BMA360Microphone,
                DeviceTypes = EDeviceTypes.Timp|EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.CTKBeamFormingMicrophone,
                DeviceTypes = EDeviceTypes.Kanab},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.VoiceLift,
                DeviceTypes = EDeviceTypes.Timp|EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.D20Microphone,
                DeviceTypes = EDeviceTypes.Timp},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.UsbReceive,
                DeviceTypes = EDeviceTypes.Timp|EDeviceTypes.Huddle},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.UsbReceiveExp,
                DeviceTypes = EDeviceTypes.Timp|EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.KUsbReceive,
                DeviceTypes = EDeviceTypes.Kanab},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.TelcoReceive,
                DeviceTypes = EDeviceTypes.Timp},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.VoipReceive,
                DeviceTypes = EDeviceTypes.Timp|EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.BluetoothReceive,
                DeviceTypes = EDeviceTypes.Timp|EDeviceTypes.Huddle|EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.KBluetoothReceive,
                DeviceTypes = EDeviceTypes.Kanab},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.AuxReceive,
                DeviceTypes = EDeviceTypes.Huddle},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.HDMIInput,
                DeviceTypes = EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.BMA360DanteMicrophone,
                DeviceTypes = EDeviceTypes.BMA360Dante},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.BMA360DAECReference,
                DeviceTypes = EDeviceTypes.BMA360Dante},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.ProcBlock,
                DeviceTypes = EDeviceTypes.Timp},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.HuddleProcBlock,
                DeviceTypes = EDeviceTypes.Huddle},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.OutputProcBlock,
                DeviceTypes = EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.ZalviroProcBlock,
                DeviceTypes = EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.AECBlock,
                DeviceTypes = EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.Fader,
                DeviceTypes = EDeviceTypes.Timp|EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.AnalogIO,
                DeviceTypes = EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.Output,
                DeviceTypes = EDeviceTypes.Timp},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.HuddleOutput,
                DeviceTypes = EDeviceTypes.Huddle},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.SpeakerOutput,
                DeviceTypes = EDeviceTypes.Timp},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.BMACTSpeakerOutput,
                DeviceTypes = EDeviceTypes.Timp},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.BMACTHSpeakerOutput,
                DeviceTypes = EDeviceTypes.Huddle},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.BMA360SpeakerOutput,
                DeviceTypes = EDeviceTypes.Timp|EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.HuddleSpeakerOutput,
                DeviceTypes = EDeviceTypes.Huddle},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.CTKSpeakerOutput,
                DeviceTypes = EDeviceTypes.Kanab},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.BMA360DanteSpeakerOutput,
                DeviceTypes = EDeviceTypes.BMA360Dante},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.UsbTransmit,
                DeviceTypes = EDeviceTypes.Timp|EDeviceTypes.Huddle},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.UsbTransmitExp,
                DeviceTypes = EDeviceTypes.Timp|EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.KUsbTransmit,
                DeviceTypes = EDeviceTypes.Kanab},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.TelcoTransmit,
                DeviceTypes = EDeviceTypes.Timp},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.VoipTransmit,
                DeviceTypes = EDeviceTypes.Timp|EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.BluetoothTransmit,
                DeviceTypes = EDeviceTypes.Timp|EDeviceTypes.Huddle|EDeviceTypes.Zalviro},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.KBluetoothTransmit,
                DeviceTypes = EDeviceTypes.Kanab},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.AuxTransmit,
                DeviceTypes = EDeviceTypes.Huddle},
            new TemplateIdentifier(){
                DataType = Constants.EDataType.HDMIOutput,
                DeviceTypes = EDeviceTypes.Zalviro}
        };

        /// <summary>
        /// This just provides a shortcut to getting the string used as "group name" in the UI tree view.
        /// </summary>
        private static readonly Dictionary<Constants.EDataType, string> TemplateChannelGroupName = new Dictionary<Constants.EDataType, string>()
        {
            {Constants.EDataType.AnalogIO                   ,ExConstants.GroupHeaderAnalogIO                  },
            {Constants.EDataType.AuxReceive                 ,ExConstants.GroupHeaderAuxReceiveTemplate        },
            {Constants.EDataType.AuxTransmit                ,ExConstants.GroupHeaderAuxTransmitTemplate       },
            {Constants.EDataType.BluetoothReceive           ,ExConstants.GroupHeaderBluetoothReceive          },
            {Constants.EDataType.BluetoothTransmit          ,ExConstants.GroupHeaderBluetoothTransmit         },
            {Constants.EDataType.BMA2Microphone             ,ExConstants.GroupHeaderBMA2Microphone            },
            {Constants.EDataType.BMA360Microphone           ,ExConstants.GroupHeaderBMA360Microphone          },
            {Constants.EDataType.BMA360SpeakerOutput        ,ExConstants.GroupHeaderBMA360SpeakerOutput       },
            {Constants.EDataType.BMACTHMicrophone           ,ExConstants.GroupHeaderBMACTHMicrophone          },
            {Constants.EDataType.BMACTHSpeakerOutput        ,ExConstants.GroupHeaderBMACTHSpeakerOutput       },
            {Constants.EDataType.BMACTMicrophone            ,ExConstants.GroupHeaderBMACTMicrophone           },
            {Constants.EDataType.BMACTSpeakerOutput         ,ExConstants.GroupHeaderBMACTSpeakerOutput        },
            {Constants.EDataType.CTKBeamFormingMicrophone   ,ExConstants.GroupHeaderBMACTKMicrophone          },
            {Constants.EDataType.CTKSpeakerOutput           ,ExConstants.GroupHeaderBMACTKSpeakerOutput       },
            {Constants.EDataType.D20Microphone              ,ExConstants.GroupHeaderD20Microphone             },
            {Constants.EDataType.BMA360DanteMicrophone      ,ExConstants.GroupHeaderBMA360DanteMicrophone     },
            {Constants.EDataType.BMA360DanteSpeakerOutput   ,ExConstants.GroupHeaderBMA360DanteSpeakerOutput  },
            {Constants.EDataType.BMA360DAECReference        ,ExConstants.GroupHeaderBMA360DAECReference       },
            {Constants.EDataType.Fader                      ,ExConstants.GroupHeaderFader                     },
            {Constants.EDataType.HDMIInput                  ,ExConstants.GroupHeaderHDMIExpInput              },
            {Constants.EDataType.HDMIOutput                 ,ExConstants.GroupHeaderHDMIExpOutput             },
            {Constants.EDataType.HuddleLineInput            ,ExConstants.GroupHeaderHuddleLineInputTemplate   },
            {Constants.EDataType.HuddleMicrophone           ,ExConstants.GroupHeaderHuddleMicrophoneTemplate  },
            {Constants.EDataType.HuddleOutput               ,ExConstants.GroupHeaderHuddleOutputTemplate      },
            {Constants.EDataType.HuddleProcBlock            ,ExConstants.GroupHeaderHuddleProcBlockTemplate   },
            {Constants.EDataType.HuddleSpeakerOutput        ,ExConstants.GroupHeaderHuddleSpeakerOutputTemplate},
            {Constants.EDataType.KBluetoothReceive          ,ExConstants.GroupHeaderKBluetoothReceiveTemplate },
            {Constants.EDataType.KBluetoothTransmit         ,ExConstants.GroupHeaderKBluetoothTransmitTemplate},
            {Constants.EDataType.KUsbReceive                ,ExConstants.GroupHeaderKUsbReceive               },
            {Constants.EDataType.KUsbTransmit               ,ExConstants.GroupHeaderKUsbTransmit              },
            {Constants.EDataType.Microphone                 ,ExConstants.GroupHeaderMicrophone                },
            {Constants.EDataType.Output                     ,ExConstants.GroupHeaderOutput                    },
            {Constants.EDataType.ProcBlock                  ,ExConstants.GroupHeaderProcBlock                 },
            {Constants.EDataType.OutputProcBlock            ,ExConstants.GroupHeaderOutputProcBlock           },
            {Constants.EDataType.ZalviroProcBlock             ,ExConstants.GroupHeaderZalviroProcBlockTemplate   },
            {Constants.EDataType.AECBlock                   ,ExConstants.GroupHeaderAECBlock                  },
            {Constants.EDataType.SpeakerOutput              ,ExConstants.GroupHeaderSpeakerOutput             },
            {Constants.EDataType.StandardMicrophone         ,ExConstants.GroupHeaderStandardMicrophone        },
            {Constants.EDataType.TelcoReceive               ,ExConstants.GroupHeaderTelcoReceive              },
            {Constants.EDataType.TelcoTransmit              ,ExConstants.GroupHeaderTelcoTransmit             },
            {Constants.EDataType.UsbReceive                 ,ExConstants.GroupHeaderUsbReceive                },
            {Constants.EDataType.UsbTransmit                ,ExConstants.GroupHeaderUsbTransmit               },
            {Constants.EDataType.UsbReceiveExp              ,ExConstants.GroupHeaderUsbReceiveExp             },
            {Constants.EDataType.UsbTransmitExp             ,ExConstants.GroupHeaderUsbTransmitExp            },
            {Constants.EDataType.VoiceLift                  ,ExConstants.GroupHeaderVoiceLift                 },
            {Constants.EDataType.VoipReceive                ,ExConstants.GroupHeaderVoipReceive               },
            {Constants.EDataType.VoipTransmit               ,ExConstants.GroupHeaderVoipTransmit              }
        };

        /// <summary>
        /// Parallel to TemplateChannelGroupName but giving the base name for each data type, read
        /// by GetTemplateBaseName for every type except Config. A data type absent from this table
        /// makes that lookup throw KeyNotFoundException rather than return a default.
        /// </summary>
        private static readonly Dictionary<Constants.EDataType, string> TemplateChannelBaseName = new Dictionary<Constants.EDataType, string>()
        {
            {Constants.EDataType.AnalogIO                   ,ExConstants.BaseNameAnalogIO                   },
            {Constants.EDataType.AuxReceive                 ,ExConstants.BaseNameAuxReceive                 },
            {Constants.EDataType.AuxTransmit                ,ExConstants.BaseNameAuxTransmit                },
            {Constants.EDataType.BluetoothReceive           ,ExConstants.BaseNameBluetoothReceive           },
            {Constants.EDataType.BluetoothTransmit          ,ExConstants.BaseNameBluetoothTransmit          },
            {Constants.EDataType.BMA2Microphone             ,ExConstants.BaseNameBMA2Microphone             },
            {Constants.EDataType.BMA360Microphone           ,ExConstants.BaseNameBMA360Microphone           },
            {Constants.EDataType.BMA360SpeakerOutput        ,ExConstants.BaseNameBMA360SpeakerOutput        },
            {Constants.EDataType.BMACTHMicrophone           ,ExConstants.BaseNameBMACTHMicrophone           },
            {Constants.EDataType.BMACTHSpeakerOutput        ,ExConstants.BaseNameBMACTHSpeakerOutput        },
            {Constants.EDataType.BMACTMicrophone            ,ExConstants.BaseNameBMACTMicrophone            },
            {Constants.EDataType.BMACTSpeakerOutput         ,ExConstants.BaseNameBMACTSpeakerOutput         },
            {Constants.EDataType.CTKBeamFormingMicrophone   ,ExConstants.BaseNameBMACTKMicrophone           },
            {Constants.EDataType.CTKSpeakerOutput           ,ExConstants.BaseNameBMACTKSpeakerOutput        },
            {Constants.EDataType.D20Microphone              ,ExConstants.BaseNameD20Microphone              },
            {Constants.EDataType.BMA360DanteMicrophone      ,ExConstants.BaseNameBMA360DanteMicrophone      },
            {Constants.EDataType.BMA360DanteSpeakerOutput   ,ExConstants.BaseNameBMA360DanteSpeakerOutput   },
            {Constants.EDataType.BMA360DAECReference        ,ExConstants.BaseNameBMA360DAECReference        },
            {Constants.EDataType.Fader                      ,ExConstants.BaseNameFader                      },
            {Constants.EDataType.HDMIInput                  ,ExConstants.BaseNameHDMIExpInput               },
            {Constants.EDataType.HDMIOutput                 ,ExConstants.BaseNameHDMIExpOutput              },
            {Constants.EDataType.HuddleLineInput            ,ExConstants.BaseNameHuddleLineInput            },
            {Constants.EDataType.HuddleMicrophone           ,ExConstants.BaseNameHuddleMicrophone           },
            {Constants.EDataType.HuddleOutput               ,ExConstants.BaseNameHuddleOutput               },
            {Constants.EDataType.HuddleProcBlock            ,ExConstants.BaseNameHuddleProcBlock            },
            {Constants.EDataType.HuddleSpeakerOutput        ,ExConstants.BaseNameHuddleSpeakerOutput        },
            {Constants.EDataType.KBluetoothReceive          ,ExConstants.BaseNameKBluetoothReceive          },
            {Constants.EDataType.KBluetoothTransmit         ,ExConstants.BaseNameKBluetoothTransmit         },
            {Constants.EDataType.KUsbReceive                ,ExConstants.BaseNameKUsbReceive                },
            {Constants.EDataType.KUsbTransmit               ,ExConstants.BaseNameKUsbTransmit               },
            {Constants.EDataType.Microphone                 ,ExConstants.BaseNameMicrophone                 },
            {Constants.EDataType.Output                     ,ExConstants.BaseNameOutput                     },
            {Constants.EDataType.ProcBlock                  ,ExConstants.BaseNameProcBlock                  },
            {Constants.EDataType.OutputProcBlock            ,ExConstants.BaseNameOutputProcBlock            },
            {Constants.EDataType.ZalviroProcBlock             ,ExConstants.BaseNameZalviroProcBlock             },
            {Constants.EDataType.AECBlock                   ,ExConstants.BaseNameAECBlock                   },
            {Constants.EDataType.SpeakerOutput              ,ExConstants.BaseNameSpeakerOutput              },
            {Constants.EDataType.StandardMicrophone         ,ExConstants.BaseNameStandardMicrophone         },
            {Constants.EDataType.TelcoReceive               ,ExConstants.BaseNameTelcoReceive               },
            {Constants.EDataType.TelcoTransmit              ,ExConstants.BaseNameTelcoTransmit              },
            {Constants.EDataType.UsbReceive                 ,ExConstants.BaseNameUsbReceive                 },
            {Constants.EDataType.UsbTransmit                ,ExConstants.BaseNameUsbTransmit                },
            {Constants.EDataType.UsbReceiveExp              ,ExConstants.BaseNameUsbReceiveExp              },
            {Constants.EDataType.UsbTransmitExp             ,ExConstants.BaseNameUsbTransmitExp             },
            {Constants.EDataType.VoiceLift                  ,ExConstants.BaseNameVoiceLift                  },
            {Constants.EDataType.VoipReceive                ,ExConstants.BaseNameVoipReceive                },
            {Constants.EDataType.VoipTransmit               ,ExConstants.BaseNameVoipTransmit               }
        };

        #endregion

        #region Constructors

        /// <summary>
        ///
        /// </summary>
        public CTemplateLibrary() : base()
        {
            // The count is zeroed before the array is assigned, so the empty array and the count
            // agree from the start; SetDefaultValues then repeats the same reset through its base
            // class first.
            _C1TemplateCount = 0;
            C1Template = new CC1Template[_C1TemplateCount];
            SetDefaultValues();

            // ExtInitializer builds _TemplateDictionary with a group for every SupportedTypes
            // entry. TemplateExists, AddTemplate, DeleteTemplate and the other dictionary methods
            // dereference this field, so they would throw NullReferenceException if it had not
            // been built here.
            ExtInitializer();
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="templatelibrary"></param>
        public CTemplateLibrary(CTemplateLibrary templatelibrary)
            : this()
        {
            // this() has already built an empty dictionary, and SetValues now fills the array with
            // copies of the source templates, which that dictionary does not yet index.
            SetValues(templatelibrary);

            // The second RebuildDictionary files the copied templates and subscribes this library
            // to their PropertyChanged, so renames in the copy update the copy's index and never
            // the source's.
            ExtInitializer();
        }

        /// <summary>
        ///
        /// </summary>
        /// <param name="rootNode"></param>
        /// <param name="name"></param>
        public CTemplateLibrary(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the data type.
        /// </summary>
        /// <value>
        /// The data type.
        /// </value>
        public override Constants.EDataType DataType { get { return Constants.EDataType.TemplateLibrary; } }

        /// <summary>
        /// Gets or sets the C1 template.
        /// </summary>
        /// <value>
        /// The C1 template.
        /// </value>
        public CC1Template[] C1Template
        {
            // The getter returns the live array, so a caller writing into its slots changes the
            // library without raising PropertyChanged or touching the dictionary.
            get { return _C1Template; }
            set
            {
                // A null assignment is ignored, so the array field stays non-null once set; the
                // count is always re-derived from the new length rather than trusted from
                // elsewhere.
                if (value == null)
                    return;

                _C1Template = value;
                _C1TemplateCount = (uint)value.Length;
                OnPropertyChanged("C1Template");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues()
        {
            // The base resets its own state first, then the template array is emptied.
            base.SetDefaultValues();

            _C1TemplateCount = 0;
            C1Template = new CC1Template[_C1TemplateCount];
            // With the count forced to zero the array has length 0, so this loop body does not run
            // and the library ends with no templates.
            for (int i = 0; i < _C1Template.Length; i++)
            {
                C1Template[i] = new CC1Template();
                C1Template[i].SetDefaultValues();
                C1Template[i].ObjectIndex = (uint)i;
            }
        }

        /// <summary>
        /// Sets the values.
        /// </summary>
        /// <param name="obj">The object.</param>
        public override void SetValues(CBaseObject obj)
        {
            // Anything that is not a CTemplateLibrary, including null, returns early and leaves
            // this object unchanged.
            if (obj == null || ((object)obj) as CTemplateLibrary == null)
            {
                return;
            }
            var newCTemplateLibrary = ((object)obj) as CTemplateLibrary;

            base.SetValues(newCTemplateLibrary);
            // Each template is copied through the CC1Template copy constructor, so the two
            // libraries share no template instances. The setter raises PropertyChanged, but the
            // dictionary still refers to the old templates until RebuildDictionary is called, as
            // the copy constructor does.
            C1Template = new CC1Template[newCTemplateLibrary.C1Template.Length];
            for (int i = 0; i < C1Template.Length; i++)
            {
                C1Template[i] = new CC1Template(newCTemplateLibrary.C1Template[i]);
            }
        }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public override bool Equals(Object other)
        {
            // A null or non-library argument gives false before any base comparison runs.
            var ctemplatelibrary = other as CTemplateLibrary;
            if (ctemplatelibrary == null)
                return false;

            // Equality needs both the base state and the template arrays to match element by
            // element, in the same order; the same templates in a different order compare unequal.
            return base.Equals(other) &&
                C1TemplateEquals(ctemplatelibrary._C1Template);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns></returns>
        public override Int32 GetHashCode()
        {
            // The hash uses only the base state. Two libraries that differ only in their templates
            // share a hash code, which is allowed, and libraries that are Equals have equal base
            // state, so they hash alike.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns></returns>
        public override bool IsValid()
        {
            return base.IsValid();
        }

        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        public override CBaseObject GetObject(CLocationID locationid) { return GetObjectFromChild(locationid); }
        /// <summary>
        /// Returns false for every input: ret is never changed, so no object is placed by location
        /// at this level.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool ret = false;

            if (locationid == null)
                return false;
            return ret;
        }
        /// <summary>
        /// Like SetObject, this returns false whatever the arguments, since ret is never assigned.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool ret = false;
            if (roomlocationid == null)
                return false;
            return ret;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <returns></returns>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object returnValue = null;

            var selObject = GetObject(locationid);

            // GetObject searches only the templates, but if the result were this library, calling
            // its GetValue would recurse into this method without end; the type check stops that
            // and yields null instead.
            if (selObject != null && (selObject as CTemplateLibrary) == null) //Make sure we are not passing ourselves
            {
                returnValue = selObject.GetValue(locationid, propertyid);
            }
            return returnValue;
        }

        /// <summary>
        /// Gets the room value.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <returns></returns>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object returnValue = null;

            var roomObject = GetRoomObject(roomlocationid);

            // The same self-check as GetValue, applied to the room lookup, so a room location that
            // resolves to a library returns null.
            if (roomObject != null && (roomObject as CTemplateLibrary) == null) //Make sure we are not passing ourselves
            {
                returnValue = roomObject.GetRoomValue(roomlocationid, propertyid);
            }
            return returnValue;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="stacklocationid">The locationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <returns></returns>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object returnValue = null;

            var selObject = GetStackObject(stacklocationid);

            // Stack lookups follow the same rule: a found child answers the query, while a library
            // result or no match gives null.
            if (selObject != null && (selObject as CTemplateLibrary) == null) //Make sure we are not passing ourselves
            {
                returnValue = selObject.GetStackValue(stacklocationid, propertyid);
            }
            return returnValue;
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool bRet = false;

            var selObject = GetObject(locationid);

            // An unresolved location returns false without writing anything.
            if (selObject != null)
            {
                if ((selObject as CTemplateLibrary) == null) //Make sure we are not setting ourselves
                {
                    bRet = selObject.SetValue(locationid, propertyid, value);
                }
                else
                {
                    // When the location resolves to a library, the write goes to the base class,
                    // which handles this object's own properties, instead of recursing.
                    bRet = base.SetValue(locationid, propertyid, value);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Sets the room value.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool bRet = false;

            var roomObject = GetRoomObject(roomlocationid);

            if (roomObject != null)
            {
                // Room writes mirror SetValue: a child handles its own write, a library result
                // falls to the base class, and no match gives false.
                if ((roomObject as CTemplateLibrary) == null) //Make sure we are not setting ourselves
                {
                    bRet = roomObject.SetRoomValue(roomlocationid, propertyid, value);
                }
                else
                {
                    bRet = base.SetRoomValue(roomlocationid, propertyid, value);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="stacklocationid">The locationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool bRet = false;

            var selObject = GetStackObject(stacklocationid);

            if (selObject != null)
            {
                // Stack writes follow the same three cases as SetValue and SetRoomValue.
                if ((selObject as CTemplateLibrary) == null) //Make sure we are not setting ourselves
                {
                    bRet = selObject.SetStackValue(stacklocationid, propertyid, value);
                }
                else
                {
                    bRet = base.SetStackValue(stacklocationid, propertyid, value);
                }
            }
            return bRet;
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns></returns>
        public override CBaseObject Clone()
        {
            // Cloning goes through the copy constructor, so the clone gets deep-copied templates
            // and its own rebuilt dictionary.
            return new CTemplateLibrary(this);
        }

        /// <summary>
        /// Gets the room object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            CBaseObject ret = null;

            if (ret == null)
            {
                // Templates are asked in array order, and the first non-null answer is returned.
                // With no templates, or no match, the result is null.
                foreach (var child in _C1Template)
                {
                    ret = child.GetRoomObject(locationid);
                    if (ret != null)
                        break;
                }
            }

            return ret;
        }
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool ret = false;
            // A null object is refused before any child is asked.
            if (obj == null)
                return false;
            if (!ret)
            {
                // The first template that accepts the object stops the search, so at most one
                // template takes it.
                foreach (var child in _C1Template)
                {
                    ret = child.SetRoomObjectByParent(parentlocationid, obj);
                    if (ret)
                        break;
                }
            }
            return ret;
        }
        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            bool ret = false;

            // Removal stops at the first template that reports success; the result is false when
            // the array is empty or no template matches.
            foreach (var child in _C1Template)
            {
                ret = child.RemoveRoomObject(parentlocationid, rmlocationid);
                if (ret)
                    break;
            }

            return ret;
        }

        /// <summary>
        /// throw away all nodes that aren't the one we're looking for or children of the one we're looking for
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        /// <param name="addNode">if set to <c>true</c> [add node].</param>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            // A null array is ignored and no template is updated.
            if (nodes == null)
                return;

            var nodesArray = nodes;
            // When addNode is set, a node naming this library by its ObjectIndex and DataType is
            // appended to a new array, and the caller's array is left as it was. Example: two
            // incoming nodes become three, with this library's node last.
            if (addNode)
            {
                nodesArray = nodes.Concat(new[]
                {
                    new CIDNode()
                    {
                        ObjectID = this.ObjectIndex,
                        Type = (uint)this.DataType
                    }
                }).ToArray();
            }

            foreach (var obj in _C1Template)
            {
                if (obj != null)
                {
                    // Each template always receives addNode and addParentNode as true, whatever
                    // the caller passed, so each one appends its own node to the path it is given.
                    obj.SetRoomLocationNodes(nodesArray, true, true);
                }
            }
        }

        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null)
                return;

            // Unlike the room version, the stack path adds no node for this library; the caller's
            // nodes and addNode flag go straight to each template.
            foreach (var obj in _C1Template)
            {
                if (obj != null)
                {
                    obj.SetStackLocationNodes(nodes, addNode);
                }
            }
        }
        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            CBaseObject ret = null;

            if (ret == null)
            {
                // First match in array order wins, as in GetRoomObject.
                foreach (var child in _C1Template)
                {
                    ret = child.GetStackObject(locationid);

                    if (ret != null)
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets the stack object.
        /// </summary>
        /// <param name="stacklocationid">The stacklocationid.</param>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool ret = false;

            // Returns false for every input; ret is never assigned, so stack placement is not
            // handled at this level.
            if (stacklocationid == null)
                return false;

            return ret;
        }

        /// <summary>
        /// Removes the object and children.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="exactMatch">if set to <c>true</c> [exact match].</param>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null)
                return;

            // The base class handles this object's own part first, then each template removes
            // matching objects within itself.
            base.RemoveObjectAndChildren(locationid, exactMatch);

            bool removeMyself = false;
            for (int i = 0; i < C1Template.Length; i++)
            {
                C1Template[i].RemoveObjectAndChildren(locationid, exactMatch);
            }

            if (removeMyself)
            {
                C1Template = C1Template.Where(x => x != null).ToArray();
            }
        }

        /// <summary>
        /// Sets the name of the object property by.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="obj">The object.</param>
        /// <returns></returns>
        public override bool SetObjectProperty(string name, object obj)
        {
            bool ret = true;
            switch (name)
            {
                case "C1Template":
                    // The cast throws InvalidCastException when obj is not a CC1Template array. A
                    // null obj casts without error, the setter ignores it, and the method still
                    // returns true.
                    C1Template = (CC1Template[])obj;
                    break;
                default:
                    ret = base.SetObjectProperty(name, obj);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Gets the name of the object property by.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        public override object GetObjectProperty(string name)
        {
            switch (name)
            {
                // Returns the live array, the same reference the C1Template getter gives.
                case "C1Template":
                    return C1Template;
                default:
                    return base.GetObjectProperty(name);
            }
        }

        /// <summary>
        /// Write myself out to XML
        /// </summary>
        /// <param name="rootNode">Root XElement</param>
        /// <param name="name">Optional Name</param>
        /// <returns>true on success</returns>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            // Without a parent there is nowhere to attach the element, so the method reports
            // failure.
            if (rootNode == null)
                return false;

            bool retVal;
            try
            {
                // With no name the element is TemplateLibrary; with name "Preset" it becomes
                // Preset_TemplateLibrary. XmlArrayIndex records this library's position when it is
                // written as one element of an array.
                var cTemplateLibrary_el = new XElement(string.IsNullOrEmpty(name) ? "TemplateLibrary" : (name + "_TemplateLibrary"));
                cTemplateLibrary_el.SetAttributeValue("XmlArrayIndex", index);

                // The element is only added to rootNode at the end, so an early return here or in
                // the template loop leaves rootNode with nothing from this call.
                retVal = base.ToXml(ref cTemplateLibrary_el);
                if (!retVal) return retVal;

                // Attributes kept from an earlier FromXml are written back, so data this class
                // does not read is preserved on a round trip.
                foreach (var attribute in _UnknownAttributes)
                {
                    cTemplateLibrary_el.SetAttributeValue(attribute.Name, attribute.Value);
                }
                // The count is written even when it is zero, so a reader sees an explicit template
                // count.
                cTemplateLibrary_el.SetAttributeValue("_C1TemplateCount", _C1TemplateCount);

                if (_C1TemplateCount > 0)
                {
                    var c1template_el = new XElement("C1Template");

                    // The loop runs to _C1TemplateCount rather than to the array length, so it
                    // relies on the count matching the array. Null slots are skipped, and each
                    // written template carries its array position as XmlArrayIndex.
                    for (uint i = 0; i < _C1TemplateCount; i++)
                    {
                        if (C1Template[i] != null)
                        {
                            retVal = C1Template[i].ToXml(ref c1template_el, "C1Template", i);
                            if (!retVal) return retVal;
                        }
                    }

                    cTemplateLibrary_el.Add(c1template_el);
                }
                // Unknown elements from the last read are appended after the templates, keeping
                // them in the output.
                foreach (var unknownNode in _UnknownNodes)
                {
                    cTemplateLibrary_el.Add(unknownNode);
                }

                rootNode.Add(cTemplateLibrary_el);
            }
            catch (ArgumentException)
            {
                // Only ArgumentException is turned into a false result; other exceptions from the
                // base class or the templates pass to the caller.
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Read values from XML
        /// </summary>
        /// <param name="rootNode">Root XElement</param>
        /// <param name="name">Optional Name</param>
        /// <returns>true on success</returns>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            // The property-type mapping is set up before anything is read, so the template FromXml
            // calls below can use it.
            Constants.InitPropertyTypeMapping(); //To speed up access to properties

            if (rootNode == null)
                return false;

            bool retVal = true;
            uint index = 0;

            // The unknown lists are cleared first, so a second load does not carry over attributes
            // or nodes from the first.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            foreach (var attribute in rootNode.Attributes())
            {
                switch (attribute.Name.LocalName)
                {
                    case "_C1TemplateCount":
                        // A blank count attribute leaves _C1TemplateCount unchanged. Text that is
                        // not a valid unsigned number makes Convert.ToUInt32 throw, and that
                        // exception is not caught here.
                        if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                            _C1TemplateCount = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    case "XmlArrayIndex":
                        if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                            index = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                        break;
                    default:
                        _UnknownAttributes.Add(attribute);
                        break;
                }
            }
            // Child elements are processed in document order. The base element and the template
            // list are the two names this class reads; everything else is kept as unknown.
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    case "BaseObject":
                    case "BaseObject_BaseObject":
                        // A failed base read aborts the whole load at once and returns false.
                        retVal = base.FromXml(node, "", isCopy, sendNotifications);
                        if (!retVal) return retVal;
                        break;
                    case "C1Template":
                    case "C1Template_C1Template":
                        // The count is capped at the number of child elements actually present.
                        // Example: a count attribute of 5 with 3 children gives a count of 3, and
                        // an array of length 3.
                        var templateNodeCount = (uint)node.Elements().Count();
                        if (_C1TemplateCount > templateNodeCount)
                        {
                            _C1TemplateCount = templateNodeCount;
                        }
                        // The array is only replaced when its length differs, so templates already
                        // in the right slots are updated in place through their own FromXml. The
                        // setter re-derives the count from the new length.
                        if (C1Template.Length != _C1TemplateCount)
                        {
                            C1Template = new CC1Template[_C1TemplateCount];
                        }

                        foreach (XElement subNode in node.Elements())
                        {
                            switch (subNode.Name.LocalName)
                            {
                                case "C1Template":
                                case "C1Template_C1Template":
                                    // Each template element must carry XmlArrayIndex, and the
                                    // index must fall inside the array. Otherwise the load stops
                                    // with false, and templates read before that point keep their
                                    // new values.
                                    var indexAttribute = subNode.Attributes("XmlArrayIndex").FirstOrDefault();
                                    if (indexAttribute == null)
                                        return false;
                                    index = Convert.ToUInt32(indexAttribute.Value, new CultureInfo("en-US"));
                                    if (index >= C1Template.Length)
                                        return false;
                                    // Empty slots get a fresh template before reading. Slots whose
                                    // index never appears in the XML keep their previous contents,
                                    // or stay null in a newly made array.
                                    if (C1Template[index] == null)
                                    {
                                        C1Template[index] = new CC1Template();
                                    }
                                    retVal = C1Template[index].FromXml(subNode, "", isCopy, sendNotifications);
                                    if (!retVal) return retVal;
                                    break;
                                default:
                                    _UnknownNodes.Add(node);
                                    break;
                            }
                        }
                        break;
                    default:
                        _UnknownNodes.Add(node);
                        break;
                }
            }
            // When the load ran with notifications off, notifications are turned back on here and
            // one change named CTemplateLibrary is raised for the whole load.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged("CTemplateLibrary");
            }

            return retVal;
        }

        /// <summary>
        /// Clears the extra nodes.
        /// Cleans up all memory in all child nodes allocated by the unknown node and unknown attribute lists.
        /// The ToXml and FromXml functions create a linked list of all unknown nodes and unknown attributes.
        /// These linked lists are used to preserve XSD versions.
        /// DiGuard and other non-DMS versions may use these functions to safely remove the linked lists 
        /// when they are noty needed.
        /// Failure to use this function, or this function's functionality when not needed will result in
        /// linked lists causing application failure when it is no longer being managed properly.
        /// </summary>
        public override void ClearExtraNodes()
        {
            // Only this library's own two lists are cleared; the templates' lists are not visited
            // by this method.
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets the C1 template array.
        /// </summary>
        private void SetC1TemplateArray()
        {
            // The array is rebuilt at the current count with a new template in every slot.
            // Assigning the field directly raises no PropertyChanged and adds nothing to the
            // dictionary.
            _C1Template = new CC1Template[_C1TemplateCount];
            for (int i = 0; i < _C1TemplateCount; i++)
            {
                _C1Template[i] = new CC1Template();
            }
        }

        /// <summary>
        /// C1s the template equals.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns></returns>
        public bool C1TemplateEquals(CC1Template[] other)
        {
            bool ret = true;

            // A null array, or one of a different length, is unequal at once; two empty arrays
            // compare equal because the loop never runs.
            if (other == null || C1Template.Length != other.Length)
            {
                return false;
            }
            for (int i = 0; i < other.Length; i++)
            {
                // Comparison stops at the first pair that differs, and the result is taken from
                // that pair.
                ret = C1Template[i].Equals(other[i]);
                if (!ret)
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Gets the object from child.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject ret = null;

            if (ret == null)
            {
                // Templates are searched in array order, and the first non-null result is
                // returned; null means no template holds the location.
                for (int i = 0; i < _C1Template.Length; i++)
                {
                    ret = C1Template[i].GetObject(locationid);
                    if (ret != null)
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Gets the object from child.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <returns></returns>
        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            CBaseObject ret = null;

            if (ret == null)
            {
                // Same first-match search as GetObjectFromChild, but through each template's room
                // lookup.
                for (int i = 0; i < _C1Template.Length; i++)
                {
                    ret = C1Template[i].GetRoomObject(roomlocationid);
                    if (ret != null)
                        break;
                }
            }
            return ret;
        }

        #endregion

        #region Methods

        public void ExtInitializer()
        {
            // The dictionary is rebuilt from the current array, and the whole index is replaced
            // rather than adjusted.
            RebuildDictionary();
        }

        /// <summary>
        /// Keeps the name index in step when a template is renamed. The dictionary key still holds
        /// the old name while the template's Name already holds the new one. So the search matches
        /// the sender by reference and returns the old key it is filed under. The template
        /// is then moved to its new name in the same group.
        /// </summary>
        private void Template_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of Name affects the index; every other property change is ignored
            // here.
            if (e.PropertyName == "Name")
            {
                // The group key is built from the sender's TemplateType and DeviceTypes. If no
                // group exists for that identifier, the dictionary indexer on the next line throws
                // KeyNotFoundException.
                var tid = new TemplateIdentifier(((CC1Template) sender).TemplateType,
                                                 (EDeviceTypes) ((CC1Template) sender).DeviceTypes);
                var oldKey = _TemplateDictionary[tid].Where(pair => pair.Value == (CC1Template)sender)
                                                     .Select(pair => pair.Key)
                                                     .FirstOrDefault();
                // FirstOrDefault gives null when the sender is not in this group, and an unchanged
                // key means no rename took place; in both cases nothing moves. Example: a template
                // filed as Mic A and renamed to Mic B gives oldKey Mic A, which differs from Name,
                // so the entry moves.
                if (!string.IsNullOrEmpty(oldKey) && oldKey != ((CC1Template)sender).Name)
                {
                    var tmplate = _TemplateDictionary[tid][oldKey];

                    // The old key is removed before the new one is added. Another template that
                    // already has the new name in this group is replaced, as in AddTemplate.
                    _TemplateDictionary[tid].Remove(oldKey);
                    // DeleteTemplate also removes the displaced template from the C1Template array
                    // and unsubscribes from it, so only the renamed template stays under that
                    // name.
                    if (_TemplateDictionary[tid].ContainsKey(tmplate.Name))
                        DeleteTemplate(tid, tmplate.Name);
                    _TemplateDictionary[tid].Add(tmplate.Name, tmplate);
                }
            }
        }

        /// <summary>
        /// The templates themselves are stored as CC1Template objects.  To facilitate faster searching and retrieval of 
        /// templates, I'm storing the actual templates in a dictionary, organized by "type" (i.e. the type of object that
        /// the template contains) and the device type that the template supports.  So for instance, the first level key's
        /// value could be "Microphone" and the secondary key could be "Standard" which would return a list of all templates 
        /// that contains microphone channels in a standard DMS device or preset.
        /// </summary>
        public Dictionary<TemplateIdentifier, Dictionary<string, CC1Template>> TemplateDictionary
        {
            // The live two-level dictionary is returned, not a copy. Changes made through it do
            // not update the C1Template array or the event subscriptions.
            get { return _TemplateDictionary; }
        }

        public bool AddTemplate(CBaseObject templateObject,
                                EDeviceTypes deviceTypes, 
                                string templateName,
                                string description)
        {
            // A null object or an empty name returns false before any template is built.
            if (templateObject == null || string.IsNullOrEmpty(templateName))
            {
                return false;
            }

            return AddTemplate(new CC1Template(templateObject, deviceTypes, templateName, description));
        }

        public bool AddTemplate(CC1Template template)
        {
            // AddTemplateToDictionary has already filed the template and dropped any same-named
            // template in its group from both the dictionary and the array. The Contains check
            // then removes this same instance if it is still in the array, so it is never held
            // twice. Example: with [A, B], adding A again drops A in the dictionary step, leaving
            // [B], and the append below gives [B, A].
            if (AddTemplateToDictionary(template))
            {
                //First remove it if it's already in there....
                if ((C1Template as IEnumerable<CC1Template>).Contains(template))
                {
                    C1Template = C1Template.Where(x => x != template).ToArray();
                }

                // Array.Resize works on the field directly, so this append raises no
                // PropertyChanged, and the count is set by hand to match. Example: a length of 2
                // becomes 3, and the new template sits at index 2.
                Array.Resize(ref _C1Template, _C1Template.Length + 1);
                _C1Template[_C1Template.Length - 1] = template;
                _C1TemplateCount = (uint)_C1Template.Length;

                return true;
            }

            return false;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tid"></param>
        /// <param name="templateName"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public bool CreateTemplate(TemplateIdentifier tid,
                                   string templateName,
                                   string description)
        {
            // This overload does not refuse an existing name: AddTemplate replaces a same-named
            // template in the group. The CBaseObject overload of CreateTemplate returns false in
            // that case instead.
            return AddTemplate(new CC1Template(tid.DataType, tid.DeviceTypes, templateName, description));
        }

        /// <summary>
        /// Checks to see if a template exists with the given identifier and template name.
        /// Returns true if it already exists, false otherwise.
        /// </summary>
        /// <param name="tid"></param>
        /// <param name="templateName"></param>
        /// <returns></returns>
        public bool TemplateExists(TemplateIdentifier tid,
                                   string templateName)
        {
            // Both levels must match, so an unknown group gives false without touching the inner
            // level. A null name makes the inner ContainsKey throw ArgumentNullException.
            return _TemplateDictionary.ContainsKey(tid) && 
                   _TemplateDictionary[tid].ContainsKey(templateName);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tid"></param>
        /// <param name="templateName"></param>
        public void DeleteTemplate(TemplateIdentifier tid,
                                   string templateName)
        {
            // A missing group or name makes this a no-op.
            if (_TemplateDictionary.ContainsKey(tid) &&
                _TemplateDictionary[tid].ContainsKey(templateName))
            {
                CC1Template removedTemplate = _TemplateDictionary[tid][templateName];

                // The template is removed from the array by reference, so another template that
                // only compares Equals to it stays in the array.
                C1Template = C1Template.Where(x => x != removedTemplate).ToArray();
                _C1TemplateCount = (uint)C1Template.Length;

                // Unsubscribing stops later renames of the removed template from reaching this
                // library's index.
                removedTemplate.PropertyChanged -= Template_PropertyChanged;
                _TemplateDictionary[tid].Remove(templateName);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public void RebuildDictionary()
        {
            // A new outer dictionary replaces the old one, so entries added to the old index by
            // any other route are dropped.
            _TemplateDictionary = new Dictionary<TemplateIdentifier, Dictionary<string, CC1Template>>();

            //First build the areas in the dictionary
            foreach (var templateIdentifier in SupportedTypes)
            {
                // ContainsKey protects against Add throwing if SupportedTypes holds two equal
                // identifiers.
                if (!_TemplateDictionary.ContainsKey(templateIdentifier))
                {
                    _TemplateDictionary.Add(templateIdentifier, new Dictionary<string, CC1Template>());
                }
            }

            //Now loop thru the templates and assign them to the appropriate place in the dictionary
            foreach (var cTemplate in C1Template)
            {
                // Templates are filed in array order, and a later template with the same name in
                // the same group replaces an earlier one, which DeleteTemplate also removes from
                // the array. foreach keeps iterating the array it started with even after that
                // replacement. Example: [X, Y] both named Mic1 in one group ends as [Y].
                AddTemplateToDictionary(cTemplate);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tid">required</param>
        /// <param name="templateName">required</param> 
        /// <returns></returns>
        public CC1Template GetTemplate(TemplateIdentifier tid,
                                       string templateName)
        {
            // An unknown group or name gives null instead of throwing.
            if (!TemplateExists(tid, templateName))
            {
                return null;
            }

            return _TemplateDictionary[tid][templateName];
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="templateObject"></param>
        /// <param name="deviceTypes"></param>
        /// <param name="templateName"></param>
        /// <param name="description"></param>
        /// <returns></returns>
        public bool CreateTemplate(CBaseObject templateObject,
                               EDeviceTypes deviceTypes,
                               string templateName,
                               string description)
        {
            // The group is taken from the object's DataType together with the device flags passed
            // in.
            var tid = new TemplateIdentifier(templateObject.DataType, deviceTypes);

            // Unlike the TemplateIdentifier overload, this one refuses a name already used in the
            // group and returns false.
            if (TemplateExists(tid, templateName))
            {
                return false;
            }

            if (!_TemplateDictionary.ContainsKey(tid))
            {
                _TemplateDictionary.Add(tid, new Dictionary<string, CC1Template>());
            }

            // The new template is added through AddTemplate, which files it in the dictionary and
            // in C1Template and subscribes to its PropertyChanged.
            return AddTemplate(new CC1Template(templateObject,
                                               deviceTypes,
                                               templateName,
                                               description));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tid"></param>
        /// <returns></returns>
        public List<CC1Template> GetTemplatesByIdentifier(TemplateIdentifier tid)
        {
            // A new list is returned on every call, so changing it does not alter the library. An
            // identifier with no group gives null.
            if (_TemplateDictionary.ContainsKey(tid))
            {
                return _TemplateDictionary[tid].Values.ToList();
            }

            return null;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public List<CC1Template> GetAllTemplates()
        {
            // The templates of every group are gathered into one new list. Their order follows the
            // dictionary's enumeration order, which the Dictionary type does not guarantee.
            var ret = new List<CC1Template>();
            foreach (var tid in _TemplateDictionary.Keys)
            {
               ret.AddRange(_TemplateDictionary[tid].Values.ToList()); 
            }

            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tid"></param>
        public static string GetTemplateGroupName(TemplateIdentifier tid)
        {
            // Config templates are grouped by device family rather than through the table below.
            // DeviceTypes is compared as a whole value, so a combination of flags such as
            // Timp|Zalviro falls to the default text.
            if (tid.DataType == Constants.EDataType.Config)
            {
                switch (tid.DeviceTypes)
                {
                    case EDeviceTypes.Timp:
                        return ExConstants.GroupHeaderTimpConfig;
                    case EDeviceTypes.Huddle:
                        return ExConstants.GroupHeaderHuddleConfig;
                    case EDeviceTypes.Zalviro:
                        return ExConstants.GroupHeaderZalviroConfig;
                    default:
                        return "Unknown Preset Type";
                }
            }

            // Every other data type is read from the group-name table; a type missing from it
            // throws KeyNotFoundException.
            return TemplateChannelGroupName[tid.DataType];
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tid"></param>
        /// <returns></returns>
        public static string GetTemplateBaseName(TemplateIdentifier tid)
        {
            // Config templates share one base name for every device type, so no device check is
            // needed, unlike the group name.
            if (tid.DataType == Constants.EDataType.Config)
            {
                return ExConstants.BaseNameConfig;
            }

            // Every other data type comes from the base-name table, and a type missing from it
            // throws KeyNotFoundException.
            return TemplateChannelBaseName[tid.DataType];
        }

        /// <summary>
        /// Adds the template to the dictionary, replacing any template of the same name
        /// </summary>
        /// <param name="template"></param>
        private bool AddTemplateToDictionary(CC1Template template)
        {
            // The key comes from the template's own Type and DeviceTypes, so each template is
            // filed in exactly one group. A group is created on demand for identifiers not listed
            // in SupportedTypes.
            var tid = new TemplateIdentifier((Constants.EDataType)(int)template.Type,
                                             (EDeviceTypes)(byte)template.DeviceTypes);

            if (!_TemplateDictionary.ContainsKey(tid))
            {
                _TemplateDictionary.Add(tid, new Dictionary<string, CC1Template>());
            }
            // A same-named template in the same group is replaced. DeleteTemplate removes it from
            // the array and the dictionary and unsubscribes it, while names in other groups are
            // not affected. A null Name throws ArgumentNullException in this check.
            if (TemplateExists(tid, template.Name))
            {
                //overwrite it...
                DeleteTemplate(tid, template.Name);
            }

            // The subscription is what lets Template_PropertyChanged move this entry when the
            // template is renamed. The method returns true whenever it completes.
            template.PropertyChanged += Template_PropertyChanged;
            _TemplateDictionary[tid].Add(template.Name, template);
            return true;
        }

        public void Dispose()
        {
            // SuppressFinalize tells the runtime that this object needs no finalization once it
            // has been disposed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Each template filed in the dictionary is unsubscribed, so their PropertyChanged
                // events no longer hold a delegate pointing back to this library.
                foreach (var cTid in _TemplateDictionary.Keys)
                {
                    foreach (var cTemplate in _TemplateDictionary[cTid].Values)
                    {
                        cTemplate.PropertyChanged -= Template_PropertyChanged;
                    }
                }

                // Only the count is reset here; the array and the dictionary keep their contents.
                _C1TemplateCount = 0;
            }
        }

        #endregion
    }
}
