using System.Collections.Specialized;  // for BitVector32

namespace WeldeNor
{
	public partial class CCTKBeamForm2DeviceProps : IPlinkDeviceProps
	{
		private string _Name;
		private uint _LocateTimeout;

		public void ExtInitializer()
		{
		} // end of ExtInitializer

		public byte PLinkOrder { get; set; }
		public virtual string Name
		{
			get { return this._Name; }
			set
			{
				if (value == _Name)
				{
					return;
				}
				string temp = value;
				// A null name or one over 64 characters is dropped without raising
				// PropertyChanged, unlike SerialNumber, which notifies either way.
				if (IsValidName(temp))
				{
					this._Name = temp;
					OnPropertyChanged("Name");
				}
			} // end of set
		} // end of Name


		public virtual uint LocateTimeout
		{
			get { return this._LocateTimeout; }
			set
			{
				if (value == _LocateTimeout)
				{
					return;
				}
				uint temp = value;
				// Values outside 1..60 are clamped rather than rejected, so 0 becomes 1 and 75
				// becomes 60.
				if (temp > 60)
					temp = (uint)60;
				if (temp < 1)
					temp = (uint)1;
				if (IsValidLocateTimeout(temp))
				{
					this._LocateTimeout = temp;
					OnPropertyChanged("LocateTimeout");
				}
			} // end of set
		} // end of LocateTimeout


		protected static bool IsValidName(string name)
		{
			bool ret = true;
			// A zero-length name passes this check.
			if ((name == null) || (name.Length < 0 || name.Length > 64))
			{
				// These fail the range check
				ret = false;
			}
			return ret;
		} // end of IsValidName

		protected static bool IsValidLocateTimeout(uint locatetimeout)
		{
			bool ret = true;
			// perform range check
			if (locatetimeout < 1 || locatetimeout > 60)
			{
				// These fail the range check
				ret = false;
			}
			// check increments
			else if (((locatetimeout - 1) % 1) != 0 && locatetimeout != 60)
			{
				ret = false;
			}
			return ret;
		} // end of IsValidLocateTimeout


	} // end of CCTKBeamForm2DeviceProps class
} // end of namespace
