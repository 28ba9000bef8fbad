/*
 * Lazy iterators that walk the open project's kernel tree (physical rooms, then subrooms, then
 * configurations) and yield channels, configurations, groups, gating groups and device properties.
 * Nothing is traversed until a caller enumerates, so _CurrentProject is read at that time, not
 * when the property is accessed. AllChannels and AllGroups check IsProjectOpen first, while
 * AllConfigurations and CP2DeviceProps read _CurrentProject directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WeldeNor;

namespace BusinessModels
{
	public partial class KernelManager : IDisposable
	{
		public IEnumerable<IChannel> AllChannels
		{
			get
			{
				// With no project open, the sequence is empty rather than an error.
				if (IsProjectOpen)
				{
					foreach (var physicalRoom in _CurrentProject.Kernel.PhysicalRooms)
					{
						foreach (var subroom in physicalRoom.Subrooms)
						{
							// Channels come only from the first configuration of each subroom,
							// expanded by GetAllChannelsFromConfig.
							foreach (var channel in GetAllChannelsFromConfig(subroom.Configurations[0]))
							{
								yield return channel;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns all configurations.
		/// </summary>
		public IEnumerable<CConfig> AllConfigurations
		{
			get
			{
				foreach (var physicalRoom in _CurrentProject.Kernel.PhysicalRooms)
				{
					foreach (var subroom in physicalRoom.Subrooms)
					{
						foreach (var configuration in subroom.Configurations)
						{
							yield return configuration;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns all gating groups of the specified configuration.
		/// </summary>
		public IEnumerable<CGatingGroup> GetAllGatingGroups(CConfig config)
		{
			// Because this method is an iterator, the exception is raised on the first MoveNext,
			// not when the method is called.
			if (config == null) { throw new ArgumentNullException("config"); }
			foreach (var gatingGroup in config.GatingGroups)
			{
				yield return gatingGroup;
			}
		}

		/// <summary>
		/// Unlike AllChannels, this yields the groups of every configuration in each subroom, not
		/// just the first.
		/// </summary>
		public IEnumerable<CGroup> AllGroups
		{
			get
			{
				if (IsProjectOpen)
				{
					foreach (var physicalRoom in _CurrentProject.Kernel.PhysicalRooms)
					{
						foreach (var subroom in physicalRoom.Subrooms)
						{
							foreach (var configuration in subroom.Configurations)
							{
								foreach (var group in configuration.Groups)
								{
									yield return group;
								}
							}
						}
					}
				}
			}
		}

		public IEnumerable<IPlinkDeviceProps> PlinkDeviceProps
		{
			// The same p-link devices GetAllPlinkDeviceProps lists, in its order.
			get
			{
				foreach (var plinkDeviceProp in GetAllPlinkDeviceProps())
				{
					yield return plinkDeviceProp;
				}
			}
		}

		/// <summary>
		/// All CP2 device properties of the project.
		/// </summary>
		public IEnumerable<CCP2DeviceProps> CP2DeviceProps
		{
			get
			{
				// The sixteen per-type arrays are gathered in a fixed order, so results come type
				// by type in this order and then in array order.
				var cp2DeviceProps = new List<CCP2DeviceProps[]>();
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp012DeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp120DeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp128DDeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp128DeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp128SRDDeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp128SRDeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp128TDDeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp128TDeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp128VDDeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp128VDeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp128VTDDeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp128VTDeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp48TDeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp48VDeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp48VTDDeviceProps);
				cp2DeviceProps.Add(_CurrentProject.Kernel.DeviceProperties.Timp48VTDeviceProps);

				// A device type whose array is null adds nothing instead of failing the
				// enumeration.
				foreach (var deviceProps in cp2DeviceProps.Where(x => x != null))
				{
					foreach (var deviceProp in deviceProps)
					{
						yield return deviceProp;
					}
				}
			}
		}
	}
}
