/*
 * Holds the settings tree of one device type: four microphones, eight outputs, two speaker
 * outputs, one telco block and 28 virtual references, on top of the base device props and the voip
 * props it forwards to. Each of the four array groups has a fixed length whose slots are filled at
 * construction and refilled with fresh objects when removal clears them, so most methods index or
 * loop over the slots without null checks. SetLocationNodes appends this object's node to the path
 * it receives and hands the longer path to every child. Lookups then walk back down, matching path
 * prefixes and asking the groups one after another, with the first hit winning. Values are read
 * and written by resolving a path to an object and calling that object, and the tree round-trips
 * through XML, where each child carries its slot in XmlArrayIndex and unrecognised attributes and
 * elements are kept and written back.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using WeldeNor.Interfaces;

namespace WeldeNor;

public class CTimp48VTDeviceProps : CCP2DeviceProps, IHaveVoipProps, IHaveTelcoProps
{
    /// <summary>
    /// The array lengths set here are the fixed slot counts that every loop, setter and XML index
    /// lookup goes by. SetDefaultValues, SetValues, Equals, ToXml and ClearExtraNodes name each
    /// slot by hand, so a change to a count here must be repeated in all of them.
    /// </summary>
    private CMicrophone[] _Microphones = new CMicrophone[4];
    private  COutput[]    _Outputs     = new COutput[8];

    private CSpeakerOutput[] _SpeakerOutputs = new CSpeakerOutput[2];

    /// <summary>
    /// The telco block is a single object rather than an array, so methods reach it directly
    /// between the speaker outputs and the virtual references.
    /// </summary>
    private CTelcoProps _TelcoProps = new();

    /// <summary>
    /// Virtual references use slots 0 to 27; FromXml indexes this array with the XmlArrayIndex it
    /// reads, so an index of 28 or more throws.
    /// </summary>
    private CVirtualReference[] _VirtualReferences = new CVirtualReference[28];

    /// <summary>
    /// Allocates every slot first, then lets SetDefaultValues reset each child and stamp its
    /// ObjectIndex, and only then runs ExtInitializer. SetDefaultValues would also create any slot
    /// left null, so the explicit fills here only make sure the objects exist before the base
    /// defaults run.
    /// </summary>
    public CTimp48VTDeviceProps()
    {
        _Microphones[0] = new CMicrophone();
        _Microphones[1] = new CMicrophone();
        _Microphones[2] = new CMicrophone();
        _Microphones[3] = new CMicrophone();

        _Outputs[0] = new COutput();
        _Outputs[1] = new COutput();
        _Outputs[2] = new COutput();
        _Outputs[3] = new COutput();
        _Outputs[4] = new COutput();
        _Outputs[5] = new COutput();
        _Outputs[6] = new COutput();
        _Outputs[7] = new COutput();

        _SpeakerOutputs[0] = new CSpeakerOutput();
        _SpeakerOutputs[1] = new CSpeakerOutput();

        _VirtualReferences[0] = new CVirtualReference();
        _VirtualReferences[1] = new CVirtualReference();
        _VirtualReferences[2] = new CVirtualReference();
        _VirtualReferences[3] = new CVirtualReference();
        _VirtualReferences[4] = new CVirtualReference();
        _VirtualReferences[5] = new CVirtualReference();
        _VirtualReferences[6] = new CVirtualReference();
        _VirtualReferences[7] = new CVirtualReference();
        _VirtualReferences[8] = new CVirtualReference();
        _VirtualReferences[9] = new CVirtualReference();
        _VirtualReferences[10] = new CVirtualReference();
        _VirtualReferences[11] = new CVirtualReference();
        _VirtualReferences[12] = new CVirtualReference();
        _VirtualReferences[13] = new CVirtualReference();
        _VirtualReferences[14] = new CVirtualReference();
        _VirtualReferences[15] = new CVirtualReference();
        _VirtualReferences[16] = new CVirtualReference();
        _VirtualReferences[17] = new CVirtualReference();
        _VirtualReferences[18] = new CVirtualReference();
        _VirtualReferences[19] = new CVirtualReference();
        _VirtualReferences[20] = new CVirtualReference();
        _VirtualReferences[21] = new CVirtualReference();
        _VirtualReferences[22] = new CVirtualReference();
        _VirtualReferences[23] = new CVirtualReference();
        _VirtualReferences[24] = new CVirtualReference();
        _VirtualReferences[25] = new CVirtualReference();
        _VirtualReferences[26] = new CVirtualReference();
        _VirtualReferences[27] = new CVirtualReference();

        SetDefaultValues();

        // ExtInitializer runs after all defaults are in place, so it sees fully built child
        // objects.
        ExtInitializer();
    }

    /// <summary>
    /// Builds a default object through this() and then copies the source into the existing child
    /// objects, so the clone owns its own children rather than sharing the source's. ExtInitializer
    /// therefore runs twice: once inside this() and again after the copy.
    /// </summary>
    public CTimp48VTDeviceProps(CTimp48VTDeviceProps timp48vtdeviceprops) : this()
    {
        SetValues(timp48vtdeviceprops);
        ExtInitializer();
    }

    /// <summary>
    /// Starts from a fully defaulted object and then overlays whatever the XML holds, so any slot
    /// the XML leaves out keeps its default values. The result of FromXml is not checked, so a
    /// failed read leaves a partly loaded object.
    /// </summary>
    public CTimp48VTDeviceProps(ref XElement rootNode, string name = "") : this()
    {
        FromXml(rootNode, name);
    }

    /// <summary>
    /// Only the base-level state is copied from the plain device props; microphones, outputs,
    /// speaker outputs, telco and virtual references stay at the defaults set by this().
    /// </summary>
    public CTimp48VTDeviceProps(CCP2DeviceProps ccp2DeviceProps) : this()
    {
        base.SetValues(ccp2DeviceProps);
    }

    /// <summary>
    /// This type code is also written into the node that SetLocationNodes appends for this object,
    /// so paths built below it carry this value in their node for this level.
    /// </summary>
    public override Constants.EDataType DataType
    {
        get { return Constants.EDataType.Timp48VTDeviceProps; }
    }

    /// <summary>
    /// The setter ignores null, allocates a new array of the current fixed length and copies the
    /// given references into it, so the array is new but the child objects are shared with the
    /// caller. A shorter value leaves the trailing slots null; for example three microphones fill
    /// slots 0 to 2 and slot 3 is null. A longer value makes CopyTo throw ArgumentException.
    /// </summary>
    public CMicrophone[] Microphones
    {
        get { return _Microphones; }
        set
        {
            if (value == null) return;
            _Microphones = new CMicrophone[_Microphones.Length];
            value.CopyTo(_Microphones, 0);
            OnPropertyChanged("Microphones");
        }
    }

    /// <summary>
    /// Same copy rules as Microphones, with eight slots: a value of length 8 replaces all of them,
    /// and a shorter one leaves the rest null.
    /// </summary>
    public COutput[] Outputs
    {
        get { return _Outputs; }
        set
        {
            if (value == null) return;
            _Outputs = new COutput[_Outputs.Length];
            value.CopyTo(_Outputs, 0);
            OnPropertyChanged("Outputs");
        }
    }

    /// <summary>
    /// Same copy rules as Microphones, with two slots.
    /// </summary>
    public CSpeakerOutput[] SpeakerOutputs
    {
        get { return _SpeakerOutputs; }
        set
        {
            if (value == null) return;
            _SpeakerOutputs = new CSpeakerOutput[_SpeakerOutputs.Length];
            value.CopyTo(_SpeakerOutputs, 0);
            OnPropertyChanged("SpeakerOutputs");
        }
    }

    /// <summary>
    /// Stores the given reference as it is, null included, and raises the TelcoProps change. Later
    /// calls such as SetDefaultValues and SetLocationNodes use TelcoProps without a null check.
    /// </summary>
    public CTelcoProps TelcoProps
    {
        get { return _TelcoProps; }
        set
        {
            _TelcoProps = value;
            OnPropertyChanged("TelcoProps");
        }
    }

    /// <summary>
    /// Same copy rules as Microphones, with 28 slots.
    /// </summary>
    public CVirtualReference[] VirtualReferences
    {
        get { return _VirtualReferences; }
        set
        {
            if (value == null) return;
            _VirtualReferences = new CVirtualReference[_VirtualReferences.Length];
            value.CopyTo(_VirtualReferences, 0);
            OnPropertyChanged("VirtualReferences");
        }
    }

    /// <summary>
    /// The voip properties hold no state of their own; each read and write goes straight to the
    /// VoipProps object from the base class, so notifications and storage are whatever that object
    /// does.
    /// </summary>
    public CVoipTransmit[] VoipTransmits
    {
        get { return VoipProps.VoipTransmits; }
        set { VoipProps.VoipTransmits = value; }
    }

    public CVoipReceive[] VoipReceives
    {
        get { return VoipProps.VoipReceives; }
        set { VoipProps.VoipReceives = value; }
    }

    public CVoipDevice VoipDevice
    {
        get { return VoipProps.VoipDevice; }
        set { VoipProps.VoipDevice = value; }
    }

    public CVoipPhone[] VoipPhones
    {
        get { return VoipProps.VoipPhones; }
        set { VoipProps.VoipPhones = value; }
    }

    public CLocationID VoipPropsLocationID
    {
        get { return VoipProps.LocationID; }
        set { VoipProps.LocationID = value; }
    }

    /// <summary>
    /// Base defaults run first, then each slot is created if it is null, reset to its defaults and
    /// given ObjectIndex equal to its position. A slot can be null here after an array setter
    /// received a shorter array. The telco block is reset in place, between the speaker outputs and
    /// the virtual references.
    /// </summary>
    public override void SetDefaultValues()
    {
        base.SetDefaultValues();

        if (_Microphones[0] == null) _Microphones[0] = new CMicrophone();
        _Microphones[0].SetDefaultValues();
        // ObjectIndex matches the slot position, the same value RemoveObjectAndChildren gives a
        // refilled slot, so a slot keeps the same index however it was created.
        _Microphones[0].ObjectIndex = 0;
        if (_Microphones[1] == null) _Microphones[1] = new CMicrophone();
        _Microphones[1].SetDefaultValues();
        _Microphones[1].ObjectIndex = 1;
        if (_Microphones[2] == null) _Microphones[2] = new CMicrophone();
        _Microphones[2].SetDefaultValues();
        _Microphones[2].ObjectIndex = 2;
        if (_Microphones[3] == null) _Microphones[3] = new CMicrophone();
        _Microphones[3].SetDefaultValues();
        _Microphones[3].ObjectIndex = 3;

        if (_Outputs[0] == null) _Outputs[0] = new COutput();
        _Outputs[0].SetDefaultValues();
        _Outputs[0].ObjectIndex = 0;
        if (_Outputs[1] == null) _Outputs[1] = new COutput();
        _Outputs[1].SetDefaultValues();
        _Outputs[1].ObjectIndex = 1;
        if (_Outputs[2] == null) _Outputs[2] = new COutput();
        _Outputs[2].SetDefaultValues();
        _Outputs[2].ObjectIndex = 2;
        if (_Outputs[3] == null) _Outputs[3] = new COutput();
        _Outputs[3].SetDefaultValues();
        _Outputs[3].ObjectIndex = 3;
        if (_Outputs[4] == null) _Outputs[4] = new COutput();
        _Outputs[4].SetDefaultValues();
        _Outputs[4].ObjectIndex = 4;
        if (_Outputs[5] == null) _Outputs[5] = new COutput();
        _Outputs[5].SetDefaultValues();
        _Outputs[5].ObjectIndex = 5;
        if (_Outputs[6] == null) _Outputs[6] = new COutput();
        _Outputs[6].SetDefaultValues();
        _Outputs[6].ObjectIndex = 6;
        if (_Outputs[7] == null) _Outputs[7] = new COutput();
        _Outputs[7].SetDefaultValues();
        _Outputs[7].ObjectIndex = 7;

        if (_SpeakerOutputs[0] == null) _SpeakerOutputs[0] = new CSpeakerOutput();
        _SpeakerOutputs[0].SetDefaultValues();
        _SpeakerOutputs[0].ObjectIndex = 0;
        if (_SpeakerOutputs[1] == null) _SpeakerOutputs[1] = new CSpeakerOutput();
        _SpeakerOutputs[1].SetDefaultValues();
        _SpeakerOutputs[1].ObjectIndex = 1;

        // Unlike the array slots, TelcoProps gets no null check here and must already hold an
        // object.
        TelcoProps.SetDefaultValues();

        if (_VirtualReferences[0] == null) _VirtualReferences[0] = new CVirtualReference();
        _VirtualReferences[0].SetDefaultValues();
        _VirtualReferences[0].ObjectIndex = 0;
        if (_VirtualReferences[1] == null) _VirtualReferences[1] = new CVirtualReference();
        _VirtualReferences[1].SetDefaultValues();
        _VirtualReferences[1].ObjectIndex = 1;
        if (_VirtualReferences[2] == null) _VirtualReferences[2] = new CVirtualReference();
        _VirtualReferences[2].SetDefaultValues();
        _VirtualReferences[2].ObjectIndex = 2;
        if (_VirtualReferences[3] == null) _VirtualReferences[3] = new CVirtualReference();
        _VirtualReferences[3].SetDefaultValues();
        _VirtualReferences[3].ObjectIndex = 3;
        if (_VirtualReferences[4] == null) _VirtualReferences[4] = new CVirtualReference();
        _VirtualReferences[4].SetDefaultValues();
        _VirtualReferences[4].ObjectIndex = 4;
        if (_VirtualReferences[5] == null) _VirtualReferences[5] = new CVirtualReference();
        _VirtualReferences[5].SetDefaultValues();
        _VirtualReferences[5].ObjectIndex = 5;
        if (_VirtualReferences[6] == null) _VirtualReferences[6] = new CVirtualReference();
        _VirtualReferences[6].SetDefaultValues();
        _VirtualReferences[6].ObjectIndex = 6;
        if (_VirtualReferences[7] == null) _VirtualReferences[7] = new CVirtualReference();
        _VirtualReferences[7].SetDefaultValues();
        _VirtualReferences[7].ObjectIndex = 7;
        if (_VirtualReferences[8] == null) _VirtualReferences[8] = new CVirtualReference();
        _VirtualReferences[8].SetDefaultValues();
        _VirtualReferences[8].ObjectIndex = 8;
        if (_VirtualReferences[9] == null) _VirtualReferences[9] = new CVirtualReference();
        _VirtualReferences[9].SetDefaultValues();
        _VirtualReferences[9].ObjectIndex = 9;
        if (_VirtualReferences[10] == null) _VirtualReferences[10] = new CVirtualReference();
        _VirtualReferences[10].SetDefaultValues();
        _VirtualReferences[10].ObjectIndex = 10;
        if (_VirtualReferences[11] == null) _VirtualReferences[11] = new CVirtualReference();
        _VirtualReferences[11].SetDefaultValues();
        _VirtualReferences[11].ObjectIndex = 11;
        if (_VirtualReferences[12] == null) _VirtualReferences[12] = new CVirtualReference();
        _VirtualReferences[12].SetDefaultValues();
        _VirtualReferences[12].ObjectIndex = 12;
        if (_VirtualReferences[13] == null) _VirtualReferences[13] = new CVirtualReference();
        _VirtualReferences[13].SetDefaultValues();
        _VirtualReferences[13].ObjectIndex = 13;
        if (_VirtualReferences[14] == null) _VirtualReferences[14] = new CVirtualReference();
        _VirtualReferences[14].SetDefaultValues();
        _VirtualReferences[14].ObjectIndex = 14;
        if (_VirtualReferences[15] == null) _VirtualReferences[15] = new CVirtualReference();
        _VirtualReferences[15].SetDefaultValues();
        _VirtualReferences[15].ObjectIndex = 15;
        if (_VirtualReferences[16] == null) _VirtualReferences[16] = new CVirtualReference();
        _VirtualReferences[16].SetDefaultValues();
        _VirtualReferences[16].ObjectIndex = 16;
        if (_VirtualReferences[17] == null) _VirtualReferences[17] = new CVirtualReference();
        _VirtualReferences[17].SetDefaultValues();
        _VirtualReferences[17].ObjectIndex = 17;
        if (_VirtualReferences[18] == null) _VirtualReferences[18] = new CVirtualReference();
        _VirtualReferences[18].SetDefaultValues();
        _VirtualReferences[18].ObjectIndex = 18;
        if (_VirtualReferences[19] == null) _VirtualReferences[19] = new CVirtualReference();
        _VirtualReferences[19].SetDefaultValues();
        _VirtualReferences[19].ObjectIndex = 19;
        if (_VirtualReferences[20] == null) _VirtualReferences[20] = new CVirtualReference();
        _VirtualReferences[20].SetDefaultValues();
        _VirtualReferences[20].ObjectIndex = 20;
        if (_VirtualReferences[21] == null) _VirtualReferences[21] = new CVirtualReference();
        _VirtualReferences[21].SetDefaultValues();
        _VirtualReferences[21].ObjectIndex = 21;
        if (_VirtualReferences[22] == null) _VirtualReferences[22] = new CVirtualReference();
        _VirtualReferences[22].SetDefaultValues();
        _VirtualReferences[22].ObjectIndex = 22;
        if (_VirtualReferences[23] == null) _VirtualReferences[23] = new CVirtualReference();
        _VirtualReferences[23].SetDefaultValues();
        _VirtualReferences[23].ObjectIndex = 23;
        if (_VirtualReferences[24] == null) _VirtualReferences[24] = new CVirtualReference();
        _VirtualReferences[24].SetDefaultValues();
        _VirtualReferences[24].ObjectIndex = 24;
        if (_VirtualReferences[25] == null) _VirtualReferences[25] = new CVirtualReference();
        _VirtualReferences[25].SetDefaultValues();
        _VirtualReferences[25].ObjectIndex = 25;
        if (_VirtualReferences[26] == null) _VirtualReferences[26] = new CVirtualReference();
        _VirtualReferences[26].SetDefaultValues();
        _VirtualReferences[26].ObjectIndex = 26;
        if (_VirtualReferences[27] == null) _VirtualReferences[27] = new CVirtualReference();
        _VirtualReferences[27].SetDefaultValues();
        _VirtualReferences[27].ObjectIndex = 27;
    }

    /// <summary>
    /// Accepts only another CTimp48VTDeviceProps; any other type or null returns with nothing
    /// changed. Values are copied into the child objects this instance already holds, so their
    /// identity and any event wiring on them stay in place while their settings change.
    /// </summary>
    public override void SetValues(CBaseObject obj)
    {
        if (obj == null || !(obj is CTimp48VTDeviceProps))
            return;

        var _newObj = obj as CTimp48VTDeviceProps;

        base.SetValues(_newObj);

        // Each slot is dereferenced on both sides without a null check, so every slot of both
        // objects must hold an object when this runs.
        this.Microphones[0].SetValues(_newObj.Microphones[0]);
        this.Microphones[1].SetValues(_newObj.Microphones[1]);
        this.Microphones[2].SetValues(_newObj.Microphones[2]);
        this.Microphones[3].SetValues(_newObj.Microphones[3]);

        this.Outputs[0].SetValues(_newObj.Outputs[0]);
        this.Outputs[1].SetValues(_newObj.Outputs[1]);
        this.Outputs[2].SetValues(_newObj.Outputs[2]);
        this.Outputs[3].SetValues(_newObj.Outputs[3]);
        this.Outputs[4].SetValues(_newObj.Outputs[4]);
        this.Outputs[5].SetValues(_newObj.Outputs[5]);
        this.Outputs[6].SetValues(_newObj.Outputs[6]);
        this.Outputs[7].SetValues(_newObj.Outputs[7]);

        this.SpeakerOutputs[0].SetValues(_newObj.SpeakerOutputs[0]);
        this.SpeakerOutputs[1].SetValues(_newObj.SpeakerOutputs[1]);

        // The telco block is copied value by value into the existing object rather than by
        // assigning the reference, so no TelcoProps change is raised here by this class.
        this.TelcoProps.SetValues(_newObj.TelcoProps);

        this.VirtualReferences[0].SetValues(_newObj.VirtualReferences[0]);
        this.VirtualReferences[1].SetValues(_newObj.VirtualReferences[1]);
        this.VirtualReferences[2].SetValues(_newObj.VirtualReferences[2]);
        this.VirtualReferences[3].SetValues(_newObj.VirtualReferences[3]);
        this.VirtualReferences[4].SetValues(_newObj.VirtualReferences[4]);
        this.VirtualReferences[5].SetValues(_newObj.VirtualReferences[5]);
        this.VirtualReferences[6].SetValues(_newObj.VirtualReferences[6]);
        this.VirtualReferences[7].SetValues(_newObj.VirtualReferences[7]);
        this.VirtualReferences[8].SetValues(_newObj.VirtualReferences[8]);
        this.VirtualReferences[9].SetValues(_newObj.VirtualReferences[9]);
        this.VirtualReferences[10].SetValues(_newObj.VirtualReferences[10]);
        this.VirtualReferences[11].SetValues(_newObj.VirtualReferences[11]);
        this.VirtualReferences[12].SetValues(_newObj.VirtualReferences[12]);
        this.VirtualReferences[13].SetValues(_newObj.VirtualReferences[13]);
        this.VirtualReferences[14].SetValues(_newObj.VirtualReferences[14]);
        this.VirtualReferences[15].SetValues(_newObj.VirtualReferences[15]);
        this.VirtualReferences[16].SetValues(_newObj.VirtualReferences[16]);
        this.VirtualReferences[17].SetValues(_newObj.VirtualReferences[17]);
        this.VirtualReferences[18].SetValues(_newObj.VirtualReferences[18]);
        this.VirtualReferences[19].SetValues(_newObj.VirtualReferences[19]);
        this.VirtualReferences[20].SetValues(_newObj.VirtualReferences[20]);
        this.VirtualReferences[21].SetValues(_newObj.VirtualReferences[21]);
        this.VirtualReferences[22].SetValues(_newObj.VirtualReferences[22]);
        this.VirtualReferences[23].SetValues(_newObj.VirtualReferences[23]);
        this.VirtualReferences[24].SetValues(_newObj.VirtualReferences[24]);
        this.VirtualReferences[25].SetValues(_newObj.VirtualReferences[25]);
        this.VirtualReferences[26].SetValues(_newObj.VirtualReferences[26]);
        this.VirtualReferences[27].SetValues(_newObj.VirtualReferences[27]);
    }

    /// <summary>
    /// Returns false for null or any other type. Otherwise the base comparison runs first, then
    /// every slot in the fixed group order, and the &amp;&amp; chain stops at the first slot that
    /// differs.
    /// </summary>
    public override bool Equals(object other)
    {
        var otherObj = other as CTimp48VTDeviceProps;
        if (otherObj == null)
            return false;

        // Slots are compared pairwise by position, so the same child objects in a different order
        // are unequal; for example outputs swapped between slots 2 and 3 fail at Outputs[2]. The
        // voip props are not compared here beyond what base.Equals covers.
        return base.Equals(other) &&
               this.Microphones[0].Equals(otherObj.Microphones[0]) &&
               this.Microphones[1].Equals(otherObj.Microphones[1]) &&
               this.Microphones[2].Equals(otherObj.Microphones[2]) &&
               this.Microphones[3].Equals(otherObj.Microphones[3]) &&
               this.Outputs[0].Equals(otherObj.Outputs[0]) &&
               this.Outputs[1].Equals(otherObj.Outputs[1]) &&
               this.Outputs[2].Equals(otherObj.Outputs[2]) &&
               this.Outputs[3].Equals(otherObj.Outputs[3]) &&
               this.Outputs[4].Equals(otherObj.Outputs[4]) &&
               this.Outputs[5].Equals(otherObj.Outputs[5]) &&
               this.Outputs[6].Equals(otherObj.Outputs[6]) &&
               this.Outputs[7].Equals(otherObj.Outputs[7]) &&
               this.SpeakerOutputs[0].Equals(otherObj.SpeakerOutputs[0]) &&
               this.SpeakerOutputs[1].Equals(otherObj.SpeakerOutputs[1]) &&
               this.TelcoProps.Equals(otherObj.TelcoProps) &&
               this.VirtualReferences[0].Equals(otherObj.VirtualReferences[0]) &&
               this.VirtualReferences[1].Equals(otherObj.VirtualReferences[1]) &&
               this.VirtualReferences[2].Equals(otherObj.VirtualReferences[2]) &&
               this.VirtualReferences[3].Equals(otherObj.VirtualReferences[3]) &&
               this.VirtualReferences[4].Equals(otherObj.VirtualReferences[4]) &&
               this.VirtualReferences[5].Equals(otherObj.VirtualReferences[5]) &&
               this.VirtualReferences[6].Equals(otherObj.VirtualReferences[6]) &&
               this.VirtualReferences[7].Equals(otherObj.VirtualReferences[7]) &&
               this.VirtualReferences[8].Equals(otherObj.VirtualReferences[8]) &&
               this.VirtualReferences[9].Equals(otherObj.VirtualReferences[9]) &&
               this.VirtualReferences[10].Equals(otherObj.VirtualReferences[10]) &&
               this.VirtualReferences[11].Equals(otherObj.VirtualReferences[11]) &&
               this.VirtualReferences[12].Equals(otherObj.VirtualReferences[12]) &&
               this.VirtualReferences[13].Equals(otherObj.VirtualReferences[13]) &&
               this.VirtualReferences[14].Equals(otherObj.VirtualReferences[14]) &&
               this.VirtualReferences[15].Equals(otherObj.VirtualReferences[15]) &&
               this.VirtualReferences[16].Equals(otherObj.VirtualReferences[16]) &&
               this.VirtualReferences[17].Equals(otherObj.VirtualReferences[17]) &&
               this.VirtualReferences[18].Equals(otherObj.VirtualReferences[18]) &&
               this.VirtualReferences[19].Equals(otherObj.VirtualReferences[19]) &&
               this.VirtualReferences[20].Equals(otherObj.VirtualReferences[20]) &&
               this.VirtualReferences[21].Equals(otherObj.VirtualReferences[21]) &&
               this.VirtualReferences[22].Equals(otherObj.VirtualReferences[22]) &&
               this.VirtualReferences[23].Equals(otherObj.VirtualReferences[23]) &&
               this.VirtualReferences[24].Equals(otherObj.VirtualReferences[24]) &&
               this.VirtualReferences[25].Equals(otherObj.VirtualReferences[25]) &&
               this.VirtualReferences[26].Equals(otherObj.VirtualReferences[26]) &&
               this.VirtualReferences[27].Equals(otherObj.VirtualReferences[27]);
    }

    /// <summary>
    /// Only the base hash is used. Two objects equal under Equals are also equal under base.Equals,
    /// so this keeps equal objects on equal hashes as long as the base hash follows its own Equals.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    /// <summary>
    /// Validity is decided by the base alone; none of the child groups are checked here.
    /// </summary>
    public override bool IsValid()
    {
        return base.IsValid();
    }

    /// <summary>
    /// With addNode true, the path becomes the given nodes plus one node for this object, stored in
    /// LocationID. With addNode false, the nodes argument is only checked for null and the current
    /// LocationID.IDNode is passed on unchanged. Either way the base and every child then receive
    /// this object's full path.
    /// </summary>
    public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null)
            return;

        if (addNode)
        {
            // The new node pairs this object's ObjectIndex with its type code. For a parent path
            // of two nodes and ObjectIndex 0, the stored path has three nodes, and the last one is
            // (0, Timp48VTDeviceProps).
            var tempnode = new CIDNode {ObjectID = ObjectIndex, Type = (uint)Constants.EDataType.Timp48VTDeviceProps};

            // The array is copied element by element into one that is one longer, so the caller's
            // array is left as it was.
            var tempnodes = new CIDNode[nodes.Length + 1];
            for (var i = 0; i < nodes.Length; i++)
                tempnodes[i] = nodes[i];
            tempnodes[tempnodes.Length - 1] = tempnode;

            LocationID.IDNode = tempnodes;
        }

        // false keeps the base from appending a second node for the same object; it works on the
        // path already stored above.
        base.SetLocationNodes(LocationID.IDNode, false);

        // Children get the finished path and build their own from it, which is why this object's
        // path has to be set before this loop.
        foreach (var item in _Microphones)
            item.SetLocationNodes(LocationID.IDNode);

        foreach (var item in _Outputs)
            item.SetLocationNodes(LocationID.IDNode);

        foreach (var item in _SpeakerOutputs)
            item.SetLocationNodes(LocationID.IDNode);

        TelcoProps.SetLocationNodes(LocationID.IDNode);

        foreach (var item in _VirtualReferences)
            item.SetLocationNodes(LocationID.IDNode);
    }

    /// <summary>
    /// Returns this object when locationid equals its own path, asks the children when this
    /// object's path is a prefix of a longer locationid, and returns null otherwise or for a null
    /// locationid.
    /// </summary>
    public override CBaseObject GetObject(CLocationID locationid)
    {
        CBaseObject result = null;

        if (locationid == null)
            return result;

        var temp = LocationID;

        // A query shorter than this object's own path can never lead here or below, so it is
        // rejected without comparing nodes.
        if (temp.IDNode.Length <= locationid.IDNode.Length)
        {
            var equalsFlag = true;
            // For own path [a,b,c], the query [a,b,c,d] matches all three nodes and goes to the
            // children, while [a,b,x,d] stops at node 2 and yields null.
            for (ushort i = 0; i < temp.IDNode.Length; i++)
                if (!temp.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    equalsFlag = false;
                    break;
                }

            if (equalsFlag)
            {
                // The lengths are equal here only when the path is exactly this object's, so that
                // case returns this without searching the children.
                if (locationid.IDNode.Length > temp.IDNode.Length)
                    result = GetObjectFromChild(locationid);
                else
                    result = this;
            }
        }

        return result;
    }

    public override bool SetObject(CLocationID locationid, CBaseObject obj)
    {
        bool result = false;

        if (locationid == null)
            return false;
        
        return result;
    }

    public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
    {
        bool result = false;

        if (roomlocationid == null)
            return false;

        return result;
    }

    /// <summary>
    /// Resolves locationid to an object through GetObject and reads propertyid from it; an
    /// unresolved path gives null. The dynamic variable binds the child's GetValue at run time, so
    /// a resolved object without a matching GetValue throws a run-time binder exception instead of
    /// failing to compile.
    /// </summary>
    public override object GetValue(CLocationID locationid, uint propertyid)
    {
        object result = null;
        dynamic obj = GetObject(locationid);
        if (obj != null)
        {
            // When the path names this object itself, the property is read at base level, which
            // holds the fields this class does not declare.
            if (obj is CTimp48VTDeviceProps)
            {
                result = base.GetValue(locationid, propertyid);
            }
            else
            {
                result = obj.GetValue(locationid, propertyid);
            }
        }

        return result;
    }

    /// <summary>
    /// Same dispatch as GetValue, but the target comes from GetRoomObject. That search only asks
    /// the children, so a room path resolves to a child or to null.
    /// </summary>
    public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
    {
        object result = null;
        dynamic obj = GetRoomObject(roomlocationid);
        if (obj != null)
        {
            if (obj is CTimp48VTDeviceProps)
            {
                result = base.GetRoomValue(roomlocationid, propertyid);
            }
            else
            {
                result = obj.GetRoomValue(roomlocationid, propertyid);
            }
        }

        return result;
    }

    /// <summary>
    /// Same dispatch as GetRoomValue, using the stack search through the children.
    /// </summary>
    public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
    {
        object result = null;
        dynamic obj = GetStackObject(stacklocationid);
        if (obj != null)
        {
            if (obj is CTimp48VTDeviceProps)
            {
                result = base.GetStackValue(stacklocationid, propertyid);
            }
            else
            {
                result = obj.GetStackValue(stacklocationid, propertyid);
            }
        }

        return result;
    }

    /// <summary>
    /// Writes through the same path resolution as GetValue and returns false when the path resolves
    /// to nothing. Otherwise it returns the success flag of the base or child SetValue.
    /// </summary>
    public override bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
        bool result = false;
        dynamic obj = GetObject(locationid);
        if (obj != null)
        {
            if (obj is CTimp48VTDeviceProps)
            {
                result = base.SetValue(locationid, propertyid, value);
            }
            else
            {
                result = obj.SetValue(locationid, propertyid, value);
            }
        }

        return result;
    }

    /// <summary>
    /// Room counterpart of SetValue; false when no child claims the room path.
    /// </summary>
    public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
    {
        bool result = false;
        dynamic obj = GetRoomObject(roomlocationid);
        if (obj != null)
        {
            if (obj is CTimp48VTDeviceProps)
            {
                result = base.SetRoomValue(roomlocationid, propertyid, value);
            }
            else
            {
                result = obj.SetRoomValue(roomlocationid, propertyid, value);
            }
        }

        return result;
    }

    /// <summary>
    /// Stack counterpart of SetValue; false when no child claims the stack path.
    /// </summary>
    public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
    {
        bool result = false;
        dynamic obj = GetStackObject(stacklocationid);
        if (obj != null)
        {
            if (obj is CTimp48VTDeviceProps)
            {
                result = base.SetStackValue(stacklocationid, propertyid, value);
            }
            else
            {
                result = obj.SetStackValue(stacklocationid, propertyid, value);
            }
        }

        return result;
    }

    /// <summary>
    /// The copy constructor builds fresh children and copies values into them, so changing the
    /// clone's microphones or outputs does not affect this object.
    /// </summary>
    public override CBaseObject Clone()
    {
        return new CTimp48VTDeviceProps(this);
    }

    /// <summary>
    /// Asks each child in turn (microphones, outputs, speaker outputs, telco, virtual references)
    /// and returns the first non-null answer. The base and this object itself are never returned by
    /// this search. locationid is passed to the children even when it is null.
    /// </summary>
    public override CBaseObject GetRoomObject(CLocationID locationid)
    {
        CBaseObject result = null;

        if (result == null)
            foreach (var item in _Microphones)
            {
                result = item.GetRoomObject(locationid);
                if (result != null)
                    break;
            }

        if (result == null)
            foreach (var item in _Outputs)
            {
                result = item.GetRoomObject(locationid);
                if (result != null)
                    break;
            }

        if (result == null)
            foreach (var item in _SpeakerOutputs)
            {
                result = item.GetRoomObject(locationid);
                if (result != null)
                    break;
            }

        if (result == null)
            result = TelcoProps.GetRoomObject(locationid);

        if (result == null)
            foreach (var item in _VirtualReferences)
            {
                result = item.GetRoomObject(locationid);
                if (result != null)
                    break;
            }

        return result;
    }

    /// <summary>
    /// Offers obj to each child in the same order until one accepts it, so at most one child takes
    /// it; an earlier group wins over a later one. A null obj returns false before any child is
    /// asked.
    /// </summary>
    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
    {
        var result = false;

        if (obj == null)
            return false;

        if (!result)
            foreach (var item in _Microphones)
            {
                result = item.SetRoomObjectByParent(parentlocationid, obj);
                if (result)
                    break;
            }

        if (!result)
            foreach (var item in _Outputs)
            {
                result = item.SetRoomObjectByParent(parentlocationid, obj);
                if (result)
                    break;
            }

        if (!result)
            foreach (var item in _SpeakerOutputs)
            {
                result = item.SetRoomObjectByParent(parentlocationid, obj);
                if (result)
                    break;
            }

        if (!result)
            result = TelcoProps.SetRoomObjectByParent(parentlocationid, obj);

        if (!result)
            foreach (var item in _VirtualReferences)
            {
                result = item.SetRoomObjectByParent(parentlocationid, obj);
                if (result)
                    break;
            }

        return result;
    }

    /// <summary>
    /// Stops at the first child that reports a removal. The || in the later loops short-circuits,
    /// so once result is true no further child, the telco block included, is called.
    /// </summary>
    public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
    {
        var result = false;

        foreach (var item in _Microphones)
        {
            result = item.RemoveRoomObject(parentlocationid, rmlocationid);
            if (result)
                break;
        }

        foreach (var item in _Outputs)
        {
            // When result is already true, this line keeps true without calling the output, and
            // the break ends the loop.
            result = result || item.RemoveRoomObject(parentlocationid, rmlocationid);
            if (result)
                break;
        }

        foreach (var item in _SpeakerOutputs)
        {
            result = result || item.RemoveRoomObject(parentlocationid, rmlocationid);
            if (result)
                break;
        }

        // Skipped when an earlier group already removed the object; the virtual-reference loop
        // after it is skipped the same way.
        result = result || TelcoProps.RemoveRoomObject(parentlocationid, rmlocationid);


        foreach (var item in _VirtualReferences)
        {
            result = result || item.RemoveRoomObject(parentlocationid, rmlocationid);
            if (result)
                break;
        }

        return result;
    }

    /// <summary>
    /// With addNode true, the last node of this object's own path is appended to nodes, so the room
    /// path grows by one level for this object; for example a room path of length 2 becomes length
    /// 3. Last() throws InvalidOperationException if this object's own path is empty.
    /// </summary>
    public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
    {
        if (nodes == null)
            return;

        var tempnodes = nodes;
        // Append builds a new sequence, so the caller's nodes array is not changed.
        if (addNode)
            tempnodes = nodes.Append(LocationID.IDNode.Last()).ToArray();

        // Both flags are false so the base takes the already extended path as it is.
        base.SetRoomLocationNodes(tempnodes, false, false);

        // Null slots are skipped in this method, unlike most others here. Children are asked to
        // add their own node and their parent node, while the telco block below is asked to add
        // only its own node.
        foreach (var item in _Microphones)
            if (item != null)
                item.SetRoomLocationNodes(tempnodes, true, true);

        foreach (var item in _Outputs)
            if (item != null)
                item.SetRoomLocationNodes(tempnodes, true, true);

        foreach (var item in _SpeakerOutputs)
            if (item != null)
                item.SetRoomLocationNodes(tempnodes, true, true);

        TelcoProps.SetRoomLocationNodes(tempnodes, true, false);

        foreach (var item in _VirtualReferences)
            if (item != null)
                item.SetRoomLocationNodes(tempnodes, true, true);
    }

    /// <summary>
    /// No node is added for this object and the base is not called: the caller's nodes and addNode
    /// flag go unchanged to every child, so stack paths skip this level.
    /// </summary>
    public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null)
            return;

        foreach (var item in _Microphones)
            if (item != null)
                item.SetStackLocationNodes(nodes, addNode);

        foreach (var item in _Outputs)
            if (item != null)
                item.SetStackLocationNodes(nodes, addNode);

        foreach (var item in _SpeakerOutputs)
            if (item != null)
                item.SetStackLocationNodes(nodes, addNode);

        TelcoProps.SetStackLocationNodes(nodes, addNode);
            
        foreach (var item in _VirtualReferences)
            if (item != null)
                item.SetStackLocationNodes(nodes, addNode);
    }

    /// <summary>
    /// Same child-by-child search as GetRoomObject, for stack paths; the first child that returns
    /// an object wins, and null means no child claims the path.
    /// </summary>
    public override CBaseObject GetStackObject(CLocationID locationid)
    {
        CBaseObject result = null;

        if (result == null)
            foreach (var item in _Microphones)
            {
                result = item.GetStackObject(locationid);
                if (result != null)
                    break;
            }

        if (result == null)
            foreach (var item in _Outputs)
            {
                result = item.GetStackObject(locationid);
                if (result != null)
                    break;
            }

        if (result == null)
            foreach (var item in _SpeakerOutputs)
            {
                result = item.GetStackObject(locationid);
                if (result != null)
                    break;
            }

        if (result == null)
            result = TelcoProps.GetStackObject(locationid);

        if (result == null)
            foreach (var item in _VirtualReferences)
            {
                result = item.GetStackObject(locationid);
                if (result != null)
                    break;
            }

        return result;
    }

    public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
    {
        bool result = false;

        if (stacklocationid == null)
            return false;
        
        return result;
    }

    /// <summary>
    /// Removes every slot matched by locationid from all child groups. The base runs first, then
    /// the groups in the same order used everywhere else: microphones, outputs, speaker outputs,
    /// telco props, virtual references. An exact path match always clears the slot. A slot whose
    /// path differs is also cleared when exactMatch is false and the two paths agree on every node
    /// of the shorter path. With lengths 4 and 3, nodes 0 to 2 are compared. Otherwise the removal
    /// is passed down to the child.
    /// </summary>
    public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
    {
        if (locationid == null)
            return;

        // The base removes its own matching objects before the child groups here are checked.
        base.RemoveObjectAndChildren(locationid, exactMatch);

        // changedFlag records whether any slot of the current group was cleared, so the refill and
        // the single change notification happen once per group and only when needed.
        bool changedFlag = false;

        #region RemoveMicrophones

        // Each group repeats the same three-way choice for every slot: clear it on an exact match,
        // clear it on a prefix match when exactMatch is false, or else pass the removal down to
        // the slot's own children.
        for (int i = 0; i < Microphones.Length; i++)
            if (Microphones[i].LocationID.Equals(locationid))
            {
                // Writing through the getter changes the element of the live array directly, so
                // the property setter and its notification are not triggered here; the
                // notification comes after the refill below.
                Microphones[i] = null;
                changedFlag = true;
            }
            else
            {
                var equalsFlag = true;
                // Only the shorter length is compared. A slot at [a,b,c] and a query of [a,b]
                // agree on nodes 0 to 1, so the slot is cleared as a descendant. A query of
                // [a,b,c,d] agrees on nodes 0 to 2, so the slot is cleared too.
                var minLength  = Math.Min(Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (var j = 0; j < minLength; j++)
                    if (!Microphones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        equalsFlag = false;
                        break;
                    }

                // With exactMatch true a prefix match alone never clears a slot; the child is
                // asked to search its own subtree instead.
                if (equalsFlag && !exactMatch)
                {
                    Microphones[i] = null;
                    changedFlag    = true;
                }
                else
                {
                    Microphones[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }

        // A freed slot gets a fresh default object with the slot's index, so the array keeps its
        // fixed length with no null: with slot 1 of 4 cleared, the result is [m0, new, m2, m3].
        if (changedFlag) { for (int i = 0; i < _Microphones.Length; i++) if (_Microphones[i] == null) _Microphones[i] = new CMicrophone { ObjectIndex = (uint)i }; OnPropertyChanged("Microphones"); }

        #endregion

        #region RemoveOutputs

        // The flag is reset so that a change in the microphones does not make the outputs refill
        // or notify.
        changedFlag = false;

        for (int i = 0; i < Outputs.Length; i++)
            if (Outputs[i].LocationID.Equals(locationid))
            {
                Outputs[i] = null;
                changedFlag = true;
            }
            else
            {
                var equalsFlag = true;
                var minLength  = Math.Min(Outputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (var j = 0; j < minLength; j++)
                    if (!Outputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        equalsFlag = false;
                        break;
                    }

                if (equalsFlag && !exactMatch)
                {
                    Outputs[i]  = null;
                    changedFlag = true;
                }
                else
                {
                    Outputs[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }

        // Refilled the same way; the array keeps its 8 slots.
        if (changedFlag) { for (int i = 0; i < _Outputs.Length; i++) if (_Outputs[i] == null) _Outputs[i] = new COutput { ObjectIndex = (uint)i }; OnPropertyChanged("Outputs"); }

        #endregion

        #region RemoveSpeakers

        changedFlag = false;

        for (var i = 0; i < SpeakerOutputs.Length; i++)
            if (SpeakerOutputs[i].LocationID.Equals(locationid))
            {
                SpeakerOutputs[i] = null;
                changedFlag       = true;
            }
            else
            {
                var equalsFlag = true;
                var minLength  = Math.Min(SpeakerOutputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (var j = 0; j < minLength; j++)
                    if (!SpeakerOutputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        equalsFlag = false;
                        break;
                    }

                if (equalsFlag && !exactMatch)
                {
                    SpeakerOutputs[i] = null;
                    changedFlag       = true;
                }
                else
                {
                    SpeakerOutputs[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }

        // Refilled the same way; the array keeps its 2 slots.
        if (changedFlag) { for (int i = 0; i < _SpeakerOutputs.Length; i++) if (_SpeakerOutputs[i] == null) _SpeakerOutputs[i] = new CSpeakerOutput { ObjectIndex = (uint)i }; OnPropertyChanged("SpeakerOutputs"); }

        #endregion

        // The telco block is replaced only on an exact path match; a prefix match never replaces
        // it, and the removal is passed into it instead. The replacement goes through the
        // TelcoProps setter, so a TelcoProps change is raised.
        if (TelcoProps.LocationID.Equals(locationid))
            TelcoProps = new CTelcoProps();
        else
            TelcoProps.RemoveObjectAndChildren(locationid, exactMatch);

        #region RemoveVirtualReferences

        changedFlag = false;

        for (var i = 0; i < VirtualReferences.Length; i++)
            if (VirtualReferences[i].LocationID.Equals(locationid))
            {
                VirtualReferences[i] = null;
                changedFlag          = true;
            }
            else
            {
                var equalsFlag = true;
                var minLength  = Math.Min(VirtualReferences[i].LocationID.IDNode.Length, locationid.IDNode.Length);
                for (var j = 0; j < minLength; j++)
                    if (!VirtualReferences[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        equalsFlag = false;
                        break;
                    }

                if (equalsFlag && !exactMatch)
                {
                    VirtualReferences[i] = null;
                    changedFlag          = true;
                }
                else
                {
                    VirtualReferences[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }

        // Refilled the same way; the array keeps its 28 slots.
        if (changedFlag) { for (int i = 0; i < _VirtualReferences.Length; i++) if (_VirtualReferences[i] == null) _VirtualReferences[i] = new CVirtualReference { ObjectIndex = (uint)i }; OnPropertyChanged("VirtualReferences"); }

        #endregion
    }

    /// <summary>
    /// Assigns one of this class's groups by name and returns true; any other name goes to the
    /// base, whose result is returned. The casts throw InvalidCastException when obj is of the
    /// wrong type. A null obj casts without error, so the array setters ignore it and TelcoProps
    /// stores it.
    /// </summary>
    public override bool SetObjectProperty(string name, object obj)
    {
        var result = true;

        switch (name)
        {
            case "Microphones":
                Microphones = (CMicrophone[])obj;
                break;
            case "Outputs":
                Outputs = (COutput[])obj;
                break;
            case "SpeakerOutputs":
                SpeakerOutputs = (CSpeakerOutput[])obj;
                break;
            case "TelcoProps":
                TelcoProps = (CTelcoProps)obj;
                break;
            case "VirtualReferences":
                VirtualReferences = (CVirtualReference[])obj;
                break;
            default:
                result = base.SetObjectProperty(name, obj);
                break;
        }

        return result;
    }

    /// <summary>
    /// Returns the live arrays and the telco object, not copies, so changes made through the result
    /// apply to this object.
    /// </summary>
    public override object GetObjectProperty(string name)
    {
        switch (name)
        {
            case "Microphones":
                return Microphones;
            case "Outputs":
                return Outputs;
            case "SpeakerOutputs":
                return SpeakerOutputs;
            case "TelcoProps":
                return TelcoProps;
            case "VirtualReferences":
                return VirtualReferences;
            default:
                return base.GetObjectProperty(name);
        }
    }

    #region XMLResponse

    /// <summary>
    /// Writes this object as one new element under rootNode. The name parameter prefixes the tag,
    /// so "Device" gives Device_Timp48VTDeviceProps and an empty name gives Timp48VTDeviceProps.
    /// Nothing is added to rootNode until every part has been written, so a failed child leaves
    /// rootNode as it was.
    /// </summary>
    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
    {
        if (rootNode == null)
            return false;

        var result = true;
        try
        {
            var rootNodeVar =
                new XElement(string.IsNullOrEmpty(name) ? "Timp48VTDeviceProps" : name + "_Timp48VTDeviceProps");
            // index is written as XmlArrayIndex, the attribute the parent's FromXml reads to find
            // the slot this element belongs to.
            rootNodeVar.SetAttributeValue("XmlArrayIndex", index);

            // The base writes its own part into the new element first, and a failure there returns
            // before any child is written.
            result = base.ToXml(ref rootNodeVar);
            if (!result)
                return result;

            #region Attributes

            // Attributes kept by FromXml are written back after the base's. SetAttributeValue
            // replaces an attribute of the same name, so a kept attribute wins over one the base
            // wrote.
            foreach (var attribute in _UnknownAttributes)
                rootNodeVar.SetAttributeValue(attribute.Name, attribute.Value);

            #endregion

            // Null slots are skipped. Each
            // child is written with its slot position as its index, which is how FromXml finds the
            // slot again.
            if (Microphones[0] != null)
            {
                result = Microphones[0].ToXml(ref rootNodeVar, "Microphones", 0);
                if (!result)
                    return result;
            }

            if (Microphones[1] != null)
            {
                result = Microphones[1].ToXml(ref rootNodeVar, "Microphones", 1);
                if (!result)
                    return result;
            }

            if (Microphones[2] != null)
            {
                result = Microphones[2].ToXml(ref rootNodeVar, "Microphones", 2);
                if (!result)
                    return result;
            }

            if (Microphones[3] != null)
            {
                result = Microphones[3].ToXml(ref rootNodeVar, "Microphones", 3);
                if (!result)
                    return result;
            }

            if (Outputs[0] != null)
            {
                result = Outputs[0].ToXml(ref rootNodeVar, "Outputs", 0);
                if (!result)
                    return result;
            }

            if (Outputs[1] != null)
            {
                result = Outputs[1].ToXml(ref rootNodeVar, "Outputs", 1);
                if (!result)
                    return result;
            }

            if (Outputs[2] != null)
            {
                result = Outputs[2].ToXml(ref rootNodeVar, "Outputs", 2);
                if (!result)
                    return result;
            }

            if (Outputs[3] != null)
            {
                result = Outputs[3].ToXml(ref rootNodeVar, "Outputs", 3);
                if (!result)
                    return result;
            }

            if (Outputs[4] != null)
            {
                result = Outputs[4].ToXml(ref rootNodeVar, "Outputs", 4);
                if (!result)
                    return result;
            }

            if (Outputs[5] != null)
            {
                result = Outputs[5].ToXml(ref rootNodeVar, "Outputs", 5);
                if (!result)
                    return result;
            }

            if (Outputs[6] != null)
            {
                result = Outputs[6].ToXml(ref rootNodeVar, "Outputs", 6);
                if (!result)
                    return result;
            }

            if (Outputs[7] != null)
            {
                result = Outputs[7].ToXml(ref rootNodeVar, "Outputs", 7);
                if (!result)
                    return result;
            }

            if (SpeakerOutputs[0] != null)
            {
                result = SpeakerOutputs[0].ToXml(ref rootNodeVar, "SpeakerOutputs", 0);
                if (!result)
                    return result;
            }

            if (SpeakerOutputs[1] != null)
            {
                result = SpeakerOutputs[1].ToXml(ref rootNodeVar, "SpeakerOutputs", 1);
                if (!result)
                    return result;
            }

            if (TelcoProps != null)
            {
                // The telco block is written without an index, since there is only one and FromXml
                // does not look for its index.
                result = TelcoProps.ToXml(ref rootNodeVar, "TelcoProps");
                if (!result)
                    return result;
            }

            if (VirtualReferences[0] != null)
            {
                result = VirtualReferences[0].ToXml(ref rootNodeVar, "VirtualReferences", 0);
                if (!result)
                    return result;
            }

            if (VirtualReferences[1] != null)
            {
                result = VirtualReferences[1].ToXml(ref rootNodeVar, "VirtualReferences", 1);
                if (!result)
                    return result;
            }

            if (VirtualReferences[2] != null)
            {
                result = VirtualReferences[2].ToXml(ref rootNodeVar, "VirtualReferences", 2);
                if (!result)
                    return result;
            }

            if (VirtualReferences[3] != null)
            {
                result = VirtualReferences[3].ToXml(ref rootNodeVar, "VirtualReferences", 3);
                if (!result)
                    return result;
            }

            if (VirtualReferences[4] != null)
            {
                result = VirtualReferences[4].ToXml(ref rootNodeVar, "VirtualReferences", 4);
                if (!result)
                    return result;
            }

            if (VirtualReferences[5] != null)
            {
                result = VirtualReferences[5].ToXml(ref rootNodeVar, "VirtualReferences", 5);
                if (!result)
                    return result;
            }

            if (VirtualReferences[6] != null)
            {
                result = VirtualReferences[6].ToXml(ref rootNodeVar, "VirtualReferences", 6);
                if (!result)
                    return result;
            }

            if (VirtualReferences[7] != null)
            {
                result = VirtualReferences[7].ToXml(ref rootNodeVar, "VirtualReferences", 7);
                if (!result)
                    return result;
            }

            if (VirtualReferences[8] != null)
            {
                result = VirtualReferences[8].ToXml(ref rootNodeVar, "VirtualReferences", 8);
                if (!result)
                    return result;
            }

            if (VirtualReferences[9] != null)
            {
                result = VirtualReferences[9].ToXml(ref rootNodeVar, "VirtualReferences", 9);
                if (!result)
                    return result;
            }

            if (VirtualReferences[10] != null)
            {
                result = VirtualReferences[10].ToXml(ref rootNodeVar, "VirtualReferences", 10);
                if (!result)
                    return result;
            }

            if (VirtualReferences[11] != null)
            {
                result = VirtualReferences[11].ToXml(ref rootNodeVar, "VirtualReferences", 11);
                if (!result)
                    return result;
            }

            if (VirtualReferences[12] != null)
            {
                result = VirtualReferences[12].ToXml(ref rootNodeVar, "VirtualReferences", 12);
                if (!result)
                    return result;
            }

            if (VirtualReferences[13] != null)
            {
                result = VirtualReferences[13].ToXml(ref rootNodeVar, "VirtualReferences", 13);
                if (!result)
                    return result;
            }

            if (VirtualReferences[14] != null)
            {
                result = VirtualReferences[14].ToXml(ref rootNodeVar, "VirtualReferences", 14);
                if (!result)
                    return result;
            }

            if (VirtualReferences[15] != null)
            {
                result = VirtualReferences[15].ToXml(ref rootNodeVar, "VirtualReferences", 15);
                if (!result)
                    return result;
            }

            if (VirtualReferences[16] != null)
            {
                result = VirtualReferences[16].ToXml(ref rootNodeVar, "VirtualReferences", 16);
                if (!result)
                    return result;
            }

            if (VirtualReferences[17] != null)
            {
                result = VirtualReferences[17].ToXml(ref rootNodeVar, "VirtualReferences", 17);
                if (!result)
                    return result;
            }

            if (VirtualReferences[18] != null)
            {
                result = VirtualReferences[18].ToXml(ref rootNodeVar, "VirtualReferences", 18);
                if (!result)
                    return result;
            }

            if (VirtualReferences[19] != null)
            {
                result = VirtualReferences[19].ToXml(ref rootNodeVar, "VirtualReferences", 19);
                if (!result)
                    return result;
            }

            if (VirtualReferences[20] != null)
            {
                result = VirtualReferences[20].ToXml(ref rootNodeVar, "VirtualReferences", 20);
                if (!result)
                    return result;
            }

            if (VirtualReferences[21] != null)
            {
                result = VirtualReferences[21].ToXml(ref rootNodeVar, "VirtualReferences", 21);
                if (!result)
                    return result;
            }

            if (VirtualReferences[22] != null)
            {
                result = VirtualReferences[22].ToXml(ref rootNodeVar, "VirtualReferences", 22);
                if (!result)
                    return result;
            }

            if (VirtualReferences[23] != null)
            {
                result = VirtualReferences[23].ToXml(ref rootNodeVar, "VirtualReferences", 23);
                if (!result)
                    return result;
            }

            if (VirtualReferences[24] != null)
            {
                result = VirtualReferences[24].ToXml(ref rootNodeVar, "VirtualReferences", 24);
                if (!result)
                    return result;
            }

            if (VirtualReferences[25] != null)
            {
                result = VirtualReferences[25].ToXml(ref rootNodeVar, "VirtualReferences", 25);
                if (!result)
                    return result;
            }

            if (VirtualReferences[26] != null)
            {
                result = VirtualReferences[26].ToXml(ref rootNodeVar, "VirtualReferences", 26);
                if (!result)
                    return result;
            }

            if (VirtualReferences[27] != null)
            {
                result = VirtualReferences[27].ToXml(ref rootNodeVar, "VirtualReferences", 27);
                if (!result)
                    return result;
            }

            // Elements FromXml did not recognise are written back after all known children, so
            // they survive a read and write round trip.
            foreach (var node in _UnknownNodes)
                rootNodeVar.Add(node);

            #region Finalize

            // The finished element is attached here only after every part has been written.
            rootNode.Add(rootNodeVar);

            #endregion
        }
        catch (ArgumentException)
        {
            // An ArgumentException from any part of the build turns into false, and the half-built
            // element is never attached to rootNode.
            result = false;
        }

        return result;
    }

    #endregion

    #region XMLRequest

    /// <summary>
    /// Reads this object from rootNode element by element. Each known child element is routed to
    /// the base, the telco block or the slot named by its XmlArrayIndex, and any other element is
    /// kept aside. The first part that reports failure returns false at once, leaving the parts
    /// read before it already updated.
    /// </summary>
    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
    {
        Constants.InitPropertyTypeMapping();

        if (rootNode == null)
            return false;

        var result = true;

        uint index = 0;

        #region SetAttributes

        // The kept attributes are cleared before reading, so a second read does not add to the
        // leftovers of the first.
        _UnknownAttributes.Clear();

        foreach (var xAttribute in rootNode.Attributes())
        {
            if (xAttribute.Name.LocalName == "XmlArrayIndex")
            {
                // The value is parsed with en-US number rules so that reading does not depend on
                // the current culture; a blank value leaves index at 0.
                if (!string.IsNullOrEmpty(xAttribute.Value) && !string.IsNullOrWhiteSpace(xAttribute.Value))
                    index = Convert.ToUInt32(xAttribute.Value, new CultureInfo("en-US").NumberFormat);

                continue;
            }

            // Every attribute other than XmlArrayIndex is kept so ToXml can write it back
            // unchanged.
            _UnknownAttributes.Add(xAttribute);
        }

        #endregion

        // Cleared for the same reason as the attributes: each read starts with an empty set of
        // unknown elements.
        _UnknownNodes.Clear();

        // Only child elements are read; text and comment nodes are skipped.
        foreach (XElement node in rootNode.Elements())
            switch (node.Name.LocalName)
            {
                case "CP2DeviceProps":
                case "CP2DeviceProps_CP2DeviceProps":
                    // Either tag feeds the base part. Its result is checked before any later
                    // element is read.
                    result = base.FromXml(node, "", isCopy, sendNotifications);
                    if (!result)
                        return result;
                    break;
                case "Microphones":
                case "Microphones_Microphone":
                    // The slot comes from the child's own XmlArrayIndex, not from element order. A
                    // missing attribute makes FirstOrDefault return null and throw on .Value, a
                    // non-numeric value throws FormatException, and a value of 4 or more is
                    // outside the array. None of these are caught here.
                    index  = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US").NumberFormat);
                    result = _Microphones[index].FromXml(node, "", isCopy, sendNotifications);
                    if (!result)
                        return result;
                    break;
                case "Outputs":
                case "Outputs_Output":
                    index  = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US").NumberFormat);
                    result = _Outputs[index].FromXml(node, "", isCopy, sendNotifications);
                    if (!result)
                        return result;
                    break;
                case "SpeakerOutputs":
                case "SpeakerOutputs_SpeakerOutput":
                    index  = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US").NumberFormat);
                    result = _SpeakerOutputs[index].FromXml(node, "", isCopy, sendNotifications);
                    if (!result)
                        return result;
                    break;
                case "TelcoProps":
                case "TelcoProps_TelcoProps":
                    // The telco element has no index, so repeated telco elements are read one
                    // after another into the same object.
                    result = _TelcoProps.FromXml(node, "", isCopy, sendNotifications);
                    if (!result)
                        return result;
                    break;
                case "VirtualReferences":
                case "VirtualReferences_VirtualReference":
                    index  = Convert.ToUInt32(node.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US").NumberFormat);
                    result = _VirtualReferences[index].FromXml(node, "", isCopy, sendNotifications);
                    if (!result)
                        return result;
                    break;
                default:
                    // Unrecognised child elements are kept as they are so ToXml can emit them
                    // again.
                    _UnknownNodes.Add(node);
                    break;
            }

        // When the children were read without notifications, the flag is turned back on and a
        // single change named CTimp48VTDeviceProps is raised for the whole read.
        if (!sendNotifications)
        {
            _SendNotification = true;
            OnPropertyChanged("CTimp48VTDeviceProps");
        }

        return result;
    }

    #endregion

    /// <summary>
    /// Drops the attributes and elements kept from earlier reads, here and in every child, so the
    /// next ToXml writes only the content these classes know about.
    /// </summary>
    public override void ClearExtraNodes()
    {
        _UnknownNodes.Clear();
        _UnknownAttributes.Clear();

        Microphones[0].ClearExtraNodes();
        Microphones[1].ClearExtraNodes();
        Microphones[2].ClearExtraNodes();
        Microphones[3].ClearExtraNodes();
        Outputs[0].ClearExtraNodes();
        Outputs[1].ClearExtraNodes();
        Outputs[2].ClearExtraNodes();
        Outputs[3].ClearExtraNodes();
        Outputs[4].ClearExtraNodes();
        Outputs[5].ClearExtraNodes();
        Outputs[6].ClearExtraNodes();
        Outputs[7].ClearExtraNodes();
        SpeakerOutputs[0].ClearExtraNodes();
        SpeakerOutputs[1].ClearExtraNodes();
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

    /// <summary>
    /// Compares against a caller's array slot by slot. Null or a different length gives false, and
    /// the loop stops at the first unequal pair; for example a length-3 array is rejected before
    /// any slot is compared.
    /// </summary>
    public bool MicrophonesEquals(CMicrophone[] other)
    {
        var result = true;

        if (other == null || Microphones.Length != other.Length)
            return false;

        for (var i = 0; i < other.Length; i++)
        {
            result = Microphones[i].Equals(other[i]);
            if (!result)
                break;
        }

        return result;
    }

    /// <summary>
    /// Same rules as MicrophonesEquals, for the eight outputs.
    /// </summary>
    public bool OutputsEquals(COutput[] other)
    {
        var result = true;

        if (other == null || Outputs.Length != other.Length)
            return false;

        for (var i = 0; i < other.Length; i++)
        {
            result = Outputs[i].Equals(other[i]);
            if (!result)
                break;
        }

        return result;
    }

    /// <summary>
    /// Same rules as MicrophonesEquals, for the two speaker outputs.
    /// </summary>
    public bool SpeakerOutputsEquals(CSpeakerOutput[] other)
    {
        var result = true;

        if (other == null || SpeakerOutputs.Length != other.Length)
            return false;

        for (var i = 0; i < other.Length; i++)
        {
            result = SpeakerOutputs[i].Equals(other[i]);
            if (!result)
                break;
        }

        return result;
    }

    /// <summary>
    /// Delegates to the telco block's Equals, so what counts as equal for a null argument is up to
    /// that class.
    /// </summary>
    public bool TelcoPropsEquals(CTelcoProps other)
    {
        return TelcoProps.Equals(other);
    }

    /// <summary>
    /// Same rules as MicrophonesEquals, for the 28 virtual references.
    /// </summary>
    public bool VirtualReferencesEquals(CVirtualReference[] other)
    {
        var result = true;

        if (other == null || VirtualReferences.Length != other.Length)
            return false;

        for (var i = 0; i < other.Length; i++)
        {
            result = VirtualReferences[i].Equals(other[i]);
            if (!result)
                break;
        }

        return result;
    }

    /// <summary>
    /// Called by GetObject once this object's path is a strict prefix of locationid. The base's
    /// children are searched first, then each group in the fixed order, and the first child that
    /// resolves the full path is returned.
    /// </summary>
    protected override CBaseObject GetObjectFromChild(CLocationID locationid)
    {
        CBaseObject result = null;

        result = base.GetObjectFromChild(locationid);
        if (result != null)
            return result;

        if (result == null)
            for (var i = 0; i < _Microphones.Length; i++)
            {
                result = Microphones[i].GetObject(locationid);
                if (result != null)
                    break;
            }

        if (result == null)
            for (var i = 0; i < _Outputs.Length; i++)
            {
                result = Outputs[i].GetObject(locationid);
                if (result != null)
                    break;
            }

        if (result == null)
            for (var i = 0; i < _SpeakerOutputs.Length; i++)
            {
                result = SpeakerOutputs[i].GetObject(locationid);
                if (result != null)
                    break;
            }

        if (result == null)
            result = TelcoProps.GetObject(locationid);

        if (result == null)
            for (var i = 0; i < _VirtualReferences.Length; i++)
            {
                result = VirtualReferences[i].GetObject(locationid);
                if (result != null)
                    break;
            }

        return result;
    }

    /// <summary>
    /// Room-path counterpart of GetObjectFromChild. The base's children are asked first, then each
    /// group in the same order as GetRoomObject, and the first non-null result is returned.
    /// </summary>
    protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
    {
        object result = null;

        result = base.GetRoomObjectFromChild(roomlocationid);
        if (result != null)
            return result;

        if (result == null)
            for (var i = 0; i < _Microphones.Length; i++)
            {
                result = Microphones[i].GetRoomObject(roomlocationid);
                if (result != null)
                    break;
            }

        if (result == null)
            for (var i = 0; i < _Outputs.Length; i++)
            {
                result = Outputs[i].GetRoomObject(roomlocationid);
                if (result != null)
                    break;
            }

        if (result == null)
            for (var i = 0; i < _SpeakerOutputs.Length; i++)
            {
                result = SpeakerOutputs[i].GetRoomObject(roomlocationid);
                if (result != null)
                    break;
            }

        if (result == null)
            result = TelcoProps.GetRoomObject(roomlocationid);

        if (result == null)
            for (var i = 0; i < _VirtualReferences.Length; i++)
            {
                result = VirtualReferences[i].GetRoomObject(roomlocationid);
                if (result != null)
                    break;
            }

        return result;
    }
}
