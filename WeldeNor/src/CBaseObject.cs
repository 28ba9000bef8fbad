using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// Base for protocol data objects. It holds the ordering index, keeps XML content it does not
    /// recognise across a load and save, and raises PropertyChanged.
    /// </summary>
    public class CBaseObject : System.ComponentModel.INotifyPropertyChanged
    {
        private uint _ObjectIndex;

        /// <summary>
        /// Child elements FromXml does not recognise. ToXml writes them back, so a load followed by
        /// a save keeps them.
        /// </summary>
        protected List<XNode> _UnknownNodes = new List<XNode>();
        /// <summary>
        /// Attributes other than ObjectIndex and XmlArrayIndex, kept and written back the same way.
        /// </summary>
        protected List<XAttribute> _UnknownAttributes = new List<XAttribute>();
        /// <summary>
        /// What this class's own element holds beyond ObjectIndex and XmlArrayIndex. A derived
        /// class writes that element as its "BaseObject" child; keeping these apart stops the
        /// derived class's unknown content from being cleared by, or copied into, that child.
        /// </summary>
        private List<XNode> _BaseUnknownNodes = new List<XNode>();
        private List<XAttribute> _BaseUnknownAttributes = new List<XAttribute>();
        /// <summary>
        /// When false, OnPropertyChanged raises nothing.
        /// </summary>
        protected bool _SendNotification = true;

        /// <summary>
        /// The attribute that holds an element's position when it is written as part of an array.
        /// </summary>
        public const string XmlArrayIndexAttribute = "XmlArrayIndex";

        // Constructor
        public CBaseObject()
        {
            // SetDefaultValues is virtual, so an override runs from here before the derived
            // constructor's body has run.
            SetDefaultValues();
        }

        // Constructor
        public CBaseObject(CBaseObject baseobject)
            : this()
        {
            // A null baseobject leaves the defaults in place.
            SetValues(baseobject);
        }


        /// <summary>
        /// Writes this object's default values into rootNode; nothing is read from it.
        /// </summary>
        public CBaseObject(ref XElement rootNode, string name = "")
            : this()
        {
            ToXml(ref rootNode, name);
        }

        public virtual Constants.EDataType DataType
        {
            get { return Constants.EDataType.BaseObject; }
        }

        //ObjectIndex - The value used to order a set of objects.
        //The usage of the ObjectIndex is very flexible and can serve multiple purposes. It can be used
        //as an alarm priority, the order/index of objects in a list, etc. Leaving this value at a default 
        //of 0 is typically recommended.
        public virtual uint ObjectIndex
        {
            get { return _ObjectIndex; }

            set
            {
                // Assigning the stored value returns here and raises no PropertyChanged.
                if (value == _ObjectIndex) { return; }

                uint w_value = value;

                // Out-of-range values are clamped, not rejected: 70000 is stored as 65535.
                if (w_value > ObjectIndexMax)
                {
                    w_value = ObjectIndexMax;
                }

                // With ObjectIndexMin at 0, a uint never falls below it.
                if (w_value < ObjectIndexMin)
                {
                    w_value = ObjectIndexMin;
                }

                // After clamping only the step check can fail. With an increment of 1, every
                // clamped value passes.
                if (IsValidObjectIndex(w_value))
                {
                    _ObjectIndex = w_value;
                }

                OnPropertyChanged();
            }
        }

        #region ObjectIndex Static Members

        public static uint ObjectIndexMax { get { return 65535; } }

        public static uint ObjectIndexMin { get { return 0; } }

        public static uint ObjectIndexDefault { get { return 0; } }

        public static uint ObjectIndexIncrement { get { return 1; } }

        public static byte ObjectIndexPrecision { get { return 1; } }

        public static bool ObjectIndexReadOnly { get { return false; } }

        public static uint ObjectIndexArrayCount { get { return 0; } }

        public static string ObjectIndexDescription
        {
            get
            {
                return "ObjectIndex is the value used to order a set of objects.";
            }
        }

        /// <summary>
        /// Id 153 selects ObjectIndex in GetValue and SetValue and in their room and stack forms.
        /// </summary>
        public static uint ObjectIndexPropertyID { get { return 153; } }
        #endregion


        // Functions
        public virtual void SetDefaultValues()
        {
            // Goes through the setter, so clamping and PropertyChanged apply.
            ObjectIndex = CBaseObject.ObjectIndexDefault;


        }


        public virtual void SetValues(CBaseObject obj)
        {
            CBaseObject other = obj;

            if (other == null)
            {
                return;
            }

            this.ObjectIndex = other.ObjectIndex;



        }


        // Is 'this' equal to the passed in object?
        // Would allow derived classes to compare DEFINE and FUNCTION and all other values

        public override bool Equals(object other)
        {
            CBaseObject otherobj = other as CBaseObject;

            // Compares only ObjectIndex, so two objects of different derived types with the same
            // index are equal here.
            return otherobj != null && ObjectIndex == otherobj.ObjectIndex;
        }

        public override int GetHashCode()
        {
            return ObjectIndex.GetHashCode();
        }

        // Return true if this base object is valid, false otherwise.
        // should be overridden by derived classes
        public virtual bool IsValid()
        {
            bool w_isvalid = true;

            if (!IsValidObjectIndex(ObjectIndex))
            {
                w_isvalid = false;
            }

            return w_isvalid;
        }

        // Start recursive functions - overriden by objects


        // Get an object pointer from the passed in locationid
        public virtual CBaseObject GetObject(CLocationID locationid)
        {
            CBaseObject w_obj = GetObjectFromChild(locationid);

            return w_obj;
        }


        // Set an object pointer bassed on the passed in locationid
        public virtual bool SetObject(CLocationID locationid, CBaseObject obj)
        {
            bool w_set = false;

            // Check for matching type and bail out if there's not
            if (locationid == null)
            {
                // The base class holds no children, so SetObject always returns false here.
                return false;
            }





            return w_set;
        }


        // SetRoomObject Function
        public virtual bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
        {
            bool w_set = false;

            // Check for matching type and bail out if there's not
            if (roomlocationid == null)
            {
                return false;
            }

            return w_set;
        }

        // GetValue Function
        public virtual object GetValue(CLocationID locationid, uint propertyid)
        {
            object w_value = null;
            // The located object only decides whether a value is returned; ObjectIndex is read
            // from this instance. The base GetObject returns null, so this returns null unless a
            // derived class overrides it.
            object w_object = GetObject(locationid);

            if (w_object != null && w_object is CBaseObject)
            {
                // Get value from here - a public property from this class
                if (propertyid == CBaseObject.ObjectIndexPropertyID)
                {
                    w_value = ObjectIndex;
                }
            }

            return w_value;
        }


        // GetRoomValue Function
        public virtual object GetRoomValue(CLocationID roomlocationid, uint propertyid)
        {
            object w_value = null;
            // The base GetRoomObject returns null, so this returns null unless a derived class
            // overrides it.
            object w_object = GetRoomObject(roomlocationid);

            if (w_object != null && w_object is CBaseObject)
            {
                // Get value from here - a public property from this class
                if (propertyid == CBaseObject.ObjectIndexPropertyID)
                {
                    w_value = ObjectIndex;
                }
            }

            return w_value;
        }

        // GetStackValue Function
        public virtual object GetStackValue(CLocationID stacklocationid, uint propertyid)
        {
            object w_value = null;
            // The base GetStackObject returns null, so this returns null unless a derived class
            // overrides it.
            object w_object = GetStackObject(stacklocationid);

            if (w_object != null && w_object is CBaseObject)
            {
                // Get value from here - a public property from this class
                if (propertyid == CBaseObject.ObjectIndexPropertyID)
                {
                    w_value = ObjectIndex;
                }
            }

            return w_value;
        }


        // SetValue Function
        // locationid locates the id path to the class which contains the property
        //         being set.  It could be something like this CChannel(5).SolObject(2).Opacity
        //         where CChannel(5) and SolObject(2) are both IDNodes that result in the correct 
        //         class being located.  The propertyid is 'Opacity' and informs the code what
        //         value to set at the end.
        public virtual bool SetValue(CLocationID locationid, uint propertyid, object value)
        {
            bool w_set = false;
            object w_object = GetObject(locationid);

            if (w_object != null && w_object is CBaseObject)
            {
                if (propertyid == CBaseObject.ObjectIndexPropertyID)
                {
                    // Convert.ToUInt32 with en-US culture turns "42" into 42 and null into 0, and
                    // throws on a negative or non-numeric value. The setter then clamps, so 70000
                    // is stored as 65535.
                    ObjectIndex = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));

                    w_set = true;
                }
                else
                {
                    // Do code here to set an attribute in this class before falling through

                    w_set = true;
                }
            }

            // Any other property id also returns true once the object is found.
            return w_set;
        }


        // SetRoomValue Function
        public virtual bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
        {
            bool w_set = false;
            object w_object = GetRoomObject(roomlocationid);

            if (w_object != null && w_object is CBaseObject)
            {
                if (propertyid == CBaseObject.ObjectIndexPropertyID)
                {
                    ObjectIndex = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));

                    w_set = true;
                }
                else
                {
                    // Do code here to set an attribute in this class before falling through

                    w_set = true;
                }
            }

            return w_set;
        }

        // SetStackValue Function
        public virtual bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
        {
            bool w_set = false;
            object w_object = GetStackObject(stacklocationid);

            if (w_object != null && w_object is CBaseObject)
            {
                if (propertyid == CBaseObject.ObjectIndexPropertyID)
                {
                    ObjectIndex = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));

                    w_set = true;
                }
                else
                {
                    // Do code here to set an attribute in this class before falling through

                    w_set = true;
                }
            }

            return w_set;
        }


        // Clone will copy .. no reference to this - nothing changes in external application after clone since it is 
        // copied and is a new instance.
        public virtual CBaseObject Clone()
        {
            // Always creates a CBaseObject, so a derived class needs its own Clone to get a copy
            // of its own type.
            return new CBaseObject(this);
        }


        // GetRoomObject Function
        public virtual CBaseObject GetRoomObject(CLocationID locationid)
        {
            //Look for Room objects here and return them
            //First room object added is the RoomLocationId.1 and all sub room objects
            //would increment the RoomLocationId number 1,2,3,4..
            //If not found here call GetRoomObjectFromChild so other objects below
            //can be checked.
            return null;
        }

        public virtual bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
        {
            bool w_set = false;

            if (obj == null)
            {
                return false;
            }

            return w_set;
        }



        public virtual bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
        {
            return false;
        }


        /// <summary>
        /// Sets the CBaseObject.RoomLocationID. This is normally only used when building a Room Database and
        /// should never be called when constructing a Patch Database. The result of this call has undefined
        /// results when being used on a CPatch object.
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="addNode"></param>
        /// <param name="addParentNode"></param>
        public virtual void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
        {
            if (nodes == null) { return; }
            if (addNode == true)
            {
                nodes = nodes.Concat(new CIDNode[] { new CIDNode() { ObjectID = ObjectIndex, Type = (UInt32)this.DataType } }).ToArray();
            }
        }

        /// <summary>
        /// Sets the stack location nodes.
        /// </summary>
        /// <param name="nodes"></param>
        /// <param name="addNode"></param>
        public virtual void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
        {
            //This is here for baseclass inheritance and will be overridden as needed.
        }

        // GetStackObject Function
        public virtual CBaseObject GetStackObject(CLocationID locationid)
        {
            return null;
        }

        //Locate the room below until none are found, when none are found, then set this object at
        //this location. - or just return false

        public virtual bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool w_set = false;

            // Check for matching type and bail out if there's not
            if (stacklocationid == null)
            {
                return false;
            }




            return w_set;
        }

        // RemoveObjectAndChildren Function
        public virtual void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false) //3.0 -add option so that when removing the leaflet address and leafletat, only the primary object is removed and not any children.
        {
            if (locationid == null)
            {
                return;
            }



        }



        //DMS 3.0 added.  - used for paths (just like a name/value pair) and not for any logic... To be used by interface only.
        public virtual bool SetObjectProperty(string name, object obj)
        {
            bool w_set = true;
            if (name == "ObjectIndex")
            {
                // Unboxing cast: obj must be a boxed uint. A boxed int throws InvalidCastException
                // and null throws NullReferenceException. Names are matched case-sensitively.
                ObjectIndex = (uint)obj;
            }
            else
            {
                w_set = false;
            }
            return w_set;
        }
        public virtual object GetObjectProperty(string name)
        {
            if (name == "ObjectIndex")
            {
                return ObjectIndex;
            }
            else
            {
                return null;
            }
        }



        /// <summary>
        /// Writes this instance's values to the specified XML node.
        /// </summary>
        /// <param name="rootNode">The root node to insert the data.</param>
        /// <param name="name">The friendly name of the property; used in the XML file.</param>
        /// <returns>True if successful, otherwise false.</returns>
        public virtual bool ToXml(ref XElement rootNode, string name = "", uint index = 0) //DMS 3.0 changed signature to accept index instead of ref XmlDocument xmldoc
        {
            bool w_success = true;

            // A null rootNode writes nothing and returns false.
            if (rootNode == null) { return false; }

            try
            {
                // The element is named "BaseObject", or for example "Alarm_BaseObject" when name
                // is "Alarm".
                XElement xmlnode = new XElement((string.IsNullOrEmpty(name)) ? "BaseObject" : (name + "_" + "BaseObject"));

                // index is the element's position when it is written as part of an array.
                xmlnode.SetAttributeValue("XmlArrayIndex", index);

                xmlnode.SetAttributeValue("ObjectIndex", ObjectIndex);

                foreach (var attribute in _BaseUnknownAttributes)
                {
                    xmlnode.SetAttributeValue(attribute.Name, attribute.Value);
                }

                foreach (var node in _BaseUnknownNodes)
                {
                    // XContainer.Add copies an element that already has a parent. The kept nodes
                    // therefore stay in the document they were read from, and every call writes a
                    // fresh copy of them.
                    xmlnode.Add(node);
                }

                // The element is attached only once fully built, so an ArgumentException leaves
                // rootNode unchanged.
                rootNode.Add(xmlnode);
            }
            catch (ArgumentException)
            {
                w_success = false;
            }
            return w_success;
        }

        /// <summary>
        /// Set the values for this instance by the passed in XmlNode.
        /// </summary>
        /// <param name="node">The node to pull data from.</param>
        /// <param name="name">The friendly name of the property to parse (not used here).</param>
        /// <param name="isCopy">Whether to copy</param>
        /// <param name="sendNotifications">Whether to send notifications that properties have been changed as they are read in.</param>
        /// <returns>True if successful, otherwise false.</returns>
        /// <remarks>This function will not set LocationID because that should be a constant.
        /// RoomLocationID is set manually by the function that created this object.</remarks>
        public virtual bool FromXml(System.Xml.Linq.XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();

            if (rootNode == null) { return false; }

            //Read ObjectIndex value
            bool w_success = true;

            // Undefined XML tags should be stored and reassigned to the new file
            _BaseUnknownAttributes.Clear();
            // Both lists are cleared before reading so a second load does not keep extras from the
            // previous document.
            _BaseUnknownNodes.Clear();

            // With notifications off, ObjectIndex changes made while reading raise nothing. A
            // single "CBaseObject" change is raised at the end instead.
            if (!sendNotifications)
            {
                _SendNotification = false;
            }

            // Work the attributes for unknown tags and get known tags
            foreach (XAttribute attribute in rootNode.Attributes())
            {
                // Attributes are matched by local name, so a namespace prefix on ObjectIndex is
                // ignored and ToXml writes it back without one.
                switch (attribute.Name.LocalName)
                {
                    case "ObjectIndex":
                        {
                            // A blank attribute leaves the current ObjectIndex as it is.
                            if (String.IsNullOrEmpty(attribute.Value) || String.IsNullOrWhiteSpace(attribute.Value))
                            {
                                break;
                            }
                            // The setter clamps values above 65535. "-1" throws OverflowException
                            // and non-numeric text throws FormatException out of FromXml.
                            ObjectIndex = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                            break;
                        }
                    case "XmlArrayIndex":
                        {
                            if (String.IsNullOrEmpty(attribute.Value) || String.IsNullOrWhiteSpace(attribute.Value))
                            {
                                break;
                            }
                            uint XmlidIndex = Convert.ToUInt32(attribute.Value, new System.Globalization.CultureInfo("en-US"));
                            break;
                        }
                    default:
                        // Every other attribute is kept as is, to be written back by ToXml.
                        _BaseUnknownAttributes.Add(attribute);
                        break;
                }
            }

            // Get all nodes that we don't recognize
            foreach (XElement node in rootNode.Elements())
            {
                switch (node.Name.LocalName)
                {
                    default:
                        // This class reads no child elements, so every one is kept.
                        _BaseUnknownNodes.Add(node);
                        break;
                }
            }

            if (!sendNotifications)
            {
                _SendNotification = true;
                // Listeners that filter on "ObjectIndex" do not see this aggregate event. With
                // sendNotifications true, each change is raised under its own name instead.
                OnPropertyChanged("CBaseObject");
            }

            return w_success;
        }

        /// <summary>
        /// After this, ToXml writes only ObjectIndex and XmlArrayIndex.
        /// </summary>
        public virtual void ClearExtraNodes()
        {
            _UnknownNodes.Clear();
            _UnknownAttributes.Clear();
            _BaseUnknownNodes.Clear();
            _BaseUnknownAttributes.Clear();
        }

        /// <summary>
        /// Determines if an object index is valid to be assigned to ObjectIndex.
        /// </summary>
        /// <param name="objectindex"></param>
        /// <returns></returns>
        protected static bool IsValidObjectIndex(uint objectindex)
        {
            bool w_isvalid = true;

            if (objectindex < CBaseObject.ObjectIndexMin || objectindex > CBaseObject.ObjectIndexMax)
            {
                w_isvalid = false;
            }
            else if ((objectindex % CBaseObject.ObjectIndexIncrement != 0) && objectindex != CBaseObject.ObjectIndexMax)
            {
                w_isvalid = false;
            }

            return w_isvalid;
        }


        #region Helper Functions
        // GetObjectFromChild Function
        protected virtual CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            //If we get here, and we have a child, it is NOT our specific child, unless the specific child
            //is a CBaseObject, which makes no sense,

            return null;
        }

        // GetRoomObjectFromChild Function
        protected virtual object GetRoomObjectFromChild(CLocationID roomlocationid)
        {
            //If we get here, and we have a child, it is NOT our specific child, unless the specific child
            //is a CBaseObject, which makes no sense,

            return null;
        }

        /// <summary>
        /// On failure nothing is added to node. On success the text goes into an "ObjectData" CDATA
        /// child, so the markup stays unparsed in the document.
        /// </summary>
        protected bool LoadObjectDataToNode(object objectData, ref XElement node)
        {
            string stringValue = string.Empty;
            // stringValue starts empty, so ObjectToXElement writes rather than appends.
            bool result = ObjectToXElement(objectData, ref stringValue);

            if (result)
            {
                node.Add(new XElement("ObjectData", new XCData(stringValue)));
            }

            return result;
        }

        /// <summary>
        /// Returns the single converted value when the text has no &lt;Array&gt; tag and yields one
        /// item. Otherwise it returns an array typed by the first item's type, so two CFoo items
        /// give a CFoo[2]. It returns null if nothing converts or an array item is null.
        /// </summary>
        protected object NodeToObjectData(string value, uint propertyID)
        {
            var convertedObjects = StringToObjectData(value, propertyID);
            if (convertedObjects != null)
            {
                // StringToObjectData is a lazy iterator, so its result is turned into an array
                // once. Enumerating the sequence again would parse the text again.
                var convertedArray = convertedObjects as object[] ?? convertedObjects.ToArray();
                if (convertedArray.Any())
                {
                    // The Regex serves as a plain substring search for "<Array>".
                    if (!Regex.IsMatch(value, "<" + "Array" + ">") && convertedArray.Count() == 1)
                    {
                        object result = convertedArray.First();
                        if (result != null) { return result; }
                    }
                    else if (!convertedArray.Any(x => x == null))
                    {
                        Array result = Array.CreateInstance(
                            convertedArray.ToArray().Select(x => x.GetType()).ToArray().FirstOrDefault(), convertedArray.Count());
                        Array.Copy(convertedArray.ToArray(), result, convertedArray.Count());
                        return result;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Because this is an iterator, nothing runs until the result is enumerated. Parse and
        /// conversion exceptions come out of that enumeration, not out of this call.
        /// </summary>
        protected IEnumerable<object> StringToObjectData(string value, uint propertyID)
        {
            // Any text containing a tag-like pair is parsed as XML. A plain string that happens to
            // contain one is parsed too, and XElement.Parse throws if it is not well-formed.
            if (Regex.IsMatch(value, @"<.+?>"))
            {
                XElement xmlTree = XElement.Parse(value);
                foreach (XElement element in xmlTree.Nodes())
                {
                    if (element.Name == "Array")
                    {
                        foreach (object subVal in StringToObjectData(element.Value, propertyID))
                        {
                            yield return subVal;
                        }
                    }
                    else
                    {
                        // Inside an <Array> wrapper, each child is named after its class, and the
                        // class is looked up in CBaseObject's namespace. Activator needs a public
                        // parameterless constructor, and a type that is not a CBaseObject yields
                        // nothing.
                        Type objectType = Type.GetType(typeof(CBaseObject).Namespace + "." + element.Name.LocalName);
                        if (objectType != null)
                        {
                            object parsedObject = Activator.CreateInstance(objectType);
                            CBaseObject baseObject = parsedObject as CBaseObject;
                            if (baseObject != null)
                            {
                                // A failed load yields null, which makes NodeToObjectData return
                                // null for the whole value.
                                if (baseObject.FromXml(System.Xml.Linq.XElement.Parse(element.FirstNode.ToString())))
                                {
                                    yield return parsedObject;
                                }
                                else
                                {
                                    yield return null;
                                }
                            }
                        }
                        else//support for objects that are listed without array tags no matter how many there are.
                        {
                            // ObjectToXElement writes a single object as a class-named wrapper
                            // around the object's own ToXml element, as in
                            // "<ClassName><ClassName_BaseObject .../></ClassName>". The inner name
                            // matches no type, so the wrapper's name picks the type and its first
                            // child is loaded.
                            Type parentType = Type.GetType(typeof(CBaseObject).Namespace + "." + xmlTree.Name.LocalName);
                            if (parentType != null)
                            {
                                object parsedObject = Activator.CreateInstance(parentType);
                                CBaseObject baseObject = parsedObject as CBaseObject;
                                if (baseObject != null)
                                {
                                    if (baseObject.FromXml(System.Xml.Linq.XElement.Parse(xmlTree.FirstNode.ToString())))
                                    {
                                        yield return parsedObject;
                                    }
                                    else
                                    {
                                        yield return null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                object convertedValue;

                // Plain text is converted by the property's type from
                // Constants.PropertyTypeMapping, using the current culture rather than SetValue's
                // en-US. Types not listed return the string as is.
                switch ((Constants.EDataType)Constants.PropertyTypeMapping[propertyID])
                {
                    case Constants.EDataType.UInt_8:
                        convertedValue = Convert.ToByte(value);
                        break;
                    case Constants.EDataType.Int_16:
                        convertedValue = Convert.ToInt16(value);
                        break;
                    case Constants.EDataType.Int_32:
                        convertedValue = Convert.ToInt32(value);
                        break;
                    case Constants.EDataType.Decimal:
                        convertedValue = Convert.ToDecimal(value);
                        break;
                    case Constants.EDataType.Int_64:
                        convertedValue = Convert.ToInt64(value);
                        break;
                    case Constants.EDataType.UInt_16:
                        convertedValue = Convert.ToUInt16(value);
                        break;
                    case Constants.EDataType.UInt_32:
                        convertedValue = Convert.ToUInt32(value);
                        break;
                    case Constants.EDataType.UInt_64:
                        convertedValue = Convert.ToUInt64(value);
                        break;
                    case Constants.EDataType.Boolean:
                        convertedValue = Convert.ToBoolean(value);
                        break;
                    default:
                        convertedValue = value;
                        break;
                }

                yield return convertedValue;
            }
        }

        /// <summary>
        /// Appends to value. A CBaseObject becomes its ToXml output inside an element named after
        /// its class. An array becomes its items inside &lt;Array&gt;...&lt;/Array&gt;. Anything
        /// else becomes its ToString text.
        /// </summary>
        protected bool ObjectToXElement(object objectData, ref string value)
        {
            bool result = false;
            CBaseObject parsedNode = objectData as CBaseObject;
            if (parsedNode != null)
            {
                XElement stagingNode = new XElement(parsedNode.GetType().Name);
                result = parsedNode.ToXml(ref stagingNode, parsedNode.GetType().Name);
                if (result == true)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        value = stagingNode.ToString();
                    }
                    else
                    {
                        value = String.Join(string.Empty, value, stagingNode.ToString());
                    }
                }
            }
            else
            {
                Array parsedArray = objectData as Array;
                if (parsedArray != null)
                {
                    // An empty array succeeds and is written as "<Array></Array>".
                    result = parsedArray.Length == 0;//Assume success if the array is 0 length
                    foreach (var arrayItem in parsedArray)
                    {
                        result = ObjectToXElement(arrayItem, ref value);
                        // Stops at the first item that fails; text for earlier items stays in
                        // value.
                        if (result == false) { break; }
                    }
                    if (result == true)
                    {
                        value = string.Format("<{0}>{1}</{0}>", "Array", value);
                    }
                }
                else//the else will also take in strings and other non-array or CBaseObject objects
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        if (objectData != null)
                        {
                            value = objectData.ToString();
                        }
                        else
                        {
                            // A null with nothing before it is written as empty text.
                            value = string.Empty;
                        }
                    }
                    else
                    {
                        value = String.Join(string.Empty, value, objectData != null ? objectData.ToString() : string.Empty);
                    }
                    result = true;
                }
            }
            return result;
        }

        #endregion

        #region Property Changed

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills name with the calling member, so the ObjectIndex setter raises
        /// "ObjectIndex".
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName]string name = "")
        {
            // The event is raised only when there are listeners and notifications are on.
            if (this.PropertyChanged != null && _SendNotification)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }

        #endregion

        /// <summary>
        /// Lets an instance be tested as a condition: if (obj) is true for any non-null object.
        /// </summary>
        public static implicit operator bool(CBaseObject obj)
        {
            return (obj != null);
        }

        /// <summary>
        /// This method provides a list of non-modifier members as strings that can be attained from
        /// the object instance.
        /// </summary>
        /// <returns>Member identifiers for the object.</returns>
        public IEnumerable<string> GetIdentifiers()
        {
            yield return "Name";
            yield return "RoomLocationID";
            yield return "LocationID";
            yield return "FVDimensions";
            yield return "AdjustLocationParams";
        }

        /// <summary>
        /// Finds the LocationID and RoomLocationID properties on the object instance (if they exist)
        /// and calls the object's SetLocationNodes and SetRoomLocationNodes methods (also if they exist).
        /// </summary>
        public void AdjustLocationParams()
        {
            // Public properties are looked up by name through reflection. A null LocationID value,
            // a value without an IDNode property or a missing SetLocationNodes method throws.
            var properties = this.GetType().GetProperties();
            var locationIDProp = properties.FirstOrDefault(x => x.Name == "LocationID");
            if (locationIDProp != null)
            {
                var locationIDVal = locationIDProp.GetValue(this, null);
                var locationIDNodes = locationIDVal.GetType().GetProperties().First(x => x.Name == "IDNode").GetValue(locationIDVal, null);
                // false is passed as the second argument. The argument count must match
                // SetLocationNodes' signature or Invoke throws.
                this.GetType().GetMethod("SetLocationNodes").Invoke(this, new object[] { locationIDNodes, false });
            }
            var rmLocationIDProp = properties.FirstOrDefault(x => x.Name == "RoomLocationID");
            if (rmLocationIDProp != null)
            {
                var rmLocationIDVal = rmLocationIDProp.GetValue(this, null);
                var rmLocationIDNodes = rmLocationIDVal.GetType().GetProperties().First(x => x.Name == "IDNode").GetValue(rmLocationIDVal, null);
                // With addNode false, this object's own node is not appended to the room location
                // nodes.
                this.GetType().GetMethod("SetRoomLocationNodes").Invoke(this, new object[] { rmLocationIDNodes, false, false });
            }
        }
    }
}
