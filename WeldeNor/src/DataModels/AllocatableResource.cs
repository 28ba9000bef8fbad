/*
 * Describes one hardware resource of a given data type that can be assigned to a room, with its
 * device position, address string and three location IDs. The identifying numbers are set only by
 * the constructors, and Update replaces the room-assignment part of them. IsSelected and
 * IsAllocated can be set from outside and raise PropertyChanged. Allocation is worked out from
 * PhysRoomID, where non-zero means allocated, or copied from another resource, or left at its
 * starting value of true. Equality looks at device and assignment numbers, not at selection,
 * allocation or locations.
 */
using DataModels.Interfaces;
using WeldeNor;
using System.ComponentModel;
using static WeldeNor.Constants;

namespace DataModels
{
    public class AllocatableResource : IAllocatableResource, INotifyPropertyChanged
    {
        private bool _isSelected;
        /// <summary>
        /// Starts true, so the display-name constructor yields an allocated resource even though
        /// PhysRoomID stays 0. The other constructors work it out from PhysRoomID, the copy takes
        /// the source's.
        /// </summary>
        private bool _isAllocated = true;
        /// <summary>
        /// Only the type and display name are set; the numeric IDs stay 0 and the three location
        /// IDs stay null.
        /// </summary>
        public AllocatableResource(EDataType type, string displayName)
        {
            DataType = type;
            HardwareAddressString = displayName;
        }

        /// <summary>
        /// A null source leaves every property at its default, with IsAllocated true. The location
        /// IDs are assigned by reference, so the copy shares those objects with the source.
        /// </summary>
        public AllocatableResource(AllocatableResource allocatableResource)
        {

            if (allocatableResource == null) return;

            this.DataType = allocatableResource.DataType;
            this.PhysRoomID = allocatableResource.PhysRoomID;
            this.RoomResourceID = allocatableResource.RoomResourceID;
            this.IndexInDevice = allocatableResource.IndexInDevice;
            this.IDofDevice = allocatableResource.IDofDevice;
            this.HardwareAddressString = allocatableResource.HardwareAddressString;
            this.PLinkDevID = allocatableResource.PLinkDevID;
            // Allocation is copied, as the kernel sets it for resources that carry no room ID.
            this.IsAllocated = allocatableResource.IsAllocated;
            this.StackLocationID = allocatableResource.StackLocationID;
            this.RoomLocationID = allocatableResource.RoomLocationID;
            this.LocationID = allocatableResource.LocationID;
        }

        /// <summary>
        /// IsAllocated follows PhysRoomID: e.g. physRoomID 12 gives true and 0 gives false. The
        /// location IDs are not set and stay null.
        /// </summary>
        public AllocatableResource(EDataType dataType, uint physRoomID, uint roomResourceID, uint indexInDevice, uint IDofDevice, string hardwareAddressString, uint plinkDevID = 0)
        {
            DataType = dataType;
            PhysRoomID = physRoomID;
            RoomResourceID = roomResourceID;
            IndexInDevice = indexInDevice;
            this.IDofDevice = IDofDevice;
            HardwareAddressString = hardwareAddressString;
            PLinkDevID = plinkDevID;
            IsAllocated = PhysRoomID != 0;
        }

        /// <summary>
        /// PhysRoomID is fixed at 0 here, so IsAllocated always comes out false, and the resource
        /// is known by its location IDs and index.
        /// </summary>
        public AllocatableResource(EDataType dataType, CLocationID locationID, CLocationID stackLocationID, CLocationID roomLocationID, uint index, string hardwareAddressString)
        {
            DataType = dataType;
            PhysRoomID = 0;
            RoomResourceID = 0;
            IndexInDevice = index;
            IDofDevice = 0;
            HardwareAddressString = hardwareAddressString;
            PLinkDevID = 0;
            IsAllocated = PhysRoomID != 0;
            this.StackLocationID = stackLocationID;
            this.RoomLocationID = roomLocationID;
            this.LocationID = locationID;
        }
        public EDataType DataType { get; private set; }

        public uint PhysRoomID { get; private set; }

        public uint RoomResourceID { get; private set; }

        public uint IndexInDevice { get; private set; }

        public uint IDofDevice { get; private set; }

        public string HardwareAddressString { get; private set; }

        public uint PLinkDevID { get; private set; }

        /// <summary>
        /// There is no comparison with the old value, so each assignment raises PropertyChanged
        /// even when nothing changes.
        /// </summary>
        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// As with IsSelected, every assignment raises PropertyChanged.
        /// </summary>
        public bool IsAllocated
        {
            get => _isAllocated;
            set
            {
                _isAllocated = value;
                OnPropertyChanged();
            }
        }

        public CLocationID StackLocationID { get; set; }
        public CLocationID RoomLocationID { get; set; }
        public CLocationID LocationID { get; set; }

        /// <summary>
        /// Takes over the room assignment, which is PhysRoomID, RoomResourceID, PLinkDevID,
        /// allocation and the location ID references, and keeps DataType, IndexInDevice, IDofDevice
        /// and HardwareAddressString; null is ignored.
        /// </summary>
        public virtual void Update(AllocatableResource allocatableResource)
        {
            if (allocatableResource != null)
            {
                this.PhysRoomID = allocatableResource.PhysRoomID;
                this.RoomResourceID = allocatableResource.RoomResourceID;
                this.PLinkDevID = allocatableResource.PLinkDevID;
                this.IsAllocated = allocatableResource.IsAllocated;
                this.StackLocationID = allocatableResource.StackLocationID;
                this.RoomLocationID = allocatableResource.RoomLocationID;
                this.LocationID = allocatableResource.LocationID;
            }
        }
        /// <summary>
        /// Combines seven comparisons with &amp;=, so all of them are always evaluated; IsSelected,
        /// IsAllocated and the location IDs take no part in equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            AllocatableResource allocatableResource = obj as AllocatableResource;
            if (allocatableResource == null) return false;

            bool isEqual = true;

            isEqual &= DataType == allocatableResource.DataType;
            isEqual &= PhysRoomID == allocatableResource.PhysRoomID;
            isEqual &= RoomResourceID == allocatableResource.RoomResourceID;
            isEqual &= IndexInDevice == allocatableResource.IndexInDevice;
            isEqual &= IDofDevice == allocatableResource.IDofDevice;
            isEqual &= HardwareAddressString == allocatableResource.HardwareAddressString;
            isEqual &= PLinkDevID == allocatableResource.PLinkDevID;

            return isEqual;
        }
        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills name with the calling member, e.g. "IsAllocated" when called from
        /// that setter.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string name = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion
    }
}
