/*
 * Walks the thirty channel groups of a configuration in a fixed order and hands each channel out
 * as an IChannel, with one object serving as both the sequence and its enumerator. GetEnumerator
 * either reuses this instance or builds a new one, then stores Settings in config. MoveNext then
 * uses LoadStage to read one group from config into its own field while clearing the previous
 * group's field, and uses StageItems to get that field back for the same stage. Progress lives in
 * the shared fields state, index and current, so GetEnumerator must come before MoveNext, and
 * Reset is not supported.
 */
using WeldeNor;
using System;
using System.Collections;
using System.Collections.Generic;

namespace BusinessModels
{
    /// <summary>
    /// Manager class for kernel.
    /// </summary>
    public partial class KernelManager : IDisposable
    {
        /// <summary>
        /// Yields every channel of a configuration, one channel group after the other.
        /// </summary>
        private sealed partial class ChannelConfigIterator : IEnumerable<IChannel>, IEnumerable, IEnumerator<IChannel>, IEnumerator, IDisposable
        {
            /// <summary>
            /// Number of channel groups, and the highest stage that LoadStage and StageItems map to
            /// a group; adding a group means raising this and adding a matching case to both
            /// switches.
            /// </summary>
            private const int LastStage = 30;

            bool IEnumerator.MoveNext()
            {
                // The state field encodes progress: -2 means a fresh enumerable not yet handed
                // out, 0 means enumerator issued but not started, 1 to 30 is the group whose
                // element is current, and -1 marks a call in progress or a finished run.
                int stage = state;
                // First call: load group 1 and point at its first element.
                if (stage == 0)
                {
                    // Parking state at -1 while working means that if LoadStage or a group read
                    // throws, state stays -1 and any later MoveNext returns false.
                    state = -1;
                    stage = 1;
                    LoadStage(stage);
                    index = 0;
                }
                else if (stage >= 1 && stage <= LastStage)
                {
                    // Resume inside the group whose element was returned last time, which state
                    // recorded; the incremented index may run past that group's end, and the loop
                    // below handles that.
                    state = -1;
                    index++;
                }
                else
                {
                    // Reached for -2 (GetEnumerator not yet called) and for -1 (run finished or a
                    // call still in progress).
                    return false;
                }

                while (true)
                {
                    // Empty groups are skipped by this loop; for example, with groups of sizes 2,
                    // 0 and 1, the third call finds index 2 past group 1, loads group 2, finds
                    // index 0 past its end, loads group 3 and returns its only channel.
                    IChannel[] items = StageItems(stage);
                    if (index < items.Length)
                    {
                        current = items[index];
                        // Recording the stage in state lets the next call take the resume branch
                        // and continue in this group.
                        state = stage;
                        return true;
                    }

                    // Stages only ever advance by one, which is what lets LoadStage clear just the
                    // previous group's field.
                    stage++;
                    // LoadStage is called before the bound check on purpose: for stage 31 it hits
                    // the default case, which drops the last group's reference once enumeration
                    // ends.
                    LoadStage(stage);
                    // Example: after the last item of group 30, stage becomes 31, group 30 is
                    // released and the run ends with state left at -1.
                    if (stage > LastStage)
                    {
                        // State is still -1 here, so further calls return false without touching
                        // any group.
                        return false;
                    }
                    // Each new group is read from its start.
                    index = 0;
                }
            }

            /// <summary>
            /// Releases the previous channel group and reads the given one from the configuration.
            /// </summary>
            private void LoadStage(int stage)
            {
                // Each case nulls the field loaded by the stage before it and reads the next group
                // from config; because MoveNext visits stages in order 1, 2, 3 and so on, at most
                // one group field holds a reference at any time.
                switch (stage)
                {
                    case 1:
                        // Stage 1 clears nothing because no group comes before it.
                        bluetoothReceives = config.BluetoothReceives;
                        break;
                    case 2:
                        bluetoothReceives = null;
                        bluetoothTransmits = config.BluetoothTransmits;
                        break;
                    case 3:
                        bluetoothTransmits = null;
                        cTKBeamFormingMicrophones = config.CTKBeamformingMicrophones;
                        break;
                    case 4:
                        cTKBeamFormingMicrophones = null;
                        cTKSpeakerOutputs = config.CTKSpeakerOutput;
                        break;
                    case 5:
                        cTKSpeakerOutputs = null;
                        kUsbReceives = config.UsbReceives;
                        break;
                    case 6:
                        kUsbReceives = null;
                        kUsbTransmits = config.UsbTransmits;
                        break;
                    case 7:
                        kUsbTransmits = null;
                        microphones = config.Microphones;
                        break;
                    case 8:
                        microphones = null;
                        standardMicrophones = config.StandardMicrophones;
                        break;
                    case 9:
                        standardMicrophones = null;
                        bMA2Microphones = config.BMA2Microphones;
                        break;
                    case 10:
                        bMA2Microphones = null;
                        bMACTMicrophones = config.BMACTMicrophones;
                        break;
                    case 11:
                        bMACTMicrophones = null;
                        bMA360Microphones = config.BMA360Microphones;
                        break;
                    case 12:
                        bMA360Microphones = null;
                        outputs = config.Outputs;
                        break;
                    case 13:
                        outputs = null;
                        speakerOutputs = config.SpeakerOutputs;
                        break;
                    case 14:
                        speakerOutputs = null;
                        bMACTSpeakerOutputs = config.BMACTSpeakers;
                        break;
                    case 15:
                        bMACTSpeakerOutputs = null;
                        bMA360SpeakerOutputs = config.BMA360Speakers;
                        break;
                    case 16:
                        bMA360SpeakerOutputs = null;
                        tUsbReceives = config.TUsbReceives;
                        break;
                    case 17:
                        tUsbReceives = null;
                        tUsbTransmits = config.TUsbTransmits;
                        break;
                    case 18:
                        tUsbTransmits = null;
                        usbExpReceives = config.UsbExpReceives;
                        break;
                    case 19:
                        usbExpReceives = null;
                        usbExpTransmits = config.UsbExpTransmits;
                        break;
                    case 20:
                        usbExpTransmits = null;
                        faders = config.Faders;
                        break;
                    case 21:
                        faders = null;
                        procBlocks = config.ProcBlocks;
                        break;
                    case 22:
                        procBlocks = null;
                        auxReceives = config.AuxReceive;
                        break;
                    case 23:
                        auxReceives = null;
                        auxTransmits = config.AuxTransmit;
                        break;
                    case 24:
                        auxTransmits = null;
                        telcoReceives = config.TelcoReceives;
                        break;
                    case 25:
                        telcoReceives = null;
                        telcoTransmits = config.TelcoTransmits;
                        break;
                    case 26:
                        telcoTransmits = null;
                        voipReceives = config.VoipReceives;
                        break;
                    case 27:
                        voipReceives = null;
                        voipTransmits = config.VoipTransmits;
                        break;
                    case 28:
                        voipTransmits = null;
                        tBluetoothReceives = config.TBluetoothReceives;
                        break;
                    case 29:
                        tBluetoothReceives = null;
                        tBluetoothTransmits = config.TBluetoothTransmits;
                        break;
                    case 30:
                        tBluetoothTransmits = null;
                        d20Microphones = config.D20Microphones;
                        break;
                    default:
                        // Reached with stage 31 once group 30 is exhausted, so the last group's
                        // reference is dropped as well.
                        d20Microphones = null;
                        break;
                }
            }

            /// <summary>
            /// Channels of the given group as read by <see cref="LoadStage"/>.
            /// </summary>
            private IChannel[] StageItems(int stage)
            {
                // Returns whatever LoadStage stored for the same stage, so it must be called only
                // after LoadStage(stage); earlier stages' fields have been nulled by then. The
                // case order must match LoadStage exactly, or channels of one group would be
                // reported under another.
                switch (stage)
                {
                    case 1:
                        return bluetoothReceives;
                    case 2:
                        return bluetoothTransmits;
                    case 3:
                        return cTKBeamFormingMicrophones;
                    case 4:
                        return cTKSpeakerOutputs;
                    case 5:
                        return kUsbReceives;
                    case 6:
                        return kUsbTransmits;
                    case 7:
                        return microphones;
                    case 8:
                        return standardMicrophones;
                    case 9:
                        return bMA2Microphones;
                    case 10:
                        return bMACTMicrophones;
                    case 11:
                        return bMA360Microphones;
                    case 12:
                        return outputs;
                    case 13:
                        return speakerOutputs;
                    case 14:
                        return bMACTSpeakerOutputs;
                    case 15:
                        return bMA360SpeakerOutputs;
                    case 16:
                        return tUsbReceives;
                    case 17:
                        return tUsbTransmits;
                    case 18:
                        return usbExpReceives;
                    case 19:
                        return usbExpTransmits;
                    case 20:
                        return faders;
                    case 21:
                        return procBlocks;
                    case 22:
                        return auxReceives;
                    case 23:
                        return auxTransmits;
                    case 24:
                        return telcoReceives;
                    case 25:
                        return telcoTransmits;
                    case 26:
                        return voipReceives;
                    case 27:
                        return voipTransmits;
                    case 28:
                        return tBluetoothReceives;
                    case 29:
                        return tBluetoothTransmits;
                    // Only 30 reaches here during enumeration, since MoveNext checks the bound
                    // before reading a group.
                    default:
                        return d20Microphones;
                }
            }

            IChannel IEnumerator<IChannel>.Current
            {
                get
                {
                    // MoveNext does not clear current when it returns false, so after the run ends
                    // this still gives the last channel returned.
                    return current;
                }
            }

            void IEnumerator.Reset()
            {
                // To walk the channels again, call GetEnumerator to get a fresh enumerator
                // instead.
                throw new NotSupportedException();
            }

            object IEnumerator.Current
            {
                get
                {
                    // Non-generic view of the same current channel.
                    return current;
                }
            }

            IEnumerator<IChannel> IEnumerable<IChannel>.GetEnumerator()
            {
                ChannelConfigIterator iterator;
                // The instance is reused only while it is still fresh (-2) and only on the thread
                // recorded in ownerThreadId, and it moves to 0 here so a second call cannot reuse
                // it again; this way two loops over the same sequence, or loops on different
                // threads, do not share index and current.
                if (state == -2 && ownerThreadId == Environment.CurrentManagedThreadId)
                {
                    state = 0;
                    iterator = this;
                }
                else
                {
                    // The argument 0 matches the not-started state that MoveNext checks for on its
                    // first call.
                    iterator = new ChannelConfigIterator(0);
                }
                // Settings is captured when enumeration begins, but each group is read from config
                // only when MoveNext reaches its stage, so changes to a later group made during a
                // loop are still seen.
                iterator.config = Settings;
                return iterator;
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                // Routes the non-generic path through the generic one so both follow the same
                // reuse rule and set config the same way.
                return ((IEnumerable<IChannel>)this).GetEnumerator();
            }
        }
    }
}
