/*
 * Handles an add-device command for KernelManager. When a project is open, it builds a device of
 * the requested type and stamps it with the next index and the command's name. It then lets the
 * device set the location on its property object and passes that property object to
 * AddChangedDeviceToDevProps. The result is NoError; GeneralError for an unknown type or a failed
 * registration; or DatabaseError when no project is open. On success it raises
 * DevicesChangedEventHandler with an Add change at the Main level for the new device's location.
 */
using System;

using DataModels;
using WeldeNor;
using UndoFramework;


namespace BusinessModels
{
	public partial class KernelManager : IDisposable
	{
    		/// <summary>
    		/// The result starts as NoError, and later steps only overwrite it with an error code,
    		/// never setting it back to NoError.
    		/// </summary>
    		private Common.Enumerations.EErrorCode HandleAddDeviceCmd(ICmd cmd)
		{
			Common.Enumerations.EErrorCode eErrorCode = Common.Enumerations.EErrorCode.NoError;
			// Without an open project, nothing is built or registered and no event fires; the else
			// branch returns DatabaseError.
			if (IsProjectOpen)
			{
				// Expects a CAddDeviceCmd; any other ICmd makes this cast throw
				// InvalidCastException instead of returning an error code.
				CAddDeviceCmd cAddDeviceCmd = (CAddDeviceCmd)cmd;
				// The index is fetched before the type is checked, so it is requested even when
				// the default branch later rejects the type.
				uint nextIndexForDevice = GetNextIndexForDevice((Constants.EDevice)cAddDeviceCmd.Type);
				// dynamic lets every case use the same code shape on classes whose property
				// objects have different names, such as HuddleDeviceProps and Timp128DeviceProps.
				// A misspelt member fails only at run time, with a binder exception.
				dynamic value;
				// obj stays null in the default branch, so null is what AddChangedDeviceToDevProps
				// receives for an unknown type.
				object obj = null;
				switch ((Constants.EDevice)cAddDeviceCmd.Type)
				{
				case Constants.EDevice.DT_HUDDLE:
					value = new CHuddle();
					// The chained assignment gives ObjectID and ObjectIndex the same value; if
					// GetNextIndexForDevice returned 3, both become 3.
					value.HuddleDeviceProps.ObjectID = value.HuddleDeviceProps.ObjectIndex = nextIndexForDevice;
					value.HuddleDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.HuddleDeviceProps;
					// obj is passed by ref, so SetLocationID may replace the reference. Whatever
					// obj holds afterwards is what gets registered and whose LocationID goes into
					// the event.
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_KANAB:
					value = new CKanab();
					value.KanabDeviceProps.ObjectID = value.KanabDeviceProps.ObjectIndex = nextIndexForDevice;
					value.KanabDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.KanabDeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_TIMP_012:
					value = new CTimp012();
					value.Timp012DeviceProps.ObjectID = value.Timp012DeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp012DeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp012DeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_TIMP_120:
					value = new CTimp120();
					value.Timp120DeviceProps.ObjectID = value.Timp120DeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp120DeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp120DeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_TIMP_128:
					value = new CTimp128();
					value.Timp128DeviceProps.ObjectID = value.Timp128DeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp128DeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp128DeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_TIMP_128D:
					value = new CTimp128D();
					value.Timp128DDeviceProps.ObjectID = value.Timp128DDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp128DDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp128DDeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_TIMP_128SR:
					value = new CTimp128SR();
					value.Timp128SRDeviceProps.ObjectID = value.Timp128SRDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp128SRDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp128SRDeviceProps;
					value.SetLocationID(ref obj);
					break;
				// This 48 VDC variant builds the same CTimp128SR as DT_TIMP_128SR. The two types
				// stay distinct only through cAddDeviceCmd.Type, which is still passed to
				// AddChangedDeviceToDevProps.
				case Constants.EDevice.DT_TIMP_128SR_48VDC:
					value = new CTimp128SR();
					value.Timp128SRDeviceProps.ObjectID = value.Timp128SRDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp128SRDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp128SRDeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.Timp128SRD:
					value = new CTimp128SRD();
					value.Timp128SRDDeviceProps.ObjectID = value.Timp128SRDDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp128SRDDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp128SRDDeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_TIMP_128T:
					value = new CTimp128T();
					value.Timp128TDeviceProps.ObjectID = value.Timp128TDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp128TDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp128TDeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_TIMP_128TD:
					value = new CTimp128TD();
					value.Timp128TDDeviceProps.ObjectID = value.Timp128TDDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp128TDDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp128TDDeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_TIMP_128V:
					value = new CTimp128V();
					value.Timp128VDeviceProps.ObjectID = value.Timp128VDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp128VDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp128VDeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_TIMP_128VD:
					value = new CTimp128VD();
					value.Timp128VDDeviceProps.ObjectID = value.Timp128VDDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp128VDDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp128VDDeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_TIMP_128VT:
					value = new CTimp128VT();
					value.Timp128VTDeviceProps.ObjectID = value.Timp128VTDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp128VTDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp128VTDeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_TIMP_128VTD:
					value = new CTimp128VTD();
					value.Timp128VTDDeviceProps.ObjectID = value.Timp128VTDDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp128VTDDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp128VTDDeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_TIMP_48T:
					value = new CTimp48T();
					value.Timp48TDeviceProps.ObjectID = value.Timp48TDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp48TDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp48TDeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_TIMP_48V:
					value = new CTimp48V();
					value.Timp48VDeviceProps.ObjectID = value.Timp48VDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp48VDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp48VDeviceProps;
					value.SetLocationID(ref obj);
					break;
				// As in the case above, DT_TIMP_48_VDC builds a CTimp48V and differs from
				// DT_TIMP_48V only in the type passed on for registration.
				case Constants.EDevice.DT_TIMP_48_VDC:
					value = new CTimp48V();
					value.Timp48VDeviceProps.ObjectID = value.Timp48VDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp48VDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp48VDeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.Timp48VT:
					value = new CTimp48VT();
					value.Timp48VTDeviceProps.ObjectID = value.Timp48VTDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp48VTDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp48VTDeviceProps;
					value.SetLocationID(ref obj);
					break;
				case Constants.EDevice.DT_TIMP_48VTD:
					value = new CTimp48VTD();
					value.Timp48VTDDeviceProps.ObjectID = value.Timp48VTDDeviceProps.ObjectIndex = nextIndexForDevice;
					value.Timp48VTDDeviceProps.Name = cAddDeviceCmd.Name;
					obj = value.Timp48VTDDeviceProps;
					value.SetLocationID(ref obj);
					break;
				default:
					// An unmapped type leaves value unset and obj null. Execution still reaches
					// the registration call below, and the result stays GeneralError whatever that
					// call returns.
					eErrorCode = Common.Enumerations.EErrorCode.GeneralError;
					break;
				}
				// This runs for every branch, including the default one. The device is appended to
				// its model's list as a morph appends it; a type that has no list there turns the
				// result into GeneralError even when the switch succeeded.
				if (AddChangedDeviceToDevProps((Constants.EDevice)cAddDeviceCmd.Type, obj) != Common.Enumerations.EErrorCode.NoError)
				{
					// A failed registration turns a successfully built device into GeneralError,
					// and the event below is then skipped.
					eErrorCode = Common.Enumerations.EErrorCode.GeneralError;
				}
				// The event is raised only when both construction and registration succeeded.
				if (eErrorCode == Common.Enumerations.EErrorCode.NoError)
				{
					// Only the Timp models have a list in AddChangedDeviceToDevProps, so only their
					// CCP2DeviceProps reach this point and raise DevicesChanged.
					if (obj is CKanabDeviceProps)
					{
						// The type tests form an else-if chain, so at most one event is raised,
						// for the first match. A property object matching none of the three still
						// returns NoError without any event. The ?. call does nothing when no
						// handler is subscribed.
						DevicesChangedEventHandler?.Invoke(this, new Common.DevicesChangedEventArgs(Common.Enumerations.EDeviceLevel.Main, ((CKanabDeviceProps)obj).LocationID, Common.Enumerations.EDevicesChangeType.Add));
					}
					else if (obj is CHuddleDeviceProps)
					{
						DevicesChangedEventHandler?.Invoke(this, new Common.DevicesChangedEventArgs(Common.Enumerations.EDeviceLevel.Main, ((CHuddleDeviceProps)obj).LocationID, Common.Enumerations.EDevicesChangeType.Add));
					}
					else if (obj is CCP2DeviceProps)
					{
						// The LocationID sent here is the one SetLocationID left on obj, read
						// after registration.
						DevicesChangedEventHandler?.Invoke(this, new Common.DevicesChangedEventArgs(Common.Enumerations.EDeviceLevel.Main, ((CCP2DeviceProps)obj).LocationID, Common.Enumerations.EDevicesChangeType.Add));
					}
				}
			}
			else
			{
				// Reached only when IsProjectOpen is false.
				eErrorCode = Common.Enumerations.EErrorCode.DatabaseError;
			}
			// Only the error code is returned. The device object in value is not stored by this
			// method; just its property object travels on through the registration call.
			return eErrorCode;
		}
	}


}
