/*
 * Command handlers for KernelManager. Each one casts the incoming ICmd to its own command type,
 * checks that a project is open and finds its target in _CurrentProject.Kernel. Most look the
 * target up by location ID; the filter, meter and presence handlers instead walk physical rooms,
 * subrooms and configurations and act only on the active ones. Each handler changes the model and
 * returns an EErrorCode. Filter handlers call RecordAction before writing property values, so the
 * undo record is made before the values change. Several handlers raise the asset, group,
 * crosspoint or device change events after a successful change, and the morph handler chains the
 * add and remove device handlers.
 */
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
	public partial class KernelManager : IDisposable
	{
		/// <summary>
		/// Builds a new room, subroom, configuration or divider named after the command and offers
		/// it to each physical room in turn through SetRoomObject at the command's RoomLocationID.
		/// The first room that accepts it stops the loop with Ok. If none accepts it, the result is
		/// RoomLocationIDInvalid. With no physical rooms at all, the loop does not run and the code
		/// from the switch stands.
		/// </summary>
		private EErrorCode HandleAllocateRoomAssetCmd( ICmd cmd )
		{
			EErrorCode	_lRetVal                = EErrorCode.EErrorCode_Ok;

			if ( IsProjectOpen )
			{
				CAllocateRoomAssetCmd	_lCmd       = (CAllocateRoomAssetCmd)cmd;
				CPhysicalRoom _lLocalRoom;
				CBaseObject _lNewObject             = null;

				switch ( (EDataType)_lCmd.Type )
				{
				case EDataType.EDataType_PhysicalRoom:
					CPhysicalRoom _lRoom = new CPhysicalRoom();
					_lRoom.ObjectIndex = GetNextIndexForRoom();
					_lRoom.Name = _lCmd.Name;
					_lLocalRoom = _lRoom;

					// Sets up the default chain for a new physical room: a CSubroom at the room's
					// own RoomLocationID, then a CConfig in its first subroom.
					_lLocalRoom.SetRoomObject( _lLocalRoom.RoomLocationID, new CSubroom() );
					_lLocalRoom.Subrooms[0].SetRoomObject( _lLocalRoom.Subrooms[0].RoomLocationID, new CConfig() );

					break;

				case EDataType.EDataType_Subroom:
					CSubroom _lSubroom = new CSubroom();
					// Subroom indices are taken per room, so the first node's ObjectID of the
					// command's RoomLocationID picks the parent room.
					_lSubroom.ObjectIndex = GetNextIndexForSubroom( _lCmd.RoomLocationID.IDNode[ 0 ].ObjectID );
					_lSubroom.Name = _lCmd.Name;
					_lNewObject = _lSubroom;
					break;

				case EDataType.EDataType_Configuration:
					CConfig _lConfig = new CConfig();
					// Configuration indices are scoped by room and subroom, so for this type the
					// RoomLocationID must carry at least two nodes.
					_lConfig.ObjectIndex = GetNextIndexForConfig( _lCmd.RoomLocationID.IDNode[ 0 ].ObjectID, _lCmd.RoomLocationID.IDNode[ 1 ].ObjectID );
					_lConfig.Name = _lCmd.Name;
					_lNewObject = _lConfig;
					break;

				case EDataType.EDataType_Divider:
					CDivider _lDivider = new CDivider();
					_lDivider.ObjectIndex = GetNextIndexForDivider( _lCmd.RoomLocationID.IDNode[ 0 ].ObjectID );
					_lDivider.Name = _lCmd.Name;
					_lNewObject= _lDivider;
					break;

				default:
					// coding error
					_lRetVal = EErrorCode.EErrorCode_UnexpectedValue;
					break;
				}

				// SetRoomObject returning true means the room took the object. Any false result
				// overwrites the code with RoomLocationIDInvalid until a later room accepts it.
				foreach ( CPhysicalRoom _lPhysicalRoom in _CurrentProject.Kernel.PhysicalRooms )
				{
					if ( _lPhysicalRoom.SetRoomObject( _lCmd.RoomLocationID, _lNewObject ) )
					{
						_lRetVal = EErrorCode.EErrorCode_Ok;
						break;
					}
					_lRetVal = EErrorCode.EErrorCode_RoomLocationIDInvalid;
				}
			}
			else
			{
				_lRetVal = EErrorCode.EErrorCode_NoProjectOpen;
			}
			return _lRetVal;
		}

		/// <summary>
		/// Writes each presence value in the command into the first active configuration of an
		/// active subroom that accepts it. The result is Ok if a write succeeded, and
		/// ParametersValueNotChanged if none did.
		/// </summary>
		private EErrorCode HandleAudioPresenceCmd( ICmd cmd )
		{
			EErrorCode	_lRetVal = EErrorCode.EErrorCode_Ok;
			bool _lFound             = false;

			CAudioPresenceCmd _lCmd  = (CAudioPresenceCmd)cmd;

			if ( IsProjectOpen )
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
									// _lFound ends as the result of the last SetValue in the list.
									// When it is true, the three checks below leave all the loops,
									// so later configurations are not written.
									foreach ( WeldeNor.CAudioPresence audioPresense in _lCmd.AudioPresence )
									{
										_lFound = config.SetValue( audioPresense.LocationID, WeldeNor.CAudioPresence.PresenceValuePropertyID, audioPresense.PresenceValue );
									}
									if ( _lFound )
									{
										break;
									}
								}
							}
						}
						if ( _lFound )
						{
							break;
						}
					}
					if ( _lFound )
					{
						break;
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
		/// Resets filters to their defaults in every active configuration of every active subroom.
		/// With a GroupName, the target is every member of the named group, merged with the
		/// command's LocationID. Without one, the target is the command's LocationID itself.
		/// Returns ParametersValueNotChanged if no filter was found.
		/// </summary>
		private EErrorCode HandleClearFilterCmd( ICmd cmd )
		{
			EErrorCode	_lRetVal = EErrorCode.EErrorCode_Ok;
			bool _lFound             = false;

			CClearFilterCmd _lCmd;

			if ( IsProjectOpen )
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
									_lCmd = (CClearFilterCmd)cmd;

									// With a group name, a configuration without a group of that
									// name is skipped, and the lookup takes the first group that
									// matches.
									if ( !string.IsNullOrEmpty( _lCmd.GroupName ) )
									{
										CGroup _lTargetGroup = config.Groups
											.Where( g => g.Name == _lCmd.GroupName ).FirstOrDefault();

										if ( _lTargetGroup != null )
										{
											// Only one undo action is recorded per group, at the
											// first member whose merged location holds a filter.
											bool _lCreateNewFilterObject = false;

											foreach ( CLocationID _lMemberLocationID in _lTargetGroup.MemberLocationIDs )
											{
												// MergeLocationIDs returns null when the two IDs
												// can't be combined. That member is then logged at
												// debug level and skipped.
												CLocationID _lCombinedLocationID = LocationIDHelpers.MergeLocationIDs( _lMemberLocationID, _lCmd.LocationID );
												if ( _lCombinedLocationID != null )
												{
													CFilter _lFilter = (CFilter)config.GetObject( _lCombinedLocationID );
													if ( _lFilter != null )
													{
														_lFound = true;
														if ( _lCreateNewFilterObject == false )
														{
															_lCreateNewFilterObject = true;

															RecordAction( new ActionBundle( typeof( SetFilterAction ), CommandConsumer, config, _lCmd, _lCombinedLocationID ) );
														}

														_lFilter.SetDefaultValues();
														// After the reset, the filter is given its merged
														// member location.
														_lFilter.LocationID = _lCombinedLocationID;
													}
												}
												else
												{
													C1Logger.Logger.Log.LogIt( ELogLevels.DebugLevel, $"Failed to merge location ids: {_lMemberLocationID} and {_lCmd.LocationID}" );
												}
											}
										}
										// A hit in the group path leaves the configuration loop of
										// this subroom only. Other subrooms and rooms are still
										// visited.
										if ( _lFound )
										{
											break;
										}
									}
									else
									{
										CFilter _lFilter = (CFilter)config.GetObject( _lCmd.LocationID );

										if ( _lFilter != null )
										{
											_lFound = true;
											if ( config.GetObject( _lCmd.LocationID ) != null )
											{
												RecordAction( new ActionBundle( typeof( SetFilterAction ), CommandConsumer, config, _lCmd, _lCmd.LocationID ) );
											}

											// The filter's LocationID is copied before
											// SetDefaultValues and put back after it, so the reset
											// filter keeps its address.
											CLocationID _lLocationID = new CLocationID( _lFilter.LocationID );

											_lFilter.SetDefaultValues();
											_lFilter.LocationID = _lLocationID;
										}
									}
								}
							}
						}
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
		/// Writes crossover settings to filters in every active configuration of every active
		/// subroom: type, subtype, frequency, enable and slope. It targets either each member of
		/// the named group, merged with the command's LocationID, or that LocationID directly.
		/// </summary>
		private EErrorCode HandleCrossoverFilterCmd( ICmd cmd )
		{
			EErrorCode	_lRetVal = EErrorCode.EErrorCode_Ok;
			bool _lFound             = false;

			CCrossoverFilterCmd _lCmd;

			if ( IsProjectOpen )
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
									_lCmd = (CCrossoverFilterCmd)cmd;

									if ( !string.IsNullOrEmpty( _lCmd.GroupName ) )
									{
										CGroup _lTargetGroup = config.Groups
											.Where( g => g.Name == _lCmd.GroupName ).FirstOrDefault();

										if ( _lTargetGroup != null )
										{
											// The undo record is considered only once per group,
											// at the first member whose IDs merge, and is recorded
											// only if an object exists at that merged location.
											bool _lCreateActionUndoObject = false;

											foreach ( CLocationID _lMemberLocationID in _lTargetGroup.MemberLocationIDs )
											{
												CLocationID _lCombinedLocationID = LocationIDHelpers.MergeLocationIDs( _lMemberLocationID, _lCmd.LocationID );
												if ( _lCombinedLocationID != null )
												{
													if ( _lCreateActionUndoObject == false )
													{
														_lCreateActionUndoObject = true;
														if ( config.GetObject( _lCombinedLocationID ) != null )
														{
															RecordAction( new ActionBundle( typeof( SetFilterAction ), CommandConsumer, config, _lCmd, _lCombinedLocationID ) );
														}
													}
													// Each SetValue overwrites _lFound, so it ends as
													// the result of the slope write alone.
													_lFound = config.SetValue( _lCombinedLocationID, CFilter.FilterTypePropertyID, _lCmd.Type );
													_lFound = config.SetValue( _lCombinedLocationID, CFilter.FilterSubTypePropertyID, _lCmd.FilterSubType );
													_lFound = config.SetValue( _lCombinedLocationID, CFilter.FrequencyPropertyID, _lCmd.Frequency );
													_lFound = config.SetValue( _lCombinedLocationID, CFilter.EnablePropertyID, _lCmd.Enable );
													_lFound = config.SetValue( _lCombinedLocationID, CFilter.FilterSlopePropertyID, _lCmd.Slope );

												}
												else
												{
													C1Logger.Logger.Log.LogIt( ELogLevels.DebugLevel, $"Failed to merge location ids: {_lMemberLocationID} and {_lCmd.LocationID}" );
												}
											}
										}
									}
									else
									{
										// The undo record is made only when an object exists at
										// the location, but the five writes are tried either way.
										if ( config.GetObject( _lCmd.LocationID ) != null )
										{
											RecordAction( new ActionBundle( typeof( SetFilterAction ), CommandConsumer, config, _lCmd, _lCmd.LocationID ) );
										}

										_lFound = config.SetValue( _lCmd.LocationID, CFilter.FilterTypePropertyID, _lCmd.Type );
										_lFound = config.SetValue( _lCmd.LocationID, CFilter.FilterSubTypePropertyID, _lCmd.FilterSubType );
										_lFound = config.SetValue( _lCmd.LocationID, CFilter.FrequencyPropertyID, _lCmd.Frequency );
										_lFound = config.SetValue( _lCmd.LocationID, CFilter.EnablePropertyID, _lCmd.Enable );
										_lFound = config.SetValue( _lCmd.LocationID, CFilter.FilterSlopePropertyID, _lCmd.Slope );
									}
								}
							}
						}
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
		/// Removes an asset from every room that contains it. The first removal that fails ends the
		/// loop with DeallocationFailed. The crosspoints, flow view lines and group memberships of
		/// the asset's configuration that name it go with it.
		/// </summary>
		private EErrorCode HandleDeallocateAsset( ICmd cmd )
		{
			EErrorCode	_lRetVal     = EErrorCode.EErrorCode_Ok;
			CDeallocateAssetCmd _lCmd    = (CDeallocateAssetCmd)cmd;

			CLocationID _lAssetID      = _lCmd.AssetRoomLocationID;
			// The channel LocationID is read before removal, while the asset still exists in the
			// kernel. It is needed later to strip the asset from the groups' MemberLocationIDs. It
			// is null if no project is open or the object is not an IChannel.
			CLocationID _lLocationID   = IsProjectOpen ? ( _CurrentProject.Kernel.GetRoomObject( _lAssetID ) as IChannel )?.LocationID : null;

			if ( IsProjectOpen )
			{
				foreach ( CPhysicalRoom _lPhysicalRoom in _CurrentProject.Kernel.PhysicalRooms )
				{
					if ( _lPhysicalRoom.GetRoomObject( _lCmd.AssetRoomLocationID ) != null )
					{
						if ( !_lPhysicalRoom.RemoveRoomObject( _lCmd.RoomLocationID, _lCmd.AssetRoomLocationID ) )
						{
							_lRetVal = EErrorCode.EErrorCode_DeallocationFailed;
							break;
						}
					}
				}
			}
			else
			{
				_lRetVal = EErrorCode.EErrorCode_NoProjectOpen;
			}

			// The Ok test comes first, so the kernel is not reached when no project is open. The
			// cleanup runs only if RoomLocationID names a CConfig.
			if ( ( _lRetVal == EErrorCode.EErrorCode_Ok ) && ( _CurrentProject.Kernel.GetRoomObject( _lCmd.RoomLocationID ) is CConfig _lConfig ) )
			{
				// Filters rebuild the arrays. Crosspoints with the asset on either side and flow
				// view lines with the asset at either end are dropped.
				_lConfig.Crosspoints = _lConfig.Crosspoints.Where( x => !x.InputRoomLocationIDEquals( _lAssetID ) && !x.OutputRoomLocationIDEquals( _lAssetID ) ).ToArray();
				_lConfig.FVLines     = _lConfig.FVLines.Where( x => !_lAssetID.Equals( x.LeftRoomLocationID ) && !_lAssetID.Equals( x.RightRoomLocationID ) ).ToArray();
				foreach ( CGroup _lGroup in _lConfig.Groups )
				{
					_lGroup.MemberRoomLocationIDs = _lGroup.MemberRoomLocationIDs.Where( x => !_lAssetID.Equals( x ) ).ToArray();
					_lGroup.MemberLocationIDs     = _lGroup.MemberLocationIDs.Where( x => !x.Equals( _lLocationID ) ).ToArray();
				}
				foreach ( CGatingGroup _lGatingGroup in _lConfig.GatingGroups )
				{
					_lGatingGroup.MicLocationIDs = _lGatingGroup.MicLocationIDs.Where( x => !_lAssetID.Equals( x ) ).ToArray();
				}
			}

			if ( _lRetVal == EErrorCode.EErrorCode_Ok )
			{
				// Raised only on success, with the asset's room location and the Unallocated
				// change type.
				AssetChangedEvent?.Invoke( this, new AssetChangedEventArgs( _lCmd.AssetRoomLocationID, EAssetChangeType.EAssetChangeType_Unallocated ) );
			}

			return _lRetVal;
		}

		/// <summary>
		/// Removes the asset from each physical room whose GetRoomObject finds it, and stops at the
		/// first failed removal with DeallocationFailed. An asset found in no room still returns
		/// Ok. Unlike HandleDeallocateAsset, it does no cleanup of crosspoints or groups and raises
		/// no event.
		/// </summary>
		private EErrorCode HandleDeallocateRoomAssetCmd( ICmd cmd )
		{
			EErrorCode	_lRetVal     = EErrorCode.EErrorCode_Ok;
			
			if ( IsProjectOpen )
			{
				CDeallocateRoomAssetCmd	_lCmd	= (CDeallocateRoomAssetCmd)cmd;

				foreach ( CPhysicalRoom _lPhysicalRoom in _CurrentProject.Kernel.PhysicalRooms )
				{
					if ( _lPhysicalRoom.GetRoomObject( _lCmd.AssetLocationID ) != null )
					{
						if ( !_lPhysicalRoom.RemoveRoomObject( _lCmd.RoomLocationID, _lCmd.AssetLocationID ) )
						{
							_lRetVal = EErrorCode.EErrorCode_DeallocationFailed;
							break;
						}
					}
				}
			}
			else
			{
				_lRetVal = EErrorCode.EErrorCode_NoProjectOpen;
			}

			return _lRetVal;
		}

		/// <summary>
		/// Deletes one crosspoint from the configuration named by RoomLocationID. A missing
		/// configuration, or an object at the crosspoint location that is not a CCrosspoint, gives
		/// ObjectNotFound.
		/// </summary>
		private EErrorCode HandleDeleteCrosspointCmd( ICmd cmd )
		{
			EErrorCode	lRetVal;

			if ( _CurrentProject == null )
			{
				return EErrorCode.EErrorCode_NoProjectOpen;
			}

			CDeleteCrosspointCmd _lCmd      = (CDeleteCrosspointCmd)cmd;

			lRetVal = EErrorCode.EErrorCode_Ok;
			CConfig _lRoom  = _CurrentProject.Kernel.GetRoomObject( _lCmd.RoomLocationID ) as CConfig;
			if (_lRoom != null)
			{
				if( _lRoom.GetRoomObject( _lCmd.CrosspointRoomLocationID  ) as CCrosspoint != null)
				{
					// The removal passes the configuration's own RoomLocationID as the parent, not
					// the command's.
					if( !_lRoom.RemoveRoomObject( _lRoom.RoomLocationID, _lCmd.CrosspointRoomLocationID ) )
					{
						lRetVal = EErrorCode.EErrorCode_DeallocationFailed;
					}
				}
				else
				{
					lRetVal = EErrorCode.EErrorCode_ObjectNotFound;
				}
			}
			else
			{
				lRetVal = EErrorCode.EErrorCode_ObjectNotFound;
			}

			return lRetVal;
		}

		/// <summary>
		/// Removes a group from the configuration named by RoomLocationID.
		/// </summary>
		private EErrorCode HandleDeleteGroupCmd( ICmd cmd )
		{
			EErrorCode	lRetVal;

			if ( _CurrentProject == null )
			{
				return EErrorCode.EErrorCode_NoProjectOpen;
			}

			CDeleteGroupCmd _lCmd = (CDeleteGroupCmd)cmd;

			lRetVal = EErrorCode.EErrorCode_Ok;
			CConfig _lRoom = _CurrentProject.Kernel.GetRoomObject( _lCmd.RoomLocationID ) as CConfig;
			if ( _lRoom != null )
			{
				// A group that isn't found is not an error: lRetVal stays Ok.
				if ( _lRoom.GetRoomObject( _lCmd.GroupRoomLocationID ) != null )
				{
					if ( !_lRoom.RemoveRoomObject( _lCmd.RoomLocationID, _lCmd.GroupRoomLocationID ) )
					{
						lRetVal = EErrorCode.EErrorCode_DeallocationFailed;
					}
				}
				// The Removed event is raised whenever lRetVal is still Ok, including when no
				// group was there to remove.
				if ( lRetVal == EErrorCode.EErrorCode_Ok )
				{
					GroupChangedEvent?.Invoke( this, new GroupChangedEventArgs( _lCmd.GroupRoomLocationID, EGroupChangeType.EGroupChangeType_Removed ) );
				}
			}
			else
			{
				lRetVal = EErrorCode.EErrorCode_ObjectNotFound;
			}

			return lRetVal;
		}

		/// <summary>
		/// Removes the listed members from a group while keeping the order of the rest. For
		/// example, members [A, B, C] with a command list [B] become [A, C]. Returns ObjectNotFound
		/// if GroupRoomLocationID does not name a CGroup.
		/// </summary>
		private EErrorCode HandleDeleteGroupMembersCmd( ICmd cmd )
		{
			EErrorCode	lRetVal;

			if ( _CurrentProject == null )
			{
				return EErrorCode.EErrorCode_NoProjectOpen;
			}

			CDeleteGroupMembersCmd
				_lCmd = cmd as CDeleteGroupMembersCmd;

			lRetVal = EErrorCode.EErrorCode_Ok;
			CGroup _lGroup = _CurrentProject.Kernel.GetRoomObject( _lCmd.GroupRoomLocationID ) as CGroup;
			if ( _lGroup != null )
			{
				List<CLocationID> _lTempList = _lGroup.MemberRoomLocationIDs.ToList();

				List<CLocationID> _lUpdatedList = new List<CLocationID>();
				// keep the members which are not in command list.
				foreach ( CLocationID locationID in _lTempList )
				{
					if ( !_lCmd.MemberRoomLocationIDs.Contains( locationID ) )
					{
						_lUpdatedList.Add( locationID );
					}
				}

				_lGroup.MemberRoomLocationIDs = _lUpdatedList.ToArray();
				// MemberLocationIDs is rebuilt from the kept room IDs so the two arrays stay
				// index-aligned. A member that is not an IChannel gets a null entry.
				_lGroup.MemberLocationIDs     = _lGroup.MemberRoomLocationIDs.Select( x => ( _CurrentProject.Kernel.GetRoomObject( x ) as IChannel )?.LocationID ).ToArray();
			}
			else
			{
				lRetVal = EErrorCode.EErrorCode_ObjectNotFound;
			}

			return lRetVal;
		}

		private EErrorCode HandleDeleteMacroCmd( ICmd cmd )
		{
			EErrorCode	lRetVal;

			if ( _CurrentProject == null )
			{
				return EErrorCode.EErrorCode_NoProjectOpen;
			}

			CDeleteMacroCmd _lCmd   = (CDeleteMacroCmd)cmd;

			lRetVal                 = EErrorCode.EErrorCode_Ok;

			CSubroom _lRoom         = _CurrentProject.Kernel.GetRoomObject( _lCmd.RoomLocationID ) as CSubroom;

			if ( _lRoom != null )
			{
				CMacro _lMacro      = _lRoom.GetRoomObject( _lCmd.MacroRoomLocationID ) as CMacro;

				if ( ( _lMacro != null ) &&
						!_lRoom.RemoveRoomObject( _lCmd.RoomLocationID, _lMacro.RoomLocationID ) )
				{
					lRetVal         = EErrorCode.EErrorCode_MacroDeallocationFailed;
				}
			}
			else
			{
				lRetVal             = EErrorCode.EErrorCode_ObjectNotFound;
			}

			return lRetVal;
		}

		/// <summary>
		/// Adds mics to, or removes mics from, a gating group's MicLocationIDs, depending on
		/// AddToList. Returns ObjectNotFound if the location does not name a CGatingGroup.
		/// </summary>
		private EErrorCode HandleGatingGroupMembershipCmd( ICmd cmd )
		{
			EErrorCode	lRetVal;

			if ( _CurrentProject == null )
			{
				return EErrorCode.EErrorCode_NoProjectOpen;
			}

			CGatingGroupMembershipCmd _lCmd = (CGatingGroupMembershipCmd)cmd;

			lRetVal = EErrorCode.EErrorCode_Ok;
			CGatingGroup _lGroup = _CurrentProject.Kernel.GetRoomObject( _lCmd.GroupRoomLocationID ) as CGatingGroup;
			if ( _lGroup != null )
			{
				List<CLocationID> _lOriginalList = _lGroup.MicLocationIDs.ToList();

				List<CLocationID> _lUpdatedList = new List<CLocationID>();

				// Example for adding: original [A, B] with command [B, C] gives [A, B, C].
				// Existing members keep their place, and only IDs not already present are
				// appended.
				if ( _lCmd.AddToList )
				{
					foreach ( CLocationID _lMemberID in _lCmd.MemberRoomLocationID )
					{
						// add to end of list if not already there.
						if ( !_lOriginalList.Contains( _lMemberID ) )
						{
							_lUpdatedList.Add( _lMemberID );
						}
					}
					_lUpdatedList = _lOriginalList.Concat( _lUpdatedList ).ToList();
				}
				else
				{
					// Example for removing: original [A, B, C] with command [A] gives [B, C], in
					// the original order.
					foreach ( CLocationID _lMemberID in _lOriginalList )
					{
						// Add back if member is not on the list to remove.
						if ( !_lCmd.MemberRoomLocationID.Contains( _lMemberID ) )
						{
							_lUpdatedList.Add( _lMemberID );
						}
					}
				}

				// Update the list.
				_lGroup.MicLocationIDs = _lUpdatedList.ToArray();
			}
			else
			{
				lRetVal = EErrorCode.EErrorCode_ObjectNotFound;
			}

			return lRetVal;
		}

		/// <summary>
		/// Sets filters to the CDHorn type with the command's frequency and enable flag. It uses
		/// the same group or direct targeting, and the same once-per-group undo record, as the
		/// crossover handler.
		/// </summary>
		private EErrorCode HandleHornFilterCmd( ICmd cmd )
		{
			EErrorCode	_lRetVal = EErrorCode.EErrorCode_Ok;
			bool _lFound             = false;

			CHornFilterCmd _lCmd;

			if ( IsProjectOpen )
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
									_lCmd = (CHornFilterCmd)cmd;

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
														if ( config.GetObject( _lCombinedLocationID ) != null )
														{
															RecordAction( new ActionBundle( typeof( SetFilterAction ), CommandConsumer, config, _lCmd, _lCombinedLocationID ) );
														}
													}

													// The filter type is fixed to CDHorn here rather
													// than taken from the command.
													_lFound = config.SetValue( _lCombinedLocationID, CFilter.FilterTypePropertyID, (byte)EFilterType.CDHorn );
													_lFound = config.SetValue( _lCombinedLocationID, CFilter.FrequencyPropertyID, _lCmd.Frequency );
													_lFound = config.SetValue( _lCombinedLocationID, CFilter.EnablePropertyID, _lCmd.Enable );
												}

												else
												{
													C1Logger.Logger.Log.LogIt( ELogLevels.DebugLevel, $"Failed to merge location ids: {_lMemberLocationID} and {_lCmd.LocationID}" );
												}
											}
										}
									}
									else
									{
										if ( config.GetObject( _lCmd.LocationID ) != null )
										{
											RecordAction( new ActionBundle( typeof( SetFilterAction ), CommandConsumer, config, _lCmd, _lCmd.LocationID ) );
										}

										_lFound = config.SetValue( _lCmd.LocationID,
											CFilter.FilterTypePropertyID, (byte)EFilterType.CDHorn );
										_lFound = config.SetValue( _lCmd.LocationID, CFilter.FrequencyPropertyID, _lCmd.Frequency );
										// _lFound ends as the result of the enable write.
										_lFound = config.SetValue( _lCmd.LocationID,
											CFilter.EnablePropertyID, _lCmd.Enable );
									}
								}
							}
						}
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
		/// Adds or updates a crosspoint in every active configuration. Unlike the filter handlers,
		/// it does not check whether the subroom is active or whether a project is open. It returns
		/// Ok in every case, including when the command is not a CMatrixCmd, which changes nothing.
		/// </summary>
		private EErrorCode HandleMatrixCmd( ICmd cmd )
		{
			EErrorCode			_lRetVal	= EErrorCode.EErrorCode_Ok;

			CMatrixCmd _lCmd    = cmd as CMatrixCmd;
			if ( _lCmd != null )
			{
				int _lRoomCount;
				int _lSubroomCount;

				// Update crosspoints.
				for ( _lRoomCount = 0; _lRoomCount < _CurrentProject.Kernel.PhysicalRooms.Length; _lRoomCount++ )
				{
					// Iterate through project subrooms.
					for ( _lSubroomCount = 0; _lSubroomCount < _CurrentProject.Kernel.PhysicalRooms[ _lRoomCount ].Subrooms.Length; _lSubroomCount++ )
					{
						// Iterate through the configs for each subroom.
						foreach ( CConfig _lConfig in _CurrentProject.Kernel.PhysicalRooms[ _lRoomCount ].
							Subrooms[ _lSubroomCount ].Configurations )
						{
							if ( _lConfig.IsActive )
							{
								bool _lFound = false;

								// Check existing crosspoint.
								foreach ( CCrosspoint _lCrosspoint in _lConfig.Crosspoints )
								{
									// A crosspoint matches on both input and output room location.
									// At most one is updated per configuration, because the loop
									// stops at the first match.
									if ( _lCrosspoint.InputRoomLocationID.Equals( _lCmd.Crosspoint.InputRoomLocationID ) &&
											_lCrosspoint.OutputRoomLocationID.Equals( _lCmd.Crosspoint.OutputRoomLocationID ) )
									{
										_lCrosspoint.SetValues( _lCmd.Crosspoint );

										CrosspointChangedEvent?.Invoke( this, new CrosspointChangedEventArgs( _lCrosspoint, ECrosspointChangeType.ECrosspointChangeType_Updated ) );
										// This is now an updating command rather then an allocation.

										_lFound = true;
										break;
									}
								}

								// Check for new ones.
								if ( !_lFound )
								{
									// When no match is found, the array is grown by one. For
									// example, 3 existing crosspoints give a new array of length
									// 4, with entries 0 to 2 copied over and the command's
									// crosspoint at index 3.
									CCrosspoint[] lOriginalArray = _lConfig.Crosspoints;
									int lCount = lOriginalArray.Length;

									// make a new array to contain all the crosspoints allocated to the SSP.
									_lConfig.Crosspoints = new CCrosspoint[lCount + 1];

									for ( int _lCount = 0; _lCount < lCount; _lCount++ )
									{
										// preserve existing crosspoints.
										_lConfig.Crosspoints[ _lCount ] = lOriginalArray[ _lCount ];
									}

									// The command's own crosspoint object is stored, so every
									// active configuration that had no match holds the same
									// instance.
									_lConfig.Crosspoints[ lCount ] = _lCmd.Crosspoint;

									CrosspointChangedEvent?.Invoke( this, new CrosspointChangedEventArgs( _lConfig.Crosspoints[ lCount ], ECrosspointChangeType.ECrosspointChangeType_New ) );
								}
							}
						}
					}
				}
			}

			return _lRetVal;
		}

		/// <summary>
		/// Writes each meter level in the command into the first active configuration of an active
		/// subroom that accepts it. Returns ParametersValueNotChanged if no write succeeded.
		/// </summary>
		private EErrorCode HandleMeterCmd( ICmd cmd )
		{
			EErrorCode	_lRetVal = EErrorCode.EErrorCode_Ok;
			bool _lFound             = false;

			CMeterCmd _lCmd  = (CMeterCmd)cmd;
 
			if ( IsProjectOpen )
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
									foreach ( WeldeNor.CMeter meter in _lCmd.Meter )
									{
										// Null entries in the meter list are skipped. _lFound ends
										// as the result of the last non-null meter's write.
										if ( meter != null )
										{
											_lFound = config.SetValue( meter.LocationID, WeldeNor.CMeter.LevelPropertyID, meter.Level );
										}
									}
									if ( _lFound )
									{
										break;
									}
								}
							}
						}
						if ( _lFound )
						{
							break;
						}
					}
					if ( _lFound )
					{
						break;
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
		/// Morphs a device in four steps: it adds a device of the new type under the old one's name
		/// (as an add command does, with its own LocationID and event), retypes the channels
		/// allocated to it, moves its P-links to the new device, then removes the old device. Each
		/// step runs only if the previous one returned Ok.
		/// </summary>
		private EErrorCode HandleMorphDeviceCmd( ICmd cmd )
		{
			EErrorCode	 _lRetVal;

			CMorphDeviceCmd _lCmd   = (CMorphDeviceCmd)cmd;

			// A missing device at the command's LocationID gives ObjectNotFound, and none of the
			// four steps run.
			object _lDevice         = _CurrentProject.Kernel.GetObject( _lCmd.LocationID );

			if ( _lDevice != null )
			{
				// The index is read before the add, so it names the index the added device is
				// expected to take. The First lookup below relies on this and throws if no device
				// of the new type has that index.
				uint _lNewIndex     = GetNextIndexForDevice( (WeldeNor.Constants.EDevice)_lCmd.Type );
				_lRetVal            = HandleAddDeviceCmd( new CAddDeviceCmd { Type = _lCmd.Type, Name = ( (CBaseDeviceProps)_lDevice ).Name } );

				if ( _lRetVal == EErrorCode.EErrorCode_Ok )
				{
					_lRetVal        = UpdateAllocatedChannelsWithNewDeviceType( _lCmd, _lNewIndex );
				}

				if ( _lRetVal == EErrorCode.EErrorCode_Ok )
				{
					// The old device's P-links go to the new device, so the removal below does not take
					// them.
					CCP2DeviceProps _lNewDevice = GetAllTimpDeviceProps().First( x => x.LocationID.IDNode[ 0 ].Type == _lCmd.Type && x.LocationID.IDNode[ 0 ].ObjectID == _lNewIndex );
					// ToList collects the old device's P-links before their nodes are rewritten,
					// so the Where filter isn't re-evaluated against links that have already
					// moved.
					foreach ( dynamic _lPLink in GetAllPlinkDeviceProps().Where( x => x.LocationID.IDNode[ 0 ].Equals( _lCmd.LocationID.IDNode[ 0 ] ) ).ToList() )
					{
						_lPLink.SetLocationNodes( _lNewDevice.LocationID.IDNode, true );
						// An AddDevice sub-device event is raised for each moved P-link, carrying
						// the new device's LocationID.
						DevicesChangedEventHandler?.Invoke( this, new DevicesChangedEventArgs( EDeviceLevel.SubDevice, (CLocationID)_lPLink.LocationID, EDevicesChangeType.AddDevice, _lNewDevice.LocationID ) );
					}
				}

				if ( _lRetVal == EErrorCode.EErrorCode_Ok )
				{
					CRemoveDeviceCmd _lRemove = new CRemoveDeviceCmd
					{
						LocationID = _lCmd.LocationID
					};
					// The old device is removed only after its channels and P-links have moved to
					// the new one.
					_lRetVal    = HandleRemoveDeviceCmd( _lRemove );
				}
			}
			else
			{
				_lRetVal            = EErrorCode.EErrorCode_ObjectNotFound;
			}

			// The Morphed event carries the old device's LocationID and is raised only when all
			// steps returned Ok.
			if ( _lRetVal == EErrorCode.EErrorCode_Ok )
			{
				DevicesChangedEventHandler?.Invoke( this,
					new DevicesChangedEventArgs( EDeviceLevel.EDeviceLevel_Device, _lCmd.LocationID, EDevicesChangeType.EDevicesChangeType_Morphed ) );
			}

			return _lRetVal;
		}
	}
}
