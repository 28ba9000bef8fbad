/*
 * Serializes one configuration object into a LINQ to XML subtree and attaches it to a parent
 * element supplied by the caller. Its single method builds a detached element, lets the base class
 * write its shared content, adds a few scalar attributes and replays stored unknown attributes,
 * then walks a fixed sequence of collections. For each collection it records a count attribute
 * and, for a positive count, fills a container element by handing each non-null entry to that
 * entry's own ToXml together with the collection name and its position. One standalone object,
 * RoomLocationID, is written directly into the element partway through, and stored unknown child
 * elements are appended at the end. The element is added to the parent only after every step
 * succeeds, so a false result leaves the parent without a partial config.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using System.Linq;

#endregion

namespace WeldeNor
{
    #region CConfig (Class)

    /// <summary>
    /// Configuration structure for Evolution
    /// </summary>
    public partial class CConfig : CBaseObject
        , INotifyPropertyChanged
    {
        #region Methods

        /// <summary>
        /// Builds the element for this configuration detached from rootNode and returns true only
        /// when every step succeeds. A false result comes from a null rootNode, a failing base or
        /// child ToXml, or an ArgumentException, and in each of those cases the final Add to
        /// rootNode is never reached. The name parameter prefixes the element name and index is
        /// recorded as an attribute, so a parent holding several configs can tell them apart.
        /// </summary>
        public override bool ToXml( ref XElement rootNode, string name = "", uint index = 0 )
        {
            // A null parent is reported as failure before any element is created, so callers must
            // check the return value rather than inspect the tree.
            if ( rootNode == null )
            {
                return false;
            }
            // ok carries the result of the most recent base or child serialization and is what the
            // method finally returns; each path assigns it before it is read.
            bool ok;
            try
            {
                // The element name depends on name: with name empty or null the element is
                // "Config", and with name "Site" it becomes "Site_Config".
                XElement xmlNode = new XElement( string.IsNullOrEmpty(name) ? "Config" : name + "_Config" );
                // SetAttributeValue formats the uint index as text, so index 2 gives
                // XmlArrayIndex="2"; the default 0 is still written rather than omitted.
                xmlNode.SetAttributeValue( "XmlArrayIndex" , index );

                // Store all base-class properties.
                ok = base.ToXml( ref xmlNode );
                // If the base class cannot write its part, the method stops here and xmlNode is
                // discarded without being attached to rootNode.
                if( !ok )
                {
                    return ok;
                }

                // Scalar properties are written as attributes; if a value passed here is null,
                // SetAttributeValue removes the attribute instead of writing an empty one.
                xmlNode.SetAttributeValue( "Name" , this.Name );
                // A bool is written in XML form, as lowercase "true" or "false".
                xmlNode.SetAttributeValue( "IsActive" , this.IsActive );
                xmlNode.SetAttributeValue( "NextOrphanID" , this.NextOrphanID );

                // Attributes held in _UnknownAttributes are replayed after the known ones.
                // SetAttributeValue replaces any attribute of the same name, so a stored attribute
                // named Name or IsActive would override the value set above, while a stored name
                // that matches a count attribute is in turn overwritten by the counts written
                // below.
                foreach( XAttribute xAttribute in this._UnknownAttributes )
                {
                    xmlNode.SetAttributeValue( xAttribute.Name , xAttribute.Value );
                }

          			// Each collection section follows the same pattern. The count attribute is
          			// written even when it is zero, so a reader always finds "_MicrophonesCount",
          			// and the container element is built only for a positive count.
          			xmlNode.SetAttributeValue( "_MicrophonesCount" , this._MicrophonesCount );
					// With a count of 0 no Microphones element appears at all; the count attribute
					// alone records the empty collection.
					if( this._MicrophonesCount > 0 )
					{
						// The container is created fresh and filled before it is added to xmlNode,
						// so a failure partway through leaves no half-filled container on xmlNode.
						XElement subNode = new XElement( "Microphones" );
                        // The loop is bounded by _MicrophonesCount, not by the collection's own
                        // size, and the uint counter is cast to int for the indexer. The count
                        // field must not exceed the number of items the collection holds, or the
                        // indexer read fails.
                        for (uint i = 0; i < _MicrophonesCount; i++)
						{
						    // Null slots are skipped but do not shift later indexes: with a count
						    // of 3 and Microphones[1] null, ToXml is called only for i = 0 and i =
						    // 2, and the count attribute still reads 3.
						    if (this.Microphones[(int)i] != null)
						    {
						        // Each entry receives subNode as its root, the collection name as
						        // its name and its position as its index, so the entry decides its
						        // own element layout inside the container.
						        ok = this.Microphones[(int)i].ToXml( ref subNode , "Microphones" , i);
                                // One failing entry aborts the whole method. Entries already
                                // written to subNode are lost with it, because neither subNode nor
                                // xmlNode has been attached yet.
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						// When present, Microphones is the first container this method adds after
						// the base class's content, because containers are added in the order the
						// sections run.
						xmlNode.Add( subNode );
					}
          			// TelcoReceives follows the same pattern: _TelcoReceivesCount = 2 with both
          			// entries set yields a TelcoReceives container filled by calls with index 0
          			// and 1, placed after Microphones.
          			xmlNode.SetAttributeValue( "_TelcoReceivesCount" , this._TelcoReceivesCount );
					if( this._TelcoReceivesCount > 0 )
					{
						XElement subNode = new XElement( "TelcoReceives" );
                        for (uint i = 0; i < _TelcoReceivesCount; i++)
						{
						    if (this.TelcoReceives[(int)i] != null)
						    {
						        ok = this.TelcoReceives[(int)i].ToXml( ref subNode , "TelcoReceives" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// If every TelcoTransmits entry is null, the container is still added, empty,
          			// because it is added after the loop no matter how many entries were written.
          			xmlNode.SetAttributeValue( "_TelcoTransmitsCount" , this._TelcoTransmitsCount );
					if( this._TelcoTransmitsCount > 0 )
					{
						XElement subNode = new XElement( "TelcoTransmits" );
                        for (uint i = 0; i < _TelcoTransmitsCount; i++)
						{
						    if (this.TelcoTransmits[(int)i] != null)
						    {
						        ok = this.TelcoTransmits[(int)i].ToXml( ref subNode , "TelcoTransmits" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// Because the count attribute is set before the check, _VoipTransmitsCount = 0
          			// still puts _VoipTransmitsCount="0" on the config element.
          			xmlNode.SetAttributeValue( "_VoipTransmitsCount" , this._VoipTransmitsCount );
					if( this._VoipTransmitsCount > 0 )
					{
						XElement subNode = new XElement( "VoipTransmits" );
                        for (uint i = 0; i < _VoipTransmitsCount; i++)
						{
						    if (this.VoipTransmits[(int)i] != null)
						    {
						        ok = this.VoipTransmits[(int)i].ToXml( ref subNode , "VoipTransmits" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// A UsbTransmits failure at index 4 of 6 returns false at once; entries 5 and
          			// later are never visited and no later section runs.
          			xmlNode.SetAttributeValue( "_UsbTransmitsCount" , this._UsbTransmitsCount );
					if( this._UsbTransmitsCount > 0 )
					{
						XElement subNode = new XElement( "UsbTransmits" );
                        for (uint i = 0; i < _UsbTransmitsCount; i++)
						{
						    if (this.UsbTransmits[(int)i] != null)
						    {
						        ok = this.UsbTransmits[(int)i].ToXml( ref subNode , "UsbTransmits" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// ProcBlocks entries are given the name "ProcBlocks", the same string used for
          			// their container, so the container and its entries share one collection name.
          			xmlNode.SetAttributeValue( "_ProcBlocksCount" , this._ProcBlocksCount );
					if( this._ProcBlocksCount > 0 )
					{
						XElement subNode = new XElement( "ProcBlocks" );
                        for (uint i = 0; i < _ProcBlocksCount; i++)
						{
						    if (this.ProcBlocks[(int)i] != null)
						    {
						        ok = this.ProcBlocks[(int)i].ToXml( ref subNode , "ProcBlocks" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// The Faders container follows ProcBlocks; with _FadersCount = 8 the loop
          			// calls ToXml for i = 0 through 7, skipping any null slot without ending the
          			// loop.
          			xmlNode.SetAttributeValue( "_FadersCount" , this._FadersCount );
					if( this._FadersCount > 0 )
					{
						XElement subNode = new XElement( "Faders" );
                        for (uint i = 0; i < _FadersCount; i++)
						{
						    if (this.Faders[(int)i] != null)
						    {
						        ok = this.Faders[(int)i].ToXml( ref subNode , "Faders" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}

          			// UsbReceives is written after Faders. A null UsbReceives entry is not an
          			// error, and ok keeps its earlier true value when no entry is serialized.
          			xmlNode.SetAttributeValue( "_UsbReceivesCount" , this._UsbReceivesCount );
					if( this._UsbReceivesCount > 0 )
					{
						XElement subNode = new XElement( "UsbReceives" );
                        for (uint i = 0; i < _UsbReceivesCount; i++)
						{
						    if (this.UsbReceives[(int)i] != null)
						    {
						        ok = this.UsbReceives[(int)i].ToXml( ref subNode , "UsbReceives" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// The count is formatted as plain text, so _VoipReceivesCount = 12 appears as
          			// _VoipReceivesCount="12" whether or not all twelve entries are present.
          			xmlNode.SetAttributeValue( "_VoipReceivesCount" , this._VoipReceivesCount );
					if( this._VoipReceivesCount > 0 )
					{
						XElement subNode = new XElement( "VoipReceives" );
                        for (uint i = 0; i < _VoipReceivesCount; i++)
						{
						    if (this.VoipReceives[(int)i] != null)
						    {
						        ok = this.VoipReceives[(int)i].ToXml( ref subNode , "VoipReceives" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// subNode here is a new local scoped to this block, so Outputs children never
          			// mix with the containers built by the sections before or after it.
          			xmlNode.SetAttributeValue( "_OutputsCount" , this._OutputsCount );
					if( this._OutputsCount > 0 )
					{
						XElement subNode = new XElement( "Outputs" );
                        for (uint i = 0; i < _OutputsCount; i++)
						{
						    if (this.Outputs[(int)i] != null)
						    {
						        ok = this.Outputs[(int)i].ToXml( ref subNode , "Outputs" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// Since subNode is passed by ref, whichever element the entry's ToXml leaves
          			// in subNode is the one finally added to xmlNode.
          			xmlNode.SetAttributeValue( "_TUsbTransmitsCount" , this._TUsbTransmitsCount );
					if( this._TUsbTransmitsCount > 0 )
					{
						XElement subNode = new XElement( "TUsbTransmits" );
                        for (uint i = 0; i < _TUsbTransmitsCount; i++)
						{
						    if (this.TUsbTransmits[(int)i] != null)
						    {
						        ok = this.TUsbTransmits[(int)i].ToXml( ref subNode , "TUsbTransmits" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// With _TUsbReceivesCount = 1 a single call is made with index 0, and the
          			// TUsbReceives container holds at most that one entry's output.
          			xmlNode.SetAttributeValue( "_TUsbReceivesCount" , this._TUsbReceivesCount );
					if( this._TUsbReceivesCount > 0 )
					{
						XElement subNode = new XElement( "TUsbReceives" );
                        for (uint i = 0; i < _TUsbReceivesCount; i++)
						{
						    if (this.TUsbReceives[(int)i] != null)
						    {
						        ok = this.TUsbReceives[(int)i].ToXml( ref subNode , "TUsbReceives" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// A false result from any GatingGroups entry leaves xmlNode unattached, so the
          			// caller gets no partial config even though earlier sections already
          			// completed.
          			xmlNode.SetAttributeValue( "_GatingGroupsCount" , this._GatingGroupsCount );
					if( this._GatingGroupsCount > 0 )
					{
						XElement subNode = new XElement( "GatingGroups" );
                        for (uint i = 0; i < _GatingGroupsCount; i++)
						{
						    if (this.GatingGroups[(int)i] != null)
						    {
						        ok = this.GatingGroups[(int)i].ToXml( ref subNode , "GatingGroups" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// SpeakerOutputs entries are visited in ascending index, so their output
          			// appears in the container in collection order, not sorted by any property.
          			xmlNode.SetAttributeValue( "_SpeakerOutputsCount" , this._SpeakerOutputsCount );
					if( this._SpeakerOutputsCount > 0 )
					{
						XElement subNode = new XElement( "SpeakerOutputs" );
                        for (uint i = 0; i < _SpeakerOutputsCount; i++)
						{
						    if (this.SpeakerOutputs[(int)i] != null)
						    {
						        ok = this.SpeakerOutputs[(int)i].ToXml( ref subNode , "SpeakerOutputs" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// A BMA2Microphones count of 4 with entries 0 and 3 null gives two calls, for
          			// i = 1 and i = 2, while the count attribute still says 4.
          			xmlNode.SetAttributeValue( "_BMA2MicrophonesCount" , this._BMA2MicrophonesCount );
					if( this._BMA2MicrophonesCount > 0 )
					{
						XElement subNode = new XElement( "BMA2Microphones" );
                        for (uint i = 0; i < _BMA2MicrophonesCount; i++)
						{
						    if (this.BMA2Microphones[(int)i] != null)
						    {
						        ok = this.BMA2Microphones[(int)i].ToXml( ref subNode , "BMA2Microphones" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// KBMA2Microphones is a separate section from BMA2Microphones, with its own
          			// count attribute "_KBMA2MicrophonesCount" and its own container.
          			xmlNode.SetAttributeValue( "_KBMA2MicrophonesCount" , this._KBMA2MicrophonesCount );
					if( this._KBMA2MicrophonesCount > 0 )
					{
						XElement subNode = new XElement( "KBMA2Microphones" );
                        for (uint i = 0; i < _KBMA2MicrophonesCount; i++)
						{
						    if (this.KBMA2Microphones[(int)i] != null)
						    {
						        ok = this.KBMA2Microphones[(int)i].ToXml( ref subNode , "KBMA2Microphones" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// The section name AuxReceive is singular, and that exact string is used both
          			// for the container element and as the name passed to each entry.
          			xmlNode.SetAttributeValue( "_AuxReceiveCount" , this._AuxReceiveCount );
					if( this._AuxReceiveCount > 0 )
					{
						XElement subNode = new XElement( "AuxReceive" );
                        for (uint i = 0; i < _AuxReceiveCount; i++)
						{
						    if (this.AuxReceive[(int)i] != null)
						    {
						        ok = this.AuxReceive[(int)i].ToXml( ref subNode , "AuxReceive" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// If _AuxTransmitCount is 0, the loop body never runs and neither the
          			// AuxTransmit container nor any entry output is created.
          			xmlNode.SetAttributeValue( "_AuxTransmitCount" , this._AuxTransmitCount );
					if( this._AuxTransmitCount > 0 )
					{
						XElement subNode = new XElement( "AuxTransmit" );
                        for (uint i = 0; i < _AuxTransmitCount; i++)
						{
						    if (this.AuxTransmit[(int)i] != null)
						    {
						        ok = this.AuxTransmit[(int)i].ToXml( ref subNode , "AuxTransmit" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// HuddleMicrophone begins the run HuddleMicrophone, HuddleOutput,
          			// HuddleLineInput, HuddleSpeakerOutput, then Crosspoints and HuddleProcBlock,
          			// written in that order.
          			xmlNode.SetAttributeValue( "_HuddleMicrophoneCount" , this._HuddleMicrophoneCount );
					if( this._HuddleMicrophoneCount > 0 )
					{
						XElement subNode = new XElement( "HuddleMicrophone" );
                        for (uint i = 0; i < _HuddleMicrophoneCount; i++)
						{
						    if (this.HuddleMicrophone[(int)i] != null)
						    {
						        ok = this.HuddleMicrophone[(int)i].ToXml( ref subNode , "HuddleMicrophone" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// The index handed to each HuddleOutput entry is the loop counter as a uint,
          			// the same type as this method's own index parameter.
          			xmlNode.SetAttributeValue( "_HuddleOutputCount" , this._HuddleOutputCount );
					if( this._HuddleOutputCount > 0 )
					{
						XElement subNode = new XElement( "HuddleOutput" );
                        for (uint i = 0; i < _HuddleOutputCount; i++)
						{
						    if (this.HuddleOutput[(int)i] != null)
						    {
						        ok = this.HuddleOutput[(int)i].ToXml( ref subNode , "HuddleOutput" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// With a HuddleLineInput count of 2 and the second entry failing, the first
          			// entry's output sits in a discarded container and the method returns false.
          			xmlNode.SetAttributeValue( "_HuddleLineInputCount" , this._HuddleLineInputCount );
					if( this._HuddleLineInputCount > 0 )
					{
						XElement subNode = new XElement( "HuddleLineInput" );
                        for (uint i = 0; i < _HuddleLineInputCount; i++)
						{
						    if (this.HuddleLineInput[(int)i] != null)
						    {
						        ok = this.HuddleLineInput[(int)i].ToXml( ref subNode , "HuddleLineInput" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// Only HuddleSpeakerOutput[0] through HuddleSpeakerOutput[count - 1] are read;
          			// any entries past the stored count are not serialized.
          			xmlNode.SetAttributeValue( "_HuddleSpeakerOutputCount" , this._HuddleSpeakerOutputCount );
					if( this._HuddleSpeakerOutputCount > 0 )
					{
						XElement subNode = new XElement( "HuddleSpeakerOutput" );
                        for (uint i = 0; i < _HuddleSpeakerOutputCount; i++)
						{
						    if (this.HuddleSpeakerOutput[(int)i] != null)
						    {
						        ok = this.HuddleSpeakerOutput[(int)i].ToXml( ref subNode , "HuddleSpeakerOutput" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// Crosspoints sits between HuddleSpeakerOutput and HuddleProcBlock in the
          			// output, because element order follows the order of the sections here.
          			xmlNode.SetAttributeValue( "_CrosspointsCount" , this._CrosspointsCount );
					if( this._CrosspointsCount > 0 )
					{
						XElement subNode = new XElement( "Crosspoints" );
                        for (uint i = 0; i < _CrosspointsCount; i++)
						{
						    if (this.Crosspoints[(int)i] != null)
						    {
						        ok = this.Crosspoints[(int)i].ToXml( ref subNode , "Crosspoints" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// With _HuddleProcBlockCount = 5 the loop makes up to five calls, indexes 0 to
          			// 4, each writing into the HuddleProcBlock container.
          			xmlNode.SetAttributeValue( "_HuddleProcBlockCount" , this._HuddleProcBlockCount );
					if( this._HuddleProcBlockCount > 0 )
					{
						XElement subNode = new XElement( "HuddleProcBlock" );
                        for (uint i = 0; i < _HuddleProcBlockCount; i++)
						{
						    if (this.HuddleProcBlock[(int)i] != null)
						    {
						        ok = this.HuddleProcBlock[(int)i].ToXml( ref subNode , "HuddleProcBlock" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// Each BMACTHMicrophones entry is given the container, not xmlNode, so nothing
          			// it writes lands directly on the config element.
          			xmlNode.SetAttributeValue( "_BMACTHMicrophonesCount" , this._BMACTHMicrophonesCount );
					if( this._BMACTHMicrophonesCount > 0 )
					{
						XElement subNode = new XElement( "BMACTHMicrophones" );
                        for (uint i = 0; i < _BMACTHMicrophonesCount; i++)
						{
						    if (this.BMACTHMicrophones[(int)i] != null)
						    {
						        ok = this.BMACTHMicrophones[(int)i].ToXml( ref subNode , "BMACTHMicrophones" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// BMACTHSpeakerOutputs follows BMACTHMicrophones; a zero count here writes
          			// only _BMACTHSpeakerOutputsCount="0".
          			xmlNode.SetAttributeValue( "_BMACTHSpeakerOutputsCount" , this._BMACTHSpeakerOutputsCount );
					if( this._BMACTHSpeakerOutputsCount > 0 )
					{
						XElement subNode = new XElement( "BMACTHSpeakerOutputs" );
                        for (uint i = 0; i < _BMACTHSpeakerOutputsCount; i++)
						{
						    if (this.BMACTHSpeakerOutputs[(int)i] != null)
						    {
						        ok = this.BMACTHSpeakerOutputs[(int)i].ToXml( ref subNode , "BMACTHSpeakerOutputs" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// FVLines is the last collection before the standalone RoomLocationID object,
          			// so its container comes before any RoomLocationID content in the output.
          			xmlNode.SetAttributeValue( "_FVLinesCount" , this._FVLinesCount );
					if( this._FVLinesCount > 0 )
					{
						XElement subNode = new XElement( "FVLines" );
                        for (uint i = 0; i < _FVLinesCount; i++)
						{
						    if (this.FVLines[(int)i] != null)
						    {
						        ok = this.FVLines[(int)i].ToXml( ref subNode , "FVLines" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
                    // RoomLocationID is a single object, not a collection: it gets no count
                    // attribute and no container, and it writes straight into xmlNode with index
                    // 0. When it is null, nothing is written for it.
                    if(this.RoomLocationID != null)
                    {
                        ok = this.RoomLocationID.ToXml(ref xmlNode, "RoomLocationID", 0);
                        // A failure here abandons the whole subtree, just as a failing collection
                        // entry does.
                        if (!ok) { return ok; }
                    }

          			// Groups resumes the collection pattern after RoomLocationID; with
          			// _GroupsCount = 3 it calls ToXml for indexes 0, 1 and 2 wherever the entry is
          			// set.
          			xmlNode.SetAttributeValue( "_GroupsCount" , this._GroupsCount );
					if( this._GroupsCount > 0 )
					{
						XElement subNode = new XElement( "Groups" );
                        for (uint i = 0; i < _GroupsCount; i++)
						{
						    if (this.Groups[(int)i] != null)
						    {
						        ok = this.Groups[(int)i].ToXml( ref subNode , "Groups" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// The int cast is taken from a uint counter that starts at 0, so the first
          			// slot read is AnalogIOs[0].
          			xmlNode.SetAttributeValue( "_AnalogIOsCount" , this._AnalogIOsCount );
					if( this._AnalogIOsCount > 0 )
					{
						XElement subNode = new XElement( "AnalogIOs" );
                        for (uint i = 0; i < _AnalogIOsCount; i++)
						{
						    if (this.AnalogIOs[(int)i] != null)
						    {
						        ok = this.AnalogIOs[(int)i].ToXml( ref subNode , "AnalogIOs" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// A failure in DanteInputs skips DanteOutputs and every later section, because
          			// the method returns before reaching them.
          			xmlNode.SetAttributeValue( "_DanteInputsCount" , this._DanteInputsCount );
					if( this._DanteInputsCount > 0 )
					{
						XElement subNode = new XElement( "DanteInputs" );
                        for (uint i = 0; i < _DanteInputsCount; i++)
						{
						    if (this.DanteInputs[(int)i] != null)
						    {
						        ok = this.DanteInputs[(int)i].ToXml( ref subNode , "DanteInputs" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// If HDMIInputs holds entries but _HDMIInputsCount is 0, the count attribute
          			// reads "0" and none of those entries is written.
          			xmlNode.SetAttributeValue( "_HDMIInputsCount" , this._HDMIInputsCount );
					if( this._HDMIInputsCount > 0 )
					{
						XElement subNode = new XElement( "HDMIInputs" );
                        for (uint i = 0; i < _HDMIInputsCount; i++)
						{
						    if (this.HDMIInputs[(int)i] != null)
						    {
						        ok = this.HDMIInputs[(int)i].ToXml( ref subNode , "HDMIInputs" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// A count of 2 with HDMIOutputs[0] null gives one call, and that only call
          			// receives index 1, not 0.
          			xmlNode.SetAttributeValue( "_HDMIOutputsCount" , this._HDMIOutputsCount );
					if( this._HDMIOutputsCount > 0 )
					{
						XElement subNode = new XElement( "HDMIOutputs" );
                        for (uint i = 0; i < _HDMIOutputsCount; i++)
						{
						    if (this.HDMIOutputs[(int)i] != null)
						    {
						        ok = this.HDMIOutputs[(int)i].ToXml( ref subNode , "HDMIOutputs" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// The container is named plainly "AECBlocks", unlike this config's own
          			// element, whose name can carry the _Config suffix.
          			xmlNode.SetAttributeValue( "_AECBlocksCount" , this._AECBlocksCount );
					if( this._AECBlocksCount > 0 )
					{
						XElement subNode = new XElement( "AECBlocks" );
                        for (uint i = 0; i < _AECBlocksCount; i++)
						{
						    if (this.AECBlocks[(int)i] != null)
						    {
						        ok = this.AECBlocks[(int)i].ToXml( ref subNode , "AECBlocks" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// OutputProcBlocks is kept apart from ProcBlocks and HuddleProcBlock, each
          			// with its own count attribute and container.
          			xmlNode.SetAttributeValue( "_OutputProcBlocksCount" , this._OutputProcBlocksCount );
					if( this._OutputProcBlocksCount > 0 )
					{
						XElement subNode = new XElement( "OutputProcBlocks" );
                        for (uint i = 0; i < _OutputProcBlocksCount; i++)
						{
						    if (this.OutputProcBlocks[(int)i] != null)
						    {
						        ok = this.OutputProcBlocks[(int)i].ToXml( ref subNode , "OutputProcBlocks" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// A ZalviroProcBlocks count of 6 means six indexer reads, 0 to 5, and at most
          			// six ToXml calls.
          			xmlNode.SetAttributeValue( "_ZalviroProcBlocksCount" , this._ZalviroProcBlocksCount );
					if( this._ZalviroProcBlocksCount > 0 )
					{
						XElement subNode = new XElement( "ZalviroProcBlocks" );
                        for (uint i = 0; i < _ZalviroProcBlocksCount; i++)
						{
						    if (this.ZalviroProcBlocks[(int)i] != null)
						    {
						        ok = this.ZalviroProcBlocks[(int)i].ToXml( ref subNode , "ZalviroProcBlocks" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// DanteOutputs is written after ZalviroProcBlocks, not next to DanteInputs,
          			// because the output order is exactly the order of sections in this method.
          			xmlNode.SetAttributeValue( "_DanteOutputsCount" , this._DanteOutputsCount );
					if( this._DanteOutputsCount > 0 )
					{
						XElement subNode = new XElement( "DanteOutputs" );
                        for (uint i = 0; i < _DanteOutputsCount; i++)
						{
						    if (this.DanteOutputs[(int)i] != null)
						    {
						        ok = this.DanteOutputs[(int)i].ToXml( ref subNode , "DanteOutputs" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// ok is overwritten by each StandardMicrophones call, so a true result lets
          			// the loop continue and only a false stops it.
          			xmlNode.SetAttributeValue( "_StandardMicrophonesCount" , this._StandardMicrophonesCount );
					if( this._StandardMicrophonesCount > 0 )
					{
						XElement subNode = new XElement( "StandardMicrophones" );
                        for (uint i = 0; i < _StandardMicrophonesCount; i++)
						{
						    if (this.StandardMicrophones[(int)i] != null)
						    {
						        ok = this.StandardMicrophones[(int)i].ToXml( ref subNode , "StandardMicrophones" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// The spelling VirturalReferences is used verbatim for the count attribute
          			// "_VirturalReferencesCount" and for the container, so the output carries this
          			// exact spelling.
          			xmlNode.SetAttributeValue( "_VirturalReferencesCount" , this._VirturalReferencesCount );
					if( this._VirturalReferencesCount > 0 )
					{
						XElement subNode = new XElement( "VirturalReferences" );
                        for (uint i = 0; i < _VirturalReferencesCount; i++)
						{
						    if (this.VirturalReferences[(int)i] != null)
						    {
						        ok = this.VirturalReferences[(int)i].ToXml( ref subNode , "VirturalReferences" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// With _D20MicrophonesCount = 1 and D20Microphones[0] null, an empty
          			// D20Microphones container is added next to a count attribute of "1".
          			xmlNode.SetAttributeValue( "_D20MicrophonesCount" , this._D20MicrophonesCount );
					if( this._D20MicrophonesCount > 0 )
					{
						XElement subNode = new XElement( "D20Microphones" );
                        for (uint i = 0; i < _D20MicrophonesCount; i++)
						{
						    if (this.D20Microphones[(int)i] != null)
						    {
						        ok = this.D20Microphones[(int)i].ToXml( ref subNode , "D20Microphones" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// UsbExpReceives and UsbExpTransmits come as a pair, receives first, each with
          			// its own count attribute and container.
          			xmlNode.SetAttributeValue( "_UsbExpReceivesCount" , this._UsbExpReceivesCount );
					if( this._UsbExpReceivesCount > 0 )
					{
						XElement subNode = new XElement( "UsbExpReceives" );
                        for (uint i = 0; i < _UsbExpReceivesCount; i++)
						{
						    if (this.UsbExpReceives[(int)i] != null)
						    {
						        ok = this.UsbExpReceives[(int)i].ToXml( ref subNode , "UsbExpReceives" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// Each call gets index i rather than a running tally of written entries, so
          			// null slots leave gaps in the indexes handed out.
          			xmlNode.SetAttributeValue( "_UsbExpTransmitsCount" , this._UsbExpTransmitsCount );
					if( this._UsbExpTransmitsCount > 0 )
					{
						XElement subNode = new XElement( "UsbExpTransmits" );
                        for (uint i = 0; i < _UsbExpTransmitsCount; i++)
						{
						    if (this.UsbExpTransmits[(int)i] != null)
						    {
						        ok = this.UsbExpTransmits[(int)i].ToXml( ref subNode , "UsbExpTransmits" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// TBluetoothReceives begins four related sections, written as
          			// TBluetoothReceives, TBluetoothTransmits, BluetoothReceives and
          			// BluetoothTransmits.
          			xmlNode.SetAttributeValue( "_TBluetoothReceivesCount" , this._TBluetoothReceivesCount );
					if( this._TBluetoothReceivesCount > 0 )
					{
						XElement subNode = new XElement( "TBluetoothReceives" );
                        for (uint i = 0; i < _TBluetoothReceivesCount; i++)
						{
						    if (this.TBluetoothReceives[(int)i] != null)
						    {
						        ok = this.TBluetoothReceives[(int)i].ToXml( ref subNode , "TBluetoothReceives" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// A TBluetoothTransmits count of 3 with a failure at index 0 returns false
          			// before indexes 1 and 2 are read.
          			xmlNode.SetAttributeValue( "_TBluetoothTransmitsCount" , this._TBluetoothTransmitsCount );
					if( this._TBluetoothTransmitsCount > 0 )
					{
						XElement subNode = new XElement( "TBluetoothTransmits" );
                        for (uint i = 0; i < _TBluetoothTransmitsCount; i++)
						{
						    if (this.TBluetoothTransmits[(int)i] != null)
						    {
						        ok = this.TBluetoothTransmits[(int)i].ToXml( ref subNode , "TBluetoothTransmits" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// The container is added only after the loop finishes, so the caller gets
          			// either every non-null BluetoothReceives entry or no config at all.
          			xmlNode.SetAttributeValue( "_BluetoothReceivesCount" , this._BluetoothReceivesCount );
					if( this._BluetoothReceivesCount > 0 )
					{
						XElement subNode = new XElement( "BluetoothReceives" );
                        for (uint i = 0; i < _BluetoothReceivesCount; i++)
						{
						    if (this.BluetoothReceives[(int)i] != null)
						    {
						        ok = this.BluetoothReceives[(int)i].ToXml( ref subNode , "BluetoothReceives" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// The count attribute is set before the loop, so an aborted loop has already
          			// written it on xmlNode, but xmlNode is discarded along with the failure.
          			xmlNode.SetAttributeValue( "_BluetoothTransmitsCount" , this._BluetoothTransmitsCount );
					if( this._BluetoothTransmitsCount > 0 )
					{
						XElement subNode = new XElement( "BluetoothTransmits" );
                        for (uint i = 0; i < _BluetoothTransmitsCount; i++)
						{
						    if (this.BluetoothTransmits[(int)i] != null)
						    {
						        ok = this.BluetoothTransmits[(int)i].ToXml( ref subNode , "BluetoothTransmits" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// BMACTMicrophones and BMACTSpeakers form a pair, separate from the BMACTH
          			// sections written earlier.
          			xmlNode.SetAttributeValue( "_BMACTMicrophonesCount" , this._BMACTMicrophonesCount );
					if( this._BMACTMicrophonesCount > 0 )
					{
						XElement subNode = new XElement( "BMACTMicrophones" );
                        for (uint i = 0; i < _BMACTMicrophonesCount; i++)
						{
						    if (this.BMACTMicrophones[(int)i] != null)
						    {
						        ok = this.BMACTMicrophones[(int)i].ToXml( ref subNode , "BMACTMicrophones" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// With _BMACTSpeakersCount = 2 both slots are read, BMACTSpeakers[0] first and
          			// then BMACTSpeakers[1].
          			xmlNode.SetAttributeValue( "_BMACTSpeakersCount" , this._BMACTSpeakersCount );
					if( this._BMACTSpeakersCount > 0 )
					{
						XElement subNode = new XElement( "BMACTSpeakers" );
                        for (uint i = 0; i < _BMACTSpeakersCount; i++)
						{
						    if (this.BMACTSpeakers[(int)i] != null)
						    {
						        ok = this.BMACTSpeakers[(int)i].ToXml( ref subNode , "BMACTSpeakers" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// Each MixerBlocks entry's ToXml is called with the name "MixerBlocks" and its
          			// slot number, once for each non-null slot.
          			xmlNode.SetAttributeValue( "_MixerBlocksCount" , this._MixerBlocksCount );
					if( this._MixerBlocksCount > 0 )
					{
						XElement subNode = new XElement( "MixerBlocks" );
                        for (uint i = 0; i < _MixerBlocksCount; i++)
						{
						    if (this.MixerBlocks[(int)i] != null)
						    {
						        ok = this.MixerBlocks[(int)i].ToXml( ref subNode , "MixerBlocks" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// ComponentBoxes sits between MixerBlocks and BMA360Microphones in the output
          			// order.
          			xmlNode.SetAttributeValue( "_ComponentBoxesCount" , this._ComponentBoxesCount );
					if( this._ComponentBoxesCount > 0 )
					{
						XElement subNode = new XElement( "ComponentBoxes" );
                        for (uint i = 0; i < _ComponentBoxesCount; i++)
						{
						    if (this.ComponentBoxes[(int)i] != null)
						    {
						        ok = this.ComponentBoxes[(int)i].ToXml( ref subNode , "ComponentBoxes" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// BMA360Microphones begins the BMA360 sections; the Dante variants and
          			// BMA360DAECReference are written later as separate sections.
          			xmlNode.SetAttributeValue( "_BMA360MicrophonesCount" , this._BMA360MicrophonesCount );
					if( this._BMA360MicrophonesCount > 0 )
					{
						XElement subNode = new XElement( "BMA360Microphones" );
                        for (uint i = 0; i < _BMA360MicrophonesCount; i++)
						{
						    if (this.BMA360Microphones[(int)i] != null)
						    {
						        ok = this.BMA360Microphones[(int)i].ToXml( ref subNode , "BMA360Microphones" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// A zero BMA360Speakers count writes _BMA360SpeakersCount="0" and moves
          			// straight on to CTKBeamformingMicrophones.
          			xmlNode.SetAttributeValue( "_BMA360SpeakersCount" , this._BMA360SpeakersCount );
					if( this._BMA360SpeakersCount > 0 )
					{
						XElement subNode = new XElement( "BMA360Speakers" );
                        for (uint i = 0; i < _BMA360SpeakersCount; i++)
						{
						    if (this.BMA360Speakers[(int)i] != null)
						    {
						        ok = this.BMA360Speakers[(int)i].ToXml( ref subNode , "BMA360Speakers" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// A CTKBeamformingMicrophones count of 10 with every entry set gives ten calls
          			// with indexes 0 to 9.
          			xmlNode.SetAttributeValue( "_CTKBeamformingMicrophonesCount" , this._CTKBeamformingMicrophonesCount );
					if( this._CTKBeamformingMicrophonesCount > 0 )
					{
						XElement subNode = new XElement( "CTKBeamformingMicrophones" );
                        for (uint i = 0; i < _CTKBeamformingMicrophonesCount; i++)
						{
						    if (this.CTKBeamformingMicrophones[(int)i] != null)
						    {
						        ok = this.CTKBeamformingMicrophones[(int)i].ToXml( ref subNode , "CTKBeamformingMicrophones" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// The name passed to each entry is the singular CTKSpeakerOutput, matching its
          			// container, and differs from the plural SpeakerOutputs used earlier.
          			xmlNode.SetAttributeValue( "_CTKSpeakerOutputCount" , this._CTKSpeakerOutputCount );
					if( this._CTKSpeakerOutputCount > 0 )
					{
						XElement subNode = new XElement( "CTKSpeakerOutput" );
                        for (uint i = 0; i < _CTKSpeakerOutputCount; i++)
						{
						    if (this.CTKSpeakerOutput[(int)i] != null)
						    {
						        ok = this.CTKSpeakerOutput[(int)i].ToXml( ref subNode , "CTKSpeakerOutput" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// The method's result depends on every VoiceLifts entry succeeding, as it does
          			// for every other section.
          			xmlNode.SetAttributeValue( "_VoiceLiftsCount" , this._VoiceLiftsCount );
					if( this._VoiceLiftsCount > 0 )
					{
						XElement subNode = new XElement( "VoiceLifts" );
                        for (uint i = 0; i < _VoiceLiftsCount; i++)
						{
						    if (this.VoiceLifts[(int)i] != null)
						    {
						        ok = this.VoiceLifts[(int)i].ToXml( ref subNode , "VoiceLifts" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// BMA360DanteMicrophones is written separately from BMA360Microphones, so the
          			// two collections never share a container.
          			xmlNode.SetAttributeValue( "_BMA360DanteMicrophonesCount" , this._BMA360DanteMicrophonesCount );
					if( this._BMA360DanteMicrophonesCount > 0 )
					{
						XElement subNode = new XElement( "BMA360DanteMicrophones" );
                        for (uint i = 0; i < _BMA360DanteMicrophonesCount; i++)
						{
						    if (this.BMA360DanteMicrophones[(int)i] != null)
						    {
						        ok = this.BMA360DanteMicrophones[(int)i].ToXml( ref subNode , "BMA360DanteMicrophones" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// A count of 2 with index 1 failing returns false after index 0 was already
          			// written into a container that is then dropped.
          			xmlNode.SetAttributeValue( "_BMA360DanteSpeakersCount" , this._BMA360DanteSpeakersCount );
					if( this._BMA360DanteSpeakersCount > 0 )
					{
						XElement subNode = new XElement( "BMA360DanteSpeakers" );
                        for (uint i = 0; i < _BMA360DanteSpeakersCount; i++)
						{
						    if (this.BMA360DanteSpeakers[(int)i] != null)
						    {
						        ok = this.BMA360DanteSpeakers[(int)i].ToXml( ref subNode , "BMA360DanteSpeakers" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// A positive SignalGenerators count with nulls at every index leaves ok
          			// unchanged from the previous section, so the method carries on.
          			xmlNode.SetAttributeValue( "_SignalGeneratorsCount" , this._SignalGeneratorsCount );
					if( this._SignalGeneratorsCount > 0 )
					{
						XElement subNode = new XElement( "SignalGenerators" );
                        for (uint i = 0; i < _SignalGeneratorsCount; i++)
						{
						    if (this.SignalGenerators[(int)i] != null)
						    {
						        ok = this.SignalGenerators[(int)i].ToXml( ref subNode , "SignalGenerators" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// The singular name Camera is used both for the container and for each entry's
          			// name; with _CameraCount = 1 only Camera[0] is read.
          			xmlNode.SetAttributeValue( "_CameraCount" , this._CameraCount );
					if( this._CameraCount > 0 )
					{
						XElement subNode = new XElement( "Camera" );
                        for (uint i = 0; i < _CameraCount; i++)
						{
						    if (this.Camera[(int)i] != null)
						    {
						        ok = this.Camera[(int)i].ToXml( ref subNode , "Camera" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}
          			// BMA360DAECReference is the last collection section; after it only the
          			// preserved unknown elements are added.
          			xmlNode.SetAttributeValue( "_BMA360DAECReferenceCount" , this._BMA360DAECReferenceCount );
					if( this._BMA360DAECReferenceCount > 0 )
					{
						XElement subNode = new XElement( "BMA360DAECReference" );
                        for (uint i = 0; i < _BMA360DAECReferenceCount; i++)
						{
						    if (this.BMA360DAECReference[(int)i] != null)
						    {
						        ok = this.BMA360DAECReference[(int)i].ToXml( ref subNode , "BMA360DAECReference" , i);
                                if(!ok)
                                {
                                    return ok;
                                }
						    }
					    }

						xmlNode.Add( subNode );
					}

                    // Child nodes kept in _UnknownNodes are appended after all the containers.
                    // OfType<XElement>() drops text, comment and other non-element nodes, so only
                    // elements are replayed.
                    foreach (XElement xElement in this._UnknownNodes.OfType<XElement>())
                    {
                        // If a stored element already has a parent, XContainer.Add inserts a copy
                        // rather than moving it, so the stored node stays where it is.
                        xmlNode.Add(xElement);
                    }
                    
                    // The config element reaches rootNode only here, after every section has
                    // succeeded; each earlier return leaves rootNode without anything from this
                    // method.
                    rootNode.Add(xmlNode);
            }
            catch ( ArgumentException )
            {
                // An ArgumentException raised anywhere while the subtree is built becomes a false
                // result; exceptions of other types are not caught and reach the caller.
                ok = false;
            }
            // ok is true here only when its last assignment was true, which on the normal path
            // means the base call and every entry call succeeded.
            return ok;
        }
        #endregion
    }

    #endregion
}
