using System;
using System.Collections.Generic;
using System.Linq;

using BusinessModels.History;

using C1Logger;

using Common;
using Common.Enumerations;
using Common.Helpers;

using WeldeNor;
using static WeldeNor.Constants;

namespace BusinessModels
{
	/// <summary>
	/// The handlers HandleCommand dispatches to that the other parts do not hold. Each applies its
	/// command to the local model the way its sibling handlers in KernelManager.CommandHandlers do.
	/// </summary>
	public partial class KernelManager : IDisposable
	{
		/// <summary>
		/// Writes one property, on every member of a named group or on the single LocationID (an
		/// object's location or its room location), in every active configuration. A value no
		/// configuration holds (a device setting) is written to the kernel. One undo step is
		/// recorded before the value changes.
		/// </summary>
		private EErrorCode HandleSetValueCmd( ICmd cmd )
		{
			EErrorCode	_lRetVal = EErrorCode.EErrorCode_Ok;
			bool _lFound             = false;

			CSetValueCmd _lCmd       = (CSetValueCmd)cmd;

			if ( IsProjectOpen )
			{
				foreach ( CConfig config in ActiveConfigurations )
				{
					if ( !string.IsNullOrEmpty( _lCmd.GroupName ) )
					{
						CGroup _lTargetGroup = config.Groups
							.Where( g => g.Name == _lCmd.GroupName ).FirstOrDefault();

						if ( _lTargetGroup != null )
						{
							bool _lCreateActionUndoObject = false;

							foreach ( CLocationID _lMemberLocationID in _lTargetGroup.MemberLocationIDs )
							{
								CLocationID _lCombinedLocationID = LocationIDHelpers.MergeLocationIDs( _lMemberLocationID, _lCmd.LocationID );
								if ( _lCombinedLocationID != null )
								{
									if ( _lCreateActionUndoObject == false )
									{
										_lCreateActionUndoObject = true;
										RecordSetValueAction( config, _lCmd, _lCombinedLocationID );
									}

									_lFound = config.SetValue( _lCombinedLocationID, _lCmd.PropertyID, _lCmd.ObjectData );
								}
								else
								{
									C1Logger.Logger.Log.LogIt( ELogLevels.Debug, $"Failed to merge location ids: {_lMemberLocationID} and {_lCmd.LocationID}" );
								}
							}
						}
					}
					else if ( config.GetObject( _lCmd.LocationID ) != null )
					{
						RecordSetValueAction( config, _lCmd, _lCmd.LocationID );
						_lFound = config.SetValue( _lCmd.LocationID, _lCmd.PropertyID, _lCmd.ObjectData );
					}
					else if ( config.GetRoomObject( _lCmd.LocationID ) != null )
					{
						// A gate, gating group or group addressed by its room location.
						RecordAction( new ActionBundle( typeof( SetValueAction ), CommandConsumer, _lCmd, config.GetRoomValue( _lCmd.LocationID, _lCmd.PropertyID ), _lCmd.ObjectData, config.GetRoomObject( _lCmd.LocationID ) ) );
						_lFound = config.SetRoomValue( _lCmd.LocationID, _lCmd.PropertyID, _lCmd.ObjectData );
					}
				}

				if ( !_lFound && string.IsNullOrEmpty( _lCmd.GroupName ) && _CurrentProject.Kernel.GetObject( _lCmd.LocationID ) != null )
				{
					RecordSetValueAction( _CurrentProject.Kernel, _lCmd, _lCmd.LocationID );
					_lFound = _CurrentProject.Kernel.SetValue( _lCmd.LocationID, _lCmd.PropertyID, _lCmd.ObjectData );
				}
			}
			else
			{
				_lRetVal = EErrorCode.EErrorCode_NoProjectOpen;
			}

			if ( ( _lRetVal == EErrorCode.EErrorCode_Ok ) && !_lFound )
			{
				_lRetVal = EErrorCode.EErrorCode_ParametersValueNotChanged;
			}

			return _lRetVal;
		}

		/// <summary>
		/// Replaces the values of the object at LocationID with those of the command's object (a
		/// pasted or synced block), sets the project's checklist, or sets the state of the
		/// checklist item the object names.
		/// </summary>
		private EErrorCode HandleSetValueObjectCmd( ICmd cmd )
		{
			EErrorCode	_lRetVal = EErrorCode.EErrorCode_Ok;
			bool _lFound             = false;

			CSetValueObjectCmd _lCmd = (CSetValueObjectCmd)cmd;

			if ( IsProjectOpen )
			{
				if ( _lCmd.ObjectData is CCheckList _lCheckList )
				{
					// A whole checklist (the template a project is first given) becomes the project's.
					_CurrentProject.Kernel.Checklist = _lCheckList;
					_lFound = true;
					CheckListChangedEvent?.Invoke( _lCheckList, EventArgs.Empty );
				}
				else if ( _lCmd.ObjectData is CCheckListItem _lItem )
				{
					// Checklist items are found by their ID; only the state is taken over.
					CCheckListItem _lTarget = GetCheckListItem( _lItem.ItemID, _CurrentProject.Kernel.Checklist.CheckListItem );
					if ( _lTarget != null )
					{
						_lTarget.ItemState = _lItem.ItemState;
						_lFound = true;
						CheckListChangedEvent?.Invoke( _CurrentProject.Kernel.Checklist, EventArgs.Empty );
					}
				}
				else if ( _lCmd.ObjectData is CBaseObject _lObject )
				{
					foreach ( CConfig config in ActiveConfigurations )
					{
						CBaseObject _lOld = config.GetObject( _lCmd.LocationID );
						if ( _lOld != null )
						{
							RecordAction( new ActionBundle( typeof( SetObjectValueAction ), CommandConsumer, _lCmd, _lOld, _lObject ) );
							_lFound = config.SetObject( _lCmd.LocationID, _lObject );
						}
					}

					if ( !_lFound )
					{
						_lFound = _CurrentProject.Kernel.SetObject( _lCmd.LocationID, _lObject );
					}
				}
			}
			else
			{
				_lRetVal = EErrorCode.EErrorCode_NoProjectOpen;
			}

			if ( ( _lRetVal == EErrorCode.EErrorCode_Ok ) && !_lFound )
			{
				_lRetVal = EErrorCode.EErrorCode_ParametersValueNotChanged;
			}

			return _lRetVal;
		}

		/// <summary>
		/// Writes a low, high or all pass filter: type, frequency and enable.
		/// </summary>
		private EErrorCode HandlePassFilterCmd( ICmd cmd )
		{
			CPassFilterCmd _lCmd = (CPassFilterCmd)cmd;
			return ApplyFilterCmd( _lCmd, _lCmd.GroupName, _lCmd.LocationID,
				( config, location ) =>
				{
					bool _lFound = config.SetValue( location, CFilter.FilterTypePropertyID, _lCmd.Type );
					_lFound = config.SetValue( location, CFilter.FrequencyPropertyID, _lCmd.Frequency );
					_lFound = config.SetValue( location, CFilter.EnablePropertyID, _lCmd.Enable );
					return _lFound;
				} );
		}

		/// <summary>
		/// Writes a low or high shelving filter: type, frequency, gain and enable.
		/// </summary>
		private EErrorCode HandleShelvingFilterCmd( ICmd cmd )
		{
			CShelvingFilterCmd _lCmd = (CShelvingFilterCmd)cmd;
			return ApplyFilterCmd( _lCmd, _lCmd.GroupName, _lCmd.LocationID,
				( config, location ) =>
				{
					bool _lFound = config.SetValue( location, CFilter.FilterTypePropertyID, _lCmd.Type );
					_lFound = config.SetValue( location, CFilter.FrequencyPropertyID, _lCmd.Frequency );
					_lFound = config.SetValue( location, CFilter.FilterGainPropertyID, _lCmd.FilterGain );
					_lFound = config.SetValue( location, CFilter.EnablePropertyID, _lCmd.Enable );
					return _lFound;
				} );
		}

		/// <summary>
		/// Writes a parametric filter: the PEQ type, frequency, gain, bandwidth and enable. The
		/// command has no type of its own, as with the horn filter.
		/// </summary>
		private EErrorCode HandlePeqFilterCmd( ICmd cmd )
		{
			CPeqFilterCmd _lCmd = (CPeqFilterCmd)cmd;
			return ApplyFilterCmd( _lCmd, _lCmd.GroupName, _lCmd.LocationID,
				( config, location ) =>
				{
					bool _lFound = config.SetValue( location, CFilter.FilterTypePropertyID, (byte)EFilterType.PEQ );
					_lFound = config.SetValue( location, CFilter.FrequencyPropertyID, _lCmd.Frequency );
					_lFound = config.SetValue( location, CFilter.FilterGainPropertyID, _lCmd.FilterGain );
					_lFound = config.SetValue( location, CFilter.BandwidthPropertyID, _lCmd.Bandwidth );
					_lFound = config.SetValue( location, CFilter.EnablePropertyID, _lCmd.Enable );
					return _lFound;
				} );
		}

		/// <summary>
		/// Writes a notch filter: the notch type, frequency, bandwidth and enable.
		/// </summary>
		private EErrorCode HandleNotchFilterCmd( ICmd cmd )
		{
			CNotchFilterCmd _lCmd = (CNotchFilterCmd)cmd;
			return ApplyFilterCmd( _lCmd, _lCmd.GroupName, _lCmd.LocationID,
				( config, location ) =>
				{
					bool _lFound = config.SetValue( location, CFilter.FilterTypePropertyID, (byte)EFilterType.Notch );
					_lFound = config.SetValue( location, CFilter.FrequencyPropertyID, _lCmd.Frequency );
					_lFound = config.SetValue( location, CFilter.BandwidthPropertyID, _lCmd.Bandwidth );
					_lFound = config.SetValue( location, CFilter.EnablePropertyID, _lCmd.Enable );
					return _lFound;
				} );
		}

		/// <summary>
		/// Allocates the device channel at AssetLocationID (or the stack object at
		/// AssetStackLocationID) to the room at RoomLocationID under the command's name. The first
		/// physical room that takes it wins.
		/// </summary>
		private EErrorCode HandleAllocateAsset( ICmd cmd )
		{
			EErrorCode	_lRetVal     = EErrorCode.EErrorCode_Ok;
			CAllocateAssetCmd _lCmd  = (CAllocateAssetCmd)cmd;

			if ( IsProjectOpen )
			{
				CBaseObject _lAsset = _lCmd.AssetLocationID?.IDNode.Length > 0
					? _CurrentProject.Kernel.GetObject( _lCmd.AssetLocationID )
					: _CurrentProject.Kernel.GetStackObject( _lCmd.AssetStackLocationID );

				if ( _lAsset != null )
				{
					// The room keeps its own copy; the device's channel stays as it is.
					CBaseObject _lNewObject = (CBaseObject)Activator.CreateInstance( _lAsset.GetType(), new object[] { _lAsset } );
					if ( _lNewObject is IChannel _lChannel )
					{
						_lChannel.Name = _lCmd.Name;
						if ( _lCmd.FVDimensions != null )
						{
							_lChannel.FVDimensions = _lCmd.FVDimensions;
						}
					}
					else if ( _lNewObject is CGatingGroup _lGatingGroup )
					{
						_lGatingGroup.Name = _lCmd.Name;
						_lGatingGroup.FVDimensions = _lCmd.FVDimensions;
					}

					_lRetVal = EErrorCode.EErrorCode_RoomLocationIDInvalid;
					foreach ( CPhysicalRoom _lPhysicalRoom in _CurrentProject.Kernel.PhysicalRooms )
					{
						if ( _lPhysicalRoom.SetRoomObjectByParent( _lCmd.RoomLocationID, _lNewObject ) )
						{
							_lRetVal = EErrorCode.EErrorCode_Ok;
							break;
						}
					}
				}
				else
				{
					_lRetVal = EErrorCode.EErrorCode_ObjectNotFound;
				}
			}
			else
			{
				_lRetVal = EErrorCode.EErrorCode_NoProjectOpen;
			}

			if ( _lRetVal == EErrorCode.EErrorCode_Ok )
			{
				AssetChangedEvent?.Invoke( this, new AssetChangedEventArgs( _lCmd.AssetLocationID?.IDNode.Length > 0 ? _lCmd.AssetLocationID : _lCmd.AssetStackLocationID, EAssetChangeType.AssetAdded ) );
			}

			return _lRetVal;
		}

		/// <summary>
		/// Adds the command's flow view line to every active configuration, under the next free
		/// line index there.
		/// </summary>
		private EErrorCode HandleAllocateFVLineCmd( ICmd cmd )
		{
			CAllocateFVLineCmd _lCmd = (CAllocateFVLineCmd)cmd;

			foreach ( CConfig config in ActiveConfigurations )
			{
				CFVLine _lLine = new CFVLine( _lCmd.FVLine );
				_lLine.ObjectIndex = config.FVLines.Select( line => line.ObjectIndex + 1 ).DefaultIfEmpty( 0U ).Max();
				config.SetRoomObjectByParent( config.RoomLocationID, _lLine );
			}

			return EErrorCode.EErrorCode_Ok;
		}

		/// <summary>
		/// Moves an allocated asset from the room at OldRoomLocationID to the room at
		/// NewRoomLocationID, keeping its values; new flow view dimensions are taken over when given.
		/// Within one room the asset stays the same object and only takes the dimensions.
		/// </summary>
		private EErrorCode HandleMoveAsset( ICmd cmd )
		{
			EErrorCode	_lRetVal     = EErrorCode.EErrorCode_Ok;
			CMoveAssetCmd _lCmd      = (CMoveAssetCmd)cmd;

			if ( IsProjectOpen )
			{
				CBaseObject _lAsset = _CurrentProject.Kernel.GetRoomObject( _lCmd.AssetRoomLocationID );

				if ( _lAsset != null )
				{
					CBaseObject _lMoved = _lCmd.OldRoomLocationID.Equals( _lCmd.NewRoomLocationID ) ? _lAsset : (CBaseObject)Activator.CreateInstance( _lAsset.GetType(), new object[] { _lAsset } );
					if ( ( _lCmd.FVDimensions != null ) && ( _lMoved is IChannel _lChannel ) )
					{
						_lChannel.FVDimensions = _lCmd.FVDimensions;
					}
					else if ( _lMoved is CGatingGroup _lGatingGroup )
					{
						_lGatingGroup.FVDimensions = _lCmd.FVDimensions;
					}

					foreach ( CPhysicalRoom _lPhysicalRoom in _CurrentProject.Kernel.PhysicalRooms )
					{
						if ( ( _lMoved != _lAsset ) && ( _lPhysicalRoom.GetRoomObject( _lCmd.AssetRoomLocationID ) != null ) &&
								!_lPhysicalRoom.RemoveRoomObject( _lCmd.OldRoomLocationID, _lCmd.AssetRoomLocationID ) )
						{
							_lRetVal = EErrorCode.EErrorCode_DeallocationFailed;
							break;
						}
					}

					if ( ( _lRetVal == EErrorCode.EErrorCode_Ok ) && ( _lMoved != _lAsset ) )
					{
						_lRetVal = EErrorCode.EErrorCode_RoomLocationIDInvalid;
						foreach ( CPhysicalRoom _lPhysicalRoom in _CurrentProject.Kernel.PhysicalRooms )
						{
							if ( _lPhysicalRoom.SetRoomObjectByParent( _lCmd.NewRoomLocationID, _lMoved ) )
							{
								_lRetVal = EErrorCode.EErrorCode_Ok;
								break;
							}
						}
					}
				}
				else
				{
					_lRetVal = EErrorCode.EErrorCode_ObjectNotFound;
				}
			}
			else
			{
				_lRetVal = EErrorCode.EErrorCode_NoProjectOpen;
			}

			return _lRetVal;
		}

		/// <summary>
		/// Adds a sub-device (p-link device, or a Kanab part) of the command's type under the
		/// device at ParentLocationID, with the next free index of its kind.
		/// </summary>
		private EErrorCode HandleAddSubDeviceCmd( ICmd cmd )
		{
			if ( _CurrentProject == null )
			{
				return EErrorCode.EErrorCode_NoProjectOpen;
			}

			CAddSubDeviceCmd _lCmd          = (CAddSubDeviceCmd)cmd;
			CDeviceProperties _lProps       = _CurrentProject.Kernel.DeviceProperties;
			CBaseObject _lParent            = _CurrentProject.Kernel.GetObject( _lCmd.ParentLocationID );
			EDataType _lType                = (EDataType)_lCmd.Type;

			if ( _lParent == null )
			{
				return EErrorCode.EErrorCode_ObjectNotFound;
			}

			// As in HandleAddDeviceCmd, the members are bound at run time on the new props object.
			dynamic _lNewDevice;
			switch ( _lType )
			{
			case EDataType.BluetoothDeviceProps:
				_lNewDevice = new CBluetoothDeviceProps();
				break;
			case EDataType.KBluetoothProp:
				_lNewDevice = new CKBluetoothDeviceProps();
				break;
			case EDataType.BMA2DeviceProps:
				_lNewDevice = new CBMA2DeviceProps();
				break;
			case EDataType.BMA360DeviceProps:
				_lNewDevice = new CBMA360DeviceProps();
				break;
			case EDataType.BMACTDeviceProps:
				_lNewDevice = new CBMACTDeviceProps();
				break;
			case EDataType.BMACTHProp:
				_lNewDevice = new CBMACTHDeviceProps();
				break;
			case EDataType.CTKBeamForm2Props:
				_lNewDevice = new CCTKBeamForm2DeviceProps();
				break;
			case EDataType.D20DeviceProps:
				_lNewDevice = new CD20DeviceProps();
				break;
			case EDataType.GPIOExpanderDeviceProp:
				_lNewDevice = new CGPIOExpanderDeviceProps();
				break;
			case EDataType.KBMA2Props:
				_lNewDevice = new CKBMA2DeviceProps();
				break;
			case EDataType.KUSBExpanderDeviceProp:
				_lNewDevice = new CKUSBExpanderDeviceProps();
				break;
			case EDataType.USBExpanderDeviceProps:
				_lNewDevice = new CUSBExpanderDeviceProps();
				break;
			default:
				return EErrorCode.EErrorCode_UnexpectedValue;
			}

			// The index is taken before the device joins its list, so it is the lowest free one.
			_lNewDevice.ObjectIndex = GetNextIndexForSubDevice( _lType );
			_lNewDevice.Name = _lCmd.Name;
			_lNewDevice.SetLocationNodes( _lCmd.ParentLocationID.IDNode, true );

			switch ( _lType )
			{
			case EDataType.BluetoothDeviceProps:
				_lProps.TBluetoothDeviceProps = _lProps.TBluetoothDeviceProps.Append( (CBluetoothDeviceProps)_lNewDevice ).ToArray();
				break;
			case EDataType.KBluetoothProp:
				_lProps.BluetoothDevProps = _lProps.BluetoothDevProps.Append( (CKBluetoothDeviceProps)_lNewDevice ).ToArray();
				break;
			case EDataType.BMA2DeviceProps:
				_lProps.BMA2DeviceProps = _lProps.BMA2DeviceProps.Append( (CBMA2DeviceProps)_lNewDevice ).ToArray();
				break;
			case EDataType.BMA360DeviceProps:
				_lProps.BMA360DeviceProps = _lProps.BMA360DeviceProps.Append( (CBMA360DeviceProps)_lNewDevice ).ToArray();
				break;
			case EDataType.BMACTDeviceProps:
				_lProps.BMACTDeviceProps = _lProps.BMACTDeviceProps.Append( (CBMACTDeviceProps)_lNewDevice ).ToArray();
				break;
			case EDataType.BMACTHProp:
				_lProps.BMACTHDeviceProps = _lProps.BMACTHDeviceProps.Append( (CBMACTHDeviceProps)_lNewDevice ).ToArray();
				break;
			case EDataType.CTKBeamForm2Props:
				_lProps.CTKBeamForm2DevProps = _lProps.CTKBeamForm2DevProps.Append( (CCTKBeamForm2DeviceProps)_lNewDevice ).ToArray();
				break;
			case EDataType.D20DeviceProps:
				_lProps.D20DeviceProps = _lProps.D20DeviceProps.Append( (CD20DeviceProps)_lNewDevice ).ToArray();
				break;
			case EDataType.GPIOExpanderDeviceProp:
				_lProps.GPIOExpanderDeviceProps = _lProps.GPIOExpanderDeviceProps.Append( (CGPIOExpanderDeviceProps)_lNewDevice ).ToArray();
				break;
			case EDataType.KBMA2Props:
				_lProps.KBMA2DeviceProps = _lProps.KBMA2DeviceProps.Append( (CKBMA2DeviceProps)_lNewDevice ).ToArray();
				break;
			case EDataType.KUSBExpanderDeviceProp:
				_lProps.USBExpanderDevProps = _lProps.USBExpanderDevProps.Append( (CKUSBExpanderDeviceProps)_lNewDevice ).ToArray();
				break;
			case EDataType.USBExpanderDeviceProps:
				_lProps.USBExpanderDeviceProps = _lProps.USBExpanderDeviceProps.Append( (CUSBExpanderDeviceProps)_lNewDevice ).ToArray();
				break;
			}

			DevicesChangedEventHandler?.Invoke( this, new DevicesChangedEventArgs( EDeviceLevel.SubDevice, (CLocationID)_lNewDevice.LocationID, EDevicesChangeType.AddDevice, _lCmd.ParentLocationID ) );

			return EErrorCode.EErrorCode_Ok;
		}

		/// <summary>
		/// Removes the device at LocationID with everything under it: its sub-devices and the
		/// channels allocated from it.
		/// </summary>
		private EErrorCode HandleRemoveDeviceCmd( ICmd cmd )
		{
			CRemoveDeviceCmd _lCmd = (CRemoveDeviceCmd)cmd;
			return RemoveDevice( _lCmd.LocationID, EDeviceLevel.Device );
		}

		/// <summary>
		/// Removes the sub-device at LocationID with the channels allocated from it.
		/// </summary>
		private EErrorCode HandleRemoveSubDeviceCmd( ICmd cmd )
		{
			CRemoveSubDeviceCmd _lCmd = (CRemoveSubDeviceCmd)cmd;
			return RemoveDevice( _lCmd.LocationID, EDeviceLevel.SubDevice );
		}

		/// <summary>
		/// Replaces the command list of the macro at MacroRoomLocationID.
		/// </summary>
		private EErrorCode HandleUpdateMacroCmd( ICmd cmd )
		{
			EErrorCode	lRetVal;

			if ( _CurrentProject == null )
			{
				return EErrorCode.EErrorCode_NoProjectOpen;
			}

			CUpdateMacroCmd _lCmd   = (CUpdateMacroCmd)cmd;

			lRetVal                 = EErrorCode.EErrorCode_Ok;

			CMacro _lMacro          = _CurrentProject.Kernel.GetRoomObject( _lCmd.MacroRoomLocationID ) as CMacro;

			if ( _lMacro != null )
			{
				_lMacro.Commands    = _lCmd.Commands;
			}
			else
			{
				lRetVal             = EErrorCode.EErrorCode_ObjectNotFound;
			}

			return lRetVal;
		}

		/// <summary>
		/// Gives the channels allocated from the morphed device the new device type: in each such
		/// channel's location the device node (the first, which holds the EDevice type) takes the
		/// command's type and the new device's index.
		/// </summary>
		private EErrorCode UpdateAllocatedChannelsWithNewDeviceType( CMorphDeviceCmd cmd, uint newIndex )
		{
			CIDNode[] _lDeviceNodes = cmd.LocationID.IDNode;

			foreach ( CConfig config in AllConfigurations )
			{
				foreach ( IChannel channel in GetAllChannelsFromConfig( config ) )
				{
					CIDNode[] _lNodes = channel.LocationID.IDNode;

					// A channel of the device has the device's nodes at the front of its own.
					if ( ( _lNodes.Length > _lDeviceNodes.Length ) &&
							_lDeviceNodes.Select( ( node, index ) => node.Equals( _lNodes[ index ] ) ).All( x => x ) )
					{
						_lNodes[ 0 ].Type = cmd.Type;
						_lNodes[ 0 ].ObjectID = newIndex;
					}
				}
			}

			return EErrorCode.EErrorCode_Ok;
		}

		/// <summary>
		/// The configurations that take value and filter commands: the active ones of the active
		/// subrooms.
		/// </summary>
		private IEnumerable<CConfig> ActiveConfigurations
		{
			get
			{
				foreach ( CPhysicalRoom _lPhysicalRoom in _CurrentProject.Kernel.PhysicalRooms )
				{
					foreach ( CSubroom subroom in _lPhysicalRoom.Subrooms )
					{
						if ( subroom.IsActive )
						{
							foreach ( CConfig config in subroom.Configurations )
							{
								if ( config.IsActive )
								{
									yield return config;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The shared walk of the filter handlers (as in HandleCrossoverFilterCmd): on every member
		/// of a named group or on the single LocationID, in every active configuration, one undo
		/// step recorded first, then the values written by apply.
		/// </summary>
		private EErrorCode ApplyFilterCmd( ICmd cmd, string groupName, CLocationID locationID, Func<CConfig, CLocationID, bool> apply )
		{
			EErrorCode	_lRetVal = EErrorCode.EErrorCode_Ok;
			bool _lFound             = false;

			if ( IsProjectOpen )
			{
				foreach ( CConfig config in ActiveConfigurations )
				{
					if ( !string.IsNullOrEmpty( groupName ) )
					{
						CGroup _lTargetGroup = config.Groups
							.Where( g => g.Name == groupName ).FirstOrDefault();

						if ( _lTargetGroup != null )
						{
							bool _lCreateActionUndoObject = false;

							foreach ( CLocationID _lMemberLocationID in _lTargetGroup.MemberLocationIDs )
							{
								CLocationID _lCombinedLocationID = LocationIDHelpers.MergeLocationIDs( _lMemberLocationID, locationID );
								if ( _lCombinedLocationID != null )
								{
									if ( _lCreateActionUndoObject == false )
									{
										_lCreateActionUndoObject = true;
										if ( config.GetObject( _lCombinedLocationID ) != null )
										{
											RecordAction( new ActionBundle( typeof( SetFilterAction ), CommandConsumer, config, cmd, _lCombinedLocationID ) );
										}
									}

									_lFound = apply( config, _lCombinedLocationID );
								}
								else
								{
									C1Logger.Logger.Log.LogIt( ELogLevels.Debug, $"Failed to merge location ids: {_lMemberLocationID} and {locationID}" );
								}
							}
						}
					}
					else
					{
						if ( config.GetObject( locationID ) != null )
						{
							RecordAction( new ActionBundle( typeof( SetFilterAction ), CommandConsumer, config, cmd, locationID ) );
						}

						_lFound = apply( config, locationID );
					}
				}
			}
			else
			{
				_lRetVal = EErrorCode.EErrorCode_NoProjectOpen;
			}

			if ( ( _lRetVal == EErrorCode.EErrorCode_Ok ) && !_lFound )
			{
				_lRetVal = EErrorCode.EErrorCode_ParametersValueNotChanged;
			}

			return _lRetVal;
		}

		/// <summary>
		/// Records the undo step of a set value: the value now at the location, the command's new
		/// value, and the channel it belongs to (the object there, or its parent) for the label.
		/// </summary>
		private void RecordSetValueAction( CBaseObject owner, CSetValueCmd cmd, CLocationID locationID )
		{
			object _lTarget = owner.GetObject( locationID );
			if ( !( _lTarget is IChannel ) )
			{
				GetParent( locationID, out _lTarget );
			}

			RecordAction( new ActionBundle( typeof( SetValueAction ), CommandConsumer, cmd, owner.GetValue( locationID, cmd.PropertyID ), cmd.ObjectData, _lTarget ) );
		}

		/// <summary>
		/// Removes a device or sub-device and what hangs under it, and tells the device views.
		/// </summary>
		private EErrorCode RemoveDevice( CLocationID locationID, EDeviceLevel level )
		{
			if ( _CurrentProject == null )
			{
				return EErrorCode.EErrorCode_NoProjectOpen;
			}

			if ( _CurrentProject.Kernel.GetObject( locationID ) == null )
			{
				return EErrorCode.EErrorCode_ObjectNotFound;
			}

			// A sub-device is matched exactly: the prefix match would also take its parent device.
			// The channels allocated from it (its nodes at the front of theirs) then go one by one,
			// each matched exactly too; a device's are gone already.
			_CurrentProject.Kernel.RemoveObjectAndChildren( locationID, level == EDeviceLevel.SubDevice );
			foreach ( CLocationID _lChannelID in AllConfigurations.SelectMany( x => GetAllChannelsFromConfig( x ) ).Select( x => x.LocationID )
				.Where( x => x.IDNode.Take( locationID.IDNode.Length ).SequenceEqual( locationID.IDNode ) ).ToList() )
			{
				_CurrentProject.Kernel.RemoveObjectAndChildren( _lChannelID, true );
			}

			DevicesChangedEventHandler?.Invoke( this, new DevicesChangedEventArgs( level, locationID, EDevicesChangeType.RemoveDevice ) );

			return EErrorCode.EErrorCode_Ok;
		}
	}
}
