namespace WeldeNor
{
	using System.Collections.ObjectModel;
	using System.ComponentModel;

	// The "has a block" contracts of the channel classes. Each names the DSP block (or settings) a
	// channel owns, so a view can work on any channel that has it.

	/// <summary>
	/// A channel with a filter bank. Filter holds the bands; Filters shows the same bands as a list.
	/// </summary>
	public interface IHaveFilters
	{
		CFilter[] Filter { get; set; }
		ObservableCollection<CFilter> Filters { get; }
		CLocationID LocationID { get; }
	}

	/// <summary>
	/// A channel with a gate.
	/// </summary>
	public interface IHaveGate
	{
		CGate Gate { get; }
		CLocationID LocationID { get; }
	}

	/// <summary>
	/// A channel with a noise-cancellation block.
	/// </summary>
	public interface IHaveNoiseCancellation
	{
		CNoiseCancellation NoiseCancellation { get; }
		CLocationID LocationID { get; }
	}

	/// <summary>
	/// A channel with a compressor.
	/// </summary>
	public interface IHaveCompressor
	{
		CCompressor Compressor { get; }
	}

	/// <summary>
	/// A channel with a delay block.
	/// </summary>
	public interface IHaveDelay
	{
		CDelay Delay { get; }
	}

	/// <summary>
	/// A channel with a limiter.
	/// </summary>
	public interface IHaveLimiter
	{
		CLimiter Limiter { get; }
	}

	/// <summary>
	/// A channel with a graphic equalizer.
	/// </summary>
	public interface IHaveGraphicEqualizer
	{
		CGraphicEqualizer GraphicEqualizer { get; }
	}

	/// <summary>
	/// A channel with a signal generator.
	/// </summary>
	public interface IHaveSignalGenerator
	{
		CSignalGenerator SignalGenerator { get; }
		CLocationID LocationID { get; }
	}

	/// <summary>
	/// A channel with a microphone delay.
	/// </summary>
	public interface IHaveMicDelay
	{
		CMicDelay MicDelay { get; }
		CLocationID LocationID { get; }
	}

	/// <summary>
	/// A channel with feedback elimination.
	/// </summary>
	public interface IHaveFeedbackElimination
	{
		CFeedbackElimination FeedbackElimination { get; }
	}

	/// <summary>
	/// A channel with the huddle compressor.
	/// </summary>
	public interface IHaveHuddleCompressor
	{
		CHuddleCompressor HuddleCompressor { get; }
	}

	/// <summary>
	/// A channel with the PA adaptive mode switch.
	/// </summary>
	public interface IHavePAAdaptiveModeEnable
	{
		bool PAAdaptiveModeEnable { get; set; }
	}

	/// <summary>
	/// A channel with an echo canceller and its meters.
	/// </summary>
	public interface IHaveEchoCanceller
	{
		CERLMeter ERLMeter { get; }
		CERLEMeter ERLEMeter { get; }
		CPreGainMeter PreGainMeter { get; }
		byte EchoCancelEnable { get; set; }
		byte NonLinearProcessing { get; set; }
		short RefGain { get; set; }
		bool PushToTalkEnable { get; set; }
		decimal PushToTalkThreshold { get; set; }
		byte CoarseGain { get; }
		CLocationID LocationID { get; }
	}

	/// <summary>
	/// A beamforming microphone with the HD echo canceller and its meters.
	/// </summary>
	public interface IHaveHDEchoCanceller
	{
		CERLMeter ERLMeter { get; }
		CERLEMeter ERLEMeter { get; }
		byte HDEchoCancelEnable { get; set; }
		byte NonLinearProcessing { get; set; }
		short RefGain { get; set; }
		CLocationID LocationID { get; }
	}

	/// <summary>
	/// The HD echo canceller of the K-series beamforming microphone.
	/// </summary>
	public interface IHaveKHDEchoCanceller
	{
	}

	/// <summary>
	/// The device settings of the CTK beamforming microphone.
	/// </summary>
	public interface IHaveCTKBeamForm2DeviceProps : INotifyPropertyChanged
	{
		byte CTBFMode { get; set; }
		byte MuteBrightness { get; set; }
		byte UnMuteBrightness { get; set; }
		byte PoeSwitchPosition { get; set; }
		CLocationID LocationID { get; }
	}

	/// <summary>
	/// The device settings of the KBMA2 microphone.
	/// </summary>
	public interface IHaveKBMA2DeviceProps
	{
	}

	/// <summary>
	/// A device with telephone line settings.
	/// </summary>
	public interface IHaveTelcoProps
	{
		CTelcoProps TelcoProps { get; }
	}

	/// <summary>
	/// A device with a serial port.
	/// </summary>
	public interface IHaveSerialPort
	{
		CSerialPort SerialPort { get; }
	}

	/// <summary>
	/// An object that carries its own location.
	/// </summary>
	public interface IHaveLocationID
	{
		CLocationID LocationID { get; }
	}

	/// <summary>
	/// A channel that names the location its audio comes from.
	/// </summary>
	public interface IHaveAudioSourceLocationID
	{
		CLocationID AudioSourceLocationID { get; }
	}

	/// <summary>
	/// A channel that names the location its audio goes to.
	/// </summary>
	public interface IHaveAudioDestinationLocationID
	{
		CLocationID AudioDestinationLocationID { get; }
	}
}

namespace WeldeNor.Interfaces
{
	/// <summary>
	/// A device with VoIP channels.
	/// </summary>
	public interface IHaveVoipProps
	{
		CVoipTransmit[] VoipTransmits { get; }
		CVoipReceive[] VoipReceives { get; }
	}
}

namespace DataModels
{
	// The contracts of the voice-lift object.

	/// <summary>
	/// An object with a gate.
	/// </summary>
	public interface IHaveGate
	{
	}

	/// <summary>
	/// An object made of zones.
	/// </summary>
	public interface IZones
	{
	}
}
