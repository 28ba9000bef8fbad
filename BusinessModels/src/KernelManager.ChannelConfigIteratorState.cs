using WeldeNor;
using System;
using System.Collections;
using System.Collections.Generic;

namespace BusinessModels
{
    public partial class KernelManager : IDisposable
    {
        /// <summary>
        /// The state of the channel walk: where it stands, the configuration it reads, and the
        /// channel group it is in.
        /// </summary>
        private sealed partial class ChannelConfigIterator
        {
            // -2: a fresh enumerable, 0: enumerator handed out, 1 to 30: the current group,
            // -1: running or finished (see MoveNext).
            private int state;
            private int index;
            private IChannel current;
            private CConfig config;
            private readonly int ownerThreadId;

            /// <summary>
            /// The configuration to walk; each enumerator reads it when it is handed out.
            /// </summary>
            public CConfig Settings;

            private IChannel[] bluetoothReceives;
            private IChannel[] bluetoothTransmits;
            private IChannel[] cTKBeamFormingMicrophones;
            private IChannel[] cTKSpeakerOutputs;
            private IChannel[] kUsbReceives;
            private IChannel[] kUsbTransmits;
            private IChannel[] microphones;
            private IChannel[] standardMicrophones;
            private IChannel[] bMA2Microphones;
            private IChannel[] bMACTMicrophones;
            private IChannel[] bMA360Microphones;
            private IChannel[] outputs;
            private IChannel[] speakerOutputs;
            private IChannel[] bMACTSpeakerOutputs;
            private IChannel[] bMA360SpeakerOutputs;
            private IChannel[] tUsbReceives;
            private IChannel[] tUsbTransmits;
            private IChannel[] usbExpReceives;
            private IChannel[] usbExpTransmits;
            private IChannel[] faders;
            private IChannel[] procBlocks;
            private IChannel[] auxReceives;
            private IChannel[] auxTransmits;
            private IChannel[] telcoReceives;
            private IChannel[] telcoTransmits;
            private IChannel[] voipReceives;
            private IChannel[] voipTransmits;
            private IChannel[] tBluetoothReceives;
            private IChannel[] tBluetoothTransmits;
            private IChannel[] d20Microphones;

            /// <summary>
            /// -2 makes a new enumerable; 0 a separate enumerator ready for its first MoveNext.
            /// </summary>
            public ChannelConfigIterator(int state)
            {
                this.state = state;
                ownerThreadId = Environment.CurrentManagedThreadId;
            }

            void IDisposable.Dispose()
            {
                // A disposed walk reports no more items.
                state = -1;
            }
        }
    }
}
