/*
 * Holds, for each adjustable parameter command, four static readonly decimal values: an upper
 * bound (Max), a lower bound (Min), a starting value (Default) and a step size (Increment). Each
 * group sits under a comment naming its command, with the four suffixes on a shared prefix.
 * Width/Height and X/Y each share a comment line, and the Bcam comment heads three groups. Checked
 * group by group, every Default lies within its Min and Max, and both Max − Min and Default − Min
 * are whole multiples of Increment. This part of the partial class only declares values and has no
 * code that reads, clamps or steps them.
 */
namespace WeldeNor
{
    public static partial class Constants
    {
        #region Parameters Constants
        //GainParameterCommand
        public static readonly decimal GainMax = 20.000M;
        /// <summary>
        /// Gain spans -65 to 20 in 0.5 steps, which is (20 − (−65)) / 0.5 = 170 steps or 171
        /// values, and Default 0 is 130 steps above Min. Decimal holds 0.5 and 0.01 exactly, so -65
        /// + 170 × 0.5 gives exactly 20, with none of the rounding drift binary double would add.
        /// </summary>
        public static readonly decimal GainMin = -65.000M;
        public static readonly decimal GainDefault = 0.000M;
        /// <summary>
        /// These are static readonly, not const, so other assemblies read the current values at run
        /// time and see edits without recompiling. It also means they cannot appear where C#
        /// demands a constant, such as attribute arguments or case labels.
        /// </summary>
        public static readonly decimal GainIncrement = 0.500M;

        //ThresholdParameterCommand
        public static readonly decimal ThresholdMax = 0.000M;
        /// <summary>
        /// Threshold never goes above zero. Its Default of -25 is the midpoint, 50 half-unit steps
        /// from either end.
        /// </summary>
        public static readonly decimal ThresholdMin = -50.000M;
        public static readonly decimal ThresholdDefault = -25.000M;
        public static readonly decimal ThresholdIncrement = 0.500M;

        //TargetParameterCommand
        public static readonly decimal TargetMax = 20.000M;
        public static readonly decimal TargetMin = -30.000M;
        public static readonly decimal TargetDefault = 0.000M;
        public static readonly decimal TargetIncrement = 0.500M;

        //GateHoldParameterCommand
        public static readonly decimal GateHoldMax = 8.000M;
        /// <summary>
        /// GateHold starts at 0.1, not zero. Its Default of 0.3 is Min plus two 0.1 steps.
        /// </summary>
        public static readonly decimal GateHoldMin = 0.100M;
        public static readonly decimal GateHoldDefault = 0.300M;
        public static readonly decimal GateHoldIncrement = 0.100M;

        //OffAttenuationParameterCommand
        public static readonly decimal OffAttenuationMax = 60.000M;
        public static readonly decimal OffAttenuationMin = 0.000M;
        public static readonly decimal OffAttenuationDefault = 6.000M;
        public static readonly decimal OffAttenuationIncrement = 0.500M;

        //AmbientLevelParameterCommand
        public static readonly decimal AmbientLevelMax = 0.000M;
        public static readonly decimal AmbientLevelMin = -80.000M;
        /// <summary>
        /// Written as -30M, this value has scale 0. Decimal keeps scale, so ToString prints "-30"
        /// where -30.000M prints "-30.000". The same holds for the other suffix-only literals, such
        /// as WidthDefault 100M, MaxGainDefault 20M, RoomWidthDefault 15M and
        /// DuckerAttenuationDefault -40M, and CeilingHeightDefault 10.00M prints two decimals.
        /// Equality and ordering ignore scale.
        /// </summary>
        public static readonly decimal AmbientLevelDefault = -30M;
        public static readonly decimal AmbientLevelIncrement = 0.500M;

        //FrequencyParameterCommand   
        public static readonly decimal FrequencyMax = 20000.000M;
        /// <summary>
        /// Frequency has a fine 0.01 step over a wide range: (20000 − 20) / 0.01 = 1,998,000 steps.
        /// Default 1000 is 98,000 steps above Min.
        /// </summary>
        public static readonly decimal FrequencyMin = 20.000M;
        public static readonly decimal FrequencyDefault = 1000.000M;
        public static readonly decimal FrequencyIncrement = 0.010M;

        //FilterGainParameterCommand
        public static readonly decimal FilterGainMax = 15.000M;
        public static readonly decimal FilterGainMin = -15.000M;
        public static readonly decimal FilterGainDefault = 0.000M;
        public static readonly decimal FilterGainIncrement = 0.010M;

        //ParametricEqualizerBandwidthParameterCommand
        public static readonly decimal BandwidthMax = 5.000M;
        /// <summary>
        /// Bandwidth has the finest step in this file, 0.001. That gives 4,950 steps from 0.05 to
        /// 5, and Default 0.33 = 0.05 + 280 × 0.001.
        /// </summary>
        public static readonly decimal BandwidthMin = 0.050M;
        public static readonly decimal BandwidthDefault = 0.330M;
        public static readonly decimal BandwidthIncrement = 0.001M;

        //AudioDelayDelayTimeParameterCommand
        public static readonly decimal DelayTimeMax = 5000.000M;
        /// <summary>
        /// DelayTime's Default equals its Min, 0, and whole-unit steps reach up to 5000.
        /// </summary>
        public static readonly decimal DelayTimeMin = 0.000M;
        public static readonly decimal DelayTimeDefault = 0M;
        public static readonly decimal DelayTimeIncrement = 1.000M;

        //VoiceActivityDetectionThresholdParameterCommand
        public static readonly decimal VADThresholdMax = 10.000M;
        /// <summary>
        /// The VAD threshold is asymmetric, -20 to 10. Default 0 is 40 half steps above Min.
        /// </summary>
        public static readonly decimal VADThresholdMin = -20.000M;
        public static readonly decimal VADThresholdDefault = 0.000M;
        public static readonly decimal VADThresholdIncrement = 0.500M;

        //AmplitudeParameterCommand
        public static readonly decimal AmplitudeMax = 20.000M;
        public static readonly decimal AmplitudeMin = -65.000M;
        public static readonly decimal AmplitudeDefault = 0.000M;
        public static readonly decimal AmplitudeIncrement = 1.000M;

        //EqualizationFilterCommand
        public static readonly decimal EqFilterMax = 12.000M;
        /// <summary>
        /// EqFilter is symmetric about zero with whole-unit steps, giving 25 values from -12 to 12.
        /// </summary>
        public static readonly decimal EqFilterMin = -12.000M;
        public static readonly decimal EqFilterDefault = 0.000M;
        public static readonly decimal EqFilterIncrement = 1.000M;

        //WidthParameterCommand, HeightParameterCommand
        public static readonly decimal WidthMax = 1000000.000M;
        /// <summary>
        /// Width and Height hold identical limits in separate fields, so editing one group leaves
        /// the other unchanged.
        /// </summary>
        public static readonly decimal WidthMin = 0.000M;
        public static readonly decimal WidthDefault = 100M;
        public static readonly decimal WidthIncrement = 1.000M;

        public static readonly decimal HeightMax = 1000000.000M;
        public static readonly decimal HeightMin = 0.000M;
        public static readonly decimal HeightDefault = 100M;
        public static readonly decimal HeightIncrement = 1.000M;

        //XParameterCommand,YParameterCommand
        public static readonly decimal XMax = 50000.000M;
        /// <summary>
        /// X and Y floor at 0 and default to 1, not 0. The BFZone and CustomBeamCoordCmd groups
        /// below instead allow -75 to 75.
        /// </summary>
        public static readonly decimal XMin = 0.000M;
        public static readonly decimal XDefault = 1.000M;
        public static readonly decimal XIncrement = 0.010M;

        public static readonly decimal YMax = 50000.000M;
        public static readonly decimal YMin = 0.000M;
        public static readonly decimal YDefault = 1.000M;
        public static readonly decimal YIncrement = 0.010M;

        //AttenuationParameterCommand
        public static readonly decimal AttenuationMax = 12.000M;
        /// <summary>
        /// Attenuation allows both signs, -20 to 12, unlike OffAttenuation's 0 to 60 above.
        /// </summary>
        public static readonly decimal AttenuationMin = -20.000M;
        public static readonly decimal AttenuationDefault = 0.000M;
        public static readonly decimal AttenuationIncrement = 0.500M;

        //LevelParameterCommand
        public static readonly decimal LevelMax = 99.000M;
        /// <summary>
        /// Level is the widest asymmetric range here, -127 to 99. That is 452 half steps, with
        /// Default 0 at step 254.
        /// </summary>
        public static readonly decimal LevelMin = -127.000M;
        public static readonly decimal LevelDefault = 0.000M;
        public static readonly decimal LevelIncrement = 0.500M;

        //BcamParameterCommand
        public static readonly decimal MinGainMax = 20.000M;
        /// <summary>
        /// The Bcam comment heads three groups. MinGain and MaxGain share the same -65 to 20
        /// limits, but MinGainDefault sits at its Min and MaxGainDefault at its Max, so the two
        /// defaults span the whole range. Nothing in this file keeps a min-gain value below a
        /// max-gain value.
        /// </summary>
        public static readonly decimal MinGainMin = -65.000M;
        public static readonly decimal MinGainDefault = -65.000M;
        public static readonly decimal MinGainIncrement = 0.500M;

        public static readonly decimal MaxGainMax = 20.000M;
        public static readonly decimal MaxGainMin = -65.000M;
        public static readonly decimal MaxGainDefault = 20M;
        public static readonly decimal MaxGainIncrement = 0.500M;

        public static readonly decimal RampRateMax = 50.000M;
        /// <summary>
        /// RampRate allows 0. Default 1 is two 0.5 steps above it.
        /// </summary>
        public static readonly decimal RampRateMin = 0.000M;
        public static readonly decimal RampRateDefault = 1.000M;
        public static readonly decimal RampRateIncrement = 0.500M;

        //OpacityParameterCommand
        public static readonly decimal OpacityMax = 1.000M;
        /// <summary>
        /// Opacity runs 0 to 1 in tenths, eleven values, and defaults to its Max of 1.
        /// </summary>
        public static readonly decimal OpacityMin = 0.000M;
        public static readonly decimal OpacityDefault = 1.000M;
        public static readonly decimal OpacityIncrement = 0.100M;

        //CeilingHeightParameterCommand
        public static readonly decimal CeilingHeightMax = 20.000M;
        /// <summary>
        /// CeilingHeight cannot go below 7. Default 10 is 300 steps of 0.01 above Min.
        /// </summary>
        public static readonly decimal CeilingHeightMin = 7.000M;
        public static readonly decimal CeilingHeightDefault = 10.00M;
        public static readonly decimal CeilingHeightIncrement = 0.010M;

        //PushToTalkThresholdParameterCommand
        public static readonly decimal PushToTalkThresholdMax = 0.000M;
        /// <summary>
        /// PushToTalkThreshold reaches down to -120. Default -90 is 60 half steps above Min.
        /// </summary>
        public static readonly decimal PushToTalkThresholdMin = -120.000M;
        public static readonly decimal PushToTalkThresholdDefault = -90.000M;
        public static readonly decimal PushToTalkThresholdIncrement = 0.500M;

        //ReceiveBoostLevelParameterCommand
        public static readonly decimal ReceiveBoostLevelMax = 12.000M;
        public static readonly decimal ReceiveBoostLevelMin = 0.000M;
        public static readonly decimal ReceiveBoostLevelDefault = 0.000M;
        /// <summary>
        /// ReceiveBoostLevel uses a coarse step of 3, so it has five values: 0, 3, 6, 9, 12.
        /// </summary>
        public static readonly decimal ReceiveBoostLevelIncrement = 3.000M;

        //DTMFLevelParameterCommand
        public static readonly decimal DTMFLevelMax = 12.000M;
        /// <summary>
        /// The DTMF, Ringer and AudibleConnect level groups carry identical limits. DialToneLevel
        /// below differs: it has a Default of -6 and a whole-unit step.
        /// </summary>
        public static readonly decimal DTMFLevelMin = -12.000M;
        public static readonly decimal DTMFLevelDefault = 0.000M;
        public static readonly decimal DTMFLevelIncrement = 0.500M;

        //RingerLevelParameterCommand
        public static readonly decimal RingerLevelMax = 12.000M;
        public static readonly decimal RingerLevelMin = -12.000M;
        public static readonly decimal RingerLevelDefault = 0.000M;
        public static readonly decimal RingerLevelIncrement = 0.500M;

        //AudibleConnectLevelParameterCommand
        public static readonly decimal AudibleConnectLevelMax = 12.000M;
        public static readonly decimal AudibleConnectLevelMin = -12.000M;
        public static readonly decimal AudibleConnectLevelDefault = 0.000M;
        public static readonly decimal AudibleConnectLevelIncrement = 0.500M;

        //DialToneLevelParameterCommand
        public static readonly decimal DialToneLevelMax = 12.000M;
        public static readonly decimal DialToneLevelMin = -12.000M;
        /// <summary>
        /// DialToneLevelDefault -6 is six 1.0 steps above Min.
        /// </summary>
        public static readonly decimal DialToneLevelDefault = -6.000M;
        public static readonly decimal DialToneLevelIncrement = 1.000M;

        //FeedbackGainParameterCommand
        public static readonly decimal FeedbackGainMax = 8.000M;
        /// <summary>
        /// FeedbackGain is non-negative. Default 3 is six half steps above 0.
        /// </summary>
        public static readonly decimal FeedbackGainMin = 0.000M;
        public static readonly decimal FeedbackGainDefault = 3.000M;
        public static readonly decimal FeedbackGainIncrement = 0.500M;

        //FeedbackElimGainLevelParameterCommand
        public static readonly decimal FeedbackElimGainLevelMax = 20.000M;
        /// <summary>
        /// FeedbackElimGainLevel spans 110 in 0.1 steps, which is 1,100 steps. Default 0 is 900
        /// steps above Min.
        /// </summary>
        public static readonly decimal FeedbackElimGainLevelMin = -90.000M;
        public static readonly decimal FeedbackElimGainLevelDefault = 0.000M;
        public static readonly decimal FeedbackElimGainLevelIncrement = 0.100M;

        //RoomWidthParameterCommand
        public static readonly decimal RoomWidthMax = 100.000M;
        /// <summary>
        /// RoomWidth and RoomLength share the 5 to 100 range and Default 15, which is 1,000 steps
        /// of 0.01 above Min.
        /// </summary>
        public static readonly decimal RoomWidthMin = 5.000M;
        public static readonly decimal RoomWidthDefault = 15M;
        public static readonly decimal RoomWidthIncrement = 0.010M;

        //RoomLengthParameterCommand
        public static readonly decimal RoomLengthMax = 100.000M;
        public static readonly decimal RoomLengthMin = 5.000M;
        public static readonly decimal RoomLengthDefault = 15M;
        public static readonly decimal RoomLengthIncrement = 0.010M;

        //DuckerAttenuationParameterCommand
        public static readonly decimal DuckerAttenuationMax = -12.000M;
        /// <summary>
        /// DuckerAttenuation is negative throughout, -60 to -12. OffAttenuation is non-negative (0
        /// to 60), so a value valid in one group can lie outside another with a similar name.
        /// Default -40 is 20 steps above Min.
        /// </summary>
        public static readonly decimal DuckerAttenuationMin = -60.000M;
        public static readonly decimal DuckerAttenuationDefault = -40M;
        public static readonly decimal DuckerAttenuationIncrement = 1.000M;

        //AgcBlockGainParameterCommand
        public static readonly decimal AGCGainMax = 20.000M;
        /// <summary>
        /// AGCGain repeats Gain's limits, -65 to 20 with 0.5 steps and Default 0.
        /// </summary>
        public static readonly decimal AGCGainMin = -65.000M;
        public static readonly decimal AGCGainDefault = 0.000M;
        public static readonly decimal AGCGainIncrement = 0.500M;

        //CompressorBlockGain1ParameterCommand
        public static readonly decimal CompressorGainMax = 20.000M;
        /// <summary>
        /// CompressorGain and HuddleCompressorGain have identical limits, 0 to 20 in half steps.
        /// CompressorThreshold and HuddleCompressorThreshold likewise match each other, -60 to 20
        /// in whole steps.
        /// </summary>
        public static readonly decimal CompressorGainMin = 0.000M;
        public static readonly decimal CompressorGainDefault = 0.000M;
        public static readonly decimal CompressorGainIncrement = 0.500M;

        //CompressorBlock2ThresholdParameterCommand
        public static readonly decimal CompressorThresholdMax = 20.000M;
        public static readonly decimal CompressorThresholdMin = -60.000M;
        public static readonly decimal CompressorThresholdDefault = 0.000M;
        public static readonly decimal CompressorThresholdIncrement = 1.000M;

        //CBlockController1DelayTimeParameterCommand
        public static readonly decimal CompressorDelayTimeMax = 20.000M;
        /// <summary>
        /// Several delay groups differ in limits. CompressorDelayTime covers 0 to 20 by 1.
        /// DelayDelayTime covers 0 to 250 by 0.5, ZalviroDelayDelayTime 0 to 60 by 0.5,
        /// MicDelayDelayTime 0 to 10 by 0.5, and DelayTime 0 to 5000 by 1. Each defaults to 0.
        /// </summary>
        public static readonly decimal CompressorDelayTimeMin = 0.000M;
        public static readonly decimal CompressorDelayTimeDefault = 0M;
        public static readonly decimal CompressorDelayTimeIncrement = 1.000M;

        //AudioSignalGeneratorAmplitudeParameterCommand
        public static readonly decimal SignalGeneratorAmplitudeMax = 20.000M;
        /// <summary>
        /// SignalGeneratorAmplitude has a lower floor (-60) and a coarser step (1) than Amplitude
        /// above, which covers -65 to 20 by 1.
        /// </summary>
        public static readonly decimal SignalGeneratorAmplitudeMin = -60.000M;
        public static readonly decimal SignalGeneratorAmplitudeDefault = 0.000M;
        public static readonly decimal SignalGeneratorAmplitudeIncrement = 1.000M;

        //DelaySignalgenDelayTimeParameterCommand
        public static readonly decimal DelayDelayTimeMax = 250.000M;
        public static readonly decimal DelayDelayTimeMin = 0.000M;
        public static readonly decimal DelayDelayTimeDefault = 0.000M;
        public static readonly decimal DelayDelayTimeIncrement = 0.500M;

        //LimiterBlockThresholdParameterCommand
        public static readonly decimal LimiterThresholdMax = 20.000M;
        /// <summary>
        /// LimiterThreshold shares Gain's -65 to 20 span and 0.5 step.
        /// </summary>
        public static readonly decimal LimiterThresholdMin = -65.000M;
        public static readonly decimal LimiterThresholdDefault = 0.000M;
        public static readonly decimal LimiterThresholdIncrement = 0.500M;

        //AuxTransmitGainParameterCommand
        public static readonly decimal AuxTransmitGainMax = 20.000M;
        public static readonly decimal AuxTransmitGainMin = -65.000M;
        /// <summary>
        /// AuxTransmitGainDefault -24 is (−24 − (−65)) / 0.5 = 82 half steps above Min.
        /// </summary>
        public static readonly decimal AuxTransmitGainDefault = -24M;
        public static readonly decimal AuxTransmitGainIncrement = 0.500M;

        //HuddleCompressorGainParameterCommand
        public static readonly decimal HuddleCompressorGainMax = 20.000M;
        public static readonly decimal HuddleCompressorGainMin = 0.000M;
        public static readonly decimal HuddleCompressorGainDefault = 0.000M;
        public static readonly decimal HuddleCompressorGainIncrement = 0.500M;

        //HuddleCompressorThresholdParameterCommand
        public static readonly decimal HuddleCompressorThresholdMax = 20.000M;
        public static readonly decimal HuddleCompressorThresholdMin = -60.000M;
        public static readonly decimal HuddleCompressorThresholdDefault = 0.000M;
        public static readonly decimal HuddleCompressorThresholdIncrement = 1.000M;

        //ZalviroDelayDelayTimeParameterCommand
        public static readonly decimal ZalviroDelayDelayTimeMax = 60.000M;
        /// <summary>
        /// ZalviroDelayDelayTime allows 120 half steps from 0 to 60.
        /// </summary>
        public static readonly decimal ZalviroDelayDelayTimeMin = 0.000M;
        public static readonly decimal ZalviroDelayDelayTimeDefault = 0.000M;
        public static readonly decimal ZalviroDelayDelayTimeIncrement = 0.500M;

        //BFZoneXParameterCommand
        public static readonly decimal BFZoneXMax = 75.000M;
        /// <summary>
        /// BFZoneX is symmetric, -75 to 75 in 0.01 steps, which is 15,000 steps. Default 1 sits at
        /// step 7,600. BFZoneY and the CustomBeamCoordCmd groups hold the same numbers.
        /// </summary>
        public static readonly decimal BFZoneXMin = -75.000M;
        public static readonly decimal BFZoneXDefault = 1.000M;
        public static readonly decimal BFZoneXIncrement = 0.010M;

        //BFZoneYParameterCommand
        public static readonly decimal BFZoneYMax = 75.000M;
        public static readonly decimal BFZoneYMin = -75.000M;
        public static readonly decimal BFZoneYDefault = 1.000M;
        public static readonly decimal BFZoneYIncrement = 0.010M;

        //D20MicrophoneGainParameterCommand
        public static readonly decimal D20MicrophoneGainMax = 30.000M;
        /// <summary>
        /// D20MicrophoneGain is asymmetric, -20 to 30 in whole steps. Default 0 is 20 steps above
        /// Min.
        /// </summary>
        public static readonly decimal D20MicrophoneGainMin = -20.000M;
        public static readonly decimal D20MicrophoneGainDefault = 0.000M;
        public static readonly decimal D20MicrophoneGainIncrement = 1.000M;

        //BMA360DanteMicrophoneOffAttenuationParameterCommand
        public static readonly decimal BMA360DanteMicrophoneOffAttenuationMax = -12.000M;
        /// <summary>
        /// The whole range lies at or below -12, and Default equals Min (-100).
        /// BMA360MicrophoneOffAttenuation below repeats these limits in its own fields.
        /// </summary>
        public static readonly decimal BMA360DanteMicrophoneOffAttenuationMin = -100.000M;
        public static readonly decimal BMA360DanteMicrophoneOffAttenuationDefault = -100M;
        public static readonly decimal BMA360DanteMicrophoneOffAttenuationIncrement = 0.500M;

        //BMA360MicrophoneDelayDelayTimeParameterCommand
        public static readonly decimal MicDelayDelayTimeMax = 10.000M;
        /// <summary>
        /// MicDelayDelayTime allows 20 half steps from 0 to 10.
        /// </summary>
        public static readonly decimal MicDelayDelayTimeMin = 0.000M;
        public static readonly decimal MicDelayDelayTimeDefault = 0.000M;
        public static readonly decimal MicDelayDelayTimeIncrement = 0.500M;

        //BMA360MicrophoneOffAttenuationLevelParameterCommand
        public static readonly decimal BMA360MicrophoneOffAttenuationMax = -12.000M;
        public static readonly decimal BMA360MicrophoneOffAttenuationMin = -100.000M;
        public static readonly decimal BMA360MicrophoneOffAttenuationDefault = -100M;
        public static readonly decimal BMA360MicrophoneOffAttenuationIncrement = 0.500M;

        //CTK4SpeakerOutputGainParameterCommand
        public static readonly decimal CTKSpeakerOutputGainMax = 20.000M;
        public static readonly decimal CTKSpeakerOutputGainMin = -65.000M;
        /// <summary>
        /// CTKSpeakerOutputGainDefault -12 is 106 half steps above Min.
        /// </summary>
        public static readonly decimal CTKSpeakerOutputGainDefault = -12M;
        public static readonly decimal CTKSpeakerOutputGainIncrement = 0.500M;

        //ZoneAttenuationParameterCommand
        public static readonly decimal ZoneAttenuationMax = 12.000M;
        /// <summary>
        /// ZoneAttenuation is symmetric, -12 to 12. That gives 48 half steps, with Default 0 in the
        /// middle.
        /// </summary>
        public static readonly decimal ZoneAttenuationMin = -12.000M;
        public static readonly decimal ZoneAttenuationDefault = 0.000M;
        public static readonly decimal ZoneAttenuationIncrement = 0.500M;

        //CrossoverFilterCommandSlopeParameterCommand
        public static readonly decimal CrossoverFilterCmdSlopeMax = 24.000M;
        /// <summary>
        /// The crossover slope starts at 12, with Default equal to Min. The 0.01 step gives 1,200
        /// steps up to 24.
        /// </summary>
        public static readonly decimal CrossoverFilterCmdSlopeMin = 12.000M;
        public static readonly decimal CrossoverFilterCmdSlopeDefault = 12.000M;
        public static readonly decimal CrossoverFilterCmdSlopeIncrement = 0.010M;

        //RampCommandTargetGainParameterCommand
        public static readonly decimal RampCmdTargetGainMax = 20.000M;
        /// <summary>
        /// RampCmdTargetGain repeats Gain's limits exactly, -65 to 20 by 0.5 with Default 0.
        /// </summary>
        public static readonly decimal RampCmdTargetGainMin = -65.000M;
        public static readonly decimal RampCmdTargetGainDefault = 0.000M;
        public static readonly decimal RampCmdTargetGainIncrement = 0.500M;

        //CustomFastBeamCoordinateCommandXParameterCommand
        public static readonly decimal CustomBeamCoordCmdXMax = 75.000M;
        /// <summary>
        /// CustomBeamCoordCmdX matches BFZoneX: -75 to 75 by 0.01, Default 1.
        /// </summary>
        public static readonly decimal CustomBeamCoordCmdXMin = -75.000M;
        public static readonly decimal CustomBeamCoordCmdXDefault = 1.000M;
        public static readonly decimal CustomBeamCoordCmdXIncrement = 0.010M;

        //CustomFastBeamCoordinateCommandYParameterCommand
        public static readonly decimal CustomBeamCoordCmdYMax = 75.000M;
        /// <summary>
        /// CustomBeamCoordCmdY matches BFZoneY and the X group above it.
        /// </summary>
        public static readonly decimal CustomBeamCoordCmdYMin = -75.000M;
        public static readonly decimal CustomBeamCoordCmdYDefault = 1.000M;
        public static readonly decimal CustomBeamCoordCmdYIncrement = 0.010M;

        #endregion
    }
}
