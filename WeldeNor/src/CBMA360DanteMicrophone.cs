/*
 * Holds the configuration of one beamforming microphone channel as a bindable object. It has
 * thirty-six scalar settings, each with static range metadata, a validator and a setter that
 * clamps numeric input and raises PropertyChanged. It also owns child objects: one AGC, four
 * Filter slots, one NoiseCancellation, twelve BFZone slots, five meters and a reference location.
 * The constructors fill the arrays, apply defaults and then set meter types; SetValues, Equals,
 * Clone and the XML pair walk the same members. Generic get and set calls carry a numeric property
 * ID and are routed through GetObject, GetRoomObject or GetStackObject, either to this object's
 * own switch or, by dynamic dispatch, to the child that was found. Location paths flow downward
 * from SetLocationNodes and SetRoomLocationNodes into every child, and the lookup methods later
 * match requests against them.
 */
using System.ComponentModel;
using WeldeNor;
using System.Xml.Linq;
using System.Linq;
using System;
using System.Collections.ObjectModel;

namespace WeldeNor
{
/// <summary>
/// A CBMA360DanteMicrophone object.
///</summary>
public class CBMA360DanteMicrophone : CChannelBase, IChannel, INotifyPropertyChanged, IDisposable, IHaveNoiseCancellation, IHaveHDEchoCanceller, IBMA360Config, IBMAZones, IHaveFilters, IHaveAGC
{
    #region Constructor
    /// <summary>
    /// Field initializers have already created the Filter array with four null slots and the BFZone
    /// array with twelve, so the body fills every slot before anything reads it. SetDefaultValues
    /// then resets each child and stamps its ObjectIndex. ExtInitializer runs last, so the meter
    /// types it assigns come after every child's own default reset. The copy constructor and the
    /// XML constructor both chain here, so they start from this same defaulted state.
    /// </summary>
    public CBMA360DanteMicrophone()
        : base()
    {
		// Slots 0 to 3 must hold objects. SetValues, Equals and ClearExtraNodes index them
		// directly, and the location and lookup loops call a method on every slot without a null
		// test.
		Filter[0] = new CFilter();
		Filter[1] = new CFilter();
		Filter[2] = new CFilter();
		Filter[3] = new CFilter();

		// The twelve zone slots, indices 0 to 11, get the same treatment as the filters. BFZone
		// slots beyond 11 appear only when SetRoomObjectByParent, SetValues or FromXml grow the
		// array.
		BFZone[0] = new CBFZone();
		BFZone[1] = new CBFZone();
		BFZone[2] = new CBFZone();
		BFZone[3] = new CBFZone();
		BFZone[4] = new CBFZone();
		BFZone[5] = new CBFZone();
		BFZone[6] = new CBFZone();
		BFZone[7] = new CBFZone();
		BFZone[8] = new CBFZone();
		BFZone[9] = new CBFZone();
		BFZone[10] = new CBFZone();
		BFZone[11] = new CBFZone();

        // Defaults go through the public setters. A new object's backing fields start at 0 or
        // false, so a setter whose default is also 0 or false, such as EchoCancelMode or Bridge,
        // returns at its equality check and raises no PropertyChanged. MixerSelection (0 to 1) and
        // LastBeamOn (false to true) do raise it.
        SetDefaultValues();
        ExtInitializer();
    }

    /// <summary>
    /// this() first builds a fully defaulted object, and SetValues then overwrites it from the
    /// source. ExtInitializer runs a second time so the meter types are assigned again after
    /// SetValues has run on the meter children. A null source is cast to null inside SetValues and
    /// ignored, which leaves a default object.
    /// </summary>
    public CBMA360DanteMicrophone(CBMA360DanteMicrophone bma360dantemicrophone)
        : this()
    {
        SetValues(bma360dantemicrophone);
        ExtInitializer();
    }

    public CBMA360DanteMicrophone(ref XElement rootNode, string name = "")
        : this()
    {
        ToXml(ref rootNode, name);
    }
    #endregion

    #region Properties
    #region Information
    #region DataType
    /// <summary>
    /// SetLocationNodes casts this same enum member to uint and uses it as the Type of the node it
    /// appends for this object.
    /// </summary>
    public override Constants.EDataType DataType { get { return (Constants.EDataType.BMA360DanteMicrophone); } }
    #endregion
    #endregion

    #region Properties
    #region MixerSelection

    #region Get/Set
    /// <summary>
    /// Each scalar setting below follows the same layout: static Max, Min, Default, Increment,
    /// Precision, ReadOnly, ArrayCount, Description and PropertyID getters, a private backing
    /// field, a public setter that clamps, and a validator. For MixerSelection the setter keeps
    /// values in 1..10. ID 13 is the case label that GetValue, SetValue and their room and stack
    /// variants use for this setting.
    /// </summary>
    public static byte MixerSelectionMax { get { return 10; } }
    public static byte MixerSelectionMin { get { return 1; } }
    public static byte MixerSelectionDefault { get { return 1; } }
    public static byte MixerSelectionIncrement { get { return 1; } }
    public static byte MixerSelectionPrecision { get { return 1; } }
    public static bool MixerSelectionReadOnly { get { return false; } }
    public static uint MixerSelectionArrayCount { get { return 0; } }
    public static string MixerSelectionDescription { get { return "The range of this property is the number of gating objects in the device."; } }
    public static uint MixerSelectionPropertyID { get { return 13; } }
    /// <summary>
    /// Holds 0 right after construction, which is below Min, until SetDefaultValues stores 1.
    /// </summary>
    private byte _MixerSelection;
    /// <summary>
    /// Worked case: with 1 stored, assigning 0 passes the equality check, is clamped up to 1,
    /// passes validation, stores 1 again, and PropertyChanged still fires. Assigning 12 stores 10.
    /// Assigning 1 returns at once with no event.
    /// </summary>
    public virtual byte MixerSelection {
        get {
            return (_MixerSelection);
        }
        set {
            // The comparison uses the raw input, before clamping. An out-of-range value that
            // clamps to the current one therefore still reaches the notification.
            if (value == _MixerSelection) {
                return;
            }
             byte wantedValue = value;
             if (value > MixerSelectionMax) {
                wantedValue = MixerSelectionMax;
             }
             if (value < MixerSelectionMin) {
                wantedValue = MixerSelectionMin;
             }
             // With Increment 1, every clamped value passes this check. It only decides anything
             // if Min, Max or Increment change.
             if (IsValidMixerSelection(wantedValue)) {
                 _MixerSelection = wantedValue;
             }
             // Raised even when the validator refused the value, so a listener cannot take the
             // event as proof that the field changed.
             OnPropertyChanged("MixerSelection");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// A value is valid when it lies in Min..Max and its distance from Min is a whole number of
    /// Increments. Max skips the step test, so the top of the range is accepted even when it is not
    /// on a step. With Min 1 and step 1, 7 gives (7 - 1) % 1 = 0 and passes; 11 fails the range
    /// test.
    /// </summary>
    protected static bool IsValidMixerSelection(byte mixerselection)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (mixerselection < MixerSelectionMin || mixerselection > MixerSelectionMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((mixerselection - MixerSelectionMin) % MixerSelectionIncrement != 0) && mixerselection != MixerSelectionMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion MixerSelection

    #region NonLinearProcessing

    #region Get/Set
    /// <summary>
    /// NonLinearProcessing is kept in 0..3, with default 1 and property ID 17.
    /// </summary>
    public static byte NonLinearProcessingMax { get { return 3; } }
    public static byte NonLinearProcessingMin { get { return 0; } }
    public static byte NonLinearProcessingDefault { get { return 1; } }
    public static byte NonLinearProcessingIncrement { get { return 1; } }
    public static byte NonLinearProcessingPrecision { get { return 1; } }
    public static bool NonLinearProcessingReadOnly { get { return false; } }
    public static uint NonLinearProcessingArrayCount { get { return 0; } }
    public static string NonLinearProcessingDescription { get { return "NonLinearProcessing set the type of non linear processing. 0 = off, 1 = soft, 2 = medium, 3 = aggressive."; } }
    public static uint NonLinearProcessingPropertyID { get { return 17; } }
    private byte _NonLinearProcessing;
    /// <summary>
    /// The type is byte and Min is 0, so the lower clamp can never trigger. Only inputs above 3
    /// change; for example, 9 is stored as 3.
    /// </summary>
    public virtual byte NonLinearProcessing {
        get {
            return (_NonLinearProcessing);
        }
        set {
            if (value == _NonLinearProcessing) {
                return;
            }
             byte wantedValue = value;
             if (value > NonLinearProcessingMax) {
                wantedValue = NonLinearProcessingMax;
             }
             if (value < NonLinearProcessingMin) {
                wantedValue = NonLinearProcessingMin;
             }
             if (IsValidNonLinearProcessing(wantedValue)) {
                 _NonLinearProcessing = wantedValue;
             }
             OnPropertyChanged("NonLinearProcessing");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// Returns true for 0..3 and false for 4 and above. With step 1 the remainder test passes for
    /// every value in range.
    /// </summary>
    protected static bool IsValidNonLinearProcessing(byte nonlinearprocessing)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (nonlinearprocessing < NonLinearProcessingMin || nonlinearprocessing > NonLinearProcessingMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((nonlinearprocessing - NonLinearProcessingMin) % NonLinearProcessingIncrement != 0) && nonlinearprocessing != NonLinearProcessingMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion NonLinearProcessing

    #region EchoCancelMode

    #region Get/Set
    /// <summary>
    /// EchoCancelMode uses 0..3, with default 0 and property ID 97.
    /// </summary>
    public static byte EchoCancelModeMax { get { return 3; } }
    public static byte EchoCancelModeMin { get { return 0; } }
    public static byte EchoCancelModeDefault { get { return 0; } }
    public static byte EchoCancelModeIncrement { get { return 1; } }
    public static byte EchoCancelModePrecision { get { return 1; } }
    public static bool EchoCancelModeReadOnly { get { return false; } }
    public static uint EchoCancelModeArrayCount { get { return 0; } }
    public static string EchoCancelModeDescription { get { return "EchoCancelMode will set the echo cancellation mode. 0 = mono, 1 = stereo, 2 = spatial, 3 = auto echo cancellation"; } }
    public static uint EchoCancelModePropertyID { get { return 97; } }
    private byte _EchoCancelMode;
    /// <summary>
    /// The default 0 equals the field's initial value, so the constructor's default assignment
    /// returns at the equality check and raises no event. Inputs above 3 are stored as 3.
    /// </summary>
    public virtual byte EchoCancelMode {
        get {
            return (_EchoCancelMode);
        }
        set {
            if (value == _EchoCancelMode) {
                return;
            }
             byte wantedValue = value;
             if (value > EchoCancelModeMax) {
                wantedValue = EchoCancelModeMax;
             }
             if (value < EchoCancelModeMin) {
                wantedValue = EchoCancelModeMin;
             }
             if (IsValidEchoCancelMode(wantedValue)) {
                 _EchoCancelMode = wantedValue;
             }
             OnPropertyChanged("EchoCancelMode");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// Returns true for 0..3. The step test passes for every integer because Increment is 1.
    /// </summary>
    protected static bool IsValidEchoCancelMode(byte echocancelmode)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (echocancelmode < EchoCancelModeMin || echocancelmode > EchoCancelModeMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((echocancelmode - EchoCancelModeMin) % EchoCancelModeIncrement != 0) && echocancelmode != EchoCancelModeMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion EchoCancelMode

    #region MuteColor

    #region Get/Set
    /// <summary>
    /// MuteColor uses 1..8, with default 1 and ID 266; 0 lies outside its range.
    /// </summary>
    public static byte MuteColorMax { get { return 8; } }
    public static byte MuteColorMin { get { return 1; } }
    public static byte MuteColorDefault { get { return 1; } }
    public static byte MuteColorIncrement { get { return 1; } }
    public static byte MuteColorPrecision { get { return 1; } }
    public static bool MuteColorReadOnly { get { return false; } }
    public static uint MuteColorArrayCount { get { return 0; } }
    public static string MuteColorDescription { get { return "MuteColor will specify an enumeration of the color used when mute is on."; } }
    public static uint MuteColorPropertyID { get { return 266; } }
    private byte _MuteColor;
    /// <summary>
    /// 0 is raised to 1, and 9 or more is lowered to 8, before validation. Any value stored through
    /// this setter is therefore in 1..8.
    /// </summary>
    public virtual byte MuteColor {
        get {
            return (_MuteColor);
        }
        set {
            if (value == _MuteColor) {
                return;
            }
             byte wantedValue = value;
             if (value > MuteColorMax) {
                wantedValue = MuteColorMax;
             }
             if (value < MuteColorMin) {
                wantedValue = MuteColorMin;
             }
             if (IsValidMuteColor(wantedValue)) {
                 _MuteColor = wantedValue;
             }
             OnPropertyChanged("MuteColor");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// Min is subtracted before the step test, so 1 maps to 0 and 8 maps to 7; both divide evenly
    /// by step 1.
    /// </summary>
    protected static bool IsValidMuteColor(byte mutecolor)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (mutecolor < MuteColorMin || mutecolor > MuteColorMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((mutecolor - MuteColorMin) % MuteColorIncrement != 0) && mutecolor != MuteColorMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion MuteColor

    #region UnmuteColor

    #region Get/Set
    /// <summary>
    /// UnmuteColor shares MuteColor's 1..8 range but defaults to 5. Its ID is 267.
    /// </summary>
    public static byte UnmuteColorMax { get { return 8; } }
    public static byte UnmuteColorMin { get { return 1; } }
    public static byte UnmuteColorDefault { get { return 5; } }
    public static byte UnmuteColorIncrement { get { return 1; } }
    public static byte UnmuteColorPrecision { get { return 1; } }
    public static bool UnmuteColorReadOnly { get { return false; } }
    public static uint UnmuteColorArrayCount { get { return 0; } }
    public static string UnmuteColorDescription { get { return "UnmuteColor will state the RGB color used when mute is off."; } }
    public static uint UnmuteColorPropertyID { get { return 267; } }
    private byte _UnmuteColor;
    /// <summary>
    /// Same clamp as MuteColor: 0 becomes 1 and 200 becomes 8. SetDefaultValues moves the field
    /// from 0 to 5, which raises PropertyChanged.
    /// </summary>
    public virtual byte UnmuteColor {
        get {
            return (_UnmuteColor);
        }
        set {
            if (value == _UnmuteColor) {
                return;
            }
             byte wantedValue = value;
             if (value > UnmuteColorMax) {
                wantedValue = UnmuteColorMax;
             }
             if (value < UnmuteColorMin) {
                wantedValue = UnmuteColorMin;
             }
             if (IsValidUnmuteColor(wantedValue)) {
                 _UnmuteColor = wantedValue;
             }
             OnPropertyChanged("UnmuteColor");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for 1..8. For example, 5 gives (5 - 1) % 1 = 0; 0 and 9 fail the range test.
    /// </summary>
    protected static bool IsValidUnmuteColor(byte unmutecolor)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (unmutecolor < UnmuteColorMin || unmutecolor > UnmuteColorMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((unmutecolor - UnmuteColorMin) % UnmuteColorIncrement != 0) && unmutecolor != UnmuteColorMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion UnmuteColor

    #region PoeSwitchPosition

    #region Get/Set
    /// <summary>
    /// PoeSwitchPosition is a two-state byte, 0 or 1, with default 0 and ID 268.
    /// </summary>
    public static byte PoeSwitchPositionMax { get { return 1; } }
    public static byte PoeSwitchPositionMin { get { return 0; } }
    public static byte PoeSwitchPositionDefault { get { return 0; } }
    public static byte PoeSwitchPositionIncrement { get { return 1; } }
    public static byte PoeSwitchPositionPrecision { get { return 1; } }
    public static bool PoeSwitchPositionReadOnly { get { return false; } }
    public static uint PoeSwitchPositionArrayCount { get { return 0; } }
    public static string PoeSwitchPositionDescription { get { return "PoeSwitchPosition will state whether the switch is in the PoE position or in the PLink position"; } }
    public static uint PoeSwitchPositionPropertyID { get { return 268; } }
    private byte _PoeSwitchPosition;
    /// <summary>
    /// Any input of 2 or more is stored as 1; 0 and 1 pass unchanged.
    /// </summary>
    public virtual byte PoeSwitchPosition {
        get {
            return (_PoeSwitchPosition);
        }
        set {
            if (value == _PoeSwitchPosition) {
                return;
            }
             byte wantedValue = value;
             if (value > PoeSwitchPositionMax) {
                wantedValue = PoeSwitchPositionMax;
             }
             if (value < PoeSwitchPositionMin) {
                wantedValue = PoeSwitchPositionMin;
             }
             if (IsValidPoeSwitchPosition(wantedValue)) {
                 _PoeSwitchPosition = wantedValue;
             }
             OnPropertyChanged("PoeSwitchPosition");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True only for 0 and 1. With Max 1, the Max exemption from the step test changes nothing
    /// here.
    /// </summary>
    protected static bool IsValidPoeSwitchPosition(byte poeswitchposition)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (poeswitchposition < PoeSwitchPositionMin || poeswitchposition > PoeSwitchPositionMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((poeswitchposition - PoeSwitchPositionMin) % PoeSwitchPositionIncrement != 0) && poeswitchposition != PoeSwitchPositionMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion PoeSwitchPosition

    #region MuteBrightness

    #region Get/Set
    /// <summary>
    /// MuteBrightness takes 0..3, with default 1 and ID 270.
    /// </summary>
    public static byte MuteBrightnessMax { get { return 3; } }
    public static byte MuteBrightnessMin { get { return 0; } }
    public static byte MuteBrightnessDefault { get { return 1; } }
    public static byte MuteBrightnessIncrement { get { return 1; } }
    public static byte MuteBrightnessPrecision { get { return 1; } }
    public static bool MuteBrightnessReadOnly { get { return false; } }
    public static uint MuteBrightnessArrayCount { get { return 0; } }
    public static string MuteBrightnessDescription { get { return "Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low"; } }
    public static uint MuteBrightnessPropertyID { get { return 270; } }
    private byte _MuteBrightness;
    /// <summary>
    /// An input of 5 is clamped to 3. The byte type already rules out values below Min 0.
    /// </summary>
    public virtual byte MuteBrightness {
        get {
            return (_MuteBrightness);
        }
        set {
            if (value == _MuteBrightness) {
                return;
            }
             byte wantedValue = value;
             if (value > MuteBrightnessMax) {
                wantedValue = MuteBrightnessMax;
             }
             if (value < MuteBrightnessMin) {
                wantedValue = MuteBrightnessMin;
             }
             if (IsValidMuteBrightness(wantedValue)) {
                 _MuteBrightness = wantedValue;
             }
             OnPropertyChanged("MuteBrightness");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for 0..3; every in-range value is a whole number of unit steps from 0.
    /// </summary>
    protected static bool IsValidMuteBrightness(byte mutebrightness)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (mutebrightness < MuteBrightnessMin || mutebrightness > MuteBrightnessMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((mutebrightness - MuteBrightnessMin) % MuteBrightnessIncrement != 0) && mutebrightness != MuteBrightnessMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion MuteBrightness

    #region UnMuteBrightness

    #region Get/Set
    /// <summary>
    /// UnMuteBrightness has the same 0..3 range and default 1 as MuteBrightness, but its own ID,
    /// 271.
    /// </summary>
    public static byte UnMuteBrightnessMax { get { return 3; } }
    public static byte UnMuteBrightnessMin { get { return 0; } }
    public static byte UnMuteBrightnessDefault { get { return 1; } }
    public static byte UnMuteBrightnessIncrement { get { return 1; } }
    public static byte UnMuteBrightnessPrecision { get { return 1; } }
    public static bool UnMuteBrightnessReadOnly { get { return false; } }
    public static uint UnMuteBrightnessArrayCount { get { return 0; } }
    public static string UnMuteBrightnessDescription { get { return "Brightness is an enumeration of how bright an LED can be. 0 = off; 1 = high; 2 = medium; 3 = low"; } }
    public static uint UnMuteBrightnessPropertyID { get { return 271; } }
    private byte _UnMuteBrightness;
    /// <summary>
    /// As with MuteBrightness, only inputs above 3 are changed, and the event fires for any input
    /// that differs from the stored value.
    /// </summary>
    public virtual byte UnMuteBrightness {
        get {
            return (_UnMuteBrightness);
        }
        set {
            if (value == _UnMuteBrightness) {
                return;
            }
             byte wantedValue = value;
             if (value > UnMuteBrightnessMax) {
                wantedValue = UnMuteBrightnessMax;
             }
             if (value < UnMuteBrightnessMin) {
                wantedValue = UnMuteBrightnessMin;
             }
             if (IsValidUnMuteBrightness(wantedValue)) {
                 _UnMuteBrightness = wantedValue;
             }
             OnPropertyChanged("UnMuteBrightness");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// Accepts 0..3; 4 and above fail the range test.
    /// </summary>
    protected static bool IsValidUnMuteBrightness(byte unmutebrightness)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (unmutebrightness < UnMuteBrightnessMin || unmutebrightness > UnMuteBrightnessMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((unmutebrightness - UnMuteBrightnessMin) % UnMuteBrightnessIncrement != 0) && unmutebrightness != UnMuteBrightnessMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion UnMuteBrightness

    #region MuteLedBlinkMode

    #region Get/Set
    /// <summary>
    /// MuteLedBlinkMode is 0 or 1, with default 0 and ID 272.
    /// </summary>
    public static byte MuteLedBlinkModeMax { get { return 1; } }
    public static byte MuteLedBlinkModeMin { get { return 0; } }
    public static byte MuteLedBlinkModeDefault { get { return 0; } }
    public static byte MuteLedBlinkModeIncrement { get { return 1; } }
    public static byte MuteLedBlinkModePrecision { get { return 1; } }
    public static bool MuteLedBlinkModeReadOnly { get { return false; } }
    public static uint MuteLedBlinkModeArrayCount { get { return 0; } }
    public static string MuteLedBlinkModeDescription { get { return "MuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on."; } }
    public static uint MuteLedBlinkModePropertyID { get { return 272; } }
    private byte _MuteLedBlinkMode;
    /// <summary>
    /// Inputs above 1 are stored as 1.
    /// </summary>
    public virtual byte MuteLedBlinkMode {
        get {
            return (_MuteLedBlinkMode);
        }
        set {
            if (value == _MuteLedBlinkMode) {
                return;
            }
             byte wantedValue = value;
             if (value > MuteLedBlinkModeMax) {
                wantedValue = MuteLedBlinkModeMax;
             }
             if (value < MuteLedBlinkModeMin) {
                wantedValue = MuteLedBlinkModeMin;
             }
             if (IsValidMuteLedBlinkMode(wantedValue)) {
                 _MuteLedBlinkMode = wantedValue;
             }
             OnPropertyChanged("MuteLedBlinkMode");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for 0 and 1 only.
    /// </summary>
    protected static bool IsValidMuteLedBlinkMode(byte muteledblinkmode)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (muteledblinkmode < MuteLedBlinkModeMin || muteledblinkmode > MuteLedBlinkModeMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((muteledblinkmode - MuteLedBlinkModeMin) % MuteLedBlinkModeIncrement != 0) && muteledblinkmode != MuteLedBlinkModeMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion MuteLedBlinkMode

    #region PoeSwitchError

    #region Get/Set
    /// <summary>
    /// For the bool settings, the Max, Min and Increment getters return bools. The setter below
    /// does not read them.
    /// </summary>
    public static bool PoeSwitchErrorMax { get { return true; } }
    public static bool PoeSwitchErrorMin { get { return false; } }
    public static bool PoeSwitchErrorDefault { get { return false; } }
    public static bool PoeSwitchErrorIncrement { get { return true; } }
    public static byte PoeSwitchErrorPrecision { get { return 1; } }
    public static bool PoeSwitchErrorReadOnly { get { return false; } }
    public static uint PoeSwitchErrorArrayCount { get { return 0; } }
    public static string PoeSwitchErrorDescription { get { return "PoeSwitchError will be true then the user has the CT BFM PoE switch in the wrong position to properly power the unit."; } }
    public static uint PoeSwitchErrorPropertyID { get { return 274; } }
    private bool _PoeSwitchError;
    /// <summary>
    /// There is no clamping step. A bool input goes straight to the validator and is stored unless
    /// it equals the current value.
    /// </summary>
    public virtual bool PoeSwitchError {
        get {
            return (_PoeSwitchError);
        }
        set {
            if (value == _PoeSwitchError) {
                return;
            }
             bool wantedValue = value;
             if (IsValidPoeSwitchError(wantedValue)) {
                 _PoeSwitchError = wantedValue;
             }
             OnPropertyChanged("PoeSwitchError");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// A bool is always false or true, so the condition never holds and this returns true for every
    /// input. The setter therefore stores every new value.
    /// </summary>
    protected static bool IsValidPoeSwitchError(bool poeswitcherror)
    {
        //Start with a true result, then validate
        bool result = true;

		//Check to make sure it is a valid value and then return the result
		if (poeswitcherror != false && poeswitcherror != true)
		{
			result = false;
		}

        return result;
    }
    #endregion

    #endregion PoeSwitchError

    #region PoeInjectorError

    #region Get/Set
    /// <summary>
    /// PoeInjectorError follows the same pattern as PoeSwitchError: bool, default false, ID 275.
    /// </summary>
    public static bool PoeInjectorErrorMax { get { return true; } }
    public static bool PoeInjectorErrorMin { get { return false; } }
    public static bool PoeInjectorErrorDefault { get { return false; } }
    public static bool PoeInjectorErrorIncrement { get { return true; } }
    public static byte PoeInjectorErrorPrecision { get { return 1; } }
    public static bool PoeInjectorErrorReadOnly { get { return false; } }
    public static uint PoeInjectorErrorArrayCount { get { return 0; } }
    public static string PoeInjectorErrorDescription { get { return "PoeInjectorError will be true when the PoE injector does not supply enough power."; } }
    public static uint PoeInjectorErrorPropertyID { get { return 275; } }
    private bool _PoeInjectorError;
    /// <summary>
    /// Assigning the stored value returns without an event. Assigning the other value stores it and
    /// raises PropertyChanged.
    /// </summary>
    public virtual bool PoeInjectorError {
        get {
            return (_PoeInjectorError);
        }
        set {
            if (value == _PoeInjectorError) {
                return;
            }
             bool wantedValue = value;
             if (IsValidPoeInjectorError(wantedValue)) {
                 _PoeInjectorError = wantedValue;
             }
             OnPropertyChanged("PoeInjectorError");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// As with the other bool validators, the result is true for both inputs.
    /// </summary>
    protected static bool IsValidPoeInjectorError(bool poeinjectorerror)
    {
        //Start with a true result, then validate
        bool result = true;

		//Check to make sure it is a valid value and then return the result
		if (poeinjectorerror != false && poeinjectorerror != true)
		{
			result = false;
		}

        return result;
    }
    #endregion

    #endregion PoeInjectorError

    #region PoeInjectorPower

    #region Get/Set
    /// <summary>
    /// PoeInjectorPower spans the whole byte range, 0..255, with default 0 and ID 277.
    /// </summary>
    public static byte PoeInjectorPowerMax { get { return 255; } }
    public static byte PoeInjectorPowerMin { get { return 0; } }
    public static byte PoeInjectorPowerDefault { get { return 0; } }
    public static byte PoeInjectorPowerIncrement { get { return 1; } }
    public static byte PoeInjectorPowerPrecision { get { return 1; } }
    public static bool PoeInjectorPowerReadOnly { get { return false; } }
    public static uint PoeInjectorPowerArrayCount { get { return 0; } }
    public static string PoeInjectorPowerDescription { get { return "PoeInjectorPower will show the current power coming from the PoE Injector."; } }
    public static uint PoeInjectorPowerPropertyID { get { return 277; } }
    private byte _PoeInjectorPower;
    /// <summary>
    /// Min and Max are the byte limits, so neither clamp can change the value and every new input
    /// is stored.
    /// </summary>
    public virtual byte PoeInjectorPower {
        get {
            return (_PoeInjectorPower);
        }
        set {
            if (value == _PoeInjectorPower) {
                return;
            }
             byte wantedValue = value;
             if (value > PoeInjectorPowerMax) {
                wantedValue = PoeInjectorPowerMax;
             }
             if (value < PoeInjectorPowerMin) {
                wantedValue = PoeInjectorPowerMin;
             }
             if (IsValidPoeInjectorPower(wantedValue)) {
                 _PoeInjectorPower = wantedValue;
             }
             OnPropertyChanged("PoeInjectorPower");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// Every byte passes: 0..255 is in range, and step 1 divides every distance from 0.
    /// </summary>
    protected static bool IsValidPoeInjectorPower(byte poeinjectorpower)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (poeinjectorpower < PoeInjectorPowerMin || poeinjectorpower > PoeInjectorPowerMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((poeinjectorpower - PoeInjectorPowerMin) % PoeInjectorPowerIncrement != 0) && poeinjectorpower != PoeInjectorPowerMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion PoeInjectorPower

    #region CeilingHeight

    #region Get/Set
    /// <summary>
    /// CeilingHeight is a decimal in 7.000..20.000 with steps of 0.010, default 10.00 and ID 317.
    /// </summary>
    public static decimal CeilingHeightMax { get { return 20.000m; } }
    public static decimal CeilingHeightMin { get { return 7.000m; } }
    public static decimal CeilingHeightDefault { get { return 10.00m; } }
    public static decimal CeilingHeightIncrement { get { return 0.010m; } }
    public static byte CeilingHeightPrecision { get { return 1; } }
    public static bool CeilingHeightReadOnly { get { return false; } }
    public static uint CeilingHeightArrayCount { get { return 0; } }
    public static string CeilingHeightDescription { get { return "CeilingHeight will store the height of the ceiling."; } }
    public static uint CeilingHeightPropertyID { get { return 317; } }
    private decimal _CeilingHeight;
    /// <summary>
    /// Inputs above 20 become 20 and inputs below 7 become 7; for example, 25.5 stores 20.000. A
    /// value off the 0.01 grid, such as 10.005, is refused by the validator, so the old value stays
    /// while PropertyChanged still fires.
    /// </summary>
    public virtual decimal CeilingHeight {
        get {
            return (_CeilingHeight);
        }
        set {
            if (value == _CeilingHeight) {
                return;
            }
             decimal wantedValue = value;
             if (value > CeilingHeightMax) {
                wantedValue = CeilingHeightMax;
             }
             if (value < CeilingHeightMin) {
                wantedValue = CeilingHeightMin;
             }
             if (IsValidCeilingHeight(wantedValue)) {
                 _CeilingHeight = wantedValue;
             }
             OnPropertyChanged("CeilingHeight");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// Works in thousandths as Int64 so the remainder is exact. 10.25 becomes 10250, which lies
    /// inside 7000..20000, and 10250 % 10 = 0, so it passes. 10.005 becomes 10005, and 10005 % 10 =
    /// 5, so it fails. The bounds and step here are the literals 7, 20 and 0.01, not the getters.
    /// Changing only the getters would make the setter clamp to one range while this tests another.
    /// </summary>
    protected static bool IsValidCeilingHeight(decimal ceilingheight)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (Convert.ToInt64((ceilingheight * 1000)) < Convert.ToInt64(((decimal)7 * 1000)) || Convert.ToInt64((ceilingheight * 1000)) > Convert.ToInt64(((decimal)20 * 1000))) {
			//Value does not fall in the range
			result = false;
        }
        else if ((Convert.ToInt64((ceilingheight * 1000)) % Convert.ToInt64(((decimal)0.01 * 1000))) != 0 && (ceilingheight != CeilingHeightMax)) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion CeilingHeight

    #region BeamRotation

    #region Get/Set
    /// <summary>
    /// BeamRotation is a signed short in -180..180, with default 0 and ID 318.
    /// </summary>
    public static short BeamRotationMax { get { return 180; } }
    public static short BeamRotationMin { get { return -180; } }
    public static short BeamRotationDefault { get { return 0; } }
    public static short BeamRotationIncrement { get { return 1; } }
    public static byte BeamRotationPrecision { get { return 1; } }
    public static bool BeamRotationReadOnly { get { return false; } }
    public static uint BeamRotationArrayCount { get { return 0; } }
    public static string BeamRotationDescription { get { return "BeamRotation will state the rotation of the beams"; } }
    public static uint BeamRotationPropertyID { get { return 318; } }
    private short _BeamRotation;
    /// <summary>
    /// Backing fields for LocateTimeout, CoveragePattern and CoverageSize, whose properties follow
    /// this region.
    /// </summary>
    private uint _LocateTimeout;
    private ushort _CoveragePattern;
    private byte _CoverageSize;
    /// <summary>
    /// 200 is stored as 180 and -190 as -180. Any short inside the range is accepted as it is.
    /// </summary>
    public virtual short BeamRotation {
        get {
            return (_BeamRotation);
        }
        set {
            if (value == _BeamRotation) {
                return;
            }
             short wantedValue = value;
             if (value > BeamRotationMax) {
                wantedValue = BeamRotationMax;
             }
             if (value < BeamRotationMin) {
                wantedValue = BeamRotationMin;
             }
             if (IsValidBeamRotation(wantedValue)) {
                 _BeamRotation = wantedValue;
             }
             OnPropertyChanged("BeamRotation");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// Subtracting Min shifts -180..180 to 0..360 before the step test. With step 1, only the range
    /// check can fail.
    /// </summary>
    protected static bool IsValidBeamRotation(short beamrotation)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (beamrotation < BeamRotationMin || beamrotation > BeamRotationMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((beamrotation - BeamRotationMin) % BeamRotationIncrement != 0) && beamrotation != BeamRotationMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion BeamRotation

    /// <summary>
    /// LocateTimeout is how long, in seconds, the device shows that it is being located. A value outside LocateTimeoutMin..LocateTimeoutMax is clamped.
    /// </summary>
    public virtual uint LocateTimeout
    {
        get { return _LocateTimeout; }
        // Same shape as the setters above: an equality check on the raw value, a clamp to 1..60,
        // validation, storing and notification. 0 becomes 1 and 90 becomes 60.
        set
        {
            if (value == _LocateTimeout) return;
            uint temp = value;
            if (temp > LocateTimeoutMax) temp = LocateTimeoutMax;
            if (temp < LocateTimeoutMin) temp = LocateTimeoutMin;
            // This validator checks only the range; it has no step test.
            if (IsValidLocateTimeout(temp))
            {
                _LocateTimeout = temp;
            }
            // Fires even when the clamped value equals the old one, for example when 0 is assigned
            // while 1 is stored.
            OnPropertyChanged("LocateTimeout");
        }
    }
    /// <summary>
    /// This metadata has no Precision, ReadOnly, ArrayCount or Description getter, and PropertyID
    /// comes from Constants.EProperty instead of a literal. The default 30 lies inside 1..60.
    /// </summary>
    public static uint LocateTimeoutMax { get { return 60; } }
    public static uint LocateTimeoutMin { get { return 1; } }
    public static uint LocateTimeoutDefault { get { return 30; } }
    public static uint LocateTimeoutIncrement { get { return 1; } }
    public static uint LocateTimeoutPropertyID { get { return (uint)Constants.EProperty.LocateTimeout; } }
    /// <summary>
    /// Inclusive at both ends, so 1 and 60 are valid and 0 or 61 are not.
    /// </summary>
    protected static bool IsValidLocateTimeout(uint locatetimeout)
    {
        return locatetimeout >= LocateTimeoutMin && locatetimeout <= LocateTimeoutMax;
    }
    /// <summary>
    /// CoveragePattern is the shape of the area the beams cover (see EBMA360CoveragePattern). A value outside CoveragePatternMin..CoveragePatternMax is clamped.
    /// </summary>
    public virtual ushort CoveragePattern
    {
        get { return _CoveragePattern; }
        // Clamps to the span between the numeric values of EBMA360CoveragePattern.Circle and
        // SemiCircle. A ushort above that span becomes SemiCircle's value and one below becomes
        // Circle's value.
        set
        {
            if (value == _CoveragePattern) return;
            ushort temp = value;
            if (temp > CoveragePatternMax) temp = CoveragePatternMax;
            if (temp < CoveragePatternMin) temp = CoveragePatternMin;
            if (IsValidCoveragePattern(temp))
            {
                _CoveragePattern = temp;
            }
            OnPropertyChanged("CoveragePattern");
        }
    }
    /// <summary>
    /// The bounds and the default are enum members cast to ushort, so reordering or renumbering
    /// that enum moves the accepted range.
    /// </summary>
    public static ushort CoveragePatternMax { get { return (ushort)EBMA360CoveragePattern.SemiCircle; } }
    public static ushort CoveragePatternMin { get { return (ushort)EBMA360CoveragePattern.Circle; } }
    public static ushort CoveragePatternDefault { get { return (ushort)EBMA360CoveragePattern.Circle; } }
    public static ushort CoveragePatternIncrement { get { return 1; } }
    public static uint CoveragePatternPropertyID { get { return (uint)Constants.EProperty.CoveragePattern; } }
    /// <summary>
    /// Range check only. Every ushort between Circle and SemiCircle inclusive is accepted, whether
    /// or not the enum names it.
    /// </summary>
    protected static bool IsValidCoveragePattern(ushort coveragepattern)
    {
        return coveragepattern >= CoveragePatternMin && coveragepattern <= CoveragePatternMax;
    }
    /// <summary>
    /// CoverageSize is the size of the area the beams cover. A value outside CoverageSizeMin..CoverageSizeMax is clamped.
    /// </summary>
    public virtual byte CoverageSize
    {
        get { return _CoverageSize; }
        // Min and Max are byte.MinValue and byte.MaxValue, so the clamps never change the input
        // and every new byte is stored.
        set
        {
            if (value == _CoverageSize) return;
            byte temp = value;
            if (temp > CoverageSizeMax) temp = CoverageSizeMax;
            if (temp < CoverageSizeMin) temp = CoverageSizeMin;
            if (IsValidCoverageSize(temp))
            {
                _CoverageSize = temp;
            }
            OnPropertyChanged("CoverageSize");
        }
    }
    /// <summary>
    /// The default 0 equals the field's initial value, so the default assignment in
    /// SetDefaultValues raises no event.
    /// </summary>
    public static byte CoverageSizeMax { get { return byte.MaxValue; } }
    public static byte CoverageSizeMin { get { return byte.MinValue; } }
    public static byte CoverageSizeDefault { get { return 0; } }
    public static byte CoverageSizeIncrement { get { return 1; } }
    public static uint CoverageSizePropertyID { get { return (uint)Constants.EProperty.CoverageSize; } }
    /// <summary>
    /// True for every byte, since the range is the whole type.
    /// </summary>
    protected static bool IsValidCoverageSize(byte coveragesize)
    {
        return coveragesize >= CoverageSizeMin && coveragesize <= CoverageSizeMax;
    }

    #region MeasurementUnits

    #region Get/Set
    /// <summary>
    /// MeasurementUnits is 0 or 1, with default 0 and ID 319.
    /// </summary>
    public static byte MeasurementUnitsMax { get { return 1; } }
    public static byte MeasurementUnitsMin { get { return 0; } }
    public static byte MeasurementUnitsDefault { get { return 0; } }
    public static byte MeasurementUnitsIncrement { get { return 1; } }
    public static byte MeasurementUnitsPrecision { get { return 1; } }
    public static bool MeasurementUnitsReadOnly { get { return false; } }
    public static uint MeasurementUnitsArrayCount { get { return 0; } }
    public static string MeasurementUnitsDescription { get { return "MeasurementUnits will hold the type of measurements. 0=feet, 1=meters."; } }
    public static uint MeasurementUnitsPropertyID { get { return 319; } }
    private byte _MeasurementUnits;
    /// <summary>
    /// Inputs of 2 or more become 1.
    /// </summary>
    public virtual byte MeasurementUnits {
        get {
            return (_MeasurementUnits);
        }
        set {
            if (value == _MeasurementUnits) {
                return;
            }
             byte wantedValue = value;
             if (value > MeasurementUnitsMax) {
                wantedValue = MeasurementUnitsMax;
             }
             if (value < MeasurementUnitsMin) {
                wantedValue = MeasurementUnitsMin;
             }
             if (IsValidMeasurementUnits(wantedValue)) {
                 _MeasurementUnits = wantedValue;
             }
             OnPropertyChanged("MeasurementUnits");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for 0 and 1 only.
    /// </summary>
    protected static bool IsValidMeasurementUnits(byte measurementunits)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (measurementunits < MeasurementUnitsMin || measurementunits > MeasurementUnitsMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((measurementunits - MeasurementUnitsMin) % MeasurementUnitsIncrement != 0) && measurementunits != MeasurementUnitsMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion MeasurementUnits

    #region BuzzCut

    #region Get/Set
    /// <summary>
    /// BuzzCut takes 0..3, with default 1 and ID 320.
    /// </summary>
    public static byte BuzzCutMax { get { return 3; } }
    public static byte BuzzCutMin { get { return 0; } }
    public static byte BuzzCutDefault { get { return 1; } }
    public static byte BuzzCutIncrement { get { return 1; } }
    public static byte BuzzCutPrecision { get { return 1; } }
    public static bool BuzzCutReadOnly { get { return false; } }
    public static uint BuzzCutArrayCount { get { return 0; } }
    public static string BuzzCutDescription { get { return "BuzzCut will specify the type of buzz or hum to remove. 0=off; 1=auto; 2=60Hz; 3=50Hz"; } }
    public static uint BuzzCutPropertyID { get { return 320; } }
    private byte _BuzzCut;
    /// <summary>
    /// 4 and above become 3. SetDefaultValues moves a new object's 0 to 1, which raises the event.
    /// </summary>
    public virtual byte BuzzCut {
        get {
            return (_BuzzCut);
        }
        set {
            if (value == _BuzzCut) {
                return;
            }
             byte wantedValue = value;
             if (value > BuzzCutMax) {
                wantedValue = BuzzCutMax;
             }
             if (value < BuzzCutMin) {
                wantedValue = BuzzCutMin;
             }
             if (IsValidBuzzCut(wantedValue)) {
                 _BuzzCut = wantedValue;
             }
             OnPropertyChanged("BuzzCut");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for 0..3.
    /// </summary>
    protected static bool IsValidBuzzCut(byte buzzcut)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (buzzcut < BuzzCutMin || buzzcut > BuzzCutMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((buzzcut - BuzzCutMin) % BuzzCutIncrement != 0) && buzzcut != BuzzCutMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion BuzzCut

    #region BeamPattern

    #region Get/Set
    /// <summary>
    /// BeamPattern is a ushort in 101..10000, with default 205 and ID 323.
    /// </summary>
    public static ushort BeamPatternMax { get { return 10000; } }
    public static ushort BeamPatternMin { get { return 101; } }
    public static ushort BeamPatternDefault { get { return 205; } }
    public static ushort BeamPatternIncrement { get { return 1; } }
    public static byte BeamPatternPrecision { get { return 1; } }
    public static bool BeamPatternReadOnly { get { return false; } }
    public static uint BeamPatternArrayCount { get { return 0; } }
    public static string BeamPatternDescription { get { return "BeamPattern will hold the ID of the beam pattern."; } }
    public static uint BeamPatternPropertyID { get { return 323; } }
    private ushort _BeamPattern;
    /// <summary>
    /// Both clamps can act here: 0 becomes 101 and 20000 becomes 10000, while 205 or any other
    /// in-range number is stored as it is.
    /// </summary>
    public virtual ushort BeamPattern {
        get {
            return (_BeamPattern);
        }
        set {
            if (value == _BeamPattern) {
                return;
            }
             ushort wantedValue = value;
             if (value > BeamPatternMax) {
                wantedValue = BeamPatternMax;
             }
             if (value < BeamPatternMin) {
                wantedValue = BeamPatternMin;
             }
             if (IsValidBeamPattern(wantedValue)) {
                 _BeamPattern = wantedValue;
             }
             OnPropertyChanged("BeamPattern");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// 101 maps to distance 0 and 10000 to 9899. With step 1, every value in range passes.
    /// </summary>
    protected static bool IsValidBeamPattern(ushort beampattern)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (beampattern < BeamPatternMin || beampattern > BeamPatternMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((beampattern - BeamPatternMin) % BeamPatternIncrement != 0) && beampattern != BeamPatternMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion BeamPattern

    #region RefGain

    #region Get/Set
    /// <summary>
    /// RefGain is a signed short in -12..12, with default 0 and ID 324.
    /// </summary>
    public static short RefGainMax { get { return 12; } }
    public static short RefGainMin { get { return -12; } }
    public static short RefGainDefault { get { return 0; } }
    public static short RefGainIncrement { get { return 1; } }
    public static byte RefGainPrecision { get { return 1; } }
    public static bool RefGainReadOnly { get { return false; } }
    public static uint RefGainArrayCount { get { return 0; } }
    public static string RefGainDescription { get { return "RefGain will adjust the gain level of a reference signal."; } }
    public static uint RefGainPropertyID { get { return 324; } }
    private short _RefGain;
    /// <summary>
    /// -20 is stored as -12 and 30 as 12.
    /// </summary>
    public virtual short RefGain {
        get {
            return (_RefGain);
        }
        set {
            if (value == _RefGain) {
                return;
            }
             short wantedValue = value;
             if (value > RefGainMax) {
                wantedValue = RefGainMax;
             }
             if (value < RefGainMin) {
                wantedValue = RefGainMin;
             }
             if (IsValidRefGain(wantedValue)) {
                 _RefGain = wantedValue;
             }
             OnPropertyChanged("RefGain");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// -12 gives (-12 - (-12)) % 1 = 0, so the lowest value passes like the rest. Only values
    /// outside -12..12 fail.
    /// </summary>
    protected static bool IsValidRefGain(short refgain)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (refgain < RefGainMin || refgain > RefGainMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((refgain - RefGainMin) % RefGainIncrement != 0) && refgain != RefGainMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion RefGain

    #region Bridge

    #region Get/Set
    /// <summary>
    /// Bridge is a bool setting with default false and ID 325.
    /// </summary>
    public static bool BridgeMax { get { return true; } }
    public static bool BridgeMin { get { return false; } }
    public static bool BridgeDefault { get { return false; } }
    public static bool BridgeIncrement { get { return true; } }
    public static byte BridgePrecision { get { return 1; } }
    public static bool BridgeReadOnly { get { return false; } }
    public static uint BridgeArrayCount { get { return 0; } }
    public static string BridgeDescription { get { return "Bridge will state whether or not the speaker pairs should be bridged."; } }
    public static uint BridgePropertyID { get { return 325; } }
    private bool _Bridge;
    /// <summary>
    /// The default false equals the field's initial value, so SetDefaultValues triggers no event
    /// for it.
    /// </summary>
    public virtual bool Bridge {
        get {
            return (_Bridge);
        }
        set {
            if (value == _Bridge) {
                return;
            }
             bool wantedValue = value;
             if (IsValidBridge(wantedValue)) {
                 _Bridge = wantedValue;
             }
             OnPropertyChanged("Bridge");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// Always true, as for every bool validator here.
    /// </summary>
    protected static bool IsValidBridge(bool bridge)
    {
        //Start with a true result, then validate
        bool result = true;

		//Check to make sure it is a valid value and then return the result
		if (bridge != false && bridge != true)
		{
			result = false;
		}

        return result;
    }
    #endregion

    #endregion Bridge

    #region AgcAlcMode

    #region Get/Set
    /// <summary>
    /// AgcAlcMode takes 0..2, with default 0 and ID 333. Its Precision getter returns 0 where the
    /// other settings return 1.
    /// </summary>
    public static byte AgcAlcModeMax { get { return 2; } }
    public static byte AgcAlcModeMin { get { return 0; } }
    public static byte AgcAlcModeDefault { get { return 0; } }
    public static byte AgcAlcModeIncrement { get { return 1; } }
    public static byte AgcAlcModePrecision { get { return 0; } }
    public static bool AgcAlcModeReadOnly { get { return false; } }
    public static uint AgcAlcModeArrayCount { get { return 0; } }
    public static string AgcAlcModeDescription { get { return "Mode for AGC / ALC: 0=off, 1=AGC, 2=ALC"; } }
    public static uint AgcAlcModePropertyID { get { return 333; } }
    private byte _AgcAlcMode;
    /// <summary>
    /// The attributes attach a display name, EAgcAlcMode as display type and a combo macro control.
    /// The setter itself does not read them.
    /// </summary>
    [DisplayName("AgcAlcMode")]
    [DisplayType(typeof(EAgcAlcMode))]
    [MacroEnabled(EMacroControlType.Combo)]
    public virtual byte AgcAlcMode {
        get {
            return (_AgcAlcMode);
        }
        // 3 or more becomes 2.
        set {
            if (value == _AgcAlcMode) {
                return;
            }
             byte wantedValue = value;
             if (value > AgcAlcModeMax) {
                wantedValue = AgcAlcModeMax;
             }
             if (value < AgcAlcModeMin) {
                wantedValue = AgcAlcModeMin;
             }
             if (IsValidAgcAlcMode(wantedValue)) {
                 _AgcAlcMode = wantedValue;
             }
             OnPropertyChanged("AgcAlcMode");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for 0..2.
    /// </summary>
    protected static bool IsValidAgcAlcMode(byte agcalcmode)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (agcalcmode < AgcAlcModeMin || agcalcmode > AgcAlcModeMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((agcalcmode - AgcAlcModeMin) % AgcAlcModeIncrement != 0) && agcalcmode != AgcAlcModeMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion AgcAlcMode

    #region HDEchoCancelEnable

    #region Get/Set
    /// <summary>
    /// HDEchoCancelEnable takes 0..2, with default 1 and ID 458.
    /// </summary>
    public static byte HDEchoCancelEnableMax { get { return 2; } }
    public static byte HDEchoCancelEnableMin { get { return 0; } }
    public static byte HDEchoCancelEnableDefault { get { return 1; } }
    public static byte HDEchoCancelEnableIncrement { get { return 1; } }
    public static byte HDEchoCancelEnablePrecision { get { return 1; } }
    public static bool HDEchoCancelEnableReadOnly { get { return false; } }
    public static uint HDEchoCancelEnableArrayCount { get { return 0; } }
    public static string HDEchoCancelEnableDescription { get { return "HDEchoCancelEnable will turn on or off echo cancellation. 0 = off, 1 = on, 2 = toggle (used in commands only)."; } }
    public static uint HDEchoCancelEnablePropertyID { get { return 458; } }
    private byte _HDEchoCancelEnable;
    /// <summary>
    /// 2 lies inside the range, so it is stored like 0 and 1; this setter gives no value a special
    /// meaning.
    /// </summary>
    public virtual byte HDEchoCancelEnable {
        get {
            return (_HDEchoCancelEnable);
        }
        set {
            if (value == _HDEchoCancelEnable) {
                return;
            }
             byte wantedValue = value;
             if (value > HDEchoCancelEnableMax) {
                wantedValue = HDEchoCancelEnableMax;
             }
             if (value < HDEchoCancelEnableMin) {
                wantedValue = HDEchoCancelEnableMin;
             }
             if (IsValidHDEchoCancelEnable(wantedValue)) {
                 _HDEchoCancelEnable = wantedValue;
             }
             OnPropertyChanged("HDEchoCancelEnable");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for 0..2; 3 and above fail the range test.
    /// </summary>
    protected static bool IsValidHDEchoCancelEnable(byte hdechocancelenable)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (hdechocancelenable < HDEchoCancelEnableMin || hdechocancelenable > HDEchoCancelEnableMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((hdechocancelenable - HDEchoCancelEnableMin) % HDEchoCancelEnableIncrement != 0) && hdechocancelenable != HDEchoCancelEnableMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion HDEchoCancelEnable

    #region UnMuteLedBlinkMode

    #region Get/Set
    /// <summary>
    /// UnMuteLedBlinkMode takes 0..1, with default 0 and ID 485.
    /// </summary>
    public static byte UnMuteLedBlinkModeMax { get { return 1; } }
    public static byte UnMuteLedBlinkModeMin { get { return 0; } }
    public static byte UnMuteLedBlinkModeDefault { get { return 0; } }
    public static byte UnMuteLedBlinkModeIncrement { get { return 1; } }
    public static byte UnMuteLedBlinkModePrecision { get { return 1; } }
    public static bool UnMuteLedBlinkModeReadOnly { get { return false; } }
    public static uint UnMuteLedBlinkModeArrayCount { get { return 0; } }
    public static string UnMuteLedBlinkModeDescription { get { return "UnMuteLedBlinkMode will set the mode of the LED light. 0 = off, 1 = on, 2 = blink."; } }
    public static uint UnMuteLedBlinkModePropertyID { get { return 485; } }
    private byte _UnMuteLedBlinkMode;
    /// <summary>
    /// An input of 2 is clamped to Max 1 before it is stored.
    /// </summary>
    public virtual byte UnMuteLedBlinkMode {
        get {
            return (_UnMuteLedBlinkMode);
        }
        set {
            if (value == _UnMuteLedBlinkMode) {
                return;
            }
             byte wantedValue = value;
             if (value > UnMuteLedBlinkModeMax) {
                wantedValue = UnMuteLedBlinkModeMax;
             }
             if (value < UnMuteLedBlinkModeMin) {
                wantedValue = UnMuteLedBlinkModeMin;
             }
             if (IsValidUnMuteLedBlinkMode(wantedValue)) {
                 _UnMuteLedBlinkMode = wantedValue;
             }
             OnPropertyChanged("UnMuteLedBlinkMode");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for 0 and 1 only.
    /// </summary>
    protected static bool IsValidUnMuteLedBlinkMode(byte unmuteledblinkmode)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (unmuteledblinkmode < UnMuteLedBlinkModeMin || unmuteledblinkmode > UnMuteLedBlinkModeMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((unmuteledblinkmode - UnMuteLedBlinkModeMin) % UnMuteLedBlinkModeIncrement != 0) && unmuteledblinkmode != UnMuteLedBlinkModeMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion UnMuteLedBlinkMode

    #region SetHighPass

    #region Get/Set
    /// <summary>
    /// SetHighPass takes 0..2, with default 0 and ID 491.
    /// </summary>
    public static byte SetHighPassMax { get { return 2; } }
    public static byte SetHighPassMin { get { return 0; } }
    public static byte SetHighPassDefault { get { return 0; } }
    public static byte SetHighPassIncrement { get { return 1; } }
    public static byte SetHighPassPrecision { get { return 1; } }
    public static bool SetHighPassReadOnly { get { return false; } }
    public static uint SetHighPassArrayCount { get { return 0; } }
    public static string SetHighPassDescription { get { return "SetHighPass will turn on or off a high pass filter at set values. 0=off, 1=200Hz, 2=300Hz"; } }
    public static uint SetHighPassPropertyID { get { return 491; } }
    private byte _SetHighPass;
    /// <summary>
    /// 3 or more becomes 2. The default 0 matches the initial field, so construction raises no
    /// event for it.
    /// </summary>
    public virtual byte SetHighPass {
        get {
            return (_SetHighPass);
        }
        set {
            if (value == _SetHighPass) {
                return;
            }
             byte wantedValue = value;
             if (value > SetHighPassMax) {
                wantedValue = SetHighPassMax;
             }
             if (value < SetHighPassMin) {
                wantedValue = SetHighPassMin;
             }
             if (IsValidSetHighPass(wantedValue)) {
                 _SetHighPass = wantedValue;
             }
             OnPropertyChanged("SetHighPass");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for 0..2.
    /// </summary>
    protected static bool IsValidSetHighPass(byte sethighpass)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (sethighpass < SetHighPassMin || sethighpass > SetHighPassMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((sethighpass - SetHighPassMin) % SetHighPassIncrement != 0) && sethighpass != SetHighPassMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion SetHighPass

    #region SetLowPass

    #region Get/Set
    /// <summary>
    /// SetLowPass takes 0..2, with default 0 and ID 492.
    /// </summary>
    public static byte SetLowPassMax { get { return 2; } }
    public static byte SetLowPassMin { get { return 0; } }
    public static byte SetLowPassDefault { get { return 0; } }
    public static byte SetLowPassIncrement { get { return 1; } }
    public static byte SetLowPassPrecision { get { return 1; } }
    public static bool SetLowPassReadOnly { get { return false; } }
    public static uint SetLowPassArrayCount { get { return 0; } }
    public static string SetLowPassDescription { get { return "SetLowPass will turn on or off a low pass filter at set values. 0=off, 1=12kHz, 2=8kHz."; } }
    public static uint SetLowPassPropertyID { get { return 492; } }
    private byte _SetLowPass;
    /// <summary>
    /// Same clamp as SetHighPass: only inputs above 2 change.
    /// </summary>
    public virtual byte SetLowPass {
        get {
            return (_SetLowPass);
        }
        set {
            if (value == _SetLowPass) {
                return;
            }
             byte wantedValue = value;
             if (value > SetLowPassMax) {
                wantedValue = SetLowPassMax;
             }
             if (value < SetLowPassMin) {
                wantedValue = SetLowPassMin;
             }
             if (IsValidSetLowPass(wantedValue)) {
                 _SetLowPass = wantedValue;
             }
             OnPropertyChanged("SetLowPass");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for 0..2.
    /// </summary>
    protected static bool IsValidSetLowPass(byte setlowpass)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (setlowpass < SetLowPassMin || setlowpass > SetLowPassMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((setlowpass - SetLowPassMin) % SetLowPassIncrement != 0) && setlowpass != SetLowPassMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion SetLowPass

    #region SetHumFilter

    #region Get/Set
    /// <summary>
    /// SetHumFilter takes 0..2, with default 0 and ID 493.
    /// </summary>
    public static byte SetHumFilterMax { get { return 2; } }
    public static byte SetHumFilterMin { get { return 0; } }
    public static byte SetHumFilterDefault { get { return 0; } }
    public static byte SetHumFilterIncrement { get { return 1; } }
    public static byte SetHumFilterPrecision { get { return 1; } }
    public static bool SetHumFilterReadOnly { get { return false; } }
    public static uint SetHumFilterArrayCount { get { return 0; } }
    public static string SetHumFilterDescription { get { return "SetHumFilter will set a hum filter at specific values. 0=off, 1=50Hz, 2=60Hz"; } }
    public static uint SetHumFilterPropertyID { get { return 493; } }
    private byte _SetHumFilter;
    /// <summary>
    /// Inputs above 2 are stored as 2.
    /// </summary>
    public virtual byte SetHumFilter {
        get {
            return (_SetHumFilter);
        }
        set {
            if (value == _SetHumFilter) {
                return;
            }
             byte wantedValue = value;
             if (value > SetHumFilterMax) {
                wantedValue = SetHumFilterMax;
             }
             if (value < SetHumFilterMin) {
                wantedValue = SetHumFilterMin;
             }
             if (IsValidSetHumFilter(wantedValue)) {
                 _SetHumFilter = wantedValue;
             }
             OnPropertyChanged("SetHumFilter");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for 0..2.
    /// </summary>
    protected static bool IsValidSetHumFilter(byte sethumfilter)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (sethumfilter < SetHumFilterMin || sethumfilter > SetHumFilterMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((sethumfilter - SetHumFilterMin) % SetHumFilterIncrement != 0) && sethumfilter != SetHumFilterMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion SetHumFilter

    #region Sensitivity

    #region Get/Set
    /// <summary>
    /// Sensitivity takes 0..10, with default 5 and ID 494.
    /// </summary>
    public static byte SensitivityMax { get { return 10; } }
    public static byte SensitivityMin { get { return 0; } }
    public static byte SensitivityDefault { get { return 5; } }
    public static byte SensitivityIncrement { get { return 1; } }
    public static byte SensitivityPrecision { get { return 1; } }
    public static bool SensitivityReadOnly { get { return false; } }
    public static uint SensitivityArrayCount { get { return 0; } }
    public static string SensitivityDescription { get { return "Sensitivity will state the sensitivity of the audio processing"; } }
    public static uint SensitivityPropertyID { get { return 494; } }
    private byte _Sensitivity;
    /// <summary>
    /// 11 or more becomes 10. SetDefaultValues moves a new object from 0 to 5.
    /// </summary>
    public virtual byte Sensitivity {
        get {
            return (_Sensitivity);
        }
        set {
            if (value == _Sensitivity) {
                return;
            }
             byte wantedValue = value;
             if (value > SensitivityMax) {
                wantedValue = SensitivityMax;
             }
             if (value < SensitivityMin) {
                wantedValue = SensitivityMin;
             }
             if (IsValidSensitivity(wantedValue)) {
                 _Sensitivity = wantedValue;
             }
             OnPropertyChanged("Sensitivity");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for 0..10. For example, 10 passes the range test and, being Max, also skips the step
    /// test.
    /// </summary>
    protected static bool IsValidSensitivity(byte sensitivity)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (sensitivity < SensitivityMin || sensitivity > SensitivityMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((sensitivity - SensitivityMin) % SensitivityIncrement != 0) && sensitivity != SensitivityMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion Sensitivity

    #region HoldTime

    #region Get/Set
    /// <summary>
    /// HoldTime is a ushort in 10..2000, with default 500 and ID 495.
    /// </summary>
    public static ushort HoldTimeMax { get { return 2000; } }
    public static ushort HoldTimeMin { get { return (ushort)10; } }
    public static ushort HoldTimeDefault { get { return (ushort)500; } }
    public static ushort HoldTimeIncrement { get { return 1; } }
    public static byte HoldTimePrecision { get { return 1; } }
    public static bool HoldTimeReadOnly { get { return false; } }
    public static uint HoldTimeArrayCount { get { return 0; } }
    public static string HoldTimeDescription { get { return "HoldTime will specify the amount of time in ms that the processing will hold."; } }
    public static uint HoldTimePropertyID { get { return 495; } }
    private ushort _HoldTime;
    /// <summary>
    /// 5 becomes 10 and 5000 becomes 2000.
    /// </summary>
    public virtual ushort HoldTime {
        get {
            return (_HoldTime);
        }
        set {
            if (value == _HoldTime) {
                return;
            }
             ushort wantedValue = value;
             if (value > HoldTimeMax) {
                wantedValue = HoldTimeMax;
             }
             if (value < HoldTimeMin) {
                wantedValue = HoldTimeMin;
             }
             if (IsValidHoldTime(wantedValue)) {
                 _HoldTime = wantedValue;
             }
             OnPropertyChanged("HoldTime");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// Distance is measured from 10, so 500 gives 490 % 1 = 0 and passes.
    /// </summary>
    protected static bool IsValidHoldTime(ushort holdtime)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (holdtime < HoldTimeMin || holdtime > HoldTimeMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((holdtime - HoldTimeMin) % HoldTimeIncrement != 0) && holdtime != HoldTimeMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion HoldTime

    #region MaxActiveBeams

    #region Get/Set
    /// <summary>
    /// MaxActiveBeams is 1 or 2, with default 1 and ID 516.
    /// </summary>
    public static byte MaxActiveBeamsMax { get { return 2; } }
    public static byte MaxActiveBeamsMin { get { return 1; } }
    public static byte MaxActiveBeamsDefault { get { return 1; } }
    public static byte MaxActiveBeamsIncrement { get { return 1; } }
    public static byte MaxActiveBeamsPrecision { get { return 1; } }
    public static bool MaxActiveBeamsReadOnly { get { return false; } }
    public static uint MaxActiveBeamsArrayCount { get { return 0; } }
    public static string MaxActiveBeamsDescription { get { return "MaxActiveBeams will tell how many beams will be active at the same time."; } }
    public static uint MaxActiveBeamsPropertyID { get { return 516; } }
    private byte _MaxActiveBeams;
    /// <summary>
    /// 0 becomes 1 and 3 becomes 2.
    /// </summary>
    public virtual byte MaxActiveBeams {
        get {
            return (_MaxActiveBeams);
        }
        set {
            if (value == _MaxActiveBeams) {
                return;
            }
             byte wantedValue = value;
             if (value > MaxActiveBeamsMax) {
                wantedValue = MaxActiveBeamsMax;
             }
             if (value < MaxActiveBeamsMin) {
                wantedValue = MaxActiveBeamsMin;
             }
             if (IsValidMaxActiveBeams(wantedValue)) {
                 _MaxActiveBeams = wantedValue;
             }
             OnPropertyChanged("MaxActiveBeams");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for 1 and 2 only.
    /// </summary>
    protected static bool IsValidMaxActiveBeams(byte maxactivebeams)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (maxactivebeams < MaxActiveBeamsMin || maxactivebeams > MaxActiveBeamsMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((maxactivebeams - MaxActiveBeamsMin) % MaxActiveBeamsIncrement != 0) && maxactivebeams != MaxActiveBeamsMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion MaxActiveBeams

    #region LastBeamOn

    #region Get/Set
    /// <summary>
    /// LastBeamOn is a bool that defaults to true. Its ID is 517.
    /// </summary>
    public static bool LastBeamOnMax { get { return true; } }
    public static bool LastBeamOnMin { get { return false; } }
    public static bool LastBeamOnDefault { get { return true; } }
    public static bool LastBeamOnIncrement { get { return true; } }
    public static byte LastBeamOnPrecision { get { return 1; } }
    public static bool LastBeamOnReadOnly { get { return false; } }
    public static uint LastBeamOnArrayCount { get { return 0; } }
    public static string LastBeamOnDescription { get { return "LastBeamOn will state whether or not to keep the last active beam on or turn it off"; } }
    public static uint LastBeamOnPropertyID { get { return 517; } }
    private bool _LastBeamOn;
    /// <summary>
    /// A new object holds false here, so the default assignment of true stores the value and
    /// notifies.
    /// </summary>
    public virtual bool LastBeamOn {
        get {
            return (_LastBeamOn);
        }
        set {
            if (value == _LastBeamOn) {
                return;
            }
             bool wantedValue = value;
             if (IsValidLastBeamOn(wantedValue)) {
                 _LastBeamOn = wantedValue;
             }
             OnPropertyChanged("LastBeamOn");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// Always true.
    /// </summary>
    protected static bool IsValidLastBeamOn(bool lastbeamon)
    {
        //Start with a true result, then validate
        bool result = true;

		//Check to make sure it is a valid value and then return the result
		if (lastbeamon != false && lastbeamon != true)
		{
			result = false;
		}

        return result;
    }
    #endregion

    #endregion LastBeamOn

    #region CustomBeam

    #region Get/Set
    /// <summary>
    /// CustomBeam is a bool with default false and ID 552.
    /// </summary>
    public static bool CustomBeamMax { get { return true; } }
    public static bool CustomBeamMin { get { return false; } }
    public static bool CustomBeamDefault { get { return false; } }
    public static bool CustomBeamIncrement { get { return true; } }
    public static byte CustomBeamPrecision { get { return 1; } }
    public static bool CustomBeamReadOnly { get { return false; } }
    public static uint CustomBeamArrayCount { get { return 0; } }
    public static string CustomBeamDescription { get { return "CustomBeam will state whether or not the beam is enabled in custom mode"; } }
    public static uint CustomBeamPropertyID { get { return 552; } }
    private bool _CustomBeam;
    /// <summary>
    /// Stores any value that differs from the current one and notifies.
    /// </summary>
    public virtual bool CustomBeam {
        get {
            return (_CustomBeam);
        }
        set {
            if (value == _CustomBeam) {
                return;
            }
             bool wantedValue = value;
             if (IsValidCustomBeam(wantedValue)) {
                 _CustomBeam = wantedValue;
             }
             OnPropertyChanged("CustomBeam");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// Always true.
    /// </summary>
    protected static bool IsValidCustomBeam(bool custombeam)
    {
        //Start with a true result, then validate
        bool result = true;

		//Check to make sure it is a valid value and then return the result
		if (custombeam != false && custombeam != true)
		{
			result = false;
		}

        return result;
    }
    #endregion

    #endregion CustomBeam

    #region EnabledCustomBeams

    #region Get/Set
    /// <summary>
    /// EnabledCustomBeams spans the whole uint range. Its default 4095 has the low twelve bits set.
    /// Its ID is 557.
    /// </summary>
    public static uint EnabledCustomBeamsMax { get { return uint.MaxValue; } }
    public static uint EnabledCustomBeamsMin { get { return (uint)0; } }
    public static uint EnabledCustomBeamsDefault { get { return (uint)4095; } }
    public static uint EnabledCustomBeamsIncrement { get { return 1; } }
    public static byte EnabledCustomBeamsPrecision { get { return 1; } }
    public static bool EnabledCustomBeamsReadOnly { get { return false; } }
    public static uint EnabledCustomBeamsArrayCount { get { return 0; } }
    public static string EnabledCustomBeamsDescription { get { return "EnabledCustomBeams is a bitmask stating which beams are enabled for custom use in a BMA360."; } }
    public static uint EnabledCustomBeamsPropertyID { get { return 557; } }
    private uint _EnabledCustomBeams;
    /// <summary>
    /// The bounds are uint.MinValue and uint.MaxValue, so the clamps never change the input and
    /// every new uint is stored.
    /// </summary>
    public virtual uint EnabledCustomBeams {
        get {
            return (_EnabledCustomBeams);
        }
        set {
            if (value == _EnabledCustomBeams) {
                return;
            }
             uint wantedValue = value;
             if (value > EnabledCustomBeamsMax) {
                wantedValue = EnabledCustomBeamsMax;
             }
             if (value < EnabledCustomBeamsMin) {
                wantedValue = EnabledCustomBeamsMin;
             }
             if (IsValidEnabledCustomBeams(wantedValue)) {
                 _EnabledCustomBeams = wantedValue;
             }
             OnPropertyChanged("EnabledCustomBeams");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for every uint. The Max exemption matters only at uint.MaxValue, which the step test
    /// would pass anyway.
    /// </summary>
    protected static bool IsValidEnabledCustomBeams(uint enabledcustombeams)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (enabledcustombeams < EnabledCustomBeamsMin || enabledcustombeams > EnabledCustomBeamsMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((enabledcustombeams - EnabledCustomBeamsMin) % EnabledCustomBeamsIncrement != 0) && enabledcustombeams != EnabledCustomBeamsMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion EnabledCustomBeams

    #region AllocatedCustomBeams

    #region Get/Set
    /// <summary>
    /// AllocatedCustomBeams spans the full uint range, with default 0 and ID 558.
    /// </summary>
    public static uint AllocatedCustomBeamsMax { get { return uint.MaxValue; } }
    public static uint AllocatedCustomBeamsMin { get { return (uint)0; } }
    public static uint AllocatedCustomBeamsDefault { get { return (uint)0; } }
    public static uint AllocatedCustomBeamsIncrement { get { return 1; } }
    public static byte AllocatedCustomBeamsPrecision { get { return 1; } }
    public static bool AllocatedCustomBeamsReadOnly { get { return false; } }
    public static uint AllocatedCustomBeamsArrayCount { get { return 0; } }
    public static string AllocatedCustomBeamsDescription { get { return "AllocatedCustomBeams is a bitmask stating which beams are allocated for custom use in a BMA360."; } }
    public static uint AllocatedCustomBeamsPropertyID { get { return 558; } }
    private uint _AllocatedCustomBeams;
    /// <summary>
    /// Like EnabledCustomBeams, every new uint is stored. The default 0 matches the initial field,
    /// so construction raises no event.
    /// </summary>
    public virtual uint AllocatedCustomBeams {
        get {
            return (_AllocatedCustomBeams);
        }
        set {
            if (value == _AllocatedCustomBeams) {
                return;
            }
             uint wantedValue = value;
             if (value > AllocatedCustomBeamsMax) {
                wantedValue = AllocatedCustomBeamsMax;
             }
             if (value < AllocatedCustomBeamsMin) {
                wantedValue = AllocatedCustomBeamsMin;
             }
             if (IsValidAllocatedCustomBeams(wantedValue)) {
                 _AllocatedCustomBeams = wantedValue;
             }
             OnPropertyChanged("AllocatedCustomBeams");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// True for every uint.
    /// </summary>
    protected static bool IsValidAllocatedCustomBeams(uint allocatedcustombeams)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (allocatedcustombeams < AllocatedCustomBeamsMin || allocatedcustombeams > AllocatedCustomBeamsMax) {
			//Value does not fall in the range
			result = false;
        }
        else if (((allocatedcustombeams - AllocatedCustomBeamsMin) % AllocatedCustomBeamsIncrement != 0) && allocatedcustombeams != AllocatedCustomBeamsMax) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion AllocatedCustomBeams

    #region OffAttenuation

    #region Get/Set
    /// <summary>
    /// OffAttenuation is a decimal in -100..-12 in steps of 0.5, with default -100 and ID 66381.
    /// Max is the value nearer zero.
    /// </summary>
    public static decimal OffAttenuationMax { get { return -12.000m; } }
    public static decimal OffAttenuationMin { get { return -100.000m; } }
    public static decimal OffAttenuationDefault { get { return new decimal(-100); } }
    public static decimal OffAttenuationIncrement { get { return 0.500m; } }
    public static byte OffAttenuationPrecision { get { return 1; } }
    public static bool OffAttenuationReadOnly { get { return false; } }
    public static uint OffAttenuationArrayCount { get { return 0; } }
    public static string OffAttenuationDescription { get { return "OffAttenuation will set the off attenuation value."; } }
    public static uint OffAttenuationPropertyID { get { return 66381; } }
    private decimal _OffAttenuation;
    /// <summary>
    /// -120 becomes -100 and -5 becomes -12. -12.25 is inside the range but off the 0.5 grid, so
    /// the validator refuses it and the old value stays.
    /// </summary>
    public virtual decimal OffAttenuation {
        get {
            return (_OffAttenuation);
        }
        set {
            if (value == _OffAttenuation) {
                return;
            }
             decimal wantedValue = value;
             if (value > OffAttenuationMax) {
                wantedValue = OffAttenuationMax;
             }
             if (value < OffAttenuationMin) {
                wantedValue = OffAttenuationMin;
             }
             if (IsValidOffAttenuation(wantedValue)) {
                 _OffAttenuation = wantedValue;
             }
             OnPropertyChanged("OffAttenuation");
        }
    }
    #endregion

    #region Deprecated
    /// <summary>
    /// Scales by 1000 to Int64. -12.5 gives -12500, and -12500 % 500 = 0, so it passes. -12.25
    /// gives -12250 % 500 = -250, which is not zero, so it fails. C# remainders keep the dividend's
    /// sign, but any non-zero result fails all the same. As with CeilingHeight, the bounds and step
    /// here are literals.
    /// </summary>
    protected static bool IsValidOffAttenuation(decimal offattenuation)
    {
        //Start with a true result, then validate
        bool result = true;

        //check to make sure the value falls in the range
        if (Convert.ToInt64((offattenuation * 1000)) < Convert.ToInt64(((decimal)(-100) * 1000)) || Convert.ToInt64((offattenuation * 1000)) > Convert.ToInt64(((decimal)(-12) * 1000))) {
			//Value does not fall in the range
			result = false;
        }
        else if ((Convert.ToInt64((offattenuation * 1000)) % Convert.ToInt64(((decimal)0.5 * 1000))) != 0 && (offattenuation != OffAttenuationMax)) {
			//The value entered falls out of the scope of the enumerated increments
			result = false;
        }

        return result;
    }
    #endregion

    #endregion OffAttenuation

    #region AGC
    /// <summary>
    /// One AGC instance exists from construction on.
    /// </summary>
    private CAGC _AGC = new CAGC();
    /// <summary>
    /// There is no equality check, so every assignment notifies. Null is accepted, but
    /// SetDefaultValues, SetValues, Equals and the lookup methods call AGC without a null test, so
    /// it must stay non-null.
    /// </summary>
    public CAGC AGC {
        get {
            return (_AGC);
        }
        set {
            _AGC = value;
            OnPropertyChanged("AGC");
        }
    }
    #endregion

    #region Filter
    /// <summary>
    /// Created with four null slots; the constructor fills them.
    /// </summary>
    private CFilter[] _Filter = new CFilter[4];
    public CFilter[] Filter {
        get {
            return (_Filter);
        }
        // A null array is ignored without an event.
        set {
            if (value==null) {
                return;
            }
            // Makes a new array of the current length and copies the given references into it, so
            // the objects are shared, not cloned. A shorter source leaves trailing null slots; a
            // longer one makes Array.CopyTo throw ArgumentException.
            _Filter = new CFilter[_Filter.Length];
            value.CopyTo(_Filter, 0);
            OnPropertyChanged("Filter");
        }
    }
    #endregion

    #region NoiseCancellation
    /// <summary>
    /// Like AGC, a single child created with the object and assigned by reference through the
    /// setter below.
    /// </summary>
    private CNoiseCancellation _NoiseCancellation = new CNoiseCancellation();
    public CNoiseCancellation NoiseCancellation {
        get {
            return (_NoiseCancellation);
        }
        set {
            _NoiseCancellation = value;
            OnPropertyChanged("NoiseCancellation");
        }
    }
    #endregion

    #region BFZone
    /// <summary>
    /// Twelve null slots until the constructor fills them.
    /// </summary>
    private CBFZone[] _BFZone = new CBFZone[12];
    public CBFZone[] BFZone {
        get {
            return (_BFZone);
        }
        set {
            if (value==null) {
                return;
            }
            // Same rules as Filter: the length stays as it was, references are shared, shorter
            // input leaves nulls and longer input throws.
            _BFZone = new CBFZone[_BFZone.Length];
            value.CopyTo(_BFZone, 0);
            OnPropertyChanged("BFZone");
        }
    }
    #endregion

    #region PreGainMeter
    /// <summary>
    /// ExtInitializer gives this meter MeterType 1.
    /// </summary>
    private CPreGainMeter _PreGainMeter = new CPreGainMeter();
    public CPreGainMeter PreGainMeter {
        get {
            return (_PreGainMeter);
        }
        set {
            _PreGainMeter = value;
            OnPropertyChanged("PreGainMeter");
        }
    }
    #endregion

    #region PostGainMeter
    /// <summary>
    /// ExtInitializer gives this meter MeterType 2.
    /// </summary>
    private CPostGainMeter _PostGainMeter = new CPostGainMeter();
    public CPostGainMeter PostGainMeter {
        get {
            return (_PostGainMeter);
        }
        set {
            _PostGainMeter = value;
            OnPropertyChanged("PostGainMeter");
        }
    }
    #endregion

    #region ERLMeter
    /// <summary>
    /// ExtInitializer gives this meter MeterType 6.
    /// </summary>
    private CERLMeter _ERLMeter = new CERLMeter();
    public CERLMeter ERLMeter {
        get {
            return (_ERLMeter);
        }
        set {
            _ERLMeter = value;
            OnPropertyChanged("ERLMeter");
        }
    }
    #endregion

    #region ERLEMeter
    /// <summary>
    /// ExtInitializer gives this meter MeterType 7.
    /// </summary>
    private CERLEMeter _ERLEMeter = new CERLEMeter();
    public CERLEMeter ERLEMeter {
        get {
            return (_ERLEMeter);
        }
        set {
            _ERLEMeter = value;
            OnPropertyChanged("ERLEMeter");
        }
    }
    #endregion

    #region PostGateMeter
    /// <summary>
    /// The field and property are named PostProcessMeter but typed CPostGateMeter. FromXml accepts
    /// both PostProcessMeter and PostProcessMeter_PostGateMeter as element names for it, and
    /// ExtInitializer sets its MeterType to 3.
    /// </summary>
    private CPostGateMeter _PostProcessMeter = new CPostGateMeter();
    public CPostGateMeter PostProcessMeter {
        get {
            return (_PostProcessMeter);
        }
        set {
            _PostProcessMeter = value;
            OnPropertyChanged("PostProcessMeter");
        }
    }
    #endregion

    #region ReferenceLocationID
    /// <summary>
    /// Unlike the other children, this is a CLocationID. RemoveObjectAndChildren replaces it with a
    /// new one when it equals the removed location, and RemoveRoomObject returns its result.
    /// </summary>
    private CLocationID _ReferenceLocationID = new CLocationID();
    public CLocationID ReferenceLocationID {
        get {
            return (_ReferenceLocationID);
        }
        set {
            _ReferenceLocationID = value;
            OnPropertyChanged("ReferenceLocationID");
        }
    }
    #endregion
    #endregion
    #endregion

    #region Functions
    #region Defaults
    /// <summary>
    /// Resets everything in place: base fields first, then each scalar through its setter, then
    /// each child through its own SetDefaultValues. Null Filter or BFZone slots are replaced rather
    /// than skipped, so after this call slots 0..3 and 0..11 are non-null. Meter types are not
    /// assigned here; the constructors follow this with ExtInitializer.
    /// </summary>
    public override void SetDefaultValues()
    {
        base.SetDefaultValues();
        // These literals mirror the Default getters (MixerSelection 1, NonLinearProcessing 1,
        // EchoCancelMode 0 and so on). Editing one side without the other makes them disagree.
        MixerSelection = 1;
        NonLinearProcessing = 1;
        EchoCancelMode = 0;
        MuteColor = 1;
        UnmuteColor = 5;
        PoeSwitchPosition = 0;
        MuteBrightness = 1;
        UnMuteBrightness = 1;
        MuteLedBlinkMode = 0;
        PoeSwitchError = false;
        PoeInjectorError = false;
        PoeInjectorPower = 0;
        CeilingHeight = 10.00m;
        BeamRotation = 0;
        // These three use their Default getters instead of literals.
        LocateTimeout = LocateTimeoutDefault;
        CoveragePattern = CoveragePatternDefault;
        CoverageSize = CoverageSizeDefault;
        MeasurementUnits = 0;
        BuzzCut = 1;
        BeamPattern = 205;
        RefGain = 0;
        Bridge = false;
        AgcAlcMode = 0;
        HDEchoCancelEnable = 1;
        UnMuteLedBlinkMode = 0;
        SetHighPass = 0;
        SetLowPass = 0;
        SetHumFilter = 0;
        Sensitivity = 5;
        HoldTime = (ushort)500;
        MaxActiveBeams = 1;
        LastBeamOn = true;
        CustomBeam = false;
        EnabledCustomBeams = (uint)4095;
        AllocatedCustomBeams = (uint)0;

        // new decimal(-100) equals OffAttenuationMin, the bottom of the range.
        OffAttenuation = new decimal(-100);

        // Children keep their identity: each is reset in place rather than replaced, so references
        // held elsewhere stay valid.
        AGC.SetDefaultValues();
        
        // Default value for Filter[0]
        if (_Filter[0] == null) {
            // Guards against a slot that SetObjectProperty left null or short.
            _Filter[0] = new CFilter();
        }
        // ObjectIndex is written after the reset, so whatever the child's own reset does, the slot
        // number ends up matching the array index.
        _Filter[0].SetDefaultValues();
        _Filter[0].ObjectIndex = 0;
        
        // Default value for Filter[1]
        if (_Filter[1] == null) {
            _Filter[1] = new CFilter();
        }
        _Filter[1].SetDefaultValues();
        _Filter[1].ObjectIndex = 1;
        
        // Default value for Filter[2]
        if (_Filter[2] == null) {
            _Filter[2] = new CFilter();
        }
        _Filter[2].SetDefaultValues();
        _Filter[2].ObjectIndex = 2;
        
        // Default value for Filter[3]
        if (_Filter[3] == null) {
            _Filter[3] = new CFilter();
        }
        _Filter[3].SetDefaultValues();
        _Filter[3].ObjectIndex = 3;
        // NoiseCancellation sits between the two arrays here, as it does in every other member
        // walk in this class.
        NoiseCancellation.SetDefaultValues();
        
        // Default value for BFZone[0]
        if (_BFZone[0] == null) {
            _BFZone[0] = new CBFZone();
        }
        _BFZone[0].SetDefaultValues();
        _BFZone[0].ObjectIndex = 0;
        
        // Default value for BFZone[1]
        if (_BFZone[1] == null) {
            _BFZone[1] = new CBFZone();
        }
        _BFZone[1].SetDefaultValues();
        _BFZone[1].ObjectIndex = 1;
        
        // Default value for BFZone[2]
        if (_BFZone[2] == null) {
            _BFZone[2] = new CBFZone();
        }
        _BFZone[2].SetDefaultValues();
        _BFZone[2].ObjectIndex = 2;
        
        // Default value for BFZone[3]
        if (_BFZone[3] == null) {
            _BFZone[3] = new CBFZone();
        }
        _BFZone[3].SetDefaultValues();
        _BFZone[3].ObjectIndex = 3;
        
        // Default value for BFZone[4]
        if (_BFZone[4] == null) {
            _BFZone[4] = new CBFZone();
        }
        _BFZone[4].SetDefaultValues();
        _BFZone[4].ObjectIndex = 4;
        
        // Default value for BFZone[5]
        if (_BFZone[5] == null) {
            _BFZone[5] = new CBFZone();
        }
        _BFZone[5].SetDefaultValues();
        _BFZone[5].ObjectIndex = 5;
        
        // Default value for BFZone[6]
        if (_BFZone[6] == null) {
            _BFZone[6] = new CBFZone();
        }
        _BFZone[6].SetDefaultValues();
        _BFZone[6].ObjectIndex = 6;
        
        // Default value for BFZone[7]
        if (_BFZone[7] == null) {
            _BFZone[7] = new CBFZone();
        }
        _BFZone[7].SetDefaultValues();
        _BFZone[7].ObjectIndex = 7;
        
        // Default value for BFZone[8]
        if (_BFZone[8] == null) {
            _BFZone[8] = new CBFZone();
        }
        _BFZone[8].SetDefaultValues();
        _BFZone[8].ObjectIndex = 8;
        
        // Default value for BFZone[9]
        if (_BFZone[9] == null) {
            _BFZone[9] = new CBFZone();
        }
        _BFZone[9].SetDefaultValues();
        _BFZone[9].ObjectIndex = 9;
        
        // Default value for BFZone[10]
        if (_BFZone[10] == null) {
            _BFZone[10] = new CBFZone();
        }
        _BFZone[10].SetDefaultValues();
        _BFZone[10].ObjectIndex = 10;
        
        // Default value for BFZone[11]
        if (_BFZone[11] == null) {
            _BFZone[11] = new CBFZone();
        }
        _BFZone[11].SetDefaultValues();
        _BFZone[11].ObjectIndex = 11;
        // Meter and reference children are reset last. Their MeterType is applied by
        // ExtInitializer, not here.
        PreGainMeter.SetDefaultValues();
        PostGainMeter.SetDefaultValues();
        ERLMeter.SetDefaultValues();
        ERLEMeter.SetDefaultValues();
        PostProcessMeter.SetDefaultValues();
        ReferenceLocationID.SetDefaultValues();
    }
    #endregion

    #region Copy
    /// <summary>
    /// A null argument or one of another type is ignored silently. Scalars go through the setters,
    /// so they are clamped and notified. Children copy value by value into the existing instances,
    /// which must exist on both sides at indices 0..3 and 0..11; a Filter or BFZone the source has
    /// beyond this object's slots gets a new slot.
    /// </summary>
    public override void SetValues(CBaseObject obj)
    {
        var cast = obj as CBMA360DanteMicrophone;
        if (cast == null) return;

        // Base fields are copied before any setting of this class.
        base.SetValues(cast);
        MixerSelection = cast.MixerSelection;
        NonLinearProcessing = cast.NonLinearProcessing;
        EchoCancelMode = cast.EchoCancelMode;
        MuteColor = cast.MuteColor;
        UnmuteColor = cast.UnmuteColor;
        PoeSwitchPosition = cast.PoeSwitchPosition;
        MuteBrightness = cast.MuteBrightness;
        UnMuteBrightness = cast.UnMuteBrightness;
        MuteLedBlinkMode = cast.MuteLedBlinkMode;
        PoeSwitchError = cast.PoeSwitchError;
        PoeInjectorError = cast.PoeInjectorError;
        PoeInjectorPower = cast.PoeInjectorPower;
        CeilingHeight = cast.CeilingHeight;
        BeamRotation = cast.BeamRotation;
        LocateTimeout = cast.LocateTimeout;
        CoveragePattern = cast.CoveragePattern;
        CoverageSize = cast.CoverageSize;
        MeasurementUnits = cast.MeasurementUnits;
        BuzzCut = cast.BuzzCut;
        BeamPattern = cast.BeamPattern;
        RefGain = cast.RefGain;
        Bridge = cast.Bridge;
        AgcAlcMode = cast.AgcAlcMode;
        HDEchoCancelEnable = cast.HDEchoCancelEnable;
        UnMuteLedBlinkMode = cast.UnMuteLedBlinkMode;
        SetHighPass = cast.SetHighPass;
        SetLowPass = cast.SetLowPass;
        SetHumFilter = cast.SetHumFilter;
        Sensitivity = cast.Sensitivity;
        HoldTime = cast.HoldTime;
        MaxActiveBeams = cast.MaxActiveBeams;
        LastBeamOn = cast.LastBeamOn;
        CustomBeam = cast.CustomBeam;
        EnabledCustomBeams = cast.EnabledCustomBeams;
        AllocatedCustomBeams = cast.AllocatedCustomBeams;
        OffAttenuation = cast.OffAttenuation;
        // Each child keeps its own instance and receives the source child's values, so this object
        // never shares a child with the source.
        AGC.SetValues(cast.AGC);
        
        Filter[0].SetValues(cast.Filter[0]);
        Filter[1].SetValues(cast.Filter[1]);
        Filter[2].SetValues(cast.Filter[2]);
        Filter[3].SetValues(cast.Filter[3]);
        // Example: a source with 6 filters and this object with 4. At i = 4 the index equals the
        // length, so the array grows to 5 and gets a new CFilter; i = 5 grows it to 6. If this
        // object already has more slots than the source, the extra ones are left as they are.
        for (int i = 4; i < cast.Filter.Length; i++) {
            if (i == _Filter.Length) {
                Array.Resize(ref _Filter, i + 1);
                _Filter[i] = new CFilter();
            }
            Filter[i].SetValues(cast.Filter[i]);
        }
        NoiseCancellation.SetValues(cast.NoiseCancellation);
        
        // Same pattern for the zones: fixed indices 0..11 first, then any extra source slots from
        // 12 on.
        BFZone[0].SetValues(cast.BFZone[0]);
        BFZone[1].SetValues(cast.BFZone[1]);
        BFZone[2].SetValues(cast.BFZone[2]);
        BFZone[3].SetValues(cast.BFZone[3]);
        BFZone[4].SetValues(cast.BFZone[4]);
        BFZone[5].SetValues(cast.BFZone[5]);
        BFZone[6].SetValues(cast.BFZone[6]);
        BFZone[7].SetValues(cast.BFZone[7]);
        BFZone[8].SetValues(cast.BFZone[8]);
        BFZone[9].SetValues(cast.BFZone[9]);
        BFZone[10].SetValues(cast.BFZone[10]);
        BFZone[11].SetValues(cast.BFZone[11]);
        // With a source of 13 zones and a target of 12, i = 12 grows the target to 13 before
        // copying.
        for (int i = 12; i < cast.BFZone.Length; i++) {
            if (i == _BFZone.Length) {
                Array.Resize(ref _BFZone, i + 1);
                _BFZone[i] = new CBFZone();
            }
            BFZone[i].SetValues(cast.BFZone[i]);
        }
        // Meter and reference children are copied last; the copy constructor then reapplies meter
        // types through ExtInitializer.
        PreGainMeter.SetValues(cast.PreGainMeter);
        PostGainMeter.SetValues(cast.PostGainMeter);
        ERLMeter.SetValues(cast.ERLMeter);
        ERLEMeter.SetValues(cast.ERLEMeter);
        PostProcessMeter.SetValues(cast.PostProcessMeter);
        ReferenceLocationID.SetValues(cast.ReferenceLocationID);
    }
    #endregion

    #region Equals
    /// <summary>
    /// Equal means that other is this class, base.Equals holds, all thirty-six scalar settings
    /// match by value, and AGC, Filter 0..3, NoiseCancellation, BFZone 0..11, the five meters and
    /// ReferenceLocationID each compare equal. The &amp;&amp; chain stops at the first difference.
    /// </summary>
    public override bool Equals(object other)
    {
        var derived = other as CBMA360DanteMicrophone;
        return derived != null && base.Equals(other)
            && MixerSelection == derived.MixerSelection
            && NonLinearProcessing == derived.NonLinearProcessing
            && EchoCancelMode == derived.EchoCancelMode
            && MuteColor == derived.MuteColor
            && UnmuteColor == derived.UnmuteColor
            && PoeSwitchPosition == derived.PoeSwitchPosition
            && MuteBrightness == derived.MuteBrightness
            && UnMuteBrightness == derived.UnMuteBrightness
            && MuteLedBlinkMode == derived.MuteLedBlinkMode
            && PoeSwitchError == derived.PoeSwitchError
            && PoeInjectorError == derived.PoeInjectorError
            && PoeInjectorPower == derived.PoeInjectorPower
            && CeilingHeight == derived.CeilingHeight
            && BeamRotation == derived.BeamRotation
            && LocateTimeout == derived.LocateTimeout
            && CoveragePattern == derived.CoveragePattern
            && CoverageSize == derived.CoverageSize
            && MeasurementUnits == derived.MeasurementUnits
            && BuzzCut == derived.BuzzCut
            && BeamPattern == derived.BeamPattern
            && RefGain == derived.RefGain
            && Bridge == derived.Bridge
            && AgcAlcMode == derived.AgcAlcMode
            && HDEchoCancelEnable == derived.HDEchoCancelEnable
            && UnMuteLedBlinkMode == derived.UnMuteLedBlinkMode
            && SetHighPass == derived.SetHighPass
            && SetLowPass == derived.SetLowPass
            && SetHumFilter == derived.SetHumFilter
            && Sensitivity == derived.Sensitivity
            && HoldTime == derived.HoldTime
            && MaxActiveBeams == derived.MaxActiveBeams
            && LastBeamOn == derived.LastBeamOn
            && CustomBeam == derived.CustomBeam
            && EnabledCustomBeams == derived.EnabledCustomBeams
            && AllocatedCustomBeams == derived.AllocatedCustomBeams
            && OffAttenuation == derived.OffAttenuation
            && AGC.Equals(derived.AGC)
            && Filter[0].Equals(derived.Filter[0])
            && Filter[1].Equals(derived.Filter[1])
            && Filter[2].Equals(derived.Filter[2])
            && Filter[3].Equals(derived.Filter[3])
            && NoiseCancellation.Equals(derived.NoiseCancellation)
            && BFZone[0].Equals(derived.BFZone[0])
            && BFZone[1].Equals(derived.BFZone[1])
            && BFZone[2].Equals(derived.BFZone[2])
            && BFZone[3].Equals(derived.BFZone[3])
            && BFZone[4].Equals(derived.BFZone[4])
            && BFZone[5].Equals(derived.BFZone[5])
            && BFZone[6].Equals(derived.BFZone[6])
            && BFZone[7].Equals(derived.BFZone[7])
            && BFZone[8].Equals(derived.BFZone[8])
            && BFZone[9].Equals(derived.BFZone[9])
            && BFZone[10].Equals(derived.BFZone[10])
            && BFZone[11].Equals(derived.BFZone[11])
            && PreGainMeter.Equals(derived.PreGainMeter)
            && PostGainMeter.Equals(derived.PostGainMeter)
            && ERLMeter.Equals(derived.ERLMeter)
            && ERLEMeter.Equals(derived.ERLEMeter)
            && PostProcessMeter.Equals(derived.PostProcessMeter)
            && ReferenceLocationID.Equals(derived.ReferenceLocationID);
    }
    #endregion
    #region Misc
    
	#region GetHashCode
    /// <summary>
    /// Only the base hash is used. Because Equals also requires base.Equals, objects that compare
    /// equal hash alike whenever the base hash agrees with base.Equals.
    /// </summary>
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
	#endregion
	
	#region IsValid
    public override bool IsValid()
    {
        return base.IsValid()
            || IsValidMixerSelection(MixerSelection) 
            || IsValidNonLinearProcessing(NonLinearProcessing) 
            || IsValidEchoCancelMode(EchoCancelMode) 
            || IsValidMuteColor(MuteColor) 
            || IsValidUnmuteColor(UnmuteColor) 
            || IsValidPoeSwitchPosition(PoeSwitchPosition) 
            || IsValidMuteBrightness(MuteBrightness) 
            || IsValidUnMuteBrightness(UnMuteBrightness) 
            || IsValidMuteLedBlinkMode(MuteLedBlinkMode) 
            || IsValidPoeSwitchError(PoeSwitchError) 
            || IsValidPoeInjectorError(PoeInjectorError) 
            || IsValidPoeInjectorPower(PoeInjectorPower) 
            || IsValidCeilingHeight(CeilingHeight) 
            || IsValidBeamRotation(BeamRotation) 
            || IsValidMeasurementUnits(MeasurementUnits) 
            || IsValidBuzzCut(BuzzCut) 
            || IsValidBeamPattern(BeamPattern) 
            || IsValidRefGain(RefGain) 
            || IsValidBridge(Bridge) 
            || IsValidAgcAlcMode(AgcAlcMode) 
            || IsValidHDEchoCancelEnable(HDEchoCancelEnable) 
            || IsValidUnMuteLedBlinkMode(UnMuteLedBlinkMode) 
            || IsValidSetHighPass(SetHighPass) 
            || IsValidSetLowPass(SetLowPass) 
            || IsValidSetHumFilter(SetHumFilter) 
            || IsValidSensitivity(Sensitivity) 
            || IsValidHoldTime(HoldTime) 
            || IsValidMaxActiveBeams(MaxActiveBeams) 
            || IsValidLastBeamOn(LastBeamOn) 
            || IsValidCustomBeam(CustomBeam) 
            || IsValidEnabledCustomBeams(EnabledCustomBeams) 
            || IsValidAllocatedCustomBeams(AllocatedCustomBeams) 
            || IsValidOffAttenuation(OffAttenuation);
    }
	#endregion
	
	#region SetLocationNodes
    /// <summary>
    /// Set location nodes and then verify that all child objects
    /// have the same location, while adding their object index.
    /// </summary>
    ///
    /// <param name="nodes">
    /// The IDNodes that represent the parent object's location.
    /// </param>
    public override void SetLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        // A null parent path leaves every location as it is.
        if (nodes == null) return;
        
        // When addNode is true, this object's own node is appended to the parent path. When it is
        // false, LocationID is used as it already stands.
        if (addNode) {
            var n = new CIDNode();
            n.ObjectID = ObjectIndex;
            n.Type = (uint)Constants.EDataType.BMA360DanteMicrophone;
            // Example: a parent path of two nodes gives a three-node array. The first two nodes
            // are copied from nodes and the third holds ObjectIndex and this class's DataType
            // value.
            var re = new CIDNode[nodes.Length + 1];
            for (int i = 0; i < nodes.Length; ++i) {
                re[i] = nodes[i];
            }
            re[re.Length - 1] = n;
            // Replaces the IDNode array rather than editing it, so the array passed in as nodes is
            // not modified.
            LocationID.IDNode = re;
        }
    
        // Passing false stops the base from appending a second node for this object.
        base.SetLocationNodes(LocationID.IDNode, false);
        // Each child receives this object's full path and, by default, appends its own node.
        AGC.SetLocationNodes(LocationID.IDNode);
        
        // Runs over every slot, including grown ones, and calls each without a null test, so all
        // slots must be filled.
        foreach (var d in _Filter) {
            d.SetLocationNodes(LocationID.IDNode);
        }
        NoiseCancellation.SetLocationNodes(LocationID.IDNode);
        
        foreach (var x in _BFZone) {
            x.SetLocationNodes(LocationID.IDNode);
        }
        PreGainMeter.SetLocationNodes(LocationID.IDNode);
        PostGainMeter.SetLocationNodes(LocationID.IDNode);
        ERLMeter.SetLocationNodes(LocationID.IDNode);
        ERLEMeter.SetLocationNodes(LocationID.IDNode);
        PostProcessMeter.SetLocationNodes(LocationID.IDNode);
    }
    #endregion
	
	#region GetObject
    /// <summary>
    /// Retrieve a reference to a nested child object that is described by
    /// the locationid parameter.  A calling object is describing the path
    /// to an object that may be several levels removed from the calling
    /// object.
    /// </summary>
    ///
    /// <param name="locationid">The object identifier of the object to get.</param>
    ///
    /// <returns>A CBaseObject reference to the container object.</returns>
    public override CBaseObject GetObject(CLocationID locationid)
    {
        // Returns this object, a descendant found through GetObjectFromChild, or null.
        CBaseObject result = null;
        if (locationid == null) return (result);
        var fullLocation = this.LocationID;
        // A request shorter than this object's own path cannot name it or anything below it, so
        // the result is null. Example: with own path [A, B], request [A] gives null, [A, B] gives
        // this, and [A, B, C] searches the children.
        if (fullLocation.IDNode.Length <= locationid.IDNode.Length)
        {   // This is a leaf on this node if we make it through the next for loop.
            bool parentsMatch = true;
            for(ushort i=0; i<fullLocation.IDNode.Length; ++i) {
                // Every node of this object's path must equal the node at the same position in the
                // request; the first mismatch ends the loop.
                if (!fullLocation.IDNode[i].Equals(locationid.IDNode[i])) {
					parentsMatch = false;
					break;
				}
            }
            if (parentsMatch) {
                if (locationid.IDNode.Length > fullLocation.IDNode.Length) {
                    // A longer request that shares this object's whole path goes to the children,
                    // which check the rest of it.
                    result = GetObjectFromChild(locationid);
                } else {
                    result = this;
                }
            }
        }
        
        return (result);
    }
    #endregion
	
	#region SetObject
    /// <summary>
    /// Update the information on an object, that is located within a location
    /// described by the locationid parameter.
    /// </summary>
    ///
    /// <param name="locationid">The object identifier of the object to set.</param>
    /// <param name="obj">A CBaseObject reference with the information to update.</param>
    ///
    /// <returns>A bool value indicating that value was set.</returns>
    public override bool SetObject(CLocationID locationid, CBaseObject obj)
    {
        // Success means only that the location resolved; the found object's SetValues decides what
        // is copied. This class's SetValues ignores an obj of another type, and true is still
        // returned.
        bool result = false;
        if (locationid == null) return (false);
        
        var myRef = GetObject(locationid);
        if (myRef != null) {
            myRef.SetValues(obj);
            result = true;
        }
        
        return (result);
    }
    #endregion
	
	#region SetRoomObject
    /// <summary>
    /// Update the information on an object, that is located within a room
    /// location described by the roomlocationid parameter.
    /// </summary>
    ///
    /// <param name="roomlocationid">The object identifier of the object to set.</param>
    /// <param name="obj">A CBaseObject reference with the information to update.</param>
    ///
    /// <returns>A bool value indicating that value was set.</returns>
    public override bool SetRoomObject(CLocationID roomlocationid, CBaseObject obj)
    {
        bool result = false;
        if (roomlocationid == null) return (false);
        
        return (result);
    }
    #endregion
	
	#region GetValue
    /// <summary>
    /// Find the object at the specified object location and get the value
    /// of the property specified by propertyid.
    /// </summary>
    ///
    /// <param name="locationid">The location nodes of the object either relative
    /// to the calling object or an absolute path, depending on implementation.</param>
    /// <param name="propertyid">The property index of interest within the specified
    /// object.</param>
    ///
    /// <returns>The value of the property within the object.</returns>
    public override object GetValue(CLocationID locationid, uint propertyid)
    {
        // Returns null when the location does not resolve.
        object result = null;
        var myRef = GetObject(locationid);
        if (myRef == null) return (result);
        
        // GetObject returns either this object or a child, so this branch reads this object's own
        // settings by ID, and a child goes to the else branch.
        if (myRef is CBMA360DanteMicrophone) {
            switch (propertyid) {
                // The case labels equal the literal PropertyID getters, for example 13 for
                // MixerSelection and 66381 for OffAttenuation. Each value is boxed in its declared
                // type, so a byte setting comes back as a boxed byte.
                case 13: {
                    result = MixerSelection;
                    break;
                }
                case 17: {
                    result = NonLinearProcessing;
                    break;
                }
                case 97: {
                    result = EchoCancelMode;
                    break;
                }
                case 266: {
                    result = MuteColor;
                    break;
                }
                case 267: {
                    result = UnmuteColor;
                    break;
                }
                case 268: {
                    result = PoeSwitchPosition;
                    break;
                }
                case 270: {
                    result = MuteBrightness;
                    break;
                }
                case 271: {
                    result = UnMuteBrightness;
                    break;
                }
                case 272: {
                    result = MuteLedBlinkMode;
                    break;
                }
                case 274: {
                    result = PoeSwitchError;
                    break;
                }
                case 275: {
                    result = PoeInjectorError;
                    break;
                }
                case 277: {
                    result = PoeInjectorPower;
                    break;
                }
                case 317: {
                    result = CeilingHeight;
                    break;
                }
                case 318: {
                    result = BeamRotation;
                    break;
                }
                // LocateTimeout, CoveragePattern and CoverageSize use the literals 258, 315 and
                // 316 here, while their PropertyID getters read Constants.EProperty.
                case 258: {
                    result = LocateTimeout;
                    break;
                }
                case 315: {
                    result = CoveragePattern;
                    break;
                }
                case 316: {
                    result = CoverageSize;
                    break;
                }
                case 319: {
                    result = MeasurementUnits;
                    break;
                }
                case 320: {
                    result = BuzzCut;
                    break;
                }
                case 323: {
                    result = BeamPattern;
                    break;
                }
                case 324: {
                    result = RefGain;
                    break;
                }
                case 325: {
                    result = Bridge;
                    break;
                }
                case 333: {
                    result = AgcAlcMode;
                    break;
                }
                case 458: {
                    result = HDEchoCancelEnable;
                    break;
                }
                case 485: {
                    result = UnMuteLedBlinkMode;
                    break;
                }
                case 491: {
                    result = SetHighPass;
                    break;
                }
                case 492: {
                    result = SetLowPass;
                    break;
                }
                case 493: {
                    result = SetHumFilter;
                    break;
                }
                case 494: {
                    result = Sensitivity;
                    break;
                }
                case 495: {
                    result = HoldTime;
                    break;
                }
                case 516: {
                    result = MaxActiveBeams;
                    break;
                }
                case 517: {
                    result = LastBeamOn;
                    break;
                }
                case 552: {
                    result = CustomBeam;
                    break;
                }
                case 557: {
                    result = EnabledCustomBeams;
                    break;
                }
                case 558: {
                    result = AllocatedCustomBeams;
                    break;
                }
                case 66381: {
                    result = OffAttenuation;
                    break;
                }
                // IDs not listed here go to the base class, which handles the inherited settings.
                default: {
                    result = base.GetValue(locationid, propertyid);
                    break;
                }
            }
        } else {
            // dynamic binds the call at run time to the child's own GetValue, with the same full
            // location and ID. If the child has no matching method, a RuntimeBinderException is
            // thrown.
            result = ((dynamic) myRef).GetValue(locationid, propertyid);
        }
        
        return (result);
    }
    #endregion
	
	#region GetRoomValue
    /// <summary>
    /// Find the object at the specified object room location and get the value
    /// of the property specified by propertyid.
    /// </summary>
    ///
    /// <param name="roomlocationid">The location nodes of the object either relative
    /// to the calling object or an absolute path, depending on implementation.</param>
    /// <param name="propertyid">The property index of interest within the specified
    /// object.</param>
    ///
    /// <returns>The value of the property within the object.</returns>
    public override object GetRoomValue(CLocationID roomlocationid, uint propertyid)
    {
        // Same dispatch as GetValue, but the object is found by room location through
        // GetRoomObject.
        object result = null;
        var myRef = GetRoomObject(roomlocationid);
        if (myRef == null) return (result);
        
        // GetRoomObject returns this object only when the room location equals RoomLocationID; a
        // child that matches is handed to the else branch.
        if (myRef is CBMA360DanteMicrophone) {
            switch (propertyid) {
                case 13: {
                    result = MixerSelection;
                    break;
                }
                case 17: {
                    result = NonLinearProcessing;
                    break;
                }
                case 97: {
                    result = EchoCancelMode;
                    break;
                }
                case 266: {
                    result = MuteColor;
                    break;
                }
                case 267: {
                    result = UnmuteColor;
                    break;
                }
                case 268: {
                    result = PoeSwitchPosition;
                    break;
                }
                case 270: {
                    result = MuteBrightness;
                    break;
                }
                case 271: {
                    result = UnMuteBrightness;
                    break;
                }
                case 272: {
                    result = MuteLedBlinkMode;
                    break;
                }
                case 274: {
                    result = PoeSwitchError;
                    break;
                }
                case 275: {
                    result = PoeInjectorError;
                    break;
                }
                case 277: {
                    result = PoeInjectorPower;
                    break;
                }
                case 317: {
                    result = CeilingHeight;
                    break;
                }
                case 318: {
                    result = BeamRotation;
                    break;
                }
                case 258: {
                    result = LocateTimeout;
                    break;
                }
                case 315: {
                    result = CoveragePattern;
                    break;
                }
                case 316: {
                    result = CoverageSize;
                    break;
                }
                case 319: {
                    result = MeasurementUnits;
                    break;
                }
                case 320: {
                    result = BuzzCut;
                    break;
                }
                case 323: {
                    result = BeamPattern;
                    break;
                }
                case 324: {
                    result = RefGain;
                    break;
                }
                case 325: {
                    result = Bridge;
                    break;
                }
                case 333: {
                    result = AgcAlcMode;
                    break;
                }
                case 458: {
                    result = HDEchoCancelEnable;
                    break;
                }
                case 485: {
                    result = UnMuteLedBlinkMode;
                    break;
                }
                case 491: {
                    result = SetHighPass;
                    break;
                }
                case 492: {
                    result = SetLowPass;
                    break;
                }
                case 493: {
                    result = SetHumFilter;
                    break;
                }
                case 494: {
                    result = Sensitivity;
                    break;
                }
                case 495: {
                    result = HoldTime;
                    break;
                }
                case 516: {
                    result = MaxActiveBeams;
                    break;
                }
                case 517: {
                    result = LastBeamOn;
                    break;
                }
                case 552: {
                    result = CustomBeam;
                    break;
                }
                case 557: {
                    result = EnabledCustomBeams;
                    break;
                }
                case 558: {
                    result = AllocatedCustomBeams;
                    break;
                }
                case 66381: {
                    result = OffAttenuation;
                    break;
                }
                default: {
                    result = base.GetRoomValue(roomlocationid, propertyid);
                    break;
                }
            }
        } else {
            // The child answers with its own GetRoomValue, bound at run time.
            result = ((dynamic) myRef).GetRoomValue(roomlocationid, propertyid);
        }
        return (result);
    }
    #endregion
	
	#region GetStackValue
    /// <summary>
    /// Find the object at a specified location within either the current stack
    /// at position zero or from the Stack that was passed and get the value
    /// of the property specified by propertyid.
    /// </summary>
    ///
    /// <param name="stacklocationid">The location nodes of the where the stack should be
    /// pushed to zero to find the bottom of the stack then traversed up from ChannelBase or RoomBase through child objects.</param>
    /// <param name="propertyid">The property index of interest within the specified
    /// object.</param>
    ///
    /// <returns>The value of the property within the object.</returns>
    public override object GetStackValue(CLocationID stacklocationid, uint propertyid)
    {
        // Same dispatch as GetValue, with the object found by GetStackObject.
        object result = null;
        var myRef = GetStackObject(stacklocationid);
        if (myRef == null) return (result);
        
        // GetStackObject searches only the children, so this branch runs only if a child lookup
        // hands back an instance of this class.
        if (myRef is CBMA360DanteMicrophone) {
            switch (propertyid) {
                case 13: {
                    result = MixerSelection;
                    break;
                }
                case 17: {
                    result = NonLinearProcessing;
                    break;
                }
                case 97: {
                    result = EchoCancelMode;
                    break;
                }
                case 266: {
                    result = MuteColor;
                    break;
                }
                case 267: {
                    result = UnmuteColor;
                    break;
                }
                case 268: {
                    result = PoeSwitchPosition;
                    break;
                }
                case 270: {
                    result = MuteBrightness;
                    break;
                }
                case 271: {
                    result = UnMuteBrightness;
                    break;
                }
                case 272: {
                    result = MuteLedBlinkMode;
                    break;
                }
                case 274: {
                    result = PoeSwitchError;
                    break;
                }
                case 275: {
                    result = PoeInjectorError;
                    break;
                }
                case 277: {
                    result = PoeInjectorPower;
                    break;
                }
                case 317: {
                    result = CeilingHeight;
                    break;
                }
                case 318: {
                    result = BeamRotation;
                    break;
                }
                case 258: {
                    result = LocateTimeout;
                    break;
                }
                case 315: {
                    result = CoveragePattern;
                    break;
                }
                case 316: {
                    result = CoverageSize;
                    break;
                }
                case 319: {
                    result = MeasurementUnits;
                    break;
                }
                case 320: {
                    result = BuzzCut;
                    break;
                }
                case 323: {
                    result = BeamPattern;
                    break;
                }
                case 324: {
                    result = RefGain;
                    break;
                }
                case 325: {
                    result = Bridge;
                    break;
                }
                case 333: {
                    result = AgcAlcMode;
                    break;
                }
                case 458: {
                    result = HDEchoCancelEnable;
                    break;
                }
                case 485: {
                    result = UnMuteLedBlinkMode;
                    break;
                }
                case 491: {
                    result = SetHighPass;
                    break;
                }
                case 492: {
                    result = SetLowPass;
                    break;
                }
                case 493: {
                    result = SetHumFilter;
                    break;
                }
                case 494: {
                    result = Sensitivity;
                    break;
                }
                case 495: {
                    result = HoldTime;
                    break;
                }
                case 516: {
                    result = MaxActiveBeams;
                    break;
                }
                case 517: {
                    result = LastBeamOn;
                    break;
                }
                case 552: {
                    result = CustomBeam;
                    break;
                }
                case 557: {
                    result = EnabledCustomBeams;
                    break;
                }
                case 558: {
                    result = AllocatedCustomBeams;
                    break;
                }
                case 66381: {
                    result = OffAttenuation;
                    break;
                }
                default: {
                    result = base.GetStackValue(stacklocationid, propertyid);
                    break;
                }
            }
        } else {
            // The found child resolves the ID itself through its own GetStackValue.
            result = ((dynamic) myRef).GetStackValue(stacklocationid, propertyid);
        }
        
        return (result);
    }
    #endregion
	
	#region SetValue
    /// <summary>
    /// Find the object at the specified object location and set the value
    /// of the property specified by propertyid.
    /// </summary>
    ///
    /// <param name="locationid">The location nodes of the object either relative
    /// to the calling object or an absolute path, depending on implementation.</param>
    /// <param name="propertyid">The property index of interest within the specified
    /// object.</param>
    /// <param name="value">The value that you want to set the property to.</param>
    ///
    /// <returns>A bool value indicating that the value was set.</returns>
    public override bool SetValue(CLocationID locationid, uint propertyid, object value)
    {
        // Returns false when the location does not resolve. Otherwise the result says that the ID
        // was handled, not that the value changed.
        bool result = false;
        var myRef = GetObject(locationid);
        if (myRef == null) return (result);
        
        // The cases write to this object's own properties, which is the found object because
        // GetObject returns this or a child.
        if (myRef is CBMA360DanteMicrophone) {
            switch (propertyid) {
                case 13: {
                    // Conversion uses en-US, so strings parse with '.' as the decimal separator
                    // whatever the machine culture. Text that cannot convert throws
                    // FormatException, and a number too large for the type throws
                    // OverflowException; neither is caught. For example, "300" for a byte setting
                    // overflows.
                    this.MixerSelection = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 17: {
                    this.NonLinearProcessing = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 97: {
                    this.EchoCancelMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 266: {
                    this.MuteColor = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 267: {
                    this.UnmuteColor = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 268: {
                    this.PoeSwitchPosition = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 270: {
                    this.MuteBrightness = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 271: {
                    this.UnMuteBrightness = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 272: {
                    this.MuteLedBlinkMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 274: {
                    // Convert.ToBoolean accepts a bool, a number (non-zero is true) or the strings
                    // "True" or "False" in any case. A string such as "1" throws FormatException.
                    this.PoeSwitchError = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 275: {
                    this.PoeInjectorError = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 277: {
                    this.PoeInjectorPower = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 317: {
                    // A value that converts but lies off the 0.01 grid, such as 10.005, is refused
                    // by the setter, yet the result is still true.
                    this.CeilingHeight = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 318: {
                    this.BeamRotation = Convert.ToInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 258: {
                    // The setter clamps the converted uint to 1..60, so 0 stores 1.
                    this.LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 315: {
                    this.CoveragePattern = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 316: {
                    this.CoverageSize = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 319: {
                    this.MeasurementUnits = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 320: {
                    this.BuzzCut = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 323: {
                    this.BeamPattern = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 324: {
                    this.RefGain = Convert.ToInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 325: {
                    this.Bridge = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 333: {
                    this.AgcAlcMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 458: {
                    this.HDEchoCancelEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 485: {
                    this.UnMuteLedBlinkMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 491: {
                    this.SetHighPass = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 492: {
                    this.SetLowPass = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 493: {
                    this.SetHumFilter = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 494: {
                    this.Sensitivity = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 495: {
                    this.HoldTime = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 516: {
                    this.MaxActiveBeams = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 517: {
                    this.LastBeamOn = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 552: {
                    this.CustomBeam = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 557: {
                    this.EnabledCustomBeams = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 558: {
                    this.AllocatedCustomBeams = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 66381: {
                    this.OffAttenuation = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                default: {
                    // IDs this class does not own are handed to the base, and its result is
                    // returned.
                    result = base.SetValue(locationid, propertyid, value);
                    break;
                }
            }
        } else {
            // The child's SetValue is bound at run time with the same location, ID and value, and
            // its answer is converted to bool.
            result = (bool) ((dynamic) myRef).SetValue(locationid, propertyid, value);
        }
        
        return result;
    }
    #endregion
	
	#region SetRoomValue
    /// <summary>
    /// Find the object at the specified object room location and set the value
    /// of the property specified by propertyid.
    /// </summary>
    ///
    /// <param name="roomlocationid">The room location nodes of the object either relative
    /// to the calling object or an absolute path, depending on implementation.</param>
    /// <param name="propertyid">The property index of interest within the specified
    /// object.</param>
    /// <param name="value">The value that you want to set the property to.</param>
    ///
    /// <returns>A bool value indication that the value was set.</returns>
    public override bool SetRoomValue(CLocationID roomlocationid, uint propertyid, object value)
    {
        // Same conversions and cases as SetValue; only the lookup differs, using room location
        // through GetRoomObject.
        bool result = false;
        var myRef = GetRoomObject(roomlocationid);
        if (myRef == null) return (result);
        
        // Reached when the room location matches this object's RoomLocationID.
        if (myRef is CBMA360DanteMicrophone) {
            switch (propertyid) {
                case 13: {
                    this.MixerSelection = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 17: {
                    this.NonLinearProcessing = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 97: {
                    this.EchoCancelMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 266: {
                    this.MuteColor = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 267: {
                    this.UnmuteColor = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 268: {
                    this.PoeSwitchPosition = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 270: {
                    this.MuteBrightness = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 271: {
                    this.UnMuteBrightness = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 272: {
                    this.MuteLedBlinkMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 274: {
                    this.PoeSwitchError = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 275: {
                    this.PoeInjectorError = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 277: {
                    this.PoeInjectorPower = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 317: {
                    this.CeilingHeight = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 318: {
                    this.BeamRotation = Convert.ToInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 258: {
                    this.LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 315: {
                    this.CoveragePattern = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 316: {
                    this.CoverageSize = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 319: {
                    this.MeasurementUnits = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 320: {
                    this.BuzzCut = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 323: {
                    this.BeamPattern = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 324: {
                    this.RefGain = Convert.ToInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 325: {
                    this.Bridge = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 333: {
                    this.AgcAlcMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 458: {
                    this.HDEchoCancelEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 485: {
                    this.UnMuteLedBlinkMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 491: {
                    this.SetHighPass = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 492: {
                    this.SetLowPass = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 493: {
                    this.SetHumFilter = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 494: {
                    this.Sensitivity = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 495: {
                    this.HoldTime = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 516: {
                    this.MaxActiveBeams = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 517: {
                    this.LastBeamOn = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 552: {
                    this.CustomBeam = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 557: {
                    this.EnabledCustomBeams = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 558: {
                    this.AllocatedCustomBeams = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 66381: {
                    this.OffAttenuation = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                default: {
                    result = base.SetRoomValue(roomlocationid, propertyid, value);
                    break;
                }
            }
        } else {
            // A matching child sets the value through its own SetRoomValue.
            result = (bool) ((dynamic) myRef).SetRoomValue(roomlocationid, propertyid, value);
        }
        
        return result;
    }
    #endregion
	
	#region SetStackValue
    /// <summary>
    /// Find the object at a specified location within either the current stack
    /// at position zero or from the Stack that was passed and set the value
    /// of the property specified by propertyid.
    /// </summary>
    ///
    /// <param name="stacklocationid">The location nodes of the where the stack should be
    /// pushed to zero to find the bottom of the stack then traversed up from ChannelBase or RoomBase through child objects.</param>
    /// <param name="propertyid">The property index of interest within the specified
    /// object.</param>
    /// <param name="value">The value that you want to set the property to.</param>
    ///
    /// <returns>A bool value indication that the value was set.</returns>
    public override bool SetStackValue(CLocationID stacklocationid, uint propertyid, object value)
    {
        // Same conversions and cases as SetValue. The switch applies only when a child lookup
        // through GetStackObject returns an instance of this class.
        bool result = false;
        var myRef = GetStackObject(stacklocationid);
        if (myRef == null) return (result);
        
        if (myRef is CBMA360DanteMicrophone) {
            switch (propertyid) {
                case 13: {
                    this.MixerSelection = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 17: {
                    this.NonLinearProcessing = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 97: {
                    this.EchoCancelMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 266: {
                    this.MuteColor = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 267: {
                    this.UnmuteColor = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 268: {
                    this.PoeSwitchPosition = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 270: {
                    this.MuteBrightness = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 271: {
                    this.UnMuteBrightness = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 272: {
                    this.MuteLedBlinkMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 274: {
                    this.PoeSwitchError = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 275: {
                    this.PoeInjectorError = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 277: {
                    this.PoeInjectorPower = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 317: {
                    this.CeilingHeight = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 318: {
                    this.BeamRotation = Convert.ToInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 258: {
                    this.LocateTimeout = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 315: {
                    this.CoveragePattern = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 316: {
                    this.CoverageSize = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 319: {
                    this.MeasurementUnits = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 320: {
                    this.BuzzCut = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 323: {
                    this.BeamPattern = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 324: {
                    this.RefGain = Convert.ToInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 325: {
                    this.Bridge = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 333: {
                    this.AgcAlcMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 458: {
                    this.HDEchoCancelEnable = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 485: {
                    this.UnMuteLedBlinkMode = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 491: {
                    this.SetHighPass = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 492: {
                    this.SetLowPass = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 493: {
                    this.SetHumFilter = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 494: {
                    this.Sensitivity = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 495: {
                    this.HoldTime = Convert.ToUInt16(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 516: {
                    this.MaxActiveBeams = Convert.ToByte(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 517: {
                    this.LastBeamOn = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 552: {
                    this.CustomBeam = Convert.ToBoolean(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 557: {
                    this.EnabledCustomBeams = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 558: {
                    this.AllocatedCustomBeams = Convert.ToUInt32(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                case 66381: {
                    this.OffAttenuation = Convert.ToDecimal(value, new System.Globalization.CultureInfo("en-US"));
                    result = true;
                    break;
                }
                default: {
                    result = base.SetStackValue(stacklocationid, propertyid, value);
                    break;
                }
            }
        } else {
            // Any child found in the stack handles the request through its own SetStackValue.
            result = (bool) ((dynamic) myRef).SetStackValue(stacklocationid, propertyid, value);
        }
        
        return result;
    }
    #endregion
	
	#region Clone
    public override CBaseObject Clone()
    {
        // The copy constructor builds fresh children and copies values into them, so the clone
        // holds none of this object's child instances.
        return (new CBMA360DanteMicrophone(this) as CBaseObject);
    }
    #endregion
	
	#region GetRoomObject
    /// <summary>
    /// Find an object (could be type CMixerInput, CMixerOutput, CMixerCrosspoint, CAutomixer,
    /// CFilter, CFlexiDrive, CMicrophone, CDelay, CGate, CCompressor, CLimiter, CFilter
    /// CAGC, CPhantomPower, CAudioGenerator, CMuteControl, CBFZone, CNoiseCancellation
    /// CHDEchoCanceller, CHDVoiceLift, CPreGainMeter, CPostGainMeter, CERLMeter, CERLEMeter,
    /// CPostGateMeter) that has a room location, described by the locationid parameter.  A
    /// calling object is describing the path to an object that may be several levels removed
    /// from the calling object.
    /// </summary>
    ///
    /// <param name="locationid">The room location nodes describing the path to the object to retrieve.</param>
    ///
    /// <returns>A CBaseObject reference to the requested object or null if it was not found.</returns>
    public override CBaseObject GetRoomObject(CLocationID locationid)
    {
        // Returns this when the room location matches; otherwise it returns the first child whose
        // own GetRoomObject gives non-null.
        CBaseObject result = null;
        if (this.RoomLocationID.Equals(locationid))
        {
            return this;
        }
        
        if (result == null)
        {
            // Search order is AGC, each Filter slot, NoiseCancellation, each BFZone slot, then the
            // five meters. The first hit ends the search.
            result = AGC.GetRoomObject(locationid);
        }
        
        if (result == null)
        {
            // Every slot must be non-null, because the loop calls each one without a test.
            foreach (var x in _Filter)
            {
                result = x.GetRoomObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        
        if (result == null)
        {
            result = NoiseCancellation.GetRoomObject(locationid);
        }
        
        if (result == null)
        {
            foreach (var x in _BFZone)
            {
                result = x.GetRoomObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        
        if (result == null)
        {
            result = PreGainMeter.GetRoomObject(locationid);
        }
        
        if (result == null)
        {
            result = PostGainMeter.GetRoomObject(locationid);
        }
        
        if (result == null)
        {
            result = ERLMeter.GetRoomObject(locationid);
        }
        
        if (result == null)
        {
            result = ERLEMeter.GetRoomObject(locationid);
        }
        
        if (result == null)
        {
            result = PostProcessMeter.GetRoomObject(locationid);
        }
        
        return (result);
    }
    #endregion
	
	#region SetRoomObjectByParent
    /// <summary>
    /// Find the object that has a room location that is described by the locationid parameter and update the
    /// information with the information passed in the obj parameter.  A calling
    /// object is describing a relative path to an object that may be several levels removed from the
    /// calling object.
    /// </summary>
    ///
    /// <param name="parentlocationid">The room location id of the parent of the object to set.</param>
    /// <param name="obj">A CBaseObject reference with the information to update.</param>
    ///
    /// <returns>A bool indicating if the object was set.</returns>
    public override bool SetRoomObjectByParent(CLocationID parentlocationid, CBaseObject obj)
    {
        // A null obj is refused with false.
        bool result = false;
        if (obj == null) return (result);
        // When this object is the named parent, obj is added here as a new child. Otherwise the
        // request is passed down until a child accepts it.
        if (this.RoomLocationID.Equals(parentlocationid))
        {
                // A Filter is appended as a new last slot. Example: four filters grow to five, and
                // the copy goes in index 4. FromXml later accepts XmlArrayIndex 4 for such a slot.
                // obj must really be a CFilter, or the cast throws InvalidCastException.
                if (!result && obj.DataType == Constants.EDataType.Filter) {
                    Array.Resize(ref _Filter, _Filter.Length + 1);
                    // The copy constructor is used, so the stored child is a new object and later
                    // changes to obj do not reach it.
                    _Filter[_Filter.Length-1] = new CFilter((CFilter) obj);
                    // Passes the same true, true flags that SetRoomLocationNodes gives Filter
                    // children, starting from this object's room path.
                    _Filter[_Filter.Length-1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    result = true;
                }
                // BFZone objects take the same path into the zone array. An obj of any other
                // DataType leaves the result false.
                if (!result && obj.DataType == Constants.EDataType.BFZone) {
                    Array.Resize(ref _BFZone, _BFZone.Length + 1);
                    _BFZone[_BFZone.Length-1] = new CBFZone((CBFZone) obj);
                    _BFZone[_BFZone.Length-1].SetRoomLocationNodes(RoomLocationID.IDNode, true, true);
                    result = true;
                }
        }
        else
        {
            // Tried in the order AGC, Filter slots, NoiseCancellation, BFZone slots, then the five
            // meters. The first child to return true stops the search.
            if (!result)
            {
                result = AGC.SetRoomObjectByParent(parentlocationid, obj);
            }
            
            if (!result)
            {
                foreach (var d in _Filter)
                {
                    result = d.SetRoomObjectByParent(parentlocationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }
            
            if (!result)
            {
                result = NoiseCancellation.SetRoomObjectByParent(parentlocationid, obj);
            }
            
            if (!result)
            {
                foreach (var x in _BFZone)
                {
                    result = x.SetRoomObjectByParent(parentlocationid, obj);
                    if (result)
                    {
                        break;
                    }
                }
            }
            
            if (!result)
            {
                result = PreGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            
            if (!result)
            {
                result = PostGainMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            
            if (!result)
            {
                result = ERLMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            
            if (!result)
            {
                result = ERLEMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
            
            if (!result)
            {
                result = PostProcessMeter.SetRoomObjectByParent(parentlocationid, obj);
            }
        }
        
        return result;
    }
    #endregion
    #region RemoveRoomObject
    public override bool RemoveRoomObject(CLocationID parentlocationid, CLocationID rmlocationid)
    {
        // Offers the removal to every child. The Filter and BFZone loops stop at the first slot
        // that reports success, but each single child is called whatever the others returned. The
        // value returned is ReferenceLocationID's result alone.
        AGC.RemoveRoomObject(parentlocationid, rmlocationid);
        foreach (var x in _Filter)
        {
            if (x.RemoveRoomObject(parentlocationid, rmlocationid))
            {
                break;
            }
        }
        NoiseCancellation.RemoveRoomObject(parentlocationid, rmlocationid);
        foreach (var x in _BFZone)
        {
            if (x.RemoveRoomObject(parentlocationid, rmlocationid))
            {
                break;
            }
        }
        PreGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        PostGainMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        ERLMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        ERLEMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        PostProcessMeter.RemoveRoomObject(parentlocationid, rmlocationid);
        return (ReferenceLocationID.RemoveRoomObject(parentlocationid, rmlocationid));
    }
    #endregion
    #region SetRoomLocationNodes
    /// <summary>
    /// Set room location nodes and then verify that all child objects
    /// have the same location, while adding their object index.
    /// </summary>
    ///
    /// <param name="nodes">
    /// The IDNodes that represent the parent object's location.
    /// </param>
    /// <param name="addNode">
    /// True to append the current index, false to use the node set as is.
    /// </param>
    /// <param name="addParentNode">
    /// True to prepend the node set with it's own parent nodes, false to
    /// use the node set as is or, optionally, add the current index to the
    /// end of the node set.
    /// </param>
    public override void SetRoomLocationNodes(CIDNode[] nodes, bool addNode = true, bool addParentNode = false)
    {
        // A null node set leaves room locations unchanged.
        if (nodes == null) return;
        
        var roomLocationNodes = nodes;
        // Example: nodes [R] and LocationID [D, M]. addParentNode gives [R, D, M], addNode alone
        // gives [R, M], and neither gives [R].
        if (addParentNode) {
            roomLocationNodes = nodes.Concat(LocationID.IDNode).ToArray();
        } else if (addNode) {
            // Reads the last node of LocationID, so this object must already have at least one
            // location node, or index -1 throws IndexOutOfRangeException.
            roomLocationNodes = nodes.Append(LocationID.IDNode[LocationID.IDNode.Length - 1]).ToArray();
        }
        // false, false makes the base store the path as built here without adding to it.
        base.SetRoomLocationNodes(roomLocationNodes, false, false);
        AGC.SetRoomLocationNodes(roomLocationNodes);
        
        foreach (var d in _Filter)
        {
            if (d != null)
            {
                // Filter and BFZone slots get true, true, the same flags SetRoomObjectByParent
                // uses for slots it adds. Null slots are skipped here.
                d.SetRoomLocationNodes(roomLocationNodes, true, true);
            }
        }
        // Single children receive the path with their default flags.
        NoiseCancellation.SetRoomLocationNodes(roomLocationNodes);
        
        foreach (var x in _BFZone)
        {
            if (x != null)
            {
                x.SetRoomLocationNodes(roomLocationNodes, true, true);
            }
        }
        PreGainMeter.SetRoomLocationNodes(roomLocationNodes);
        PostGainMeter.SetRoomLocationNodes(roomLocationNodes);
        ERLMeter.SetRoomLocationNodes(roomLocationNodes);
        ERLEMeter.SetRoomLocationNodes(roomLocationNodes);
        PostProcessMeter.SetRoomLocationNodes(roomLocationNodes);
    }
    #endregion
    #region SetStackLocationNodes
    /// <summary>
    /// Set stack location nodes and then verify that all child objects
    /// have the same location, while adding their object index.
    /// </summary>
    ///
    /// <param name="nodes">
    /// The IDNodes that represent the stack object's location.
    /// </param>
    public override void SetStackLocationNodes(CIDNode[] nodes, bool addNode = true)
    {
        // Passes the same nodes and addNode flag unchanged to every child; this object stores
        // nothing itself here. Null Filter or BFZone slots are skipped.
        if (nodes == null) return;
        
        AGC.SetStackLocationNodes(nodes, addNode);
        
        foreach (var f in _Filter)
        {
            if (f != null)
            {
                f.SetStackLocationNodes(nodes, addNode);
            }
        }
        NoiseCancellation.SetStackLocationNodes(nodes, addNode);
        
        foreach (var x in _BFZone)
        {
            if (x != null)
            {
                x.SetStackLocationNodes(nodes, addNode);
            }
        }
        PreGainMeter.SetStackLocationNodes(nodes, addNode);
        PostGainMeter.SetStackLocationNodes(nodes, addNode);
        ERLMeter.SetStackLocationNodes(nodes, addNode);
        ERLEMeter.SetStackLocationNodes(nodes, addNode);
        PostProcessMeter.SetStackLocationNodes(nodes, addNode);
    }
    #endregion
    #region GetStackObject
    /// <summary>
    /// Retrieve a reference to a nested child object that is described by
    /// the locationid parameter within the stack.  A calling object is describing
    /// the path to an object that may be several levels removed from the
    /// calling object.
    /// </summary>
    ///
    /// <param name="locationid">The object identifier of the object to get relative to the stack.</param>
    ///
    /// <returns>A CBaseObject reference to the container object.</returns>
    public override CBaseObject GetStackObject(CLocationID locationid)
    {
        // Searches only the children, in the same order as GetRoomObject, and never returns this
        // object. The result is null when no child matches.
        CBaseObject result = null;
        
        if (result == null)
        {
            result = AGC.GetStackObject(locationid);
        }
        
        if (result == null)
        {
            foreach (var x in _Filter)
            {
                result = x.GetStackObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        
        if (result == null)
        {
            result = NoiseCancellation.GetStackObject(locationid);
        }
        
        if (result == null)
        {
            foreach (var x in _BFZone)
            {
                result = x.GetStackObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        
        if (result == null)
        {
            result = PreGainMeter.GetStackObject(locationid);
        }
        
        if (result == null)
        {
            result = PostGainMeter.GetStackObject(locationid);
        }
        
        if (result == null)
        {
            result = ERLMeter.GetStackObject(locationid);
        }
        
        if (result == null)
        {
            result = ERLEMeter.GetStackObject(locationid);
        }
        
        if (result == null)
        {
            result = PostProcessMeter.GetStackObject(locationid);
        }
        
        return (result);
    }
    #endregion
	
	#region SetStackObject
    /// <summary>
    /// Update the information on an object, that is located within a location
    /// described by the stacklocationid parameter.
    /// </summary>
    ///
    /// <param name="stacklocationid">The object identifier of the object to set relative to the stack.</param>
    /// <param name="obj">A CBaseObject reference with the information to update.</param>
    ///
    /// <returns>A bool value indicating that value was set.</returns>
    public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
    {
        bool result = false;
        if (stacklocationid == null) return (false);
        
        return (result);
    }
    #endregion
	
	#region RemoveObjectAndChildren
    /// <summary>
    /// Find an object that is presumed to have a location that either matches or
    /// is a super set of the location described by the locationid argument.
    /// This means for example that this method can be called on a CRoom object
    /// with a locationid that describes the path all the way down to a CGate
    /// object.  The first child object along the way that is called, would have
    /// a location that describes it's own location and it sees that it's location
    /// is a subset of the locationid argument.  This sort of thing is done through
    /// the use of recursive calls along the way and is where the GetObjectFromChild
    /// function is called from.  There is no direct correlation between these
    /// functions and stream messages, however there are use cases when extra
    /// related objects are added and removed dynamically from a DMS device.
    /// For example, removing a filter from a gate or compressor object.
    /// </summary>
    ///
    /// <param name="locationid">The object identifier of the object to remove from the
    /// DMS device object model and continue to remove that objects child objects.</param>
    /// <param name="exactMatch">Indicate if the location id really needs to match exactly or not.</param>
    public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
    {
        // An exact match on a single child replaces it with a fresh default instance. Array
        // children that match, or that lie under the request when exactMatch is false, are
        // replaced in their slot by a fresh default object with that slot's index, so the arrays
        // keep their constructed size and hold no null.
        if (locationid == null) return;
        // The base's own children are handled first.
        base.RemoveObjectAndChildren(locationid, exactMatch);
        // An exact match on AGC swaps in a fresh CAGC through the setter, which raises
        // PropertyChanged. Otherwise the request goes down into the existing AGC.
        if (AGC.LocationID.Equals(locationid))
        {
            AGC = new CAGC();
        }
        else
        {
            AGC.RemoveObjectAndChildren(locationid, exactMatch);
        }
        
        // Records whether any slot was emptied, so the refill and a single Filter notification
        // happen after the loop.
        bool FilterFlag = false;
        for(int i = 0; i < Filter.Length; i++) {
            if (Filter[i].LocationID.Equals(locationid)) {
                FilterFlag = true;
                Filter[i] = null;
                continue;
            }
            // Prefix test in both directions over the shorter path. A filter at [A, B, C] matches
            // a request [A, B] and also [A, B, C, D]. With exactMatch false, either case empties
            // the slot. With exactMatch true, only full equality does, and any other slot gets the
            // request passed down.
            bool parentsMatch = true;
            // Compares every node of the shorter path.
            for (int j = 0; j < System.Math.Min(Filter[i].LocationID.IDNode.Length, locationid.IDNode.Length); ++j) {
                if (!Filter[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])) {
					parentsMatch = false;
					break;
				}
            }
            if (parentsMatch && !exactMatch) {
                FilterFlag = true;
                Filter[i] = null;
                continue;
            }
            // Reached when the slot neither equals the request nor, with exactMatch false, shares
            // its prefix, so the search continues inside the filter.
            Filter[i].RemoveObjectAndChildren(locationid, exactMatch);
        }
        if (FilterFlag) {
            for (int i = 0; i < _Filter.Length; i++) if (_Filter[i] == null) _Filter[i] = new CFilter { ObjectIndex = (uint)i };
            OnPropertyChanged("Filter");
        }
        
        if (NoiseCancellation.LocationID.Equals(locationid))
        {
            NoiseCancellation = new CNoiseCancellation();
        }
        else
        {
            NoiseCancellation.RemoveObjectAndChildren(locationid, exactMatch);
        }
        
        // The zone array is scanned with the same rules as the filters, and its own flag triggers
        // the refill and a BFZone notification.
        bool BFZoneFlag = false;
        for(int i = 0; i < BFZone.Length; i++) {
            if (BFZone[i].LocationID.Equals(locationid)) {
                BFZoneFlag = true;
                BFZone[i] = null;
                continue;
            }
            bool parentsMatch = true;
            for (int j = 0; j < System.Math.Min(BFZone[i].LocationID.IDNode.Length, locationid.IDNode.Length); ++j) {
                if (!BFZone[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])) {
					parentsMatch = false;
					break;
				}
            }
            if (parentsMatch && !exactMatch) {
                BFZoneFlag = true;
                BFZone[i] = null;
                continue;
            }
            BFZone[i].RemoveObjectAndChildren(locationid, exactMatch);
        }
        if (BFZoneFlag) {
            for (int i = 0; i < _BFZone.Length; i++) if (_BFZone[i] == null) _BFZone[i] = new CBFZone { ObjectIndex = (uint)i };
            OnPropertyChanged("BFZone");
        }
        
        // Each meter is replaced by a fresh instance on an exact match and searched otherwise.
        // Nothing here assigns the fresh meter a MeterType; that is done by ExtInitializer.
        if (PreGainMeter.LocationID.Equals(locationid))
        {
            PreGainMeter = new CPreGainMeter();
        }
        else
        {
            PreGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }
        if (PostGainMeter.LocationID.Equals(locationid))
        {
            PostGainMeter = new CPostGainMeter();
        }
        else
        {
            PostGainMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }
        if (ERLMeter.LocationID.Equals(locationid))
        {
            ERLMeter = new CERLMeter();
        }
        else
        {
            ERLMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }
        if (ERLEMeter.LocationID.Equals(locationid))
        {
            ERLEMeter = new CERLEMeter();
        }
        else
        {
            ERLEMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }
        if (PostProcessMeter.LocationID.Equals(locationid))
        {
            PostProcessMeter = new CPostGateMeter();
        }
        else
        {
            PostProcessMeter.RemoveObjectAndChildren(locationid, exactMatch);
        }
        
        // ReferenceLocationID is only compared, never searched further.
        if (ReferenceLocationID.Equals(locationid))
        {
            ReferenceLocationID = new CLocationID();
        }
    }
    #endregion
	
	#region SetObjectProperty
    public override bool SetObjectProperty(string name, object obj)
    {
        // Returns true for every name handled here. Unknown names go to the base, whose result is
        // returned.
        var result = true;
        switch(name) {
            // These direct casts unbox, so obj must be boxed in exactly the property's type. A
            // boxed int 3 for MixerSelection throws InvalidCastException, and null throws
            // NullReferenceException.
            case "MixerSelection": MixerSelection = (byte) obj; break;
            case "NonLinearProcessing": NonLinearProcessing = (byte) obj; break;
            case "EchoCancelMode": EchoCancelMode = (byte) obj; break;
            case "MuteColor": MuteColor = (byte) obj; break;
            case "UnmuteColor": UnmuteColor = (byte) obj; break;
            case "PoeSwitchPosition": PoeSwitchPosition = (byte) obj; break;
            case "MuteBrightness": MuteBrightness = (byte) obj; break;
            case "UnMuteBrightness": UnMuteBrightness = (byte) obj; break;
            case "MuteLedBlinkMode": MuteLedBlinkMode = (byte) obj; break;
            case "PoeSwitchError": PoeSwitchError = (bool) obj; break;
            case "PoeInjectorError": PoeInjectorError = (bool) obj; break;
            case "PoeInjectorPower": PoeInjectorPower = (byte) obj; break;
            case "CeilingHeight": CeilingHeight = (decimal) obj; break;
            case "BeamRotation": BeamRotation = (short) obj; break;
            case "LocateTimeout": LocateTimeout = (uint) obj; break;
            case "CoveragePattern": CoveragePattern = (ushort) obj; break;
            case "CoverageSize": CoverageSize = (byte) obj; break;
            case "MeasurementUnits": MeasurementUnits = (byte) obj; break;
            case "BuzzCut": BuzzCut = (byte) obj; break;
            case "BeamPattern": BeamPattern = (ushort) obj; break;
            case "RefGain": RefGain = (short) obj; break;
            case "Bridge": Bridge = (bool) obj; break;
            case "AgcAlcMode": AgcAlcMode = (byte) obj; break;
            case "HDEchoCancelEnable": HDEchoCancelEnable = (byte) obj; break;
            case "UnMuteLedBlinkMode": UnMuteLedBlinkMode = (byte) obj; break;
            case "SetHighPass": SetHighPass = (byte) obj; break;
            case "SetLowPass": SetLowPass = (byte) obj; break;
            case "SetHumFilter": SetHumFilter = (byte) obj; break;
            case "Sensitivity": Sensitivity = (byte) obj; break;
            case "HoldTime": HoldTime = (ushort) obj; break;
            case "MaxActiveBeams": MaxActiveBeams = (byte) obj; break;
            case "LastBeamOn": LastBeamOn = (bool) obj; break;
            case "CustomBeam": CustomBeam = (bool) obj; break;
            case "EnabledCustomBeams": EnabledCustomBeams = (uint) obj; break;
            case "AllocatedCustomBeams": AllocatedCustomBeams = (uint) obj; break;
            case "OffAttenuation": OffAttenuation = (decimal) obj; break;
            // Children are assigned by reference, and these setters accept null.
            case "AGC": AGC = (CAGC) obj; break;
            // Arrays go through the copying setters: null is ignored, and an array longer than the
            // current one throws.
            case "Filter": Filter = (CFilter[]) obj; break;
            case "NoiseCancellation": NoiseCancellation = (CNoiseCancellation) obj; break;
            case "BFZone": BFZone = (CBFZone[]) obj; break;
            case "PreGainMeter": PreGainMeter = (CPreGainMeter) obj; break;
            case "PostGainMeter": PostGainMeter = (CPostGainMeter) obj; break;
            case "ERLMeter": ERLMeter = (CERLMeter) obj; break;
            case "ERLEMeter": ERLEMeter = (CERLEMeter) obj; break;
            case "PostProcessMeter": PostProcessMeter = (CPostGateMeter) obj; break;
            case "ReferenceLocationID": ReferenceLocationID = (CLocationID) obj; break;
            default: result = base.SetObjectProperty(name, obj); break;
        }

        return result;
    }
    #endregion
	
	#region GetObjectProperty
    public override object GetObjectProperty(string name)
    {
        // Scalars come back boxed. Filter and BFZone return the live arrays, so writing a slot in
        // the result changes this object without a PropertyChanged event.
        switch(name) {
            case "MixerSelection": return MixerSelection;
            case "NonLinearProcessing": return NonLinearProcessing;
            case "EchoCancelMode": return EchoCancelMode;
            case "MuteColor": return MuteColor;
            case "UnmuteColor": return UnmuteColor;
            case "PoeSwitchPosition": return PoeSwitchPosition;
            case "MuteBrightness": return MuteBrightness;
            case "UnMuteBrightness": return UnMuteBrightness;
            case "MuteLedBlinkMode": return MuteLedBlinkMode;
            case "PoeSwitchError": return PoeSwitchError;
            case "PoeInjectorError": return PoeInjectorError;
            case "PoeInjectorPower": return PoeInjectorPower;
            case "CeilingHeight": return CeilingHeight;
            case "BeamRotation": return BeamRotation;
            case "LocateTimeout": return LocateTimeout;
            case "CoveragePattern": return CoveragePattern;
            case "CoverageSize": return CoverageSize;
            case "MeasurementUnits": return MeasurementUnits;
            case "BuzzCut": return BuzzCut;
            case "BeamPattern": return BeamPattern;
            case "RefGain": return RefGain;
            case "Bridge": return Bridge;
            case "AgcAlcMode": return AgcAlcMode;
            case "HDEchoCancelEnable": return HDEchoCancelEnable;
            case "UnMuteLedBlinkMode": return UnMuteLedBlinkMode;
            case "SetHighPass": return SetHighPass;
            case "SetLowPass": return SetLowPass;
            case "SetHumFilter": return SetHumFilter;
            case "Sensitivity": return Sensitivity;
            case "HoldTime": return HoldTime;
            case "MaxActiveBeams": return MaxActiveBeams;
            case "LastBeamOn": return LastBeamOn;
            case "CustomBeam": return CustomBeam;
            case "EnabledCustomBeams": return EnabledCustomBeams;
            case "AllocatedCustomBeams": return AllocatedCustomBeams;
            case "OffAttenuation": return OffAttenuation;
            case "AGC": return AGC;
            case "Filter": return Filter;
            case "NoiseCancellation": return NoiseCancellation;
            case "BFZone": return BFZone;
            case "PreGainMeter": return PreGainMeter;
            case "PostGainMeter": return PostGainMeter;
            case "ERLMeter": return ERLMeter;
            case "ERLEMeter": return ERLEMeter;
            case "PostProcessMeter": return PostProcessMeter;
            case "ReferenceLocationID": return ReferenceLocationID;
            default: return base.GetObjectProperty(name);
        }
    }
    #endregion

    #region ToXML
    public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
    {
        // With no root to append to, nothing is built.
        if (rootNode == null) return false;
        bool result;
        try
        {
            // The element is named BMA360DanteMicrophone when name is empty, or name plus
            // _BMA360DanteMicrophone otherwise; for example, "Mic" gives
            // Mic_BMA360DanteMicrophone.
            var xmlNode = new XElement(string.IsNullOrEmpty(name) ? "BMA360DanteMicrophone" : name + "_BMA360DanteMicrophone");
            // The index lets a reader place this element among sibling array entries.
            xmlNode.SetAttributeValue("XmlArrayIndex", index);
            // The base writes its part into this element. FromXml reads base data back from a
            // child element named ChannelBase or ChannelBase_ChannelBase.
            result = base.ToXml(ref xmlNode, "");
            // A failed base write returns before xmlNode is added, so rootNode is left untouched.
            if (!result) return result;
                    // Scalars become attributes. XAttribute formats numbers and bools with
                    // XmlConvert, independent of culture, for example 10.00m as "10.00" and true
                    // as "true", which FromXml's en-US parsing reads back.
                    xmlNode.SetAttributeValue("MixerSelection", MixerSelection);
                    xmlNode.SetAttributeValue("NonLinearProcessing", NonLinearProcessing);
                    xmlNode.SetAttributeValue("EchoCancelMode", EchoCancelMode);
                    xmlNode.SetAttributeValue("MuteColor", MuteColor);
                    xmlNode.SetAttributeValue("UnmuteColor", UnmuteColor);
                    xmlNode.SetAttributeValue("PoeSwitchPosition", PoeSwitchPosition);
                    xmlNode.SetAttributeValue("MuteBrightness", MuteBrightness);
                    xmlNode.SetAttributeValue("UnMuteBrightness", UnMuteBrightness);
                    xmlNode.SetAttributeValue("MuteLedBlinkMode", MuteLedBlinkMode);
                    xmlNode.SetAttributeValue("PoeSwitchError", PoeSwitchError);
                    xmlNode.SetAttributeValue("PoeInjectorError", PoeInjectorError);
                    xmlNode.SetAttributeValue("PoeInjectorPower", PoeInjectorPower);
                    xmlNode.SetAttributeValue("CeilingHeight", CeilingHeight);
                    xmlNode.SetAttributeValue("BeamRotation", BeamRotation);
                    xmlNode.SetAttributeValue("LocateTimeout", LocateTimeout);
                    xmlNode.SetAttributeValue("CoveragePattern", CoveragePattern);
                    xmlNode.SetAttributeValue("CoverageSize", CoverageSize);
                    xmlNode.SetAttributeValue("MeasurementUnits", MeasurementUnits);
                    xmlNode.SetAttributeValue("BuzzCut", BuzzCut);
                    xmlNode.SetAttributeValue("BeamPattern", BeamPattern);
                    xmlNode.SetAttributeValue("RefGain", RefGain);
                    xmlNode.SetAttributeValue("Bridge", Bridge);
                    xmlNode.SetAttributeValue("AgcAlcMode", AgcAlcMode);
                    xmlNode.SetAttributeValue("HDEchoCancelEnable", HDEchoCancelEnable);
                    xmlNode.SetAttributeValue("UnMuteLedBlinkMode", UnMuteLedBlinkMode);
                    xmlNode.SetAttributeValue("SetHighPass", SetHighPass);
                    xmlNode.SetAttributeValue("SetLowPass", SetLowPass);
                    xmlNode.SetAttributeValue("SetHumFilter", SetHumFilter);
                    xmlNode.SetAttributeValue("Sensitivity", Sensitivity);
                    xmlNode.SetAttributeValue("HoldTime", HoldTime);
                    xmlNode.SetAttributeValue("MaxActiveBeams", MaxActiveBeams);
                    xmlNode.SetAttributeValue("LastBeamOn", LastBeamOn);
                    xmlNode.SetAttributeValue("CustomBeam", CustomBeam);
                    xmlNode.SetAttributeValue("EnabledCustomBeams", EnabledCustomBeams);
                    xmlNode.SetAttributeValue("AllocatedCustomBeams", AllocatedCustomBeams);
                    xmlNode.SetAttributeValue("OffAttenuation", OffAttenuation);
            // Attributes that FromXml did not recognise are written back after the known ones. One
            // sharing a known name would overwrite that value.
            foreach(var attr in _UnknownAttributes) {
                xmlNode.SetAttributeValue(attr.Name, attr.Value);
            }
            // Children are written as child elements, each given its field name. FromXml accepts
            // both the bare name and the name_Type form for each.
            if (AGC != null) {
                result = AGC.ToXml(ref xmlNode, "AGC");
                if (!result) return result;
            }
            if (Filter[0] != null) {
                result = Filter[0].ToXml(ref xmlNode, "Filter", 0);
                if (!result) return result;
            }
            if (Filter[1] != null) {
                result = Filter[1].ToXml(ref xmlNode, "Filter", 1);
                if (!result) return result;
            }
            if (Filter[2] != null) {
                result = Filter[2].ToXml(ref xmlNode, "Filter", 2);
                if (!result) return result;
            }
            if (Filter[3] != null) {
                result = Filter[3].ToXml(ref xmlNode, "Filter", 3);
                if (!result) return result;
            }
            // Slots grown past 3 are written with their own index, so FromXml can recreate them.
            for (uint i = 4; i < Filter.Length; i++) {
                if (Filter[i] != null) {
                    result = Filter[i].ToXml(ref xmlNode, "Filter", i);
                    if (!result) return result;
                }
            }
            if (NoiseCancellation != null) {
                result = NoiseCancellation.ToXml(ref xmlNode, "NoiseCancellation");
                if (!result) return result;
            }
            if (BFZone[0] != null) {
                result = BFZone[0].ToXml(ref xmlNode, "BFZone", 0);
                if (!result) return result;
            }
            if (BFZone[1] != null) {
                result = BFZone[1].ToXml(ref xmlNode, "BFZone", 1);
                if (!result) return result;
            }
            if (BFZone[2] != null) {
                result = BFZone[2].ToXml(ref xmlNode, "BFZone", 2);
                if (!result) return result;
            }
            if (BFZone[3] != null) {
                result = BFZone[3].ToXml(ref xmlNode, "BFZone", 3);
                if (!result) return result;
            }
            if (BFZone[4] != null) {
                result = BFZone[4].ToXml(ref xmlNode, "BFZone", 4);
                if (!result) return result;
            }
            if (BFZone[5] != null) {
                result = BFZone[5].ToXml(ref xmlNode, "BFZone", 5);
                if (!result) return result;
            }
            if (BFZone[6] != null) {
                result = BFZone[6].ToXml(ref xmlNode, "BFZone", 6);
                if (!result) return result;
            }
            if (BFZone[7] != null) {
                result = BFZone[7].ToXml(ref xmlNode, "BFZone", 7);
                if (!result) return result;
            }
            if (BFZone[8] != null) {
                result = BFZone[8].ToXml(ref xmlNode, "BFZone", 8);
                if (!result) return result;
            }
            if (BFZone[9] != null) {
                result = BFZone[9].ToXml(ref xmlNode, "BFZone", 9);
                if (!result) return result;
            }
            if (BFZone[10] != null) {
                result = BFZone[10].ToXml(ref xmlNode, "BFZone", 10);
                if (!result) return result;
            }
            if (BFZone[11] != null) {
                result = BFZone[11].ToXml(ref xmlNode, "BFZone", 11);
                if (!result) return result;
            }
            // Zone slots beyond 11 are written the same way, each with its real index.
            for (uint i = 12; i < BFZone.Length; i++) {
                if (BFZone[i] != null) {
                    result = BFZone[i].ToXml(ref xmlNode, "BFZone", i);
                    if (!result) return result;
                }
            }
            if (PreGainMeter != null) {
                result = PreGainMeter.ToXml(ref xmlNode, "PreGainMeter");
                if (!result) return result;
            }
            if (PostGainMeter != null) {
                result = PostGainMeter.ToXml(ref xmlNode, "PostGainMeter");
                if (!result) return result;
            }
            if (ERLMeter != null) {
                result = ERLMeter.ToXml(ref xmlNode, "ERLMeter");
                if (!result) return result;
            }
            if (ERLEMeter != null) {
                result = ERLEMeter.ToXml(ref xmlNode, "ERLEMeter");
                if (!result) return result;
            }
            if (PostProcessMeter != null) {
                result = PostProcessMeter.ToXml(ref xmlNode, "PostProcessMeter");
                if (!result) return result;
            }
            if (ReferenceLocationID != null) {
                result = ReferenceLocationID.ToXml(ref xmlNode, "ReferenceLocationID");
                if (!result) return result;
            }
            // Unknown child elements are appended last, unchanged.
            foreach(var node in _UnknownNodes) {
                xmlNode.Add(node);
            }
            // The element joins rootNode only after every part has been written successfully.
            rootNode.Add(xmlNode);
        }
        catch (ArgumentException)
        {
            // Only ArgumentException is caught; any other exception propagates to the caller.
            result = false;
        }

        return result;
    }
    #endregion

    #region FromXML
    /// <summary>
    /// Blank attributes are skipped, so the current value stays. The others are parsed with en-US
    /// culture and applied through the setters, so they are clamped. Unrecognised attributes and
    /// nodes are kept for ToXml. Array children are chosen by their XmlArrayIndex attribute, which
    /// must be present and at most the array length, or the lookup throws; the index equal to the
    /// length gets a new slot.
    /// </summary>
    public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
    {
        // The property type mapping is initialised before anything is read.
        Constants.InitPropertyTypeMapping();
        
        if (rootNode == null) return false;
        bool result = true;
        uint tempIndex = 0;
        // Unknowns from an earlier load are dropped, so only this element's unknowns are kept for
        // the next ToXml.
        _UnknownAttributes.Clear();
        _UnknownNodes.Clear();
        // With notifications off, the setters below run silently. They are switched back on at the
        // end, and one PropertyChanged named after the class is raised instead.
        if(!sendNotifications) {
            _SendNotification = false;
        }
        // Attributes are applied first, in document order, so base and child elements are read
        // after this object's own settings.
        foreach(var attr in rootNode.Attributes()) {
            switch (attr.Name.LocalName)
            {
                case nameof(MixerSelection):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    // Bad text is not caught: "abc" throws FormatException, and "300" throws
                    // OverflowException from Convert.ToByte.
                    MixerSelection = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(NonLinearProcessing):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    NonLinearProcessing = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(EchoCancelMode):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    EchoCancelMode = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(MuteColor):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    MuteColor = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(UnmuteColor):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    UnmuteColor = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(PoeSwitchPosition):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    PoeSwitchPosition = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(MuteBrightness):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    MuteBrightness = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(UnMuteBrightness):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    UnMuteBrightness = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(MuteLedBlinkMode):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    MuteLedBlinkMode = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(PoeSwitchError):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    // Convert.ToBoolean accepts "true" or "false" in any case; "1" throws
                    // FormatException.
                    PoeSwitchError = Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(PoeInjectorError):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    PoeInjectorError = Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(PoeInjectorPower):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    PoeInjectorPower = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(CeilingHeight):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    // Parsed with '.' as the decimal separator, then clamped and validated by the
                    // setter; off-grid values such as 10.005 leave the old value.
                    CeilingHeight = Convert.ToDecimal(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(BeamRotation):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    BeamRotation = Convert.ToInt16(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(LocateTimeout):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    LocateTimeout = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(CoveragePattern):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    CoveragePattern = Convert.ToUInt16(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(CoverageSize):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    CoverageSize = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(MeasurementUnits):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    MeasurementUnits = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(BuzzCut):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    BuzzCut = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(BeamPattern):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    BeamPattern = Convert.ToUInt16(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(RefGain):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    RefGain = Convert.ToInt16(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(Bridge):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    Bridge = Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(AgcAlcMode):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    AgcAlcMode = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(HDEchoCancelEnable):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    HDEchoCancelEnable = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(UnMuteLedBlinkMode):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    UnMuteLedBlinkMode = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(SetHighPass):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    SetHighPass = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(SetLowPass):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    SetLowPass = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(SetHumFilter):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    SetHumFilter = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(Sensitivity):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    Sensitivity = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(HoldTime):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    HoldTime = Convert.ToUInt16(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(MaxActiveBeams):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    MaxActiveBeams = Convert.ToByte(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(LastBeamOn):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    LastBeamOn = Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(CustomBeam):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    CustomBeam = Convert.ToBoolean(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(EnabledCustomBeams):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    EnabledCustomBeams = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(AllocatedCustomBeams):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    AllocatedCustomBeams = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case nameof(OffAttenuation):
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    OffAttenuation = Convert.ToDecimal(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                case "XmlArrayIndex":
                    if (string.IsNullOrEmpty(attr.Value) || string.IsNullOrWhiteSpace(attr.Value)) break;
                    // This element's own array index is parsed but only kept in tempIndex, which
                    // the Filter and BFZone cases below overwrite.
                    tempIndex = Convert.ToUInt32(attr.Value, new System.Globalization.CultureInfo("en-US"));
                    break;
                default:
                    _UnknownAttributes.Add(attr);
                    break;
            }
        }
        // Child elements are matched by local name, and each known child loads into its existing
        // instance.
        foreach(XElement node in rootNode.Elements()) {
            switch (node.Name.LocalName)
            {
                case "ChannelBase":
                case "ChannelBase_ChannelBase":
                    // A failed child load returns false at once, and later elements are not read.
                    result = base.FromXml(node, "", isCopy, sendNotifications);
                    if (!result) return result;
                    break;
                case nameof(AGC):
                case nameof(AGC)+"_"+nameof(AGC):
                    result = AGC.FromXml(node, "", isCopy, sendNotifications);
                    if (!result) return result;
                    break;
                case nameof(Filter):
                case nameof(Filter)+"_"+nameof(Filter):
                    // Example with four filters: index 2 loads into slot 2, index 4 first grows
                    // the array to five, and index 6 throws IndexOutOfRangeException.
                    tempIndex = Convert.ToUInt32(node.Attributes(CBaseObject.XmlArrayIndexAttribute).FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                    // The index just past the last slot is one that SetRoomObjectByParent added.
                    if (tempIndex == _Filter.Length) {
                        Array.Resize(ref _Filter, _Filter.Length + 1);
                        _Filter[_Filter.Length-1] = new CFilter();
                    }
                    result = Filter[tempIndex].FromXml(node, "", isCopy, sendNotifications);
                    if (!result) return result;
                    break;
                case nameof(NoiseCancellation):
                case nameof(NoiseCancellation)+"_"+nameof(NoiseCancellation):
                    result = NoiseCancellation.FromXml(node, "", isCopy, sendNotifications);
                    if (!result) return result;
                    break;
                case nameof(BFZone):
                case nameof(BFZone)+"_"+nameof(BFZone):
                    // Same rule for zones: with twelve slots, index 12 adds a slot and 13 or more
                    // throws.
                    tempIndex = Convert.ToUInt32(node.Attributes(CBaseObject.XmlArrayIndexAttribute).FirstOrDefault().Value, new System.Globalization.CultureInfo("en-US"));
                    // The index just past the last slot is one that SetRoomObjectByParent added.
                    if (tempIndex == _BFZone.Length) {
                        Array.Resize(ref _BFZone, _BFZone.Length + 1);
                        _BFZone[_BFZone.Length-1] = new CBFZone();
                    }
                    result = BFZone[tempIndex].FromXml(node, "", isCopy, sendNotifications);
                    if (!result) return result;
                    break;
                case nameof(PreGainMeter):
                case nameof(PreGainMeter)+"_"+nameof(PreGainMeter):
                    result = PreGainMeter.FromXml(node, "", isCopy, sendNotifications);
                    if (!result) return result;
                    break;
                case nameof(PostGainMeter):
                case nameof(PostGainMeter)+"_"+nameof(PostGainMeter):
                    result = PostGainMeter.FromXml(node, "", isCopy, sendNotifications);
                    if (!result) return result;
                    break;
                // Label order does not matter in a switch; both names lead to the same load.
                case nameof(ERLMeter)+"_"+nameof(ERLMeter):
                case nameof(ERLMeter):
                    result = ERLMeter.FromXml(node, "", isCopy, sendNotifications);
                    if (!result) return result;
                    break;
                case nameof(ERLEMeter):
                case nameof(ERLEMeter)+"_"+nameof(ERLEMeter):
                    result = ERLEMeter.FromXml(node, "", isCopy, sendNotifications);
                    if (!result) return result;
                    break;
                case nameof(PostProcessMeter):
                // The second name pairs the field name with the CPostGateMeter type, following the
                // name_Type form.
                case nameof(PostProcessMeter)+"_PostGateMeter":
                    result = PostProcessMeter.FromXml(node, "", isCopy, sendNotifications);
                    if (!result) return result;
                    break;
                case nameof(ReferenceLocationID):
                // Accepts the field name alone or followed by _LocationID.
                case nameof(ReferenceLocationID)+"_LocationID":
                    result = ReferenceLocationID.FromXml(node, "", isCopy, sendNotifications);
                    if (!result) return result;
                    break;
                default:
                    // Kept unchanged for ToXml to write back.
                    _UnknownNodes.Add(node);
                    break;
            }
        }
        // Re-enables notifications only when this call turned them off. The single event tells
        // listeners the whole object may have changed.
        if (!sendNotifications) {
            _SendNotification = true;
            OnPropertyChanged("CBMA360DanteMicrophone");
        }
        return result;
    }
    #endregion

    #region ClearExtraNodes
    public override void ClearExtraNodes()
    {
        // Drops the unknown attributes and nodes kept for round-tripping, first on this object and
        // then on each fixed child, so the next ToXml writes only known data.
        _UnknownNodes.Clear();
        _UnknownAttributes.Clear();
        AGC.ClearExtraNodes();
        
        Filter[0].ClearExtraNodes();
        Filter[1].ClearExtraNodes();
        Filter[2].ClearExtraNodes();
        Filter[3].ClearExtraNodes();
        NoiseCancellation.ClearExtraNodes();
        
        BFZone[0].ClearExtraNodes();
        BFZone[1].ClearExtraNodes();
        BFZone[2].ClearExtraNodes();
        BFZone[3].ClearExtraNodes();
        BFZone[4].ClearExtraNodes();
        BFZone[5].ClearExtraNodes();
        BFZone[6].ClearExtraNodes();
        BFZone[7].ClearExtraNodes();
        BFZone[8].ClearExtraNodes();
        BFZone[9].ClearExtraNodes();
        BFZone[10].ClearExtraNodes();
        BFZone[11].ClearExtraNodes();
        PreGainMeter.ClearExtraNodes();
        PostGainMeter.ClearExtraNodes();
        ERLMeter.ClearExtraNodes();
        ERLEMeter.ClearExtraNodes();
        PostProcessMeter.ClearExtraNodes();
        ReferenceLocationID.ClearExtraNodes();
    }
    #endregion
    #region Compares
    public bool AGCEquals(CAGC other)
    {
        // Forwards to AGC's own Equals.
        return (AGC.Equals(other));
    }
    
    public bool FilterEquals(CFilter[] other)
    {
        bool result = true;
        // A null array or one of different length returns false at once.
        if (other == null || Filter.Length != other.Length) return false;
        // Pairs are compared by index, and the first unequal pair ends the loop. Two four-slot
        // arrays that differ at slot 2 return false after three comparisons.
        for(int i = 0; i < other.Length; ++i) {
            result = Filter[i].Equals(other[i]);
            if (!result) break;
        }
        return (result);
    }
    
    public bool NoiseCancellationEquals(CNoiseCancellation other)
    {
        return (NoiseCancellation.Equals(other));
    }
    
    public bool BFZoneEquals(CBFZone[] other)
    {
        bool result = true;
        // Same rule as FilterEquals: equal length, then index-by-index equality.
        if (other == null || BFZone.Length != other.Length) return false;
        for(int i = 0; i < other.Length; ++i) {
            result = BFZone[i].Equals(other[i]);
            if (!result) break;
        }
        return (result);
    }
    
    public bool PreGainMeterEquals(CPreGainMeter other)
    {
        // Each single-child helper forwards to that child's Equals.
        return (PreGainMeter.Equals(other));
    }
    
    public bool PostGainMeterEquals(CPostGainMeter other)
    {
        return (PostGainMeter.Equals(other));
    }
    
    public bool ERLMeterEquals(CERLMeter other)
    {
        return (ERLMeter.Equals(other));
    }
    
    public bool ERLEMeterEquals(CERLEMeter other)
    {
        return (ERLEMeter.Equals(other));
    }
    
    public bool PostProcessMeterEquals(CPostGateMeter other)
    {
        return (PostProcessMeter.Equals(other));
    }
    
    public bool ReferenceLocationIDEquals(CLocationID other)
    {
        return (ReferenceLocationID.Equals(other));
    }
    #endregion
    #region Find Objects
    /// <summary>
    /// Retrieve a reference to a nested child object that is described by
    /// the locationid parameter.  A calling object is describing the path
    /// to an object that may be several levels removed from the calling
    /// object.
    /// </summary>
    ///
    /// <param name="locationid">The object identifier of the object to get.</param>
    ///
    /// <returns>A CBaseObject reference to the container object.</returns>
    protected override CBaseObject GetObjectFromChild(CLocationID locationid)
    {
        CBaseObject result = null;
        // The base's own children are searched first, and a hit there returns immediately.
        result = base.GetObjectFromChild(locationid);
        if (result != null) return (result);
        if (result == null)
        {
            // Then AGC, each Filter slot, NoiseCancellation, each BFZone slot, the meters and
            // ReferenceLocationID are asked in that order; the first non-null answer wins.
            result = AGC.GetObject(locationid);
        }
        
        if (result == null)
        {
            for (int i=0; i<_Filter.Length; ++i)
            {
                // Every slot must be non-null, since each is called without a test.
                result = Filter[i].GetObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        
        if (result == null)
        {
            result = NoiseCancellation.GetObject(locationid);
        }
        
        if (result == null)
        {
            for (int i =0; i<_BFZone.Length; ++i)
            {
                result = BFZone[i].GetObject(locationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        
        if (result == null)
        {
            result = PreGainMeter.GetObject(locationid);
        }
        
        if (result == null)
        {
            result = PostGainMeter.GetObject(locationid);
        }
        
        if (result == null)
        {
            result = ERLMeter.GetObject(locationid);
        }
        
        if (result == null)
        {
            result = ERLEMeter.GetObject(locationid);
        }
        
        if (result == null)
        {
            result = PostProcessMeter.GetObject(locationid);
        }
        
        if (result == null)
        {
            // ReferenceLocationID is asked last, after every audio child.
            result = ReferenceLocationID.GetObject(locationid);
        }
        
        return (result);
    }
    #endregion
	
	#region GetRoomObjectFromChild
    /// <summary>
    /// Retrieve a reference to a nested child object that has a room location
    /// described by the roomlocationid parameter.  A calling object is
    /// describing the path to an object that may be several levels
    /// removed from the calling object.  This will work to find any object,
    /// but is intended to find "related" objects on a DmsDevice.  For example
    /// a Microphone would be related via gate, filter and custom location
    /// id.
    /// </summary>
    ///
    /// <param name="roomlocationid">The location nodes of the object to retrieve description a location that is
    /// a superset of the calling object.</param>
    ///
    /// <returns>A CBaseObject reference to the requested object.</returns>
    protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
    {
        object result = null;
        // Same order as GetObjectFromChild but using GetRoomObject; base results take priority.
        result = base.GetRoomObjectFromChild(roomlocationid);
        if (result != null) return (result);
        if (result == null)
        {
            result = AGC.GetRoomObject(roomlocationid);
        }
        
        if (result == null)
        {
            for (int i=0; i<_Filter.Length; ++i)
            {
                result = Filter[i].GetRoomObject(roomlocationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        
        if (result == null)
        {
            result = NoiseCancellation.GetRoomObject(roomlocationid);
        }
        
        if (result == null)
        {
            for (int i =0; i<_BFZone.Length; ++i)
            {
                result = BFZone[i].GetRoomObject(roomlocationid);
                if (result != null)
                {
                    break;
                }
            }
        }
        
        if (result == null)
        {
            result = PreGainMeter.GetRoomObject(roomlocationid);
        }
        
        if (result == null)
        {
            result = PostGainMeter.GetRoomObject(roomlocationid);
        }
        
        if (result == null)
        {
            result = ERLMeter.GetRoomObject(roomlocationid);
        }
        
        if (result == null)
        {
            result = ERLEMeter.GetRoomObject(roomlocationid);
        }
        
        if (result == null)
        {
            result = PostProcessMeter.GetRoomObject(roomlocationid);
        }
        
        if (result == null)
        {
            result = ReferenceLocationID.GetRoomObject(roomlocationid);
        }
        
        return (result);
    }
    #endregion
	
	#region ToString
	public override string ToString()
	{
		// Without a Name, the base text is used. With one, both paths are appended as
		// ObjectID|Type pairs: Name "Mic", LocationID [(1, 5)] and RoomLocationID [(2, 5)] give
		// "Mic (1|5 ) (2|5 )".
		string name = Name;
		if (string.IsNullOrEmpty(name)) {
			name = base.ToString();
		}
		else {
				name+=" (";
				for(int i = 0; i < LocationID.IDNode.Length; ++i) {
					name+=$"{LocationID.IDNode[i].ObjectID}|{LocationID.IDNode[i].Type} ";
				}
			name+=")";
						name+=" (";
						for(int i = 0; i < RoomLocationID.IDNode.Length; ++i) {
							name+=$"{RoomLocationID.IDNode[i].ObjectID}|{RoomLocationID.IDNode[i].Type} ";
						}
				name+=")";
		}
		
		return (name);
	}
	#endregion
	
	#region ExtInitializer
	public override void ExtInitializer()
	{
			// Meter types are PreGain 1, PostGain 2, PostProcess 3, ERL 6 and ERLE 7. The
			// constructors call this after SetDefaultValues and SetValues, so these numbers take
			// effect last; base.ExtInitializer runs afterwards.
			PreGainMeter.MeterType = 1;
			PostGainMeter.MeterType = 2;
			ERLMeter.MeterType = 6;
			ERLEMeter.MeterType = 7;
			PostProcessMeter.MeterType = 3;
		base.ExtInitializer();
	}
	#endregion
    #endregion
    public void Dispose()
    {
        // GC.SuppressFinalize tells the runtime that no finalizer needs to run for this object.
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
    }
    #region Helper Properties

    [DisplayName("Filters")]
    public ObservableCollection<CFilter> Filters
    {
        // Each read builds a new ObservableCollection from the current array, so adding to or
        // removing from it does not change Filter. The CFilter items themselves are shared.
        get { return new ObservableCollection<CFilter>(Filter); }
    }
    public ObservableCollection<CBFZone> BFZones
    {
        // Same snapshot behaviour for the zones: a fresh collection on every read, holding the
        // same CBFZone instances.
        get { return new ObservableCollection<CBFZone>(BFZone); }
    }
    #endregion
    #endregion
}
}
