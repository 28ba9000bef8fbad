/*
 * Compares the configuration's device collections with other arrays one element at a time, and
 * resolves a location identifier to the child object that answers for it. Each comparison method
 * takes an array of one element type. It returns false for a null argument or a length mismatch,
 * and otherwise calls Equals index by index until the first mismatch. GetObjectFromChild asks the
 * elements of each child collection in a fixed order for the location, stops at the first non-null
 * answer, and returns null when nothing matches. The lookup takes its loop bounds from the backing
 * fields but reads elements through the properties, so each field and its property must yield
 * arrays of matching length.
 */
using WeldeNor;
using System;
using System.ComponentModel;
using System.Xml.XPath;

namespace WeldeNor
{
    public partial class CConfig : CBaseObject, INotifyPropertyChanged
    {
        /// <summary>
        /// Returns true only when other has the same length as D20Microphones and every pair at the
        /// same index is equal. Order matters, so [a, b] against [b, a] gives false even though
        /// both hold the same elements. The D20Microphones property must return a non-null array,
        /// because its Length is read before anything else is checked.
        /// </summary>
        public bool D20MicrophonesEquals(CD20Microphone[] other)
        {
            // Starts true so that two empty arrays compare equal, since the loop body then never
            // runs and nothing changes it.
            bool IsEquals = true;
            // A null argument yields false instead of an exception. Once the lengths are known to
            // be equal, the loop below can index both arrays with the same i.
            if ((other == null) || (D20Microphones.Length != other.Length))
            {
                return false;
            }
            // The bound is other.Length, which the check above made equal to
            // D20Microphones.Length, so neither array is read past its end.
            for (int i = 0; i < other.Length; i++)
            {
                // The call goes to the element type's Equals(object) override.
                // A null element in this array throws here, while a null in the argument array is
                // passed on to Equals.
                IsEquals = D20Microphones[i].Equals(other[i]);
                // Stops at the first mismatch. For [a, b, c] against [a, x, c], the pass at i = 1
                // sets IsEquals to false, and the third pair is never compared.
                if (!IsEquals)
                {
                    break;
                }
            }
            // Holds the result of the last pair compared: false after a break, and true when all
            // pairs matched or there were none.
            return IsEquals;
        }

        /// <summary>
        /// Runs the same index-by-index test for UsbExpReceives. A null or differently sized
        /// argument gives false. Otherwise the result is true only if the elements at every
        /// position are equal. Two zero-length arrays return true because the loop never runs.
        /// </summary>
        public bool UsbExpReceivesEquals(CUsbReceiveExp[] other)
        {
            bool IsEquals = true;
            // UsbExpReceives must not be null, since its Length is read here without a null check.
            if ((other == null) || (UsbExpReceives.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // Index i pairs the stored element with the argument's element at the same
                // position, so the same devices in a different order compare unequal.
                IsEquals = UsbExpReceives[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Runs the index-by-index test for UsbExpTransmits. A stored array of 3 against an
        /// argument of 2 returns false at the length check, before any Equals call is made.
        /// </summary>
        public bool UsbExpTransmitsEquals(CUsbTransmitExp[] other)
        {
            bool IsEquals = true;
            // The length test comes before the loop so that indexing other[i] with i up to
            // UsbExpTransmits.Length - 1 can never run past the argument's end.
            if ((other == null) || (UsbExpTransmits.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // Equals is called on the stored element with the argument element as its
                // parameter, so the stored element's type decides what counts as equal.
                IsEquals = UsbExpTransmits[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares TBluetoothReceives with other position by position and returns false at the
        /// first differing pair. When all pairs agree it returns true, and only then is every pair
        /// compared.
        /// </summary>
        public bool TBluetoothReceivesEquals(CBluetoothReceive[] other)
        {
            bool IsEquals = true;
            // A null other returns false before its Length is read. That ordering relies on the
            // short-circuit of the || operator.
            if ((other == null) || (TBluetoothReceives.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                IsEquals = TBluetoothReceives[i].Equals(other[i]);
                // Breaking here leaves IsEquals false. Without the break, a later matching pair
                // would overwrite it with true, and [x, b] against [a, b] would wrongly report
                // equality.
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares TBluetoothTransmits with other element by element. Both arrays being empty
        /// counts as equal, while one empty and one non-empty fails the length check.
        /// </summary>
        public bool TBluetoothTransmitsEquals(CBluetoothTransmit[] other)
        {
            bool IsEquals = true;
            if ((other == null) || (TBluetoothTransmits.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // The loop does work only when both arrays have at least one element. With a
                // single element, the result is just that one Equals call.
                IsEquals = TBluetoothTransmits[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares BluetoothReceives with other in index order. For [a, b] against [a, b] both
        /// passes return true, the loop ends normally, and the method returns true.
        /// </summary>
        public bool BluetoothReceivesEquals(CKBluetoothReceive[] other)
        {
            bool IsEquals = true;
            // BluetoothReceives is read through its property, so it must yield a non-null array
            // for Length to be read.
            if ((other == null) || (BluetoothReceives.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // Each pass overwrites IsEquals with the current pair's result. The break below is
                // what keeps an earlier false from being lost.
                IsEquals = BluetoothReceives[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares BluetoothTransmits with other. It returns false on a null argument, on a length
        /// mismatch, or at the first index whose elements are not equal, and true otherwise.
        /// </summary>
        public bool BluetoothTransmitsEquals(CKBluetoothTransmit[] other)
        {
            bool IsEquals = true;
            if ((other == null) || (BluetoothTransmits.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // Only pairs at equal indexes are compared, so a shifted array such as [x, a, b]
                // against [a, b, x] fails at index 0.
                IsEquals = BluetoothTransmits[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares BMACTMicrophones with other position by position. The check stops at the first
        /// unequal pair, so later pairs do not affect the result once a difference is found.
        /// </summary>
        public bool BMACTMicrophonesEquals(CBMACTMicrophone[] other)
        {
            bool IsEquals = true;
            // Because of the length test, arrays of 4 and 5 elements are unequal even when the
            // first four pairs match.
            if ((other == null) || (BMACTMicrophones.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // The stored element at index i must not be null, because Equals is called on it
                // directly.
                IsEquals = BMACTMicrophones[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares BMACTSpeakers with other position by position and returns true only when both
        /// arrays have the same length and all aligned elements are equal.
        /// </summary>
        public bool BMACTSpeakersEquals(CBMACTSpeakerOutput[] other)
        {
            bool IsEquals = true;
            if ((other == null) || (BMACTSpeakers.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // For [a, b] against [a, c], the pass at i = 0 keeps true, the pass at i = 1 sets
                // false, and the method returns false.
                IsEquals = BMACTSpeakers[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares MixerBlocks with other index by index. A null argument is unequal, and two
        /// empty arrays are equal.
        /// </summary>
        public bool MixerBlocksEquals(CMixerBlock[] other)
        {
            bool IsEquals = true;
            if ((other == null) || (MixerBlocks.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // The argument element other[i] may be null, because it is only passed as a
                // parameter. What a null parameter yields is up to the stored element's Equals.
                IsEquals = MixerBlocks[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares ComponentBoxes with other. The test is order-sensitive and stops at the first
        /// position where the elements differ.
        /// </summary>
        public bool ComponentBoxesEquals(CComponentBox[] other)
        {
            bool IsEquals = true;
            // ComponentBoxes is read once here and again inside the loop, so its property must
            // return arrays of the same length each time.
            if ((other == null) || (ComponentBoxes.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                IsEquals = ComponentBoxes[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares BMA360Microphones with other by position. It is true only when both lengths
        /// match and every aligned pair is equal.
        /// </summary>
        public bool BMA360MicrophonesEquals(CBMA360Microphone[] other)
        {
            bool IsEquals = true;
            if ((other == null) || (BMA360Microphones.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // The same i indexes both arrays, which the earlier length check keeps in range.
                IsEquals = BMA360Microphones[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares BMA360Speakers with other element by element and returns false as soon as one
        /// index differs.
        /// </summary>
        public bool BMA360SpeakersEquals(CBMA360SpeakerOutput[] other)
        {
            bool IsEquals = true;
            if ((other == null) || (BMA360Speakers.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // For single-element arrays the whole result is
                // BMA360Speakers[0].Equals(other[0]).
                IsEquals = BMA360Speakers[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares CTKBeamformingMicrophones with other by position. A null argument, different
        /// lengths, or any unequal pair gives false.
        /// </summary>
        public bool CTKBeamformingMicrophonesEquals(CCTKBeamFormingMicrophone[] other)
        {
            bool IsEquals = true;
            if ((other == null) || (CTKBeamformingMicrophones.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // Equality here depends only on the stored element type's Equals, applied to the
                // pair at each index in turn.
                IsEquals = CTKBeamformingMicrophones[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares CTKSpeakerOutput with other index by index. Two zero-length arrays return true
        /// without any Equals call.
        /// </summary>
        public bool CTKSpeakerOutputEquals(CCTKSpeakerOutput[] other)
        {
            bool IsEquals = true;
            if ((other == null) || (CTKSpeakerOutput.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // With three elements, at most three Equals calls are made, and fewer if one of
                // the earlier pairs differs.
                IsEquals = CTKSpeakerOutput[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares VoiceLifts with other. Both arrays must have the same length and equal elements
        /// at every index for the result to be true.
        /// </summary>
        public bool VoiceLiftsEquals(CVoiceLift[] other)
        {
            bool IsEquals = true;
            if ((other == null) || (VoiceLifts.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // Reordering is not tolerated: [a, b] against [b, a] fails at index 0.
                IsEquals = VoiceLifts[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares BMA360DanteMicrophones with other by position and stops on the first pair that
        /// is not equal.
        /// </summary>
        public bool BMA360DanteMicrophonesEquals(CBMA360DanteMicrophone[] other)
        {
            bool IsEquals = true;
            if ((other == null) || (BMA360DanteMicrophones.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // The stored array is the receiver of each Equals call, and the argument array
                // supplies the parameters.
                IsEquals = BMA360DanteMicrophones[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares BMA360DanteSpeakers with other element by element. A null argument returns
        /// false rather than throwing.
        /// </summary>
        public bool BMA360DanteSpeakersEquals(CBMA360DanteSpeakerOutput[] other)
        {
            bool IsEquals = true;
            if ((other == null) || (BMA360DanteSpeakers.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // For [a, b, c] against [a, b, c], three calls all return true and the method
                // returns true.
                IsEquals = BMA360DanteSpeakers[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares SignalGenerators with other by position. Equal lengths and equal elements at
        /// every index are both required.
        /// </summary>
        public bool SignalGeneratorsEquals(CSignalGenerator[] other)
        {
            bool IsEquals = true;
            if ((other == null) || (SignalGenerators.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // A length of zero on both sides skips this line entirely and leaves the result
                // true.
                IsEquals = SignalGenerators[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares Camera with other index by index. The result is false as soon as the lengths or
        /// any aligned pair differ.
        /// </summary>
        public bool CameraEquals(CCamera[] other)
        {
            bool IsEquals = true;
            if ((other == null) || (Camera.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // Camera is read through its property on each pass, so the property must keep
                // returning an array of the length checked above.
                IsEquals = Camera[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Compares BMA360DAECReference with other by position, with the same null, length and
        /// first-mismatch rules as the methods above.
        /// </summary>
        public bool BMA360DAECReferenceEquals(CBMA360DAECReference[] other)
        {
            bool IsEquals = true;
            if ((other == null) || (BMA360DAECReference.Length != other.Length))
            {
                return false;
            }

            for (int i = 0; i < other.Length; i++)
            {
                // For [a] against [b], the only pass sets IsEquals to false and the loop ends
                // after one iteration.
                IsEquals = BMA360DAECReference[i].Equals(other[i]);
                if (!IsEquals)
                {
                    break;
                }
            }

            return IsEquals;
        }

        /// <summary>
        /// Finds the child object that answers for locationid by calling GetObject on each element
        /// of each child collection in a fixed order. The first non-null answer is returned and
        /// nothing after it is asked. When two children could both answer, the one searched earlier
        /// wins, so moving a block changes which object is returned. The method returns null when
        /// no child matches.
        /// </summary>
        protected override CBaseObject GetObjectFromChild(CLocationID locationid)
        {
            // Stays null until a child answers. Every block below runs only while it is still
            // null.
            CBaseObject resultObj = null;

            // resultObj was just set to null, so this first block always runs.
            if (resultObj == null)
            {
                // The loop bound reads the backing field _Microphones while the element is read
                // through Microphones. Both must yield arrays of the same length, or indexing can
                // go out of range.
                for (int i = 0; i < _Microphones.Length; ++i)
                {
                    // Each element decides for itself whether it answers for locationid. A null
                    // result moves the search to the next element.
                    resultObj = Microphones[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        // Leaves only this loop. The guard on the following blocks is what skips
                        // the remaining collections once a match is found.
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // Telco receives are asked only when no microphone answered.
                for (int i = 0; i < _TelcoReceives.Length; ++i)
                {
                    resultObj = TelcoReceives[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // An empty _TelcoTransmits array skips the loop and leaves resultObj null for the
                // next block.
                for (int i = 0; i < _TelcoTransmits.Length; ++i)
                {
                    resultObj = TelcoTransmits[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // VoipTransmits is searched before VoipReceives, which come several blocks later.
                for (int i = 0; i < _VoipTransmits.Length; ++i)
                {
                    resultObj = VoipTransmits[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {

                // UsbTransmits comes before UsbReceives here, so a location answered by both
                // resolves to the transmit element.
                for (int i = 0; i < _UsbTransmits.Length; ++i)
                {
                    resultObj = UsbTransmits[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // ProcBlocks is searched ahead of HuddleProcBlock, OutputProcBlocks and
                // ZalviroProcBlocks, which appear further down.
                for (int i = 0; i < _ProcBlocks.Length; ++i)
                {
                    resultObj = ProcBlocks[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // Faders are asked only after every earlier collection returned null for every
                // element.
                for (int i = 0; i < _Faders.Length; ++i)
                {
                    resultObj = Faders[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // UsbReceives is searched well after UsbTransmits, so its order relative to that
                // collection matters only for locations both answer.
                for (int i = 0; i < _UsbReceives.Length; ++i)
                {
                    resultObj = UsbReceives[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // VoipReceives is asked here, after the fader search.
                for (int i = 0; i < _VoipReceives.Length; ++i)
                {
                    resultObj = VoipReceives[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // Outputs comes before SpeakerOutputs and HuddleOutput in the search order.
                for (int i = 0; i < _Outputs.Length; ++i)
                {
                    resultObj = Outputs[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            if (resultObj == null)
            {
                // The TUsb collections follow the plain USB and output collections.
                for (int i = 0; i < _TUsbTransmits.Length; ++i)
                {
                    resultObj = TUsbTransmits[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // A match here stops the search before gating groups are asked.
                for (int i = 0; i < _TUsbReceives.Length; ++i)
                {
                    resultObj = TUsbReceives[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            if (resultObj == null)
            {
                // Gating groups are searched ahead of speaker outputs.
                for (int i = 0; i < _GatingGroups.Length; ++i)
                {
                    resultObj = GatingGroups[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            if (resultObj == null)
            {
                // SpeakerOutputs is asked before any of the microphone arrays that follow.
                for (int i = 0; i < _SpeakerOutputs.Length; ++i)
                {
                    resultObj = SpeakerOutputs[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }


            if (resultObj == null)
            {
                // BMA2Microphones is searched before KBMA2Microphones.
                for (int i = 0; i < _BMA2Microphones.Length; ++i)
                {
                    resultObj = BMA2Microphones[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            if (resultObj == null)
            {
                // Only reached when no earlier collection, including BMA2Microphones, answered.
                for (int i = 0; i < _KBMA2Microphones.Length; ++i)
                {
                    resultObj = KBMA2Microphones[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }


            if (resultObj == null)
            {
                // The aux receive and transmit arrays follow the microphone arrays.
                for (int i = 0; i < _AuxReceive.Length; ++i)
                {
                    resultObj = AuxReceive[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // AuxTransmit is asked only after AuxReceive found nothing.
                for (int i = 0; i < _AuxTransmit.Length; ++i)
                {
                    resultObj = AuxTransmit[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            if (resultObj == null)
            {
                // Four huddle collections are searched in a row, starting with microphones.
                for (int i = 0; i < _HuddleMicrophone.Length; ++i)
                {
                    resultObj = HuddleMicrophone[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // HuddleOutput is asked after the huddle microphones.
                for (int i = 0; i < _HuddleOutput.Length; ++i)
                {
                    resultObj = HuddleOutput[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // The huddle line inputs come third among the huddle collections.
                for (int i = 0; i < _HuddleLineInput.Length; ++i)
                {
                    resultObj = HuddleLineInput[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // The huddle speaker outputs close the run of four huddle collections before
                // crosspoints.
                for (int i = 0; i < _HuddleSpeakerOutput.Length; ++i)
                {
                    resultObj = HuddleSpeakerOutput[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // Crosspoints sit between the huddle outputs and HuddleProcBlock in the order.
                for (int i = 0; i < _Crosspoints.Length; ++i)
                {
                    resultObj = Crosspoints[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // HuddleProcBlock is searched after crosspoints, apart from the other huddle
                // collections.
                for (int i = 0; i < _HuddleProcBlock.Length; ++i)
                {
                    resultObj = HuddleProcBlock[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // BMACTHMicrophones comes before BMACTHSpeakerOutputs.
                for (int i = 0; i < _BMACTHMicrophones.Length; ++i)
                {
                    resultObj = BMACTHMicrophones[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // Only reached when the BMACTH microphones all returned null.
                for (int i = 0; i < _BMACTHSpeakerOutputs.Length; ++i)
                {
                    resultObj = BMACTHSpeakerOutputs[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // FVLines is the last array searched before the single room object.
                for (int i = 0; i < _FVLines.Length; ++i)
                {
                    resultObj = FVLines[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            // The room is one object rather than an array, so it takes a single GetObject call and
            // no loop.
            if (resultObj == null)
            {
                // RoomLocationID must not be null when the search reaches this point, because
                // GetObject is called on it directly.
                resultObj = RoomLocationID.GetObject(locationid);
            }

            // Groups are asked only after the room object found nothing, so a location the room
            // answers never reaches a group.
            if (resultObj == null)
            {
                for (int i = 0; i < _Groups.Length; ++i)
                {
                    resultObj = Groups[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            #region DSP300
            if (resultObj == null)
            {
                // This region starts with the analog IO array.
                for (int i = 0; i < _AnalogIOs.Length; ++i)
                {
                    resultObj = AnalogIOs[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // Dante inputs are searched before HDMI inputs and outputs.
                for (int i = 0; i < _DanteInputs.Length; ++i)
                {
                    resultObj = DanteInputs[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // HDMIInputs is asked before HDMIOutputs.
                for (int i = 0; i < _HDMIInputs.Length; ++i)
                {
                    resultObj = HDMIInputs[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // Only reached when no HDMI input answered.
                for (int i = 0; i < _HDMIOutputs.Length; ++i)
                {
                    resultObj = HDMIOutputs[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // AEC blocks come ahead of the two processing-block arrays in this region.
                for (int i = 0; i < _AECBlocks.Length; ++i)
                {
                    resultObj = AECBlocks[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // OutputProcBlocks is searched before ZalviroProcBlocks.
                for (int i = 0; i < _OutputProcBlocks.Length; ++i)
                {
                    resultObj = OutputProcBlocks[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // Only reached when no output processing block answered.
                for (int i = 0; i < _ZalviroProcBlocks.Length; ++i)
                {
                    resultObj = ZalviroProcBlocks[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // Dante outputs close this region, after the processing blocks.
                for (int i = 0; i < _DanteOutputs.Length; ++i)
                {
                    resultObj = DanteOutputs[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            #endregion

            #region 低频安装吊顶
            if (resultObj == null)
            {
                // StandardMicrophones is the only collection in this region.
                for (int i = 0; i < _StandardMicrophones.Length; ++i)
                {
                    resultObj = StandardMicrophones[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            #endregion
            #region 虚拟参考通道
            if (resultObj == null)
            {
                // The _VirturalReferences field and VirturalReferences property must agree in
                // length, as with every other pair in this method.
                for (int i = 0; i < _VirturalReferences.Length; ++i)
                {
                    resultObj = VirturalReferences[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            #endregion

            #region D20
            if (resultObj == null)
            {
                // D20Microphones is the same array that D20MicrophonesEquals compares.
                for (int i = 0; i < _D20Microphones.Length; ++i)
                {
                    resultObj = D20Microphones[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            #endregion

            #region 扩展蓝牙模块   audio: Receive增加UsbExpReceive/Transmit增加UsbExpTransmit
            if (resultObj == null)
            {
                // UsbExpReceives is searched before UsbExpTransmits.
                for (int i = 0; i < _UsbExpReceives.Length; ++i)
                {
                    resultObj = UsbExpReceives[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // Only reached when no extended USB receive answered.
                for (int i = 0; i < _UsbExpTransmits.Length; ++i)
                {
                    resultObj = UsbExpTransmits[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            #endregion

            if (resultObj == null)
            {
                // The T-prefixed Bluetooth collections are searched before the ones named without
                // a prefix.
                for (int i = 0; i < _TBluetoothReceives.Length; ++i)
                {
                    resultObj = TBluetoothReceives[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // TBluetoothTransmits is asked after TBluetoothReceives.
                for (int i = 0; i < _TBluetoothTransmits.Length; ++i)
                {
                    resultObj = TBluetoothTransmits[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // BluetoothReceives is searched after both T-prefixed Bluetooth collections.
                for (int i = 0; i < _BluetoothReceives.Length; ++i)
                {
                    resultObj = BluetoothReceives[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // Only reached when no Bluetooth receive answered.
                for (int i = 0; i < _BluetoothTransmits.Length; ++i)
                {
                    resultObj = BluetoothTransmits[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            if (resultObj == null)
            {
                // BMACTMicrophones is searched before BMACTSpeakers, and well after the BMACTH
                // collections.
                for (int i = 0; i < _BMACTMicrophones.Length; ++i)
                {
                    resultObj = BMACTMicrophones[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // Only reached when no BMACT microphone answered.
                for (int i = 0; i < _BMACTSpeakers.Length; ++i)
                {
                    resultObj = BMACTSpeakers[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            if (resultObj == null)
            {
                // Mixer blocks come before component boxes.
                for (int i = 0; i < _MixerBlocks.Length; ++i)
                {
                    resultObj = MixerBlocks[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            if (resultObj == null)
            {
                // ComponentBoxes is asked only after MixerBlocks found nothing.
                for (int i = 0; i < _ComponentBoxes.Length; ++i)
                {
                    resultObj = ComponentBoxes[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            if (resultObj == null)
            {
                // BMA360Microphones is searched before BMA360Speakers, and both come before the
                // Dante variants.
                for (int i = 0; i < _BMA360Microphones.Length; ++i)
                {
                    resultObj = BMA360Microphones[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            if (resultObj == null)
            {
                // Only reached when no BMA360 microphone answered.
                for (int i = 0; i < _BMA360Speakers.Length; ++i)
                {
                    resultObj = BMA360Speakers[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            if (resultObj == null)
            {
                // The CTK microphones are searched before the CTK speaker output array.
                for (int i = 0; i < _CTKBeamformingMicrophones.Length; ++i)
                {
                    resultObj = CTKBeamformingMicrophones[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            if (resultObj == null)
            {
                // Only reached when no CTK beamforming microphone answered.
                for (int i = 0; i < _CTKSpeakerOutput.Length; ++i)
                {
                    resultObj = CTKSpeakerOutput[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            if (resultObj == null)
            {
                // VoiceLifts is searched between the CTK arrays and the BMA360 Dante arrays.
                for (int i = 0; i < _VoiceLifts.Length; ++i)
                {
                    resultObj = VoiceLifts[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // BMA360DanteMicrophones comes before BMA360DanteSpeakers.
                for (int i = 0; i < _BMA360DanteMicrophones.Length; ++i)
                {
                    resultObj = BMA360DanteMicrophones[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // Only reached when no BMA360 Dante microphone answered.
                for (int i = 0; i < _BMA360DanteSpeakers.Length; ++i)
                {
                    resultObj = BMA360DanteSpeakers[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            if (resultObj == null)
            {
                // Signal generators are among the last collections searched.
                for (int i = 0; i < _SignalGenerators.Length; ++i)
                {
                    resultObj = SignalGenerators[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // Camera is asked after the signal generators.
                for (int i = 0; i < _Camera.Length; ++i)
                {
                    resultObj = Camera[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }
            if (resultObj == null)
            {
                // BMA360DAECReference is the last collection searched. A location that every
                // earlier child ignores is decided here.
                for (int i = 0; i < _BMA360DAECReference.Length; ++i)
                {
                    resultObj = BMA360DAECReference[i].GetObject(locationid);
                    if (resultObj != null)
                    {
                        break;
                    }
                }
            }

            // Null here means no child, including the room object, answered for locationid. A
            // match found anywhere returns the first answering child's object.
            return resultObj;
        }
    }
}
