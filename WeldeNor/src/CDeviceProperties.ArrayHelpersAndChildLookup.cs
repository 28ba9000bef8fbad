using System;

namespace WeldeNor
{
	public partial class CDeviceProperties : CBaseObject, System.ComponentModel.INotifyPropertyChanged
	{
		/// <summary>
		/// Clear extra nodes where appropriate.
		/// </summary>
		public override void ClearExtraNodes()
		{
			// Only this object's own unknown nodes and attributes are cleared here, plus those of
			// StackLocationID; the device property arrays are not walked.
			_UnknownNodes.Clear();
			_UnknownAttributes.Clear();
			// StackLocationID is dereferenced without a null check, so it must be set before this
			// runs.
			StackLocationID.ClearExtraNodes();
		}
		
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetKBMA2DevicePropsArray()
		{
			// This replaces the whole array, so any earlier elements and their values are dropped
			// rather than resized or kept. A count of zero gives an empty array, and a negative
			// count throws OverflowException.
			_KBMA2DeviceProps = new CKBMA2DeviceProps[_KBMA2DevicePropsCount];
			for (int i = 0; i < _KBMA2DevicePropsCount; i++)
			{
				// Every slot gets its own new instance, so later code can index any element
				// without a null check. For example, a count of 3 yields three separate default
				// objects, not one shared object.
				_KBMA2DeviceProps[i] = new CKBMA2DeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetHuddleDevicePropsArray()
		{
			// The previous array is dropped, and the count field must already hold the new size
			// when this is called.
			_HuddleDeviceProps = new CHuddleDeviceProps[_HuddleDevicePropsCount];
			for (int i = 0; i < _HuddleDevicePropsCount; i++)
			{
				// Each slot is filled with its own instance so the equality and lookup loops can
				// call members on every element.
				_HuddleDeviceProps[i] = new CHuddleDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetZalviroDevicePropsArray()
		{
			// The array length always equals the count field at the moment of the call; later
			// changes to the count have no effect until this runs again.
			_ZalviroDeviceProps = new CZalviroDeviceProps[_ZalviroDevicePropsCount];
			for (int i = 0; i < _ZalviroDevicePropsCount; i++)
			{
				// A fresh default object goes into each slot.
				_ZalviroDeviceProps[i] = new CZalviroDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp120DevicePropsArray()
		{
			// An existing array is replaced, not grown, so earlier entries are lost.
			_Timp120DeviceProps = new CTimp120DeviceProps[_Timp120DevicePropsCount];
			for (int i = 0; i < _Timp120DevicePropsCount; i++)
			{
				_Timp120DeviceProps[i] = new CTimp120DeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp012DevicePropsArray()
		{
			// The array length is fixed here from the count field.
			_Timp012DeviceProps = new CTimp012DeviceProps[_Timp012DevicePropsCount];
			for (int i = 0; i < _Timp012DevicePropsCount; i++)
			{
				_Timp012DeviceProps[i] = new CTimp012DeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp128DevicePropsArray()
		{
			// A count of zero gives an empty array, which the lookup loops skip.
			_Timp128DeviceProps = new CTimp128DeviceProps[_Timp128DevicePropsCount];
			for (int i = 0; i < _Timp128DevicePropsCount; i++)
			{
				_Timp128DeviceProps[i] = new CTimp128DeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp128DDevicePropsArray()
		{
			// The old array is replaced with one of the current count.
			_Timp128DDeviceProps = new CTimp128DDeviceProps[_Timp128DDevicePropsCount];
			for (int i = 0; i < _Timp128DDevicePropsCount; i++)
			{
				_Timp128DDeviceProps[i] = new CTimp128DDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp128TDevicePropsArray()
		{
			// The array is rebuilt from the count field, and old entries are discarded.
			_Timp128TDeviceProps = new CTimp128TDeviceProps[_Timp128TDevicePropsCount];
			for (int i = 0; i < _Timp128TDevicePropsCount; i++)
			{
				_Timp128TDeviceProps[i] = new CTimp128TDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp128VDevicePropsArray()
		{
			// The length comes from the count field when this runs.
			_Timp128VDeviceProps = new CTimp128VDeviceProps[_Timp128VDevicePropsCount];
			for (int i = 0; i < _Timp128VDevicePropsCount; i++)
			{
				_Timp128VDeviceProps[i] = new CTimp128VDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp128VDDevicePropsArray()
		{
			// Every call starts over with default instances.
			_Timp128VDDeviceProps = new CTimp128VDDeviceProps[_Timp128VDDevicePropsCount];
			for (int i = 0; i < _Timp128VDDevicePropsCount; i++)
			{
				_Timp128VDDeviceProps[i] = new CTimp128VDDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp128VTDevicePropsArray()
		{
			// The array length follows the count field.
			_Timp128VTDeviceProps = new CTimp128VTDeviceProps[_Timp128VTDevicePropsCount];
			for (int i = 0; i < _Timp128VTDevicePropsCount; i++)
			{
				_Timp128VTDeviceProps[i] = new CTimp128VTDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp128VTDDevicePropsArray()
		{
			// The array is allocated from this count.
			_Timp128VTDDeviceProps = new CTimp128VTDDeviceProps[_Timp128VTDDevicePropsCount];
			for (int i = 0; i < _Timp128VTDDevicePropsCount; i++)
			{
				_Timp128VTDDeviceProps[i] = new CTimp128VTDDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp128SRDevicePropsArray()
		{
			// The array is rebuilt at the current count.
			_Timp128SRDeviceProps = new CTimp128SRDeviceProps[_Timp128SRDevicePropsCount];
			for (int i = 0; i < _Timp128SRDevicePropsCount; i++)
			{
				_Timp128SRDeviceProps[i] = new CTimp128SRDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp128SRDDevicePropsArray()
		{
			// The array is allocated from this count.
			_Timp128SRDDeviceProps = new CTimp128SRDDeviceProps[_Timp128SRDDevicePropsCount];
			for (int i = 0; i < _Timp128SRDDevicePropsCount; i++)
			{
				_Timp128SRDDeviceProps[i] = new CTimp128SRDDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp48TDevicePropsArray()
		{
			// The old array is replaced with default instances.
			_Timp48TDeviceProps = new CTimp48TDeviceProps[_Timp48TDevicePropsCount];
			for (int i = 0; i < _Timp48TDevicePropsCount; i++)
			{
				_Timp48TDeviceProps[i] = new CTimp48TDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp48VDevicePropsArray()
		{
			// The length is fixed from the count field.
			_Timp48VDeviceProps = new CTimp48VDeviceProps[_Timp48VDevicePropsCount];
			for (int i = 0; i < _Timp48VDevicePropsCount; i++)
			{
				_Timp48VDeviceProps[i] = new CTimp48VDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp48VTDevicePropsArray()
		{
			// The array is rebuilt from the count.
			_Timp48VTDeviceProps = new CTimp48VTDeviceProps[_Timp48VTDevicePropsCount];
			for (int i = 0; i < _Timp48VTDevicePropsCount; i++)
			{
				_Timp48VTDeviceProps[i] = new CTimp48VTDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp48VTDDevicePropsArray()
		{
			// The array is allocated from this count.
			_Timp48VTDDeviceProps = new CTimp48VTDDeviceProps[_Timp48VTDDevicePropsCount];
			for (int i = 0; i < _Timp48VTDDevicePropsCount; i++)
			{
				_Timp48VTDDeviceProps[i] = new CTimp48VTDDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetTimp128TDDevicePropsArray()
		{
			// The array is replaced with default instances.
			_Timp128TDDeviceProps = new CTimp128TDDeviceProps[_Timp128TDDevicePropsCount];
			for (int i = 0; i < _Timp128TDDevicePropsCount; i++)
			{
				_Timp128TDDeviceProps[i] = new CTimp128TDDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetUSBExpanderDevPropsArray()
		{
			// The element type here is CKUSBExpanderDeviceProps, as the field declares.
			_USBExpanderDevProps = new CKUSBExpanderDeviceProps[_USBExpanderDevPropsCount];
			for (int i = 0; i < _USBExpanderDevPropsCount; i++)
			{
				_USBExpanderDevProps[i] = new CKUSBExpanderDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetBluetoothDevPropsArray()
		{
			// The array is rebuilt with default Bluetooth property objects.
			_BluetoothDevProps = new CKBluetoothDeviceProps[_BluetoothDevPropsCount];
			for (int i = 0; i < _BluetoothDevPropsCount; i++)
			{
				_BluetoothDevProps[i] = new CKBluetoothDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetCTKBeamForm2DevPropsArray()
		{
			// The array is allocated from the count field.
			_CTKBeamForm2DevProps = new CCTKBeamForm2DeviceProps[_CTKBeamForm2DevPropsCount];
			for (int i = 0; i < _CTKBeamForm2DevPropsCount; i++)
			{
				_CTKBeamForm2DevProps[i] = new CCTKBeamForm2DeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetKanabDevicePropsArray()
		{
			// The array is rebuilt from the count.
			_KanabDeviceProps = new CKanabDeviceProps[_KanabDevicePropsCount];
			for (int i = 0; i < _KanabDevicePropsCount; i++)
			{
				_KanabDeviceProps[i] = new CKanabDeviceProps();
			}
		}
		
		/// <summary>
		/// Set the array based on the size passed in.
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		private void SetBMA360DanteDevicePropsArray()
		{
			// The array is allocated from the count field.
			_BMA360DanteDeviceProps = new CBMA360DanteDeviceProps[_BMA360DanteDevicePropsCount];
			for (int i = 0; i < _BMA360DanteDevicePropsCount; i++)
			{
				_BMA360DanteDeviceProps[i] = new CBMA360DanteDeviceProps();
			}
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool KBMA2DevicePropsEquals(CKBMA2DeviceProps[] other)
		{
			// This starts as true so that two empty arrays compare equal: the loop never runs and
			// true is returned.
			bool value = true;
			// A null argument is never equal, and a length mismatch is rejected before indexing.
			// After this check both arrays have the same length, so indexing by other.Length stays
			// in range.
			if (other == null || KBMA2DeviceProps.Length != other.Length)
			{
				return false;
			}
			// Elements are compared by position, so the same elements in a different order are not
			// equal. For example, [A,B] against [B,A] returns false.
			for (int i = 0; i < other.Length; i++)
			{
				// Each element's own Equals decides the result, so a null element in other is
				// handled by that type's Equals.
				value = KBMA2DeviceProps[i].Equals(other[i]);
				// The loop stops at the first mismatch, and the false value is what gets returned.
				if (!value)
					break;
			}
			return value;
		}

		public bool BMA2DevicePropsEquals(CBMA2DeviceProps[] other)
		{
			bool value = true;
			if (other == null || BMA2DeviceProps.Length != other.Length)
			{
				return false;
			}
			for (int i = 0; i < other.Length; i++)
			{
				value = BMA2DeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}

		public bool BMA360DevicePropsEquals(CBMA360DeviceProps[] other)
		{
			bool value = true;
			if (other == null || BMA360DeviceProps.Length != other.Length)
			{
				return false;
			}
			for (int i = 0; i < other.Length; i++)
			{
				value = BMA360DeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}

		public bool BMACTDevicePropsEquals(CBMACTDeviceProps[] other)
		{
			bool value = true;
			if (other == null || BMACTDeviceProps.Length != other.Length)
			{
				return false;
			}
			for (int i = 0; i < other.Length; i++)
			{
				value = BMACTDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}

		public bool BMACTHDevicePropsEquals(CBMACTHDeviceProps[] other)
		{
			bool value = true;
			if (other == null || BMACTHDeviceProps.Length != other.Length)
			{
				return false;
			}
			for (int i = 0; i < other.Length; i++)
			{
				value = BMACTHDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}

		public bool D20DevicePropsEquals(CD20DeviceProps[] other)
		{
			bool value = true;
			if (other == null || D20DeviceProps.Length != other.Length)
			{
				return false;
			}
			for (int i = 0; i < other.Length; i++)
			{
				value = D20DeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}

		public bool GPIOExpanderDevicePropsEquals(CGPIOExpanderDeviceProps[] other)
		{
			bool value = true;
			if (other == null || GPIOExpanderDeviceProps.Length != other.Length)
			{
				return false;
			}
			for (int i = 0; i < other.Length; i++)
			{
				value = GPIOExpanderDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}

		public bool USBExpanderDevicePropsEquals(CUSBExpanderDeviceProps[] other)
		{
			bool value = true;
			if (other == null || USBExpanderDeviceProps.Length != other.Length)
			{
				return false;
			}
			for (int i = 0; i < other.Length; i++)
			{
				value = USBExpanderDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}

		public bool TBluetoothDevicePropsEquals(CBluetoothDeviceProps[] other)
		{
			bool value = true;
			if (other == null || TBluetoothDeviceProps.Length != other.Length)
			{
				return false;
			}
			for (int i = 0; i < other.Length; i++)
			{
				value = TBluetoothDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool HuddleDevicePropsEquals(CHuddleDeviceProps[] other)
		{
			// Two empty arrays compare equal because the loop never runs.
			bool value = true;
			// A null argument or a different length returns false before any element is read.
			if (other == null || HuddleDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = HuddleDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in value is the same.
		/// </summary>
		/// <param name="other"></param>
		/// <returns>True it they are the same.</returns>
		/// <date>04/09/2017 10:52:21</date>
		public bool StackLocationIDEquals(CLocationID other)
		{
			// The check is delegated to CLocationID.Equals, so its null handling applies.
			return StackLocationID.Equals(other);
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool ZalviroDevicePropsEquals(CZalviroDeviceProps[] other)
		{
			// Two empty arrays compare equal.
			bool value = true;
			// A null argument or a length mismatch returns false.
			if (other == null || ZalviroDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and stops at the first difference.
			for (int i = 0; i < other.Length; i++)
			{
				value = ZalviroDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp120DevicePropsEquals(CTimp120DeviceProps[] other)
		{
			// Two empty arrays compare equal.
			bool value = true;
			// A null argument or a length mismatch returns false.
			if (other == null || Timp120DeviceProps.Length != other.Length)
			{
				return false;
			}
			// Elements are compared in order, and the first mismatch ends the loop.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp120DeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp012DevicePropsEquals(CTimp012DeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp012DeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp012DeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp128DevicePropsEquals(CTimp128DeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp128DeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp128DeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp128DDevicePropsEquals(CTimp128DDeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp128DDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp128DDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp128TDevicePropsEquals(CTimp128TDeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp128TDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp128TDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp128VDevicePropsEquals(CTimp128VDeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp128VDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp128VDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp128VDDevicePropsEquals(CTimp128VDDeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp128VDDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp128VDDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp128VTDevicePropsEquals(CTimp128VTDeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp128VTDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp128VTDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp128VTDDevicePropsEquals(CTimp128VTDDeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp128VTDDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp128VTDDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp128SRDevicePropsEquals(CTimp128SRDeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp128SRDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp128SRDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp128SRDDevicePropsEquals(CTimp128SRDDeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp128SRDDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp128SRDDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp48TDevicePropsEquals(CTimp48TDeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp48TDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp48TDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp48VDevicePropsEquals(CTimp48VDeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp48VDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp48VDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp48VTDevicePropsEquals(CTimp48VTDeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp48VTDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp48VTDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp48VTDDevicePropsEquals(CTimp48VTDDeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp48VTDDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp48VTDDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool Timp128TDDevicePropsEquals(CTimp128TDDeviceProps[] other)
		{
			bool value = true;
			if (other == null || Timp128TDDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = Timp128TDDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool USBExpanderDevPropsEquals(CKUSBExpanderDeviceProps[] other)
		{
			bool value = true;
			if (other == null || USBExpanderDevProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = USBExpanderDevProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool BluetoothDevPropsEquals(CKBluetoothDeviceProps[] other)
		{
			bool value = true;
			if (other == null || BluetoothDevProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = BluetoothDevProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool CTKBeamForm2DevPropsEquals(CCTKBeamForm2DeviceProps[] other)
		{
			bool value = true;
			if (other == null || CTKBeamForm2DevProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = CTKBeamForm2DevProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool KanabDevicePropsEquals(CKanabDeviceProps[] other)
		{
			bool value = true;
			if (other == null || KanabDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = KanabDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Check if the passed in array has the same values.
		/// <param name="other">Array to compare to.</param>
		/// <returns>True if they are the same.</returns>
		/// </summary>
		/// <date>04/09/2017 10:52:21</date>
		public bool BMA360DanteDevicePropsEquals(CBMA360DanteDeviceProps[] other)
		{
			bool value = true;
			if (other == null || BMA360DanteDeviceProps.Length != other.Length)
			{
				return false;
			}
			// The comparison is positional and ordered.
			for (int i = 0; i < other.Length; i++)
			{
				value = BMA360DanteDeviceProps[i].Equals(other[i]);
				if (!value)
					break;
			}
			return value;
		}
		
		/// <summary>
		/// Go through all the objects in the datamodel and look for a matching LocationID
		/// </summary>
		/// <param name="locationid">The LocationID to search for</param>
		/// <returns>The matching object if found, null otherwise</returns>
		protected override CBaseObject GetObjectFromChild(CLocationID locationid)
		{
			// The search is first match wins. Each later block runs only while value is still
			// null, so the order of the blocks below sets precedence if the same location ID could
			// match in more than one place.
			CBaseObject value = null;		
			if (value == null)
			{
				// KBMA2 entries are searched first, in index order, and the first non-null result
				// ends this loop.
				for (int i = 0; i < _KBMA2DeviceProps.Length; i++)
				{
					value = KBMA2DeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _BMA2DeviceProps.Length; i++)
				{
					value = BMA2DeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _BMA360DeviceProps.Length; i++)
				{
					value = BMA360DeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _BMACTDeviceProps.Length; i++)
				{
					value = BMACTDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _BMACTHDeviceProps.Length; i++)
				{
					value = BMACTHDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _D20DeviceProps.Length; i++)
				{
					value = D20DeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _GPIOExpanderDeviceProps.Length; i++)
				{
					value = GPIOExpanderDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _USBExpanderDeviceProps.Length; i++)
				{
					value = USBExpanderDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _TBluetoothDeviceProps.Length; i++)
				{
					value = TBluetoothDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _HuddleDeviceProps.Length; i++)
				{
					value = HuddleDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			// StackLocationID is searched after the KBMA2 and Huddle arrays and before all other
			// families, so moving this block changes which object wins on a duplicate ID.
			if (value == null)
			{
				value = StackLocationID.GetObject(locationid);
			}
			
			// The Zalviro entries are searched only if nothing matched so far.
			if (value == null)
			{
				for (int i = 0; i < _ZalviroDeviceProps.Length; i++)
				{
					value = ZalviroDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp120DeviceProps.Length; i++)
				{
					value = Timp120DeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp012DeviceProps.Length; i++)
				{
					value = Timp012DeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128DeviceProps.Length; i++)
				{
					value = Timp128DeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128DDeviceProps.Length; i++)
				{
					value = Timp128DDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128TDeviceProps.Length; i++)
				{
					value = Timp128TDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128VDeviceProps.Length; i++)
				{
					value = Timp128VDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128VDDeviceProps.Length; i++)
				{
					value = Timp128VDDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128VTDeviceProps.Length; i++)
				{
					value = Timp128VTDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128VTDDeviceProps.Length; i++)
				{
					value = Timp128VTDDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128SRDeviceProps.Length; i++)
				{
					value = Timp128SRDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128SRDDeviceProps.Length; i++)
				{
					value = Timp128SRDDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp48TDeviceProps.Length; i++)
				{
					value = Timp48TDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp48VDeviceProps.Length; i++)
				{
					value = Timp48VDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp48VTDeviceProps.Length; i++)
				{
					value = Timp48VTDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp48VTDDeviceProps.Length; i++)
				{
					value = Timp48VTDDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128TDDeviceProps.Length; i++)
				{
					value = Timp128TDDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _USBExpanderDevProps.Length; i++)
				{
					value = USBExpanderDevProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _BluetoothDevProps.Length; i++)
				{
					value = BluetoothDevProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _CTKBeamForm2DevProps.Length; i++)
				{
					value = CTKBeamForm2DevProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _KanabDeviceProps.Length; i++)
				{
					value = KanabDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			// The BMA360 Dante entries are searched last. If nothing matches anywhere, null is
			// returned.
			if (value == null)
			{
				for (int i = 0; i < _BMA360DanteDeviceProps.Length; i++)
				{
					value = BMA360DanteDeviceProps[i].GetObject(locationid);
					if (value != null)
						break;
				}
			}			
			// Null here means no child at any level held the location ID.
			return value;
		}
		
		/// <summary>
		/// This mirrors GetObjectFromChild in the same family order, calling GetRoomObject instead
		/// and returning a plain object. The first non-null result wins, and null is returned when
		/// nothing matches.
		/// </summary>
		protected override object GetRoomObjectFromChild(CLocationID roomlocationid)
		{
			object value = null;		
			if (value == null)
			{
				for (int i = 0; i < _KBMA2DeviceProps.Length; i++)
				{
					value = KBMA2DeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _BMA2DeviceProps.Length; i++)
				{
					value = BMA2DeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _BMA360DeviceProps.Length; i++)
				{
					value = BMA360DeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _BMACTDeviceProps.Length; i++)
				{
					value = BMACTDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _BMACTHDeviceProps.Length; i++)
				{
					value = BMACTHDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _D20DeviceProps.Length; i++)
				{
					value = D20DeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _GPIOExpanderDeviceProps.Length; i++)
				{
					value = GPIOExpanderDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _USBExpanderDeviceProps.Length; i++)
				{
					value = USBExpanderDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _TBluetoothDeviceProps.Length; i++)
				{
					value = TBluetoothDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}
			if (value == null)
			{
				for (int i = 0; i < _HuddleDeviceProps.Length; i++)
				{
					value = HuddleDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			// StackLocationID is searched at the same point in the order as in the object lookup,
			// so the two searches resolve duplicate IDs alike.
			if (value == null)
			{
				value = StackLocationID.GetRoomObject(roomlocationid);
			}
			
			if (value == null)
			{
				for (int i = 0; i < _ZalviroDeviceProps.Length; i++)
				{
					value = ZalviroDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp120DeviceProps.Length; i++)
				{
					value = Timp120DeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp012DeviceProps.Length; i++)
				{
					value = Timp012DeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128DeviceProps.Length; i++)
				{
					value = Timp128DeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128DDeviceProps.Length; i++)
				{
					value = Timp128DDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128TDeviceProps.Length; i++)
				{
					value = Timp128TDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128VDeviceProps.Length; i++)
				{
					value = Timp128VDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128VDDeviceProps.Length; i++)
				{
					value = Timp128VDDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128VTDeviceProps.Length; i++)
				{
					value = Timp128VTDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128VTDDeviceProps.Length; i++)
				{
					value = Timp128VTDDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128SRDeviceProps.Length; i++)
				{
					value = Timp128SRDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128SRDDeviceProps.Length; i++)
				{
					value = Timp128SRDDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp48TDeviceProps.Length; i++)
				{
					value = Timp48TDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp48VDeviceProps.Length; i++)
				{
					value = Timp48VDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp48VTDeviceProps.Length; i++)
				{
					value = Timp48VTDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp48VTDDeviceProps.Length; i++)
				{
					value = Timp48VTDDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _Timp128TDDeviceProps.Length; i++)
				{
					value = Timp128TDDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _USBExpanderDevProps.Length; i++)
				{
					value = USBExpanderDevProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _BluetoothDevProps.Length; i++)
				{
					value = BluetoothDevProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _CTKBeamForm2DevProps.Length; i++)
				{
					value = CTKBeamForm2DevProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _KanabDeviceProps.Length; i++)
				{
					value = KanabDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			if (value == null)
			{
				for (int i = 0; i < _BMA360DanteDeviceProps.Length; i++)
				{
					value = BMA360DanteDeviceProps[i].GetRoomObject(roomlocationid);
					if (value != null)
						break;
				}
			}			
			// Null means no room object matched in any family or in StackLocationID.
			return value;
		}
	}
}
