/*
 * Answers whether a source channel may be routed to a destination channel, using only the
 * ERoutableType that DataTypeToRoutable gives for each channel's DataType. The untyped entry point
 * maps the source's type, casts the source to the matching concrete class, and calls that class's
 * overload, which maps the destination's type and checks it against a fixed allow-list. Nothing is
 * cached or shared, so calls may happen in any order. The microphone overloads, Dante input and
 * huddle line input allow the same 22 destination kinds. Most other overloads allow that list
 * minus their own kind, and the mixer block also refuses Fader.
 */
using Common.Enumerations;
using System;
using Common;

namespace BusinessModels.Helpers
{
    public static class CrosspointExtensions
    {
		/// <summary>
		/// Entry point for an untyped source. A null source or destination returns false before any
		/// type lookup. Otherwise the source's routable type picks the typed overload below. A
		/// source type with no overload routes nowhere and returns false.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.IChannel sourceChannel, WeldeNor.IChannel destinationChannel)
        {
			// Starts false so that the null guard and the default branch both return false without
			// setting it again.
			var canRoute = false;
			if (sourceChannel == null || destinationChannel == null)
            {
				return canRoute;
            }

			// Only the source's routable type is read here; the destination's type is mapped
			// later, inside whichever typed overload is chosen.
			var sourceRoutableType = sourceChannel.DataType.DataTypeToRoutable();

			// Each case's cast has a static type that picks the matching typed overload at compile
			// time. Because extension methods are static, a cast that yields null still reaches
			// the overload instead of throwing at the call site. In that case every overload
			// except the standard-microphone one decides from the destination alone, since none of
			// the others reads its source parameter.
			switch (sourceRoutableType)
			{
				case ERoutableType.Microphone:
					// Example: a source whose DataType maps to Microphone becomes a CMicrophone,
					// and a Fader destination then returns true through that overload's
					// allow-list.
					canRoute = (sourceChannel as WeldeNor.CMicrophone).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.BMA2Microphone:
					canRoute = (sourceChannel as WeldeNor.CBMA2Microphone).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.TelcoReceiver:
					canRoute = (sourceChannel as WeldeNor.CTelcoReceive).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.ProcessingBlock:
					canRoute = (sourceChannel as WeldeNor.CProcBlock).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.Fader:
					canRoute = (sourceChannel as WeldeNor.CFader).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.DanteInput:
					canRoute = (sourceChannel as WeldeNor.CDanteInput).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.VoipReceiver:
					canRoute = (sourceChannel as WeldeNor.CVoipReceive).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.UsbReceiver:
					canRoute = (sourceChannel as WeldeNor.CUsbReceive).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.D20Microphone:
					canRoute = (sourceChannel as WeldeNor.CD20Microphone).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.UsbReceiverExp:
					canRoute = (sourceChannel as WeldeNor.CUsbReceiveExp).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.HuddleMicrophone:
					canRoute = (sourceChannel as WeldeNor.CHuddleMicrophone).CanRouteTo(destinationChannel);
					break;
                case ERoutableType.StandardMicrophone:
					// Reached only for the StandardMicrophone kind. Its overload is the one that
					// also returns false when the cast gives null.
					canRoute = (sourceChannel as WeldeNor.CStandardMicrophone).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.HuddleLineInput:
					canRoute = (sourceChannel as WeldeNor.CHuddleLineInput).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.BluetoothReceiver:
					canRoute = (sourceChannel as WeldeNor.CBluetoothReceive).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.BMACTMicrophone:
					canRoute = (sourceChannel as WeldeNor.CBMACTMicrophone).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.MixerBlock:
					canRoute = (sourceChannel as WeldeNor.CMixerBlock).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.BMACTHMicrophone:
					canRoute = (sourceChannel as WeldeNor.CBMACTHMicrophone).CanRouteTo(destinationChannel);
					break;
				case ERoutableType.BMA360Microphone:
					canRoute = (sourceChannel as WeldeNor.CBMA360Microphone).CanRouteTo(destinationChannel);
					break;
                // Only source types listed above are routable sources. Destination-only types such
                // as transmitters and outputs land here and are refused.
                default:
                    break;
            }
			// Holds the typed overload's answer, or the false it started with when the source kind
			// had no case.
			return canRoute;
        }

		/// <summary>
		/// Checks the source as well as the destination for null, so this returns false both for a
		/// null destination and for a null microphone passed from the entry point. The allow-list
		/// is the same 22-kind list used by every microphone overload below.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CStandardMicrophone standardMicrophone, WeldeNor.IChannel destinationChannel)
		{
			if (destinationChannel == null || standardMicrophone == null)
			{
				return false;
			}
			// Maps the destination exactly as the entry point maps the source, so a kind listed
			// here must be one DataTypeToRoutable can produce for a destination's DataType.
			switch (destinationChannel.DataType.DataTypeToRoutable())
			{
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					// Every listed kind falls through to this single return, so a destination kind
					// added to the enum stays refused until it is added here and to each other
					// overload that should accept it.
					return true;
				default:
					// Refuses every kind not listed, including source-only kinds such as
					// Microphone or DanteInput, so two inputs never route to each other.
					return false;
			}
		}

		/// <summary>
		/// The source parameter is never read. The result depends only on whether the destination's
		/// kind is in the 22-kind list, for example true for LineOutput and false for an unlisted
		/// kind.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CMicrophone microphone, WeldeNor.IChannel destinationChannel)
		{
			// Only the destination is null-checked here, because the method dereferences nothing
			// else.
			if (destinationChannel == null)
			{
				return false;
			}
			switch (destinationChannel.DataType.DataTypeToRoutable())
			{
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Same 22-kind allow-list as the plain microphone overload, and the answer again depends
		/// only on the destination's routable type.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CD20Microphone dialog20Mic, WeldeNor.IChannel destinationChannel)
        {
            if (destinationChannel == null)
            {
                return false;
            }

            switch (destinationChannel.DataType.DataTypeToRoutable())
            {
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
                    return true;
                default:
                    return false;
            }
        }

		/// <summary>
		/// Same allow-list as the other microphones. Note that the destination kind HMMic is a
		/// separate enum member from the source kind HuddleMicrophone used by the entry point.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CHuddleMicrophone huddleMic, WeldeNor.IChannel destinationChannel)
		{
			if (destinationChannel == null)
			{
				return false;
			}

			switch (destinationChannel.DataType.DataTypeToRoutable())
			{
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Accepts BMACTHMic as a destination while being reached from the source kind
		/// BMACTHMicrophone, so a channel of these kinds can be a valid target for another BMACTH
		/// microphone.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CBMACTHMicrophone bmaCTHMic, WeldeNor.IChannel destinationChannel)
        {
            if (destinationChannel == null)
            {
                return false;
            }

            switch (destinationChannel.DataType.DataTypeToRoutable())
            {
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					return true;
				default:
					return false;
			}
		}


		/// <summary>
		/// Same 22-kind allow-list. The destination kind BMACT is a separate enum member from the
		/// source kind BMACTMicrophone.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CBMACTMicrophone bmaCTMic, WeldeNor.IChannel destinationChannel)
        {
            if (destinationChannel == null)
            {
                return false;
            }

            switch (destinationChannel.DataType.DataTypeToRoutable())
            {
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Same 22-kind allow-list. The entry point reaches it through the BMA2Microphone source
		/// kind, while BMA2 here is the destination kind.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CBMA2Microphone bma2Mic, WeldeNor.IChannel destinationChannel)
        {
            if (destinationChannel == null)
            {
                return false;
            }

            switch (destinationChannel.DataType.DataTypeToRoutable())
            {
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
                    return true;
                default:
                    return false;
            }
        }

		/// <summary>
		/// Same 22-kind allow-list. BMA360 here is a destination kind, separate from the
		/// BMA360Microphone source kind the entry point switches on.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CBMA360Microphone bma360Mic, WeldeNor.IChannel destinationChannel)
        {
            if (destinationChannel == null)
            {
                return false;
            }

            switch (destinationChannel.DataType.DataTypeToRoutable())
            {
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Allows the 22-kind list except TelcoTransmitter, giving 21 accepted destinations. The
		/// source parameter itself is never read.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CTelcoReceive telcoReceiver, WeldeNor.IChannel destinationChannel)
        {
			// Starts false so that both the explicit TelcoTransmitter case and the default leave
			// it unchanged.
			var canRoute = false;
			if (destinationChannel == null)
			{
				return false;
			}
			switch (destinationChannel.DataType.DataTypeToRoutable())
			{
				// Refuses TelcoTransmitter with the same false the default would give. Moving this
				// label into the group below would make a telco receive routable to a telco
				// transmit. Example: a DanteOutput destination returns true, a TelcoTransmitter
				// destination returns false.
				case ERoutableType.TelcoTransmitter:
					break;
				case ERoutableType.AStereo:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					// Reached for the 21 remaining kinds, including PstnBuiltin and both U16A/U20A
					// receiver kinds.
					canRoute = true;
					break;
				default:
					break;
			}

			return canRoute;
        }

		/// <summary>
		/// Follows the telco pattern with VoipTransmitter as the one refused kind from the shared
		/// list, so TelcoTransmitter is allowed from a VoIP receive.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CVoipReceive voipReceiver, WeldeNor.IChannel destinationChannel)
        {
			var canRoute = false;
			if (destinationChannel == null)
            {
                return false;
            }
            switch (destinationChannel.DataType.DataTypeToRoutable())
            {
                // Breaking here leaves canRoute false, so a VoipTransmitter destination is refused
                // while every other listed kind returns true.
                case ERoutableType.VoipTransmitter:
                    break;
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					canRoute = true;
					break;
				default:
					break;
            }
			return canRoute;
        }

		/// <summary>
		/// Refuses UsbTransmitter but still accepts UsbTransmitterExp, a separate kind. A USB
		/// receive can therefore reach the expanded USB transmitter but not its own transmitter
		/// kind.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CUsbReceive usbReceiver, WeldeNor.IChannel destinationChannel)
        {
			var canRoute = false;
			if (destinationChannel == null)
            {
                return canRoute;
            }
            switch (destinationChannel.DataType.DataTypeToRoutable())
            {
                // Gives the same false as default. Example: a UsbTransmitter destination returns
                // false and a UsbTransmitterExp destination returns true.
                case ERoutableType.UsbTransmitter:
                    break;
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					canRoute = true;
					break;

				default:
                    break;
            }
			return canRoute;
        }

		/// <summary>
		/// Allows the shared list minus BluetoothTransmitter. The parameter name differs in case
		/// from the type, but it is never read, so the result depends only on the destination.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CBluetoothReceive blueToothReceiver, WeldeNor.IChannel destinationChannel)
        {
			var canRoute = false;
			if (destinationChannel == null)
			{
				return canRoute;
			}
			switch (destinationChannel.DataType.DataTypeToRoutable())
			{
				// An explicit refusal. The BluetoothTransmitter label is absent from the true
				// group below, so it cannot fall through to it.
				case ERoutableType.BluetoothTransmitter:
					break;
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					canRoute = true;
					break;
				default:
					break;
			}
			return canRoute;
        }

		/// <summary>
		/// Accepts the full 22-kind list, including DanteOutput, so unlike the receivers above a
		/// Dante input is not kept from its own output kind.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CDanteInput danteInput, WeldeNor.IChannel destinationChannel)
        {
            if (destinationChannel == null)
            {
                return false;
            }
            // The destination's routable type is the only input. Source-only kinds, including
            // DanteInput itself, reach the default and return false.
            switch (destinationChannel.DataType.DataTypeToRoutable())
            {
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Same full 22-kind list as the microphones. HuddleLineInput is a source kind only, so one
		/// huddle line input can never be the destination of another.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CHuddleLineInput huddleLineInput, WeldeNor.IChannel destinationChannel)
        {
            if (destinationChannel == null)
            {
                return false;
            }

            switch (destinationChannel.DataType.DataTypeToRoutable())
            {
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
                    return true;
                default:
                    return false;
            }
        }

		/// <summary>
		/// Allows the shared list minus ProcessingBlock, so a processing block cannot feed another
		/// processing block. It can still feed a Fader or a MixerBlock.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CProcBlock procBlock, WeldeNor.IChannel destinationChannel)
        {
			var canRoute = false;
			if (destinationChannel == null)
			{
				return canRoute;
			}
			switch (destinationChannel.DataType.DataTypeToRoutable())
			{
				// Refuses ProcessingBlock to ProcessingBlock. Example: a Fader destination returns
				// true, while another processing block returns false through this break.
				case ERoutableType.ProcessingBlock:
					break;
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					canRoute = true;
					break;
				default:
					break;
			}
			return canRoute;
        }

		/// <summary>
		/// Allows the shared list minus Fader, so fader outputs may reach processing blocks and
		/// mixer blocks but not another fader.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CFader fader, WeldeNor.IChannel destinationChannel)
        {
			var canRoute = false;
			if (destinationChannel == null)
			{
				return canRoute;
			}
			switch (destinationChannel.DataType.DataTypeToRoutable())
			{
				// Gives the same false as default, for a Fader destination only.
				case ERoutableType.Fader:
					break;
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					canRoute = true;
					break;
				default:
					break;
			}

			return canRoute;
        }

		/// <summary>
		/// The only overload that refuses two kinds from the shared list: Fader and MixerBlock.
		/// This leaves 20 accepted destinations, ProcessingBlock among them.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CMixerBlock mixerBlock, WeldeNor.IChannel destinationChannel)
        {
			var canRoute = false;
			if (destinationChannel == null)
			{
				return canRoute;
			}
			switch (destinationChannel.DataType.DataTypeToRoutable())
			{
				// Both labels share one break, so a mixer block can feed neither a fader nor
				// another mixer block. Example: a ProcessingBlock destination returns true, while
				// a Fader destination returns false.
				case ERoutableType.Fader:
				case ERoutableType.MixerBlock:
					break;
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.UsbTransmitterExp:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					canRoute = true;
					break;
				default:
					break;
			}
			return canRoute;
        }

		/// <summary>
		/// Mirrors the USB receive overload: it refuses UsbTransmitterExp but allows the plain
		/// UsbTransmitter kind.
		/// </summary>
		public static bool CanRouteTo(this WeldeNor.CUsbReceiveExp usbXReceiver, WeldeNor.IChannel destinationChannel)
        {
			var canRoute = false;
			if (destinationChannel == null)
			{
				return canRoute;
			}
			switch (destinationChannel.DataType.DataTypeToRoutable())
			{
				// Gives the same false as default. Placing this label in the group below would let
				// an expanded USB receive route to the expanded USB transmitter.
				case ERoutableType.UsbTransmitterExp:
					break;
				case ERoutableType.AStereo:
				case ERoutableType.TelcoTransmitter:
				case ERoutableType.ProcessingBlock:
				case ERoutableType.Fader:
				case ERoutableType.MStereo:
				case ERoutableType.DanteOutput:
				case ERoutableType.U16ACommReceiver:
				case ERoutableType.VoipTransmitter:
				// Allowed here even though the plain USB receive refuses it, because each receiver
				// kind refuses only the transmitter kind that matches itself.
				case ERoutableType.UsbTransmitter:
				case ERoutableType.BMA2:
				case ERoutableType.BMACT:
				case ERoutableType.BMACTHMic:
				case ERoutableType.BMA360:
				case ERoutableType.HMMic:
				case ERoutableType.PstnBuiltin:
				case ERoutableType.BluetoothTransmitter:
				case ERoutableType.U20ACommReceiver:
				case ERoutableType.ExtU16ACommA:
				case ERoutableType.MixerBlock:
				case ERoutableType.ExtU16ACommB:
				case ERoutableType.LineOutput:
					canRoute = true;
					break;
				default:
					break;
			}

			return canRoute;
        }
    }

}
