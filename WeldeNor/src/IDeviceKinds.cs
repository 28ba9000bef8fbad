namespace WeldeNor
{
	// Kind markers of the device model: what a class is, for code that handles any of them.

	/// <summary>
	/// A device wrapper that places itself in the project by its location.
	/// </summary>
	public interface ITimpDevice
	{
		void SetLocationID(ref object obj);
	}

	/// <summary>
	/// The settings object of one device.
	/// </summary>
	public interface IDeviceProps
	{
	}

	/// <summary>
	/// A channel that takes audio into the system.
	/// </summary>
	public interface IInput
	{
	}

	/// <summary>
	/// A channel that sends audio out of the system.
	/// </summary>
	public interface IOutput
	{
	}

	/// <summary>
	/// A device that can host cameras.
	/// </summary>
	public interface ISupportCamera
	{
	}

	/// <summary>
	/// The stack-wide settings of a system.
	/// </summary>
	public interface IStackSettings
	{
	}

	/// <summary>
	/// The settings of the KBMA2 microphone.
	/// </summary>
	public interface IKBMA2Config
	{
	}
}
