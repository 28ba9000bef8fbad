/*
 * Holds one device's settings as fixed arrays of 12 microphones, 8 outputs and 28 virtual
 * references, plus one telco block, on top of the CCP2DeviceProps base. Construction fills every
 * slot, and SetDefaultValues stamps each child with its slot index; copy, compare and cleanup walk
 * the children in that same order. SetLocationNodes pushes location paths down, and GetObject
 * matches them and hands deeper paths to GetObjectFromChild. Get/SetValue then route a property to
 * the base or to the owning child. Room and stack lookups take the first child that answers, and
 * ToXml and FromXml round-trip the tree while keeping unrecognised attributes and elements.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using WeldeNor.Interfaces;

namespace WeldeNor;

public partial class CTimp128VTDeviceProps : CCP2DeviceProps, INotifyPropertyChanged, IHaveVoipProps, IHaveTelcoProps
{
    /// <summary>
    /// Slot counts are fixed here: 12 microphones, 8 outputs and 28 virtual references. The array
    /// setters and RemoveObjectAndChildren keep these lengths. The constructor, SetDefaultValues,
    /// SetValues, Equals, ToXml and ClearExtraNodes index every slot by hard-coded number, so
    /// changing a count means changing all of them.
    /// </summary>
    private CMicrophone[] _Microphones = new CMicrophone[12];
    private COutput[] _Outputs = new COutput[8];
    /// <summary>
    /// Created eagerly so TelcoProps is non-null from the start; most methods here call into it
    /// without a null check.
    /// </summary>
    private CTelcoProps _TelcoProps = new CTelcoProps();
    private CVirtualReference[] _VirtualReferences = new CVirtualReference[28];

    #region Constructors

    /// <summary>
    /// Every slot is filled before SetDefaultValues runs, so the children already exist when
    /// defaults are applied and each one gets its ObjectIndex. ExtInitializer runs last, after all
    /// defaults are in place.
    /// </summary>
    public CTimp128VTDeviceProps()
    {
        Microphones[0] = new();
        Microphones[1] = new();
        Microphones[2] = new();
        Microphones[3] = new();
        Microphones[4] = new();
        Microphones[5] = new();
        Microphones[6] = new();
        Microphones[7] = new();
        Microphones[8] = new();
        Microphones[9] = new();
        Microphones[10] = new();
        Microphones[11] = new();
        Outputs[0] = new();
        Outputs[1] = new();
        Outputs[2] = new();
        Outputs[3] = new();
        Outputs[4] = new();
        Outputs[5] = new();
        Outputs[6] = new();
        Outputs[7] = new();
        VirtualReferences[0] = new();
        VirtualReferences[1] = new();
        VirtualReferences[2] = new();
        VirtualReferences[3] = new();
        VirtualReferences[4] = new();
        VirtualReferences[5] = new();
        VirtualReferences[6] = new();
        VirtualReferences[7] = new();
        VirtualReferences[8] = new();
        VirtualReferences[9] = new();
        VirtualReferences[10] = new();
        VirtualReferences[11] = new();
        VirtualReferences[12] = new();
        VirtualReferences[13] = new();
        VirtualReferences[14] = new();
        VirtualReferences[15] = new();
        VirtualReferences[16] = new();
        VirtualReferences[17] = new();
        VirtualReferences[18] = new();
        VirtualReferences[19] = new();
        VirtualReferences[20] = new();
        VirtualReferences[21] = new();
        VirtualReferences[22] = new();
        VirtualReferences[23] = new();
        VirtualReferences[24] = new();
        VirtualReferences[25] = new();
        VirtualReferences[26] = new();
        VirtualReferences[27] = new();
        SetDefaultValues();
        ExtInitializer();
    }

    /// <summary>
    /// this() first builds and defaults a full set of children. SetValues then copies the source's
    /// values into those new instances, so the copy owns its own children. ExtInitializer runs once
    /// inside this() and again after the copy.
    /// </summary>
    public CTimp128VTDeviceProps(CTimp128VTDeviceProps timp128vtdeviceprops) : this()
    {
        SetValues(timp128vtdeviceprops);
        ExtInitializer();
    }

    /// <summary>
    /// Serialises the freshly defaulted object: ToXml appends a new element under rootNode, with
    /// its element name derived from name.
    /// </summary>
    public CTimp128VTDeviceProps(ref XElement rootNode, string name = "") : this()
    {
        ToXml(ref rootNode, name);
    }

    #endregion

    #region Properties
    /// <summary>
    /// This is the type tag; SetLocationNodes uses the same enum value, cast to uint, as the Type
    /// of this object's own path node.
    /// </summary>
    public override Constants.EDataType DataType => Constants.EDataType.Timp128VTDeviceProps;

    public CMicrophone[] Microphones
    {
        get => _Microphones;
        // A null value is ignored. Otherwise a new array of the current length (12) is made and
        // value's references are copied into it, so the caller's array object is not kept but its
        // elements are shared. A shorter value leaves the trailing slots null, and a longer one
        // makes CopyTo throw ArgumentException.
        set
        {
            if (value == null)
                return;
            _Microphones = new CMicrophone[_Microphones.Length];
            value.CopyTo(_Microphones, 0);
            OnPropertyChanged(nameof(Microphones));
        }
    }

    public COutput[] Outputs
    {
        get => _Outputs;
        // Same rule as Microphones, with 8 slots. For a 5-element value, slots 0 to 4 take its
        // references and slots 5 to 7 are null, while later loops here call into every slot.
        set
        {
            if (value == null)
                return;
            _Outputs = new COutput[_Outputs.Length];
            value.CopyTo(_Outputs, 0);
            OnPropertyChanged(nameof(Outputs));
        }
    }

    public CTelcoProps TelcoProps
    {
        get => _TelcoProps;
        // Stores the given reference itself, with no copy, and always raises the change event;
        // RemoveObjectAndChildren uses this setter to swap in a new instance.
        set
        {
            _TelcoProps = value;
            OnPropertyChanged(nameof(TelcoProps));
        }
    }

    public CVirtualReference[] VirtualReferences
    {
        get => _VirtualReferences;
        // Same copy rule with 28 slots. Even assigning the array returned by the getter copies it
        // onto a new array of equal length and raises the change event.
        set
        {
            if (value == null)
                return;
            _VirtualReferences = new CVirtualReference[_VirtualReferences.Length];
            value.CopyTo(_VirtualReferences, 0);
            OnPropertyChanged(nameof(VirtualReferences));
        }
    }

    #endregion

    #region Overridden Functions

    /// <summary>
    /// Base defaults come first. Each slot is then created if empty, reset through its own
    /// SetDefaultValues and given an ObjectIndex equal to its slot, so _Outputs[3] ends with
    /// ObjectIndex 3.
    /// </summary>
    public override void SetDefaultValues()
    {
        base.SetDefaultValues();

        if (_Microphones[0] == null)
            _Microphones[0] = new();
        _Microphones[0].SetDefaultValues();
        _Microphones[0].ObjectIndex = 0;
        if (_Microphones[1] == null)
            _Microphones[1] = new();
        _Microphones[1].SetDefaultValues();
        _Microphones[1].ObjectIndex = 1;
        if (_Microphones[2] == null)
            _Microphones[2] = new();
        _Microphones[2].SetDefaultValues();
        _Microphones[2].ObjectIndex = 2;
        if (_Microphones[3] == null)
            _Microphones[3] = new();
        _Microphones[3].SetDefaultValues();
        _Microphones[3].ObjectIndex = 3;
        if (_Microphones[4] == null)
            _Microphones[4] = new();
        _Microphones[4].SetDefaultValues();
        _Microphones[4].ObjectIndex = 4;
        if (_Microphones[5] == null)
            _Microphones[5] = new();
        _Microphones[5].SetDefaultValues();
        _Microphones[5].ObjectIndex = 5;
        if (_Microphones[6] == null)
            _Microphones[6] = new();
        _Microphones[6].SetDefaultValues();
        _Microphones[6].ObjectIndex = 6;
        if (_Microphones[7] == null)
            _Microphones[7] = new();
        _Microphones[7].SetDefaultValues();
        _Microphones[7].ObjectIndex = 7;
        if (_Microphones[8] == null)
            _Microphones[8] = new();
        _Microphones[8].SetDefaultValues();
        _Microphones[8].ObjectIndex = 8;
        if (_Microphones[9] == null)
            _Microphones[9] = new();
        _Microphones[9].SetDefaultValues();
        _Microphones[9].ObjectIndex = 9;
        if (_Microphones[10] == null)
            _Microphones[10] = new();
        _Microphones[10].SetDefaultValues();
        _Microphones[10].ObjectIndex = 10;
        if (_Microphones[11] == null)
            _Microphones[11] = new();
        _Microphones[11].SetDefaultValues();
        _Microphones[11].ObjectIndex = 11;

        if (_Outputs[0] == null)
            _Outputs[0] = new();
        _Outputs[0].SetDefaultValues();
        _Outputs[0].ObjectIndex = 0;
        if (_Outputs[1] == null)
            _Outputs[1] = new();
        _Outputs[1].SetDefaultValues();
        _Outputs[1].ObjectIndex = 1;
        if (_Outputs[2] == null)
            _Outputs[2] = new();
        _Outputs[2].SetDefaultValues();
        _Outputs[2].ObjectIndex = 2;
        if (_Outputs[3] == null)
            _Outputs[3] = new();
        _Outputs[3].SetDefaultValues();
        _Outputs[3].ObjectIndex = 3;
        if (_Outputs[4] == null)
            _Outputs[4] = new();
        _Outputs[4].SetDefaultValues();
        _Outputs[4].ObjectIndex = 4;
        if (_Outputs[5] == null)
            _Outputs[5] = new();
        _Outputs[5].SetDefaultValues();
        _Outputs[5].ObjectIndex = 5;
        if (_Outputs[6] == null)
            _Outputs[6] = new();
        _Outputs[6].SetDefaultValues();
        _Outputs[6].ObjectIndex = 6;
        if (_Outputs[7] == null)
            _Outputs[7] = new();
        _Outputs[7].SetDefaultValues();
        _Outputs[7].ObjectIndex = 7;

        // TelcoProps is reset but gets no ObjectIndex here; only the array children are numbered.
        TelcoProps.SetDefaultValues();

        if (_VirtualReferences[0] == null)
            _VirtualReferences[0] = new();
        _VirtualReferences[0].SetDefaultValues();
        _VirtualReferences[0].ObjectIndex = 0;
        if (_VirtualReferences[1] == null)
            _VirtualReferences[1] = new();
        _VirtualReferences[1].SetDefaultValues();
        _VirtualReferences[1].ObjectIndex = 1;
        if (_VirtualReferences[2] == null)
            _VirtualReferences[2] = new();
        _VirtualReferences[2].SetDefaultValues();
        _VirtualReferences[2].ObjectIndex = 2;
        if (_VirtualReferences[3] == null)
            _VirtualReferences[3] = new();
        _VirtualReferences[3].SetDefaultValues();
        _VirtualReferences[3].ObjectIndex = 3;
        if (_VirtualReferences[4] == null)
            _VirtualReferences[4] = new();
        _VirtualReferences[4].SetDefaultValues();
        _VirtualReferences[4].ObjectIndex = 4;
        if (_VirtualReferences[5] == null)
            _VirtualReferences[5] = new();
        _VirtualReferences[5].SetDefaultValues();
        _VirtualReferences[5].ObjectIndex = 5;
        if (_VirtualReferences[6] == null)
            _VirtualReferences[6] = new();
        _VirtualReferences[6].SetDefaultValues();
        _VirtualReferences[6].ObjectIndex = 6;
        if (_VirtualReferences[7] == null)
            _VirtualReferences[7] = new();
        _VirtualReferences[7].SetDefaultValues();
        _VirtualReferences[7].ObjectIndex = 7;
        if (_VirtualReferences[8] == null)
            _VirtualReferences[8] = new();
        _VirtualReferences[8].SetDefaultValues();
        _VirtualReferences[8].ObjectIndex = 8;
        if (_VirtualReferences[9] == null)
            _VirtualReferences[9] = new();
        _VirtualReferences[9].SetDefaultValues();
        _VirtualReferences[9].ObjectIndex = 9;
        if (_VirtualReferences[10] == null)
            _VirtualReferences[10] = new();
        _VirtualReferences[10].SetDefaultValues();
        _VirtualReferences[10].ObjectIndex = 10;
        if (_VirtualReferences[11] == null)
            _VirtualReferences[11] = new();
        _VirtualReferences[11].SetDefaultValues();
        _VirtualReferences[11].ObjectIndex = 11;
        if (_VirtualReferences[12] == null)
            _VirtualReferences[12] = new();
        _VirtualReferences[12].SetDefaultValues();
        _VirtualReferences[12].ObjectIndex = 12;
        if (_VirtualReferences[13] == null)
            _VirtualReferences[13] = new();
        _VirtualReferences[13].SetDefaultValues();
        _VirtualReferences[13].ObjectIndex = 13;
        if (_VirtualReferences[14] == null)
            _VirtualReferences[14] = new();
        _VirtualReferences[14].SetDefaultValues();
        _VirtualReferences[14].ObjectIndex = 14;
        if (_VirtualReferences[15] == null)
            _VirtualReferences[15] = new();
        _VirtualReferences[15].SetDefaultValues();
        _VirtualReferences[15].ObjectIndex = 15;
        if (_VirtualReferences[16] == null)
            _VirtualReferences[16] = new();
        _VirtualReferences[16].SetDefaultValues();
        _VirtualReferences[16].ObjectIndex = 16;
        if (_VirtualReferences[17] == null)
            _VirtualReferences[17] = new();
        _VirtualReferences[17].SetDefaultValues();
        _VirtualReferences[17].ObjectIndex = 17;
        if (_VirtualReferences[18] == null)
            _VirtualReferences[18] = new();
        _VirtualReferences[18].SetDefaultValues();
        _VirtualReferences[18].ObjectIndex = 18;
        if (_VirtualReferences[19] == null)
            _VirtualReferences[19] = new();
        _VirtualReferences[19].SetDefaultValues();
        _VirtualReferences[19].ObjectIndex = 19;
        if (_VirtualReferences[20] == null)
            _VirtualReferences[20] = new();
        _VirtualReferences[20].SetDefaultValues();
        _VirtualReferences[20].ObjectIndex = 20;
        if (_VirtualReferences[21] == null)
            _VirtualReferences[21] = new();
        _VirtualReferences[21].SetDefaultValues();
        _VirtualReferences[21].ObjectIndex = 21;
        if (_VirtualReferences[22] == null)
            _VirtualReferences[22] = new();
        _VirtualReferences[22].SetDefaultValues();
        _VirtualReferences[22].ObjectIndex = 22;
        if (_VirtualReferences[23] == null)
            _VirtualReferences[23] = new();
        _VirtualReferences[23].SetDefaultValues();
        _VirtualReferences[23].ObjectIndex = 23;
        if (_VirtualReferences[24] == null)
            _VirtualReferences[24] = new();
        _VirtualReferences[24].SetDefaultValues();
        _VirtualReferences[24].ObjectIndex = 24;
        if (_VirtualReferences[25] == null)
            _VirtualReferences[25] = new();
        _VirtualReferences[25].SetDefaultValues();
        _VirtualReferences[25].ObjectIndex = 25;
        if (_VirtualReferences[26] == null)
            _VirtualReferences[26] = new();
        _VirtualReferences[26].SetDefaultValues();
        _VirtualReferences[26].ObjectIndex = 26;
        if (_VirtualReferences[27] == null)
            _VirtualReferences[27] = new();
        _VirtualReferences[27].SetDefaultValues();
        _VirtualReferences[27].ObjectIndex = 27;
    }

    /// <summary>
    /// Anything null or not a CTimp128VTDeviceProps is ignored without error. Base values are
    /// copied first, then each child's values are copied into the matching existing child here. The
    /// child references held by this object stay the same and only their contents change. Every
    /// slot in both objects must be non-null, because each call dereferences both sides.
    /// </summary>
    public override void SetValues(CBaseObject obj)
    {
        if (obj == null || (obj as CTimp128VTDeviceProps) == null)
            return;

        CTimp128VTDeviceProps p = obj as CTimp128VTDeviceProps;

        base.SetValues(p);
        this.Microphones[0].SetValues(p.Microphones[0]);
        this.Microphones[1].SetValues(p.Microphones[1]);
        this.Microphones[2].SetValues(p.Microphones[2]);
        this.Microphones[3].SetValues(p.Microphones[3]);
        this.Microphones[4].SetValues(p.Microphones[4]);
        this.Microphones[5].SetValues(p.Microphones[5]);
        this.Microphones[6].SetValues(p.Microphones[6]);
        this.Microphones[7].SetValues(p.Microphones[7]);
        this.Microphones[8].SetValues(p.Microphones[8]);
        this.Microphones[9].SetValues(p.Microphones[9]);
        this.Microphones[10].SetValues(p.Microphones[10]);
        this.Microphones[11].SetValues(p.Microphones[11]);
        this.Outputs[0].SetValues(p.Outputs[0]);
        this.Outputs[1].SetValues(p.Outputs[1]);
        this.Outputs[2].SetValues(p.Outputs[2]);
        this.Outputs[3].SetValues(p.Outputs[3]);
        this.Outputs[4].SetValues(p.Outputs[4]);
        this.Outputs[5].SetValues(p.Outputs[5]);
        this.Outputs[6].SetValues(p.Outputs[6]);
        this.Outputs[7].SetValues(p.Outputs[7]);
        this.TelcoProps.SetValues(p.TelcoProps);
        this.VirtualReferences[0].SetValues(p.VirtualReferences[0]);
        this.VirtualReferences[1].SetValues(p.VirtualReferences[1]);
        this.VirtualReferences[2].SetValues(p.VirtualReferences[2]);
        this.VirtualReferences[3].SetValues(p.VirtualReferences[3]);
        this.VirtualReferences[4].SetValues(p.VirtualReferences[4]);
        this.VirtualReferences[5].SetValues(p.VirtualReferences[5]);
        this.VirtualReferences[6].SetValues(p.VirtualReferences[6]);
        this.VirtualReferences[7].SetValues(p.VirtualReferences[7]);
        this.VirtualReferences[8].SetValues(p.VirtualReferences[8]);
        this.VirtualReferences[9].SetValues(p.VirtualReferences[9]);
        this.VirtualReferences[10].SetValues(p.VirtualReferences[10]);
        this.VirtualReferences[11].SetValues(p.VirtualReferences[11]);
        this.VirtualReferences[12].SetValues(p.VirtualReferences[12]);
        this.VirtualReferences[13].SetValues(p.VirtualReferences[13]);
        this.VirtualReferences[14].SetValues(p.VirtualReferences[14]);
        this.VirtualReferences[15].SetValues(p.VirtualReferences[15]);
        this.VirtualReferences[16].SetValues(p.VirtualReferences[16]);
        this.VirtualReferences[17].SetValues(p.VirtualReferences[17]);
        this.VirtualReferences[18].SetValues(p.VirtualReferences[18]);
        this.VirtualReferences[19].SetValues(p.VirtualReferences[19]);
        this.VirtualReferences[20].SetValues(p.VirtualReferences[20]);
        this.VirtualReferences[21].SetValues(p.VirtualReferences[21]);
        this.VirtualReferences[22].SetValues(p.VirtualReferences[22]);
        this.VirtualReferences[23].SetValues(p.VirtualReferences[23]);
        this.VirtualReferences[24].SetValues(p.VirtualReferences[24]);
        this.VirtualReferences[25].SetValues(p.VirtualReferences[25]);
        this.VirtualReferences[26].SetValues(p.VirtualReferences[26]);
        this.VirtualReferences[27].SetValues(p.VirtualReferences[27]);
    }

    public override bool Equals(object other)
    {
        CTimp128VTDeviceProps p = other as CTimp128VTDeviceProps;

        // True only when other is the same type, the base state compares equal, and every
        // microphone, output, the telco block and every virtual reference compare equal slot by
        // slot. The && chain stops at the first mismatch, so if microphone 2 differs, no later
        // slot is compared. Each Equals call is made on this object's child, so this object's
        // slots must be non-null.
        return p != null &&
                base.Equals(other) &&
                this.Microphones[0].Equals(p.Microphones[0]) &&
                this.Microphones[1].Equals(p.Microphones[1]) &&
                this.Microphones[2].Equals(p.Microphones[2]) &&
                this.Microphones[3].Equals(p.Microphones[3]) &&
                this.Microphones[4].Equals(p.Microphones[4]) &&
                this.Microphones[5].Equals(p.Microphones[5]) &&
                this.Microphones[6].Equals(p.Microphones[6]) &&
                this.Microphones[7].Equals(p.Microphones[7]) &&
                this.Microphones[8].Equals(p.Microphones[8]) &&
                this.Microphones[9].Equals(p.Microphones[9]) &&
                this.Microphones[10].Equals(p.Microphones[10]) &&
                this.Microphones[11].Equals(p.Microphones[11]) &&
                this.Outputs[0].Equals(p.Outputs[0]) &&
                this.Outputs[1].Equals(p.Outputs[1]) &&
                this.Outputs[2].Equals(p.Outputs[2]) &&
                this.Outputs[3].Equals(p.Outputs[3]) &&
                this.Outputs[4].Equals(p.Outputs[4]) &&
                this.Outputs[5].Equals(p.Outputs[5]) &&
                this.Outputs[6].Equals(p.Outputs[6]) &&
                this.Outputs[7].Equals(p.Outputs[7]) &&
                this.TelcoProps.Equals(p.TelcoProps) &&
                this.VirtualReferences[0].Equals(p.VirtualReferences[0]) &&
                this.VirtualReferences[1].Equals(p.VirtualReferences[1]) &&
                this.VirtualReferences[2].Equals(p.VirtualReferences[2]) &&
                this.VirtualReferences[3].Equals(p.VirtualReferences[3]) &&
                this.VirtualReferences[4].Equals(p.VirtualReferences[4]) &&
                this.VirtualReferences[5].Equals(p.VirtualReferences[5]) &&
                this.VirtualReferences[6].Equals(p.VirtualReferences[6]) &&
                this.VirtualReferences[7].Equals(p.VirtualReferences[7]) &&
                this.VirtualReferences[8].Equals(p.VirtualReferences[8]) &&
                this.VirtualReferences[9].Equals(p.VirtualReferences[9]) &&
                this.VirtualReferences[10].Equals(p.VirtualReferences[10]) &&
                this.VirtualReferences[11].Equals(p.VirtualReferences[11]) &&
                this.VirtualReferences[12].Equals(p.VirtualReferences[12]) &&
                this.VirtualReferences[13].Equals(p.VirtualReferences[13]) &&
                this.VirtualReferences[14].Equals(p.VirtualReferences[14]) &&
                this.VirtualReferences[15].Equals(p.VirtualReferences[15]) &&
                this.VirtualReferences[16].Equals(p.VirtualReferences[16]) &&
                this.VirtualReferences[17].Equals(p.VirtualReferences[17]) &&
                this.VirtualReferences[18].Equals(p.VirtualReferences[18]) &&
                this.VirtualReferences[19].Equals(p.VirtualReferences[19]) &&
                this.VirtualReferences[20].Equals(p.VirtualReferences[20]) &&
                this.VirtualReferences[21].Equals(p.VirtualReferences[21]) &&
                this.VirtualReferences[22].Equals(p.VirtualReferences[22]) &&
                this.VirtualReferences[23].Equals(p.VirtualReferences[23]) &&
                this.VirtualReferences[24].Equals(p.VirtualReferences[24]) &&
                this.VirtualReferences[25].Equals(p.VirtualReferences[25]) &&
                this.VirtualReferences[26].Equals(p.VirtualReferences[26]) &&
                this.VirtualReferences[27].Equals(p.VirtualReferences[27]);
    }

    /// <summary>
    /// Only base state feeds the hash, so objects that differ only in their children can share a
    /// hash code.
    /// </summary>
    public override int GetHashCode() => base.GetHashCode();

    /// <summary>
    /// No checks on the children are made here; validity is whatever the base reports.
    /// </summary>
    public override bool IsValid()
    {
        return base.IsValid();
    }

    /// <summary>
    /// A null path is ignored. With addNode, this object's path becomes the parent path plus one
    /// node of its own: parent [A, B] becomes [A, B, T]. Without addNode, the nodes argument is
    /// only null-checked and the current LocationID.IDNode is pushed down unchanged.
    /// </summary>
    public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null)
            return;

        if (addNode)
        {
            // The node pairs this object's ObjectIndex with this class's data type tag.
            CIDNode thisnode = new CIDNode { ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.Timp128VTDeviceProps };
            // The new array is one longer than the parent's path. The loop fills indexes 0 to
            // nodes.Length-1, and the last slot takes this object's node.
            CIDNode[] newnodes = new CIDNode[nodes.Length + 1];

            for (int i = 0; i < nodes.Length; i++)
                newnodes[i] = nodes[i];

            newnodes[newnodes.Length - 1] = thisnode;

            LocationID.IDNode = newnodes;
        }
        // The base gets the finished path with addNode false, so it does not append a second node
        // for this object. Each child then receives this object's full path with addNode left at
        // its default. These foreach loops dereference every slot, so all child slots must be
        // non-null here.
        base.SetLocationNodes(LocationID.IDNode, false);
        foreach (var v in _Microphones)
            v.SetLocationNodes(LocationID.IDNode);
        foreach (var v in _Outputs)
            v.SetLocationNodes(LocationID.IDNode);
        TelcoProps.SetLocationNodes(LocationID.IDNode);
        foreach (var v in _VirtualReferences)
            v.SetLocationNodes(LocationID.IDNode);
    }

    /// <summary>
    /// Returns this object when the query path equals this object's path, hands the query to the
    /// children when it extends that path, and returns null otherwise. With this path [A, B], query
    /// [A, B] gives this, [A, B, C] goes to GetObjectFromChild, and [A] or [A, X, C] give null.
    /// </summary>
    public override CBaseObject GetObject(CLocationID locationid)
    {
        CBaseObject obj = null;

        if (locationid == null)
            return obj;

        CLocationID thisId = LocationID;
        // A query shorter than this path can never address this object or anything below it, so
        // the comparison is skipped and null is returned.
        if (thisId.IDNode.Length <= locationid.IDNode.Length)
        {
            bool foundObj = true;
            // Every node of this path must equal the node at the same position in the query; the
            // first mismatch ends the comparison.
            for (ushort i = 0; i < thisId.IDNode.Length; i++)
            {
                if (!thisId.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    foundObj = false;
                    break;
                }
            }

            if (foundObj)
            {
                if (locationid.IDNode.Length > thisId.IDNode.Length)
                {
                    // Only descendants reach this branch; GetObjectFromChild decides which child,
                    // if any, owns the longer path.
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
        bool found = false;

        if (locationid == null)
            return false;

        return found;
    }

    public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
    {
        bool found = false;

        if (roomlocationid == null)
            return false;
        return found;
    }

    /// <summary>
    /// Resolves the target with GetObject. The base handles the property when the target is this
    /// object; otherwise the target's own GetValue is called with the same path and id. The dynamic
    /// call is bound at run time to the found object's actual type, and a null or unmatched path
    /// yields null.
    /// </summary>
    public override object GetValue(CLocationID locationid, uint propertyid)
    {
        object aValue = null;
        dynamic value = GetObject(locationid);
        if (value != null)
        {
            if (value is CTimp128VTDeviceProps)
            {
                aValue = base.GetValue(locationid, propertyid);
            }
            else
            {
                aValue = value.GetValue(locationid, propertyid);
            }
        }

        return aValue;
    }

    public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
    {
        object aValue = null;
        // Same routing over the room lookup. GetRoomObject here searches only the children, so the
        // base branch runs only when a child returns an object of this type.
        dynamic value = GetRoomObject(roomlocationid);
        if (value != null)
        {
            if (value is CTimp128VTDeviceProps)
            {
                aValue = base.GetRoomValue(roomlocationid, propertyid);
            }
            else
            {
                aValue = value.GetRoomValue(roomlocationid, propertyid);
            }
        }
        return aValue;
    }

    public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
    {
        object aValue = null;
        // Same routing, using GetStackObject; a null lookup result gives null without calling
        // anything.
        dynamic value = GetStackObject(stacklocationid);
        if (value != null)
        {
            if (value is CTimp128VTDeviceProps)
            {
                aValue = base.GetStackValue(stacklocationid, propertyid);
            }
            else
            {
                aValue = value.GetStackValue(stacklocationid, propertyid);
            }
        }
        return aValue;
    }

    /// <summary>
    /// Property writes follow the same route as GetValue. The child's result comes back as dynamic
    /// and is cast to bool, so it must be a bool at run time. True is returned only when the base
    /// or the found child reports success, and false when the path matches nothing.
    /// </summary>
    public override bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
        bool retVal = false;
        dynamic obj = GetObject(locationid);
        if (obj != null)
        {
            if (obj is CTimp128VTDeviceProps)
            {
                retVal = base.SetValue(locationid, propertyid, value);
            }
            else if ((bool)obj.SetValue(locationid, propertyid, value))
            {
                retVal = true;
            }
        }

        return retVal;
    }

    /// <summary>
    /// Room writes route through GetRoomObject the same way; a child that reports false leaves the
    /// result false.
    /// </summary>
    public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
    {
        bool retVal = false;
        dynamic obj = GetRoomObject(roomlocationid);
        if (obj != null)
        {
            if (obj is CTimp128VTDeviceProps)
            {
                retVal = base.SetRoomValue(roomlocationid, propertyid, value);
            }
            else if ((bool)obj.SetRoomValue(roomlocationid, propertyid, value))
            {
                retVal = true;
            }
        }

        return retVal;
    }

    /// <summary>
    /// Stack writes route through GetStackObject the same way, returning true only on a reported
    /// success.
    /// </summary>
    public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
    {
        bool retVal = false;
        dynamic obj = GetStackObject(stacklocationid);
        if (obj != null)
        {
            if (obj is CTimp128VTDeviceProps)
            {
                retVal = base.SetStackValue(stacklocationid, propertyid, value);
            }
            else if ((bool)obj.SetStackValue(stacklocationid, propertyid, value))
            {
                retVal = true;
            }
        }

        return retVal;
    }

    /// <summary>
    /// Built through the copy constructor, so the clone gets its own child instances, filled by
    /// SetValues from this object's children, rather than sharing them.
    /// </summary>
    public override CBaseObject Clone() => new CTimp128VTDeviceProps(this);

    /// <summary>
    /// Asks each child in turn: microphones 0 to 11, outputs 0 to 7, the telco block, then virtual
    /// references 0 to 27. The first non-null answer is returned, so when two children match, the
    /// earlier one in that order wins. This object itself is never returned here, and locationid is
    /// passed on without a null check.
    /// </summary>
    public override CBaseObject GetRoomObject(CLocationID locationid)
    {
        CBaseObject retObj = null;

        if (retObj == null)
            foreach (var v in _Microphones)
            {
                retObj = v.GetRoomObject(locationid);
                if (retObj != null) break;
            }
        if (retObj == null)
            foreach (var v in _Outputs)
            {
                retObj = v.GetRoomObject(locationid);
                if (retObj != null) break;
            }
        if (retObj == null)
            retObj = TelcoProps.GetRoomObject(locationid);
        if (retObj == null)
            foreach (var v in _VirtualReferences)
            {
                retObj = v.GetRoomObject(locationid);
                if (retObj != null) break;
            }

        return retObj;
    }

    /// <summary>
    /// A null obj returns false before any child is asked. Otherwise children are offered the
    /// object in the same order as GetRoomObject, and the search stops at the first one that
    /// accepts it, so at most one child receives it.
    /// </summary>
    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
    {
        bool found = false;

        if (obj == null)
            return false;

        if (!found)
            foreach (var v in _Microphones)
            {
                found = v.SetRoomObjectByParent(parentlocationid, obj);
                if (found) break;
            }
        if (!found)
            foreach (var v in _Outputs)
            {
                found = v.SetRoomObjectByParent(parentlocationid, obj);
                if (found) break;
            }
        if (!found)
            found = TelcoProps.SetRoomObjectByParent(parentlocationid, obj);
        if (!found)
            foreach (var v in _VirtualReferences)
            {
                found = v.SetRoomObjectByParent(parentlocationid, obj);
                if (found) break;
            }

        return found;
    }

    /// <summary>
    /// Asks children in the usual order and stops at the first that reports a removal. The found ||
    /// guard short-circuits, so after a success each later loop breaks on its first pass without
    /// calling any child. If output 2 removes it, outputs 3 to 7, the telco block and the virtual
    /// references are not asked.
    /// </summary>
    public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
    {
        bool found = false;

        foreach (var v in _Microphones)
        {
            found = v.RemoveRoomObject(parentlocationid, rmlocationid);
            if (found) break;
        }
        foreach (var v in _Outputs)
        {
            found = found || v.RemoveRoomObject(parentlocationid, rmlocationid);
            if (found) break;
        }
        found = found || TelcoProps.RemoveRoomObject(parentlocationid, rmlocationid);
        foreach (var v in _VirtualReferences)
        {
            found = found || v.RemoveRoomObject(parentlocationid, rmlocationid);
            if (found) break;
        }

        return found;
    }

    /// <summary>
    /// A null path is ignored. With addNode, the room path becomes a copy of nodes plus the last
    /// node of this object's own LocationID, so LocationID.IDNode must already hold at least one
    /// node. For room path [R] and location [A, B, T], the result is [R, T]; the base then receives
    /// it with addNode false.
    /// </summary>
    public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
    {
        if (nodes == null)
            return;

        CIDNode[] newNodes = nodes;
        if (addNode)
        {
            newNodes = ((CIDNode[])nodes.Clone()).Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
        }
        base.SetRoomLocationNodes(newNodes, false);
        // Array children get both addNode and addParentNode set to true, while TelcoProps gets
        // addParentNode false; empty slots are skipped.
        foreach (var v in _Microphones)
            if (v != null)
                v.SetRoomLocationNodes(newNodes, true, true);
        foreach (var v in _Outputs)
            if (v != null)
                v.SetRoomLocationNodes(newNodes, true, true);
        TelcoProps.SetRoomLocationNodes(newNodes, true, false);
        foreach (var v in _VirtualReferences)
            if (v != null)
                v.SetRoomLocationNodes(newNodes, true, true);
    }

    /// <summary>
    /// The stack path goes to every child unchanged, with the caller's addNode. This object adds no
    /// node of its own, and the base is not called here. Empty slots are skipped, and a null path
    /// is ignored.
    /// </summary>
    public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null)
            return;

        foreach (var v in _Microphones)
            if (v != null)
                v.SetStackLocationNodes(nodes, addNode);
        foreach (var v in _Outputs)
            if (v != null)
                v.SetStackLocationNodes(nodes, addNode);
        TelcoProps.SetStackLocationNodes(nodes, addNode);
        foreach (var v in _VirtualReferences)
            if (v != null)
                v.SetStackLocationNodes(nodes, addNode);
    }

    /// <summary>
    /// Same first-hit search as GetRoomObject, over the children's stack lookups in the same order;
    /// this object itself is never returned.
    /// </summary>
    public override CBaseObject GetStackObject(CLocationID locationid)
    {
        CBaseObject retObj = null;

        if (retObj == null)
            foreach (var v in _Microphones)
            {
                retObj = v.GetStackObject(locationid);
                if (retObj != null) break;
            }
        if (retObj == null)
            foreach (var v in _Outputs)
            {
                retObj = v.GetStackObject(locationid);
                if (retObj != null) break;
            }
        if (retObj == null)
            retObj = TelcoProps.GetStackObject(locationid);
        if (retObj == null)
            foreach (var v in _VirtualReferences)
            {
                retObj = v.GetStackObject(locationid);
                if (retObj != null) break;
            }

        return retObj;
    }

    public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
    {
        bool found = false;

        if (stacklocationid == null)
            return false;

        return found;
    }

    /// <summary>
    /// For each child array, an exact location match removes the child. Otherwise the first
    /// min(childLength, queryLength) path nodes are compared; for a child path of 4 and a query
    /// of 3, nodes 0 to 2 are compared. If those agree and exactMatch is false, the child is
    /// removed. If not, the removal is passed down into that child.
    /// </summary>
    public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
    {
        // A null path removes nothing. The base handles its own part first, then the microphones,
        // outputs, telco block and virtual references in that order.
        if (locationid == null)
            return;

        base.RemoveObjectAndChildren(locationid, exactMatch);
        bool removed = false;
        // Writes like Microphones[i] = null go into the backing array returned by the getter, so
        // the setter's copy and change event do not run per slot.
        for (int i = 0; i < Microphones.Length; i++)
        {
            if (Microphones[i].LocationID.Equals(locationid))
            {
                Microphones[i] = null;
                removed = true;
            }
            else
            {
                bool match = true;
                // Every node of the shorter path is compared, so children that differ in their own
                // final node do not count as under the queried location.
                for (int j = 0, k = Math.Min(Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < k; j++)
                {
                    if (!Microphones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                // With exactMatch true, a prefix match is not enough: the child stays and the call
                // goes into it to look further down. With query [A, B], a microphone at [A, B, M]
                // is dropped when exactMatch is false but searched when it is true.
                if (match && !exactMatch)
                {
                    Microphones[i] = null;
                    removed = true;
                }
                else
                {
                    Microphones[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
        }
        if (removed)
        {
            // Each freed slot gets a fresh default child with the slot's index, so the array keeps
            // its 12 slots and no later channel changes position.
            for (var i = 0; i < _Microphones.Length; i++)
                if (_Microphones[i] == null) _Microphones[i] = new CMicrophone { ObjectIndex = (uint)i };
            // Raised once for the whole array, and only when at least one slot was replaced.
            OnPropertyChanged(nameof(Microphones));
        }

        removed = false;
        // Outputs use the same rule. For query [A, X] against an output at [A, B, O], nodes 0 and
        // 1 are compared; B differs from X, so the output stays and the query is passed into it.
        for (int i = 0; i < Outputs.Length; i++)
        {
            if (Outputs[i].LocationID.Equals(locationid))
            {
                Outputs[i] = null;
                removed = true;
            }
            else
            {
                bool match = true;
                for (int j = 0, k = Math.Min(Outputs[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < k; j++)
                {
                    if (!Outputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match && !exactMatch)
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

        // The telco block is replaced only on an exact path match, through the TelcoProps setter,
        // so a change event is raised. A prefix match does not remove it, and any other path is
        // passed into it.
        if (TelcoProps.LocationID.Equals(locationid))
        {
            TelcoProps = new();
        }
        else
        {
            TelcoProps.RemoveObjectAndChildren(locationid, exactMatch);
        }

        removed = false;
        // Virtual references follow the microphone rule, including refilling freed slots with new
        // instances numbered by slot.
        for (int i = 0; i < VirtualReferences.Length; i++)
        {
            if (VirtualReferences[i].LocationID.Equals(locationid))
            {
                VirtualReferences[i] = null;
                removed = true;
            }
            else
            {
                bool match = true;
                for (int j = 0, k = Math.Min(VirtualReferences[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < k; j++)
                {
                    if (!VirtualReferences[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }
                if (match && !exactMatch)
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
    /// Assigns by property name through the matching setter; an obj of another type throws
    /// InvalidCastException from the cast. A null array passes the cast and is then ignored by the
    /// setter, while a null telco block is stored. Unknown names go to the base, whose result is
    /// returned, and handled names always return true.
    /// </summary>
    public override bool SetObjectProperty(string name, object obj)
    {
        bool retVal = true;

        switch (name)
        {
            case nameof(Microphones):
                Microphones = (CMicrophone[])obj;
                break;
            case nameof(Outputs):
                Outputs = (COutput[])obj;
                break;
            case nameof(TelcoProps):
                TelcoProps = (CTelcoProps)obj;
                break;
            case nameof(VirtualReferences):
                VirtualReferences = (CVirtualReference[])obj;
                break;
            default:
                retVal = base.SetObjectProperty(name, obj);
                break;
        }

        return retVal;
    }

    /// <summary>
    /// Returns the live arrays and telco object, not copies, so changes a caller makes to a
    /// returned array land in this object without any change event.
    /// </summary>
    public override object GetObjectProperty(string name)
    {
        switch (name)
        {
            case nameof(Microphones):
                return Microphones;
            case nameof(Outputs):
                return Outputs;
            case nameof(TelcoProps):
                return TelcoProps;
            case nameof(VirtualReferences):
                return VirtualReferences;
            default:
                return base.GetObjectProperty(name);
        }
    }

    /// <summary>
    /// Builds one element for this object and attaches it to rootNode only at the very end. A
    /// failing child or an ArgumentException therefore returns false with rootNode unchanged.
    /// Inside the element, the order is: base content, preserved attributes, microphones, outputs,
    /// telco block, virtual references, then preserved unknown elements.
    /// </summary>
    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
    {
        if (rootNode == null)
            return false;

        bool retVal = true;

        try
        {
            // With an empty name the element is Timp128VTDeviceProps; with name Dev it is
            // Dev_Timp128VTDeviceProps.
            XElement node = new XElement(string.IsNullOrEmpty(name) ? "Timp128VTDeviceProps" : name + "_Timp128VTDeviceProps");
            // FromXml treats XmlArrayIndex separately rather than storing it among the unknown
            // attributes.
            node.SetAttributeValue("XmlArrayIndex", index);

            // Base content is written first, inside this element. FromXml hands child elements
            // named CP2DeviceProps or CP2DeviceProps_CP2DeviceProps back to the base.
            retVal = base.ToXml(ref node, "");
            if (!retVal)
                return retVal;

            // Attributes kept by the last FromXml are written after the base content, so a
            // preserved attribute with an already-set name replaces that value.
            foreach (var attr in _UnknownAttributes)
            {
                node.SetAttributeValue(attr.Name, attr.Value);
            }

            // An empty slot is skipped, so no element is written for that index. Each child gets
            // the array name and its slot index, here Microphones and 0.
            if (Microphones[0] != null)
            {
                retVal = Microphones[0].ToXml(ref node, nameof(Microphones), 0);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Microphones[1] != null)
            {
                retVal = Microphones[1].ToXml(ref node, nameof(Microphones), 1);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Microphones[2] != null)
            {
                retVal = Microphones[2].ToXml(ref node, nameof(Microphones), 2);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Microphones[3] != null)
            {
                retVal = Microphones[3].ToXml(ref node, nameof(Microphones), 3);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Microphones[4] != null)
            {
                retVal = Microphones[4].ToXml(ref node, nameof(Microphones), 4);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Microphones[5] != null)
            {
                retVal = Microphones[5].ToXml(ref node, nameof(Microphones), 5);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Microphones[6] != null)
            {
                retVal = Microphones[6].ToXml(ref node, nameof(Microphones), 6);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Microphones[7] != null)
            {
                retVal = Microphones[7].ToXml(ref node, nameof(Microphones), 7);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Microphones[8] != null)
            {
                retVal = Microphones[8].ToXml(ref node, nameof(Microphones), 8);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Microphones[9] != null)
            {
                retVal = Microphones[9].ToXml(ref node, nameof(Microphones), 9);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Microphones[10] != null)
            {
                retVal = Microphones[10].ToXml(ref node, nameof(Microphones), 10);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Microphones[11] != null)
            {
                retVal = Microphones[11].ToXml(ref node, nameof(Microphones), 11);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Outputs[0] != null)
            {
                retVal = Outputs[0].ToXml(ref node, nameof(Outputs), 0);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Outputs[1] != null)
            {
                retVal = Outputs[1].ToXml(ref node, nameof(Outputs), 1);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Outputs[2] != null)
            {
                retVal = Outputs[2].ToXml(ref node, nameof(Outputs), 2);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Outputs[3] != null)
            {
                retVal = Outputs[3].ToXml(ref node, nameof(Outputs), 3);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Outputs[4] != null)
            {
                retVal = Outputs[4].ToXml(ref node, nameof(Outputs), 4);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Outputs[5] != null)
            {
                retVal = Outputs[5].ToXml(ref node, nameof(Outputs), 5);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Outputs[6] != null)
            {
                retVal = Outputs[6].ToXml(ref node, nameof(Outputs), 6);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (Outputs[7] != null)
            {
                retVal = Outputs[7].ToXml(ref node, nameof(Outputs), 7);
                if (!retVal)
                {
                    return retVal;
                }
            }
            // The telco block is written as a single element without an index.
            if (TelcoProps != null)
            {
                retVal = TelcoProps.ToXml(ref node, nameof(TelcoProps));
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[0] != null)
            {
                retVal = VirtualReferences[0].ToXml(ref node, nameof(VirtualReferences), 0);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[1] != null)
            {
                retVal = VirtualReferences[1].ToXml(ref node, nameof(VirtualReferences), 1);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[2] != null)
            {
                retVal = VirtualReferences[2].ToXml(ref node, nameof(VirtualReferences), 2);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[3] != null)
            {
                retVal = VirtualReferences[3].ToXml(ref node, nameof(VirtualReferences), 3);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[4] != null)
            {
                retVal = VirtualReferences[4].ToXml(ref node, nameof(VirtualReferences), 4);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[5] != null)
            {
                retVal = VirtualReferences[5].ToXml(ref node, nameof(VirtualReferences), 5);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[6] != null)
            {
                retVal = VirtualReferences[6].ToXml(ref node, nameof(VirtualReferences), 6);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[7] != null)
            {
                retVal = VirtualReferences[7].ToXml(ref node, nameof(VirtualReferences), 7);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[8] != null)
            {
                retVal = VirtualReferences[8].ToXml(ref node, nameof(VirtualReferences), 8);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[9] != null)
            {
                retVal = VirtualReferences[9].ToXml(ref node, nameof(VirtualReferences), 9);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[10] != null)
            {
                retVal = VirtualReferences[10].ToXml(ref node, nameof(VirtualReferences), 10);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[11] != null)
            {
                retVal = VirtualReferences[11].ToXml(ref node, nameof(VirtualReferences), 11);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[12] != null)
            {
                retVal = VirtualReferences[12].ToXml(ref node, nameof(VirtualReferences), 12);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[13] != null)
            {
                retVal = VirtualReferences[13].ToXml(ref node, nameof(VirtualReferences), 13);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[14] != null)
            {
                retVal = VirtualReferences[14].ToXml(ref node, nameof(VirtualReferences), 14);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[15] != null)
            {
                retVal = VirtualReferences[15].ToXml(ref node, nameof(VirtualReferences), 15);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[16] != null)
            {
                retVal = VirtualReferences[16].ToXml(ref node, nameof(VirtualReferences), 16);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[17] != null)
            {
                retVal = VirtualReferences[17].ToXml(ref node, nameof(VirtualReferences), 17);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[18] != null)
            {
                retVal = VirtualReferences[18].ToXml(ref node, nameof(VirtualReferences), 18);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[19] != null)
            {
                retVal = VirtualReferences[19].ToXml(ref node, nameof(VirtualReferences), 19);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[20] != null)
            {
                retVal = VirtualReferences[20].ToXml(ref node, nameof(VirtualReferences), 20);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[21] != null)
            {
                retVal = VirtualReferences[21].ToXml(ref node, nameof(VirtualReferences), 21);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[22] != null)
            {
                retVal = VirtualReferences[22].ToXml(ref node, nameof(VirtualReferences), 22);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[23] != null)
            {
                retVal = VirtualReferences[23].ToXml(ref node, nameof(VirtualReferences), 23);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[24] != null)
            {
                retVal = VirtualReferences[24].ToXml(ref node, nameof(VirtualReferences), 24);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[25] != null)
            {
                retVal = VirtualReferences[25].ToXml(ref node, nameof(VirtualReferences), 25);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[26] != null)
            {
                retVal = VirtualReferences[26].ToXml(ref node, nameof(VirtualReferences), 26);
                if (!retVal)
                {
                    return retVal;
                }
            }
            if (VirtualReferences[27] != null)
            {
                retVal = VirtualReferences[27].ToXml(ref node, nameof(VirtualReferences), 27);
                if (!retVal)
                {
                    return retVal;
                }
            }

            // Unrecognised elements kept by the last FromXml are appended after all known content.
            foreach (var ele in _UnknownNodes)
            {
                node.Add(ele);
            }

            rootNode.Add(node);
        }
        catch (ArgumentException)
        {
            // Only ArgumentException is caught; other exceptions from the base or a child
            // propagate to the caller.
            retVal = false;
        }

        return retVal;
    }

    /// <summary>
    /// Reads child elements by name into the existing base, slot and telco objects; nothing is
    /// reallocated, so every slot must already exist. The first child that reports failure ends the
    /// read with false, leaving earlier elements applied. Elements with other names are kept in
    /// _UnknownNodes and written back by ToXml.
    /// </summary>
    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
    {
        // Runs before the null check, so the mapping is initialised even when rootNode is null.
        Constants.InitPropertyTypeMapping();

        if (rootNode == null)
            return false;

        bool retVal = true;
        uint index = 0;

        // Preserved data from an earlier read is dropped, so only this element's unknowns are
        // kept.
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();

        foreach (XAttribute attr in rootNode.Attributes())
        {
            if (attr.Name.LocalName == "XmlArrayIndex")
            {
                // Blank values are skipped. Others are parsed with en-US number rules, and a
                // non-numeric value throws from Convert.ToUInt32, which this method does not
                // catch.
                if (!string.IsNullOrEmpty(attr.Value) && !string.IsNullOrWhiteSpace(attr.Value))
                    index = Convert.ToUInt32(attr.Value, new CultureInfo("en-US"));
            }
            else
            {
                _UnknownAttributes.Add(attr);
            }
        }
        // Only child elements are read; text and comment nodes are skipped.
        foreach (XElement element in rootNode.Elements())
        {
            switch (element.Name.LocalName)
            {
                case "CP2DeviceProps":
                case "CP2DeviceProps_CP2DeviceProps":
                    retVal = base.FromXml(element, "", isCopy, sendNotifications);
                    if (!retVal)
                        return retVal;
                    break;
                case nameof(Microphones):
                case nameof(Microphones) + "_Microphone":
                    // The slot comes from the element's XmlArrayIndex: a Microphones element with
                    // XmlArrayIndex 4 loads into Microphones[4]. A missing attribute makes
                    // FirstOrDefault return null, so reading Value throws. An index of 12 or more
                    // falls outside the array.
                    index = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                    retVal = Microphones[
                        index]
                        .FromXml(element, "", isCopy, sendNotifications);
                    if (!retVal)
                        return retVal;
                    break;
                case nameof(Outputs) + "_Output":
                case nameof(Outputs):
                    // Outputs accept the names Outputs or Outputs_Output, with indexes 0 to 7.
                    index = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                    retVal = Outputs[
                        index]
                        .FromXml(element, "", isCopy, sendNotifications);
                    if (!retVal)
                        return retVal;
                    break;
                case nameof(TelcoProps):
                case nameof(TelcoProps) + "_TelcoProps":
                    // TelcoProps needs no index; it loads into the existing telco object.
                    retVal = TelcoProps.FromXml(element, "", isCopy, sendNotifications);
                    if (!retVal)
                        return retVal;
                    break;
                case nameof(VirtualReferences):
                case nameof(VirtualReferences) + "_VirtualReference":
                    // Virtual references take indexes 0 to 27 from XmlArrayIndex.
                    index = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                    retVal = VirtualReferences[
                        index]
                        .FromXml(element, "", isCopy, sendNotifications);
                    if (!retVal)
                        return retVal;
                    break;
                default:
                    _UnknownNodes.Add(element);
                    break;
            }
        }
        // When notifications were suppressed during the load, _SendNotification is set to true and
        // one change named after this type is raised for the whole read.
        if (!sendNotifications)
        {
            _SendNotification = true;
            OnPropertyChanged(nameof(CTimp128VTDeviceProps));
        }

        return retVal;
    }

    /// <summary>
    /// Drops preserved unknown attributes and elements here and in every child, so the next ToXml
    /// writes only known content; all slots must be non-null.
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
        TelcoProps.ClearExtraNodes();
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

    #endregion

    #region Custom Functions
    /// <summary>
    /// Compares this object's microphones with an external array. Null or any length other than 12
    /// gives false; otherwise slots are compared in order and the first mismatch stops the loop, so
    /// a difference at index 4 ends it after five comparisons.
    /// </summary>
    public bool MicrophonesEquals(CMicrophone[] other)
    {
        bool retVal = true;
        if ((other == null) ||
            (Microphones.Length != other.Length))
        {
            return false;
        }

        for (int i = 0; i < other.Length; i++)
        {
            retVal = Microphones[i].Equals(other[i]);
            if (!retVal)
                break;
        }

        return retVal;
    }

    /// <summary>
    /// Same rule for outputs, so other must have exactly 8 elements.
    /// </summary>
    public bool OutputsEquals(COutput[] other)
    {
        bool retVal = true;
        if ((other == null) ||
            (Outputs.Length != other.Length))
        {
            return false;
        }

        for (int i = 0; i < other.Length; i++)
        {
            retVal = Outputs[i].Equals(other[i]);
            if (!retVal)
                break;
        }

        return retVal;
    }

    /// <summary>
    /// Uses the telco object's own Equals, with other as the argument.
    /// </summary>
    public bool TelcoPropsEquals(CTelcoProps other) => TelcoProps.Equals(other);

    /// <summary>
    /// Same rule for virtual references with exactly 28 elements; an empty other fails the length
    /// check.
    /// </summary>
    public bool VirtualReferencesEquals(CVirtualReference[] other)
    {
        bool retVal = true;
        if ((other == null) ||
            (VirtualReferences.Length != other.Length))
        {
            return false;
        }

        for (int i = 0; i < other.Length; i++)
        {
            retVal = VirtualReferences[i].Equals(other[i]);
            if (!retVal)
                break;
        }

        return retVal;
    }

    /// <summary>
    /// Called by GetObject once the query path extends this object's path. The base's children are
    /// tried first and win over this class's children. After that, microphones, outputs, the telco
    /// block and virtual references are asked in order with the full query path, and the first
    /// non-null result is returned.
    /// </summary>
    protected override CBaseObject GetObjectFromChild(CLocationID locationid)
    {
        CBaseObject obj = null;

        obj = base.GetObjectFromChild(locationid);
        if (obj != null)
            return obj;
        if (obj == null)
            for (int i = 0; i < _Microphones.Length; i++)
            {
                obj = Microphones[i].GetObject(locationid);
                if (obj != null)
                    break;
            }
        if (obj == null)
            for (int i = 0; i < _Outputs.Length; i++)
            {
                obj = Outputs[i].GetObject(locationid);
                if (obj != null)
                    break;
            }
        if (obj == null)
            obj = TelcoProps.GetObject(locationid);
        if (obj == null)
            for (int i = 0; i < _VirtualReferences.Length; i++)
            {
                obj = VirtualReferences[i].GetObject(locationid);
                if (obj != null)
                    break;
            }

        return obj;
    }

    /// <summary>
    /// Room counterpart of GetObjectFromChild: the base is tried first, then each child's
    /// GetRoomObject in the same order, and the first non-null result is returned.
    /// </summary>
    protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
    {
        object obj = null;

        obj = base.GetRoomObjectFromChild(roomlocationid);
        if (obj != null)
            return obj;
        if (obj == null)
            for (int i = 0; i < _Microphones.Length; i++)
            {
                obj = Microphones[i].GetRoomObject(roomlocationid);
                if (obj != null)
                    break;
            }
        if (obj == null)
            for (int i = 0; i < _Outputs.Length; i++)
            {
                obj = Outputs[i].GetRoomObject(roomlocationid);
                if (obj != null)
                    break;
            }
        if (obj == null)
            obj = TelcoProps.GetRoomObject(roomlocationid);
        if (obj == null)
            for (int i = 0; i < _VirtualReferences.Length; i++)
            {
                obj = VirtualReferences[i].GetRoomObject(roomlocationid);
                if (obj != null)
                    break;
            }

        return obj;
    }
    #endregion
}
