/*
 * Holds one device's settings as a tree node: the inherited CCP2DeviceProps members plus three
 * fixed banks of children, 8 COutput, 12 CStandardMicrophone and 28 CVirtualReference. Most
 * operations handle the base part first and then walk the banks in the same order, outputs,
 * microphones, virtual references, each by ascending index, so in any search the earliest slot
 * wins. SetLocationNodes gives this object and its children their location paths. GetObject,
 * GetValue, SetValue and RemoveObjectAndChildren compare against those paths to route a request to
 * the base class or to a child. ToXml and FromXml write and read the whole tree, keeping
 * unrecognized attributes and elements so they can be written back, and nearly every method
 * dereferences each slot directly, so all 48 slots need to hold objects.
 */
namespace WeldeNor;

using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;
/// <summary>
/// PropertyChanged and OnPropertyChanged are not declared in this class, so they come through
/// CCP2DeviceProps. The array setters, RemoveObjectAndChildren and FromXml are the places here that
/// raise the event.
/// </summary>
public class CTimp128SRDeviceProps : CCP2DeviceProps, INotifyPropertyChanged
{
    /// <summary>
    /// Bank sizes are fixed here at 8, 12 and 28. Each setter builds its replacement from the
    /// current length, so these lengths never change after construction, and SetDefaultValues,
    /// SetValues, Equals, ToXml and ClearExtraNodes list exactly these slot counts by hand. Slots
    /// start null until the constructor fills them.
    /// </summary>
    private COutput[] _Outputs = new COutput[8];
    private CStandardMicrophone[] _StandardMicrophones = new CStandardMicrophone[12];
    private CVirtualReference[] _VirtualReferences = new CVirtualReference[28];

    /// <summary>
    /// Fills every slot through the property getters. The getters return the backing arrays, so
    /// these writes land directly in the fields and raise no PropertyChanged. The other three
    /// constructors chain here, so every instance starts with 48 child objects.
    /// </summary>
    public CTimp128SRDeviceProps()
    {
        Outputs[0] = new();
        Outputs[1] = new();
        Outputs[2] = new();
        Outputs[3] = new();
        Outputs[4] = new();
        Outputs[5] = new();
        Outputs[6] = new();
        Outputs[7] = new();
        StandardMicrophones[0] = new();
        StandardMicrophones[1] = new();
        StandardMicrophones[2] = new();
        StandardMicrophones[3] = new();
        StandardMicrophones[4] = new();
        StandardMicrophones[5] = new();
        StandardMicrophones[6] = new();
        StandardMicrophones[7] = new();
        StandardMicrophones[8] = new();
        StandardMicrophones[9] = new();
        StandardMicrophones[10] = new();
        StandardMicrophones[11] = new();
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
        // Runs only after all slots exist. Here it does not need to create any child; it resets
        // each one and stamps ObjectIndex with its position in its bank.
        SetDefaultValues();
        // Runs last, after the defaults are in place, so it sees a fully initialized object.
        ExtInitializer();
    }

    /// <summary>
    /// this() builds a fully defaulted object first. SetValues then copies the source into the
    /// children this object already owns, so the copy has its own array and child instances, not
    /// the source's. ExtInitializer therefore runs twice: once inside this() and again after the
    /// values are copied.
    /// </summary>
    public CTimp128SRDeviceProps(CTimp128SRDeviceProps timp128srdeviceprops) : this()
    {
        SetValues(timp128srdeviceprops);
        ExtInitializer();
    }

    /// <summary>
    /// Builds the default object, then calls ToXml, which appends an element for this freshly
    /// defaulted object under rootNode. ToXml does not reassign rootNode, and its bool result is
    /// not checked here.
    /// </summary>
    public CTimp128SRDeviceProps(ref XElement rootNode, string name = "") : this()
    {
        ToXml(ref rootNode, name);
    }

    /// <summary>
    /// Copies only what CCP2DeviceProps.SetValues handles, and all 48 children keep the defaults
    /// from this(). The call names base explicitly because this class's SetValues override returns
    /// early for any object that is not a CTimp128SRDeviceProps.
    /// </summary>
    public CTimp128SRDeviceProps(CCP2DeviceProps ccp2DeviceProps) : this()
    {
        base.SetValues(ccp2DeviceProps);
    }

    #region Properties

    /// <summary>
    /// SetLocationNodes stores this value, cast to uint, as the Type of the node it appends for
    /// this device.
    /// </summary>
    public override Constants.EDataType DataType => Constants.EDataType.Timp128SRDeviceProps;

    /// <summary>
    /// The getter hands out the live backing array, so a write such as Outputs[2] = x changes this
    /// object directly and raises no notification.
    /// </summary>
    public COutput[] Outputs
    {
        get => _Outputs;
        set
        {
            // A null value is ignored with no change and no notification.
            if (value == null)
            {
                return;
            }

            // Copies into a new array of the existing length. The element references are shared
            // with value, but reassigning value's slots later does not affect this object. A
            // shorter value leaves the trailing slots null. A longer one makes CopyTo throw
            // ArgumentException after the field has already been replaced, so no notification is
            // raised.
            _Outputs = new COutput[_Outputs.Length];
            value.CopyTo(_Outputs, 0);
            OnPropertyChanged(nameof(Outputs));
        }
    }

    public CStandardMicrophone[] StandardMicrophones
    {
        get => _StandardMicrophones;
        set
        {
            if (value == null)
            {
                return;
            }

            // Same copy rule as Outputs, with the length held at 12.
            _StandardMicrophones = new CStandardMicrophone[_StandardMicrophones.Length];
            value.CopyTo(_StandardMicrophones, 0);
            OnPropertyChanged(nameof(StandardMicrophones));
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

            // Same copy rule as Outputs, with the length held at 28.
            _VirtualReferences = new CVirtualReference[_VirtualReferences.Length];
            value.CopyTo(_VirtualReferences, 0);
            OnPropertyChanged(nameof(VirtualReferences));
        }
    }
    #endregion
    /// <summary>
    /// Resets the base members, then every child in bank order. Each null slot is recreated before
    /// its reset, so this method also refills slots that a short array assignment left empty.
    /// </summary>
    public override void SetDefaultValues()
    {
        // Init the data members
        // set all the child objects to default values
        base.SetDefaultValues();

        if (_Outputs[0] == null)
        {
            _Outputs[0] = new();
        }
        _Outputs[0].SetDefaultValues();
        // ObjectIndex is written after the child's own reset, so whatever that reset does to it,
        // each slot ends with its array position. For example, _Outputs[3] gets 3.
        _Outputs[0].ObjectIndex = 0;
        if (_Outputs[1] == null)
        {
            _Outputs[1] = new();
        }
        _Outputs[1].SetDefaultValues();
        _Outputs[1].ObjectIndex = 1;
        if (_Outputs[2] == null)
        {
            _Outputs[2] = new();
        }
        _Outputs[2].SetDefaultValues();
        _Outputs[2].ObjectIndex = 2;
        if (_Outputs[3] == null)
        {
            _Outputs[3] = new();
        }
        _Outputs[3].SetDefaultValues();
        _Outputs[3].ObjectIndex = 3;
        if (_Outputs[4] == null)
        {
            _Outputs[4] = new();
        }
        _Outputs[4].SetDefaultValues();
        _Outputs[4].ObjectIndex = 4;
        if (_Outputs[5] == null)
        {
            _Outputs[5] = new();
        }
        _Outputs[5].SetDefaultValues();
        _Outputs[5].ObjectIndex = 5;
        if (_Outputs[6] == null)
        {
            _Outputs[6] = new();
        }
        _Outputs[6].SetDefaultValues();
        _Outputs[6].ObjectIndex = 6;
        if (_Outputs[7] == null)
        {
            _Outputs[7] = new();
        }
        _Outputs[7].SetDefaultValues();
        _Outputs[7].ObjectIndex = 7;
        // Microphone indices restart at 0 because ObjectIndex numbers a slot within its own bank,
        // so _Outputs[0] and _StandardMicrophones[0] both get 0.
        if (_StandardMicrophones[0] == null)
        {
            _StandardMicrophones[0] = new();
        }
        _StandardMicrophones[0].SetDefaultValues();
        _StandardMicrophones[0].ObjectIndex = 0;
        if (_StandardMicrophones[1] == null)
        {
            _StandardMicrophones[1] = new();
        }
        _StandardMicrophones[1].SetDefaultValues();
        _StandardMicrophones[1].ObjectIndex = 1;
        if (_StandardMicrophones[2] == null)
        {
            _StandardMicrophones[2] = new();
        }
        _StandardMicrophones[2].SetDefaultValues();
        _StandardMicrophones[2].ObjectIndex = 2;
        if (_StandardMicrophones[3] == null)
        {
            _StandardMicrophones[3] = new();
        }
        _StandardMicrophones[3].SetDefaultValues();
        _StandardMicrophones[3].ObjectIndex = 3;
        if (_StandardMicrophones[4] == null)
        {
            _StandardMicrophones[4] = new();
        }
        _StandardMicrophones[4].SetDefaultValues();
        _StandardMicrophones[4].ObjectIndex = 4;
        if (_StandardMicrophones[5] == null)
        {
            _StandardMicrophones[5] = new();
        }
        _StandardMicrophones[5].SetDefaultValues();
        _StandardMicrophones[5].ObjectIndex = 5;
        if (_StandardMicrophones[6] == null)
        {
            _StandardMicrophones[6] = new();
        }
        _StandardMicrophones[6].SetDefaultValues();
        _StandardMicrophones[6].ObjectIndex = 6;
        if (_StandardMicrophones[7] == null)
        {
            _StandardMicrophones[7] = new();
        }
        _StandardMicrophones[7].SetDefaultValues();
        _StandardMicrophones[7].ObjectIndex = 7;
        if (_StandardMicrophones[8] == null)
        {
            _StandardMicrophones[8] = new();
        }
        _StandardMicrophones[8].SetDefaultValues();
        _StandardMicrophones[8].ObjectIndex = 8;
        if (_StandardMicrophones[9] == null)
        {
            _StandardMicrophones[9] = new();
        }
        _StandardMicrophones[9].SetDefaultValues();
        _StandardMicrophones[9].ObjectIndex = 9;
        if (_StandardMicrophones[10] == null)
        {
            _StandardMicrophones[10] = new();
        }
        _StandardMicrophones[10].SetDefaultValues();
        _StandardMicrophones[10].ObjectIndex = 10;
        if (_StandardMicrophones[11] == null)
        {
            _StandardMicrophones[11] = new();
        }
        _StandardMicrophones[11].SetDefaultValues();
        _StandardMicrophones[11].ObjectIndex = 11;
        // Virtual references follow the same pattern, 0 through 27.
        if (_VirtualReferences[0] == null)
        {
            _VirtualReferences[0] = new();
        }
        _VirtualReferences[0].SetDefaultValues();
        _VirtualReferences[0].ObjectIndex = 0;
        if (_VirtualReferences[1] == null)
        {
            _VirtualReferences[1] = new();
        }
        _VirtualReferences[1].SetDefaultValues();
        _VirtualReferences[1].ObjectIndex = 1;
        if (_VirtualReferences[2] == null)
        {
            _VirtualReferences[2] = new();
        }
        _VirtualReferences[2].SetDefaultValues();
        _VirtualReferences[2].ObjectIndex = 2;
        if (_VirtualReferences[3] == null)
        {
            _VirtualReferences[3] = new();
        }
        _VirtualReferences[3].SetDefaultValues();
        _VirtualReferences[3].ObjectIndex = 3;
        if (_VirtualReferences[4] == null)
        {
            _VirtualReferences[4] = new();
        }
        _VirtualReferences[4].SetDefaultValues();
        _VirtualReferences[4].ObjectIndex = 4;
        if (_VirtualReferences[5] == null)
        {
            _VirtualReferences[5] = new();
        }
        _VirtualReferences[5].SetDefaultValues();
        _VirtualReferences[5].ObjectIndex = 5;
        if (_VirtualReferences[6] == null)
        {
            _VirtualReferences[6] = new();
        }
        _VirtualReferences[6].SetDefaultValues();
        _VirtualReferences[6].ObjectIndex = 6;
        if (_VirtualReferences[7] == null)
        {
            _VirtualReferences[7] = new();
        }
        _VirtualReferences[7].SetDefaultValues();
        _VirtualReferences[7].ObjectIndex = 7;
        if (_VirtualReferences[8] == null)
        {
            _VirtualReferences[8] = new();
        }
        _VirtualReferences[8].SetDefaultValues();
        _VirtualReferences[8].ObjectIndex = 8;
        if (_VirtualReferences[9] == null)
        {
            _VirtualReferences[9] = new();
        }
        _VirtualReferences[9].SetDefaultValues();
        _VirtualReferences[9].ObjectIndex = 9;
        if (_VirtualReferences[10] == null)
        {
            _VirtualReferences[10] = new();
        }
        _VirtualReferences[10].SetDefaultValues();
        _VirtualReferences[10].ObjectIndex = 10;
        if (_VirtualReferences[11] == null)
        {
            _VirtualReferences[11] = new();
        }
        _VirtualReferences[11].SetDefaultValues();
        _VirtualReferences[11].ObjectIndex = 11;
        if (_VirtualReferences[12] == null)
        {
            _VirtualReferences[12] = new();
        }
        _VirtualReferences[12].SetDefaultValues();
        _VirtualReferences[12].ObjectIndex = 12;
        if (_VirtualReferences[13] == null)
        {
            _VirtualReferences[13] = new();
        }
        _VirtualReferences[13].SetDefaultValues();
        _VirtualReferences[13].ObjectIndex = 13;
        if (_VirtualReferences[14] == null)
        {
            _VirtualReferences[14] = new();
        }
        _VirtualReferences[14].SetDefaultValues();
        _VirtualReferences[14].ObjectIndex = 14;
        if (_VirtualReferences[15] == null)
        {
            _VirtualReferences[15] = new();
        }
        _VirtualReferences[15].SetDefaultValues();
        _VirtualReferences[15].ObjectIndex = 15;
        if (_VirtualReferences[16] == null)
        {
            _VirtualReferences[16] = new();
        }
        _VirtualReferences[16].SetDefaultValues();
        _VirtualReferences[16].ObjectIndex = 16;
        if (_VirtualReferences[17] == null)
        {
            _VirtualReferences[17] = new();
        }
        _VirtualReferences[17].SetDefaultValues();
        _VirtualReferences[17].ObjectIndex = 17;
        if (_VirtualReferences[18] == null)
        {
            _VirtualReferences[18] = new();
        }
        _VirtualReferences[18].SetDefaultValues();
        _VirtualReferences[18].ObjectIndex = 18;
        if (_VirtualReferences[19] == null)
        {
            _VirtualReferences[19] = new();
        }
        _VirtualReferences[19].SetDefaultValues();
        _VirtualReferences[19].ObjectIndex = 19;
        if (_VirtualReferences[20] == null)
        {
            _VirtualReferences[20] = new();
        }
        _VirtualReferences[20].SetDefaultValues();
        _VirtualReferences[20].ObjectIndex = 20;
        if (_VirtualReferences[21] == null)
        {
            _VirtualReferences[21] = new();
        }
        _VirtualReferences[21].SetDefaultValues();
        _VirtualReferences[21].ObjectIndex = 21;
        if (_VirtualReferences[22] == null)
        {
            _VirtualReferences[22] = new();
        }
        _VirtualReferences[22].SetDefaultValues();
        _VirtualReferences[22].ObjectIndex = 22;
        if (_VirtualReferences[23] == null)
        {
            _VirtualReferences[23] = new();
        }
        _VirtualReferences[23].SetDefaultValues();
        _VirtualReferences[23].ObjectIndex = 23;
        if (_VirtualReferences[24] == null)
        {
            _VirtualReferences[24] = new();
        }
        _VirtualReferences[24].SetDefaultValues();
        _VirtualReferences[24].ObjectIndex = 24;
        if (_VirtualReferences[25] == null)
        {
            _VirtualReferences[25] = new();
        }
        _VirtualReferences[25].SetDefaultValues();
        _VirtualReferences[25].ObjectIndex = 25;
        if (_VirtualReferences[26] == null)
        {
            _VirtualReferences[26] = new();
        }
        _VirtualReferences[26].SetDefaultValues();
        _VirtualReferences[26].ObjectIndex = 26;
        if (_VirtualReferences[27] == null)
        {
            _VirtualReferences[27] = new();
        }
        _VirtualReferences[27].SetDefaultValues();
        _VirtualReferences[27].ObjectIndex = 27;
    }

    public override void SetValues(CBaseObject obj)
    {
        // The pattern test also fails for null, so null and objects of other types leave this one
        // untouched.
        if (obj == null || obj is not CTimp128SRDeviceProps timp128srdeviceprops)
        {
            return;
        }

        // The base part is copied first. After it, each child copies from the child in the same
        // slot of the source, so this object keeps its own arrays and child instances.
        base.SetValues(timp128srdeviceprops);
        // Copies slot for slot in bank order. A null slot on this side throws
        // NullReferenceException. What a null source slot does depends on the child's SetValues.
        Outputs[0].SetValues(timp128srdeviceprops.Outputs[0]);
        Outputs[1].SetValues(timp128srdeviceprops.Outputs[1]);
        Outputs[2].SetValues(timp128srdeviceprops.Outputs[2]);
        Outputs[3].SetValues(timp128srdeviceprops.Outputs[3]);
        Outputs[4].SetValues(timp128srdeviceprops.Outputs[4]);
        Outputs[5].SetValues(timp128srdeviceprops.Outputs[5]);
        Outputs[6].SetValues(timp128srdeviceprops.Outputs[6]);
        Outputs[7].SetValues(timp128srdeviceprops.Outputs[7]);
        StandardMicrophones[0].SetValues(timp128srdeviceprops.StandardMicrophones[0]);
        StandardMicrophones[1].SetValues(timp128srdeviceprops.StandardMicrophones[1]);
        StandardMicrophones[2].SetValues(timp128srdeviceprops.StandardMicrophones[2]);
        StandardMicrophones[3].SetValues(timp128srdeviceprops.StandardMicrophones[3]);
        StandardMicrophones[4].SetValues(timp128srdeviceprops.StandardMicrophones[4]);
        StandardMicrophones[5].SetValues(timp128srdeviceprops.StandardMicrophones[5]);
        StandardMicrophones[6].SetValues(timp128srdeviceprops.StandardMicrophones[6]);
        StandardMicrophones[7].SetValues(timp128srdeviceprops.StandardMicrophones[7]);
        StandardMicrophones[8].SetValues(timp128srdeviceprops.StandardMicrophones[8]);
        StandardMicrophones[9].SetValues(timp128srdeviceprops.StandardMicrophones[9]);
        StandardMicrophones[10].SetValues(timp128srdeviceprops.StandardMicrophones[10]);
        StandardMicrophones[11].SetValues(timp128srdeviceprops.StandardMicrophones[11]);
        VirtualReferences[0].SetValues(timp128srdeviceprops.VirtualReferences[0]);
        VirtualReferences[1].SetValues(timp128srdeviceprops.VirtualReferences[1]);
        VirtualReferences[2].SetValues(timp128srdeviceprops.VirtualReferences[2]);
        VirtualReferences[3].SetValues(timp128srdeviceprops.VirtualReferences[3]);
        VirtualReferences[4].SetValues(timp128srdeviceprops.VirtualReferences[4]);
        VirtualReferences[5].SetValues(timp128srdeviceprops.VirtualReferences[5]);
        VirtualReferences[6].SetValues(timp128srdeviceprops.VirtualReferences[6]);
        VirtualReferences[7].SetValues(timp128srdeviceprops.VirtualReferences[7]);
        VirtualReferences[8].SetValues(timp128srdeviceprops.VirtualReferences[8]);
        VirtualReferences[9].SetValues(timp128srdeviceprops.VirtualReferences[9]);
        VirtualReferences[10].SetValues(timp128srdeviceprops.VirtualReferences[10]);
        VirtualReferences[11].SetValues(timp128srdeviceprops.VirtualReferences[11]);
        VirtualReferences[12].SetValues(timp128srdeviceprops.VirtualReferences[12]);
        VirtualReferences[13].SetValues(timp128srdeviceprops.VirtualReferences[13]);
        VirtualReferences[14].SetValues(timp128srdeviceprops.VirtualReferences[14]);
        VirtualReferences[15].SetValues(timp128srdeviceprops.VirtualReferences[15]);
        VirtualReferences[16].SetValues(timp128srdeviceprops.VirtualReferences[16]);
        VirtualReferences[17].SetValues(timp128srdeviceprops.VirtualReferences[17]);
        VirtualReferences[18].SetValues(timp128srdeviceprops.VirtualReferences[18]);
        VirtualReferences[19].SetValues(timp128srdeviceprops.VirtualReferences[19]);
        VirtualReferences[20].SetValues(timp128srdeviceprops.VirtualReferences[20]);
        VirtualReferences[21].SetValues(timp128srdeviceprops.VirtualReferences[21]);
        VirtualReferences[22].SetValues(timp128srdeviceprops.VirtualReferences[22]);
        VirtualReferences[23].SetValues(timp128srdeviceprops.VirtualReferences[23]);
        VirtualReferences[24].SetValues(timp128srdeviceprops.VirtualReferences[24]);
        VirtualReferences[25].SetValues(timp128srdeviceprops.VirtualReferences[25]);
        VirtualReferences[26].SetValues(timp128srdeviceprops.VirtualReferences[26]);
        VirtualReferences[27].SetValues(timp128srdeviceprops.VirtualReferences[27]);
    }

    public override bool Equals(object other)
    {
        // Any other type, and null, compares unequal.
        if (other is not CTimp128SRDeviceProps timp128srdeviceprops)
        {
            return false;
        }

        // base.Equals runs first and && short-circuits. The children are compared only when the
        // base members match, and comparison stops at the first differing slot in bank order. Each
        // test is the child's own Equals against the child in the same slot of the other object.
        return base.Equals(other) && Outputs[0].Equals(timp128srdeviceprops.Outputs[0]) && Outputs[1].Equals(timp128srdeviceprops.Outputs[1]) && Outputs[2].Equals(timp128srdeviceprops.Outputs[2]) && Outputs[3].Equals(timp128srdeviceprops.Outputs[3]) && Outputs[4].Equals(timp128srdeviceprops.Outputs[4]) && Outputs[5].Equals(timp128srdeviceprops.Outputs[5]) && Outputs[6].Equals(timp128srdeviceprops.Outputs[6]) && Outputs[7].Equals(timp128srdeviceprops.Outputs[7]) && StandardMicrophones[0].Equals(timp128srdeviceprops.StandardMicrophones[0]) && StandardMicrophones[1].Equals(timp128srdeviceprops.StandardMicrophones[1]) && StandardMicrophones[2].Equals(timp128srdeviceprops.StandardMicrophones[2]) && StandardMicrophones[3].Equals(timp128srdeviceprops.StandardMicrophones[3]) && StandardMicrophones[4].Equals(timp128srdeviceprops.StandardMicrophones[4]) && StandardMicrophones[5].Equals(timp128srdeviceprops.StandardMicrophones[5]) && StandardMicrophones[6].Equals(timp128srdeviceprops.StandardMicrophones[6]) && StandardMicrophones[7].Equals(timp128srdeviceprops.StandardMicrophones[7]) && StandardMicrophones[8].Equals(timp128srdeviceprops.StandardMicrophones[8]) && StandardMicrophones[9].Equals(timp128srdeviceprops.StandardMicrophones[9]) && StandardMicrophones[10].Equals(timp128srdeviceprops.StandardMicrophones[10]) && StandardMicrophones[11].Equals(timp128srdeviceprops.StandardMicrophones[11]) && VirtualReferences[0].Equals(timp128srdeviceprops.VirtualReferences[0]) && VirtualReferences[1].Equals(timp128srdeviceprops.VirtualReferences[1]) && VirtualReferences[2].Equals(timp128srdeviceprops.VirtualReferences[2]) && VirtualReferences[3].Equals(timp128srdeviceprops.VirtualReferences[3]) && VirtualReferences[4].Equals(timp128srdeviceprops.VirtualReferences[4]) && VirtualReferences[5].Equals(timp128srdeviceprops.VirtualReferences[5]) && VirtualReferences[6].Equals(timp128srdeviceprops.VirtualReferences[6]) && VirtualReferences[7].Equals(timp128srdeviceprops.VirtualReferences[7]) && VirtualReferences[8].Equals(timp128srdeviceprops.VirtualReferences[8]) && VirtualReferences[9].Equals(timp128srdeviceprops.VirtualReferences[9]) && VirtualReferences[10].Equals(timp128srdeviceprops.VirtualReferences[10]) && VirtualReferences[11].Equals(timp128srdeviceprops.VirtualReferences[11]) && VirtualReferences[12].Equals(timp128srdeviceprops.VirtualReferences[12]) && VirtualReferences[13].Equals(timp128srdeviceprops.VirtualReferences[13]) && VirtualReferences[14].Equals(timp128srdeviceprops.VirtualReferences[14]) && VirtualReferences[15].Equals(timp128srdeviceprops.VirtualReferences[15]) && VirtualReferences[16].Equals(timp128srdeviceprops.VirtualReferences[16]) && VirtualReferences[17].Equals(timp128srdeviceprops.VirtualReferences[17]) && VirtualReferences[18].Equals(timp128srdeviceprops.VirtualReferences[18]) && VirtualReferences[19].Equals(timp128srdeviceprops.VirtualReferences[19]) && VirtualReferences[20].Equals(timp128srdeviceprops.VirtualReferences[20]) && VirtualReferences[21].Equals(timp128srdeviceprops.VirtualReferences[21]) && VirtualReferences[22].Equals(timp128srdeviceprops.VirtualReferences[22]) && VirtualReferences[23].Equals(timp128srdeviceprops.VirtualReferences[23]) && VirtualReferences[24].Equals(timp128srdeviceprops.VirtualReferences[24]) && VirtualReferences[25].Equals(timp128srdeviceprops.VirtualReferences[25]) && VirtualReferences[26].Equals(timp128srdeviceprops.VirtualReferences[26]) && VirtualReferences[27].Equals(timp128srdeviceprops.VirtualReferences[27]);
    }

    public override int GetHashCode()
    {
        // Only the base hash is used. Objects this Equals calls equal have also passed
        // base.Equals, so their hashes agree as long as the base pair agrees. Two objects that
        // differ only in a child get the same hash, which is permitted.
        return base.GetHashCode();
    }

    /// <summary>
    /// Compares against a caller's array rather than a whole device. The setter keeps Outputs at 8
    /// slots, so null or any length other than 8 returns false. An 8-element array returns true
    /// only when every slot's Equals succeeds.
    /// </summary>
    public bool OutputsEquals(COutput[] other)
    {
        var ret = true;
        if (other == null || Outputs.Length != other.Length)
        {
            return false;
        }

        // ret holds the latest comparison and the loop stops at the first false. Reaching the end
        // therefore means every slot matched.
        for (var i = 0; i < other.Length; i++)
        {
            ret = Outputs[i].Equals(other[i]);
            if (!ret)
            {
                break;
            }
        }

        return ret;
    }
    /// <summary>
    /// Same rule as OutputsEquals, with a length of 12.
    /// </summary>
    public bool StandardMicrophonesEquals(CStandardMicrophone[] other)
    {
        var ret = true;
        if (other == null || StandardMicrophones.Length != other.Length)
        {
            return false;
        }

        for (var i = 0; i < other.Length; i++)
        {
            ret = StandardMicrophones[i].Equals(other[i]);
            if (!ret)
            {
                break;
            }
        }

        return ret;
    }
    /// <summary>
    /// Same rule as OutputsEquals, with a length of 28.
    /// </summary>
    public bool VirtualReferencesEquals(CVirtualReference[] other)
    {
        var ret = true;
        if (other == null || VirtualReferences.Length != other.Length)
        {
            return false;
        }

        for (var i = 0; i < other.Length; i++)
        {
            ret = VirtualReferences[i].Equals(other[i]);
            if (!ret)
            {
                break;
            }
        }

        return ret;
    }
    public override bool IsValid()
    {
        // Adds no checks of its own and does not validate the children; only the base members are
        // checked.
        return base.IsValid();
    }

    /// <summary>
    /// Builds this object's location path from its parent's path and pushes it down to every child.
    /// With addNode true, the path becomes the parent's nodes plus one node for this device. With
    /// addNode false, nodes is only null-checked and the path already in LocationID is pushed down
    /// unchanged.
    /// </summary>
    public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null)
        {
            return;
        }

        if (addNode)
        {
            // The node pairs this object's ObjectIndex with the EDataType value. For example, a
            // device with ObjectIndex 2 under a 3-node parent path ends with a 4-node path whose
            // last node is (2, Timp128SRDeviceProps).
            var node = new CIDNode
            {
                ObjectID = ObjectIndex,
                Type = (uint)Constants.EDataType.Timp128SRDeviceProps
            };
            // Copies into a new, longer array instead of writing into nodes, so the caller's array
            // is left as it was.
            var newNodes = new CIDNode[nodes.Length + 1];
            for (var i = 0; i < nodes.Length; i++)
            {
                newNodes[i] = nodes[i];
            }

            newNodes[^1] = node;

            LocationID.IDNode = newNodes;
        }

        // Passing false stops the base from appending another node, because the path is already
        // complete.
        base.SetLocationNodes(LocationID.IDNode, false);

        // Each child receives this object's full path with the default addNode. Channels are
        // dereferenced without a null check, so every slot must be filled here.
        foreach (var channel in _Outputs)
        {
            channel.SetLocationNodes(LocationID.IDNode);
        }
        foreach (var channel in _StandardMicrophones)
        {
            channel.SetLocationNodes(LocationID.IDNode);
        }
        foreach (var channel in _VirtualReferences)
        {
            channel.SetLocationNodes(LocationID.IDNode);
        }
    }

    /// <summary>
    ///     This function searches this object and all its children for a match with the given locationid object.
    ///     If the locationid object is a location that is at or below this object's location, then it will
    ///     search its children and return a match if found.
    /// </summary>
    /// <param name="locationid">CLocationID object to be returned as a child class object.</param>
    /// <returns>Child object match for locationid</returns>
    public override CBaseObject GetObject(CLocationID locationid)
    {
        CBaseObject obj = null;
        // A null locationid finds nothing.
        if (locationid == null)
        {
            return obj;
        }

        // A match requires this object's path to be a prefix of locationid's path. With this path
        // [A,B], target [A,B] returns this object and [A,B,C] goes to GetObjectFromChild. [A,X,C]
        // fails the node loop, and the shorter [A] fails the length test, so both return null.
        var myLocationID = LocationID;
        // check if locationid is a child of this device
        if (myLocationID.IDNode.Length <= locationid.IDNode.Length)
        {
            var status = true;
            for (ushort i = 0; i < myLocationID.IDNode.Length; i++)
            {
                if (!myLocationID.IDNode[i].Equals(locationid.IDNode[i]))
                {
                    status = false;
                    break;
                }
            }

            if (status)
            {
                // Only a strictly longer path can name something below this device; an
                // equal-length match is this object itself.
                if (locationid.IDNode.Length > myLocationID.IDNode.Length)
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

    /// <summary>
    /// Returns false for every input. obj is not stored, and locationid is only null-checked.
    /// </summary>
    public override bool SetObject(CLocationID locationid, CBaseObject obj)
    {
        var ret = false;
        if (locationid == null)
        {
            return false;
        }

        return ret;
    }

    /// <summary>
    /// Returns false for every input. obj is not stored, and roomlocationid is only null-checked.
    /// </summary>
    public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
    {
        var ret = false;
        if (roomlocationid == null)
        {
            return false;
        }

        return ret;
    }

    /// <summary>
    ///     Compares the properties expecting a child class object from locationid and performs a GetValue on said object
    ///     to return the value of the property.
    /// </summary>
    /// <param name="locationid">CLocationID object used to get the object to read a value from.</param>
    /// <param name="propertyid">Property ID used to determine which property is being written.</param>
    /// <returns>Value of the property from the locationid object.</returns>
    public override dynamic GetValue(CLocationID locationid, uint propertyid)
    {
        dynamic value = null;
        // GetObject's prefix rules decide whether the target is this device, something below it,
        // or nothing. When nothing is found, the result stays null.
        dynamic obj = GetObject(locationid);
        if (obj != null)
        {
            // When the resolved object is of this class, the base implementation answers. For this
            // object, calling obj.GetValue would re-enter this override with the same arguments
            // without end.
            if (obj is CTimp128SRDeviceProps tempTimp128SRDeviceProps)
            {
                value = base.GetValue(locationid, propertyid);
            }
            else
            {
                // obj is dynamic, so this call binds at run time to the found object's own
                // GetValue. It receives the full locationid and resolves it further itself.
                value = obj.GetValue(locationid, propertyid);
            }
        }

        return value;
    }

    public override dynamic GetRoomValue(CLocationID roomlocationid, uint propertyid)
    {
        dynamic value = null;
        // GetRoomObject in this class asks only the channels, so the base branch runs only if a
        // channel returns an object of this class. Otherwise the found room object answers with
        // the same roomlocationid. A miss returns null.
        dynamic obj = GetRoomObject(roomlocationid);
        if (obj != null)
        {
            if (obj is CTimp128SRDeviceProps tempTimp128SRDeviceProps)
            {
                value = base.GetRoomValue(roomlocationid, propertyid);
            }
            else
            {
                value = obj.GetRoomValue(roomlocationid, propertyid);
            }
        }

        return value;
    }

    public override dynamic GetStackValue(CLocationID stacklocationid, uint propertyid)
    {
        dynamic value = null;
        // Same dispatch as GetRoomValue, but through GetStackObject, which in this class also
        // searches only the channels.
        dynamic obj = GetStackObject(stacklocationid);
        if (obj != null)
        {
            if (obj is CTimp128SRDeviceProps tempTimp128SRDeviceProps)
            {
                value = base.GetStackValue(stacklocationid, propertyid);
            }
            else
            {
                value = obj.GetStackValue(stacklocationid, propertyid);
            }
        }

        return value;
    }

    public override bool SetValue(CLocationID locationid, uint propertyid, dynamic value)
    {
        var ret = false;
        // Resolution works as in GetValue. If nothing is found, nothing is written and the method
        // returns false.
        dynamic obj = GetObject(locationid);
        if (obj != null)
        {
            if (obj is CTimp128SRDeviceProps tempTimp128SRDeviceProps)
            {
                // The cast to object is required because C# does not allow a dynamic argument in a
                // call made through base. With the cast, the call binds at compile time to the
                // base overload.
                ret = base.SetValue(locationid, propertyid, (object)value);
            }
            else
            {
                // The child's own bool result is returned unchanged.
                ret = obj.SetValue(locationid, propertyid, value);
            }
        }

        return ret;
    }

    public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, dynamic value)
    {
        var ret = false;
        // The target comes from the channel search in GetRoomObject, and the base branch uses the
        // object cast for the same base-access reason as SetValue.
        dynamic obj = GetRoomObject(roomlocationid);
        if (obj != null)
        {
            if (obj is CTimp128SRDeviceProps tempTimp128SRDeviceProps)
            {
                ret = base.SetRoomValue(roomlocationid, propertyid, (object)value);
            }
            else
            {
                ret = obj.SetRoomValue(roomlocationid, propertyid, value);
            }
        }

        return ret;
    }

    public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, dynamic value)
    {
        var ret = false;
        // The target comes from the channel search in GetStackObject. A miss leaves ret false, and
        // nothing is written.
        dynamic obj = GetStackObject(stacklocationid);
        if (obj != null)
        {
            if (obj is CTimp128SRDeviceProps tempTimp128SRDeviceProps)
            {
                ret = base.SetStackValue(stacklocationid, propertyid, (object)value);
            }
            else
            {
                ret = obj.SetStackValue(stacklocationid, propertyid, value);
            }
        }

        return ret;
    }

    public override CBaseObject Clone()
    {
        // The clone has its own array and its own 48 child instances, filled by the copy
        // constructor through SetValues.
        return new CTimp128SRDeviceProps(this);
    }

    /// <summary>
    /// Searches the channels only, never this object itself: outputs, then microphones, then
    /// virtual references, each by index. The first non-null answer is returned. locationid is
    /// passed on without a null check.
    /// </summary>
    public override CBaseObject GetRoomObject(CLocationID locationid)
    {
        CBaseObject obj = null;
        // obj starts null, so this first test always passes.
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
        // Microphones are asked only when no output claimed the location.
        if (obj == null)
        {
            foreach (var channel in _StandardMicrophones)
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
            foreach (var channel in _VirtualReferences)
            {
                obj = channel.GetRoomObject(locationid);
                if (obj != null)
                {
                    break;
                }
            }
        }

        return obj;
    }

    /// <summary>
    /// Offers obj to each channel in bank order and stops at the first one that accepts it, so obj
    /// is placed in at most one channel. Returns false for a null obj or when no channel accepts.
    /// parentlocationid is not checked here.
    /// </summary>
    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
    {
        var ret = false;
        if (obj == null)
        {
            return false;
        }

        if (!ret)
        {
            foreach (var channel in _Outputs)
            {
                ret = channel.SetRoomObjectByParent(parentlocationid, obj);
                if (ret)
                {
                    break;
                }
            }
        }
        if (!ret)
        {
            foreach (var channel in _StandardMicrophones)
            {
                ret = channel.SetRoomObjectByParent(parentlocationid, obj);
                if (ret)
                {
                    break;
                }
            }
        }
        if (!ret)
        {
            foreach (var channel in _VirtualReferences)
            {
                ret = channel.SetRoomObjectByParent(parentlocationid, obj);
                if (ret)
                {
                    break;
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Returns true when some channel reports a removal, and no channel after that one is asked.
    /// Neither location is null-checked here, so the channels decide how null is handled.
    /// </summary>
    public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
    {
        var ret = false;
        // Each loop breaks on the first success, and the later banks make no call once ret is true.
        foreach (var channel in _Outputs)
        {
            ret = channel.RemoveRoomObject(parentlocationid, rmlocationid);
            if (ret)
            {
                break;
            }
        }
        foreach (var channel in _StandardMicrophones)
        {
            ret = ret || channel.RemoveRoomObject(parentlocationid, rmlocationid);
            if (ret)
            {
                break;
            }
        }
        foreach (var channel in _VirtualReferences)
        {
            ret = ret || channel.RemoveRoomObject(parentlocationid, rmlocationid);
            if (ret)
            {
                break;
            }
        }

        return ret;
    }

    /// <summary>
    /// Builds this device's room path. It is the caller's room nodes plus, when addNode is true,
    /// only the last node of this device's own location path. For example, nodes [R1] and location
    /// path [A,B,C] give [R1,C].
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
            // IDNode[^1] needs a non-empty location path, so SetLocationNodes has to run first; an
            // empty path throws IndexOutOfRangeException. Append builds a new array and leaves the
            // caller's nodes unchanged.
            newNodes = nodes.Append(LocationID.IDNode[^1]).ToArray();
        }

        // Passing false keeps the base from adding the node a second time.
        base.SetRoomLocationNodes(newNodes, false);

        foreach (var channel in _Outputs)
        {
            if (channel != null)
            {
                // Each child is asked to add both its own node and a parent node. Unlike
                // SetLocationNodes, null slots are skipped here.
                channel.SetRoomLocationNodes(newNodes, true, true);
            }
        }
        foreach (var channel in _StandardMicrophones)
        {
            if (channel != null)
            {
                channel.SetRoomLocationNodes(newNodes, true, true);
            }
        }
        foreach (var channel in _VirtualReferences)
        {
            if (channel != null)
            {
                channel.SetRoomLocationNodes(newNodes, true, true);
            }
        }
    }

    /// <summary>
    /// Adds no node for this device and does not call the base. It passes nodes and addNode
    /// unchanged to every non-null channel, so the channels' stack paths start directly from the
    /// caller's nodes.
    /// </summary>
    public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        if (nodes == null)
        {
            return;
        }


        foreach (var channel in _Outputs)
        {
            if (channel != null)
            {
                channel.SetStackLocationNodes(nodes, addNode);
            }
        }
        foreach (var channel in _StandardMicrophones)
        {
            if (channel != null)
            {
                channel.SetStackLocationNodes(nodes, addNode);
            }
        }
        foreach (var channel in _VirtualReferences)
        {
            if (channel != null)
            {
                channel.SetStackLocationNodes(nodes, addNode);
            }
        }
    }

    /// <summary>
    /// Same channel search as GetRoomObject, using each channel's GetStackObject. The first
    /// non-null result in bank order wins.
    /// </summary>
    public override CBaseObject GetStackObject(CLocationID locationid)
    {
        CBaseObject obj = null;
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
            foreach (var channel in _StandardMicrophones)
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
            foreach (var channel in _VirtualReferences)
            {
                obj = channel.GetStackObject(locationid);
                if (obj != null)
                {
                    break;
                }
            }
        }

        return obj;
    }

    /// <summary>
    /// Returns false for every input. obj is not stored, and stacklocationid is only null-checked.
    /// </summary>
    public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
    {
        var ret = false;
        if (stacklocationid == null)
        {
            return false;
        }

        return ret;
    }

    /// <summary>
    ///     Calls CBaseObject::RemoveObjectAndChildren(CLocationID, bool).
    ///     It will then determine the exact or approximate object to remove from its array if the child.
    /// </summary>
    /// <param name="locationid">CLocationID to search for.</param>
    /// <param name="exactMatch">Used to determine if we are removing an exact match or all that encompass this location.</param>
    public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
    {
        // A null locationid removes nothing, not even in the base.
        if (locationid == null)
        {
            return;
        }

        // The base part is handled before the banks. Each bank then runs on its own, with its own
        // removal flag and its own notification.
        base.RemoveObjectAndChildren(locationid, exactMatch);

        var removedChildren = false;
        for (var i = 0; i < Outputs.Length; i++)
        {
            // An exact path match removes the child whatever exactMatch says. exactMatch only
            // matters for a partial match.
            if (Outputs[i].LocationID.Equals(locationid))
            {
                // The null-forgiving assignment only marks the slot for removal. The refill step
                // below must run before any code touches the array again, because the other
                // loops dereference each element without a null check.
                Outputs[i] = null!;
                removedChildren = true;
            }
            else
            {
                var match = true;
                // Compares every node of the shorter path. For example, a child path of 3 nodes
                // against a target of 2 nodes compares nodes 0 and 1. A prefix match without
                // exactMatch removes the whole child instead of recursing into it.
                for (int j = 0, k = Math.Min(Outputs[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < k; j++)
                {
                    if (!Outputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }

                // The prefix test also matches when the target lies below a child. With child
                // [A,B,C] and target [A,B,C,D], all three compared nodes agree, so without
                // exactMatch the whole child is removed. A shorter target such as [A] likewise
                // matches every child whose path starts with A.
                if (match && !exactMatch)
                {
                    Outputs[i] = null!;
                    removedChildren = true;
                }
                else
                {
                    // Recursion happens when exactMatch is true or when a compared node differs.
                    // In the second case the child's own call finds nothing to remove unless some
                    // path below it matches.
                    Outputs[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
        }
        if (removedChildren)
        {
            // Each freed slot gets a fresh default output with the slot's index, so the array
            // keeps its 8 slots and the others keep their places for the fixed-slot methods.
            for (var i = 0; i < _Outputs.Length; i++)
                if (_Outputs[i] == null) _Outputs[i] = new COutput { ObjectIndex = (uint)i };
            // One notification per bank, raised only if that bank lost a slot. The slot writes
            // went through the getter, so no setter notification was sent for them. The new
            // objects carry only ObjectIndex; neither SetDefaultValues nor SetLocationNodes is
            // called on them here.
            OnPropertyChanged(nameof(Outputs));
        }

        // Reset so that microphone removals are reported apart from output removals.
        removedChildren = false;
        for (var i = 0; i < StandardMicrophones.Length; i++)
        {
            if (StandardMicrophones[i].LocationID.Equals(locationid))
            {
                StandardMicrophones[i] = null!;
                removedChildren = true;
            }
            else
            {
                var match = true;
                for (int j = 0, k = Math.Min(StandardMicrophones[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < k; j++)
                {
                    if (!StandardMicrophones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j]))
                    {
                        match = false;
                        break;
                    }
                }

                if (match && !exactMatch)
                {
                    StandardMicrophones[i] = null!;
                    removedChildren = true;
                }
                else
                {
                    StandardMicrophones[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
        }
        if (removedChildren)
        {
            // Same refill as for outputs: every emptied microphone slot gets a new object with its
            // slot index, keeping all 12 places filled.
            for (var i = 0; i < _StandardMicrophones.Length; i++)
                if (_StandardMicrophones[i] == null) _StandardMicrophones[i] = new CStandardMicrophone { ObjectIndex = (uint)i };
            OnPropertyChanged(nameof(StandardMicrophones));
        }

        // Reset again for the virtual reference bank, which follows the same three-way choice of
        // exact match, prefix match or recursion.
        removedChildren = false;
        for (var i = 0; i < VirtualReferences.Length; i++)
        {
            if (VirtualReferences[i].LocationID.Equals(locationid))
            {
                VirtualReferences[i] = null!;
                removedChildren = true;
            }
            else
            {
                var match = true;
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
                    VirtualReferences[i] = null!;
                    removedChildren = true;
                }
                else
                {
                    VirtualReferences[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            }
        }
        if (removedChildren)
        {
            // Same refill for all 28 virtual reference slots, followed by that bank's own
            // notification.
            for (var i = 0; i < _VirtualReferences.Length; i++)
                if (_VirtualReferences[i] == null) _VirtualReferences[i] = new CVirtualReference { ObjectIndex = (uint)i };
            OnPropertyChanged(nameof(VirtualReferences));
        }
    }

    /// <summary>
    /// Replaces a whole bank by name through its property setter, so the setter's copy and
    /// notification rules apply. A null obj is ignored there, yet ret stays true. A value of the
    /// wrong array type makes the cast throw InvalidCastException at run time.
    /// </summary>
    public override bool SetObjectProperty(string name, dynamic obj)
    {
        bool ret = true;
        switch (name)
        {
            case nameof(Outputs):
                Outputs = (COutput[])obj;
                break;
            case nameof(StandardMicrophones):
                StandardMicrophones = (CStandardMicrophone[])obj;
                break;
            case nameof(VirtualReferences):
                VirtualReferences = (CVirtualReference[])obj;
                break;
            default:
                // Other names go to the base, with obj cast to object because a call through base
                // cannot take a dynamic argument.
                ret = base.SetObjectProperty(name, (object)obj);
                break;
        }
        return ret;
    }

    /// <summary>
    /// Returns the live backing array for a bank name, not a copy. Any other name is answered by
    /// the base.
    /// </summary>
    public override dynamic GetObjectProperty(string name)
    {
        switch (name)
        {
            case nameof(Outputs):
                return Outputs;
            case nameof(StandardMicrophones):
                return StandardMicrophones;
            case nameof(VirtualReferences):
                return VirtualReferences;
        }
        return base.GetObjectProperty(name);
    }

    /// <summary>
    /// Serializes this object to XML.
    /// </summary>
    /// <param name="rootNode">This is the root node for the object being serialized.</param>
    /// <param name="name">
    /// This is an optional name used to identify the object that this one is
    /// being serialized into. An example of this is to print the object name before the objects properties.
    /// If no name is given, the class name will be used.
    /// </param>
    /// <param name="index">
    /// This is the index into the array that this object is to be deserialized into.
    /// </param>
    /// <returns>True is success, False otherwise</returns>
    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
    {
        if (rootNode == null)
        {
            return false;
        }

        bool ret;
        try
        {
            // The element name defaults to Timp128SRDeviceProps or gets the caller's name as a
            // prefix; for example, name Devices gives Devices_Timp128SRDeviceProps.
            var element = new XElement(string.IsNullOrEmpty(name) ? "Timp128SRDeviceProps" : name + "_Timp128SRDeviceProps");

            {
                // XmlArrayIndex is written on every call; FromXml reads an attribute of the same
                // name from the root it is given.
                element.SetAttributeValue("XmlArrayIndex", index);
            }
            // The base writes its part into this element first. On failure the method returns
            // before anything has been added to rootNode.
            ret = base.ToXml(ref element);
            if (!ret)
            {
                return ret;
            }
            // Attributes kept by FromXml are written back, so unknown data survives a load
            // followed by a save.
            foreach (var i in _UnknownAttributes)
            {
                {
                    element.SetAttributeValue(i.Name, i.Value);
                }
            }
            // Each child is written under the bank name with its slot index. Null slots are
            // skipped. The first failing child returns false with rootNode still unchanged,
            // because element is only added at the end.
            if (Outputs[0] != null)
            {
                ret = Outputs[0].ToXml(ref element, nameof(Outputs));
                if (!ret)
                {
                    return ret;
                }
            }
            if (Outputs[1] != null)
            {
                ret = Outputs[1].ToXml(ref element, nameof(Outputs), 1);
                if (!ret)
                {
                    return ret;
                }
            }
            if (Outputs[2] != null)
            {
                ret = Outputs[2].ToXml(ref element, nameof(Outputs), 2);
                if (!ret)
                {
                    return ret;
                }
            }
            if (Outputs[3] != null)
            {
                ret = Outputs[3].ToXml(ref element, nameof(Outputs), 3);
                if (!ret)
                {
                    return ret;
                }
            }
            if (Outputs[4] != null)
            {
                ret = Outputs[4].ToXml(ref element, nameof(Outputs), 4);
                if (!ret)
                {
                    return ret;
                }
            }
            if (Outputs[5] != null)
            {
                ret = Outputs[5].ToXml(ref element, nameof(Outputs), 5);
                if (!ret)
                {
                    return ret;
                }
            }
            if (Outputs[6] != null)
            {
                ret = Outputs[6].ToXml(ref element, nameof(Outputs), 6);
                if (!ret)
                {
                    return ret;
                }
            }
            if (Outputs[7] != null)
            {
                ret = Outputs[7].ToXml(ref element, nameof(Outputs), 7);
                if (!ret)
                {
                    return ret;
                }
            }
            // Microphones come after outputs, with indices 0 to 11.
            if (StandardMicrophones[0] != null)
            {
                ret = StandardMicrophones[0].ToXml(ref element, nameof(StandardMicrophones));
                if (!ret)
                {
                    return ret;
                }
            }
            if (StandardMicrophones[1] != null)
            {
                ret = StandardMicrophones[1].ToXml(ref element, nameof(StandardMicrophones), 1);
                if (!ret)
                {
                    return ret;
                }
            }
            if (StandardMicrophones[2] != null)
            {
                ret = StandardMicrophones[2].ToXml(ref element, nameof(StandardMicrophones), 2);
                if (!ret)
                {
                    return ret;
                }
            }
            if (StandardMicrophones[3] != null)
            {
                ret = StandardMicrophones[3].ToXml(ref element, nameof(StandardMicrophones), 3);
                if (!ret)
                {
                    return ret;
                }
            }
            if (StandardMicrophones[4] != null)
            {
                ret = StandardMicrophones[4].ToXml(ref element, nameof(StandardMicrophones), 4);
                if (!ret)
                {
                    return ret;
                }
            }
            if (StandardMicrophones[5] != null)
            {
                ret = StandardMicrophones[5].ToXml(ref element, nameof(StandardMicrophones), 5);
                if (!ret)
                {
                    return ret;
                }
            }
            if (StandardMicrophones[6] != null)
            {
                ret = StandardMicrophones[6].ToXml(ref element, nameof(StandardMicrophones), 6);
                if (!ret)
                {
                    return ret;
                }
            }
            if (StandardMicrophones[7] != null)
            {
                ret = StandardMicrophones[7].ToXml(ref element, nameof(StandardMicrophones), 7);
                if (!ret)
                {
                    return ret;
                }
            }
            if (StandardMicrophones[8] != null)
            {
                ret = StandardMicrophones[8].ToXml(ref element, nameof(StandardMicrophones), 8);
                if (!ret)
                {
                    return ret;
                }
            }
            if (StandardMicrophones[9] != null)
            {
                ret = StandardMicrophones[9].ToXml(ref element, nameof(StandardMicrophones), 9);
                if (!ret)
                {
                    return ret;
                }
            }
            if (StandardMicrophones[10] != null)
            {
                ret = StandardMicrophones[10].ToXml(ref element, nameof(StandardMicrophones), 10);
                if (!ret)
                {
                    return ret;
                }
            }
            if (StandardMicrophones[11] != null)
            {
                ret = StandardMicrophones[11].ToXml(ref element, nameof(StandardMicrophones), 11);
                if (!ret)
                {
                    return ret;
                }
            }
            // Virtual references come last, with indices 0 to 27.
            if (VirtualReferences[0] != null)
            {
                ret = VirtualReferences[0].ToXml(ref element, nameof(VirtualReferences));
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[1] != null)
            {
                ret = VirtualReferences[1].ToXml(ref element, nameof(VirtualReferences), 1);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[2] != null)
            {
                ret = VirtualReferences[2].ToXml(ref element, nameof(VirtualReferences), 2);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[3] != null)
            {
                ret = VirtualReferences[3].ToXml(ref element, nameof(VirtualReferences), 3);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[4] != null)
            {
                ret = VirtualReferences[4].ToXml(ref element, nameof(VirtualReferences), 4);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[5] != null)
            {
                ret = VirtualReferences[5].ToXml(ref element, nameof(VirtualReferences), 5);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[6] != null)
            {
                ret = VirtualReferences[6].ToXml(ref element, nameof(VirtualReferences), 6);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[7] != null)
            {
                ret = VirtualReferences[7].ToXml(ref element, nameof(VirtualReferences), 7);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[8] != null)
            {
                ret = VirtualReferences[8].ToXml(ref element, nameof(VirtualReferences), 8);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[9] != null)
            {
                ret = VirtualReferences[9].ToXml(ref element, nameof(VirtualReferences), 9);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[10] != null)
            {
                ret = VirtualReferences[10].ToXml(ref element, nameof(VirtualReferences), 10);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[11] != null)
            {
                ret = VirtualReferences[11].ToXml(ref element, nameof(VirtualReferences), 11);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[12] != null)
            {
                ret = VirtualReferences[12].ToXml(ref element, nameof(VirtualReferences), 12);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[13] != null)
            {
                ret = VirtualReferences[13].ToXml(ref element, nameof(VirtualReferences), 13);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[14] != null)
            {
                ret = VirtualReferences[14].ToXml(ref element, nameof(VirtualReferences), 14);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[15] != null)
            {
                ret = VirtualReferences[15].ToXml(ref element, nameof(VirtualReferences), 15);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[16] != null)
            {
                ret = VirtualReferences[16].ToXml(ref element, nameof(VirtualReferences), 16);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[17] != null)
            {
                ret = VirtualReferences[17].ToXml(ref element, nameof(VirtualReferences), 17);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[18] != null)
            {
                ret = VirtualReferences[18].ToXml(ref element, nameof(VirtualReferences), 18);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[19] != null)
            {
                ret = VirtualReferences[19].ToXml(ref element, nameof(VirtualReferences), 19);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[20] != null)
            {
                ret = VirtualReferences[20].ToXml(ref element, nameof(VirtualReferences), 20);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[21] != null)
            {
                ret = VirtualReferences[21].ToXml(ref element, nameof(VirtualReferences), 21);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[22] != null)
            {
                ret = VirtualReferences[22].ToXml(ref element, nameof(VirtualReferences), 22);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[23] != null)
            {
                ret = VirtualReferences[23].ToXml(ref element, nameof(VirtualReferences), 23);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[24] != null)
            {
                ret = VirtualReferences[24].ToXml(ref element, nameof(VirtualReferences), 24);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[25] != null)
            {
                ret = VirtualReferences[25].ToXml(ref element, nameof(VirtualReferences), 25);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[26] != null)
            {
                ret = VirtualReferences[26].ToXml(ref element, nameof(VirtualReferences), 26);
                if (!ret)
                {
                    return ret;
                }
            }
            if (VirtualReferences[27] != null)
            {
                ret = VirtualReferences[27].ToXml(ref element, nameof(VirtualReferences), 27);
                if (!ret)
                {
                    return ret;
                }
            }


            // Unknown elements are appended after all known children, so a document that
            // interleaved them comes back with them grouped at the end.
            foreach (var node in _UnknownNodes)
            {
                element.Add(node);
            }

            // Adding to rootNode is the final step, so the element only appears once every part
            // has succeeded.
            rootNode.Add(element);
        }
        catch (ArgumentException)
        {
            // Only ArgumentException is turned into false; other exception types reach the caller.
            ret = false;
        }

        return ret;
    }

    /// <summary>
    /// Deserializes this object from XML.
    /// </summary>
    /// <param name="rootNode">This is the root node for the object being deserialized.</param>
    /// <param name="name">
    /// This is an optional name usedto identify the object from the xml that is to be deserialized into this one.
    /// An example of this is to find a name before reading the objects properties.
    /// If no name is given, the class name will be used.
    /// </param>
    /// <param name="isCopy">
    /// This is a flag stating if this deserialize is for a copy object.
    /// This should stay false unless you are calling this function from the Copy function.
    /// </param>
    /// <param name="sendNotifications">
    /// This flag controls if this function will send a notification for this property being changed.
    /// If this is from a file, then this should stay false, otherwise if this is from a client that
    /// wants to send out a change then set this to true.
    /// </param>
    /// <returns>True is success</returns>
    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false,
                        bool sendNotifications = true)
    {
        // Runs before the null check, so it is called even when rootNode is null.
        Constants.InitPropertyTypeMapping();
        if (rootNode == null)
        {
            return false;
        }

        bool ret = true;
        uint index = 0;
        // Extras kept from an earlier read are dropped first, so ToXml will write back only what
        // this read found.
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();

        foreach (var attribute in rootNode.Attributes())
        {
            if (attribute.Name.LocalName == "XmlArrayIndex")
            {
                if (!string.IsNullOrEmpty(attribute.Value) && !string.IsNullOrWhiteSpace(attribute.Value))
                {
                    // Parsed with en-US culture so the text reads the same on any machine. Text
                    // that is not a non-negative integer makes Convert throw FormatException or
                    // OverflowException. An empty or blank value is skipped.
                    index = Convert.ToUInt32(attribute.Value, new CultureInfo("en-US"));
                }
            }
            else
            {
                // Every other attribute on the root is kept for ToXml to write back.
                _UnknownAttributes.Add(attribute);
            }
        }


        foreach (XElement element in rootNode.Elements())
        {
            switch (element.Name.LocalName)
            {
                // The base part is accepted under either name and read by the base FromXml with an
                // empty name.
                case "CP2DeviceProps":
                case "CP2DeviceProps_CP2DeviceProps":
                    ret = base.FromXml(element, "", isCopy, sendNotifications);
                    if (!ret)
                    {
                        return ret;
                    }

                    break;
                case nameof(Outputs) + "_Output":
                case nameof(Outputs):
                    // The slot comes from the child element's own XmlArrayIndex. If that attribute
                    // is missing, FirstOrDefault gives null and reading Value throws
                    // NullReferenceException. An index of 8 or more throws
                    // IndexOutOfRangeException. The child reads into the object already in that
                    // slot.
                    index = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                    ret = Outputs[index].FromXml(element, "", isCopy, sendNotifications);
                    // A child failure returns at once, leaving the base and any children read
                    // before it already updated.
                    if (!ret)
                    {
                        return ret;
                    }

                    break;
                case nameof(StandardMicrophones):
                case nameof(StandardMicrophones) + "_StandardMicrophone":
                    // Same slot rules for microphones, with valid indices 0 to 11.
                    index = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                    ret = StandardMicrophones[index].FromXml(element, "", isCopy, sendNotifications);
                    if (!ret)
                    {
                        return ret;
                    }

                    break;
                case nameof(VirtualReferences):
                case nameof(VirtualReferences) + "_VirtualReference":
                    // Same slot rules for virtual references, with valid indices 0 to 27.
                    index = Convert.ToUInt32(element.Attributes("XmlArrayIndex").FirstOrDefault().Value, new CultureInfo("en-US"));
                    ret = VirtualReferences[index].FromXml(element, "", isCopy, sendNotifications);
                    if (!ret)
                    {
                        return ret;
                    }

                    break;
                default:
                    // Unrecognized elements are kept whole and written back by ToXml after the
                    // known children.
                    _UnknownNodes.Add(element);
                    break;
            }
        }

        // Reached only when every element was read. When the read ran with notifications off, the
        // flag is turned back on and one PropertyChanged named after this class is raised. Early
        // returns skip this step.
        if (!sendNotifications)
        {
            _SendNotification = true;
            OnPropertyChanged($"{nameof(CTimp128SRDeviceProps)}");
        }
        return ret;
    }

    /// <summary>
    /// This function clears out UnknownNodes and UnknownAttributes and calls the children to do the same.
    /// </summary>
    public override void ClearExtraNodes()
    {
        // Clears this object's kept extras, then each child's in bank order. Every slot is
        // dereferenced, so all must be filled.
        _UnknownNodes.Clear();
        _UnknownAttributes.Clear();
        Outputs[0].ClearExtraNodes();
        Outputs[1].ClearExtraNodes();
        Outputs[2].ClearExtraNodes();
        Outputs[3].ClearExtraNodes();
        Outputs[4].ClearExtraNodes();
        Outputs[5].ClearExtraNodes();
        Outputs[6].ClearExtraNodes();
        Outputs[7].ClearExtraNodes();
        StandardMicrophones[0].ClearExtraNodes();
        StandardMicrophones[1].ClearExtraNodes();
        StandardMicrophones[2].ClearExtraNodes();
        StandardMicrophones[3].ClearExtraNodes();
        StandardMicrophones[4].ClearExtraNodes();
        StandardMicrophones[5].ClearExtraNodes();
        StandardMicrophones[6].ClearExtraNodes();
        StandardMicrophones[7].ClearExtraNodes();
        StandardMicrophones[8].ClearExtraNodes();
        StandardMicrophones[9].ClearExtraNodes();
        StandardMicrophones[10].ClearExtraNodes();
        StandardMicrophones[11].ClearExtraNodes();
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
    ///     This function is used to recursively search this object for a child object match
    /// </summary>
    /// <param name="locationid">CLocationID object to search for.</param>
    /// <returns>Matching locationid object or null</returns>
    protected override CBaseObject GetObjectFromChild(CLocationID locationid)
    {
        CBaseObject obj = null;

        // The base's children are searched before any bank, and a base match is returned
        // immediately.
        obj = base.GetObjectFromChild(locationid);
        if (obj != null)
        {
            return obj;
        }

        if (obj == null)
        {
            // Each child runs its full GetObject, including its own prefix check, so a child whose
            // path is not a prefix of locationid returns null and the search moves on. The first
            // non-null result in bank order wins.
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
            for (var i = 0; i < _StandardMicrophones.Length; i++)
            {
                obj = StandardMicrophones[i].GetObject(locationid);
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

    protected override dynamic GetRoomObjectFromChild(CLocationID roomlocationid)
    {
        object obj = null;

        // Same order as GetObjectFromChild: base first, then outputs, microphones and virtual
        // references, each asked through GetRoomObject. The first non-null result is returned as
        // dynamic, or null if none match.
        obj = base.GetRoomObjectFromChild(roomlocationid);
        if (obj != null)
        {
            return obj;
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
            for (var i = 0; i < _StandardMicrophones.Length; i++)
            {
                obj = StandardMicrophones[i].GetRoomObject(roomlocationid);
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
}
