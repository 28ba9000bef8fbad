/*
 * Reads a CConfig from one XML element in two passes. The first pass goes over the root's
 * attributes: it sets Name, IsActive and NextOrphanID, and stores one count for each collection.
 * The second pass goes over the child elements. It hands the base-object part to the base reader
 * and the room location to that object's own reader. Each collection container is sized to its
 * stored count and filled by each item's XmlArrayIndex. Names it does not recognise are kept in
 * _UnknownAttributes and _UnknownNodes, which are emptied at the start of each read; a false
 * result from any nested reader, or an out-of-range index, stops the read and keeps the changes
 * already made.
 */
namespace WeldeNor {
    using System;
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Linq;
    using System.Linq;
    using System.Globalization;
    public partial class CConfig : CBaseObject, INotifyPropertyChanged {

        /// <summary>
        /// The method returns true only after the whole tree has been read. With isCopy set, the
        /// current Name and RoomLocationID are kept, and the flag is passed on to every nested
        /// reader together with sendNotifications. Number and index text that cannot be parsed
        /// throws out of this method, because nothing here catches it.
        /// </summary>
        override public bool FromXml(XElement rootNode, string name = "",bool isCopy = false, bool sendNotifications = true )
        {
            // This runs before the null check, so the mapping setup happens even when the call
            // then returns false for a missing root.
            Constants.InitPropertyTypeMapping();
            // A null root loads nothing. Every member stays as it was, the unknown lists included,
            // because the return comes before they are cleared.
            if(rootNode == null) {
                return false;
            }

            // b holds the latest nested result. It starts as true, so a root with no BaseObject,
            // RoomLocationID or collection items still reports success.
            bool b = true;
            // _idx is scratch space shared by the root XmlArrayIndex attribute and by every
            // collection loop. Each item sets it before use, so no value carries over from one
            // item to the next.
            uint _idx = 0;

            // Both unknown lists are emptied before reading, so afterwards they describe only this
            // root. Anything left from an earlier FromXml call on the same object is dropped.
            this._UnknownAttributes.Clear();
            this._UnknownNodes.Clear();
            // With notifications off, per-property events are held back for the whole read, and
            // the flag is switched back on after the child pass. When sendNotifications is true,
            // the flag is left as it was.
            if(!sendNotifications) {
                this._SendNotification = false;
            }

            // Every attribute is handled before any child element, so each count is set before its
            // container is sized, wherever that container sits among the root's children. Matching
            // uses LocalName, so a prefixed attribute such as p:Name is handled like Name.
            foreach(var attr in rootNode.Attributes()) {

                // The string switch compares ordinally and is case-sensitive: "name" or "isactive"
                // falls through to default and is kept as an unknown attribute.
                switch(attr.Name.LocalName)
                {
                    // The name is taken only when this is not a copy, so a copied configuration
                    // keeps its own name. Blank or whitespace-only text is ignored too: Name="  "
                    // changes nothing.
                    case "Name":
                    if(!isCopy && !(string.IsNullOrEmpty(attr.Value))
                       && !(string.IsNullOrWhiteSpace(attr.Value))) {
                        // Convert.ToString on a string returns that same string, so the culture
                        // argument does not change the text.
                        this.Name = Convert.ToString(attr.Value,
                                    new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Blank text keeps the current IsActive. Other text goes through Boolean
                    // parsing: "true" and " FALSE " parse, while "1" or "yes" throws
                    // FormatException out of this method.
                    case "IsActive":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this.IsActive = Convert.ToBoolean(attr.Value,
                                        new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This is parsed as an unsigned 32-bit number: "42" gives 42, "-1" or
                    // "4294967296" throws OverflowException, and "1,000" throws FormatException
                    // because thousands separators are not accepted.
                    case "NextOrphanID":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this.NextOrphanID = Convert.ToUInt32(attr.Value,
                                            new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This only stores the length that the Microphones array is later forced to;
                    // no array changes until a Microphones element is met. If the attribute is
                    // absent, the count held before stays and still drives that resize.
                    case "_MicrophonesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._MicrophonesCount = Convert.ToUInt32(attr.Value,
                                                new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Blank or whitespace-only text is skipped, so _TelcoReceivesCount="" keeps
                    // the old count, and an existing TelcoReceives array of that length is reused
                    // rather than cleared.
                    case "_TelcoReceivesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._TelcoReceivesCount = Convert.ToUInt32(attr.Value,
                                                   new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // The integer parse accepts surrounding spaces: " 4 " stores 4, which later
                    // sizes TelcoTransmits to four slots.
                    case "_TelcoTransmitsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._TelcoTransmitsCount = Convert.ToUInt32(attr.Value,
                                                    new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // "0" is a valid count. The VoipTransmits array becomes empty once its
                    // container is met, and any item inside that container then fails the bounds
                    // check.
                    case "_VoipTransmitsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._VoipTransmitsCount = Convert.ToUInt32(attr.Value,
                                                   new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This count governs only UsbTransmits, whose slots hold CKUsbTransmit;
                    // TUsbTransmits has its own count further down.
                    case "_UsbTransmitsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._UsbTransmitsCount = Convert.ToUInt32(attr.Value,
                                                  new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // A leading sign is accepted, so "+3" stores 3. "3 blocks" throws
                    // FormatException, and the attributes handled before it stay applied.
                    case "_ProcBlocksCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._ProcBlocksCount = Convert.ToUInt32(attr.Value,
                                                new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // The reading loops never write these counts, so the value stored here is the
                    // final Faders length even when fewer Fader items follow.
                    case "_FadersCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._FadersCount = Convert.ToUInt32(attr.Value,
                                            new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Example: "two" makes Convert.ToUInt32 throw FormatException. The exception
                    // is not caught in this method, so it reaches the caller.
                    case "_UsbReceivesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._UsbReceivesCount = Convert.ToUInt32(attr.Value,
                                                 new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // When the root has no such attribute, the count the object already held
                    // decides the VoipReceives length.
                    case "_VoipReceivesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._VoipReceivesCount = Convert.ToUInt32(attr.Value,
                                                  new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // The attribute pass finishes before the child pass starts, so this count is
                    // ready for the Outputs container however the child elements are ordered.
                    case "_OutputsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._OutputsCount = Convert.ToUInt32(attr.Value,
                                             new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This count is independent of _UsbTransmitsCount; setting one leaves the size
                    // of the other collection alone.
                    case "_TUsbTransmitsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._TUsbTransmitsCount = Convert.ToUInt32(attr.Value,
                                                   new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Only integer syntax is accepted, so decimal text such as "2.0" fails with
                    // FormatException even under the en-US culture.
                    case "_TUsbReceivesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._TUsbReceivesCount = Convert.ToUInt32(attr.Value,
                                                  new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Example: "2" here, while the object holds five gating groups, leads to a new
                    // two-slot array, and none of the five former objects stay in it.
                    case "_GatingGroupsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._GatingGroupsCount = Convert.ToUInt32(attr.Value,
                                                  new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Hex text such as "0x8" is not an accepted form and throws FormatException.
                    case "_SpeakerOutputsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._SpeakerOutputsCount = Convert.ToUInt32(attr.Value,
                                                    new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This sizes only BMA2Microphones; _KBMA2MicrophonesCount below is a separate
                    // value for a separate array.
                    case "_BMA2MicrophonesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._BMA2MicrophonesCount = Convert.ToUInt32(attr.Value,
                                                     new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // One XML element cannot carry the same attribute twice, so each count is set
                    // at most once per call.
                    case "_KBMA2MicrophonesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._KBMA2MicrophonesCount = Convert.ToUInt32(attr.Value,
                                                      new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // The name is matched exactly: _AuxReceiveCount is read, while a plural
                    // _AuxReceivesCount would be kept as an unknown attribute.
                    case "_AuxReceiveCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._AuxReceiveCount = Convert.ToUInt32(attr.Value,
                                                new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Example: "1" prepares a one-slot AuxTransmit array, so XmlArrayIndex="0" is
                    // the only index its items may use.
                    case "_AuxTransmitCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._AuxTransmitCount = Convert.ToUInt32(attr.Value,
                                                 new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Values above 4294967295 throw OverflowException rather than wrapping round
                    // to a small count.
                    case "_HuddleMicrophoneCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._HuddleMicrophoneCount = Convert.ToUInt32(attr.Value,
                                                      new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // "-2" throws OverflowException, so a negative count never reaches the array
                    // allocation.
                    case "_HuddleOutputCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._HuddleOutputCount = Convert.ToUInt32(attr.Value,
                                                  new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Whitespace-only text counts as blank: "   " leaves the current
                    // HuddleLineInput count in place.
                    case "_HuddleLineInputCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._HuddleLineInputCount = Convert.ToUInt32(attr.Value,
                                                     new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Only the count is stored here. The HuddleSpeakerOutput array is not touched
                    // until its container element is read, and not at all if the root has no such
                    // container; the count and the array length can then differ after the read.
                    case "_HuddleSpeakerOutputCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._HuddleSpeakerOutputCount = Convert.ToUInt32(attr.Value,
                                                         new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Example: "64" gives a 64-slot Crosspoints array when the container is read,
                    // and slots that no item fills stay null.
                    case "_CrosspointsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._CrosspointsCount = Convert.ToUInt32(attr.Value,
                                                 new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // A thousands separator is rejected: "1,024" throws FormatException even with
                    // the en-US culture.
                    case "_HuddleProcBlockCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._HuddleProcBlockCount = Convert.ToUInt32(attr.Value,
                                                     new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This is kept apart from _BMACTMicrophonesCount; the two names differ by one
                    // letter and size different arrays.
                    case "_BMACTHMicrophonesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._BMACTHMicrophonesCount = Convert.ToUInt32(attr.Value,
                                                       new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This sizes BMACTHSpeakerOutputs, whose items are CBMACTHSpeakerOutput;
                    // BMACTSpeakers has its own count and its own item type.
                    case "_BMACTHSpeakerOutputsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._BMACTHSpeakerOutputsCount = Convert.ToUInt32(attr.Value,
                                                          new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // With "0" and an FVLines container present, the array is emptied; with no
                    // container, the old lines stay.
                    case "_FVLinesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._FVLinesCount = Convert.ToUInt32(attr.Value,
                                             new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // The stored value is unsigned, so Groups can never be asked for a negative
                    // length.
                    case "_GroupsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._GroupsCount = Convert.ToUInt32(attr.Value,
                                            new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // The assignment happens only after a successful parse, so a failing value
                    // leaves the previous _AnalogIOsCount as it was.
                    case "_AnalogIOsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._AnalogIOsCount = Convert.ToUInt32(attr.Value,
                                               new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // DanteInputs and DanteOutputs are counted separately; this count sizes only
                    // the inputs.
                    case "_DanteInputsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._DanteInputsCount = Convert.ToUInt32(attr.Value,
                                                 new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Example: "2" makes HDMIInputs two slots long, so XmlArrayIndex values 0 and
                    // 1 are then valid.
                    case "_HDMIInputsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._HDMIInputsCount = Convert.ToUInt32(attr.Value,
                                                new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Leading zeros parse normally: "03" stores 3.
                    case "_HDMIOutputsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._HDMIOutputsCount = Convert.ToUInt32(attr.Value,
                                                 new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Existing AEC blocks are kept only if the current AECBlocks array already has
                    // exactly this length.
                    case "_AECBlocksCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._AECBlocksCount = Convert.ToUInt32(attr.Value,
                                               new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This is counted apart from ProcBlocks and ZalviroProcBlocks; each of the
                    // three block arrays has its own attribute.
                    case "_OutputProcBlocksCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._OutputProcBlocksCount = Convert.ToUInt32(attr.Value,
                                                      new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Example: "1", with a current two-slot array, causes a resize to one empty
                    // slot when the container is read, and neither old object stays.
                    case "_ZalviroProcBlocksCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._ZalviroProcBlocksCount = Convert.ToUInt32(attr.Value,
                                                     new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // A namespaced attribute such as p:_DanteOutputsCount also matches, because
                    // only the local name is compared.
                    case "_DanteOutputsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._DanteOutputsCount = Convert.ToUInt32(attr.Value,
                                                  new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Blank text leaves the count as it was; it does not reset it to zero.
                    case "_StandardMicrophonesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._StandardMicrophonesCount = Convert.ToUInt32(attr.Value,
                                                         new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // The attribute spelling must match exactly as written here. The array it
                    // sizes holds CVirtualReference items.
                    case "_VirturalReferencesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._VirturalReferencesCount = Convert.ToUInt32(attr.Value,
                                                        new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Example: "10" sizes D20Microphones to ten slots, so an item at index 10 then
                    // fails the bounds check.
                    case "_D20MicrophonesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._D20MicrophonesCount = Convert.ToUInt32(attr.Value,
                                                    new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This sizes UsbExpReceives, whose slots hold CUsbReceiveExp objects.
                    case "_UsbExpReceivesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._UsbExpReceivesCount = Convert.ToUInt32(attr.Value,
                                                    new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Empty text is skipped before parsing; passing it to the parser would throw
                    // FormatException.
                    case "_UsbExpTransmitsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._UsbExpTransmitsCount = Convert.ToUInt32(attr.Value,
                                                     new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This is independent of _BluetoothReceivesCount: TBluetoothReceives holds
                    // CBluetoothReceive, while BluetoothReceives holds CKBluetoothReceive.
                    case "_TBluetoothReceivesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._TBluetoothReceivesCount = Convert.ToUInt32(attr.Value,
                                                        new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Example: "0" empties TBluetoothTransmits when its container is present, and
                    // an empty container then reads without failure.
                    case "_TBluetoothTransmitsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._TBluetoothTransmitsCount = Convert.ToUInt32(attr.Value,
                                                         new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This affects the array only once a BluetoothReceives container is read;
                    // without one, the count and the array length can differ after the read.
                    case "_BluetoothReceivesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._BluetoothReceivesCount = Convert.ToUInt32(attr.Value,
                                                       new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // "4294967295" is the largest value that parses; one more throws
                    // OverflowException.
                    case "_BluetoothTransmitsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._BluetoothTransmitsCount = Convert.ToUInt32(attr.Value,
                                                        new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This is read into the count for BMACTMicrophones only; the BMACTH counts
                    // above do not affect it.
                    case "_BMACTMicrophonesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._BMACTMicrophonesCount = Convert.ToUInt32(attr.Value,
                                                      new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // The count is named after the collection, BMACTSpeakers, although its items
                    // are CBMACTSpeakerOutput.
                    case "_BMACTSpeakersCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._BMACTSpeakersCount = Convert.ToUInt32(attr.Value,
                                                   new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Example: "3" here, with three MixerBlocks items indexed 0, 1 and 2, fills
                    // every slot.
                    case "_MixerBlocksCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._MixerBlocksCount = Convert.ToUInt32(attr.Value,
                                                 new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // A parse failure here throws after the earlier attributes are applied and
                    // before any child element is read.
                    case "_ComponentBoxesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._ComponentBoxesCount = Convert.ToUInt32(attr.Value,
                                                    new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This is separate from _BMA360DanteMicrophonesCount, which sizes a different
                    // array of CBMA360DanteMicrophone.
                    case "_BMA360MicrophonesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._BMA360MicrophonesCount = Convert.ToUInt32(attr.Value,
                                                       new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This sizes BMA360Speakers, which holds CBMA360SpeakerOutput; the Dante
                    // variant has its own count.
                    case "_BMA360SpeakersCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._BMA360SpeakersCount = Convert.ToUInt32(attr.Value,
                                                    new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // The attribute writes "Beamforming" in lower case, while the item element
                    // below writes "BeamForming"; each is compared exactly as written.
                    case "_CTKBeamformingMicrophonesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._CTKBeamformingMicrophonesCount = Convert.ToUInt32(attr.Value,
                                                               new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // The name is singular, like its array; a value such as "2" later gives two
                    // CCTKSpeakerOutput slots.
                    case "_CTKSpeakerOutputCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._CTKSpeakerOutputCount = Convert.ToUInt32(attr.Value,
                                                       new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // The parser trims whitespace around the digits, but inner spaces such as "1
                    // 2" throw FormatException.
                    case "_VoiceLiftsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._VoiceLiftsCount = Convert.ToUInt32(attr.Value,
                                                new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Example: "4", with an array already four long, causes no resize; the
                    // existing four objects are updated in place.
                    case "_BMA360DanteMicrophonesCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._BMA360DanteMicrophonesCount = Convert.ToUInt32(attr.Value,
                                                            new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // A failing count throws before the child pass begins, so at that point no
                    // collection has been resized yet.
                    case "_BMA360DanteSpeakersCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._BMA360DanteSpeakersCount = Convert.ToUInt32(attr.Value,
                                                         new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // The value is only stored here; the SignalGenerators array is built from it
                    // later, when its container is read.
                    case "_SignalGeneratorsCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._SignalGeneratorsCount = Convert.ToUInt32(attr.Value,
                                                      new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // The singular _CameraCount matches the Camera array it sizes.
                    case "_CameraCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._CameraCount = Convert.ToUInt32(attr.Value,
                                            new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // This is the last count handled; it sizes BMA360DAECReference in the final
                    // collection branch below.
                    case "_BMA360DAECReferenceCount":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        this._BMA360DAECReferenceCount = Convert.ToUInt32(attr.Value,
                                                         new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // The root's own XmlArrayIndex is recognised so that it is not kept in
                    // _UnknownAttributes. Its value goes into the local _idx, which the collection
                    // loops then overwrite.
                    case "XmlArrayIndex":
                    if(!((string.IsNullOrEmpty(attr.Value))
                         || (string.IsNullOrWhiteSpace(attr.Value)))) {
                        _idx = Convert.ToUInt32(attr.Value,
                               new System.Globalization.CultureInfo("en-US"));
                    }
                    break;
                    // Anything else is kept in _UnknownAttributes as the original attribute
                    // object. This includes xmlns declarations, which Attributes() also returns.
                    default:
                    this._UnknownAttributes.Add(attr);
                    break;
                }
            }
    
            // Nodes() returns every node kind, not only elements, so the outer switch on NodeType
            // filters them.
            foreach(var childNode in rootNode.Nodes()) {
    
                switch(childNode.NodeType)
                {
                    case XmlNodeType.Element:
                    {
                        // Dispatch is on the element's local name: a namespace prefix on a
                        // container is ignored, but case must match exactly.
                        switch( ((XElement)childNode).Name.LocalName)
                        {
                            // CBaseObject's FromXml reads the inherited part from this child
                            // element, with an empty name and the same flags. The root's own
                            // attributes are not part of that read.
                            case "BaseObject":
                            case "BaseObject_BaseObject":
                            b = base.FromXml((XElement)childNode, "" , isCopy, sendNotifications );
                            // A false result from the base reader ends the read at once; members
                            // set earlier keep their new values.
                            if (!b)
                                return b;
                            break;
                            // Both the container name and its joined form are accepted, and the
                            // same two forms are expected on each item inside.
                            case "Microphones":
                            case "Microphones_Microphone":
                            // The array is replaced only when its length differs from the count
                            // read from the attributes. Example: _MicrophonesCount=3 with an
                            // existing two-slot array gives a new CMicrophone[3] whose slots are
                            // all null, so the earlier microphones are not kept; with an existing
                            // three-slot array, the same objects are kept and updated in place.
                            if(this.Microphones.Length != _MicrophonesCount) {
                                this.Microphones = new CMicrophone[_MicrophonesCount];
                            }
                            // Elements() returns only child elements, so text or comments inside
                            // the container are skipped without being recorded as unknown.
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "Microphones" || childname == "Microphones_Microphone")
                                {
                                    // Each item must carry XmlArrayIndex: First() throws
                                    // InvalidOperationException when it is absent, and non-numeric
                                    // text throws FormatException. The slot comes from this
                                    // attribute, not from the item's position, so items may appear
                                    // in any order.
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // An out-of-range item ends the whole read with false.
                                    // Example: with 3 slots, indexes 0 to 2 are read, and
                                    // XmlArrayIndex="3" returns false; everything read before
                                    // stays applied.
                                    if (_idx >= this.Microphones.Length)
                                        return false;
                                    // A slot left null by a resize, or never filled, gets a fresh
                                    // object before the read. An existing object is reused, so the
                                    // item's FromXml starts from its prior values.
                                    if (this.Microphones[_idx] == null)
                                    {
                                        this.Microphones[_idx] = new CMicrophone();
                                    }
                                    // The item gets an empty name and the same copy and
                                    // notification flags; a false result stops the read at once.
                                    b = this.Microphones[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    // continue skips the unknown-node line, so an item that was
                                    // read is not also stored as unknown.
                                    continue;
                                }
                                // Elements inside the container with any other name go into this
                                // configuration's own _UnknownNodes, not into a microphone.
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "TelcoReceives":
                            case "TelcoReceives_TelcoReceive":
                            // Example: _TelcoReceivesCount=0 gives an empty array. Any
                            // TelcoReceives item then fails because 0 >= 0 and the read returns
                            // false, while an empty container reads fine.
                            if(this.TelcoReceives.Length != _TelcoReceivesCount) {
                                this.TelcoReceives = new CTelcoReceive[_TelcoReceivesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "TelcoReceives" || childname == "TelcoReceives_TelcoReceive")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // Duplicate indexes are not rejected: two items with
                                    // XmlArrayIndex="1" are both read into slot 1, and the second
                                    // overlays the first.
                                    if (_idx >= this.TelcoReceives.Length)
                                        return false;
                                    if (this.TelcoReceives[_idx] == null)
                                    {
                                        this.TelcoReceives[_idx] = new CTelcoReceive();
                                    }
                                    b = this.TelcoReceives[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "TelcoTransmits":
                            case "TelcoTransmits_TelcoTransmit":
                            // Sparse input leaves gaps. Example: count 4 with items at indexes 0
                            // and 2 leaves slots 1 and 3 null in a freshly made array, or still
                            // holding their old objects when the array was reused.
                            if(this.TelcoTransmits.Length != _TelcoTransmitsCount) {
                                this.TelcoTransmits = new CTelcoTransmit[_TelcoTransmitsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "TelcoTransmits" || childname == "TelcoTransmits_TelcoTransmit")
                                {
                                    // "-1" as an index throws OverflowException here, before the
                                    // bounds check, because the value is parsed as unsigned.
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.TelcoTransmits.Length)
                                        return false;
                                    if (this.TelcoTransmits[_idx] == null)
                                    {
                                        this.TelcoTransmits[_idx] = new CTelcoTransmit();
                                    }
                                    b = this.TelcoTransmits[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "VoipTransmits":
                            case "VoipTransmits_VoipTransmit":
                            // If the document holds two VoipTransmits containers, the second finds
                            // the length already equal to the count and fills the same array, so
                            // both write into one set of slots.
                            if(this.VoipTransmits.Length != _VoipTransmitsCount) {
                                this.VoipTransmits = new CVoipTransmit[_VoipTransmitsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "VoipTransmits" || childname == "VoipTransmits_VoipTransmit")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.VoipTransmits.Length)
                                        return false;
                                    if (this.VoipTransmits[_idx] == null)
                                    {
                                        this.VoipTransmits[_idx] = new CVoipTransmit();
                                    }
                                    b = this.VoipTransmits[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                // An item written with different case, such as voiptransmits,
                                // fails the exact comparison and lands in _UnknownNodes instead of
                                // being read.
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "UsbTransmits":
                            // The item form names KUsbTransmit, and the slots hold CKUsbTransmit,
                            // not the CUsbTransmit used by TUsbTransmits.
                            case "UsbTransmits_KUsbTransmit":
                            if(this.UsbTransmits.Length != _UsbTransmitsCount) {
                                this.UsbTransmits = new CKUsbTransmit[_UsbTransmitsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "UsbTransmits" || childname == "UsbTransmits_KUsbTransmit")
                                {
                                    // Example: with count 2, an item with XmlArrayIndex="1" fills
                                    // slot 1, while XmlArrayIndex="1.0" throws FormatException
                                    // because only integers parse.
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.UsbTransmits.Length)
                                        return false;
                                    if (this.UsbTransmits[_idx] == null)
                                    {
                                        this.UsbTransmits[_idx] = new CKUsbTransmit();
                                    }
                                    b = this.UsbTransmits[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "ProcBlocks":
                            case "ProcBlocks_ProcBlock":
                            // A matching length means no new array, so ProcBlocks slots not listed
                            // in this XML keep whatever state they had before the call.
                            if(this.ProcBlocks.Length != _ProcBlocksCount) {
                                this.ProcBlocks = new CProcBlock[_ProcBlocksCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "ProcBlocks" || childname == "ProcBlocks_ProcBlock")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.ProcBlocks.Length)
                                        return false;
                                    if (this.ProcBlocks[_idx] == null)
                                    {
                                        this.ProcBlocks[_idx] = new CProcBlock();
                                    }
                                    // A nested failure is passed straight back: when a CProcBlock
                                    // reports false, this method returns false without reading the
                                    // rest of the root.
                                    b = this.ProcBlocks[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "Faders":
                            case "Faders_Fader":
                            // Example: _FadersCount=8 with an existing eight-slot array causes no
                            // new array, and a file that lists only fader 5 updates that fader
                            // while the other seven stay as they were.
                            if(this.Faders.Length != _FadersCount) {
                                this.Faders = new CFader[_FadersCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "Faders" || childname == "Faders_Fader")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.Faders.Length)
                                        return false;
                                    // Only a null slot gets a new CFader, so an existing CFader
                                    // instance stays the same object after the read.
                                    if (this.Faders[_idx] == null)
                                    {
                                        this.Faders[_idx] = new CFader();
                                    }
                                    b = this.Faders[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "UsbReceives":
                            // Items are recognised as UsbReceives or UsbReceives_KUsbReceive and
                            // stored as CKUsbReceive.
                            case "UsbReceives_KUsbReceive":
                            if(this.UsbReceives.Length != _UsbReceivesCount) {
                                this.UsbReceives = new CKUsbReceive[_UsbReceivesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "UsbReceives" || childname == "UsbReceives_KUsbReceive")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // The check uses the array's actual length, which equals
                                    // _UsbReceivesCount after the resize above. Example: count 1
                                    // accepts index 0 only.
                                    if (_idx >= this.UsbReceives.Length)
                                        return false;
                                    if (this.UsbReceives[_idx] == null)
                                    {
                                        this.UsbReceives[_idx] = new CKUsbReceive();
                                    }
                                    b = this.UsbReceives[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "VoipReceives":
                            case "VoipReceives_VoipReceive":
                            // With no _VoipReceivesCount attribute on this root, the array takes
                            // the count the object already held, so an older count can still
                            // resize or empty it.
                            if(this.VoipReceives.Length != _VoipReceivesCount) {
                                this.VoipReceives = new CVoipReceive[_VoipReceivesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "VoipReceives" || childname == "VoipReceives_VoipReceive")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.VoipReceives.Length)
                                        return false;
                                    if (this.VoipReceives[_idx] == null)
                                    {
                                        this.VoipReceives[_idx] = new CVoipReceive();
                                    }
                                    // sendNotifications reaches each CVoipReceive, so item-level
                                    // events follow the same setting as this object.
                                    b = this.VoipReceives[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "Outputs":
                            case "Outputs_Output":
                            // Example: count 6 and a current length of 0 give a new COutput[6],
                            // and six items indexed 0 to 5 fill it completely.
                            if(this.Outputs.Length != _OutputsCount) {
                                this.Outputs = new COutput[_OutputsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "Outputs" || childname == "Outputs_Output")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.Outputs.Length)
                                        return false;
                                    if (this.Outputs[_idx] == null)
                                    {
                                        this.Outputs[_idx] = new COutput();
                                    }
                                    b = this.Outputs[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                // The unknown child is stored as its XElement, with its whole
                                // subtree under it.
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "TUsbTransmits":
                            // The item form is TUsbTransmits_UsbTransmit, and the slots hold
                            // CUsbTransmit. Items named UsbTransmits_KUsbTransmit do not match
                            // here and become unknown.
                            case "TUsbTransmits_UsbTransmit":
                            if(this.TUsbTransmits.Length != _TUsbTransmitsCount) {
                                this.TUsbTransmits = new CUsbTransmit[_TUsbTransmitsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "TUsbTransmits" || childname == "TUsbTransmits_UsbTransmit")
                                {
                                    // Bounds are checked before any object is created, so an
                                    // out-of-range item never gets a CUsbTransmit allocated.
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.TUsbTransmits.Length)
                                        return false;
                                    if (this.TUsbTransmits[_idx] == null)
                                    {
                                        this.TUsbTransmits[_idx] = new CUsbTransmit();
                                    }
                                    b = this.TUsbTransmits[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "TUsbReceives":
                            case "TUsbReceives_UsbReceive":
                            // Example: _TUsbReceivesCount=2 with a three-slot array replaces it
                            // with a two-slot array, and none of the three old objects are in the
                            // new one.
                            if(this.TUsbReceives.Length != _TUsbReceivesCount) {
                                this.TUsbReceives = new CUsbReceive[_TUsbReceivesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "TUsbReceives" || childname == "TUsbReceives_UsbReceive")
                                {
                                    // Every index from 0 to length minus 1 is usable: with length
                                    // 2, indexes 0 and 1 pass and 2 fails.
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.TUsbReceives.Length)
                                        return false;
                                    if (this.TUsbReceives[_idx] == null)
                                    {
                                        this.TUsbReceives[_idx] = new CUsbReceive();
                                    }
                                    b = this.TUsbReceives[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "GatingGroups":
                            case "GatingGroups_GatingGroup":
                            // The resize happens before any item is checked, so a container whose
                            // first item then fails has already swapped in the new, empty array.
                            if(this.GatingGroups.Length != _GatingGroupsCount) {
                                this.GatingGroups = new CGatingGroup[_GatingGroupsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "GatingGroups" || childname == "GatingGroups_GatingGroup")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.GatingGroups.Length)
                                        return false;
                                    if (this.GatingGroups[_idx] == null)
                                    {
                                        this.GatingGroups[_idx] = new CGatingGroup();
                                    }
                                    // Each CGatingGroup reads its own element; this loop only
                                    // picks the slot and creates missing objects.
                                    b = this.GatingGroups[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "SpeakerOutputs":
                            case "SpeakerOutputs_SpeakerOutput":
                            // Example: count 3 with an existing three-slot array keeps all three
                            // CSpeakerOutput objects; each listed item then updates its own slot.
                            if(this.SpeakerOutputs.Length != _SpeakerOutputsCount) {
                                this.SpeakerOutputs = new CSpeakerOutput[_SpeakerOutputsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "SpeakerOutputs" || childname == "SpeakerOutputs_SpeakerOutput")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // A failing item stops the whole read, not only this
                                    // container: sibling elements after it in the document are not
                                    // read at all.
                                    if (_idx >= this.SpeakerOutputs.Length)
                                        return false;
                                    if (this.SpeakerOutputs[_idx] == null)
                                    {
                                        this.SpeakerOutputs[_idx] = new CSpeakerOutput();
                                    }
                                    b = this.SpeakerOutputs[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "BMA2Microphones":
                            case "BMA2Microphones_BMA2Microphone":
                            // Example: count 1 with an existing CBMA2Microphone[1] keeps that one
                            // object, and its element is read into the same instance.
                            if(this.BMA2Microphones.Length != _BMA2MicrophonesCount) {
                                this.BMA2Microphones = new CBMA2Microphone[_BMA2MicrophonesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                // The item form is BMA2Microphones_BMA2Microphone. A KBMA2 item
                                // name inside this container does not match and is stored as
                                // unknown.
                                if (childname == "BMA2Microphones" || childname == "BMA2Microphones_BMA2Microphone")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.BMA2Microphones.Length)
                                        return false;
                                    if (this.BMA2Microphones[_idx] == null)
                                    {
                                        this.BMA2Microphones[_idx] = new CBMA2Microphone();
                                    }
                                    b = this.BMA2Microphones[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "KBMA2Microphones":
                            case "KBMA2Microphones_KBMA2Microphone":
                            // The size comes from _KBMA2MicrophonesCount only; a change to the
                            // BMA2 count leaves this array alone.
                            if(this.KBMA2Microphones.Length != _KBMA2MicrophonesCount) {
                                this.KBMA2Microphones = new CKBMA2Microphone[_KBMA2MicrophonesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "KBMA2Microphones" || childname == "KBMA2Microphones_KBMA2Microphone")
                                {
                                    // Whitespace around the index is accepted: XmlArrayIndex=" 0 "
                                    // reads into slot 0.
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.KBMA2Microphones.Length)
                                        return false;
                                    if (this.KBMA2Microphones[_idx] == null)
                                    {
                                        this.KBMA2Microphones[_idx] = new CKBMA2Microphone();
                                    }
                                    b = this.KBMA2Microphones[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            // Container and item share one local name, so both AuxReceive and
                            // AuxReceive_AuxReceive are accepted at either level.
                            case "AuxReceive":
                            case "AuxReceive_AuxReceive":
                            if(this.AuxReceive.Length != _AuxReceiveCount) {
                                this.AuxReceive = new CAuxReceive[_AuxReceiveCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "AuxReceive" || childname == "AuxReceive_AuxReceive")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // Example: with count 2, an item at index 5 returns false at
                                    // once, and no CAuxReceive is created for it.
                                    if (_idx >= this.AuxReceive.Length)
                                        return false;
                                    if (this.AuxReceive[_idx] == null)
                                    {
                                        this.AuxReceive[_idx] = new CAuxReceive();
                                    }
                                    b = this.AuxReceive[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "AuxTransmit":
                            case "AuxTransmit_AuxTransmit":
                            // Example: _AuxTransmitCount=1 with an empty array gives a single
                            // slot, and a second item with index 1 then ends the read with false.
                            if(this.AuxTransmit.Length != _AuxTransmitCount) {
                                this.AuxTransmit = new CAuxTransmit[_AuxTransmitCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "AuxTransmit" || childname == "AuxTransmit_AuxTransmit")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.AuxTransmit.Length)
                                        return false;
                                    if (this.AuxTransmit[_idx] == null)
                                    {
                                        this.AuxTransmit[_idx] = new CAuxTransmit();
                                    }
                                    b = this.AuxTransmit[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                // Unknown elements under AuxTransmit sit in the same _UnknownNodes
                                // list as unknown top-level elements, with nothing marking which
                                // container they came from.
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "HuddleMicrophone":
                            case "HuddleMicrophone_HuddleMicrophone":
                            // Example: _HuddleMicrophoneCount=1 with an empty array gives a new
                            // one-slot array, which a single item at index 0 fills.
                            if(this.HuddleMicrophone.Length != _HuddleMicrophoneCount) {
                                this.HuddleMicrophone = new CHuddleMicrophone[_HuddleMicrophoneCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "HuddleMicrophone" || childname == "HuddleMicrophone_HuddleMicrophone")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.HuddleMicrophone.Length)
                                        return false;
                                    if (this.HuddleMicrophone[_idx] == null)
                                    {
                                        this.HuddleMicrophone[_idx] = new CHuddleMicrophone();
                                    }
                                    b = this.HuddleMicrophone[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                // Unknown elements are appended in document order, mixed with
                                // those from other containers and from the root.
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "HuddleOutput":
                            case "HuddleOutput_HuddleOutput":
                            // If the root's count for HuddleOutput changed but this container is
                            // missing, the old array stays, because resizing happens only here.
                            if(this.HuddleOutput.Length != _HuddleOutputCount) {
                                this.HuddleOutput = new CHuddleOutput[_HuddleOutputCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "HuddleOutput" || childname == "HuddleOutput_HuddleOutput")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.HuddleOutput.Length)
                                        return false;
                                    // A new CHuddleOutput goes into its slot before it reads, so
                                    // if its FromXml then returns false, that partly read object
                                    // stays in the array.
                                    if (this.HuddleOutput[_idx] == null)
                                    {
                                        this.HuddleOutput[_idx] = new CHuddleOutput();
                                    }
                                    b = this.HuddleOutput[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "HuddleLineInput":
                            case "HuddleLineInput_HuddleLineInput":
                            // Length is an int and the count a uint; C# widens both to long for
                            // the comparison, so the sign difference does not matter.
                            if(this.HuddleLineInput.Length != _HuddleLineInputCount) {
                                this.HuddleLineInput = new CHuddleLineInput[_HuddleLineInputCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "HuddleLineInput" || childname == "HuddleLineInput_HuddleLineInput")
                                {
                                    // The attribute is looked up with no namespace, so a prefixed
                                    // p:XmlArrayIndex is not found and First() throws
                                    // InvalidOperationException.
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.HuddleLineInput.Length)
                                        return false;
                                    if (this.HuddleLineInput[_idx] == null)
                                    {
                                        this.HuddleLineInput[_idx] = new CHuddleLineInput();
                                    }
                                    b = this.HuddleLineInput[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "HuddleSpeakerOutput":
                            case "HuddleSpeakerOutput_HuddleSpeakerOutput":
                            // Example: count 2, array length 2, and a file holding only index 1:
                            // slot 0 keeps its old object unchanged and slot 1 is updated.
                            if(this.HuddleSpeakerOutput.Length != _HuddleSpeakerOutputCount) {
                                this.HuddleSpeakerOutput = new CHuddleSpeakerOutput[_HuddleSpeakerOutputCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "HuddleSpeakerOutput" || childname == "HuddleSpeakerOutput_HuddleSpeakerOutput")
                                {
                                    // The container's own attributes are never read, so an
                                    // XmlArrayIndex on the container itself has no effect.
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.HuddleSpeakerOutput.Length)
                                        return false;
                                    if (this.HuddleSpeakerOutput[_idx] == null)
                                    {
                                        this.HuddleSpeakerOutput[_idx] = new CHuddleSpeakerOutput();
                                    }
                                    b = this.HuddleSpeakerOutput[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "Crosspoints":
                            case "Crosspoints_Crosspoint":
                            // Example: _CrosspointsCount=16 replaces a twelve-slot array with a
                            // sixteen-slot one, and none of the twelve former crosspoints remain
                            // in it.
                            if(this.Crosspoints.Length != _CrosspointsCount) {
                                this.Crosspoints = new CCrosspoint[_CrosspointsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "Crosspoints" || childname == "Crosspoints_Crosspoint")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // The same index read twice simply runs FromXml again on one
                                    // CCrosspoint; nothing here detects the repeat.
                                    if (_idx >= this.Crosspoints.Length)
                                        return false;
                                    if (this.Crosspoints[_idx] == null)
                                    {
                                        this.Crosspoints[_idx] = new CCrosspoint();
                                    }
                                    b = this.Crosspoints[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "HuddleProcBlock":
                            case "HuddleProcBlock_HuddleProcBlock":
                            // Example: count 2 with a two-slot array that holds one object and one
                            // null keeps the array; the null slot gets a CHuddleProcBlock only if
                            // an item names it.
                            if(this.HuddleProcBlock.Length != _HuddleProcBlockCount) {
                                this.HuddleProcBlock = new CHuddleProcBlock[_HuddleProcBlockCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "HuddleProcBlock" || childname == "HuddleProcBlock_HuddleProcBlock")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.HuddleProcBlock.Length)
                                        return false;
                                    if (this.HuddleProcBlock[_idx] == null)
                                    {
                                        this.HuddleProcBlock[_idx] = new CHuddleProcBlock();
                                    }
                                    // The nested reader gets isCopy unchanged, so a copy is read
                                    // the same way all the way down the tree.
                                    b = this.HuddleProcBlock[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "BMACTHMicrophones":
                            // Item elements must be named BMACTHMicrophones or
                            // BMACTHMicrophones_BMACTHMicrophone; BMACT items without the H are
                            // unknown here.
                            case "BMACTHMicrophones_BMACTHMicrophone":
                            if(this.BMACTHMicrophones.Length != _BMACTHMicrophonesCount) {
                                this.BMACTHMicrophones = new CBMACTHMicrophone[_BMACTHMicrophonesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "BMACTHMicrophones" || childname == "BMACTHMicrophones_BMACTHMicrophone")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // Example: with count 4, index 3 is the last slot that passes,
                                    // and index 4 returns false.
                                    if (_idx >= this.BMACTHMicrophones.Length)
                                        return false;
                                    if (this.BMACTHMicrophones[_idx] == null)
                                    {
                                        this.BMACTHMicrophones[_idx] = new CBMACTHMicrophone();
                                    }
                                    b = this.BMACTHMicrophones[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "BMACTHSpeakerOutputs":
                            case "BMACTHSpeakerOutputs_BMACTHSpeakerOutput":
                            // Example: _BMACTHSpeakerOutputsCount=0 with a one-slot array creates
                            // an empty array, so the earlier CBMACTHSpeakerOutput is no longer
                            // held.
                            if(this.BMACTHSpeakerOutputs.Length != _BMACTHSpeakerOutputsCount) {
                                this.BMACTHSpeakerOutputs = new CBMACTHSpeakerOutput[_BMACTHSpeakerOutputsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "BMACTHSpeakerOutputs" || childname == "BMACTHSpeakerOutputs_BMACTHSpeakerOutput")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.BMACTHSpeakerOutputs.Length)
                                        return false;
                                    if (this.BMACTHSpeakerOutputs[_idx] == null)
                                    {
                                        this.BMACTHSpeakerOutputs[_idx] = new CBMACTHSpeakerOutput();
                                    }
                                    // A true result moves on to the next item; a false result
                                    // returns false from here straight to the caller.
                                    b = this.BMACTHSpeakerOutputs[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "FVLines":
                            case "FVLines_FVLine":
                            // Example: _FVLinesCount=5 against a current length of 5 causes no
                            // resize; unlisted lines keep their values, and listed lines are read
                            // over.
                            if(this.FVLines.Length != _FVLinesCount) {
                                this.FVLines = new CFVLine[_FVLinesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "FVLines" || childname == "FVLines_FVLine")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.FVLines.Length)
                                        return false;
                                    if (this.FVLines[_idx] == null)
                                    {
                                        this.FVLines[_idx] = new CFVLine();
                                    }
                                    // Each CFVLine handles its own attributes and children; this
                                    // loop reads only XmlArrayIndex from the item.
                                    b = this.FVLines[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            // RoomLocationID is a single nested object, not an array, so there is
                            // no count and no index, and the whole element is handed over.
                            case "RoomLocationID":
                            case "RoomLocationID_LocationID":
                            // A copy keeps its own room location: with isCopy true, the element is
                            // skipped entirely and is not recorded in _UnknownNodes either.
                            if(!isCopy) {
                                // No object is created here, unlike the collections, so this call
                                // needs RoomLocationID to exist on this instance already.
                                b = this.RoomLocationID.FromXml((XElement)childNode, "",isCopy, sendNotifications );
                                if (!b)
                                    return b;
                            }
                            break;
                            case "Groups":
                            case "Groups_Group":
                            // Example: _GroupsCount=3 with a current length of 1 gives a new
                            // CGroup[3], and items at indexes 0, 1 and 2 each get a fresh CGroup.
                            if(this.Groups.Length != _GroupsCount) {
                                this.Groups = new CGroup[_GroupsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "Groups" || childname == "Groups_Group")
                                {
                                    // Text that is empty inside the XmlArrayIndex attribute is not
                                    // filtered out here, unlike the root attributes, and throws
                                    // FormatException.
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.Groups.Length)
                                        return false;
                                    if (this.Groups[_idx] == null)
                                    {
                                        this.Groups[_idx] = new CGroup();
                                    }
                                    b = this.Groups[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "AnalogIOs":
                            case "AnalogIOs_AnalogIO":
                            // Example: _AnalogIOsCount=8 with eight existing objects and a file
                            // that lists indexes 0 to 7 reads every CAnalogIO in place, with no
                            // new allocations.
                            if(this.AnalogIOs.Length != _AnalogIOsCount) {
                                this.AnalogIOs = new CAnalogIO[_AnalogIOsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "AnalogIOs" || childname == "AnalogIOs_AnalogIO")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.AnalogIOs.Length)
                                        return false;
                                    if (this.AnalogIOs[_idx] == null)
                                    {
                                        this.AnalogIOs[_idx] = new CAnalogIO();
                                    }
                                    b = this.AnalogIOs[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    // A false from one CAnalogIO stops the loop, so items listed
                                    // after it are not read.
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "DanteInputs":
                            case "DanteInputs_DanteInput":
                            // Example: _DanteInputsCount=2 with a four-slot array gives a new
                            // two-slot array, so an item for index 3 now fails with false.
                            if(this.DanteInputs.Length != _DanteInputsCount) {
                                this.DanteInputs = new CDanteInput[_DanteInputsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                // An item named DanteOutputs inside this container does not match
                                // either accepted name and is kept as unknown.
                                if (childname == "DanteInputs" || childname == "DanteInputs_DanteInput")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.DanteInputs.Length)
                                        return false;
                                    if (this.DanteInputs[_idx] == null)
                                    {
                                        this.DanteInputs[_idx] = new CDanteInput();
                                    }
                                    b = this.DanteInputs[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "HDMIInputs":
                            case "HDMIInputs_HDMIInput":
                            // Example: count 2, with items given in the order index 1 then index
                            // 0, fills both slots; order in the document does not matter.
                            if(this.HDMIInputs.Length != _HDMIInputsCount) {
                                this.HDMIInputs = new CHDMIInput[_HDMIInputsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "HDMIInputs" || childname == "HDMIInputs_HDMIInput")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.HDMIInputs.Length)
                                        return false;
                                    if (this.HDMIInputs[_idx] == null)
                                    {
                                        this.HDMIInputs[_idx] = new CHDMIInput();
                                    }
                                    // Each CHDMIInput's FromXml receives the item element itself,
                                    // not the container, so it sees only its own subtree.
                                    b = this.HDMIInputs[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "HDMIOutputs":
                            case "HDMIOutputs_HDMIOutput":
                            // Example: _HDMIOutputsCount=1 with a current length of 1 keeps the
                            // existing CHDMIOutput, and its element is read into that same object.
                            if(this.HDMIOutputs.Length != _HDMIOutputsCount) {
                                this.HDMIOutputs = new CHDMIOutput[_HDMIOutputsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "HDMIOutputs" || childname == "HDMIOutputs_HDMIOutput")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.HDMIOutputs.Length)
                                        return false;
                                    if (this.HDMIOutputs[_idx] == null)
                                    {
                                        this.HDMIOutputs[_idx] = new CHDMIOutput();
                                    }
                                    b = this.HDMIOutputs[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    // continue goes on to the next item, so one container can hold
                                    // any number of items up to the slot count, and more if
                                    // indexes repeat.
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "AECBlocks":
                            case "AECBlocks_AECBlock":
                            // Example: _AECBlocksCount=2 with a current length of 3 swaps in a
                            // two-slot array; the third old block cannot be loaded again into this
                            // array.
                            if(this.AECBlocks.Length != _AECBlocksCount) {
                                this.AECBlocks = new CAECBlock[_AECBlocksCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "AECBlocks" || childname == "AECBlocks_AECBlock")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // The bounds test is the only index check; a valid index is
                                    // not checked against earlier items, so repeats overwrite.
                                    if (_idx >= this.AECBlocks.Length)
                                        return false;
                                    if (this.AECBlocks[_idx] == null)
                                    {
                                        this.AECBlocks[_idx] = new CAECBlock();
                                    }
                                    b = this.AECBlocks[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "OutputProcBlocks":
                            case "OutputProcBlocks_OutputProcBlock":
                            // Example: count 3 with a null-filled new array and items at indexes 0
                            // and 2 leaves slot 1 null after the read.
                            if(this.OutputProcBlocks.Length != _OutputProcBlocksCount) {
                                this.OutputProcBlocks = new COutputProcBlock[_OutputProcBlocksCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "OutputProcBlocks" || childname == "OutputProcBlocks_OutputProcBlock")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.OutputProcBlocks.Length)
                                        return false;
                                    if (this.OutputProcBlocks[_idx] == null)
                                    {
                                        this.OutputProcBlocks[_idx] = new COutputProcBlock();
                                    }
                                    b = this.OutputProcBlocks[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                // A nested element not named OutputProcBlocks or
                                // OutputProcBlocks_OutputProcBlock is recorded here, and reading
                                // goes on with the next item.
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "ZalviroProcBlocks":
                            case "ZalviroProcBlocks_ZalviroProcBlock":
                            // Example: _ZalviroProcBlocksCount=1 with a one-slot array causes no
                            // resize, and the one CZalviroProcBlock is read in place.
                            if(this.ZalviroProcBlocks.Length != _ZalviroProcBlocksCount) {
                                this.ZalviroProcBlocks = new CZalviroProcBlock[_ZalviroProcBlocksCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "ZalviroProcBlocks" || childname == "ZalviroProcBlocks_ZalviroProcBlock")
                                {
                                    // This is parsed with the same en-US rules as the root counts:
                                    // an index of "+0" reads slot 0, and "0x0" throws
                                    // FormatException.
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.ZalviroProcBlocks.Length)
                                        return false;
                                    if (this.ZalviroProcBlocks[_idx] == null)
                                    {
                                        this.ZalviroProcBlocks[_idx] = new CZalviroProcBlock();
                                    }
                                    b = this.ZalviroProcBlocks[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "DanteOutputs":
                            case "DanteOutputs_DanteOutput":
                            // Example: _DanteOutputsCount=4 with a current length of 2 gives a new
                            // four-slot CDanteOutput array, so the two earlier outputs are not
                            // carried over.
                            if(this.DanteOutputs.Length != _DanteOutputsCount) {
                                this.DanteOutputs = new CDanteOutput[_DanteOutputsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "DanteOutputs" || childname == "DanteOutputs_DanteOutput")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.DanteOutputs.Length)
                                        return false;
                                    if (this.DanteOutputs[_idx] == null)
                                    {
                                        this.DanteOutputs[_idx] = new CDanteOutput();
                                    }
                                    // A successful item read leaves b true, which is also the
                                    // value returned if nothing later fails.
                                    b = this.DanteOutputs[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "StandardMicrophones":
                            case "StandardMicrophones_StandardMicrophone":
                            // Example: count 0 with no items in the container leaves an empty
                            // StandardMicrophones array and no failure.
                            if(this.StandardMicrophones.Length != _StandardMicrophonesCount) {
                                this.StandardMicrophones = new CStandardMicrophone[_StandardMicrophonesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "StandardMicrophones" || childname == "StandardMicrophones_StandardMicrophone")
                                {
                                    // A namespaced item element still matches by local name, but
                                    // its XmlArrayIndex must have no namespace to be found.
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.StandardMicrophones.Length)
                                        return false;
                                    if (this.StandardMicrophones[_idx] == null)
                                    {
                                        this.StandardMicrophones[_idx] = new CStandardMicrophone();
                                    }
                                    b = this.StandardMicrophones[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "VirturalReferences":
                            // The collection name is matched as "VirturalReferences", and the item
                            // form ends in "VirtualReference"; both strings must match character
                            // for character.
                            case "VirturalReferences_VirtualReference":
                            if(this.VirturalReferences.Length != _VirturalReferencesCount) {
                                this.VirturalReferences = new CVirtualReference[_VirturalReferencesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "VirturalReferences" || childname == "VirturalReferences_VirtualReference")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // Example: with _VirturalReferencesCount=2, an item at index 2
                                    // returns false before any CVirtualReference is created for
                                    // it.
                                    if (_idx >= this.VirturalReferences.Length)
                                        return false;
                                    if (this.VirturalReferences[_idx] == null)
                                    {
                                        this.VirturalReferences[_idx] = new CVirtualReference();
                                    }
                                    b = this.VirturalReferences[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "D20Microphones":
                            case "D20Microphones_D20Microphone":
                            // Example: _D20MicrophonesCount=2 with a two-slot array that holds
                            // objects keeps them; if the file lists no items, both stay exactly as
                            // they were.
                            if(this.D20Microphones.Length != _D20MicrophonesCount) {
                                this.D20Microphones = new CD20Microphone[_D20MicrophonesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "D20Microphones" || childname == "D20Microphones_D20Microphone")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.D20Microphones.Length)
                                        return false;
                                    if (this.D20Microphones[_idx] == null)
                                    {
                                        this.D20Microphones[_idx] = new CD20Microphone();
                                    }
                                    // The same isCopy reaches each CD20Microphone, so nested items
                                    // can apply their own copy handling.
                                    b = this.D20Microphones[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "UsbExpReceives":
                            // Items here are named UsbExpReceives or UsbExpReceives_UsbReceiveExp
                            // and stored as CUsbReceiveExp.
                            case "UsbExpReceives_UsbReceiveExp":
                            if(this.UsbExpReceives.Length != _UsbExpReceivesCount) {
                                this.UsbExpReceives = new CUsbReceiveExp[_UsbExpReceivesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "UsbExpReceives" || childname == "UsbExpReceives_UsbReceiveExp")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // Example: count 3, XmlArrayIndex="2" fills the last slot, and
                                    // "3" ends the read with false.
                                    if (_idx >= this.UsbExpReceives.Length)
                                        return false;
                                    if (this.UsbExpReceives[_idx] == null)
                                    {
                                        this.UsbExpReceives[_idx] = new CUsbReceiveExp();
                                    }
                                    b = this.UsbExpReceives[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "UsbExpTransmits":
                            // Items here are named UsbExpTransmits or
                            // UsbExpTransmits_UsbTransmitExp and stored as CUsbTransmitExp.
                            case "UsbExpTransmits_UsbTransmitExp":
                            if(this.UsbExpTransmits.Length != _UsbExpTransmitsCount) {
                                this.UsbExpTransmits = new CUsbTransmitExp[_UsbExpTransmitsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "UsbExpTransmits" || childname == "UsbExpTransmits_UsbTransmitExp")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.UsbExpTransmits.Length)
                                        return false;
                                    if (this.UsbExpTransmits[_idx] == null)
                                    {
                                        this.UsbExpTransmits[_idx] = new CUsbTransmitExp();
                                    }
                                    b = this.UsbExpTransmits[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                // Unknown elements are recorded but not read, and this method does
                                // nothing further with them.
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "TBluetoothReceives":
                            // The item form ends in BluetoothReceive, and the slots hold
                            // CBluetoothReceive; KBluetoothReceive items belong to the
                            // BluetoothReceives container instead.
                            case "TBluetoothReceives_BluetoothReceive":
                            if(this.TBluetoothReceives.Length != _TBluetoothReceivesCount) {
                                this.TBluetoothReceives = new CBluetoothReceive[_TBluetoothReceivesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "TBluetoothReceives" || childname == "TBluetoothReceives_BluetoothReceive")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // Example: _TBluetoothReceivesCount=1 allows only index 0; an
                                    // item at index 1 returns false.
                                    if (_idx >= this.TBluetoothReceives.Length)
                                        return false;
                                    if (this.TBluetoothReceives[_idx] == null)
                                    {
                                        this.TBluetoothReceives[_idx] = new CBluetoothReceive();
                                    }
                                    b = this.TBluetoothReceives[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "TBluetoothTransmits":
                            case "TBluetoothTransmits_BluetoothTransmit":
                            // Example: count 2 with a current length of 0 gives a new two-slot
                            // array, and both slots stay null if the container is empty.
                            if(this.TBluetoothTransmits.Length != _TBluetoothTransmitsCount) {
                                this.TBluetoothTransmits = new CBluetoothTransmit[_TBluetoothTransmitsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "TBluetoothTransmits" || childname == "TBluetoothTransmits_BluetoothTransmit")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.TBluetoothTransmits.Length)
                                        return false;
                                    if (this.TBluetoothTransmits[_idx] == null)
                                    {
                                        this.TBluetoothTransmits[_idx] = new CBluetoothTransmit();
                                    }
                                    // This object's _SendNotification flag is not passed down;
                                    // each CBluetoothTransmit gets only the sendNotifications
                                    // argument.
                                    b = this.TBluetoothTransmits[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "BluetoothReceives":
                            // Items here are named BluetoothReceives or
                            // BluetoothReceives_KBluetoothReceive and stored as
                            // CKBluetoothReceive, separate from TBluetoothReceives.
                            case "BluetoothReceives_KBluetoothReceive":
                            if(this.BluetoothReceives.Length != _BluetoothReceivesCount) {
                                this.BluetoothReceives = new CKBluetoothReceive[_BluetoothReceivesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "BluetoothReceives" || childname == "BluetoothReceives_KBluetoothReceive")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // Example: with 2 slots, an index of 4294967295 parses but
                                    // fails this check, so the read returns false.
                                    if (_idx >= this.BluetoothReceives.Length)
                                        return false;
                                    if (this.BluetoothReceives[_idx] == null)
                                    {
                                        this.BluetoothReceives[_idx] = new CKBluetoothReceive();
                                    }
                                    b = this.BluetoothReceives[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "BluetoothTransmits":
                            case "BluetoothTransmits_KBluetoothTransmit":
                            // Example: _BluetoothTransmitsCount=3 with a current length of 3
                            // causes no resize, and items read into the existing
                            // CKBluetoothTransmit objects.
                            if(this.BluetoothTransmits.Length != _BluetoothTransmitsCount) {
                                this.BluetoothTransmits = new CKBluetoothTransmit[_BluetoothTransmitsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "BluetoothTransmits" || childname == "BluetoothTransmits_KBluetoothTransmit")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.BluetoothTransmits.Length)
                                        return false;
                                    if (this.BluetoothTransmits[_idx] == null)
                                    {
                                        this.BluetoothTransmits[_idx] = new CKBluetoothTransmit();
                                    }
                                    b = this.BluetoothTransmits[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                // A stray element such as an item meant for TBluetoothTransmits
                                // ends up here as unknown, not in the T array.
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "BMACTMicrophones":
                            case "BMACTMicrophones_BMACTMicrophone":
                            // Example: _BMACTMicrophonesCount=1 with a current length of 2 gives a
                            // new one-slot array, so both old microphones are no longer held.
                            if(this.BMACTMicrophones.Length != _BMACTMicrophonesCount) {
                                this.BMACTMicrophones = new CBMACTMicrophone[_BMACTMicrophonesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "BMACTMicrophones" || childname == "BMACTMicrophones_BMACTMicrophone")
                                {
                                    // The index decides the slot, so an item with index 0 placed
                                    // last in the container still lands in the first slot.
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.BMACTMicrophones.Length)
                                        return false;
                                    if (this.BMACTMicrophones[_idx] == null)
                                    {
                                        this.BMACTMicrophones[_idx] = new CBMACTMicrophone();
                                    }
                                    b = this.BMACTMicrophones[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "BMACTSpeakers":
                            // Items here are named BMACTSpeakers or
                            // BMACTSpeakers_BMACTSpeakerOutput and stored as CBMACTSpeakerOutput.
                            case "BMACTSpeakers_BMACTSpeakerOutput":
                            if(this.BMACTSpeakers.Length != _BMACTSpeakersCount) {
                                this.BMACTSpeakers = new CBMACTSpeakerOutput[_BMACTSpeakersCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "BMACTSpeakers" || childname == "BMACTSpeakers_BMACTSpeakerOutput")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // Example: count 2 and index 1 passes; with count 0, every
                                    // item fails here.
                                    if (_idx >= this.BMACTSpeakers.Length)
                                        return false;
                                    if (this.BMACTSpeakers[_idx] == null)
                                    {
                                        this.BMACTSpeakers[_idx] = new CBMACTSpeakerOutput();
                                    }
                                    b = this.BMACTSpeakers[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "MixerBlocks":
                            case "MixerBlocks_MixerBlock":
                            // Example: _MixerBlocksCount=3 with a current length of 3 keeps the
                            // array, and one listed item at index 1 updates only that mixer block.
                            if(this.MixerBlocks.Length != _MixerBlocksCount) {
                                this.MixerBlocks = new CMixerBlock[_MixerBlocksCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "MixerBlocks" || childname == "MixerBlocks_MixerBlock")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.MixerBlocks.Length)
                                        return false;
                                    if (this.MixerBlocks[_idx] == null)
                                    {
                                        this.MixerBlocks[_idx] = new CMixerBlock();
                                    }
                                    // A false here returns right away, and later containers, plus
                                    // the notification restore at the end, are not reached from
                                    // this path.
                                    b = this.MixerBlocks[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "ComponentBoxes":
                            case "ComponentBoxes_ComponentBox":
                            // Example: _ComponentBoxesCount=2 with a current length of 5 gives a
                            // fresh two-slot array, dropping the five previous boxes from it.
                            if(this.ComponentBoxes.Length != _ComponentBoxesCount) {
                                this.ComponentBoxes = new CComponentBox[_ComponentBoxesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "ComponentBoxes" || childname == "ComponentBoxes_ComponentBox")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.ComponentBoxes.Length)
                                        return false;
                                    // Creating objects only for null slots means a reused array
                                    // keeps object identity across repeated reads.
                                    if (this.ComponentBoxes[_idx] == null)
                                    {
                                        this.ComponentBoxes[_idx] = new CComponentBox();
                                    }
                                    b = this.ComponentBoxes[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "BMA360Microphones":
                            case "BMA360Microphones_BMA360Microphone":
                            // Example: _BMA360MicrophonesCount=4 with a new array and items at
                            // indexes 0 to 3 creates four CBMA360Microphone objects, one per item.
                            if(this.BMA360Microphones.Length != _BMA360MicrophonesCount) {
                                this.BMA360Microphones = new CBMA360Microphone[_BMA360MicrophonesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "BMA360Microphones" || childname == "BMA360Microphones_BMA360Microphone")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.BMA360Microphones.Length)
                                        return false;
                                    if (this.BMA360Microphones[_idx] == null)
                                    {
                                        this.BMA360Microphones[_idx] = new CBMA360Microphone();
                                    }
                                    b = this.BMA360Microphones[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                // Elements under BMA360Microphones with a Dante item name are not
                                // accepted here and are recorded as unknown.
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "BMA360Speakers":
                            // Items here are named BMA360Speakers or
                            // BMA360Speakers_BMA360SpeakerOutput and stored as
                            // CBMA360SpeakerOutput.
                            case "BMA360Speakers_BMA360SpeakerOutput":
                            if(this.BMA360Speakers.Length != _BMA360SpeakersCount) {
                                this.BMA360Speakers = new CBMA360SpeakerOutput[_BMA360SpeakersCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "BMA360Speakers" || childname == "BMA360Speakers_BMA360SpeakerOutput")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // Example: count 1 and index 0 read, and a second item at
                                    // index 0 reads into the same slot again.
                                    if (_idx >= this.BMA360Speakers.Length)
                                        return false;
                                    if (this.BMA360Speakers[_idx] == null)
                                    {
                                        this.BMA360Speakers[_idx] = new CBMA360SpeakerOutput();
                                    }
                                    b = this.BMA360Speakers[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "CTKBeamformingMicrophones":
                            // The container is written with "Beamforming" and the item form with
                            // "BeamForming"; the string comparisons are case-sensitive, so each
                            // must appear exactly so.
                            case "CTKBeamformingMicrophones_CTKBeamFormingMicrophone":
                            if(this.CTKBeamformingMicrophones.Length != _CTKBeamformingMicrophonesCount) {
                                this.CTKBeamformingMicrophones = new CCTKBeamFormingMicrophone[_CTKBeamformingMicrophonesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "CTKBeamformingMicrophones" || childname == "CTKBeamformingMicrophones_CTKBeamFormingMicrophone")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // Example: _CTKBeamformingMicrophonesCount=2 allows indexes 0
                                    // and 1, and any larger index ends the read with false.
                                    if (_idx >= this.CTKBeamformingMicrophones.Length)
                                        return false;
                                    if (this.CTKBeamformingMicrophones[_idx] == null)
                                    {
                                        this.CTKBeamformingMicrophones[_idx] = new CCTKBeamFormingMicrophone();
                                    }
                                    b = this.CTKBeamformingMicrophones[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "CTKSpeakerOutput":
                            case "CTKSpeakerOutput_CTKSpeakerOutput":
                            // Example: count 1 with a current length of 1 keeps the single
                            // CCTKSpeakerOutput and reads into it.
                            if(this.CTKSpeakerOutput.Length != _CTKSpeakerOutputCount) {
                                this.CTKSpeakerOutput = new CCTKSpeakerOutput[_CTKSpeakerOutputCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "CTKSpeakerOutput" || childname == "CTKSpeakerOutput_CTKSpeakerOutput")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.CTKSpeakerOutput.Length)
                                        return false;
                                    if (this.CTKSpeakerOutput[_idx] == null)
                                    {
                                        this.CTKSpeakerOutput[_idx] = new CCTKSpeakerOutput();
                                    }
                                    b = this.CTKSpeakerOutput[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                // An unknown child element here does not stop the loop; the
                                // remaining items are still read.
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "VoiceLifts":
                            case "VoiceLifts_VoiceLift":
                            // Example: _VoiceLiftsCount=2 with a current length of 1 gives a new
                            // two-slot array, and the old voice lift must come again from XML to
                            // be present.
                            if(this.VoiceLifts.Length != _VoiceLiftsCount) {
                                this.VoiceLifts = new CVoiceLift[_VoiceLiftsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "VoiceLifts" || childname == "VoiceLifts_VoiceLift")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.VoiceLifts.Length)
                                        return false;
                                    if (this.VoiceLifts[_idx] == null)
                                    {
                                        this.VoiceLifts[_idx] = new CVoiceLift();
                                    }
                                    // The result of each CVoiceLift read replaces b, so b always
                                    // reflects the most recent nested reader.
                                    b = this.VoiceLifts[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "BMA360DanteMicrophones":
                            case "BMA360DanteMicrophones_BMA360DanteMicrophone":
                            // Example: _BMA360DanteMicrophonesCount=3 and a file with items at
                            // indexes 0 and 1 leave slot 2 null after a resize, or keep its old
                            // object when none was needed.
                            if(this.BMA360DanteMicrophones.Length != _BMA360DanteMicrophonesCount) {
                                this.BMA360DanteMicrophones = new CBMA360DanteMicrophone[_BMA360DanteMicrophonesCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "BMA360DanteMicrophones" || childname == "BMA360DanteMicrophones_BMA360DanteMicrophone")
                                {
                                    // A missing index attribute on any item throws
                                    // InvalidOperationException, even if all other items are well
                                    // formed.
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.BMA360DanteMicrophones.Length)
                                        return false;
                                    if (this.BMA360DanteMicrophones[_idx] == null)
                                    {
                                        this.BMA360DanteMicrophones[_idx] = new CBMA360DanteMicrophone();
                                    }
                                    b = this.BMA360DanteMicrophones[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "BMA360DanteSpeakers":
                            case "BMA360DanteSpeakers_BMA360DanteSpeakerOutput":
                            // Example: count 2 with a current length of 2 causes no resize, so
                            // existing CBMA360DanteSpeakerOutput objects are updated by index.
                            if(this.BMA360DanteSpeakers.Length != _BMA360DanteSpeakersCount) {
                                this.BMA360DanteSpeakers = new CBMA360DanteSpeakerOutput[_BMA360DanteSpeakersCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "BMA360DanteSpeakers" || childname == "BMA360DanteSpeakers_BMA360DanteSpeakerOutput")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.BMA360DanteSpeakers.Length)
                                        return false;
                                    if (this.BMA360DanteSpeakers[_idx] == null)
                                    {
                                        this.BMA360DanteSpeakers[_idx] = new CBMA360DanteSpeakerOutput();
                                    }
                                    b = this.BMA360DanteSpeakers[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                // Elements with the non-Dante item name
                                // BMA360Speakers_BMA360SpeakerOutput are not accepted here and are
                                // kept as unknown.
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "SignalGenerators":
                            case "SignalGenerators_SignalGenerator":
                            // Example: _SignalGeneratorsCount=1 with a current length of 0 gives a
                            // one-slot array, which an item at index 0 fills.
                            if(this.SignalGenerators.Length != _SignalGeneratorsCount) {
                                this.SignalGenerators = new CSignalGenerator[_SignalGeneratorsCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "SignalGenerators" || childname == "SignalGenerators_SignalGenerator")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.SignalGenerators.Length)
                                        return false;
                                    if (this.SignalGenerators[_idx] == null)
                                    {
                                        this.SignalGenerators[_idx] = new CSignalGenerator();
                                    }
                                    // Each CSignalGenerator reads only its own element, and the
                                    // index attribute is read here first to choose the slot.
                                    b = this.SignalGenerators[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "Camera":
                            case "Camera_Camera":
                            // Container and item share the name Camera, so Camera and
                            // Camera_Camera are both accepted at either level.
                            if(this.Camera.Length != _CameraCount) {
                                this.Camera = new CCamera[_CameraCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "Camera" || childname == "Camera_Camera")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    // Example: _CameraCount=2 with items at indexes 0 and 1 fills
                                    // both slots; a third item at index 2 returns false.
                                    if (_idx >= this.Camera.Length)
                                        return false;
                                    if (this.Camera[_idx] == null)
                                    {
                                        this.Camera[_idx] = new CCamera();
                                    }
                                    b = this.Camera[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            case "BMA360DAECReference":
                            case "BMA360DAECReference_BMA360DAECReference":
                            // Example: _BMA360DAECReferenceCount=1 with a current length of 1
                            // keeps the single CBMA360DAECReference, and its element reads into
                            // it.
                            if(this.BMA360DAECReference.Length != _BMA360DAECReferenceCount) {
                                this.BMA360DAECReference = new CBMA360DAECReference[_BMA360DAECReferenceCount];
                            }
                            foreach (var xnode in ((XElement)childNode).Elements())
                            {
                                var childXElement = xnode;
                                var childname = childXElement.Name.LocalName;
                                if (childname == "BMA360DAECReference" || childname == "BMA360DAECReference_BMA360DAECReference")
                                {
                                    _idx = Convert.ToUInt32(childXElement.Attributes("XmlArrayIndex").First().Value, new System.Globalization.CultureInfo("en-US"));
                                    if (_idx >= this.BMA360DAECReference.Length)
                                        return false;
                                    if (this.BMA360DAECReference[_idx] == null)
                                    {
                                        this.BMA360DAECReference[_idx] = new CBMA360DAECReference();
                                    }
                                    b = this.BMA360DAECReference[_idx].FromXml(childXElement, "", isCopy, sendNotifications);
                                    if (!b)
                                        return b;
                                    continue;
                                }
                                // This is the last collection branch; unknown items here are
                                // appended like those of every other container.
                                this._UnknownNodes.Add(xnode);
                            }
                            break;
                            // Any other element directly under the root, including a container
                            // name not listed here, is kept in _UnknownNodes as the original node.
                            default:
                            this._UnknownNodes.Add(childNode);
                            break;
                        }
                        // This ends the Element case; the breaks in the nested switch only leave
                        // that inner switch.
                        break;
                    }
                    // Text, whitespace, comments and processing instructions directly under the
                    // root are ignored and are not kept as unknown nodes.
                    default:
                    break;
                }
            }

            // Notifications are switched back on and one change for CConfig is raised, so
            // listeners refresh once after a silent read instead of once per property.
            if(!sendNotifications) {
                this._SendNotification = true;
                this.OnPropertyChanged("CConfig");
            }

            // Every false result has already returned, so b is true when this line is reached.
            return b;
        }

    }
}
