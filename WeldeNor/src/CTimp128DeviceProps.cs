/*
 * Holds one device's settings as a tree: the base device properties plus fixed arrays of 12
 * microphones, 8 outputs and 28 virtual references. Each child is created at construction and then
 * reset, copied or loaded in place rather than replaced. Lookups and edits travel down by location
 * path. GetObject matches this object's IDNode prefix and hands longer paths to
 * GetObjectFromChild, and the value getters and setters either forward to the child they find or
 * fall back to the base class. Room and stack lookups ask only the children, in the fixed order
 * microphones, outputs, virtual references, and the first answer wins. ToXml and FromXml
 * round-trip the tree and keep unrecognized attributes and elements so they are written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace WeldeNor;

/// <summary>
/// The three child arrays keep their allocated lengths for the object's life, because the setters
/// copy into a new array of the current length. A shorter assigned array leaves trailing slots
/// null, and most methods below index those slots without a null check.
/// </summary>
public class CTimp128DeviceProps : CCP2DeviceProps, INotifyPropertyChanged
{
    #region CONSTRUCTORS

    /// <summary>
    /// Standard object constructor.
    /// </summary>
    public CTimp128DeviceProps()
    {
        // The field initializers have already created the three arrays with empty slots. Each slot
        // gets its child here, before SetDefaultValues runs; SetDefaultValues would also create
        // any slot that was still empty.
        Microphones[0] = new CMicrophone();
        Microphones[1] = new CMicrophone();
        Microphones[2] = new CMicrophone();
        Microphones[3] = new CMicrophone();
        Microphones[4] = new CMicrophone();
        Microphones[5] = new CMicrophone();
        Microphones[6] = new CMicrophone();
        Microphones[7] = new CMicrophone();
        Microphones[8] = new CMicrophone();
        Microphones[9] = new CMicrophone();
        Microphones[10] = new CMicrophone();
        Microphones[11] = new CMicrophone();
        Outputs[0] = new COutput();
        Outputs[1] = new COutput();
        Outputs[2] = new COutput();
        Outputs[3] = new COutput();
        Outputs[4] = new COutput();
        Outputs[5] = new COutput();
        Outputs[6] = new COutput();
        Outputs[7] = new COutput();
        VirtualReferences[0] = new CVirtualReference();
        VirtualReferences[1] = new CVirtualReference();
        VirtualReferences[2] = new CVirtualReference();
        VirtualReferences[3] = new CVirtualReference();
        VirtualReferences[4] = new CVirtualReference();
        VirtualReferences[5] = new CVirtualReference();
        VirtualReferences[6] = new CVirtualReference();
        VirtualReferences[7] = new CVirtualReference();
        VirtualReferences[8] = new CVirtualReference();
        VirtualReferences[9] = new CVirtualReference();
        VirtualReferences[10] = new CVirtualReference();
        VirtualReferences[11] = new CVirtualReference();
        VirtualReferences[12] = new CVirtualReference();
        VirtualReferences[13] = new CVirtualReference();
        VirtualReferences[14] = new CVirtualReference();
        VirtualReferences[15] = new CVirtualReference();
        VirtualReferences[16] = new CVirtualReference();
        VirtualReferences[17] = new CVirtualReference();
        VirtualReferences[18] = new CVirtualReference();
        VirtualReferences[19] = new CVirtualReference();
        VirtualReferences[20] = new CVirtualReference();
        VirtualReferences[21] = new CVirtualReference();
        VirtualReferences[22] = new CVirtualReference();
        VirtualReferences[23] = new CVirtualReference();
        VirtualReferences[24] = new CVirtualReference();
        VirtualReferences[25] = new CVirtualReference();
        VirtualReferences[26] = new CVirtualReference();
        VirtualReferences[27] = new CVirtualReference();
        // Runs after every slot is filled. It resets the base part and each child, then stamps
        // each child's ObjectIndex with its slot number.
        SetDefaultValues();

        // Called last, so whatever it sets is not overwritten by the defaults.
        ExtInitializer();
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public CTimp128DeviceProps(CTimp128DeviceProps timp128deviceprops) : this()
    {
        // this() has already built and defaulted every child, so SetValues copies the source's
        // values into this object's own child instances instead of taking the source's.
        // ExtInitializer then runs a second time, now after the copied values.
        SetValues(timp128deviceprops);
        ExtInitializer();
    }

    /// <summary>
    /// XML constructor.
    /// </summary>
    public CTimp128DeviceProps(ref XElement rootNode, string name = "") : this()
    {
        // The saved values are read from rootNode into the children that this() has already created.
        FromXml(rootNode, name);
    }

    /// <summary>
    /// Base properties constructor.
    /// </summary>
    public CTimp128DeviceProps(CCP2DeviceProps ccp2DeviceProps) : this()
    {
        // Calls the base version directly because the override below returns at once for anything
        // that is not a CTimp128DeviceProps. Only base-class values are copied, and every child
        // keeps its defaults.
        base.SetValues(ccp2DeviceProps);
    }

    #endregion

    #region PROPERTIES

    /// <summary>
    /// A fixed type tag. SetLocationNodes uses the same enum value as the Type of this object's own
    /// ID node.
    /// </summary>
    public override Constants.EDataType DataType => Constants.EDataType.Timp128DeviceProps;

    /// <summary>
    /// The getter returns the live array, so writing an element through it changes this object
    /// without a property-changed event. Only assigning a whole array raises one.
    /// </summary>
    public CMicrophone[] Microphones
    {
        get => _Microphones;
        set
        {
            if (value == null)
            {
                return;
            }
            // The new array takes the current length, not value's. A longer value makes CopyTo
            // throw an ArgumentException, and a shorter one leaves trailing slots null: a
            // 10-element array leaves slots 10 and 11 null. Elements are copied as references, so
            // the caller's children become this object's children.
            _Microphones = new CMicrophone[_Microphones.Length];
            value.CopyTo(_Microphones, 0);
            OnPropertyChanged(nameof(Microphones));
        }
    }

    public COutput[] Outputs
    {
        get => _Outputs;
        set
        {
            if (value == null)
            {
                return;
            }
            // Same rules as Microphones: null is ignored, the length stays 8, and the elements are
            // shared references.
            _Outputs = new COutput[_Outputs.Length];
            value.CopyTo(_Outputs, 0);
            OnPropertyChanged(nameof(Outputs));
        }
    }

    public CVirtualReference[] VirtualReferences
    {
        get => _VirtualReferences;
        set
        {
            if (value == null)
            {
                return;
            }
            // Same rules as Microphones, with the length kept at 28.
            _VirtualReferences = new CVirtualReference[_VirtualReferences.Length];
            value.CopyTo(_VirtualReferences, 0);
            OnPropertyChanged(nameof(VirtualReferences));
        }
    }

    #endregion

    #region METHODS

    /// <summary>
    /// Resets the base part first, then walks every slot of the three arrays. A null slot gets a
    /// new child, each child is reset, and ObjectIndex is assigned after the reset so the slot
    /// number is its final value; Outputs[5], for example, ends with ObjectIndex 5. Existing
    /// children are reset in place, so references to them held elsewhere keep pointing at the same
    /// objects.
    /// </summary>
    public override void SetDefaultValues()
    {
        base.SetDefaultValues();

        if (_Microphones[0] == null)
        {
            _Microphones[0] = new CMicrophone();
        }
        _Microphones[0].SetDefaultValues();
        _Microphones[0].ObjectIndex = 0;
        if (_Microphones[1] == null)
        {
            _Microphones[1] = new CMicrophone();
        }
        _Microphones[1].SetDefaultValues();
        _Microphones[1].ObjectIndex = 1;
        if (_Microphones[2] == null)
        {
            _Microphones[2] = new CMicrophone();
        }
        _Microphones[2].SetDefaultValues();
        _Microphones[2].ObjectIndex = 2;
        if (_Microphones[3] == null)
        {
            _Microphones[3] = new CMicrophone();
        }
        _Microphones[3].SetDefaultValues();
        _Microphones[3].ObjectIndex = 3;
        if (_Microphones[4] == null)
        {
            _Microphones[4] = new CMicrophone();
        }
        _Microphones[4].SetDefaultValues();
        _Microphones[4].ObjectIndex = 4;
        if (_Microphones[5] == null)
        {
            _Microphones[5] = new CMicrophone();
        }
        _Microphones[5].SetDefaultValues();
        _Microphones[5].ObjectIndex = 5;
        if (_Microphones[6] == null)
        {
            _Microphones[6] = new CMicrophone();
        }
        _Microphones[6].SetDefaultValues();
        _Microphones[6].ObjectIndex = 6;
        if (_Microphones[7] == null)
        {
            _Microphones[7] = new CMicrophone();
        }
        _Microphones[7].SetDefaultValues();
        _Microphones[7].ObjectIndex = 7;
        if (_Microphones[8] == null)
        {
            _Microphones[8] = new CMicrophone();
        }
        _Microphones[8].SetDefaultValues();
        _Microphones[8].ObjectIndex = 8;
        if (_Microphones[9] == null)
        {
            _Microphones[9] = new CMicrophone();
        }
        _Microphones[9].SetDefaultValues();
        _Microphones[9].ObjectIndex = 9;
        if (_Microphones[10] == null)
        {
            _Microphones[10] = new CMicrophone();
        }
        _Microphones[10].SetDefaultValues();
        _Microphones[10].ObjectIndex = 10;
        if (_Microphones[11] == null)
        {
            _Microphones[11] = new CMicrophone();
        }
        _Microphones[11].SetDefaultValues();
        _Microphones[11].ObjectIndex = 11;
        if (_Outputs[0] == null)
        {
            _Outputs[0] = new COutput();
        }
        _Outputs[0].SetDefaultValues();
        _Outputs[0].ObjectIndex = 0;
        if (_Outputs[1] == null)
        {
            _Outputs[1] = new COutput();
        }
        _Outputs[1].SetDefaultValues();
        _Outputs[1].ObjectIndex = 1;
        if (_Outputs[2] == null)
        {
            _Outputs[2] = new COutput();
        }
        _Outputs[2].SetDefaultValues();
        _Outputs[2].ObjectIndex = 2;
        if (_Outputs[3] == null)
        {
            _Outputs[3] = new COutput();
        }
        _Outputs[3].SetDefaultValues();
        _Outputs[3].ObjectIndex = 3;
        if (_Outputs[4] == null)
        {
            _Outputs[4] = new COutput();
        }
        _Outputs[4].SetDefaultValues();
        _Outputs[4].ObjectIndex = 4;
        if (_Outputs[5] == null)
        {
            _Outputs[5] = new COutput();
        }
        _Outputs[5].SetDefaultValues();
        _Outputs[5].ObjectIndex = 5;
        if (_Outputs[6] == null)
        {
            _Outputs[6] = new COutput();
        }
        _Outputs[6].SetDefaultValues();
        _Outputs[6].ObjectIndex = 6;
        if (_Outputs[7] == null)
        {
            _Outputs[7] = new COutput();
        }
        _Outputs[7].SetDefaultValues();
        _Outputs[7].ObjectIndex = 7;
        if (_VirtualReferences[0] == null)
        {
            _VirtualReferences[0] = new CVirtualReference();
        }
        _VirtualReferences[0].SetDefaultValues();
        _VirtualReferences[0].ObjectIndex = 0;
        if (_VirtualReferences[1] == null)
        {
            _VirtualReferences[1] = new CVirtualReference();
        }
        _VirtualReferences[1].SetDefaultValues();
        _VirtualReferences[1].ObjectIndex = 1;
        if (_VirtualReferences[2] == null)
        {
            _VirtualReferences[2] = new CVirtualReference();
        }
        _VirtualReferences[2].SetDefaultValues();
        _VirtualReferences[2].ObjectIndex = 2;
        if (_VirtualReferences[3] == null)
        {
            _VirtualReferences[3] = new CVirtualReference();
        }
        _VirtualReferences[3].SetDefaultValues();
        _VirtualReferences[3].ObjectIndex = 3;
        if (_VirtualReferences[4] == null)
        {
            _VirtualReferences[4] = new CVirtualReference();
        }
        _VirtualReferences[4].SetDefaultValues();
        _VirtualReferences[4].ObjectIndex = 4;
        if (_VirtualReferences[5] == null)
        {
            _VirtualReferences[5] = new CVirtualReference();
        }
        _VirtualReferences[5].SetDefaultValues();
        _VirtualReferences[5].ObjectIndex = 5;
        if (_VirtualReferences[6] == null)
        {
            _VirtualReferences[6] = new CVirtualReference();
        }
        _VirtualReferences[6].SetDefaultValues();
        _VirtualReferences[6].ObjectIndex = 6;
        if (_VirtualReferences[7] == null)
        {
            _VirtualReferences[7] = new CVirtualReference();
        }
        _VirtualReferences[7].SetDefaultValues();
        _VirtualReferences[7].ObjectIndex = 7;
        if (_VirtualReferences[8] == null)
        {
            _VirtualReferences[8] = new CVirtualReference();
        }
        _VirtualReferences[8].SetDefaultValues();
        _VirtualReferences[8].ObjectIndex = 8;
        if (_VirtualReferences[9] == null)
        {
            _VirtualReferences[9] = new CVirtualReference();
        }
        _VirtualReferences[9].SetDefaultValues();
        _VirtualReferences[9].ObjectIndex = 9;
        if (_VirtualReferences[10] == null)
        {
            _VirtualReferences[10] = new CVirtualReference();
        }
        _VirtualReferences[10].SetDefaultValues();
        _VirtualReferences[10].ObjectIndex = 10;
        if (_VirtualReferences[11] == null)
        {
            _VirtualReferences[11] = new CVirtualReference();
        }
        _VirtualReferences[11].SetDefaultValues();
        _VirtualReferences[11].ObjectIndex = 11;
        if (_VirtualReferences[12] == null)
        {
            _VirtualReferences[12] = new CVirtualReference();
        }
        _VirtualReferences[12].SetDefaultValues();
        _VirtualReferences[12].ObjectIndex = 12;
        if (_VirtualReferences[13] == null)
        {
            _VirtualReferences[13] = new CVirtualReference();
        }
        _VirtualReferences[13].SetDefaultValues();
        _VirtualReferences[13].ObjectIndex = 13;
        if (_VirtualReferences[14] == null)
        {
            _VirtualReferences[14] = new CVirtualReference();
        }
        _VirtualReferences[14].SetDefaultValues();
        _VirtualReferences[14].ObjectIndex = 14;
        if (_VirtualReferences[15] == null)
        {
            _VirtualReferences[15] = new CVirtualReference();
        }
        _VirtualReferences[15].SetDefaultValues();
        _VirtualReferences[15].ObjectIndex = 15;
        if (_VirtualReferences[16] == null)
        {
            _VirtualReferences[16] = new CVirtualReference();
        }
        _VirtualReferences[16].SetDefaultValues();
        _VirtualReferences[16].ObjectIndex = 16;
        if (_VirtualReferences[17] == null)
        {
            _VirtualReferences[17] = new CVirtualReference();
        }
        _VirtualReferences[17].SetDefaultValues();
        _VirtualReferences[17].ObjectIndex = 17;
        if (_VirtualReferences[18] == null)
        {
            _VirtualReferences[18] = new CVirtualReference();
        }
        _VirtualReferences[18].SetDefaultValues();
        _VirtualReferences[18].ObjectIndex = 18;
        if (_VirtualReferences[19] == null)
        {
            _VirtualReferences[19] = new CVirtualReference();
        }
        _VirtualReferences[19].SetDefaultValues();
        _VirtualReferences[19].ObjectIndex = 19;
        if (_VirtualReferences[20] == null)
        {
            _VirtualReferences[20] = new CVirtualReference();
        }
        _VirtualReferences[20].SetDefaultValues();
        _VirtualReferences[20].ObjectIndex = 20;
        if (_VirtualReferences[21] == null)
        {
            _VirtualReferences[21] = new CVirtualReference();
        }
        _VirtualReferences[21].SetDefaultValues();
        _VirtualReferences[21].ObjectIndex = 21;
        if (_VirtualReferences[22] == null)
        {
            _VirtualReferences[22] = new CVirtualReference();
        }
        _VirtualReferences[22].SetDefaultValues();
        _VirtualReferences[22].ObjectIndex = 22;
        if (_VirtualReferences[23] == null)
        {
            _VirtualReferences[23] = new CVirtualReference();
        }
        _VirtualReferences[23].SetDefaultValues();
        _VirtualReferences[23].ObjectIndex = 23;
        if (_VirtualReferences[24] == null)
        {
            _VirtualReferences[24] = new CVirtualReference();
        }
        _VirtualReferences[24].SetDefaultValues();
        _VirtualReferences[24].ObjectIndex = 24;
        if (_VirtualReferences[25] == null)
        {
            _VirtualReferences[25] = new CVirtualReference();
        }
        _VirtualReferences[25].SetDefaultValues();
        _VirtualReferences[25].ObjectIndex = 25;
        if (_VirtualReferences[26] == null)
        {
            _VirtualReferences[26] = new CVirtualReference();
        }
        _VirtualReferences[26].SetDefaultValues();
        _VirtualReferences[26].ObjectIndex = 26;
        if (_VirtualReferences[27] == null)
        {
            _VirtualReferences[27] = new CVirtualReference();
        }
        _VirtualReferences[27].SetDefaultValues();
        _VirtualReferences[27].ObjectIndex = 27;
    }

    /// <summary>
    /// Anything not of this type is ignored and nothing changes. Otherwise the base values are
    /// copied first, then each child slot by slot into the existing children, so the child objects
    /// keep their identity. Both sides need every slot non-null.
    /// </summary>
    public override void SetValues(CBaseObject obj)
    {
        if (obj is not CTimp128DeviceProps props)
        {
            return;
        }

        base.SetValues(props);
        Microphones[0].SetValues(props.Microphones[0]);
        Microphones[1].SetValues(props.Microphones[1]);
        Microphones[2].SetValues(props.Microphones[2]);
        Microphones[3].SetValues(props.Microphones[3]);
        Microphones[4].SetValues(props.Microphones[4]);
        Microphones[5].SetValues(props.Microphones[5]);
        Microphones[6].SetValues(props.Microphones[6]);
        Microphones[7].SetValues(props.Microphones[7]);
        Microphones[8].SetValues(props.Microphones[8]);
        Microphones[9].SetValues(props.Microphones[9]);
        Microphones[10].SetValues(props.Microphones[10]);
        Microphones[11].SetValues(props.Microphones[11]);
        Outputs[0].SetValues(props.Outputs[0]);
        Outputs[1].SetValues(props.Outputs[1]);
        Outputs[2].SetValues(props.Outputs[2]);
        Outputs[3].SetValues(props.Outputs[3]);
        Outputs[4].SetValues(props.Outputs[4]);
        Outputs[5].SetValues(props.Outputs[5]);
        Outputs[6].SetValues(props.Outputs[6]);
        Outputs[7].SetValues(props.Outputs[7]);
        VirtualReferences[0].SetValues(props.VirtualReferences[0]);
        VirtualReferences[1].SetValues(props.VirtualReferences[1]);
        VirtualReferences[2].SetValues(props.VirtualReferences[2]);
        VirtualReferences[3].SetValues(props.VirtualReferences[3]);
        VirtualReferences[4].SetValues(props.VirtualReferences[4]);
        VirtualReferences[5].SetValues(props.VirtualReferences[5]);
        VirtualReferences[6].SetValues(props.VirtualReferences[6]);
        VirtualReferences[7].SetValues(props.VirtualReferences[7]);
        VirtualReferences[8].SetValues(props.VirtualReferences[8]);
        VirtualReferences[9].SetValues(props.VirtualReferences[9]);
        VirtualReferences[10].SetValues(props.VirtualReferences[10]);
        VirtualReferences[11].SetValues(props.VirtualReferences[11]);
        VirtualReferences[12].SetValues(props.VirtualReferences[12]);
        VirtualReferences[13].SetValues(props.VirtualReferences[13]);
        VirtualReferences[14].SetValues(props.VirtualReferences[14]);
        VirtualReferences[15].SetValues(props.VirtualReferences[15]);
        VirtualReferences[16].SetValues(props.VirtualReferences[16]);
        VirtualReferences[17].SetValues(props.VirtualReferences[17]);
        VirtualReferences[18].SetValues(props.VirtualReferences[18]);
        VirtualReferences[19].SetValues(props.VirtualReferences[19]);
        VirtualReferences[20].SetValues(props.VirtualReferences[20]);
        VirtualReferences[21].SetValues(props.VirtualReferences[21]);
        VirtualReferences[22].SetValues(props.VirtualReferences[22]);
        VirtualReferences[23].SetValues(props.VirtualReferences[23]);
        VirtualReferences[24].SetValues(props.VirtualReferences[24]);
        VirtualReferences[25].SetValues(props.VirtualReferences[25]);
        VirtualReferences[26].SetValues(props.VirtualReferences[26]);
        VirtualReferences[27].SetValues(props.VirtualReferences[27]);
    }

    public override bool Equals(object other)
    {
        // Returns true only when other is of this type, the base parts are equal, and every slot
        // equals the slot with the same index. The slots are compared in order with &&, so the
        // first mismatch ends the check. A null other fails the type test and gives false.
        return other is CTimp128DeviceProps props &&
               base.Equals(other) &&
               Microphones[0].Equals(props.Microphones[0])  &&
               Microphones[1].Equals(props.Microphones[1])  &&
               Microphones[2].Equals(props.Microphones[2])  &&
               Microphones[3].Equals(props.Microphones[3])  &&
               Microphones[4].Equals(props.Microphones[4])  &&
               Microphones[5].Equals(props.Microphones[5])  &&
               Microphones[6].Equals(props.Microphones[6])  &&
               Microphones[7].Equals(props.Microphones[7])  &&
               Microphones[8].Equals(props.Microphones[8])  &&
               Microphones[9].Equals(props.Microphones[9])  &&
               Microphones[10].Equals(props.Microphones[10])  &&
               Microphones[11].Equals(props.Microphones[11])  &&
               Outputs[0].Equals(props.Outputs[0])  &&
               Outputs[1].Equals(props.Outputs[1])  &&
               Outputs[2].Equals(props.Outputs[2])  &&
               Outputs[3].Equals(props.Outputs[3])  &&
               Outputs[4].Equals(props.Outputs[4])  &&
               Outputs[5].Equals(props.Outputs[5])  &&
               Outputs[6].Equals(props.Outputs[6])  &&
               Outputs[7].Equals(props.Outputs[7])  &&
               VirtualReferences[0].Equals(props.VirtualReferences[0])  &&
               VirtualReferences[1].Equals(props.VirtualReferences[1])  &&
               VirtualReferences[2].Equals(props.VirtualReferences[2])  &&
               VirtualReferences[3].Equals(props.VirtualReferences[3])  &&
               VirtualReferences[4].Equals(props.VirtualReferences[4])  &&
               VirtualReferences[5].Equals(props.VirtualReferences[5])  &&
               VirtualReferences[6].Equals(props.VirtualReferences[6])  &&
               VirtualReferences[7].Equals(props.VirtualReferences[7])  &&
               VirtualReferences[8].Equals(props.VirtualReferences[8])  &&
               VirtualReferences[9].Equals(props.VirtualReferences[9])  &&
               VirtualReferences[10].Equals(props.VirtualReferences[10])  &&
               VirtualReferences[11].Equals(props.VirtualReferences[11])  &&
               VirtualReferences[12].Equals(props.VirtualReferences[12])  &&
               VirtualReferences[13].Equals(props.VirtualReferences[13])  &&
               VirtualReferences[14].Equals(props.VirtualReferences[14])  &&
               VirtualReferences[15].Equals(props.VirtualReferences[15])  &&
               VirtualReferences[16].Equals(props.VirtualReferences[16])  &&
               VirtualReferences[17].Equals(props.VirtualReferences[17])  &&
               VirtualReferences[18].Equals(props.VirtualReferences[18])  &&
               VirtualReferences[19].Equals(props.VirtualReferences[19])  &&
               VirtualReferences[20].Equals(props.VirtualReferences[20])  &&
               VirtualReferences[21].Equals(props.VirtualReferences[21])  &&
               VirtualReferences[22].Equals(props.VirtualReferences[22])  &&
               VirtualReferences[23].Equals(props.VirtualReferences[23])  &&
               VirtualReferences[24].Equals(props.VirtualReferences[24])  &&
               VirtualReferences[25].Equals(props.VirtualReferences[25])  &&
               VirtualReferences[26].Equals(props.VirtualReferences[26])  &&
               VirtualReferences[27].Equals(props.VirtualReferences[27]);
    }

    /// <summary>
    /// Uses only the base-class hash. Objects equal under Equals above are also equal under
    /// base.Equals, so equal objects get equal hashes as long as the base pair is consistent.
    /// Children never affect the hash.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    /// <summary>
    /// Validity is decided by the base class alone. The children are not checked here.
    /// </summary>
    public override bool IsValid()
    {
        return base.IsValid();
    }

    /// <summary>
    /// Builds this object's path from the parent path and pushes it down to every child. With
    /// addNode, the path is the parent path plus one node for this object. Without it, the existing
    /// LocationID is reused and nodes only has to be non-null.
    /// </summary>
    public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null)
        {
            return;
        }
        if (addNode)
        {
            var node = new CIDNode
            {
                ObjectID = ObjectIndex,
                Type = (uint)Constants.EDataType.Timp128DeviceProps
            };
            // Example: a parent path of 2 nodes gives a 3-node array, with the parent's nodes at 0
            // and 1 and this object's node at index 2 (newNodes[^1]).
            var newNodes = new CIDNode[nodes.Length + 1];
            for (var i = 0; i < nodes.Length; i++)
            {
                newNodes[i] = nodes[i];
            }
            newNodes[^1] = node;
            LocationID.IDNode = newNodes;
        }
        // addNode is false so the base class uses this path as it stands instead of adding a
        // second node for the same object.
        base.SetLocationNodes(LocationID.IDNode, false);
        // Each child is called with the default addNode, so it builds on this object's full path.
        // These loops do not skip null slots.
        foreach (var channel in _Microphones)
        {
            channel.SetLocationNodes(LocationID.IDNode);
        }
        foreach (var channel in _Outputs)
        {
            channel.SetLocationNodes(LocationID.IDNode);
        }
        foreach (var reference in _VirtualReferences)
        {
            reference.SetLocationNodes(LocationID.IDNode);
        }
    }

    /// <summary>
    /// Returns this object, a descendant, or null. This object's IDNode path must be a prefix of
    /// the requested path. A path of equal length returns this, a longer one moves the search to
    /// the children, and a shorter one or any differing node returns null.
    /// </summary>
    public override CBaseObject GetObject(CLocationID locationid)
    {
        CBaseObject obj = null;
        if (locationid == null)
        {
            return obj;
        }
        var thisLocationID = LocationID;
        if (thisLocationID.IDNode.Length <= locationid.IDNode.Length)
        {
            var isMatch = true;
            // Example: with its own path [A, B], a request for [A, B] returns this, [A, B, C] goes
            // to GetObjectFromChild, and [A, X, C] or [A] returns null. An empty own path matches
            // every request.
            for (ushort i = 0; i < thisLocationID.IDNode.Length; i++)
            {
                if (!thisLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    isMatch = false;
                    break;
                }
            }
            if (isMatch)
            {
                if (locationid.IDNode.Length > thisLocationID.IDNode.Length)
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

    public override bool SetObject(CLocationID locationid, CBaseObject obj)
    {
        var status = false;
        if (locationid == null)
        {
            return status;
        }
        return status;
    }

    public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
    {
        var status = false;
        if (roomlocationid == null)
        {
            return status;
        }
        return status;
    }

    /// <summary>
    /// Routes the read by location. GetObject finds the target; a child answers for itself, and
    /// this object's own properties are read by the base class. An unknown location gives null.
    /// </summary>
    public override object GetValue(CLocationID locationid, uint propertyid)
    {
        object value = null;
        // dynamic binds the call to the child's runtime type, so a target without a matching
        // GetValue fails at run time, not at compile time.
        dynamic item = GetObject(locationid);
        if (item != null)
        {
            if (item is not CTimp128DeviceProps)
            {
                value = item.GetValue(locationid, propertyid);
            }
            else
            {
                value = base.GetValue(locationid, propertyid);
            }
        }
        return value;
    }

    /// <summary>
    /// Same routing as GetValue, but the target comes from GetRoomObject, which asks only the
    /// children. The base branch is therefore reached only when a child lookup returns an object of
    /// this type.
    /// </summary>
    public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
    {
        object value = null;
        dynamic item = GetRoomObject(roomlocationid);
        if (item != null)
        {
            if (item is not CTimp128DeviceProps)
            {
                value = item.GetRoomValue(roomlocationid, propertyid);
            }
            else
            {
                value = base.GetRoomValue(roomlocationid, propertyid);
            }
        }
        return value;
    }

    /// <summary>
    /// Same routing through GetStackObject, which also asks only the children.
    /// </summary>
    public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
    {
        object value = null;
        dynamic item = GetStackObject(stacklocationid);
        if (item != null)
        {
            if (item is not CTimp128DeviceProps)
            {
                value = item.GetStackValue(stacklocationid, propertyid);
            }
            else
            {
                value = base.GetStackValue(stacklocationid, propertyid);
            }
        }
        return value;
    }

    /// <summary>
    /// Same routing as GetValue, for writes. Returns false when no object matches the location;
    /// otherwise returns the status from the child or from the base class.
    /// </summary>
    public override bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
        var status = false;
        dynamic item = GetObject(locationid);
        if (item != null)
        {
            if (item is not CTimp128DeviceProps)
            {
                status = item.SetValue(locationid, propertyid, value);
            }
            else
            {
                status = base.SetValue(locationid, propertyid, value);
            }
        }
        return status;
    }

    /// <summary>
    /// Room variant of SetValue. The target comes from the child-only GetRoomObject, so an
    /// unmatched room location returns false.
    /// </summary>
    public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
    {
        var status = false;
        dynamic item = GetRoomObject(roomlocationid);
        if (item != null)
        {
            if (item is not CTimp128DeviceProps)
            {
                status = item.SetRoomValue(roomlocationid, propertyid, value);
            }
            else
            {
                status = base.SetRoomValue(roomlocationid, propertyid, value);
            }
        }
        return status;
    }

    /// <summary>
    /// Stack variant of SetValue, resolved through the child-only GetStackObject.
    /// </summary>
    public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
    {
        var status = false;
        dynamic item = GetStackObject(stacklocationid);
        if (item != null)
        {
            if (item is not CTimp128DeviceProps)
            {
                status = item.SetStackValue(stacklocationid, propertyid, value);
            }
            else
            {
                status = base.SetStackValue(stacklocationid, propertyid, value);
            }
        }
        return status;
    }

    public override CBaseObject Clone()
    {
        // Goes through the copy constructor, so the clone has its own child objects, filled by
        // SetValues.
        return new CTimp128DeviceProps(this);
    }

    /// <summary>
    /// Asks the children in a fixed order: every microphone, then every output, then every virtual
    /// reference. It returns the first non-null answer. Neither this object nor the base class is
    /// asked, and locationid reaches the children unchecked, even when it is null.
    /// </summary>
    public override CBaseObject GetRoomObject(CLocationID locationid)
    {
        CBaseObject obj = null;
        if (obj == null)
        {
            foreach (var channel in _Microphones)
            {
                obj = channel.GetRoomObject(locationid);
                if (obj != null)
                {
                    break;
                }
            }
        }
        if (obj == null)
        {
            foreach (var channel in _Outputs)
            {
                obj = channel.GetRoomObject(locationid);
                if (obj != null)
                {
                    break;
                }
            }
        }
        if (obj == null)
        {
            foreach (var reference in _VirtualReferences)
            {
                obj = reference.GetRoomObject(locationid);
                if (obj != null)
                {
                    break;
                }
            }
        }
        return obj;
    }

    /// <summary>
    /// Offers obj to the children in the same order as GetRoomObject and stops at the first child
    /// that accepts it. A null obj returns false before any child is asked. False otherwise means
    /// no child took it.
    /// </summary>
    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
    {
        var status = false;
        if (obj == null)
        {
            return false;
        }
        if (!status)
        {
            foreach (var channel in _Microphones)
            {
                status = channel.SetRoomObjectByParent(parentlocationid, obj);
                if (status)
                {
                    break;
                }
            }
        }
        if (!status)
        {
            foreach (var channel in _Outputs)
            {
                status = channel.SetRoomObjectByParent(parentlocationid, obj);
                if (status)
                {
                    break;
                }
            }
        }
        if (!status)
        {
            foreach (var reference in _VirtualReferences)
            {
                status = reference.SetRoomObjectByParent(parentlocationid, obj);
                if (status)
                {
                    break;
                }
            }
        }
        return status;
    }

    /// <summary>
    /// The same pair of locations goes unchanged to each child. The result is false only if every
    /// child that was asked returned false.
    /// </summary>
    public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
    {
        var status = false;
        // Once a group reports a removal, status stays true and the later groups are not asked.
        foreach (var channel in _Microphones)
        {
            status = channel.RemoveRoomObject(parentlocationid, rmlocationid);
            if (status)
            {
                break;
            }
        }
        foreach (var channel in _Outputs)
        {
            status = status || channel.RemoveRoomObject(parentlocationid, rmlocationid);
            if (status)
            {
                break;
            }
        }
        foreach (var reference in _VirtualReferences)
        {
            status = status || reference.RemoveRoomObject(parentlocationid, rmlocationid);
            if (status)
            {
                break;
            }
        }
        return status;
    }

    /// <summary>
    /// Pushes a room path down the tree. With addNode, this object's own last LocationID node is
    /// appended to a copy of nodes; Append and ToArray leave the caller's array untouched. Example:
    /// nodes [R] and an own path ending in D give [R, D].
    /// </summary>
    public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
    {
        if (nodes == null)
        {
            return;
        }
        var newNodes = nodes;
        if (addNode)
        {
            // LocationID must already hold at least one node, as SetLocationNodes with addNode
            // leaves it. An empty path would make the index -1 and throw.
            newNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
        }
        // Both flags are false so the base class takes the finished path without adding its own
        // node or a parent node.
        base.SetRoomLocationNodes(newNodes, false, false);
        foreach (var channel in _Microphones)
        {
            if (channel != null)
            {
                // Children get the path ending in this object's node, with addParentNode set.
                // Unlike SetLocationNodes, null slots are skipped here.
                channel.SetRoomLocationNodes(newNodes, addParentNode: true);
            }
        }
        foreach (var channel in _Outputs)
        {
            if (channel != null)
            {
                channel.SetRoomLocationNodes(newNodes, addParentNode: true);
            }
        }
        foreach (var reference in _VirtualReferences)
        {
            if (reference != null)
            {
                reference.SetRoomLocationNodes(newNodes, addParentNode: true);
            }
        }
    }

    /// <summary>
    /// Passes nodes and addNode unchanged to every non-null child. Unlike the room version, no node
    /// for this object is added and the base class is not called, so children get no node for this
    /// object from here.
    /// </summary>
    public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null)
        {
            return;
        }
        foreach (var channel in _Microphones)
        {
            if (channel != null)
            {
                channel.SetStackLocationNodes(nodes, addNode);
            }
        }
        foreach (var channel in _Outputs)
        {
            if (channel != null)
            {
                channel.SetStackLocationNodes(nodes, addNode);
            }
        }
        foreach (var reference in _VirtualReferences)
        {
            if (reference != null)
            {
                reference.SetStackLocationNodes(nodes, addNode);
            }
        }
    }

    /// <summary>
    /// Same first-match search as GetRoomObject, asking each child's GetStackObject in the order
    /// microphones, outputs, virtual references.
    /// </summary>
    public override CBaseObject GetStackObject(CLocationID locationid)
    {
        CBaseObject obj = null;
        if (obj == null)
        {
            foreach (var channel in _Microphones)
            {
                obj = channel.GetStackObject(locationid);
                if (obj != null)
                {
                    break;
                }
            }
        }
        if (obj == null)
        {
            foreach (var channel in _Outputs)
            {
                obj = channel.GetStackObject(locationid);
                if (obj != null)
                {
                    break;
                }
            }
        }
        if (obj == null)
        {
            foreach (var reference in _VirtualReferences)
            {
                obj = reference.GetStackObject(locationid);
                if (obj != null)
                {
                    break;
                }
            }
        }
        return obj;
    }

    public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
    {
        var status = false;
        if (stacklocationid == null)
        {
            return false;
        }
        return status;
    }

    /// <summary>
    /// Removes the object at locationid and everything under it, first from the base class, then
    /// from each child array. A child whose LocationID equals locationid is always dropped.
    /// Otherwise its path is compared with locationid over the shorter length: a match drops the
    /// child unless exactMatch is set, while a mismatch, or a match under exactMatch, passes the
    /// request into that child.
    /// </summary>
    public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
    {
        if (locationid == null)
        {
            return;
        }
        base.RemoveObjectAndChildren(locationid, exactMatch);

        var removed = false;
        // Slots are nulled through the getter's live array, so no event fires per slot. Because
        // only the shorter length is compared, a child is also dropped when locationid lies below
        // it, not only when the child lies below locationid. A child with an empty path matches
        // any request.
        for (var i = 0; i < Microphones.Length; i++)
        {
            if (Microphones[i].LocationID.Equals(locationid))
            {
                Microphones[i] = null;
                removed = true;
            }
            else
            {
                var doEdit = true;
                var size = Math.Min(Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                // Every node of the shorter path is compared. For example, with paths of length 3
                // and 4, nodes 0 to 2 must match, and the child is then dropped unless exactMatch
                // is set.
                for (var j = 0; j < size; j++)
                {
                    if (!Microphones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        doEdit = false;
                        break;
                    }
                }
                if (doEdit && !exactMatch)
                {
                    Microphones[i] = null;
                    removed = true;
                }
                else
                {
                    // Both a path that does not match and, under exactMatch, a partial match reach
                    // this call, so the request continues inside the child.
                    Microphones[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
        }
        if (removed)
        {
            // A freed slot gets a fresh default child with the slot's index, so the array keeps
            // its 12 slots for the fixed-index loops and no later channel changes position.
            for (var i = 0; i < _Microphones.Length; i++)
                if (_Microphones[i] == null) _Microphones[i] = new CMicrophone { ObjectIndex = (uint)i };
            // One event is raised for the array after all slots are refilled. The new children are
            // not given location nodes here, so their paths stay as their constructor leaves them
            // until SetLocationNodes runs again.
            OnPropertyChanged(nameof(Microphones));
        }

        // Outputs follow the same rules as microphones, with the flag reset so they raise their
        // own event.
        removed = false;
        for (var i = 0; i < Outputs.Length; i++)
        {
            if (Outputs[i].LocationID.Equals(locationid))
            {
                Outputs[i] = null;
                removed = true;
            }
            else
            {
                var doEdit = true;
                var size = Math.Min(Outputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (var j = 0; j < size; j++)
                {
                    if (!Outputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        doEdit = false;
                        break;
                    }
                }
                if (doEdit && !exactMatch)
                {
                    Outputs[i] = null;
                    removed = true;
                }
                else
                {
                    Outputs[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
        }
        if (removed)
        {
            for (var i = 0; i < _Outputs.Length; i++)
                if (_Outputs[i] == null) _Outputs[i] = new COutput { ObjectIndex = (uint)i };
            OnPropertyChanged(nameof(Outputs));
        }

        // Virtual references go last, under the same rules.
        removed = false;
        for (var i = 0; i < VirtualReferences.Length; i++)
        {
            if (VirtualReferences[i].LocationID.Equals(locationid))
            {
                VirtualReferences[i] = null;
                removed = true;
            }
            else
            {
                var doEdit = true;
                var size = Math.Min(VirtualReferences[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (var j = 0; j < size; j++)
                {
                    if (!VirtualReferences[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        doEdit = false;
                        break;
                    }
                }
                if (doEdit && !exactMatch)
                {
                    VirtualReferences[i] = null;
                    removed = true;
                }
                else
                {
                    VirtualReferences[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
        }
        if (removed)
        {
            for (var i = 0; i < _VirtualReferences.Length; i++)
                if (_VirtualReferences[i] == null) _VirtualReferences[i] = new CVirtualReference { ObjectIndex = (uint)i };
            OnPropertyChanged(nameof(VirtualReferences));
        }
    }

    /// <summary>
    /// Sets one of the three arrays by name through its property setter, or passes any other name
    /// to the base class. A value of the wrong type throws InvalidCastException from the cast. A
    /// null value is ignored by the setter but still returns true.
    /// </summary>
    public override bool SetObjectProperty(string name, object obj)
    {
        var status = true;
        switch (name)
        {
            case "Microphones":
                Microphones = (CMicrophone[])obj;
                break;
            case "Outputs":
                Outputs = (COutput[])obj;
                break;
            case "VirtualReferences":
                VirtualReferences = (CVirtualReference[])obj;
                break;
            default:
                status = base.SetObjectProperty(name, obj);
                break;
        }
        return status;
    }

    /// <summary>
    /// Returns the live arrays for the three names, so changing their elements changes this object.
    /// Any other name goes to the base class.
    /// </summary>
    public override object GetObjectProperty(string name)
    {
        switch (name)
        {
            case "Microphones":
                return Microphones;
            case "Outputs":
                return Outputs;
            case "VirtualReferences":
                return VirtualReferences;
            default:
                return base.GetObjectProperty(name);
        }
    }

    /// <summary>
    /// Writes this object as a new element under rootNode. The base values go first, then the
    /// retained unknown attributes, then each non-null child in array order with its slot number,
    /// and last the retained unknown elements.
    /// </summary>
    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
    {
        if (rootNode == null)
        {
            return false;
        }
        var status = true;

        try
        {
            // With an empty name the element is Timp128DeviceProps. Otherwise the name is a
            // prefix: name Device gives Device_Timp128DeviceProps.
            var node = new XElement(string.IsNullOrEmpty(name) ? "Timp128DeviceProps" : $"{name}_Timp128DeviceProps");
            node.SetAttributeValue("XmlArrayIndex", index);
            // base.ToXml adds the base values inside node, not under rootNode.
            status = base.ToXml(ref node);
            // Any failure returns before rootNode.Add, so a half-written element is never attached
            // to rootNode.
            if (!status)
            {
                return status;
            }
            foreach (var attribute in _UnknownAttributes)
            {
                node.SetAttributeValue(attribute.Name, attribute.Value);
            }

            // Null slots are skipped, so the XML can hold fewer than 12 microphone elements, and
            // FromXml then leaves those slots untouched.
            if (Microphones[0] != null)
            {
                // FromXml picks the slot from each child element's XmlArrayIndex attribute, so the
                // index given here has to end up there.
                status = Microphones[0].ToXml(ref node, "Microphones", 0);
                if (!status)
                {
                    return status;
                }
            }
            if (Microphones[1] != null)
            {
                status = Microphones[1].ToXml(ref node, "Microphones", 1);
                if (!status)
                {
                    return status;
                }
            }
            if (Microphones[2] != null)
            {
                status = Microphones[2].ToXml(ref node, "Microphones", 2);
                if (!status)
                {
                    return status;
                }
            }
            if (Microphones[3] != null)
            {
                status = Microphones[3].ToXml(ref node, "Microphones", 3);
                if (!status)
                {
                    return status;
                }
            }
            if (Microphones[4] != null)
            {
                status = Microphones[4].ToXml(ref node, "Microphones", 4);
                if (!status)
                {
                    return status;
                }
            }
            if (Microphones[5] != null)
            {
                status = Microphones[5].ToXml(ref node, "Microphones", 5);
                if (!status)
                {
                    return status;
                }
            }
            if (Microphones[6] != null)
            {
                status = Microphones[6].ToXml(ref node, "Microphones", 6);
                if (!status)
                {
                    return status;
                }
            }
            if (Microphones[7] != null)
            {
                status = Microphones[7].ToXml(ref node, "Microphones", 7);
                if (!status)
                {
                    return status;
                }
            }
            if (Microphones[8] != null)
            {
                status = Microphones[8].ToXml(ref node, "Microphones", 8);
                if (!status)
                {
                    return status;
                }
            }
            if (Microphones[9] != null)
            {
                status = Microphones[9].ToXml(ref node, "Microphones", 9);
                if (!status)
                {
                    return status;
                }
            }
            if (Microphones[10] != null)
            {
                status = Microphones[10].ToXml(ref node, "Microphones", 10);
                if (!status)
                {
                    return status;
                }
            }
            if (Microphones[11] != null)
            {
                status = Microphones[11].ToXml(ref node, "Microphones", 11);
                if (!status)
                {
                    return status;
                }
            }
            // Outputs follow under the name Outputs, with slot numbers 0 to 7.
            if (Outputs[0] != null)
            {
                status = Outputs[0].ToXml(ref node, "Outputs", 0);
                if (!status)
                {
                    return status;
                }
            }
            if (Outputs[1] != null)
            {
                status = Outputs[1].ToXml(ref node, "Outputs", 1);
                if (!status)
                {
                    return status;
                }
            }
            if (Outputs[2] != null)
            {
                status = Outputs[2].ToXml(ref node, "Outputs", 2);
                if (!status)
                {
                    return status;
                }
            }
            if (Outputs[3] != null)
            {
                status = Outputs[3].ToXml(ref node, "Outputs", 3);
                if (!status)
                {
                    return status;
                }
            }
            if (Outputs[4] != null)
            {
                status = Outputs[4].ToXml(ref node, "Outputs", 4);
                if (!status)
                {
                    return status;
                }
            }
            if (Outputs[5] != null)
            {
                status = Outputs[5].ToXml(ref node, "Outputs", 5);
                if (!status)
                {
                    return status;
                }
            }
            if (Outputs[6] != null)
            {
                status = Outputs[6].ToXml(ref node, "Outputs", 6);
                if (!status)
                {
                    return status;
                }
            }
            if (Outputs[7] != null)
            {
                status = Outputs[7].ToXml(ref node, "Outputs", 7);
                if (!status)
                {
                    return status;
                }
            }
            // Virtual references come last, with slot numbers 0 to 27.
            if (VirtualReferences[0] != null)
            {
                status = VirtualReferences[0].ToXml(ref node, "VirtualReferences", 0);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[1] != null)
            {
                status = VirtualReferences[1].ToXml(ref node, "VirtualReferences", 1);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[2] != null)
            {
                status = VirtualReferences[2].ToXml(ref node, "VirtualReferences", 2);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[3] != null)
            {
                status = VirtualReferences[3].ToXml(ref node, "VirtualReferences", 3);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[4] != null)
            {
                status = VirtualReferences[4].ToXml(ref node, "VirtualReferences", 4);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[5] != null)
            {
                status = VirtualReferences[5].ToXml(ref node, "VirtualReferences", 5);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[6] != null)
            {
                status = VirtualReferences[6].ToXml(ref node, "VirtualReferences", 6);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[7] != null)
            {
                status = VirtualReferences[7].ToXml(ref node, "VirtualReferences", 7);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[8] != null)
            {
                status = VirtualReferences[8].ToXml(ref node, "VirtualReferences", 8);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[9] != null)
            {
                status = VirtualReferences[9].ToXml(ref node, "VirtualReferences", 9);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[10] != null)
            {
                status = VirtualReferences[10].ToXml(ref node, "VirtualReferences", 10);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[11] != null)
            {
                status = VirtualReferences[11].ToXml(ref node, "VirtualReferences", 11);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[12] != null)
            {
                status = VirtualReferences[12].ToXml(ref node, "VirtualReferences", 12);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[13] != null)
            {
                status = VirtualReferences[13].ToXml(ref node, "VirtualReferences", 13);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[14] != null)
            {
                status = VirtualReferences[14].ToXml(ref node, "VirtualReferences", 14);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[15] != null)
            {
                status = VirtualReferences[15].ToXml(ref node, "VirtualReferences", 15);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[16] != null)
            {
                status = VirtualReferences[16].ToXml(ref node, "VirtualReferences", 16);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[17] != null)
            {
                status = VirtualReferences[17].ToXml(ref node, "VirtualReferences", 17);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[18] != null)
            {
                status = VirtualReferences[18].ToXml(ref node, "VirtualReferences", 18);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[19] != null)
            {
                status = VirtualReferences[19].ToXml(ref node, "VirtualReferences", 19);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[20] != null)
            {
                status = VirtualReferences[20].ToXml(ref node, "VirtualReferences", 20);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[21] != null)
            {
                status = VirtualReferences[21].ToXml(ref node, "VirtualReferences", 21);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[22] != null)
            {
                status = VirtualReferences[22].ToXml(ref node, "VirtualReferences", 22);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[23] != null)
            {
                status = VirtualReferences[23].ToXml(ref node, "VirtualReferences", 23);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[24] != null)
            {
                status = VirtualReferences[24].ToXml(ref node, "VirtualReferences", 24);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[25] != null)
            {
                status = VirtualReferences[25].ToXml(ref node, "VirtualReferences", 25);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[26] != null)
            {
                status = VirtualReferences[26].ToXml(ref node, "VirtualReferences", 26);
                if (!status)
                {
                    return status;
                }
            }
            if (VirtualReferences[27] != null)
            {
                status = VirtualReferences[27].ToXml(ref node, "VirtualReferences", 27);
                if (!status)
                {
                    return status;
                }
            }
            // Elements that FromXml did not recognize are written back after the known ones. They
            // still belong to the tree FromXml read, and XElement.Add copies an element that
            // already has a parent, so that tree stays unchanged.
            foreach (var otherNode in _UnknownNodes)
            {
                node.Add(otherNode);
            }
            // The element is attached only after every part has succeeded.
            rootNode.Add(node);
        }
        catch (ArgumentException)
        {
            // An ArgumentException from any step gives false, and rootNode does not get the new
            // element.
            status = false;
        }
        return status;
    }

    /// <summary>
    /// Loads this object in place from rootNode, whose child elements are the base part, the child
    /// slots and anything else. The retained unknown attributes and elements are cleared first and
    /// rebuilt from this node, so only the last load is kept. A failing part returns false at once,
    /// and the parts read before it stay loaded.
    /// </summary>
    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
    {
        // Runs first on every call, including one with a null rootNode.
        Constants.InitPropertyTypeMapping();
        if (rootNode == null)
        {
            return false;
        }
        var status = true;
        uint arrayIndex = 0;
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();
        foreach (var attribute in rootNode.Attributes())
        {
            switch (attribute.Name.LocalName)
            {
                case "XmlArrayIndex":
                    if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                    {
                        // Parsed with the en-US culture so the number reads the same on any
                        // machine. Convert.ToUInt32 throws on text that is not a whole number in
                        // the uint range.
                        arrayIndex = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                    }
                    break;
                default:
                    // Attributes other than XmlArrayIndex are kept so ToXml can write them back.
                    _UnknownAttributes.Add(attribute);
                    break;
            }
        }
        foreach (XElement node in rootNode.Elements())
        {
            switch (node.Name.LocalName)
            {
                // Both the plain and the prefixed element name are accepted for the base part.
                case "CP2DeviceProps":
                case "CP2DeviceProps_CP2DeviceProps":
                    status = base.FromXml(node, "", isCopy, sendNotifications);
                    if (!status)
                    {
                        return status;
                    }
                    break;
                case "Microphones":
                case "Microphones_Microphone":
                    // Each child element must carry XmlArrayIndex with a value below the array
                    // length, and neither failure is caught here. Without the attribute,
                    // FirstOrDefault gives null and reading Value throws; an index of 12 or more
                    // throws IndexOutOfRangeException. Example: XmlArrayIndex 3 loads into
                    // Microphones[3].
                    arrayIndex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                    // The child at that slot must already exist. FromXml fills the existing object
                    // in place and never allocates one.
                    status = Microphones[arrayIndex].FromXml(node, "", isCopy, sendNotifications);
                    if (!status)
                    {
                        return status;
                    }
                    break;
                case "Outputs":
                case "Outputs_Output":
                    // Same lookup for outputs, where the index must be 0 to 7.
                    arrayIndex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                    status = Outputs[arrayIndex].FromXml(node, "", isCopy, sendNotifications);
                    if (!status)
                    {
                        return status;
                    }
                    break;
                case "VirtualReferences":
                case "VirtualReferences_VirtualReference":
                    // Same lookup for virtual references, where the index must be 0 to 27.
                    arrayIndex = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                    status = VirtualReferences[arrayIndex].FromXml(node, "", isCopy, sendNotifications);
                    if (!status)
                    {
                        return status;
                    }
                    break;
                default:
                    // Unrecognized elements are kept so ToXml can write them back.
                    _UnknownNodes.Add(node);
                    break;
            }
        }

        // With sendNotifications false, the loads above were asked not to notify. Afterwards
        // _SendNotification is set to true, and a single event named CTimp128DeviceProps stands
        // for the whole load. With notifications on, no extra event is raised here.
        if (!sendNotifications)
        {
            _SendNotification = true;
            OnPropertyChanged("CTimp128DeviceProps");
        }
        return status;
    }

    /// <summary>
    /// Drops the retained unknown attributes and elements of this object and of every child, so the
    /// next ToXml writes only recognized content.
    /// </summary>
    public override void ClearExtraNodes()
    {
        _UnknownNodes.Clear();
        _UnknownAttributes.Clear();
        Microphones[0].ClearExtraNodes();
        Microphones[1].ClearExtraNodes();
        Microphones[2].ClearExtraNodes();
        Microphones[3].ClearExtraNodes();
        Microphones[4].ClearExtraNodes();
        Microphones[5].ClearExtraNodes();
        Microphones[6].ClearExtraNodes();
        Microphones[7].ClearExtraNodes();
        Microphones[8].ClearExtraNodes();
        Microphones[9].ClearExtraNodes();
        Microphones[10].ClearExtraNodes();
        Microphones[11].ClearExtraNodes();
        Outputs[0].ClearExtraNodes();
        Outputs[1].ClearExtraNodes();
        Outputs[2].ClearExtraNodes();
        Outputs[3].ClearExtraNodes();
        Outputs[4].ClearExtraNodes();
        Outputs[5].ClearExtraNodes();
        Outputs[6].ClearExtraNodes();
        Outputs[7].ClearExtraNodes();
        VirtualReferences[0].ClearExtraNodes();
        VirtualReferences[1].ClearExtraNodes();
        VirtualReferences[2].ClearExtraNodes();
        VirtualReferences[3].ClearExtraNodes();
        VirtualReferences[4].ClearExtraNodes();
        VirtualReferences[5].ClearExtraNodes();
        VirtualReferences[6].ClearExtraNodes();
        VirtualReferences[7].ClearExtraNodes();
        VirtualReferences[8].ClearExtraNodes();
        VirtualReferences[9].ClearExtraNodes();
        VirtualReferences[10].ClearExtraNodes();
        VirtualReferences[11].ClearExtraNodes();
        VirtualReferences[12].ClearExtraNodes();
        VirtualReferences[13].ClearExtraNodes();
        VirtualReferences[14].ClearExtraNodes();
        VirtualReferences[15].ClearExtraNodes();
        VirtualReferences[16].ClearExtraNodes();
        VirtualReferences[17].ClearExtraNodes();
        VirtualReferences[18].ClearExtraNodes();
        VirtualReferences[19].ClearExtraNodes();
        VirtualReferences[20].ClearExtraNodes();
        VirtualReferences[21].ClearExtraNodes();
        VirtualReferences[22].ClearExtraNodes();
        VirtualReferences[23].ClearExtraNodes();
        VirtualReferences[24].ClearExtraNodes();
        VirtualReferences[25].ClearExtraNodes();
        VirtualReferences[26].ClearExtraNodes();
        VirtualReferences[27].ClearExtraNodes();
    }

    /// <summary>
    /// Compares slot by slot with an array of the same length. Null or a different length gives
    /// false; 11 elements against these 12, for example, returns false at once. The loop stops at
    /// the first unequal pair, and each of this object's slots must be non-null because Equals is
    /// called on it.
    /// </summary>
    public bool MicrophonesEquals(CMicrophone[] other)
    {
        var result = true;
        if (other == null || Microphones.Length != other.Length)
        {
            return false;
        }
        for (var i = 0; i < other.Length; i++)
        {
            result = Microphones[i].Equals(other[i]);
            if (!result)
            {
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Same comparison for the eight outputs.
    /// </summary>
    public bool OutputsEquals(COutput[] other)
    {
        var result = true;
        if (other == null || Outputs.Length != other.Length)
        {
            return false;
        }
        for (var i = 0; i < other.Length; i++)
        {
            result = Outputs[i].Equals(other[i]);
            if (!result)
            {
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Same comparison for the 28 virtual references.
    /// </summary>
    public bool VirtualReferencesEquals(CVirtualReference[] other)
    {
        var result = true;
        if (other == null || VirtualReferences.Length != other.Length)
        {
            return false;
        }
        for (var i = 0; i < other.Length; i++)
        {
            result = VirtualReferences[i].Equals(other[i]);
            if (!result)
            {
                break;
            }
        }
        return result;
    }

    #endregion

    #region PROTECTED METHODS

    /// <summary>
    /// GetObject calls this once the requested path is longer than this object's own. The base
    /// class searches first. Then each child's GetObject is asked in the order microphones,
    /// outputs, virtual references, and the first non-null result wins.
    /// </summary>
    protected override CBaseObject GetObjectFromChild(CLocationID locationid)
    {
        CBaseObject obj = null;
        obj = base.GetObjectFromChild(locationid);
        if (obj != null)
        {
            return obj;
        }
        if (obj == null)
        {
            for (var i = 0; i < _Microphones.Length; i++)
            {
                obj = Microphones[i].GetObject(locationid);
                if (obj != null)
                {
                    break;
                }
            }
        }
        if (obj == null)
        {
            for (var i = 0; i < _Outputs.Length; i++)
            {
                obj = Outputs[i].GetObject(locationid);
                if (obj != null)
                {
                    break;
                }
            }
        }
        if (obj == null)
        {
            for (var i = 0; i < _VirtualReferences.Length; i++)
            {
                obj = VirtualReferences[i].GetObject(locationid);
                if (obj != null)
                {
                    break;
                }
            }
        }
        return obj;
    }

    /// <summary>
    /// Room version of the same search: the base class first, then the children in the same order
    /// through GetRoomObject.
    /// </summary>
    protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
    {
        object obj = null;
        obj = base.GetRoomObjectFromChild(roomlocationid);
        if (obj != null)
        {
            return obj;
        }
        if (obj == null)
        {
            for (var i = 0; i < _Microphones.Length; i++)
            {
                obj = Microphones[i].GetRoomObject(roomlocationid);
                if (obj != null)
                {
                    break;
                }
            }
        }
        if (obj == null)
        {
            for (var i = 0; i < _Outputs.Length; i++)
            {
                obj = Outputs[i].GetRoomObject(roomlocationid);
                if (obj != null)
                {
                    break;
                }
            }
        }
        if (obj == null)
        {
            for (var i = 0; i < _VirtualReferences.Length; i++)
            {
                obj = VirtualReferences[i].GetRoomObject(roomlocationid);
                if (obj != null)
                {
                    break;
                }
            }
        }
        return obj;
    }

    #endregion

    /// <summary>
    /// Twelve microphone slots. The constructor fills them and the setters keep the length, so the
    /// fixed indexes up to 11 used above stay in range.
    /// </summary>
    CMicrophone[] _Microphones = new CMicrophone[12];
    /// <summary>
    /// Eight output slots, indexed 0 to 7 throughout.
    /// </summary>
    COutput[] _Outputs = new COutput[8];
    /// <summary>
    /// Twenty-eight virtual reference slots, indexed 0 to 27 throughout.
    /// </summary>
    CVirtualReference[] _VirtualReferences = new CVirtualReference[28];
}
