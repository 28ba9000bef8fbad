/*
 * Contract for an allocatable resource: its kind, where it sits on a device and stack, and whether
 * it is allocated or orphaned. Every member except the kind and the address can be set.
 */
namespace WeldeNor
{
	using System.Collections.Generic;

	public interface IAllocatableResource
	{
		EAllocateResource AllocateResourceType { get; }
        
        string HardwareAddressString { get; }

        bool IsAllocated { get; set; }

		int GatingGroupIndex { get; set; }

		CLocationID IDofDevice { get; set; }

		CLocationID StackLocationID { get; set; }

		Dictionary<CLocationID, int> ResourcesDetails { get; set; }

		bool IsOrphan { get; set; }
	}
}
