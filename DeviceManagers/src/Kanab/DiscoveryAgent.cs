using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Common;
using WeldeNor;
using HidSharp;

namespace DeviceManagers.Kanab
{
	internal class DiscoveryAgent
	{
		public event DeviceChangeEventHandler DeviceChanged;

		public void Start()
		{
			// Start is a no-op while already started; Stop resets _DeviceList so a later Start
			// subscribes again.
			if (_DeviceList == null)
			{
				_SendDeviceEvents = true;
				_DeviceList = DeviceList.Local;
				_DeviceList.Changed += DiscoveredDevices_Changed;
				ThreadPool.QueueUserWorkItem(FindDevice);
			}
		}

		public void Pause()
		{
			_SendDeviceEvents = false;
		}

		public void Resume()
		{
			_SendDeviceEvents = true;
			// Rescans so events that were suppressed while paused are sent again for every known
			// device.
			ThreadPool.QueueUserWorkItem(FindDevice);
		}

		public void Stop()
		{
			if (_DeviceList != null)
			{
				_DeviceList.Changed -= DiscoveredDevices_Changed;
			}
			_DeviceList = null;
			_FoundDevices.Clear();
			_SendDeviceEvents = false;
		}
		/// <summary>
		/// Retrieve a list of CDevices that have been found
		/// </summary>
		/// <returns></returns>
		public IEnumerable<CVTableDevice> GetFoundDevices()
		{
			return _FoundDevices.Keys;
		}
		//For logging
		public override string ToString()
		{
			return "COLLABORATE Versa USB Discovery Agent";
		}

		private void DiscoveredDevices_Changed(object sender, DeviceListChangedEventArgs e)
		{
			ThreadPool.QueueUserWorkItem( FindDevice );
		}

		private void FindDevice( object stateInfo )
		{
			// Guards against overlapping scans from queued work items; the flag check and set are
			// not atomic, so two threads may still both enter. A scan queued before Stop finds
			// no list and does nothing.
			var list = _DeviceList;
			if ( !_FindingDevices && list != null )
			{
				_FindingDevices = true;
				// One timestamp stamps every device seen in this scan.
				var cur = DateTime.Now;
				var seen = new List< CVTableDevice >();

				foreach ( var d in list.GetHidDevices( _LorneDexVid, _KanabPid ) )
				{
					var nd = new CVTableDevice()
					{
						Name = d.GetFriendlyName(),
						DevicePath = d.DevicePath,
						Date = cur.ToString( CultureInfo.CreateSpecificCulture( "en-US" ) ),
						IsAvailable = true
					};
					nd.IDNode.Type = (uint)WeldeNor.Constants.ENodeType.Kanab;
					//See if found device is already in list
					var fd = _FoundDevices.FirstOrDefault(x => x.Key.Name == nd.Name && x.Key.DevicePath == nd.DevicePath);
					// Devices are matched by name and path, and the entry is replaced so its Date
					// and availability are refreshed.
					if (fd.Key != null)
					{
						//Remove it
						_FoundDevices.TryRemove(fd.Key, out var found);
					}

					_FoundDevices.TryAdd( nd , true );
					seen.Add( nd );
					//Status will be checked when trying to open the device
				}
				var oldDevices = new List< CVTableDevice >();
				foreach ( var d in _FoundDevices )
				{
					// A known device that this scan did not see is marked unavailable.
					if ( !seen.Any( x => x.Name == d.Key.Name && x.DevicePath == d.Key.DevicePath ) )
					{
						oldDevices.Add( d.Key );
					}
				}
				//Mark older as not availabe
				foreach ( var d in oldDevices )
				{
					//find
					var fd = _FoundDevices.FirstOrDefault( x => x.Key.Name == d.Name && x.Key.DevicePath == d.DevicePath );
					if ( fd.Key != null )
					{
						//remove
						var newDev = fd.Key;
						newDev.IsAvailable = false;
						_FoundDevices.TryRemove( fd.Key , out var found );
						//add new one
						_FoundDevices.TryAdd( newDev , true );
						//This changes for each reconnect so we do not have to explicitly remove.
					}
				}
				// Every known device is reported on each scan, both available and unavailable
				// ones, not only changes.
				if ( _SendDeviceEvents )
				{
					foreach ( var d in _FoundDevices )
					{
						var dce = new DeviceArrivalEventArgs(
							EDeviceTypes.VTableDevice ,
							d.Key ,
							d.Key.Date ,
							d.Key.IsAvailable
						);
						DeviceChanged?.Invoke( this , dce );
					}
				}
				
				_FindingDevices = false;
			}
		}
		//Control flags
		private readonly ConcurrentDictionary< CVTableDevice, bool > _FoundDevices = new ConcurrentDictionary< CVTableDevice, bool >();
		private bool _FindingDevices;
		private bool _SendDeviceEvents = true;
		private DeviceList _DeviceList;
		//USB Identifiers
		private const int _LorneDexVid = 0x146E;
		private const int _KanabPid = 0x0037;
	}
}
