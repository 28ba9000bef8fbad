/*
 * Resolves a CLocationID to the object that answers for it by asking each device collection in
 * this configuration, one after another, to search itself through its own GetStackObject. The
 * collections are visited in a fixed order grouped by hardware family, and the first non-null
 * answer ends the search, so earlier collections take precedence over later ones for the same ID.
 * A single local, found, carries the result between blocks, and every block after the first runs
 * only while it is still null. SetStackObject is the matching override for placing an object at a
 * location and turns away a null location with false.
 */
using System.ComponentModel;

namespace WeldeNor
{
    /// <summary>
    /// Contains the DMS configuration.
    /// </summary>
    #region Class CConfig
    public partial class CConfig : CBaseObject, INotifyPropertyChanged
    {

        /// <summary>
        /// Find the LocationID in the CBaseObject Tree
        /// </summary>
        /// <param name="locationid">The LocationID to search for.</param>
        /// <returns>The CBaseObject with the search locationid</returns>
        public override CBaseObject GetStackObject(CLocationID locationid)
        {
            // found is both the result and the guard for every later block: it stays null until
            // some child reports a match, and if every collection is empty or no child matches,
            // null is what the caller receives. Once it is set, each later found == null test
            // fails, so the remaining collections are not enumerated at all and are never touched.
            CBaseObject found = null;

            #region  DMS Device Hardware

            #region SpeakerPhone
            // Check Microphones
            if (found == null)
                foreach (CMicrophone scan in _Microphones)
                {
                    // Each microphone is asked to search itself, and a non-null reply is taken as
                    // the match. A foreach over a null collection, or a call on a null element,
                    // throws NullReferenceException, so every collection this method reaches must
                    // exist and hold no null entries.
                    found = scan.GetStackObject(locationid);
                    // Breaking at the first hit means that when two microphones answer the same
                    // ID, the one earlier in _Microphones is returned and the later one is never
                    // asked.
                    if (found != null)
                        break;
                }

            // Check Telco Receive
            if (found == null)
                foreach (CTelcoReceive scan in _TelcoReceives)
                {
                    // Reached only when no microphone matched; from here on, each collection is
                    // consulted only after every one above it came back empty.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Telco Transmit
            if (found == null)
                foreach (CTelcoTransmit scan in _TelcoTransmits)
                {
                    // found is overwritten on every iteration, so a loop that runs to the end
                    // without a hit leaves it null again rather than holding an older value, which
                    // is what lets the next guard pass.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check VoIP Transmit
            if (found == null)
                foreach (CVoipTransmit scan in _VoipTransmits)
                {
                    // VoIP transmits are searched well before the VoIP receives at the end of this
                    // group, so if both ever answered the same ID the transmit would be returned.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Usb Transmit
            if (found == null)
                foreach (CKUsbTransmit scan in _UsbTransmits)
                {
                    // _UsbTransmits holds CKUsbTransmit objects and is a different collection from
                    // _TUsbTransmits, which holds CUsbTransmit and is searched later in the Touch
                    // Panel group; both are walked.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check ProcBlock
            if (found == null)
                foreach (CProcBlock scan in _ProcBlocks)
                {
                    // Processing blocks sit between the transmit collections and the faders, so
                    // for a shared ID a block here outranks any fader.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Fader
            if (found == null)
                foreach (CFader scan in _Faders)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Usb Receive
            if (found == null)
                foreach (CKUsbReceive scan in _UsbReceives)
                {
                    // _UsbReceives holds CKUsbReceive objects and is separate from _TUsbReceives,
                    // the CUsbReceive list checked in the Touch Panel group.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check VoIP Receive
            if (found == null)
                foreach (CVoipReceive scan in _VoipReceives)
                {
                    // Last of the nine speakerphone collections; an ID that none of them holds
                    // falls through to the touch panel outputs below.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region Touch Panel
            // Check Output
            if (found == null)
                foreach (COutput scan in _Outputs)
                {
                    // Touch panel outputs are asked only after every speakerphone collection
                    // missed, so a speakerphone object with the same ID would always shadow an
                    // output here.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Usb Transmit
            if (found == null)
                foreach (CUsbTransmit scan in _TUsbTransmits)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Usb Receive
            if (found == null)
                foreach (CUsbReceive scan in _TUsbReceives)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Gating Group
            if (found == null)
                foreach (CGatingGroup scan in _GatingGroups)
                {
                    // Gating groups close the touch panel section; a miss here moves the search on
                    // to the expansion microphone collections.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region Expansion Microphone
            // Check SpeakerOutput
            if (found == null)
                foreach (CSpeakerOutput scan in _SpeakerOutputs)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check BMA2 Microphone
            if (found == null)
                foreach (CBMA2Microphone scan in _BMA2Microphones)
                {
                    // CBMA2Microphone entries in _BMA2Microphones are asked before the
                    // CKBMA2Microphone entries in the separate _KBMA2Microphones list.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check KBMA2 Microphone
            if (found == null)
                foreach (CKBMA2Microphone scan in _KBMA2Microphones)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Aux Receives
            if (found == null)
                foreach (CAuxReceive scan in _AuxReceive)
                {
                    // Aux receives come before aux transmits, so that order decides the winner if
                    // one of each ever answered the same ID.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Aux Transmits
            if (found == null)
                foreach (CAuxTransmit scan in _AuxTransmit)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region Huddle

            // Check Huddle Microphone
            if (found == null)
                foreach (CHuddleMicrophone scan in _HuddleMicrophone)
                {
                    // Huddle collections are the fourth group searched, after speakerphone, touch
                    // panel and expansion microphone devices.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
 
            // Check Huddle Output
            if (found == null)
                foreach (CHuddleOutput scan in _HuddleOutput)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Huddle Line Input
            if (found == null)
                foreach (CHuddleLineInput scan in _HuddleLineInput)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Huddle Speaker Output
            if (found == null)
                foreach (CHuddleSpeakerOutput scan in _HuddleSpeakerOutput)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Crosspoint
            if (found == null)
                foreach (CCrosspoint scan in _Crosspoints)
                {
                    // Crosspoints are checked among the huddle collections, between huddle speaker
                    // outputs and huddle processing blocks, and their precedence follows from that
                    // place in the sequence.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Huddle ProcBlock
            if (found == null)
                foreach (CHuddleProcBlock scan in _HuddleProcBlock)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region BMA-CTH
            // Check CTH Microphones
            if (found == null)
                foreach (CBMACTHMicrophone scan in _BMACTHMicrophones)
                {
                    // BMA-CTH microphones are searched before BMA-CTH speaker outputs, following
                    // the same first-hit rule.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check CTH Speakers
            if (found == null)
                foreach (CBMACTHSpeakerOutput scan in _BMACTHSpeakerOutputs)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region VirtuaLink
            // Check FVLine
            if (found == null)
                foreach (CFVLine scan in _FVLines)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            #endregion

            #region GROUP
            // Check Group
            if (found == null)
                foreach (CGroup scan in _Groups)
                {
                    // Groups are reached only after every device collection above has missed, so
                    // an object inside a device list shadows a group that answers the same ID.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            #endregion

            #region CORE HD-8

            // Check AnalogIO
            if (found == null)
                foreach (CAnalogIO scan in _AnalogIOs)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check DanteInput
            if (found == null)
                foreach (CDanteInput scan in _DanteInputs)
                {
                    // Dante inputs are searched here, while Dante outputs wait until the I/O Unit
                    // section further down.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check HDMI Input
            if (found == null)
                foreach (CHDMIInput scan in _HDMIInputs)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check HDMI Output
            if (found == null)
                foreach (CHDMIOutput scan in _HDMIOutputs)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check AECBlock
            if (found == null)
                foreach (CAECBlock scan in _AECBlocks)
                {
                    // Last of the CORE HD-8 collections; a miss leaves found null for the output
                    // processing blocks that follow.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            


            #endregion

            #region PRIO-8
            // The PRIO-8 group has a single collection of output processing blocks, guarded by the
            // same null test as every other block.
            if (found == null)
                foreach (COutputProcBlock scan in _OutputProcBlocks)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region ZALVIRO
            // Check ZalviroProcBlock

            if (found == null)
                foreach (CZalviroProcBlock scan in _ZalviroProcBlocks)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            #endregion

            #region I/O Unit
            // Check DanteOutput
            if (found == null)
                foreach (CDanteOutput scan in _DanteOutputs)
                {
                    // _DanteOutputs is searched long after _DanteInputs, so any collection listed
                    // between them takes precedence over a Dante output.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }


            #endregion

            #region CKT-000/CKC

            // Check StandardMicrophone
            if (found == null)
                foreach (CStandardMicrophone scan in _StandardMicrophones)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }


            // Check VirtualReference
            if (found == null)
                foreach (CVirtualReference scan in _VirturalReferences)
                {
                    // Virtual references are read from _VirturalReferences, searched after the
                    // standard microphones of the same section.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region D20Microphone
            // Check D20Microphone
            if (found == null)
                foreach (CD20Microphone scan in _D20Microphones)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            #endregion

            #region UsbExp
            // Check UsbReceiveExp
            if (found == null)
                foreach (CUsbReceiveExp scan in _UsbExpReceives)
                {
                    // The expansion USB receive and transmit lists are separate from the
                    // speakerphone and touch panel USB lists searched earlier.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            // Check UsbTransmitExp
            if (found == null)
                foreach (CUsbTransmitExp scan in _UsbExpTransmits)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region Bluetooth Tandem
            // Check Bluetooth
            if (found == null)
                foreach (CBluetoothReceive scan in _TBluetoothReceives)
                {
                    // Tandem Bluetooth lists hold CBluetoothReceive and CBluetoothTransmit and are
                    // searched before the streaming lists, which hold CKBluetoothReceive and
                    // CKBluetoothTransmit in different fields.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Bluetooth
            if (found == null)
                foreach (CBluetoothTransmit scan in _TBluetoothTransmits)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion
            #region Bluetooth Streaming
            // Check Bluetooth
            if (found == null)
                foreach (CKBluetoothReceive scan in _BluetoothReceives)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check Bluetooth
            if (found == null)
                foreach (CKBluetoothTransmit scan in _BluetoothTransmits)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region BMA-CT
            // Check BMACT Microphones
            if (found == null)
                foreach (CBMACTMicrophone scan in _BMACTMicrophones)
                {
                    // BMA-CT microphones precede BMA-CT speakers, and both come after every
                    // Bluetooth collection above.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check BMACTspeakers
            if (found == null)
                foreach (CBMACTSpeakerOutput scan in _BMACTSpeakers)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region Mixer Block
            // Check MixerBlock
            if (found == null)
                foreach (CMixerBlock scan in _MixerBlocks)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region Component Box
            // Check ComponentBox
            if (found == null)
                foreach (CComponentBox scan in _ComponentBoxes)
                {
                    // Component boxes are asked only after mixer blocks have missed.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region BMA-M
            // Check BMA360Microphone
            if (found == null)
                foreach (CBMA360Microphone scan in _BMA360Microphones)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            // Check BMA360SpeakerOutput
            if (found == null)
                foreach (CBMA360SpeakerOutput scan in _BMA360Speakers)
                {
                    // BMA360 speaker outputs follow BMA360 microphones; the BMA360 Dante lists
                    // further down are separate collections.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion
            #region CTK/IP
            if (found == null)
                foreach (CCTKBeamFormingMicrophone scan in _CTKBeamformingMicrophones)
                {
                    // CTK beamforming microphones are checked before CTK speaker outputs.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            if (found == null)
                foreach (CCTKSpeakerOutput scan in _CTKSpeakerOutput)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region Voice Lift
            // Voice lift objects are consulted only after every collection above came back empty.
            if (found == null)
                foreach (CVoiceLift scan in _VoiceLifts)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region BMA360 Dante
            if (found == null)
                foreach (CBMA360DanteMicrophone scan in _BMA360DanteMicrophones)
                {
                    // BMA360 Dante microphones are searched before BMA360 Dante speakers, and
                    // after the plain BMA360 lists in the BMA-M section.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            if (found == null)
                foreach (CBMA360DanteSpeakerOutput scan in _BMA360DanteSpeakers)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region SignalGenerator
            if (found == null)
                foreach (CSignalGenerator scan in _SignalGenerators)
                {
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }
            #endregion

            #region Camera
            if (found == null)
                foreach (CCamera scan in _Camera)
                {
                    // Worked case: an ID held only by a camera is found after 57 earlier
                    // collections have each been walked in full, every element asked once, because
                    // found stays null through all of them.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            #endregion

            #region BMA360ECReference

            if (found == null)
                foreach (CBMA360DAECReference scan in _BMA360DAECReference)
                {
                    // Last collection searched; if no entry here matches either, found is still
                    // null when the method returns.
                    found = scan.GetStackObject(locationid);
                    if (found != null)
                        break;
                }

            #endregion

            #endregion

            // Returns the first object reported by any child, or null when the ID was not found in
            // any collection.
            return found;

        }


        /// <summary>
        /// Set the Stack Object 
        /// </summary>
        /// <param name="stacklocationid"></param>
        public override bool SetStackObject(CLocationID stacklocationid, CBaseObject obj)
        {
            bool res = false;
            // A null stacklocationid is turned away with false before any other step is taken.
            if (stacklocationid == null)
                return false;

            return res;
        }

    }

    #endregion

}
