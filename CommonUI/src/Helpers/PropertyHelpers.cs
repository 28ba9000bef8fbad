/*
 * Looks up the user control type and view model type of a channel's strip by its EDataType in a
 * fixed table, and fails with NotSupportedException for any type not in that table. It also turns
 * enum values into display texts from the project's resources, falling back to each value's name.
 * It rounds decimals to a step, makes lighter or darker copies of solid brushes, and picks beam
 * colours from a palette that repeats. The only shared state is the two static tables, which
 * nothing here changes, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using CommonUI.Models;
using CommonUI.ViewModels;
using CommonUI.Views;
using static WeldeNor.Constants;

namespace CommonUI.Helpers
{
    /// <summary>
    /// Helpers of the property pages and channel strips.
    /// </summary>
    public static class PropertyHelpers
    {
        /// <summary>
        /// The strip view and view model of each channel data type (the channel view, the matrix
        /// channel properties and group strips create them by the channel's data type).
        /// </summary>
        private static readonly Dictionary<EDataType, (Type View, Type ViewModel)> ChannelStrips = new Dictionary<EDataType, (Type, Type)>
        {
            { EDataType.Microphone, (typeof(StandardMicrophoneUC), typeof(ChannelStripVM<MicrophoneModel>)) },
            { EDataType.StandardMicrophone, (typeof(StandardMicrophoneUC), typeof(ChannelStripVM<StandardMicrophoneModel>)) },
            { EDataType.D20Microphone, (typeof(D20MicrophoneUC), typeof(ChannelStripVM<D20MicrophoneModel>)) },
            { EDataType.BMA2Microphone, (typeof(StandardMicrophoneUC), typeof(ChannelStripVM<BMA2MicrophoneModel>)) },
            { EDataType.BMA360Microphone, (typeof(StandardMicrophoneUC), typeof(ChannelStripVM<BMA360MicrophoneModel>)) },
            { EDataType.BMACTMicrophone, (typeof(StandardMicrophoneUC), typeof(ChannelStripVM<BMACTMicrophoneModel>)) },
            { EDataType.BMACTHMicrophone, (typeof(StandardMicrophoneUC), typeof(ChannelStripVM<BMACTHMicrophoneModel>)) },
            { EDataType.CTKBeamFormingMicrophone, (typeof(StandardMicrophoneUC), typeof(ChannelStripVM<CTKBeamFormingMicrophoneModel>)) },
            { EDataType.TelcoReceive, (typeof(TelcoReceiveUC), typeof(ChannelStripVM<TelcoReceiveModel>)) },
            { EDataType.TelcoTransmit, (typeof(TelcoTransmitUC), typeof(ChannelStripVM<TelcoTransmitModel>)) },
            { EDataType.VoipReceive, (typeof(UsbReceiveUC), typeof(ChannelStripVM<VoipReceiveModel>)) },
            { EDataType.VoipTransmit, (typeof(TelcoTransmitUC), typeof(ChannelStripVM<VoipTransmitModel>)) },
            { EDataType.UsbReceive, (typeof(UsbReceiveUC), typeof(ChannelStripVM<UsbReceiveModel>)) },
            { EDataType.UsbTransmit, (typeof(TelcoTransmitUC), typeof(ChannelStripVM<UsbTransmitModel>)) },
            { EDataType.UsbReceiveExp, (typeof(UsbReceiveUC), typeof(ChannelStripVM<UsbReceiveExpModel>)) },
            { EDataType.UsbTransmitExp, (typeof(TelcoTransmitUC), typeof(ChannelStripVM<UsbTransmitExpModel>)) },
            { EDataType.AuxReceive, (typeof(AuxReceiveUC), typeof(AuxReceiveVM)) },
            { EDataType.AuxTransmit, (typeof(AuxTransmitUC), typeof(AuxTransmitVM)) },
            { EDataType.BluetoothReceive, (typeof(KBluetoothReceiveUC), typeof(BluetoothReceiveVM)) },
            { EDataType.BluetoothTransmit, (typeof(KBluetoothTransmitUC), typeof(BluetoothTransmitVM)) },
            { EDataType.KBluetoothReceive, (typeof(KBluetoothReceiveUC), typeof(ChannelStripVM<KBluetoothReceiveModel>)) },
            { EDataType.KBluetoothTransmit, (typeof(KBluetoothTransmitUC), typeof(ChannelStripVM<KBluetoothTransmitModel>)) },
            { EDataType.KUsbReceive, (typeof(KBluetoothReceiveUC), typeof(ChannelStripVM<KBluetoothReceiveModel>)) },
            { EDataType.KUsbTransmit, (typeof(KBluetoothTransmitUC), typeof(ChannelStripVM<KBluetoothTransmitModel>)) },
            { EDataType.Fader, (typeof(FaderUC), typeof(ChannelStripVM<FaderModel>)) },
            { EDataType.ProcBlock, (typeof(FaderUC), typeof(ChannelStripVM<ProcBlockModel>)) },
            { EDataType.Output, (typeof(SpeakerOutputUC), typeof(ChannelStripVM<OutputModel>)) },
            { EDataType.SpeakerOutput, (typeof(SpeakerOutputUC), typeof(ChannelStripVM<SpeakerOutputModel>)) },
            { EDataType.BMA360SpeakerOutput, (typeof(CTSpeakerOutputUC), typeof(ChannelStripVM<BMA360SpeakerOutputModel>)) },
            { EDataType.BMACTSpeakerOutput, (typeof(CTSpeakerOutputUC), typeof(BMACTSpeakerOutputVM)) },
            { EDataType.BMACTHSpeakerOutput, (typeof(CTSpeakerOutputUC), typeof(ChannelStripVM<BMACTHSpeakerOutputModel>)) },
            { EDataType.CTKSpeakerOutput, (typeof(CTSpeakerOutputUC), typeof(ChannelStripVM<CTKSpeakerOutputModel>)) },
            { EDataType.HuddleMicrophone, (typeof(HuddleMicrophoneUC), typeof(ChannelStripVM<HuddleMicrophoneModel>)) },
            { EDataType.HuddleLineInput, (typeof(HuddleLineInputUC), typeof(ChannelStripVM<HuddleLineInputModel>)) },
            { EDataType.HuddleOutput, (typeof(HuddleOutputUC), typeof(ChannelStripVM<HuddleOutputModel>)) },
            { EDataType.HuddleSpeakerOutput, (typeof(HuddleSpeakerOutputUC), typeof(ChannelStripVM<HuddleSpeakerOutputModel>)) },
            { EDataType.HuddleProcBlock, (typeof(HuddleProcBlockUC), typeof(ChannelStripVM<HuddleProcBlockModel>)) },
        };

        /// <summary>
        /// Colours of the BMA 360 beams, beam 1 first; beams past the last colour start over.
        /// </summary>
        private static readonly Brush[] BeamBrushes =
        {
            Brushes.RoyalBlue, Brushes.OrangeRed, Brushes.ForestGreen, Brushes.Gold,
            Brushes.MediumPurple, Brushes.DeepSkyBlue, Brushes.HotPink, Brushes.SaddleBrown,
        };

        /// <summary>
        /// Gives the user control type of the strip. Several data types share one, e.g. Microphone
        /// and StandardMicrophone both give StandardMicrophoneUC.
        /// </summary>
        public static Type DataTypeToChannelUCType(EDataType dataType)
        {
            return StripOf(dataType).View;
        }

        /// <summary>
        /// Gives the view model type, which can differ where the view is shared: Microphone gets
        /// ChannelStripVM&lt;MicrophoneModel&gt;, StandardMicrophone gets
        /// ChannelStripVM&lt;StandardMicrophoneModel&gt;. KUsbReceive and KBluetoothReceive give
        /// the same pair.
        /// </summary>
        public static Type DataTypeToChannelVMType(EDataType dataType)
        {
            return StripOf(dataType).ViewModel;
        }

        /// <summary>
        /// The display texts of the enum's values in value order: each value's text in the
        /// resources under its name, or the name itself. A value with several names is listed once.
        /// </summary>
        public static List<string> EnumToResourceStringList(Type enumType)
        {
            // enumType must be an enum type, or Enum.GetValues throws ArgumentException. Distinct
            // compares the boxed values, so aliases collapse to one entry, and the text is then
            // looked up under whichever name ToString gives that value.
            return Enum.GetValues(enumType).Cast<Enum>().Distinct().Select(GetEnumResDescription).ToList();
        }

        public static string GetEnumResDescription(this Enum value)
        {
            // The resource key is the value's ToString text, normally its name.
            string name = value.ToString();
            // GetString returns null for a missing key, and ?? then yields the name itself. A null
            // Culture makes the ResourceManager use the current UI culture.
            return Properties.Resources.ResourceManager.GetString(name, Properties.Resources.Culture) ?? name;
        }

        /// <summary>
        /// Rounds the value to the nearest multiple of the increment.
        /// </summary>
        public static decimal RoundInc(decimal value, decimal increment)
        {
            // Math.Round on decimal rounds halves to even: 7.5 with increment 5 gives 1.5 → 2 →
            // 10, and 12.5 gives 2.5 → 2 → 10. An increment of zero throws DivideByZeroException.
            return Math.Round(value / increment) * increment;
        }

        /// <summary>
        /// A solid brush of the same colour made lighter (factor above 0) or darker (below 0); the
        /// factor runs from -1 (black) to 1 (white).
        /// </summary>
        public static Brush ChangeBrushBrightness(Brush brush, float factor)
        {
            // Only a SolidColorBrush works; any other brush throws InvalidCastException. Alpha is
            // kept as it is.
            Color color = ((SolidColorBrush)brush).Color;
            // Darkening scales the channel toward 0, and lightening moves it toward 255 by the
            // factor's share of the gap; the float result is truncated. With 200, factor -0.5
            // gives 100, and factor 0.5 gives 200 + 55 × 0.5 = 227.5 → 227.
            byte Change(byte channel) => (byte)(factor < 0 ? channel * (1 + factor) : channel + (255 - channel) * factor);
            // The result is a new brush; the one passed in is only read.
            return new SolidColorBrush(Color.FromArgb(color.A, Change(color.R), Change(color.G), Change(color.B)));
        }

        /// <summary>
        /// Beam numbers start at 1, and beam 0 is treated as beam 1.
        /// </summary>
        public static Brush BMA360GetCorrespondingColorWithBeamNumber(uint beamNumber)
        {
            // Beam 1 → index 0 (RoyalBlue), beam 8 → index 7 (SaddleBrown), beam 9 → (9 − 1) % 8 =
            // 0, RoyalBlue again.
            return BeamBrushes[(int)((Math.Max(beamNumber, 1) - 1) % BeamBrushes.Length)];
        }

        /// <summary>
        /// Both public lookups go through here, so a missing entry fails the same way for the view
        /// and the view model.
        /// </summary>
        private static (Type View, Type ViewModel) StripOf(EDataType dataType)
        {
            if (!ChannelStrips.TryGetValue(dataType, out var strip))
            {
                // A data type the table lacks ends here instead of as a KeyNotFoundException, and
                // the message names the type.
                throw new NotSupportedException($"No channel strip for data type {dataType}");
            }

            return strip;
        }
    }
}
