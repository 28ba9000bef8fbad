/*
 * Flattens groups of channels and microphones into single lazy sequences. EnumChannels walks a
 * configuration's channel collections in a fixed order and yields each channel. The private
 * Microphones property gathers the microphone arrays from each device-properties list of the
 * current project and passes each list to GetMicrophones to flatten. All three are iterators, so
 * nothing is read until a caller enumerates, and each new enumeration reads the collections and
 * project state as they are at that moment. Missing collections are skipped rather than treated as
 * errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using WeldeNor;

namespace BusinessModels
{
    public partial class KernelManager : IDisposable
    {
        /// <summary>
        /// Yields every channel from the config's collections, one collection after another, in the
        /// order written below, so a caller sees all Bluetooth channels before the CTK ones, and so
        /// on. A null or empty collection contributes nothing. A channel present in two collections
        /// is yielded twice, since nothing removes duplicates. Because this is an iterator, a null
        /// config throws only when enumeration starts, not at the call. Example: 2 Bluetooth
        /// receives, null Bluetooth transmits, 3 USB receives and every other collection null give
        /// a sequence of 5.
        /// </summary>
        public IEnumerable<IChannel> EnumChannels(CConfig config)
        {
            // KBluetooth
            if (config.BluetoothReceives != null)
                foreach (var channel in config.BluetoothReceives)
                    yield return channel;

            if (config.BluetoothTransmits != null)
                foreach (var channel in config.BluetoothTransmits)
                    yield return channel;

            // Each collection has its own null check, so any subset of channel groups can be
            // present without affecting the others.
            if (config.CTKBeamformingMicrophones != null)
            {
                foreach (var channel in config.CTKBeamformingMicrophones)
                    yield return channel;
            }
            if (config.CTKSpeakerOutput != null)
            {
                foreach (var channel in config.CTKSpeakerOutput)
                    yield return channel;
            }

            if (config.UsbReceives != null)
            {
                foreach (var channel in config.UsbReceives)
                    yield return channel;
            }

            if (config.UsbTransmits != null)
            {
                foreach (var channel in config.UsbTransmits)
                    yield return channel;
            }

            if (config.Microphones != null)
            {
                foreach (var channel in config.Microphones)
                    yield return channel;
            }

            if (config.StandardMicrophones != null)
            {
                foreach (var channel in config.StandardMicrophones)
                    yield return channel;
            }

            if (config.BMA2Microphones != null)
            {
                foreach (var channel in config.BMA2Microphones)
                    yield return channel;
            }
            if (config.BMACTMicrophones != null)
            {
                foreach (var channel in config.BMACTMicrophones)
                    yield return channel;
            }

            if (config.BMA360Microphones != null)
            {
                foreach (var channel in config.BMA360Microphones)
                    yield return channel;
            }

            if (config.Outputs != null)
            {
                foreach (var channel in config.Outputs)
                    yield return channel;
            }

            // The braces around this loop body change nothing; every block here yields the same
            // way, whether or not it uses braces.
            if (config.SpeakerOutputs != null)
            {
                foreach (var channel in config.SpeakerOutputs)
                {
                    yield return channel;
                }
            }

            if (config.BMACTSpeakers != null)
                foreach (var channel in config.BMACTSpeakers)
                    yield return channel;

            if (config.BMA360Speakers != null)
            {
                foreach (var channel in config.BMA360Speakers)
                    yield return channel;
            }
            
            if (config.TUsbReceives != null)
                foreach (var channel in config.TUsbReceives)
                    yield return channel;


            if (config.TUsbTransmits != null)
                foreach (var channel in config.TUsbTransmits)
                    yield return channel;


            if (config.UsbExpReceives != null)
                foreach (var channel in config.UsbExpReceives)
                    yield return channel;


            if (config.UsbExpTransmits != null)
                foreach (var channel in config.UsbExpTransmits)
                    yield return channel;


            if (config.Faders != null)
                foreach (var channel in config.Faders)
                    yield return channel;


            if (config.ProcBlocks != null)
                foreach (var channel in config.ProcBlocks)
                    yield return channel;


            if (config.AuxReceive != null)
                foreach (var channel in config.AuxReceive)
                    yield return channel;


            if (config.AuxTransmit != null)
                foreach (var channel in config.AuxTransmit)
                    yield return channel;


            if (config.TelcoReceives != null)
                foreach (var channel in config.TelcoReceives)
                    yield return channel;


            if (config.TelcoTransmits != null)
                foreach (var channel in config.TelcoTransmits)
                    yield return channel;


            if (config.VoipReceives != null)
                foreach (var channel in config.VoipReceives)
                    yield return channel;


            if (config.VoipTransmits != null)
                foreach (var channel in config.VoipTransmits)
                    yield return channel;


            if (config.TBluetoothReceives != null)
                foreach (var channel in config.TBluetoothReceives)
                    yield return channel;


            // This is the last group read; once it finishes, the iterator ends and the caller's
            // next MoveNext returns false.
            if (config.TBluetoothTransmits != null)
                foreach (var channel in config.TBluetoothTransmits)
                    yield return channel;
        }

        /// <summary>
        /// Concatenates the microphones of every device-properties list on the current project. The
        /// lists are taken in the fixed order below, and within a list, each device's Microphones
        /// array is taken in turn. Each Select is lazy, and its ?. turns a null list into a null
        /// argument, which GetMicrophones treats as empty. _CurrentProject, its Kernel and
        /// DeviceProperties must be non-null when enumeration begins, or a NullReferenceException
        /// is thrown at that point.
        /// </summary>
        private IEnumerable<WeldeNor.CMicrophone> Microphones
        {
            get
            {
                // Example: if this list holds two devices with 4 and 2 microphones, these six are
                // yielded before any microphone from the next list.
                foreach (var microphone in GetMicrophones(_CurrentProject.Kernel.DeviceProperties.Timp120DeviceProps?.Select(x => x.Microphones)))
                {
                    yield return microphone;
                }

                foreach (var microphone in GetMicrophones(_CurrentProject.Kernel.DeviceProperties.Timp128DDeviceProps?.Select(x => x.Microphones)))
                {
                    yield return microphone;
                }

                foreach (var microphone in GetMicrophones(_CurrentProject.Kernel.DeviceProperties.Timp128DeviceProps?.Select(x => x.Microphones)))
                {
                    yield return microphone;
                }

                foreach (var microphone in GetMicrophones(_CurrentProject.Kernel.DeviceProperties.Timp128TDDeviceProps?.Select(x => x.Microphones)))
                {
                    yield return microphone;
                }

                foreach (var microphone in GetMicrophones(_CurrentProject.Kernel.DeviceProperties.Timp128TDeviceProps?.Select(x => x.Microphones)))
                {
                    yield return microphone;
                }

                foreach (var microphone in GetMicrophones(_CurrentProject.Kernel.DeviceProperties.Timp128VDDeviceProps?.Select(x => x.Microphones)))
                {
                    yield return microphone;
                }

                foreach (var microphone in GetMicrophones(_CurrentProject.Kernel.DeviceProperties.Timp128VDeviceProps?.Select(x => x.Microphones)))
                {
                    yield return microphone;
                }

                foreach (var microphone in GetMicrophones(_CurrentProject.Kernel.DeviceProperties.Timp128VTDDeviceProps?.Select(x => x.Microphones)))
                {
                    yield return microphone;
                }

                foreach (var microphone in GetMicrophones(_CurrentProject.Kernel.DeviceProperties.Timp128VTDeviceProps?.Select(x => x.Microphones)))
                {
                    yield return microphone;
                }

                foreach (var microphone in GetMicrophones(_CurrentProject.Kernel.DeviceProperties.Timp48TDeviceProps?.Select(x => x.Microphones)))
                {
                    yield return microphone;
                }

                foreach (var microphone in GetMicrophones(_CurrentProject.Kernel.DeviceProperties.Timp48VDeviceProps?.Select(x => x.Microphones)))
                {
                    yield return microphone;
                }

                foreach (var microphone in GetMicrophones(_CurrentProject.Kernel.DeviceProperties.Timp48VTDDeviceProps?.Select(x => x.Microphones)))
                {
                    yield return microphone;
                }

                // This is the last list read; after it, the property's sequence ends.
                foreach (var microphone in GetMicrophones(_CurrentProject.Kernel.DeviceProperties.Timp48VTDeviceProps?.Select(x => x.Microphones)))
                {
                    yield return microphone;
                }
            }
        }

        /// <summary>
        /// Flattens a sequence of microphone arrays into one sequence, keeping outer order first
        /// and then inner order. A null outer sequence yields nothing and ends at once.
        /// </summary>
        private static IEnumerable<WeldeNor.CMicrophone> GetMicrophones(IEnumerable<IEnumerable<WeldeNor.CMicrophone>> microphones)
        {
            if (microphones == null)
                yield break;

            // Declaring the loop variable as CMicrophone[] makes foreach cast each inner sequence,
            // so every inner sequence must be an array at run time. A null inner array throws when
            // its inner loop starts.
            foreach (WeldeNor.CMicrophone[] microphone in microphones)
            {
                foreach (WeldeNor.CMicrophone item in microphone)
                {
                    yield return item;
                }
            }
        }
    }
}
