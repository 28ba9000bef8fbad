/*
 * A meter subtype that adds almost no state of its own: it reports its data type as LevelInMeter,
 * sets MeterType to 9 while initialising, and otherwise hands copying, equality, validation and
 * property access to CMeter. Location lookups first check that this object's ID node path is a
 * prefix of the requested path, then either return this object or pass the request on to the child
 * lookup. XML round trips wrap the base meter element in a LevelInMeter element and keep any
 * attributes or child elements they do not recognise, so those are written back on the next save.
 * Stack, room-object and object setters here store nothing and report false.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Meter of type C LEVEL IN M.
    /// </summary>

    #region Documentation for C LEVEL IN M
    /*
    OBJECT TYPE HIERARCHIES ('CLevelInMeter' shown at the top and most derived object selected):
    CLevelInMeter
    	*CMeter
    		*CBaseObject (viz. ../Common/*CBaseObject*)

    BASE CLASS INITIALIZATION SEQUENCE - graphical illustration of the base class calling order:

    CLevelInMeter::CLevelInMeter()
    	CMeter::CMeter()
    		CBaseObject::CBaseObject()
    */
    #endregion

    public class CLevelInMeter : CMeter, INotifyPropertyChanged
    {
        #region Constructors

        /// <summary>
        /// The base constructors run first, then SetDefaultValues, then ExtInitializer;
        /// ExtInitializer comes last so its MeterType setting is not replaced by the defaults.
        /// </summary>
        public CLevelInMeter() : base()
        {
            SetDefaultValues();

            #region Extended Initializer
            //Extended constructor from: 'ExtInitializer_CLevelInMeter'
            ExtInitializer();
            #endregion
        }

        /// <summary>
        /// Chaining to this() applies defaults and ExtInitializer before the copy. ExtInitializer
        /// runs again after SetValues, so the MeterType setting is applied once more on top of the
        /// copied values.
        /// </summary>
        public CLevelInMeter(CLevelInMeter levelinmeter) : this()
        {
            SetValues(levelinmeter);

            #region Extended Copy Constructor
            //Extended constructor from: 'ExtLaunchCopier_CLevelInMeter'
            ExtInitializer();
            #endregion
        }

        /// <summary>
        /// Builds a default instance and appends its XML element to rootNode under the given name;
        /// nothing is read from rootNode.
        /// </summary>
        public CLevelInMeter(ref XElement rootNode, string name = "") : this()
        {
            ToXml(ref rootNode, name);
        }

        #endregion

        public override Constants.EDataType DataType
        {
            get
            {
                return Constants.EDataType.LevelInMeter;
            }
        }

        #region Methods

        public override void SetDefaultValues()
        {
            #region Properties

            base.SetDefaultValues();

            #endregion
        }

        /// <summary>
        /// A null source, or one that is not a CLevelInMeter, is ignored without error and leaves
        /// this object unchanged. Otherwise every field is copied by the base meter.
        /// </summary>
        public override void SetValues(CBaseObject obj)
        {
            #region Type Casting by Inheritance
            if (obj == null) { return; }
            CLevelInMeter lEVELINMETEROBJ;
            if ((lEVELINMETEROBJ = obj as CLevelInMeter) == null) { return; }
            #endregion

            #region Properties

            //Upcast
            base.SetValues(lEVELINMETEROBJ);

            #endregion
        }

        public override bool Equals(object other)
        {
            // The type test stops a plain CMeter with matching base fields from being equal to a
            // CLevelInMeter, even though base.Equals alone might accept it.
            return (other is CLevelInMeter && //Inherits from
                    base.Equals(other));
        }

        public override int GetHashCode()
        {
            // Equality here only adds a type test to the base comparison, so reusing the base hash
            // keeps equal objects hashing alike as long as the base pair is consistent.
            return base.GetHashCode();
        }

        /// <summary>
        /// Checks if the CBaseObject is consistent or screening reported violation.
        /// </summary>
        /// <returns>true if object initialized and consistent</returns>
        public override bool IsValid()
        {
            return base.IsValid();
        }

        /// <summary>
        /// With addNode set, the new path is the given parent path plus one node for this object
        /// (its ObjectIndex and the LevelInMeter type), e.g. a 2-node parent path becomes 3 nodes
        /// with this object last. The base is then called with addNode false so it does not append
        /// again. When addNode is false, nodes is only null-checked and the base receives the
        /// current LocationID path.
        /// </summary>
        public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            if (nodes == null) { return; }
            #region Append node

            if (addNode)
            {
                var idNodes = new CIDNode
                {
                    ObjectID = ObjectIndex,
                    Type = (uint)Constants.EDataType.LevelInMeter
                };


                // A new array one slot longer is filled, so the caller's array is never changed.
                CIDNode[] newSelfidnodes = new CIDNode[nodes.Length + 1];

                for (var i = 0; i < (nodes.Length); i++)
                {
                    newSelfidnodes[i] = nodes[i];
                }

                newSelfidnodes[newSelfidnodes.Length - 1] = idNodes;
                LocationID.IDNode = newSelfidnodes;
            }
            #endregion
            //Upcast
            base.SetLocationNodes(LocationID.IDNode, false);
        }

        public override CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject obj = null;
            if (locationid == null) { return obj; }

            var selfLocationId = LocationID;
            // If this object's path is longer than the requested one, the target cannot be this
            // object or lie beneath it.
            if (selfLocationId.IDNode.Length > (locationid.IDNode.Length))
            {
                return obj;
            }
            // Example: with self path [A,B], a request for [A,B] returns this object, [A,B,C] goes
            // to child lookup, and [A,X,C] returns null at the prefix check.
            var same = true;
            for (ushort i = 0; i < selfLocationId.IDNode.Length; i++)
            {
                if (!selfLocationId.IDNode[i].Equals(
                locationid.IDNode[i]))
                {
                    same = false;
                    break;
                }
            }
            if (!same) { return obj; }
            //Determine if this or child is proper location
            if (locationid.IDNode.Length > selfLocationId.IDNode.Length)
            {
                //It must be by some child
                obj = GetObjectFromChild(locationid);
            }
            else
            {
                obj = this;
            }

            return obj;
        }

        /// <summary>
        /// Nothing is stored here; the result is false for a null location and also false
        /// otherwise.
        /// </summary>
        public override bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            var status = false;
            if (locationid == null) { return false; }


            return status;
        }


        /// <summary>
        /// As with SetObject, no room object is stored and the result is always false.
        /// </summary>
        public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            var status = false;
            if (roomlocationid == null) { return false; }


            return status;
        }


        /// <summary>
        /// The location is resolved first; only when it resolves to a CLevelInMeter is the original
        /// location id and property id passed to the base, otherwise the result is null.
        /// </summary>
        public override object GetValue(CLocationID locationid, uint propertyid)
        {
            object obj = null;
            var levelinmeterobj = GetObject(locationid);
            if (levelinmeterobj != null) //Ignore null object
            {
                if (levelinmeterobj is CLevelInMeter lEVELINMETEROBJ)
                {
                    obj = base.GetValue(locationid, propertyid);
                }
            }

            return obj;
        }

        /// <summary>
        /// Same pattern as GetValue, but resolved through the room path.
        /// </summary>
        public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object obj = null;
            var levelinmeterobj = GetRoomObject(roomlocationid);
            if (levelinmeterobj != null) //Ignore null object
            {
                if (levelinmeterobj is CLevelInMeter lEVELINMETEROBJ)
                {
                    obj = base.GetRoomValue(roomlocationid, propertyid);
                }
            }

            return obj;
        }

        /// <summary>
        /// GetStackObject in this class returns null, so on this class the call ends with null.
        /// </summary>
        public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object obj = null;
            var levelinmeterobj = GetStackObject(stacklocationid);
            if (levelinmeterobj != null) //Ignore null object
            {
                if (levelinmeterobj is CLevelInMeter lEVELINMETEROBJ)
                {
                    obj = base.GetStackValue(stacklocationid, propertyid);
                }
            }

            return obj;
        }

        /// <summary>
        /// Returns false unless the location resolves to a CLevelInMeter, in which case the base
        /// performs the write and reports its own status.
        /// </summary>
        public override bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool status = false;
            var levelinmeterobj = GetObject(locationid);
            if (levelinmeterobj != null) //Ignore null object
            {
                if (levelinmeterobj is CLevelInMeter lEVELINMETEROBJ)
                {
                    status = base.SetValue(locationid, propertyid, value);
                }
            }

            return status;
        }

        public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool status = false;
            var levelinmeterobj = GetRoomObject(roomlocationid);
            if (levelinmeterobj != null) //Ignore null object
            {
                if (levelinmeterobj is CLevelInMeter lEVELINMETEROBJ)
                {
                    status = base.SetRoomValue(roomlocationid, propertyid, value);
                }
            }

            return status;
        }

        /// <summary>
        /// Because GetStackObject returns null here, this returns false on this class.
        /// </summary>
        public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool status = false;
            var levelinmeterobj = GetStackObject(stacklocationid);
            if (levelinmeterobj != null) //Ignore null object
            {
                if (levelinmeterobj is CLevelInMeter lEVELINMETEROBJ)
                {
                    status = base.SetStackValue(stacklocationid, propertyid, value);
                }
            }

            return status;
        }

        /// <summary>
        /// Goes through the copy constructor, so the clone receives defaults, copied values and the
        /// ExtInitializer settings in that order.
        /// </summary>
        public override CBaseObject Clone()
        {
            return new CLevelInMeter(this);
        }

        public override CBaseObject GetRoomObject(CLocationID locationid)
        {
            return base.GetRoomObject(locationid);
        }


        /// <summary>
        /// Returns false for a null object and also false otherwise; no room object is attached.
        /// </summary>
        public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            CLocationID parentObjectLID = parentlocationid;
            bool status = false;
            if (obj == null) { return false; }
            RoomLocationID.Equals(parentObjectLID);

            return status;

        }


        public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return false;
        }


        /// <summary>
        /// Appends this object's own ID node (the last node of LocationID) to the room path, e.g.
        /// room path [R1,R2] becomes [R1,R2,Self]. LocationID must already hold at least one node,
        /// so SetLocationNodes has to have run first, or the index throws.
        /// </summary>
        public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) { return; }
            var arraynodes = nodes;
            if (addNode)
            {
                arraynodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
            }
            //Upcast
            base.SetRoomLocationNodes(arraynodes, false);
        }

        /// <summary>
        /// Stack locations are not tracked for this type; the call does nothing.
        /// </summary>
        public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
        }

        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }

        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool status = false;
            if (stacklocationid == null) { return false; }

            return status;
        }

        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            if (locationid == null) { return; }

            base.RemoveObjectAndChildren(locationid, exactMatch);
        }

        public override bool SetObjectProperty(string name, object obj)
        {
            return base.SetObjectProperty(name, obj);
        }

        public override object GetObjectProperty(string name)
        {
            return base.GetObjectProperty(name);
        }

        #region XML

        /// <summary>
        /// The element is named "LevelInMeter", or for example "Tank_LevelInMeter" when name is
        /// "Tank". XmlArrayIndex records the index. The base writes its content into this new
        /// element first. If the base fails, nothing is appended. Because appending to rootNode is
        /// the last step, an ArgumentException leaves rootNode unchanged.
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null) { return false; }

            try
            {
                XElement LevelInMeter = new XElement(String.IsNullOrEmpty(name) ? "LevelInMeter" : (name + "_LevelInMeter"));
                LevelInMeter.SetAttributeValue("XmlArrayIndex", index);
                bool status = base.ToXml(ref LevelInMeter);
                if (!status) { return status; }
                // SetAttributeValue replaces an existing attribute of the same name, so a
                // preserved attribute overrides one the base wrote under that name.
                foreach (XAttribute attr in _UnknownAttributes)
                {
                    LevelInMeter.SetAttributeValue(attr.Name, attr.Value); // Preserve unknown attribute
                }
                foreach (XElement node in _UnknownNodes)
                {
                    LevelInMeter.Add(node); // Preserve unknown nodes
                }

                #region Append

                rootNode.Add(LevelInMeter);

                #endregion
            }
            catch (ArgumentException)
            {
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The preserved lists are cleared first, so loading twice does not pile up stale unknowns.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, Boolean sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null) { return false; }
            var status = true;

            #region Attributes
            _UnknownAttributes.Clear(); // Clear previous state.
            _UnknownNodes.Clear(); // Clear previous state.
            foreach (XAttribute attr in rootNode.Attributes())
            {
                // XmlArrayIndex is skipped rather than kept as unknown, so ToXml writes a fresh
                // value. The value is converted with en-US rules, and text that is not an unsigned
                // 32-bit number makes Convert throw.
                if (attr.Name.LocalName == "XmlArrayIndex") { if (!String.IsNullOrEmpty(attr.Value) && (!String.IsNullOrWhiteSpace(attr.Value))) { Convert.ToUInt32(attr.Value, (System.IFormatProvider)new System.Globalization.CultureInfo("en-US")); } continue; } //Get the Index of the Array instance

                _UnknownAttributes.Add(attr); // Preserve unknown attributes for future saving
            }
            #endregion

            #region Sub-Objects
            // Both "Meter" and "Meter_Meter" elements are loaded by the base with an empty name.
            // The first failure returns false at once, and elements seen before it stay in the
            // unknown list.
            foreach (XElement element in rootNode.Elements())
            {
                switch (element.Name.LocalName)
                {
                    case "Meter":
                    case "Meter_Meter":
                        {
                            status = base.FromXml(element, "", isCopy, sendNotifications); if (!status) { return status; }

                            break;
                        }

                    default:
                        {
                            _UnknownNodes.Add(element); // Preserve unknown nodes for future saing
                            break;
                        }

                }
            }

            #endregion

            // After a load without notifications, this sets _SendNotification to true and raises a
            // single change event named after the class.
            if (!sendNotifications)
            {
                _SendNotification = true;
                OnPropertyChanged(nameof(CLevelInMeter));
            }
            return status;
        }

        /// <summary>
        /// After this call, the next ToXml writes only the content this class and its base
        /// understand.
        /// </summary>
        public override void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
        }
        #endregion

        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            CBaseObject obj = null;
            obj = base.GetObjectFromChild(locationid);
            return obj;
        }

        protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            object obj = null;
            obj = base.GetRoomObjectFromChild(roomlocationid);
            return obj;
        }

        #endregion

        /// <summary>
        /// MeterType is set before the base initializer runs. This method runs from every
        /// constructor, twice for a copy.
        /// </summary>
        public override void ExtInitializer()
        {
            //Set defaults from Condition(s)
            MeterType = ((byte)(9));
            base.ExtInitializer();
        }
    }
}
