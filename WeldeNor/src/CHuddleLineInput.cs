/*
 * Models a huddle line input channel that extends CChannel with two owned child objects, a signal
 * generator and a post-gain meter, and passes most tree operations to the base channel first and
 * then to these children in a fixed order. Objects are addressed by location paths of CIDNode
 * entries. SetLocationNodes appends this object's own node and hands the extended path down, and
 * GetObject later compares that path node by node to route reads and writes either to this object
 * or to a child. Room and stack requests go through GetRoomObject and GetStackObject instead.
 * ToXml and FromXml round-trip the channel, its two children, and any unrecognised attributes and
 * elements kept in the unknown collections.
 */
namespace WeldeNor
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Channel variant identified by EDataType.HuddleLineInput, which also exposes its signal
    /// generator through IHaveSignalGenerator.
    /// </summary>
    public class CHuddleLineInput : CChannel, IHaveSignalGenerator {
        
        #region Fields

        /// <summary>
        /// Created with the object so that the default constructor's SetDefaultValues call can
        /// reach it; RemoveObjectAndChildren replaces it with a new instance instead of resetting
        /// it.
        /// </summary>
        private CSignalGenerator _SignalGenerator = new CSignalGenerator();
        /// <summary>
        /// ExtInitializer sets its MeterType to 2 after defaults or copied values are applied.
        /// </summary>
        private CPostGainMeter _PostGainMeter = new CPostGainMeter();

        #endregion

        #region Ctor

        /// <summary>
        /// Defaults are applied before ExtInitializer, so the meter type set there is not
        /// overwritten by PostGainMeter.SetDefaultValues.
        /// </summary>
        public CHuddleLineInput( ) {
            SetDefaultValues( );
            ExtInitializer( );
        }

        /// <summary>
        /// Chains to the default constructor and copies the other input's base and child values
        /// into this object's own new children. It then reapplies ExtInitializer so the copied
        /// meter ends with type 2.
        /// </summary>
        public CHuddleLineInput( CHuddleLineInput huddlelineinput ) : this( ) {
            SetValues( huddlelineinput );
            ExtInitializer( );
        }

        /// <summary>
        /// Starts from a defaulted instance so that any element missing from the XML keeps its
        /// default value, then loads the given element.
        /// </summary>
        public CHuddleLineInput( ref XElement rootNode , string name = "" ) : this( ) {
            FromXml( rootNode , name );
        }

        #endregion

        #region Properties

        /// <summary>
        /// SetLocationNodes uses this value as the Type of the node that this object adds to its
        /// location path.
        /// </summary>
        public override Constants.EDataType DataType {
            get {
                return Constants.EDataType.HuddleLineInput;
            }
        }

        #region SignalGenerator

        /// <summary>
        /// The setter raises a change notification but does not pass this object's location nodes
        /// to the new instance; they reach it only when SetLocationNodes runs again.
        /// </summary>
        public CSignalGenerator SignalGenerator {
            get {
                return _SignalGenerator;
            }
            set {
                _SignalGenerator = value;
                OnPropertyChanged( "SignalGenerator" );
            }
        }

        #endregion

        #region PostGainMeter

        /// <summary>
        /// As with SignalGenerator, assigning a new meter raises a change notification and leaves
        /// its location nodes unset until SetLocationNodes runs again.
        /// </summary>
        public CPostGainMeter PostGainMeter {
            get {
                return _PostGainMeter;
            }
            set {
                _PostGainMeter = value;
                OnPropertyChanged( "PostGainMeter" );
            }
        }

        #endregion


        #endregion

        #region Methods

        /// <summary>
        /// Sets the default values.
        /// </summary>
        public override void SetDefaultValues( ) {
            // Base defaults run first, then each child resets its own state.
            base.SetDefaultValues( );

            SignalGenerator.SetDefaultValues( );
            PostGainMeter.SetDefaultValues( );
        }

        /// <summary>
        /// Sets the values.
        /// </summary>
        /// <param name="obj">The object.</param>
        public override void SetValues( CBaseObject obj) {

            // Any object that is not a CHuddleLineInput, including null, is ignored and nothing is
            // copied.
            if (obj is not CHuddleLineInput huddlelineinput) {
                return;
            }

            base.SetValues( huddlelineinput );

            // Values are copied into the existing child instances, so this object keeps its own
            // children instead of sharing the source's.
            SignalGenerator.SetValues( huddlelineinput.SignalGenerator );
            PostGainMeter.SetValues( huddlelineinput.PostGainMeter );
        }

        public override bool Equals( object other ) {

            // The as cast yields null for null or any other type, so such comparisons return false
            // before the base comparison runs.
            CHuddleLineInput otherObj = other as CHuddleLineInput;

            return ( otherObj != null
                && base.Equals( other )
				&& SignalGenerator.Equals( otherObj.SignalGenerator ) 
				&& PostGainMeter.Equals( otherObj.PostGainMeter ) 
                    );
        }

        public override int GetHashCode( ) {
            // The hash comes from the base alone. Equals requires base.Equals, so objects that are
            // equal here still produce the same hash.
            return base.GetHashCode( );
        }

        /// <summary>
        /// Determines whether this object is valid.
        /// </summary>
        /// <returns> <c>true</c> if this object is valid; otherwise, <c>false</c>.</returns>
        public override bool IsValid( ) {
            return base.IsValid( );
        }

        /// <summary>
        /// Sets the location nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        public override void SetLocationNodes( CIDNode[] nodes , bool addNode = true ) {

            // A null path leaves this object's location, the base and the children unchanged.
            if( nodes == null ) {
                return;
            }

            // With addNode, the new path is the given nodes plus one node naming this object by
            // ObjectIndex and the HuddleLineInput type. For example, a two-node parent path
            // becomes a three-node path whose last entry is this object.
            if( addNode == true ) {
                CIDNode node = new CIDNode( );
                node.ObjectID = this.ObjectIndex;
                node.Type = (uint)Constants.EDataType.HuddleLineInput;
                
                // The copy is one element longer than the input, so the caller's array is not
                // modified.
                CIDNode[] nodeArray = new CIDNode[ nodes.Length + 1 ];

                for( int i = 0 ; i < nodes.Length ; i++ ) {
                    nodeArray[ i ] = nodes[ i ];
                }

                nodeArray[ nodeArray.Length - 1 ] = node;

                LocationID.IDNode = nodeArray;
            }

            // Without addNode, the given nodes are not used and the current LocationID.IDNode is
            // passed on as it is. The base gets false so it does not add this object's node a
            // second time, and the children are called with their own default addNode.
            base.SetLocationNodes( LocationID.IDNode , false );
            SignalGenerator.SetLocationNodes( LocationID.IDNode );
            PostGainMeter.SetLocationNodes( LocationID.IDNode );
        }

        /// <summary>
        /// Gets the object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        public override CBaseObject GetObject( CLocationID locationid ) {
            // Returns null when the path is null or does not begin with this object's path.
            CBaseObject obj = null;
            if( locationid == null ) {
                return obj;
            }
            CLocationID location = this.LocationID;
            // A request path that is shorter than this object's own path cannot address this
            // object or anything below it.
            if( ( location.IDNode.Length <= locationid.IDNode.Length ) ) {
                bool continueCheck = true;
                // Each node of this object's path must equal the request node at the same
                // position. For example, this path [A,B] matches requests [A,B] and [A,B,C] but
                // not [A,X,C].
                for( ushort i = 0 ; i < location.IDNode.Length ; i++ ) {
                    if( !location.IDNode[ i ].Equals( locationid.IDNode[ i ] ) ) {
                        continueCheck = false;
                        break;
                    }
                }

                if( continueCheck ) {
                    // A longer matching path addresses a descendant and is resolved by
                    // GetObjectFromChild; a path of equal length means this object itself.
                    if( locationid.IDNode.Length > location.IDNode.Length ) {
                        obj = this.GetObjectFromChild( locationid );
                    }
                    else {
                        obj = this;
                    }
                }
            }

            return obj;
        }

        /// <summary>
        /// Sets the object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public override bool SetObject( CLocationID locationid , CBaseObject obj ) {
            bool result = false;
            if( locationid == null ) {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Sets the room object.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public override bool SetRoomObject( CLocationID roomlocationid , CBaseObject obj ) {
            bool result = false;
            if( roomlocationid == null ) {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Gets the value.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <returns></returns>
        public override object GetValue( CLocationID locationid , uint propertyid ) {

            // Resolves the target with GetObject. When the target is this object, the base channel
            // handles the property; otherwise the unchanged request goes to the object that owns
            // the path. A path that resolves to nothing returns null.
            object outValue = null;
            object obj = this.GetObject( locationid );
            if( obj != null ) {
                if( obj is CHuddleLineInput ) {
                    outValue = base.GetValue( locationid , propertyid );
                } else {
                    outValue = ( ( CBaseObject )obj ).GetValue( locationid , propertyid );
                }
            }
            return outValue;
        }

        /// <summary>
        /// Gets the room value.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <returns></returns>
        public override object GetRoomValue( CLocationID roomlocationid , uint propertyid ) {

            // Uses the same dispatch as GetValue, but resolves through GetRoomObject, which
            // matches this object's room path exactly instead of by prefix.
            object outValue = null;
            object obj = this.GetRoomObject( roomlocationid );
            if( obj != null ) {
                if( obj is CHuddleLineInput ) {
                    outValue = base.GetRoomValue( roomlocationid , propertyid );
                } else {
                    outValue = ( ( CBaseObject )obj ).GetRoomValue( roomlocationid , propertyid );
                }
            }
            return outValue;
        }

        /// <summary>
        /// Gets the stack value.
        /// </summary>
        /// <param name="stacklocationid">The stacklocationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <returns></returns>
        public override object GetStackValue( CLocationID stacklocationid , uint propertyid ) {

            // GetStackObject only searches the two children, so an unresolved stack path returns
            // null.
            object outValue = null;
            object obj = this.GetStackObject( stacklocationid );
            if( obj != null ) {
                if( obj is CHuddleLineInput ) {
                    outValue = base.GetStackValue( stacklocationid , propertyid );
                } else {
                    outValue = ( ( CBaseObject )obj ).GetStackValue( stacklocationid , propertyid );
                }
            }
            return outValue;
        }

        /// <summary>
        /// Sets the value.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <param name="value">The control.</param>
        /// <returns></returns>
        public override bool SetValue( CLocationID locationid , uint propertyid , object value ) {

            // Returns false when the path resolves to nothing; otherwise it returns whatever the
            // base or the owning object's SetValue reports.
            bool output = false;
            object obj = this.GetObject( locationid );
            if( obj != null ) {
                if( obj is CHuddleLineInput ) {
                    output = base.SetValue( locationid , propertyid , value );
                } else {
                    output = ( ( CBaseObject )obj ).SetValue( locationid , propertyid , value );
                }
            }
            return output;
        }

        /// <summary>
        /// Sets the room value.
        /// </summary>
        /// <param name="roomlocationid">The roomlocationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <param name="value">The control.</param>
        /// <returns></returns>
        public override bool SetRoomValue( CLocationID roomlocationid , uint propertyid , object value ) {

            // Uses the same routing as SetValue, resolved through the room path lookup.
            bool output = false;
            object obj = this.GetRoomObject( roomlocationid );
            if( obj != null ) {
                if( obj is CHuddleLineInput ) {
                    output = base.SetRoomValue( roomlocationid , propertyid , value );
                } else {
                    output = ( ( CBaseObject )obj ).SetRoomValue( roomlocationid , propertyid , value );
                }
            }
            return output;
        }

        /// <summary>
        /// Sets the stack value.
        /// </summary>
        /// <param name="stacklocationid">The stacklocationid.</param>
        /// <param name="propertyid">The propertyid.</param>
        /// <param name="value">The control.</param>
        /// <returns></returns>
        public override bool SetStackValue( CLocationID stacklocationid , uint propertyid , object value ) {

            // Uses the same routing as SetValue, resolved through the stack lookup over the
            // children.
            bool output = false;
            object obj = this.GetStackObject( stacklocationid );
            if( obj != null ) {
                if( obj is CHuddleLineInput ) {
                    output = base.SetStackValue( stacklocationid , propertyid , value );
                } else {
                    output = ( ( CBaseObject )obj ).SetStackValue( stacklocationid , propertyid , value );
                }
            }
            return output;
        }

        /// <summary>
        /// Clone this instance. Makes a deep copy of the object.
        /// </summary>
        /// <returns>Cloned object</returns>
        public override CBaseObject Clone( ) {
            // The clone gets its own new child instances, filled through the copy constructor,
            // instead of sharing this object's children.
            return new CHuddleLineInput( this );
        }

        /// <summary>
        /// Gets the room object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        public override CBaseObject GetRoomObject( CLocationID locationid ) {
            CBaseObject obj = null;



            // An exact match on the room path returns this object. Otherwise the children are
            // asked in turn, signal generator before meter, and the first non-null result is
            // returned.
            if( RoomLocationID.Equals( locationid ) ) {
                obj = this;
            }
            else {

                if( obj == null ) {
                    obj = SignalGenerator.GetRoomObject( locationid );
                }

                if( obj == null ) {
                    obj = PostGainMeter.GetRoomObject( locationid );
                }
            }

            return obj;
        }

        /// <summary>
        /// Sets the room object by parent.
        /// </summary>
        /// <param name="parentlocationid">The parentlocationid.</param>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public override bool SetRoomObjectByParent( CLocationID parentlocationid , CBaseObject obj ) {
            // Offers the object to the signal generator first and to the meter only if the
            // generator reports false, so at most one child accepts it. A null object returns
            // false without asking either child.
            bool result = false;
            if( obj == null ) {
                return false;
            }

            if( result == false ) {
                result = SignalGenerator.SetRoomObjectByParent( parentlocationid , obj );
            }

            if( result == false ) {
                result = PostGainMeter.SetRoomObjectByParent( parentlocationid , obj );
            }
            return result;
        }

        /// <summary>
        /// Removes the room object.
        /// </summary>
        /// <param name="parentlocationid">The parentlocationid.</param>
        /// <param name="rmlocationid">The rmlocationid.</param>
        /// <returns></returns>
        public override bool RemoveRoomObject( CLocationID parentlocationid , CLocationID rmlocationid ) {
            // Both children are asked to remove the object, but only the meter's result is
            // returned.
            SignalGenerator.RemoveRoomObject( parentlocationid , rmlocationid );
            return PostGainMeter.RemoveRoomObject( parentlocationid , rmlocationid );
        }

        /// <summary>
        /// Sets the room location nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        public override void SetRoomLocationNodes( CIDNode[] nodes , bool addNode = true , bool addParentNode = false ) {
            if( nodes == null ) {
                return;
            }

            // When neither flag is set, the given nodes are used unchanged.
            CIDNode[] nodeArray = nodes;
            // addParentNode takes precedence and appends the whole location path: room nodes [R]
            // with location [A,B] give [R,A,B]. Otherwise addNode appends only the last location
            // node, giving [R,B].
            if ( addParentNode == true ) {
                nodeArray = nodes.Concat( LocationID.IDNode ).ToArray();
            } else if ( addNode == true ) {
                // Indexing with ^1 requires a non-empty location path; an empty path throws here.
                nodeArray = nodes.Append( LocationID.IDNode[ ^1 ] ).ToArray();
            }
            
            // The base gets false so the combined path is not extended again, and the children get
            // the combined path with their own default flags.
            base.SetRoomLocationNodes( nodeArray , false );
            SignalGenerator.SetRoomLocationNodes( nodeArray );
            PostGainMeter.SetRoomLocationNodes( nodeArray );
        }

        /// <summary>
        /// Sets the stack location nodes.
        /// </summary>
        /// <param name="nodes">The nodes.</param>
        public override void SetStackLocationNodes( CIDNode[] nodes , bool addNode = true ) {
            if( nodes == null ) {
                return;
            }
            // No stack path is stored at this level; the nodes and the flag go straight to both
            // children.
            SignalGenerator.SetStackLocationNodes( nodes , addNode );
            PostGainMeter.SetStackLocationNodes( nodes , addNode );
        }

        /// <summary>
        /// Gets the stack object.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <returns></returns>
        public override CBaseObject GetStackObject( CLocationID locationid ) {
            // Stack lookups search only the children, signal generator first. A null result means
            // neither child owns the path.
            CBaseObject obj = null;

            if( obj == null ) {
                obj = SignalGenerator.GetStackObject( locationid );
            }

            if( obj == null ) {
                obj = PostGainMeter.GetStackObject( locationid );
            }

            return obj;
        }

        /// <summary>
        /// Sets the stack object.
        /// </summary>
        /// <param name="stacklocationid">The stacklocationid.</param>
        /// <param name="obj">The obj.</param>
        /// <returns></returns>
        public override bool SetStackObject( CLocationID stacklocationid , CBaseObject obj ) {
            bool result = false;
            if( stacklocationid == null ) {
                return false;
            }
            return result;
        }

        /// <summary>
        /// Removes the object and children.
        /// </summary>
        /// <param name="locationid">The locationid.</param>
        /// <param name="exactMatch">if set to <c>true</c> [exact match].</param>
        public override void RemoveObjectAndChildren( CLocationID locationid , bool exactMatch = false ) {

            if( locationid == null ) {
                return;
            }

            // The base removes whatever it owns before the children are checked.
            base.RemoveObjectAndChildren( locationid , exactMatch );


            // A child whose location equals the path exactly is replaced by a new default
            // instance, which raises a change notification through the setter. Otherwise the
            // request goes down to that child so it can remove its own descendants.
            if( SignalGenerator.LocationID.Equals( locationid ) ) {
                this.SignalGenerator = new CSignalGenerator( );
            }
            else {

                SignalGenerator.RemoveObjectAndChildren( locationid , exactMatch );
            }
            

            if( PostGainMeter.LocationID.Equals( locationid ) ) {
                this.PostGainMeter = new CPostGainMeter( );
            }
            else {

                PostGainMeter.RemoveObjectAndChildren( locationid , exactMatch );
            }
        }

        /// <summary>
        /// Known names replace a child through its property setter. The cast throws
        /// InvalidCastException when obj is a non-null object of another type. Both known names
        /// return true, and any other name returns the base's result.
        /// </summary>
        public override bool SetObjectProperty( string name , object obj ) {
            bool output = true;
            switch( name ) {
                case "SignalGenerator":
                    this.SignalGenerator = ( CSignalGenerator )obj;
                    break;

                case "PostGainMeter":
                    this.PostGainMeter = ( CPostGainMeter )obj;
                    break;
                 default:
                    output = base.SetObjectProperty( name , obj );
                    break;
            }

            return output;
        }

        /// <summary>
        /// Returns the child for its property name and leaves every other name to the base.
        /// </summary>
        public override object GetObjectProperty( string name ) {
            switch( name ) {
                case "SignalGenerator":
                    return this.SignalGenerator;


                case "PostGainMeter":
                    return this.PostGainMeter;


                default:
                    return base.GetObjectProperty( name );
            }
        }

        #region XML Methods

        /// <summary>
        /// Writes the object to XML.
        /// </summary>
        /// <param name="rootNode">The rootNode.</param>
        /// <param name="name">The name.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public override bool ToXml( ref XElement rootNode , string name = "" , uint index = 0 ) {
            
            // A null parent returns false, and nothing is written.
            if (rootNode == null) {
                return false;
            }

            try {
            
                bool output;
                // The element is named HuddleLineInput, or name plus "_HuddleLineInput" when a
                // name is given; for example, "Left" gives Left_HuddleLineInput.
                XElement childNode = new XElement(string.IsNullOrEmpty(name) ? "HuddleLineInput" : name + "_HuddleLineInput");
                childNode.SetAttributeValue("XmlArrayIndex" , index);
                // The base writes its channel data into the new element first. If it fails, the
                // method returns before the element is attached, so the parent receives no partial
                // element.
                output = base.ToXml(ref childNode);

                if (output == false) {
                    return output;
                }

                // Attributes kept by an earlier FromXml are written back, so unrecognised data
                // survives a load and save.
                foreach (XAttribute attribute in _UnknownAttributes) {
                    childNode.SetAttributeValue(attribute.Name, attribute.Value);
                }
                
                
                // Each child writes itself under its own name. A failing child stops the save
                // before the element is attached.
                if (SignalGenerator != null) {
                	output = SignalGenerator.ToXml(ref childNode, "SignalGenerator");
                	if (output == false) {
                		return output;
                	}
                }
                
                
                if (PostGainMeter != null) {
                	output = PostGainMeter.ToXml(ref childNode, "PostGainMeter");
                	if (output == false) {
                		return output;
                	}
                }
                
                // Unrecognised elements are appended after the known children, in the order they
                // were read.
                foreach (XElement unknownNode in _UnknownNodes) {
                	childNode.Add(unknownNode);
                }
                
                // The element is attached to the parent only after every part has succeeded.
                rootNode.Add(childNode);
                
            }
            catch (ArgumentException) {
                // An ArgumentException from any step returns false instead of propagating, and the
                // partly built element is discarded.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Froms the XML.
        /// </summary>
        /// <param name="rootNode">The rootNode.</param>
        /// <param name="name">The name.</param>
        /// <param name="isCopy">if set to <c>true</c> [is copy].</param>
        /// <param name="sendNotifications">if set to <c>true</c> [send notifications].</param>
        /// <returns></returns>
        public override bool FromXml( XElement rootNode , string name = "" , bool isCopy = false , bool sendNotifications = true ) {

        	Constants.InitPropertyTypeMapping();
        	

            if (rootNode == null) {
                return false;
            }

            bool output = true;

            // The unknown collections are emptied first, so data from an earlier load is not
            // written out again.
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();

            // XmlArrayIndex is the only attribute handled here; every other attribute is kept so
            // that ToXml can write it back.
            foreach (XAttribute attribute in rootNode.Attributes()) {
            	
            	if (attribute.Name.LocalName == "XmlArrayIndex") {
            		if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value)) {
            			Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
            		}
            	}
            	else
            	{
            		_UnknownAttributes.Add(attribute);
            	}
            }
	
            // Child elements are matched by local name, and each known part accepts both a plain
            // name and a doubled name. The first part that fails stops the load and returns false,
            // and parts loaded before it stay applied.
            foreach (XElement node in rootNode.Elements()) {
                switch (node.Name.LocalName) 
                {

                    case "Channel":
                    case "Channel_Channel":
                        // The nested Channel element carries the base class data and is loaded
                        // with an empty name.
                        output = base.FromXml(node, "", isCopy , sendNotifications);
                        if (output == false) {
                            return output;
                        }
                        break;

                    case "SignalGenerator":
                    case "SignalGenerator_SignalGenerator":
                        output = SignalGenerator.FromXml(node , "" , isCopy , sendNotifications );
                        if (output == false) {
                        return output;
                    }
                        break;

                    case "PostGainMeter":
                    case "PostGainMeter_PostGainMeter":
                        output = PostGainMeter.FromXml(node , "" , isCopy , sendNotifications );
                        if (output == false) {
                        return output;
                    }
                        break;
                    default:
                        // Unmatched elements are kept in document order for ToXml.
                        _UnknownNodes.Add( node );
                        break;
                }
            }

            // When notifications were suppressed during the load, _SendNotification is set back to
            // true and one change is raised for the whole object.
            if( !sendNotifications ) {
                _SendNotification = true;
                OnPropertyChanged( "CHuddleLineInput" );
            }

            return output;
        }

        /// <summary>
        /// Clears the extra nodes.
        /// </summary>
		public override void ClearExtraNodes() {
			
			// Drops the unknown data here and in both children, so the next ToXml writes only
			// recognised content.
			_UnknownNodes.Clear();

			_UnknownAttributes.Clear();


			SignalGenerator.ClearExtraNodes();
			PostGainMeter.ClearExtraNodes();

		}

		/// <summary>
		/// Compares only the given signal generator against this object's own, using its Equals.
		/// </summary>
		public bool SignalGeneratorEquals(CSignalGenerator other) {
			return SignalGenerator.Equals(other);
		}
		/// <summary>
		/// Compares only the given meter against this object's own, using its Equals.
		/// </summary>
		public bool PostGainMeterEquals(CPostGainMeter other) {
			return PostGainMeter.Equals(other);
		}

        /// <summary>
        /// GetObject calls this for paths longer than this object's own. The base's children are
        /// searched first, then the signal generator, then the meter, and the first non-null result
        /// is returned.
        /// </summary>
        protected override CBaseObject GetObjectFromChild( CLocationID locationid ) {

            CBaseObject obj = null;

            obj = base.GetObjectFromChild( locationid );

            if( obj != null ) {
                return obj;
            }

            if( obj == null ) {
                obj = this.SignalGenerator.GetObject( locationid );
            }

            if( obj == null ) {
                obj = this.PostGainMeter.GetObject( locationid );
            }

            return obj;
        }

        /// <summary>
        /// Room lookups below this object follow the same order: the base first, then the signal
        /// generator, then the meter.
        /// </summary>
        protected override object GetRoomObjectFromChild( CLocationID roomlocationid ) {
            object obj = null;

            obj = base.GetRoomObjectFromChild( roomlocationid );

            if( obj != null ) {
                return obj;
            }

            if( obj == null ) {
                obj = this.SignalGenerator.GetRoomObject( roomlocationid );
            }

            if( obj == null ) {
                obj = this.PostGainMeter.GetRoomObject( roomlocationid );
            }

            return obj;
        }

        #endregion

        #endregion

        #region Object Overrides

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns> A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString() {

            // An unnamed object falls back to base.ToString. A named one lists each location node
            // and then each room node as ObjectID|Type, so name In1 with location nodes
            // (1,5),(2,7) and room node (3,5) gives "In1 (1|5 2|7 ) (3|5 )".
            string returnString = Name;
            if (string.IsNullOrEmpty (returnString)) {
                returnString = base.ToString( );
            }
            else {
                returnString += " (";
                for (int i = 0; i < LocationID.IDNode.Length; i++) {
                    returnString += string.Format( "{0}|{1} " , LocationID.IDNode[ i ].ObjectID , LocationID.IDNode[ i ].Type );
                }

                returnString += ")";

                returnString += " (";
                for (int i = 0; i < RoomLocationID.IDNode.Length; i++) {
                    returnString += string.Format( "{0}|{1} " , RoomLocationID.IDNode[ i ].ObjectID , RoomLocationID.IDNode[ i ].Type );
                }

                returnString += ")";
            }

            return returnString;
        }
        #endregion

        public override void ExtInitializer( ) {
            // Both constructors call this last, so the meter type set here is not reset by
            // defaults or copied values.
            PostGainMeter.MeterType = 2;

        }


        #region IDisposable

        /// <summary>
        /// Disposes this instance.
        /// </summary>
        public void Dispose() {
            // Runs the overridable Dispose(bool) and tells the garbage collector that no finalizer
            // needs to run for this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        ///   <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing) {
        }

        #endregion IDisposable
   }
}
