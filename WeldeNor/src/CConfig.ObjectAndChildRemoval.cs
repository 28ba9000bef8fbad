/*
 * Prunes CConfig's array-valued collections of every entry that matches a given CLocationID or
 * sits under it, and passes the call on to the entries it keeps. The base class's removal runs
 * first. The collections are then walked one after another with the same three-way rule: drop an
 * entry whose ID is equal, drop one that shares the leading nodes unless exactMatch is set, and
 * otherwise recurse into it. A single local flag records whether the current collection lost a
 * slot, and only then is that array rebuilt without its nulls. A few collections are only recursed
 * into and never shrink here, and the room location is reset on an exact match.
 */
using System;
using System.Xml.Schema;
using System.ComponentModel;
using ICSharpCode.SharpZipLib.Zip;
using System.Linq;
using WeldeNor;




namespace WeldeNor
{
	public partial class CConfig : CBaseObject, INotifyPropertyChanged
	{		

		/// <summary>
		/// Removes from this configuration the entries whose LocationID equals locationid or, when
		/// exactMatch is false, shares its leading nodes, and forwards the same arguments to each
		/// entry it keeps. Every array and every element must be non-null, because Length,
		/// LocationID and IDNode are read without checks. The rebuild after each collection keeps
		/// the nulls this method writes from staying in the arrays for the next call.
		/// </summary>
		public override  void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
		{
			// A null ID returns at once, before the base call, so neither base state nor any
			// collection changes.
			if (locationid == null)
			{
				return;
			}
			// The base class's own removal completes before any collection here is touched.
			base.RemoveObjectAndChildren(locationid, exactMatch);

			// Set when the current collection has had at least one slot nulled. It decides whether
			// that array is rebuilt and is cleared before the next collection.
			bool shouldFilter = false;

			// Each entry gets one of three outcomes: an equal ID is nulled, a leading-node match
			// is nulled when exactMatch is false, and anything else is kept and receives the call
			// so it can prune its own children.
			for (int i = 0; i < Microphones.Length; i++)
			{
				// Equality is whatever CLocationID.Equals defines. A match is nulled without
				// recursing into it, so its children are discarded together with it.
				if (Microphones[i].LocationID.Equals(locationid))
				{
					Microphones[i] = null;
					shouldFilter = true;
				}
				else
				{
					// Starts true and stays true unless one of the compared leading nodes differs.
					bool isParent = true;
					// Taking the shorter node count keeps index j valid for both IDs, so an entry
					// deeper than locationid and one shallower are tested alike. For IDNode
					// lengths 4 and 3, len is 3.
					var len = Math.Min(Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					// Only indices 0 to len-2 are compared. For an entry [A,B,C] and locationid
					// [A,B,D], len is 3 and nodes 0 and 1 match, so isParent stays true. When the
					// shorter ID has one node or none, the body never runs and isParent keeps its
					// starting value.
					for (int j = 0; j < len - 1; j++)
					{
						// Nodes are compared with their own Equals, and the first mismatch ends
						// the loop, since one differing node already settles the outcome.
						if (!(Microphones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					// With exactMatch true, a leading-node match is not enough and the entry goes
					// to the recursive branch. With it false, the whole entry is dropped without
					// visiting its children.
					if (isParent && !exactMatch)
					{
						Microphones[i] = null;
						shouldFilter = true;
					}
					else
					{
						// Kept entries receive the same ID and flag, handing anything nested
						// inside them to their own RemoveObjectAndChildren.
						Microphones[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			// Rebuilding only when a slot was nulled leaves an untouched collection's property
			// unassigned and avoids allocating a new array.
			if (shouldFilter)
			{
				// The query keeps the order of the surviving entries. For [m0, null, m2] the
				// result is the two-element array [m0, m2].
				Microphones = (from x in Microphones where x != null select x).ToArray();
			}
			// Cleared so that the next collection's rebuild depends only on its own removals.
			shouldFilter = false;

			// TelcoReceives takes the same three outcomes. An entry [A,B] against locationid [A,B]
			// takes the equal branch, while [X,B] compares only node 0, finds X differs from A,
			// and is recursed into instead.
			for (int i = 0; i < TelcoReceives.Length; i++)
			{
				if (TelcoReceives[i].LocationID.Equals(locationid))
				{
					TelcoReceives[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(TelcoReceives[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(TelcoReceives[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						TelcoReceives[i] = null;
						shouldFilter = true;
					}
					else
					{
						TelcoReceives[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				TelcoReceives = (from x in TelcoReceives where x != null select x).ToArray();
			}
			shouldFilter = false;

			// Nulling a slot does not resize the array, so Length is fixed while this loop runs
			// and no TelcoTransmits entry is skipped, even when several are removed.
			for (int i = 0; i < TelcoTransmits.Length; i++)
			{
				if (TelcoTransmits[i].LocationID.Equals(locationid))
				{
					TelcoTransmits[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(TelcoTransmits[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(TelcoTransmits[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						TelcoTransmits[i] = null;
						shouldFilter = true;
					}
					else
					{
						TelcoTransmits[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				TelcoTransmits = (from x in TelcoTransmits where x != null select x).ToArray();
			}
			shouldFilter = false;

			// With exactMatch true, only a VoipTransmits entry whose whole ID equals locationid is
			// nulled. Every other entry, including those sharing leading nodes, falls through to
			// the recursive call.
			for (int i = 0; i < VoipTransmits.Length; i++)
			{
				if (VoipTransmits[i].LocationID.Equals(locationid))
				{
					VoipTransmits[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(VoipTransmits[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(VoipTransmits[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						VoipTransmits[i] = null;
						shouldFilter = true;
					}
					else
					{
						VoipTransmits[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				VoipTransmits = (from x in VoipTransmits where x != null select x).ToArray();
			}
			shouldFilter = false;

			// When locationid has two nodes, len is at most 2, so at most node 0 of each
			// UsbTransmits entry is compared. An entry [A,Q,R] against [A,B] therefore counts as a
			// leading-node match.
			for (int i = 0; i < UsbTransmits.Length; i++)
			{
				if (UsbTransmits[i].LocationID.Equals(locationid))
				{
					UsbTransmits[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(UsbTransmits[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(UsbTransmits[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						UsbTransmits[i] = null;
						shouldFilter = true;
					}
					else
					{
						UsbTransmits[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				UsbTransmits = (from x in UsbTransmits where x != null select x).ToArray();
			}
			shouldFilter = false;

			// A nulled ProcBlocks entry is not recursed into, so whatever it contains is discarded
			// with it rather than pruned level by level.
			for (int i = 0; i < ProcBlocks.Length; i++)
			{
				if (ProcBlocks[i].LocationID.Equals(locationid))
				{
					ProcBlocks[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(ProcBlocks[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(ProcBlocks[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						ProcBlocks[i] = null;
						shouldFilter = true;
					}
					else
					{
						ProcBlocks[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				ProcBlocks = (from x in ProcBlocks where x != null select x).ToArray();
			}
			shouldFilter = false;

			// For a fader with ID [A,B,C,D] and locationid [A,B], len is 2 and only node 0 is
			// compared before exactMatch decides between removal and recursion.
			for (int i = 0; i < Faders.Length; i++)
			{
				if (Faders[i].LocationID.Equals(locationid))
				{
					Faders[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(Faders[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(Faders[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						Faders[i] = null;
						shouldFilter = true;
					}
					else
					{
						Faders[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				Faders = (from x in Faders where x != null select x).ToArray();
			}
			shouldFilter = false;

			// The equality test runs before the prefix test, so a UsbReceives entry equal to
			// locationid is removed even when exactMatch is true. The prefix test is reached only
			// for unequal IDs.
			for (int i = 0; i < UsbReceives.Length; i++)
			{
				if (UsbReceives[i].LocationID.Equals(locationid))
				{
					UsbReceives[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(UsbReceives[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(UsbReceives[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						UsbReceives[i] = null;
						shouldFilter = true;
					}
					else
					{
						UsbReceives[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				UsbReceives = (from x in UsbReceives where x != null select x).ToArray();
			}
			shouldFilter = false;

			// The inner loop stops at the first differing node. For a VoipReceives entry [X,B,C]
			// against [A,B,C], a single comparison runs before the entry is recursed into.
			for (int i = 0; i < VoipReceives.Length; i++)
			{
				if (VoipReceives[i].LocationID.Equals(locationid))
				{
					VoipReceives[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(VoipReceives[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(VoipReceives[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						VoipReceives[i] = null;
						shouldFilter = true;
					}
					else
					{
						VoipReceives[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				VoipReceives = (from x in VoipReceives where x != null select x).ToArray();
			}
			shouldFilter = false;

			// A kept Outputs entry receives exactMatch unchanged, so nested levels make the same
			// choice between exact-only removal and leading-node removal.
			for (int i = 0; i < Outputs.Length; i++)
			{
				if (Outputs[i].LocationID.Equals(locationid))
				{
					Outputs[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(Outputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(Outputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						Outputs[i] = null;
						shouldFilter = true;
					}
					else
					{
						Outputs[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				Outputs = (from x in Outputs where x != null select x).ToArray();
			}
			shouldFilter = false;

			// shouldFilter is false when TUsbTransmits starts because the previous block ends by
			// clearing it. Only removals from this array can trigger its rebuild.
			for (int i = 0; i < TUsbTransmits.Length; i++)
			{
				if (TUsbTransmits[i].LocationID.Equals(locationid))
				{
					TUsbTransmits[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(TUsbTransmits[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(TUsbTransmits[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						TUsbTransmits[i] = null;
						shouldFilter = true;
					}
					else
					{
						TUsbTransmits[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				TUsbTransmits = (from x in TUsbTransmits where x != null select x).ToArray();
			}
			shouldFilter = false;

			// If no TUsbReceives entry matches, each one is recursed into and the property is not
			// reassigned, because the flag stays false.
			for (int i = 0; i < TUsbReceives.Length; i++)
			{
				if (TUsbReceives[i].LocationID.Equals(locationid))
				{
					TUsbReceives[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(TUsbReceives[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(TUsbReceives[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						TUsbReceives[i] = null;
						shouldFilter = true;
					}
					else
					{
						TUsbReceives[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				TUsbReceives = (from x in TUsbReceives where x != null select x).ToArray();
			}
			shouldFilter = false;

			// GatingGroups entries are never compared or nulled here. Each one only receives the
			// call, so this method keeps every gating group whatever its ID and leaves any pruning
			// to the entry.
			for (int i = 0; i < GatingGroups.Length; i++)
			{
				GatingGroups[i].RemoveObjectAndChildren(locationid, exactMatch);
			}

			if (shouldFilter)
			{
				GatingGroups = (from x in GatingGroups where x != null select x).ToArray();
			}
			shouldFilter = false;

			// Two SpeakerOutputs entries with the same ID are both nulled, because the loop checks
			// every index instead of stopping at the first match.
			for (int i = 0; i < SpeakerOutputs.Length; i++)
			{
				if (SpeakerOutputs[i].LocationID.Equals(locationid))
				{
					SpeakerOutputs[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(SpeakerOutputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(SpeakerOutputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						SpeakerOutputs[i] = null;
						shouldFilter = true;
					}
					else
					{
						SpeakerOutputs[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				SpeakerOutputs = (from x in SpeakerOutputs where x != null select x).ToArray();
			}
			shouldFilter = false;

			// An empty BMA2Microphones array runs the loop zero times, leaves the flag false and
			// skips the rebuild, so it passes through unchanged.
			for (int i = 0; i < BMA2Microphones.Length; i++)
			{
				if (BMA2Microphones[i].LocationID.Equals(locationid))
				{
					BMA2Microphones[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(BMA2Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(BMA2Microphones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						BMA2Microphones[i] = null;
						shouldFilter = true;
					}
					else
					{
						BMA2Microphones[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				BMA2Microphones = (from x in BMA2Microphones where x != null select x).ToArray();
			}
			shouldFilter = false;

			// Every KBMA2Microphones slot must hold an object, since LocationID is read on it
			// directly. The rebuild after this loop is what removes the nulls written here.
			for (int i = 0; i < KBMA2Microphones.Length; i++)
			{
				if (KBMA2Microphones[i].LocationID.Equals(locationid))
				{
					KBMA2Microphones[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(KBMA2Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(KBMA2Microphones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						KBMA2Microphones[i] = null;
						shouldFilter = true;
					}
					else
					{
						KBMA2Microphones[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				KBMA2Microphones = (from x in KBMA2Microphones where x != null select x).ToArray();
			}
			shouldFilter = false;

			// For an AuxReceive entry [A,B] and a longer locationid [A,B,C,D], len is 2 and node 0
			// matches, so with exactMatch false the shallower entry is removed as well.
			for (int i = 0; i < AuxReceive.Length; i++)
			{
				if (AuxReceive[i].LocationID.Equals(locationid))
				{
					AuxReceive[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(AuxReceive[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(AuxReceive[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						AuxReceive[i] = null;
						shouldFilter = true;
					}
					else
					{
						AuxReceive[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				AuxReceive = (from x in AuxReceive where x != null select x).ToArray();
			}
			shouldFilter = false;

			// Each unequal AuxTransmit entry also has its IDNode array read, so an entry whose
			// LocationID or IDNode is null throws a NullReferenceException before any decision is
			// made.
			for (int i = 0; i < AuxTransmit.Length; i++)
			{
				if (AuxTransmit[i].LocationID.Equals(locationid))
				{
					AuxTransmit[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(AuxTransmit[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(AuxTransmit[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						AuxTransmit[i] = null;
						shouldFilter = true;
					}
					else
					{
						AuxTransmit[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				AuxTransmit = (from x in AuxTransmit where x != null select x).ToArray();
			}
			shouldFilter = false;

			// If every HuddleMicrophone entry is removed, the rebuild yields an empty array rather
			// than null, and later calls loop over it zero times.
			for (int i = 0; i < HuddleMicrophone.Length; i++)
			{
				if (HuddleMicrophone[i].LocationID.Equals(locationid))
				{
					HuddleMicrophone[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(HuddleMicrophone[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(HuddleMicrophone[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						HuddleMicrophone[i] = null;
						shouldFilter = true;
					}
					else
					{
						HuddleMicrophone[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				HuddleMicrophone = (from x in HuddleMicrophone where x != null select x).ToArray();
			}
			shouldFilter = false;

			// The call passed to a kept HuddleOutput entry carries the full locationid, not a
			// trimmed suffix, so the entry compares against the same absolute ID.
			for (int i = 0; i < HuddleOutput.Length; i++)
			{
				if (HuddleOutput[i].LocationID.Equals(locationid))
				{
					HuddleOutput[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(HuddleOutput[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(HuddleOutput[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						HuddleOutput[i] = null;
						shouldFilter = true;
					}
					else
					{
						HuddleOutput[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				HuddleOutput = (from x in HuddleOutput where x != null select x).ToArray();
			}
			shouldFilter = false;

			// HuddleLineInput entries are visited in index order, and the rebuilt array keeps that
			// order: removing index 1 of [i0,i1,i2,i3] gives [i0,i2,i3].
			for (int i = 0; i < HuddleLineInput.Length; i++)
			{
				if (HuddleLineInput[i].LocationID.Equals(locationid))
				{
					HuddleLineInput[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(HuddleLineInput[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(HuddleLineInput[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						HuddleLineInput[i] = null;
						shouldFilter = true;
					}
					else
					{
						HuddleLineInput[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				HuddleLineInput = (from x in HuddleLineInput where x != null select x).ToArray();
			}
			shouldFilter = false;

			// len is recomputed for each HuddleSpeakerOutput entry, so entries of different ID
			// depths are each compared over their own overlap with locationid.
			for (int i = 0; i < HuddleSpeakerOutput.Length; i++)
			{
				if (HuddleSpeakerOutput[i].LocationID.Equals(locationid))
				{
					HuddleSpeakerOutput[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(HuddleSpeakerOutput[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(HuddleSpeakerOutput[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						HuddleSpeakerOutput[i] = null;
						shouldFilter = true;
					}
					else
					{
						HuddleSpeakerOutput[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				HuddleSpeakerOutput = (from x in HuddleSpeakerOutput where x != null select x).ToArray();
			}
			shouldFilter = false;

			// Crosspoints entries are only recursed into. None is nulled here, whatever its ID.
			for (int i = 0; i < Crosspoints.Length; i++)
			{
				Crosspoints[i].RemoveObjectAndChildren(locationid, exactMatch);
			}

			if (shouldFilter)
			{
				Crosspoints = (from x in Crosspoints where x != null select x).ToArray();
			}
			shouldFilter = false;

			// An equal HuddleProcBlock ID skips the node comparison entirely, because the branch
			// holding it runs only for unequal IDs.
			for (int i = 0; i < HuddleProcBlock.Length; i++)
			{
				if (HuddleProcBlock[i].LocationID.Equals(locationid))
				{
					HuddleProcBlock[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(HuddleProcBlock[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(HuddleProcBlock[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						HuddleProcBlock[i] = null;
						shouldFilter = true;
					}
					else
					{
						HuddleProcBlock[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				HuddleProcBlock = (from x in HuddleProcBlock where x != null select x).ToArray();
			}
			shouldFilter = false;

			// With exactMatch false and locationid [A,B,C], a BMACTHMicrophones entry [A,B,Z]
			// compares nodes 0 and 1. Both match, so the entry is removed.
			for (int i = 0; i < BMACTHMicrophones.Length; i++)
			{
				if (BMACTHMicrophones[i].LocationID.Equals(locationid))
				{
					BMACTHMicrophones[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(BMACTHMicrophones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(BMACTHMicrophones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						BMACTHMicrophones[i] = null;
						shouldFilter = true;
					}
					else
					{
						BMACTHMicrophones[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				BMACTHMicrophones = (from x in BMACTHMicrophones where x != null select x).ToArray();
			}
			shouldFilter = false;

			// With exactMatch true, the same [A,B,Z] entry in BMACTHSpeakerOutputs is kept and
			// recursed into, since only full equality removes entries in that mode.
			for (int i = 0; i < BMACTHSpeakerOutputs.Length; i++)
			{
				if (BMACTHSpeakerOutputs[i].LocationID.Equals(locationid))
				{
					BMACTHSpeakerOutputs[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(BMACTHSpeakerOutputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(BMACTHSpeakerOutputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						BMACTHSpeakerOutputs[i] = null;
						shouldFilter = true;
					}
					else
					{
						BMACTHSpeakerOutputs[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				BMACTHSpeakerOutputs = (from x in BMACTHSpeakerOutputs where x != null select x).ToArray();
			}
			shouldFilter = false;

			// FVLines entries are only recursed into, so this method drops none of them from the
			// array.
			for (int i = 0; i < FVLines.Length; i++)
			{
				FVLines[i].RemoveObjectAndChildren(locationid, exactMatch);
			}

			if (shouldFilter)
			{
				FVLines = (from x in FVLines where x != null select x).ToArray();
			}
			shouldFilter = false;

			// The room ID is cleared only on exact equality. No prefix test applies, so exactMatch
			// has no effect on it. It is replaced by a new CLocationID rather than null, so it
			// stays a non-null instance.
			if (RoomLocationID.Equals(locationid))
			{
				RoomLocationID = new CLocationID();
			}

			// Like the other recursion-only collections, Groups keeps its length here. Any change
			// happens inside each group's own call.
			for (int i = 0; i < Groups.Length; i++)
			{
				Groups[i].RemoveObjectAndChildren(locationid, exactMatch);
			}

			if (shouldFilter)
			{
				Groups = (from x in Groups where x != null select x).ToArray();
			}
			shouldFilter = false;

			// AnalogIOs restart the three-outcome rule with a cleared flag. The room reset just
			// before does not touch shouldFilter, so it cannot trigger a rebuild here.
			for (int i = 0; i < AnalogIOs.Length; i++)
			{
				if (AnalogIOs[i].LocationID.Equals(locationid))
				{
					AnalogIOs[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(AnalogIOs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(AnalogIOs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						AnalogIOs[i] = null;
						shouldFilter = true;
					}
					else
					{
						AnalogIOs[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				// With five AnalogIOs entries of which two were nulled, the query returns a new
				// three-element array holding the other three in their original order.
				AnalogIOs = (from x in AnalogIOs where x != null select x).ToArray();
			}
			shouldFilter = false;

			// A DanteInputs match found at index 0 does not end the loop. Later indices are still
			// checked, and each is either removed or recursed into.
			for (int i = 0; i < DanteInputs.Length; i++)
			{
				if (DanteInputs[i].LocationID.Equals(locationid))
				{
					DanteInputs[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(DanteInputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(DanteInputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						DanteInputs[i] = null;
						shouldFilter = true;
					}
					else
					{
						DanteInputs[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				DanteInputs = (from x in DanteInputs where x != null select x).ToArray();
			}
			shouldFilter = false;

			// When locationid is a one-node ID, len is at most 1 for each HDMIInputs entry, so the
			// inner loop never runs and isParent stays true for each unequal entry.
			for (int i = 0; i < HDMIInputs.Length; i++)
			{
				if (HDMIInputs[i].LocationID.Equals(locationid))
				{
					HDMIInputs[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(HDMIInputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(HDMIInputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						HDMIInputs[i] = null;
						shouldFilter = true;
					}
					else
					{
						HDMIInputs[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				HDMIInputs = (from x in HDMIInputs where x != null select x).ToArray();
			}
			shouldFilter = false;

			// Whether an HDMIOutputs entry is kept depends only on its own ID and the flag, not on
			// which entries earlier collections lost.
			for (int i = 0; i < HDMIOutputs.Length; i++)
			{
				if (HDMIOutputs[i].LocationID.Equals(locationid))
				{
					HDMIOutputs[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(HDMIOutputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(HDMIOutputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						HDMIOutputs[i] = null;
						shouldFilter = true;
					}
					else
					{
						HDMIOutputs[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				HDMIOutputs = (from x in HDMIOutputs where x != null select x).ToArray();
			}
			shouldFilter = false;

			// AECBlocks entries sharing locationid's leading nodes are dropped whole when
			// exactMatch is false. The recursive call is used only when a node differs or
			// exactMatch is true.
			for (int i = 0; i < AECBlocks.Length; i++)
			{
				if (AECBlocks[i].LocationID.Equals(locationid))
				{
					AECBlocks[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(AECBlocks[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(AECBlocks[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						AECBlocks[i] = null;
						shouldFilter = true;
					}
					else
					{
						AECBlocks[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				AECBlocks = (from x in AECBlocks where x != null select x).ToArray();
			}
			shouldFilter = false;

			// The rebuild runs once after the loop rather than per removal, so removing three
			// OutputProcBlocks entries still produces a single new array.
			for (int i = 0; i < OutputProcBlocks.Length; i++)
			{
				if (OutputProcBlocks[i].LocationID.Equals(locationid))
				{
					OutputProcBlocks[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(OutputProcBlocks[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(OutputProcBlocks[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						OutputProcBlocks[i] = null;
						shouldFilter = true;
					}
					else
					{
						OutputProcBlocks[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				OutputProcBlocks = (from x in OutputProcBlocks where x != null select x).ToArray();
			}
			shouldFilter = false;

			// With locationid [A,B,C] and a ZalviroProcBlocks entry [A,Y,C], Y differs from B at
			// j=1, the loop breaks, and the entry is recursed into.
			for (int i = 0; i < ZalviroProcBlocks.Length; i++)
			{
				if (ZalviroProcBlocks[i].LocationID.Equals(locationid))
				{
					ZalviroProcBlocks[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(ZalviroProcBlocks[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(ZalviroProcBlocks[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						ZalviroProcBlocks[i] = null;
						shouldFilter = true;
					}
					else
					{
						ZalviroProcBlocks[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				ZalviroProcBlocks = (from x in ZalviroProcBlocks where x != null select x).ToArray();
			}
			shouldFilter = false;

			// For a DanteOutputs entry [A,B,C] and locationid [A,B,C,D], len is 3 and nodes 0 and
			// 1 match, so exactMatch alone decides whether it is removed.
			for (int i = 0; i < DanteOutputs.Length; i++)
			{
				if (DanteOutputs[i].LocationID.Equals(locationid))
				{
					DanteOutputs[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(DanteOutputs[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(DanteOutputs[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						DanteOutputs[i] = null;
						shouldFilter = true;
					}
					else
					{
						DanteOutputs[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				DanteOutputs = (from x in DanteOutputs where x != null select x).ToArray();
			}
			shouldFilter = false;

			// Recursion happens inside the loop, before the rebuild, so StandardMicrophones
			// entries kept here have already received the call when the new array is built.
			for (int i = 0; i < StandardMicrophones.Length; i++)
			{
				if (StandardMicrophones[i].LocationID.Equals(locationid))
				{
					StandardMicrophones[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(StandardMicrophones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(StandardMicrophones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						StandardMicrophones[i] = null;
						shouldFilter = true;
					}
					else
					{
						StandardMicrophones[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				StandardMicrophones = (from x in StandardMicrophones where x != null select x).ToArray();
			}
			shouldFilter = false;

			// With exactMatch false and locationid [A,B], a VirturalReferences entry [A,C]
			// compares only node 0 and is removed.
			for (int i = 0; i < VirturalReferences.Length; i++)
			{
				if (VirturalReferences[i].LocationID.Equals(locationid))
				{
					VirturalReferences[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(VirturalReferences[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(VirturalReferences[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						VirturalReferences[i] = null;
						shouldFilter = true;
					}
					else
					{
						VirturalReferences[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				VirturalReferences = (from x in VirturalReferences where x != null select x).ToArray();
			}
			shouldFilter = false;

			// The break in D20Microphones only shortens the comparison. isParent is already false
			// at that point, so nodes after the mismatch cannot change the outcome.
			for (int i = 0; i < D20Microphones.Length; i++)
			{
				if (D20Microphones[i].LocationID.Equals(locationid))
				{
					D20Microphones[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(D20Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(D20Microphones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						D20Microphones[i] = null;
						shouldFilter = true;
					}
					else
					{
						D20Microphones[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				D20Microphones = (from x in D20Microphones where x != null select x).ToArray();
			}
			shouldFilter = false;

			// With exactMatch true, the prefix loop over UsbExpReceives still runs, but its
			// outcome cannot remove the entry, and every unequal entry is recursed into.
			for (int i = 0; i < UsbExpReceives.Length; i++)
			{
				if (UsbExpReceives[i].LocationID.Equals(locationid))
				{
					UsbExpReceives[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(UsbExpReceives[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(UsbExpReceives[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						UsbExpReceives[i] = null;
						shouldFilter = true;
					}
					else
					{
						UsbExpReceives[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				UsbExpReceives = (from x in UsbExpReceives where x != null select x).ToArray();
			}
			shouldFilter = false;

			// locationid is never modified by this method, so UsbExpTransmits is tested against
			// the same nodes the caller passed, as every collection before it was.
			for (int i = 0; i < UsbExpTransmits.Length; i++)
			{
				if (UsbExpTransmits[i].LocationID.Equals(locationid))
				{
					UsbExpTransmits[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(UsbExpTransmits[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(UsbExpTransmits[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						UsbExpTransmits[i] = null;
						shouldFilter = true;
					}
					else
					{
						UsbExpTransmits[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				UsbExpTransmits = (from x in UsbExpTransmits where x != null select x).ToArray();
			}
			shouldFilter = false;

			// Nulled TBluetoothReceives slots stay in the array until the rebuild just after the
			// loop. Nothing reads the array in between.
			for (int i = 0; i < TBluetoothReceives.Length; i++)
			{
				if (TBluetoothReceives[i].LocationID.Equals(locationid))
				{
					TBluetoothReceives[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(TBluetoothReceives[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(TBluetoothReceives[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						TBluetoothReceives[i] = null;
						shouldFilter = true;
					}
					else
					{
						TBluetoothReceives[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				TBluetoothReceives = (from x in TBluetoothReceives where x != null select x).ToArray();
			}
			shouldFilter = false;

			// A TBluetoothTransmits entry [P,Q,R] against locationid [A,B,C] stops at j=0, since P
			// differs from A, and is kept and recursed into.
			for (int i = 0; i < TBluetoothTransmits.Length; i++)
			{
				if (TBluetoothTransmits[i].LocationID.Equals(locationid))
				{
					TBluetoothTransmits[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(TBluetoothTransmits[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(TBluetoothTransmits[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						TBluetoothTransmits[i] = null;
						shouldFilter = true;
					}
					else
					{
						TBluetoothTransmits[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				TBluetoothTransmits = (from x in TBluetoothTransmits where x != null select x).ToArray();
			}
			shouldFilter = false;

			// shouldFilter is one local reused across all collections. Without the reset after a
			// block, the next collection would be rebuilt even when it lost nothing.
			for (int i = 0; i < BluetoothReceives.Length; i++)
			{
				if (BluetoothReceives[i].LocationID.Equals(locationid))
				{
					BluetoothReceives[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(BluetoothReceives[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(BluetoothReceives[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						BluetoothReceives[i] = null;
						shouldFilter = true;
					}
					else
					{
						BluetoothReceives[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				BluetoothReceives = (from x in BluetoothReceives where x != null select x).ToArray();
			}
			shouldFilter = false;

			// BluetoothTransmits slots are nulled during the loop and compacted only afterwards.
			// Removing items mid-loop would shift the later entries down and skip the entry after
			// each removal.
			for (int i = 0; i < BluetoothTransmits.Length; i++)
			{
				if (BluetoothTransmits[i].LocationID.Equals(locationid))
				{
					BluetoothTransmits[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(BluetoothTransmits[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(BluetoothTransmits[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						BluetoothTransmits[i] = null;
						shouldFilter = true;
					}
					else
					{
						BluetoothTransmits[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				BluetoothTransmits = (from x in BluetoothTransmits where x != null select x).ToArray();
			}
			shouldFilter = false;

			// Only leading nodes up to the shorter length minus one matter. A BMACTMicrophones
			// entry five nodes deep checked against a two-node locationid compares just node 0.
			for (int i = 0; i < BMACTMicrophones.Length; i++)
			{
				if (BMACTMicrophones[i].LocationID.Equals(locationid))
				{
					BMACTMicrophones[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(BMACTMicrophones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(BMACTMicrophones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						BMACTMicrophones[i] = null;
						shouldFilter = true;
					}
					else
					{
						BMACTMicrophones[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				BMACTMicrophones = (from x in BMACTMicrophones where x != null select x).ToArray();
			}
			shouldFilter = false;

			// Kept BMACTSpeakers entries keep their relative order. An entry at index 3, with one
			// earlier slot removed, sits at index 2 in the rebuilt array.
			for (int i = 0; i < BMACTSpeakers.Length; i++)
			{
				if (BMACTSpeakers[i].LocationID.Equals(locationid))
				{
					BMACTSpeakers[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(BMACTSpeakers[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(BMACTSpeakers[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						BMACTSpeakers[i] = null;
						shouldFilter = true;
					}
					else
					{
						BMACTSpeakers[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				BMACTSpeakers = (from x in BMACTSpeakers where x != null select x).ToArray();
			}
			shouldFilter = false;

			// MixerBlocks are only recursed into, so their count never changes here.
			for (int i = 0; i < MixerBlocks.Length; i++)
			{
				MixerBlocks[i].RemoveObjectAndChildren(locationid, exactMatch);
			}

			if (shouldFilter)
			{
				MixerBlocks = (from x in MixerBlocks where x != null select x).ToArray();
			}
			shouldFilter = false;

			// ComponentBoxes likewise only receive the call, so a box whose own ID equals
			// locationid is still kept in the array by this method.
			for (int i = 0; i < ComponentBoxes.Length; i++)
			{
				ComponentBoxes[i].RemoveObjectAndChildren(locationid, exactMatch);
			}

			if (shouldFilter)
			{
				ComponentBoxes = (from x in ComponentBoxes where x != null select x).ToArray();
			}
			shouldFilter = false;

			// With exactMatch false and locationid [A,B,C], entries [A,B] (len 2, node 0 compared)
			// and [A,B,C,D] (len 3, nodes 0 and 1 compared) both pass the prefix test and are
			// removed.
			for (int i = 0; i < BMA360Microphones.Length; i++)
			{
				if (BMA360Microphones[i].LocationID.Equals(locationid))
				{
					BMA360Microphones[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(BMA360Microphones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(BMA360Microphones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						BMA360Microphones[i] = null;
						shouldFilter = true;
					}
					else
					{
						BMA360Microphones[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				BMA360Microphones = (from x in BMA360Microphones where x != null select x).ToArray();
			}
			shouldFilter = false;

			// For each BMA360Speakers entry, removal and recursion are exclusive: an entry is
			// either nulled or called, never both.
			for (int i = 0; i < BMA360Speakers.Length; i++)
			{
				if (BMA360Speakers[i].LocationID.Equals(locationid))
				{
					BMA360Speakers[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(BMA360Speakers[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(BMA360Speakers[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						BMA360Speakers[i] = null;
						shouldFilter = true;
					}
					else
					{
						BMA360Speakers[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				BMA360Speakers = (from x in BMA360Speakers where x != null select x).ToArray();
			}
			shouldFilter = false;

			// With exactMatch false and locationid [A,B], CTKBeamformingMicrophones entries
			// [A,B,1] and [A,B,2] each compare only node 0, so both are removed.
			for (int i = 0; i < CTKBeamformingMicrophones.Length; i++)
			{
				if (CTKBeamformingMicrophones[i].LocationID.Equals(locationid))
				{
					CTKBeamformingMicrophones[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(CTKBeamformingMicrophones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(CTKBeamformingMicrophones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						CTKBeamformingMicrophones[i] = null;
						shouldFilter = true;
					}
					else
					{
						CTKBeamformingMicrophones[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				CTKBeamformingMicrophones = (from x in CTKBeamformingMicrophones where x != null select x).ToArray();
			}
			shouldFilter = false;

			// With exactMatch true and locationid [A,B], a CTKSpeakerOutput child [A,B,1] is kept
			// and recursed into, so only an exact [A,B] entry leaves this array.
			for (int i = 0; i < CTKSpeakerOutput.Length; i++)
			{
				if (CTKSpeakerOutput[i].LocationID.Equals(locationid))
				{
					CTKSpeakerOutput[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(CTKSpeakerOutput[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(CTKSpeakerOutput[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}

					
					if (isParent && !exactMatch)
					{
						CTKSpeakerOutput[i] = null;
						shouldFilter = true;
					}
					else
					{
						CTKSpeakerOutput[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				CTKSpeakerOutput = (from x in CTKSpeakerOutput where x != null select x).ToArray();
			}
			shouldFilter = false;

			// The rebuild's where clause keeps every non-null slot, so the new VoiceLifts array
			// differs from the old one only by the entries nulled in this loop.
			for (int i = 0; i < VoiceLifts.Length; i++)
			{
				if (VoiceLifts[i].LocationID.Equals(locationid))
				{
					VoiceLifts[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(VoiceLifts[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(VoiceLifts[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						VoiceLifts[i] = null;
						shouldFilter = true;
					}
					else
					{
						VoiceLifts[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				VoiceLifts = (from x in VoiceLifts where x != null select x).ToArray();
			}
			shouldFilter = false;

			// BMA360DanteMicrophones entries are matched by their own LocationID, not by their
			// position, so index order does not change which entries are removed.
			for (int i = 0; i < BMA360DanteMicrophones.Length; i++)
			{
				if (BMA360DanteMicrophones[i].LocationID.Equals(locationid))
				{
					BMA360DanteMicrophones[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(BMA360DanteMicrophones[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(BMA360DanteMicrophones[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						BMA360DanteMicrophones[i] = null;
						shouldFilter = true;
					}
					else
					{
						BMA360DanteMicrophones[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				BMA360DanteMicrophones = (from x in BMA360DanteMicrophones where x != null select x).ToArray();
			}
			shouldFilter = false;

			// For a locationid of depth d and a BMA360DanteSpeakers entry of depth e, the loop
			// compares min(d,e)-1 nodes. With d=3 and e=5, that is nodes 0 and 1.
			for (int i = 0; i < BMA360DanteSpeakers.Length; i++)
			{
				if (BMA360DanteSpeakers[i].LocationID.Equals(locationid))
				{
					BMA360DanteSpeakers[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(BMA360DanteSpeakers[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(BMA360DanteSpeakers[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						BMA360DanteSpeakers[i] = null;
						shouldFilter = true;
					}
					else
					{
						BMA360DanteSpeakers[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				BMA360DanteSpeakers = (from x in BMA360DanteSpeakers where x != null select x).ToArray();
			}
			shouldFilter = false;

			// A SignalGenerators entry equal to locationid is removed in both modes. For
			// locationid [A,B], an entry [A,B] goes, while [A,B,7] goes only when exactMatch is
			// false.
			for (int i = 0; i < SignalGenerators.Length; i++)
			{
				if (SignalGenerators[i].LocationID.Equals(locationid))
				{
					SignalGenerators[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(SignalGenerators[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(SignalGenerators[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						SignalGenerators[i] = null;
						shouldFilter = true;
					}
					else
					{
						SignalGenerators[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				SignalGenerators = (from x in SignalGenerators where x != null select x).ToArray();
			}
			shouldFilter = false;

			// Each Camera entry needs a LocationID whose IDNode is set, because the unequal branch
			// reads IDNode.Length before any node comparison.
			for (int i = 0; i < Camera.Length; i++)
			{
				if (Camera[i].LocationID.Equals(locationid))
				{
					Camera[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(Camera[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(Camera[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						Camera[i] = null;
						shouldFilter = true;
					}
					else
					{
						Camera[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			if (shouldFilter)
			{
				Camera = (from x in Camera where x != null select x).ToArray();
			}
			shouldFilter = false;

			// BMA360DAECReference is the last collection walked. After its rebuild the method
			// returns without resetting the flag, which is local and carries nothing into later
			// calls.
			for (int i = 0; i < BMA360DAECReference.Length; i++)
			{
				if (BMA360DAECReference[i].LocationID.Equals(locationid))
				{
					BMA360DAECReference[i] = null;
					shouldFilter = true;
				}
				else
				{
					bool isParent = true;
					var len = Math.Min(BMA360DAECReference[i].LocationID.IDNode.Length, locationid.IDNode.Length);
					for (int j = 0; j < len - 1; j++)
					{
						if (!(BMA360DAECReference[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
						{
							isParent = false;
							break;
						}
					}
	
					if (isParent && !exactMatch)
					{
						BMA360DAECReference[i] = null;
						shouldFilter = true;
					}
					else
					{
						BMA360DAECReference[i].RemoveObjectAndChildren(locationid, exactMatch);
					}
				}
			}

			// With three references of which the middle one was nulled, the final rebuild yields a
			// two-element array holding the first and the third.
			if (shouldFilter)
			{
				BMA360DAECReference = (from x in BMA360DAECReference where x != null select x).ToArray();
			}
		}
	}






}
