/*
 * Converts between command objects and the ASCII text exchanged with the device, using a private
 * CommandMap as the lookup for both directions. The same map also supplies the firmware-update
 * command sequence for a data type and the key lists for filter commands and properties. Failures
 * are logged, and parsing exceptions are turned into error codes rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using C1Logger;
using WeldeNor;

namespace DeviceManagers.Kanab
{
	internal class CommandTranslator
	{
		/// <summary>
		/// A list of commands in the correct order to update firmware for the specified EDataType
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		public Dictionary< byte[], int > GetFirmwareCommands(Constants.EDataType type)
		{
			var retVal = new Dictionary< byte[], int >();

			var tups = new List<Tuple<CLocationID, uint, Constants.EPayloadType>>();
			// Instance created only to read the location IDs of its device property sets for the
			// lookup keys below.
			var k = new CKanab();

			// A data type with no case here leaves the key list empty, so the method logs an error
			// and returns an empty dictionary.
			switch (type)
			{
				case Constants.EDataType.eKanabMCU:
					tups.Add(new Tuple<CLocationID, uint, Constants.EPayloadType>(k.KUSBExpanderDeviceProps.LocationID, 0, Constants.EPayloadType.eParameter));
					break;

				case Constants.EDataType.eKanabMSP:
					tups.Add(new Tuple<CLocationID, uint, Constants.EPayloadType>(k.KBluetoothDeviceProps.LocationID, 0, Constants.EPayloadType.eAction));
					tups.Add(new Tuple<CLocationID, uint, Constants.EPayloadType>(k.KBluetoothDeviceProps.LocationID, 0, Constants.EPayloadType.ePacket));
					tups.Add(new Tuple<CLocationID, uint, Constants.EPayloadType>(k.KBluetoothDeviceProps.LocationID, 0, Constants.EPayloadType.eParameter));
					break;

				case Constants.EDataType.eCTKBeam:
					tups.Add(new Tuple<CLocationID, uint, Constants.EPayloadType>(k.CTKBeamForm2DeviceProps.LocationID, 0, Constants.EPayloadType.eParameter));
					break;
			}

			// Generate a list of Keys
			if (tups.Count > 0)
			{
				foreach (var tup in tups)
				{
					// When no map entry matches, FirstOrDefault yields a default pair whose Key is
					// null, which the check below relies on.
					var kvp = CommandMap.CmdMap.FirstOrDefault(x => x.Key.Equals(tup));
					if (kvp.Key != null)
					{
						// The mapped strings are joined with single spaces into one command line,
						// which is then sent as ASCII bytes.
						var str = string.Join(' ', kvp.Value) ?? "";
						// Byte arrays compare by reference, so keys never collide even when two
						// lines have the same text. The value is 1 when the first mapped token
						// contains "HIDLOAD" in any letter case, and 100 otherwise.
						retVal.Add(Encoding.ASCII.GetBytes(str), kvp.Value[0].Contains("HIDLOAD", StringComparison.OrdinalIgnoreCase) ? 1 : 100);
					}

					else
					{
						_Logger.LogIt(ELogLevels.LOG_ERROR, "failed to translate command");
					}
				}
			}
			else
			{
				_Logger.LogIt(ELogLevels.LOG_ERROR, string.Format("firmware update for {0} not found", type));
			}

			return retVal;
		}

		/// <summary>
		/// Responses to getters that contain 0 or more responses.
		/// </summary>
		/// <returns></returns>
		public List< Tuple< CLocationID, uint, Constants.EPayloadType > > GetFilterCommandKeys()
		{
			// Keys are grouped by payload type in this fixed order: set, get, get range, add,
			// clear, add range, delete. CommandMap keeps the set commands under the filter
			// command kinds (pass ... clear), which GetSetCommandsList matches to each filter.
			var retVal = CommandMap.CmdMap.Keys.Where( x => x.Item3 == Constants.EPayloadType.eSetFilter ).ToList();
			retVal.AddRange( CommandMap.CmdMap.Keys.Where( x => x.Item3 >= Constants.EPayloadType.PassFilterCmd && x.Item3 <= Constants.EPayloadType.ClearFilterCmd ) );
			retVal.AddRange( CommandMap.CmdMap.Keys.Where( x => x.Item3 == Constants.EPayloadType.eGetFilter ).ToList() );
			retVal.AddRange( CommandMap.CmdMap.Keys.Where( x => x.Item3 == Constants.EPayloadType.eGetRangeFilter ).ToList() );
			retVal.AddRange( CommandMap.CmdMap.Keys.Where( x => x.Item3 == Constants.EPayloadType.eAddFilter ).ToList() );
			retVal.AddRange( CommandMap.CmdMap.Keys.Where( x => x.Item3 == Constants.EPayloadType.eClearFilter ).ToList() );
			retVal.AddRange( CommandMap.CmdMap.Keys.Where( x => x.Item3 == Constants.EPayloadType.eAddRangeFilter ).ToList() );
			retVal.AddRange( CommandMap.CmdMap.Keys.Where( x => x.Item3 == Constants.EPayloadType.eDelFilter ).ToList() );
			return retVal;
		}

		/// <summary>
		/// Responses to getter commands that contain a single response.
		/// </summary>
		/// <returns></returns>
		public List< Tuple< CLocationID, uint, Constants.EPayloadType > > GetPropertyKeys() => CommandMap.PropMap.Keys.ToList();

		/// <summary>
		/// Passes the command straight to the map, which fills the byte array and reports the
		/// result code.
		/// </summary>
		public Common.Enumerations.EErrorCode TranslateCommand( ICmd command, out byte[] ary )
		{
			_Logger.LogIt( ELogLevels.LOG_TRACE, $"Got command {command}" );
			return CommandMap.TextForCommand( command, out ary );
		}

		public Common.Enumerations.EErrorCode TranslateCommand( byte[] ary, out List< ICmd > commands )
		{
			// Starts as an empty list so the out parameter is assigned even on early return.
			commands = new List< ICmd >();
			Common.Enumerations.EErrorCode retVal;
			string str = string.Empty;
			try
			{
				//Possible that Kanab and Iguana communicate in something other than ascii someday...
				str = Encoding.ASCII.GetString( ary, 0, ary.Length ).Trim( '\0' );
				retVal = CommandMap.CommandsForText( str, out commands );
				if ( retVal != Common.Enumerations.EErrorCode.Success )
				{
					_Logger.LogIt( ELogLevels.LOG_TRACE, $"Processing command returned {retVal}" );
				}
			}
			catch ( FormatException fe )
			{
				// Each catch returns InvalidCommandFormat. A null array reaches the general catch,
				// where str is still empty.
				_Logger.LogIt( ELogLevels.LOG_ERROR, $"'" + str.Trim() + $"' threw exception " + fe.Message );
				return Common.Enumerations.EErrorCode.InvalidCommandFormat;
			}
			catch ( ArgumentOutOfRangeException ae )
			{
				_Logger.LogIt( ELogLevels.LOG_ERROR, $"'" + str.Trim() + $"' threw exception " + ae.Message );
				return Common.Enumerations.EErrorCode.InvalidCommandFormat;
			}
			catch ( Exception e )
			{
				_Logger.LogIt( ELogLevels.LOG_ERROR, $"'" + str.Trim() + $"' threw exception " + e.Message );
				return Common.Enumerations.EErrorCode.InvalidCommandFormat;
			}
			return retVal;
		}

		/// <summary>
		/// Each translator owns its own map, created when the instance is built.
		/// </summary>
		private CommandMap CommandMap { get; } = new CommandMap();

		private readonly Logger _Logger = Logger.Log;
	}
}
