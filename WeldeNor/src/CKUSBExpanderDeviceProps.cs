using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

namespace WeldeNor
{
	/// <summary>
	/// The CKUSBExpanderDeviceProps Class.
	/// </summary>
	public class CKUSBExpanderDeviceProps : CBaseObject, INotifyPropertyChanged, IDeviceProps, IBaseDeviceProps
	{

        #region Private Member Variables

        private string _SerialNumber;
        private string _Version;

        private CLocationID _LocationID = new CLocationID();
        private CLocationID _StackLocationID = new CLocationID();
        private CKUsbReceive _KUsbReceive = new CKUsbReceive();
        private CKUsbTransmit _KUsbTransmit = new CKUsbTransmit();

        #endregion
		
		#region Constructors

		/// <summary>
		/// CKUSBExpanderDeviceProps Default Constructor.
		/// </summary>
		public CKUSBExpanderDeviceProps()
		{
			// These assignments run before SetDefaultValues, which assigns "" again. Starting from
			// null, each one raises a change event, and the later ones are no-ops.
			SerialNumber = string.Empty;
			Version = string.Empty;
			SetDefaultValues();
			ExtInitializer();  
		}
		/// <summary>
		/// CKUSBExpanderDeviceProps Copy Constructor. Performs a deep copy of the values of an existing CKUSBExpanderDeviceProps instance into a new one.
		/// </summary>
		/// <param name="kusbexpanderdeviceprops">CKUSBExpanderDeviceProps - object to copy values from</param>
		public CKUSBExpanderDeviceProps(CKUSBExpanderDeviceProps kusbexpanderdeviceprops): this()
		{
			// this() has already applied the defaults, so SetValues overwrites them.
			// ExtInitializer runs twice on this path, once inside this() and once here.
			SetValues(kusbexpanderdeviceprops);
			ExtInitializer(); 
		}

    /// <summary>
    /// CKUSBExpanderDeviceProps Constructor which writes the new object with its default values into an XML node.
    /// </summary>
    /// <param name="rootNode">ref XElement - XML node the new object is written into.</param>
    public CKUSBExpanderDeviceProps(ref XElement rootNode, string name = "")
      : this()
    {
      // The new object is written into rootNode with its default values. Whether ToXml succeeded
      // is not reported to the caller.
      ToXml(ref rootNode, name);
			
		}		
		#endregion
		
		#region Public Accessors

		/// <summary>
		/// <para>The DataType Property.</para>
		/// </summary>
		public override Constants.EDataType DataType
		{
			get
			{
				return Constants.EDataType.KUSBExpanderDeviceProps;
			}
		}
		
		/// <summary>
    /// The SerialNumber Property represents the serialnumber field of the CKUSBExpanderDeviceProps Class.
    /// <para>SerialNumber property is the primary Key.</para>
		///
    /// <para>SerialNumber returns the serial number of the object.</para>
		///
		/// </summary>
		public virtual string SerialNumber
		{
			get { return _SerialNumber; }
			set 
	    {
        // Assigning the current value again returns early with no change event. A value that fails
        // validation is not stored, but it still raises PropertyChanged.
        if (value == _SerialNumber)
        {
          return;
        }
        String tmp = value;
        //Call the custom validation routine to validate the value.
        if (IsValidSerialNumber(tmp))
	      {
					_SerialNumber = tmp;
				}
        OnPropertyChanged("SerialNumber");
			}
		}
		
		/// <summary>
    /// The Version Property represents the version field of the CKUSBExpanderDeviceProps Class.
		///
    /// <para>Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'</para>
		///
		/// </summary>
		public virtual string Version
		{
			get { return _Version; }
			set 
	    {
        // Same rules as SerialNumber. An equal value is a no-op, and a value that fails validation
        // is dropped but still raises PropertyChanged.
        if (value == _Version)
        {
          return;
        }
        String tmp = value;
        //Call the custom validation routine to validate the value.
        if (IsValidVersion(tmp))
	      {
					_Version = tmp;
				}
        OnPropertyChanged("Version");
			}
		}
		
  public CLocationID LocationID
  {
    get
    {
      return this._LocationID;
    }
    set
    {
      this._LocationID = value;
      OnPropertyChanged("LocationID");
    }
  }

    public CLocationID StackLocationID
    {
      get
      {
        return this._StackLocationID;
      }
      set
      {
        this._StackLocationID = value;
        OnPropertyChanged("StackLocationID");
      }
    }

    /// <summary>
    /// The KUsbReceive Property...
    ///
    /// </summary>
    public CKUsbReceive KUsbReceive
    {
      get
      {
        return this._KUsbReceive;
      }
      set
      {
        this._KUsbReceive = value;
        OnPropertyChanged("KUsbReceive");
      }
    }
    
    /// <summary>
    /// The KUsbTransmit Property...
    ///
    /// </summary>
    public CKUsbTransmit KUsbTransmit
    {
      get
      {
        return this._KUsbTransmit;
      }
      set
      {
        this._KUsbTransmit = value;
        OnPropertyChanged("KUsbTransmit");
      }
    }
		#endregion

		#region Public Properties


    //SerialNumber
    static public uint SerialNumberMax 
    {
      get
      {
        return 20;
      }
    }
    static public uint SerialNumberMin 
    {
      get
      {
        return 0;
      }
    }
    static public string SerialNumberDefault 
    {
			get 
      {
        return "";
			}
    }
    static public uint SerialNumberIncrement 
    {
      get
      {
        return 1;
      }
    }
    static public byte SerialNumberPrecision
    {
      get
      {
        return 1;
      }
    }
    static public bool SerialNumberReadOnly
    {
      get
      {
        return true;
      }
    }
    static public uint SerialNumberArrayCount 
    {
      get
      {
        return 0;
      }
    }
    static public string SerialNumberDescription 
    {
			get 
      {
        return "SerialNumber returns the serial number of the object."  ;
			}
    }
    static public uint SerialNumberPropertyID 
    {
      get
      {
        return 108;
      }
    }


    //Version
    static public uint VersionMax 
    {
      get
      {
        return 20;
      }
    }
    static public uint VersionMin 
    {
      get
      {
        return 0;
      }
    }
    static public string VersionDefault 
    {
			get 
      {
        return "";
			}
    }
    static public uint VersionIncrement 
    {
      get
      {
        return 1;
      }
    }
    static public byte VersionPrecision
    {
      get
      {
        return 1;
      }
    }
    static public bool VersionReadOnly
    {
      get
      {
        return true;
      }
    }
    static public uint VersionArrayCount 
    {
      get
      {
        return 0;
      }
    }
    static public string VersionDescription 
    {
			get 
      {
        return "Version will hold a version number in the form of 0xAABBCCDD which will be the string version of 'AA.BB.CC.DD'"  ;
			}
    }
    static public uint VersionPropertyID 
    {
      get
      {
        return 166;
      }
    }
		#endregion
    
    #region Public Methods

    /// <summary>
    /// Sets the object's properties to their default values.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override void SetDefaultValues()
		{
			// The base runs first. The four child objects are then reset in place, so outside
			// references to them stay attached.
			base.SetDefaultValues();
      SerialNumber = "";
      Version = "";
      LocationID.SetDefaultValues();
      StackLocationID.SetDefaultValues();
      KUsbReceive.SetDefaultValues();
      KUsbTransmit.SetDefaultValues();
      
		}
    /// <summary>
    /// Sets all this objects' values to values of the input object's values
    /// </summary>
    /// <param name="obj">base object to copy the values of into this object</param>
    public override void SetValues(CBaseObject obj)
		{
			if( obj == null)
				return;
			// An object of any other type leaves this one unchanged without raising an error.
			CKUSBExpanderDeviceProps kusbexpanderdeviceprops = obj as CKUSBExpanderDeviceProps;
      if(kusbexpanderdeviceprops == null)
				return;
			base.SetValues(kusbexpanderdeviceprops);
			SerialNumber = kusbexpanderdeviceprops.SerialNumber;
			Version = kusbexpanderdeviceprops.Version;
			// Children receive the copied values in place rather than being replaced, which is
			// what makes this a deep copy. Each child keeps its own instance.
			LocationID.SetValues(kusbexpanderdeviceprops.LocationID);
			StackLocationID.SetValues(kusbexpanderdeviceprops.StackLocationID);
			KUsbReceive.SetValues(kusbexpanderdeviceprops.KUsbReceive);
			KUsbTransmit.SetValues(kusbexpanderdeviceprops.KUsbTransmit);
		}

    /// <summary>
    /// Returns bool indicating if the inputted objects euqal this object
    /// </summary>
    /// <param name="other">object to test for equality against this object</param>
    /// <returns>bool - true if all but private values are equal between the two objects</returns>
    public override bool Equals(Object other)
		{
			CKUSBExpanderDeviceProps square = other  as CKUSBExpanderDeviceProps;
			if(square == null)
				return false;
			// Equality also needs base.Equals and all four children to match. The trailing true
			// only closes the && chain.
			return ( 
        base.Equals(other) &&

				SerialNumber == square.SerialNumber &&
				Version == square.Version &&
				LocationID.Equals(square.LocationID) &&
				StackLocationID.Equals(square.StackLocationID) &&
				KUsbReceive.Equals(square.KUsbReceive) &&
				KUsbTransmit.Equals(square.KUsbTransmit) &&
				true);
		}
		
		/// <summary>
		/// GetHashCode
		/// </summary>
		/// <returns>
		/// A 32-bit signed integer that is the hash code for this instance.
		/// </returns>
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		public override Int32 GetHashCode()
		{
			// The hash comes only from the base. Two objects that are Equal have equal base state,
			// so they get equal hashes.
			return base.GetHashCode();
		}

    /// <summary>
    /// IsValid() method allows testing of the integrity of a DTO object.  
    /// </summary>
    /// <returns>True if the base or any of the values in the object is valid.</returns>
		public override bool IsValid()
		{
			// This is an OR. The result is true as soon as the base or any one field passes.
			return ( false ||
 				base.IsValid() ||

				IsValidSerialNumber(SerialNumber) ||
				IsValidVersion(Version) ||
				false);
		}
		#endregion
    
    #region Required Methods

    /// <summary>  
    /// Sets the node path of the objects locationid
    /// </summary>
    /// <param name="nodes">CIDNode array of the parent's location</param>
    public virtual void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
      // A null parent path leaves LocationID and the children unchanged.
      if(nodes == null)
        return;
      if(addNode)
      {
        CIDNode newNode = new CIDNode();
        // This object's own node uses its ObjectIndex and type 1135. Given a parent path of length
        // 2, LocationID.IDNode becomes 3 nodes long.
        newNode.ObjectID = ObjectIndex;
        newNode.Type = (uint)Constants.EDataType.KUSBExpanderDeviceProps;
        var newnodes = new CIDNode[nodes.Length + 1];
        for(int j = 0; j < nodes.Length; j++)
        {
          newnodes[j] = nodes[j];
        }
        newnodes[newnodes.Length - 1] = newNode;
        LocationID.IDNode = newnodes;
      }
      // When addNode is false, the children are built on the current LocationID path without
      // changing it.
      KUsbReceive.SetLocationNodes(LocationID.IDNode, true);
      KUsbTransmit.SetLocationNodes(LocationID.IDNode, true);
    }
    
    /// <summary>
    /// This method will get the child object that has the locationid that is passed in.
    /// </summary>
    /// <param name="locationid">The locationid of the object to find.</param>
    /// <returns>The CBaseObject that has the matching locationid, null if not.</returns>
    /// <exception cref="Exception">Generic Exception Handler.</exception>
    /// <exception cref="ExitException">Throws lower level ExitExceptions.</exception>
    public override CBaseObject GetObject(CLocationID locationid)
    {
      CBaseObject retVal = null;
      if(locationid == null)
        return retVal;
      CLocationID loc = this.LocationID;
      // A path shorter than this object's path cannot point to this object or to anything below
      // it.
      if(loc.IDNode.Length > locationid.IDNode.Length)
        return retVal;
      bool bMatches = true;
      // This is a prefix match on this object's nodes. An equal length returns this object, and a
      // longer one searches the children.
      for(ushort i = 0; i < loc.IDNode.Length; i++)
      {
        if(!loc.IDNode[i].Equals(locationid.IDNode[i]))
        {
          bMatches = false;
          break;
        }
      }
      if(bMatches)
      {
        if(locationid.IDNode.Length > loc.IDNode.Length)
        {
          retVal = GetObjectFromChild(locationid);
        }
        else
        {
          retVal = this;
        }
      }
      return retVal;
    }
    
    /// <summary>Searches for the best fit locationid object of this object, and sets the values of the child object  </summary>
    /// <param name="locationid"><para>The locationid of the object to find.</para></param>
    /// <param name="obj"><para>The object to copy the values from.</para></param>
    /// <returns>The CBaseObject that has the matching locationid, null if not or if the input object's type did not match the child's type.</returns>
    /// <exception cref="Exception">Generic Exception Handler.</exception>
    /// <exception cref="ExitException">Throws lower level ExitExceptions.</exception>
    public override bool SetObject(CLocationID locationid, CBaseObject obj)
    {
      bool bRetVal = false;
      if(locationid == null)
        return false;
      // An exact match copies obj into this object. Any other id goes through GetObject, which
      // matches descendants by prefix.
      if(LocationID.Equals(locationid))
      {
        SetValues(obj);
        bRetVal = true;
        return bRetVal;
      }
      CBaseObject datum = GetObject(locationid);
      if(datum != null)
      {
        datum.SetValues(obj);
        bRetVal = true;
      }
      return bRetVal;
    }
    
    /// <summary>Searches for the 1st object that has a roomLocationID equal to the one input in any of it's sub-objects.  Then sets that object with the inputted one.</summary>
    public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
    {
      bool bRetVal = false;
      // This class never claims a room object, so the method returns false for any input.
      if(roomlocationid == null)
        return false;
      return bRetVal;
    }
    
    /// <summary>This method will get the property of a subobject that has the locationid that is passed in.</summary>
    /// <param name="locationid"><para>The locationid of the object to find.</para></param>
    /// <param name="propertyid"><para>The propertyid of the property to access.</para></param>
    /// <returns>The value, object if not found. null if it could not be found</returns>
    /// <exception cref="Exception">Generic Exception Handler.</exception>
    /// <exception cref="ExitException">Throws lower level ExitExceptions.</exception>
    public override object GetValue(CLocationID locationid, uint propertyid)
    {
      object value = null;
      dynamic obj = GetObject(locationid);
      if(obj != null)
      {
        // GetObject can return this object or a child. Ids 108 and 166 are answered only when the
        // match is this object, and any other id gives null. A child match is dispatched
        // dynamically to that child's own GetValue.
        if(obj is CKUSBExpanderDeviceProps)
        switch(propertyid)
        {
          case 108: 
            value = SerialNumber;
            break;
          case 166: 
            value = Version;
            break;
        }/*End of CKUSBExpanderDeviceProps GetValue Switch*/
        else
          value = obj.GetValue(locationid, propertyid);
      }
      return value;
    }
   
    /// <summary>Gets a property value from any object that has the matching roomlocationid passed in.</summary>
    public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
    {
      object value = null;
      dynamic obj = GetRoomObject(roomlocationid);
      if(obj != null)
      {
        if(obj is CKUSBExpanderDeviceProps)
        switch(propertyid)
        {
          case 108: 
            value = SerialNumber;
            break;
          case 166: 
            value = Version;
            break;
        }/*End of CKUSBExpanderDeviceProps GetRoomValue Switch*/
        else
          value = obj.GetRoomValue(roomlocationid, propertyid);
      }
      return value;
    }
    
    /// <summary>Gets a property value from any object that has the matching stacklocationid passed in.</summary>
    public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
    {
      object value = null;
      dynamic obj = GetStackObject(stacklocationid);
      if(obj != null)
      {
        if(obj is CKUSBExpanderDeviceProps)
        switch(propertyid)
        {
          case 108: 
            value = SerialNumber;
            break;
          case 166: 
            value = Version;
            break;
        }/*End of CKUSBExpanderDeviceProps GetStackValue Switch*/
        else
          value = obj.GetStackValue(stacklocationid, propertyid);
      }
      return value;
   }
   
    /// <summary>This method will set the property of a subobject that has the locationid that is passed in.</summary>
    /// <param name="locationid"><para>The locationid of the object to find.</para></param>
    /// <param name="propertyid"><para>The propertyid of the property to set.</para></param>
    /// <param name="value"><para>The value to set the property to.</para></param>
    /// <returns>Boolean value, false if the object cannot be found, true if it has been set.</returns>
    /// <exception cref="Exception">Generic Exception Handler.</exception>
    /// <exception cref="ExitException">Throws lower level ExitExceptions.</exception>
    public override bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
      bool bRetVal = false;
      dynamic obj = GetObject(locationid);
      if(obj != null)
      {
        // Any other id on this object falls through to the base. Values are converted to strings
        // with the en-US culture so that the result does not depend on the machine's locale.
        if(obj is CKUSBExpanderDeviceProps)
        switch(propertyid)
        {
          case 108: 
            // A value that fails validation is not stored, yet true is still returned.
            SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
            bRetVal = true;
            break;
          case 166: 
            Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
            bRetVal = true;
            break;
          default:
            bRetVal = base.SetValue(locationid, propertyid, value);
            break;
        }/*End of CKUSBExpanderDeviceProps SetValue Switch*/
        else
          bRetVal = obj.SetValue(locationid, propertyid, value);
      }
      return bRetVal;
    }
    
    /// <summary>Sets a property value for any object that has the matching roomlocationid passed in.</summary>
    public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
    {
      bool bRetVal = false;
      dynamic obj = GetRoomObject(roomlocationid);
      if(obj != null)
      {
        if(obj is CKUSBExpanderDeviceProps)
        switch(propertyid)
        {
          case 108: 
            SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
            bRetVal = true;
            break;
          case 166: 
            Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
            bRetVal = true;
            break;
          default:
            bRetVal = base.SetRoomValue(roomlocationid, propertyid, value);
            break;
        }/*End of CKUSBExpanderDeviceProps SetRoomValue Switch*/
        else
          bRetVal = obj.SetRoomValue(roomlocationid, propertyid, value);
      }
      return bRetVal;
    }
    
    /// <summary>Sets a property value for any object that has the matching stacklocationid passed in.</summary>
    public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
    {
      bool bRetVal = false;
      dynamic obj = GetStackObject(stacklocationid);
      if(obj != null)
      {
        if(obj is CKUSBExpanderDeviceProps)
        switch(propertyid)
        {
          case 108: 
            SerialNumber = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
            bRetVal = true;
            break;
          case 166: 
            Version = Convert.ToString(value, new System.Globalization.CultureInfo("en-US"));
            bRetVal = true;
            break;
          default:
            bRetVal = base.SetStackValue(stacklocationid, propertyid, value);
            break;
        }/*End of CKUSBExpanderDeviceProps SetStackValue Switch*/
        else
          bRetVal = obj.SetStackValue(stacklocationid, propertyid, value);
      }
      return bRetVal;
    }

    /// <summary>
    /// This method copies a CKUSBExpanderDeviceProps object by calling the copy constructor
    /// </summary>
    /// <returns>CBaseObject - a deep copy of this object() </returns>
    /// <exception cref="Exception">Generic Exception Handler.</exception>
    /// <exception cref="ExitException">Throws lower level ExitExceptions.</exception>
    public override CBaseObject Clone()
    {
      return new CKUSBExpanderDeviceProps(this);
    }
    
    /// <summary>Gets the room ID object that matches the input.</summary>
    public override CBaseObject GetRoomObject(CLocationID locationid)
    {
      // The children are asked in a fixed order, receive then transmit, and the first match wins.
      CBaseObject retVal = null;
// Get the 1st object that the locationids match.
      if(retVal == null)
        retVal = KUsbReceive.GetRoomObject(locationid);
      if(retVal == null)
        retVal = KUsbTransmit.GetRoomObject(locationid);
      return retVal;
    }
    
    /// <summary>Sets the room object in the 1st child that accepts it under the given parent.</summary>
    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
    {
      bool bRetVal = false;
      if(obj == null)
        return bRetVal;
      if(!bRetVal)
        bRetVal = KUsbReceive.SetRoomObjectByParent(parentlocationid, obj);
      if(!bRetVal)
        bRetVal = KUsbTransmit.SetRoomObjectByParent(parentlocationid, obj);
      return bRetVal;
    }
    
    // Finds the channel that references the input and removes it from the channel's collection of references and sets the input to null
    public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
    {
      bool bRetVal = false;
      // The transmit child is asked only if the receive child removed nothing; the result is true
      // when either did.
      LocationID.RemoveRoomObject(parentlocationid, rmlocationid);
      StackLocationID.RemoveRoomObject(parentlocationid, rmlocationid);
        bRetVal = KUsbReceive.RemoveRoomObject(parentlocationid, rmlocationid);
        bRetVal = bRetVal || KUsbTransmit.RemoveRoomObject(parentlocationid, rmlocationid);
      return bRetVal;
    }
    
    /// <summary>  
    /// Passes the room node path, extended by this object's node, on to the children
    /// </summary>
    /// <param name="nodes">CIDNode array of the parent's room location</param>
    public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
    {
      if(nodes == null)
        return;
      var tmpNodes = nodes;
      if(addNode)
        tmpNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
      KUsbReceive.SetRoomLocationNodes(tmpNodes, true);
      KUsbTransmit.SetRoomLocationNodes(tmpNodes, true);
    }
    
    /// <summary>  
    /// Sets the node path of the objects stacklocationid
    /// </summary>
    /// <param name="nodes">CIDNode array of the parent's stack location</param>
    public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
      if(nodes == null)
        return;
      if(addNode)
      {
        CIDNode newNode = new CIDNode();
        // Built in the same way as in SetLocationNodes, but the result goes into
        // StackLocationID.IDNode.
        newNode.ObjectID = ObjectIndex;
        newNode.Type = (uint)Constants.EDataType.KUSBExpanderDeviceProps;
        var newnodes = new CIDNode[nodes.Length + 1];
        for(int j = 0; j < nodes.Length; j++)
        {
          newnodes[j] = nodes[j];
        }
        newnodes[newnodes.Length - 1] = newNode;
        StackLocationID.IDNode = newnodes;
      }
      KUsbReceive.SetStackLocationNodes(StackLocationID.IDNode, true);
      KUsbTransmit.SetStackLocationNodes(StackLocationID.IDNode, true);
    }

    /// <summary>
		/// This method will get the child object that has the locationid that is passed in.
		/// </summary>
		/// <param name="locationid">The locationid of the object to find.</param>
		/// <returns>The CBaseObject that has the matching locationid, null if not.</returns>
		/// <exception cref="Exception">Generic Exception Handler.</exception>
		/// <exception cref="ExitException">Throws lower level ExitExceptions.</exception>
		public override CBaseObject GetStackObject(CLocationID locationid)
		{
			CBaseObject retVal = null;
      // Matching here is exact equality on the stack id. There is no prefix search like the one in
      // GetObject.
      if(StackLocationID.Equals(locationid))
        retVal = this;
      else
      {
        if(retVal == null)
          retVal = KUsbReceive.GetStackObject(locationid);
        if(retVal == null)
          retVal = KUsbTransmit.GetStackObject(locationid);
      }
      return retVal;
		}

    /// <summary>
    /// This method will get the child object that has the locationid that is passed in.
    /// </summary>
    /// <param name="locationid">The locationid of the object to find.</param>
    /// <returns>The CBaseObject that has the matching locationid, null if not.</returns>
    /// <exception cref="Exception">Generic Exception Handler.</exception>
    /// <exception cref="ExitException">Throws lower level ExitExceptions.</exception>
    public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
    {
      bool bRetVal = false;
      if(stacklocationid == null)
        return false;
      if(StackLocationID.Equals(stacklocationid))
      {
        SetValues(obj);
        bRetVal = true;
      }else
      {
        CBaseObject datum = GetStackObject(stacklocationid);
        if(datum != null)
        {
          datum.SetValues(obj);
          bRetVal = true;
        }
      }
      return bRetVal;
    }

    /// <summary>
    /// Removes all instances of the objects referred to by the input local ID from the tree.
    /// Will remove children if the LocationID's node structure matches 
    /// It will remove ALL instances of the object that it finds on the way down the tree.
    /// </summary>
		/// <param name="locationid"><para>The LocationID of the object to remove.</para></param>
		public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
      if(locationid == null)
        return;
			// A matching child is replaced by a fresh empty object rather than set to null, so
			// later calls on the child never see null.
			base.RemoveObjectAndChildren(locationid, exactMatch);
      if(LocationID.Equals(locationid))
        LocationID = new CLocationID();
      if(StackLocationID.Equals(locationid))
        StackLocationID = new CLocationID();
      if(KUsbReceive.LocationID.Equals(locationid))
        KUsbReceive = new CKUsbReceive();
      else
        KUsbReceive.RemoveObjectAndChildren(locationid, exactMatch);
      if(KUsbTransmit.LocationID.Equals(locationid))
        KUsbTransmit = new CKUsbTransmit();
      else
        KUsbTransmit.RemoveObjectAndChildren(locationid, exactMatch);
     return;
		}
		
    public override bool SetObjectProperty(string name, object obj)
    {
      bool bRetVal = true;
      switch(name)
      {
        case "SerialNumber":
          // Casting a value of the wrong type throws InvalidCastException. An unknown name goes to
          // the base.
          SerialNumber = (String)obj;
          break;
        case "Version":
          Version = (String)obj;
          break;
        case "LocationID":
          LocationID = (CLocationID)obj;
          break;
        case "StackLocationID":
          StackLocationID = (CLocationID)obj;
          break;
        case "KUsbReceive":
          KUsbReceive = (CKUsbReceive)obj;
          break;
        case "KUsbTransmit":
          KUsbTransmit = (CKUsbTransmit)obj;
          break;
        default:
          bRetVal = base.SetObjectProperty(name, obj);
          break;
      }
      return bRetVal;
    }
    
    public override object GetObjectProperty(string name)
    {
      switch(name)
      {
        case "SerialNumber":
          return SerialNumber;
        case "Version":
          return Version;
        case "LocationID":
          return LocationID;
        case "StackLocationID":
          return StackLocationID;
        case "KUsbReceive":
          return KUsbReceive;
        case "KUsbTransmit":
          return KUsbTransmit;
      }
      return base.GetObjectProperty(name);
    }

    #region Serialization/De-Serialization

    /// <summary>
    /// This method is used to create an XML Element Node representing a Serialized CKUSBExpanderDeviceProps Object.
    /// </summary>
    /// <param name="rootNode">ref XElement representing Serialized parent Object.</param>
    /// <param name="name">string name of new XML node, if null or empty, then use 'KUSBExpanderDeviceProps'.</param>
    /// <param name="index">The uint representation of the XML attribute stating the index of an array of the same name
    /// if this CKUSBExpanderDeviceProps is part of an array.</param>
    /// <returns>bool - true if successful.</returns>
    /// <exception cref="Exception">Generic Exception Handler.</exception>
    /// <exception cref="ExitException">Throws lower level ExitExceptions.</exception>
    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
    {
      if(rootNode == null)
        return false;
      bool bRetVal;
      try
      {
        // With name "Rx" the element is called "Rx_KUSBExpanderDeviceProps", and with no name it
        // is "KUSBExpanderDeviceProps". FromXml accepts these same suffixed forms for the
        // children.
        XElement newNode = new XElement(!String.IsNullOrEmpty(name) ? name + "_KUSBExpanderDeviceProps" : "KUSBExpanderDeviceProps");
          newNode.SetAttributeValue("XmlArrayIndex", index);
        // The base writes its data into newNode before this class adds its own attributes. Unknown
        // attributes are written after the known ones, so an unknown attribute with the same name
        // overwrites the known value.
        bRetVal = base.ToXml(ref newNode, ""); 
        if(!bRetVal) 
          return bRetVal;
        newNode.SetAttributeValue("SerialNumber", SerialNumber);
        newNode.SetAttributeValue("Version", Version);
        foreach(var tmpNode in _UnknownAttributes)
        {
          newNode.SetAttributeValue(tmpNode.Name, tmpNode.Value);
        }

        if(LocationID != null)
        {
          bRetVal = LocationID.ToXml(ref newNode, "LocationID");
          if(!bRetVal) 
            return bRetVal;
        }
        if(StackLocationID != null)
        {
          bRetVal = StackLocationID.ToXml(ref newNode, "StackLocationID");
          if(!bRetVal) 
            return bRetVal;
        }
        if(KUsbReceive != null)
        {
          bRetVal = KUsbReceive.ToXml(ref newNode, "KUsbReceive");
          if(!bRetVal) 
            return bRetVal;
        }
        if(KUsbTransmit != null)
        {
          bRetVal = KUsbTransmit.ToXml(ref newNode, "KUsbTransmit");
          if(!bRetVal) 
            return bRetVal;
        }
        foreach(var tmpNode in _UnknownNodes)
        {
          newNode.Add(tmpNode);
        }

        // The new node is added to rootNode only once every child has been written. Any failure
        // before this point leaves rootNode unchanged.
        rootNode.Add(newNode);
      }
      catch(ArgumentException)
      {
        bRetVal = false;
      }
      return bRetVal;
    }
    
    /// <summary>
    /// This method is used to populate a CKUSBExpanderDeviceProps Object from an XML Node Serialization. 
    /// </summary>
    /// <param name="rootNode"><para>XElement this CKUSBExpanderDeviceProps will be populated from.</para></param>
    /// <param name="name"><para>string name of XML Node to populate from, if null or empty, then use 'CKUSBExpanderDeviceProps'.</para></param>
    /// <param name="isCopy"><para>bool which indicates that this method was called from a CopyToAndReplaceFrom.</para></param>
    /// <param name="sendNotifications"><para>bool which indicates that the populate method should not sent notifications.</para></param>
    /// <returns>Indication of success or failure.</returns>
    /// <exception cref="Exception">Generic Exception Handler.</exception>
    /// <exception cref="ExitException">Throws lower level ExitExceptions.</exception>
    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
    { 
      // Put this code in at the beginning of every FromXml method that you write.
      // It makes sure the mapping between property ids and types is setup.
      Constants.InitPropertyTypeMapping();
      if(rootNode == null)
        return false;
      
      bool bRetVal = true;
      // Unknown attributes and nodes kept from an earlier load are cleared first. Without this, a
      // second FromXml would write both old and new extras in ToXml.
      _UnknownAttributes.Clear();
      _UnknownNodes.Clear();
      // While notifications are off, each property setter fires no event. At the end a single
      // "CKUSBExpanderDeviceProps" event covers the whole load.
      if(!sendNotifications)
        _SendNotification = false;
      try
      {

      // Attributes are applied in document order, and an attribute this class does not recognize
      // is kept in _UnknownAttributes so that ToXml can write it back. Blank or whitespace-only
      // values are skipped, so the current value stays.
      foreach(var attrib in rootNode.Attributes())
      {
        switch(attrib.Name.LocalName)
        {
          case "SerialNumber":
            if(String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value)) 
              break;
            SerialNumber = Convert.ToString(attrib.Value, new System.Globalization.CultureInfo("en-US"));
            break;
          case "Version":
            if(String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value)) 
              break;
            Version = Convert.ToString(attrib.Value, new System.Globalization.CultureInfo("en-US"));
            break;
          case "XmlArrayIndex":
            if(String.IsNullOrEmpty(attrib.Value) || String.IsNullOrWhiteSpace(attrib.Value)) 
              break;
            // The value is parsed and then thrown away, so a non-numeric XmlArrayIndex still
            // throws a FormatException here, which this method does not catch.
            uint tmp = Convert.ToUInt32(attrib.Value, new System.Globalization.CultureInfo("en-US"));
            break;
          default:
            _UnknownAttributes.Add(attrib);
            break;
        }
      }
      // Child elements are matched by their plain name or by the "Name_Type" form that ToXml
      // produces when a name prefix is given, so "KUsbReceive_KUsbReceive" reaches the same branch
      // as "KUsbReceive". The first child that fails to load ends the method with false, and the
      // children after it are left unread.
      foreach(XElement node in rootNode.Elements())
      {
        switch(node.Name.LocalName)
        {
          case "BaseObject":
          case "BaseObject_BaseObject":
            bRetVal = base.FromXml(node, "", isCopy, sendNotifications); 
            if(!bRetVal) 
              return bRetVal;
            break;
          case "LocationID":
          case "LocationID_LocationID":
            // A load made for a copy leaves this object's own LocationID in place, because the
            // LocationID marks where the object sits in the tree. StackLocationID gets no such
            // guard and is always read.
            if(isCopy)
              break;
            bRetVal = LocationID.FromXml(node, "", isCopy, sendNotifications); 
            if(!bRetVal) 
              return bRetVal;
            break;
          case "StackLocationID":
          case "StackLocationID_LocationID":
            bRetVal = StackLocationID.FromXml(node, "", isCopy, sendNotifications); 
            if(!bRetVal) 
              return bRetVal;
            break;
          case "KUsbReceive":
          case "KUsbReceive_KUsbReceive":
            bRetVal = KUsbReceive.FromXml(node, "", isCopy, sendNotifications); 
            if(!bRetVal) 
              return bRetVal;
            break;
          case "KUsbTransmit":
          case "KUsbTransmit_KUsbTransmit":
            bRetVal = KUsbTransmit.FromXml(node, "", isCopy, sendNotifications); 
            if(!bRetVal) 
              return bRetVal;
            break;
          default:
            _UnknownNodes.Add(node);
            break;
        }
      }
      }
      finally
      {
        if(!sendNotifications)
          this._SendNotification = true;
      }
      // Notifications are turned back on only when this call turned them off. If FromXml returns
      // early on a failure, they are turned back on without the summary event.
      if(!sendNotifications)
      {
        this._SendNotification = true;
        this.OnPropertyChanged("CKUSBExpanderDeviceProps");
      }
			return bRetVal;
		}

    public override void ClearExtraNodes()
    {
      _UnknownNodes.Clear();
			_UnknownAttributes.Clear();
      // This clears the extras of every nested object as well, so a later ToXml writes only known
      // data.
      LocationID.ClearExtraNodes();
      StackLocationID.ClearExtraNodes();
      KUsbReceive.ClearExtraNodes();
      KUsbTransmit.ClearExtraNodes();
    }
		#endregion

    #endregion

    #region Validation

    /// <summary>
		/// Determines whether the specified SerialNumber is valid.
		/// </summary>
		/// <param>
		/// serialnumber - SerialNumber value to validate.</param>
    /// <returns>True if valid, otherwise false</returns>
		///
		protected static bool IsValidSerialNumber(string serialnumber )
		{
			// Initialize to valid
			bool bRetVal = true;

			// Test for Not Null and validate the min and max length
			if(((serialnumber == null) || (serialnumber.Length < (uint)(0)) || (serialnumber.Length > (uint)(20))))
			{
				// Invalid!
				bRetVal = false;
			}
      return bRetVal;
    }

		/// <summary>
		/// Determines whether the specified Version is valid.
		/// </summary>
		/// <param>
		/// version - Version value to validate.</param>
    /// <returns>True if valid, otherwise false</returns>
		///
		protected static bool IsValidVersion(string version )
		{
			// Initialize to valid
			bool bRetVal = true;

			// Test for Not Null and validate the min and max length
			if(((version == null) || (version.Length < (uint)(0)) || (version.Length > (uint)(20))))
			{
				// Invalid!
				bRetVal = false;
			}

      return bRetVal;
    }

    /// <summary>
		/// Compares a specific instance of LocationID with this object's LocationID.
		/// </summary>
		/// <param name="other">CLocationID instance of LocationID to compare.</param>
    /// <returns>True if both are equal, false otherwise.</returns>
		public bool LocationIDEquals(CLocationID other)
		{
      return this.LocationID.Equals(other);
		}
    /// <summary>
		/// Compares a specific instance of StackLocationID with this object's StackLocationID.
		/// </summary>
		/// <param name="other">CLocationID instance of StackLocationID to compare.</param>
    /// <returns>True if both are equal, false otherwise.</returns>
		public bool StackLocationIDEquals(CLocationID other)
		{
      return this.StackLocationID.Equals(other);
		}
		/// <summary>
		/// Compares a specific instance of KUsbReceive with this object's KUsbReceive.
		/// </summary>
		/// <param name="other">CKUsbReceive instance of KUsbReceive to compare.</param>
    /// <returns>True if both are equal, false otherwise.</returns>
		public bool KUsbReceiveEquals(CKUsbReceive other)
		{
      return this.KUsbReceive.Equals(other);
		}
		/// <summary>
		/// Compares a specific instance of KUsbTransmit with this object's KUsbTransmit.
		/// </summary>
		/// <param name="other">CKUsbTransmit instance of KUsbTransmit to compare.</param>
    /// <returns>True if both are equal, false otherwise.</returns>
		public bool KUsbTransmitEquals(CKUsbTransmit other)
		{
      return this.KUsbTransmit.Equals(other);
		}

		#endregion
    
    #region Protected Methods

    /// <summary>
    /// This method will get the child object that has the locationid that is passed in starting with children.
    /// </summary>
    /// <param name="locationid"><para>The locationid of the object to find.</para></param>
    /// <returns>The CBaseObject that has the matching locationid, null if not.</returns>
    /// <exception cref="Exception">Generic Exception Handler.</exception>
    /// <exception cref="ExitException">Throws lower level ExitExceptions.</exception>
    protected override CBaseObject GetObjectFromChild(CLocationID locationid)
    {
      CBaseObject retVal = null;
      // The search goes through StackLocationID and then the children, and the first non-null
      // result is returned.
      if(retVal == null)
        retVal = StackLocationID.GetObject(locationid);      if(retVal == null)
        retVal = KUsbReceive.GetObject(locationid);      if(retVal == null)
        retVal = KUsbTransmit.GetObject(locationid);      return retVal;
    }
    
    /// <summary>This method will get the object of a subobject that has the roomlocationid that is passed in starting with children.</summary>
    /// <param name="roomlocationid"><para>The roomlocationid of the object to find.</para></param>
    /// <returns>The object, null if it could not be found</returns>
    /// <exception cref="Exception">Generic Exception Handler.</exception>
    /// <exception cref="ExitException">Throws lower level ExitExceptions.</exception>
    protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
    {
      object value = null;
      // The search goes through both location ids and then the children, and the first non-null
      // result is returned.
      if(value == null)
        value = LocationID.GetRoomObject(roomlocationid);      if(value == null)
        value = StackLocationID.GetRoomObject(roomlocationid);      if(value == null)
        value = KUsbReceive.GetRoomObject(roomlocationid);      if(value == null)
        value = KUsbTransmit.GetRoomObject(roomlocationid);      return value;
    }
    #endregion

    #region Custom Code Regions

    //You can add code here.
  
    public void ExtInitializer()
    {
      
    }  
	  #endregion

	}
}
