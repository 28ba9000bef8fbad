/*
 * Removes, from a device-properties object, every child entry whose location either equals a given
 * location or agrees with it on all the nodes they share, and passes the request down to the
 * entries that stay. After the base class's removal, each typed array is handled by the same three
 * steps. An entry whose LocationID equals the target is dropped. Otherwise its nodes are compared,
 * and it is either dropped on a prefix match or asked to remove from its own children. The array
 * is then compacted if anything was dropped. Setting exactMatch turns off the prefix rule, so only
 * equal IDs are dropped at this level and every other entry is searched recursively.
 */
using System;
using System.Linq;
namespace WeldeNor
{
    public partial class CDeviceProperties : CBaseObject, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// exactMatch defaults to false, so prefix removal is on unless the caller asks otherwise.
        /// Every element's LocationID is read with no null check, so each array must hold no null
        /// slots when this runs. The compaction steps leave the arrays in that state for the next
        /// call.
        /// </summary>
        public override void RemoveObjectAndChildren(CLocationID locationid, bool exactMatch = false)
        {
            // A null location ends the call before the base class or any array is touched, so
            // nothing is removed and no recursion happens.
            if (locationid == null) return;
            // The base class's removal runs first. Everything after it works only on the arrays
            // and the StackLocationID field handled here.
            base.RemoveObjectAndChildren(locationid, exactMatch);
            // found records whether the current array had any slot nulled. It is reset before each
            // array, so only arrays that actually lost an entry are rebuilt.
            bool found;
            found = false;
            // Equality is tested before the node comparison. An equal entry is removed whatever
            // exactMatch says, so exactMatch only changes the prefix branch below.
            for (int i = 0; i < this.KBMA2DeviceProps.Length; i++) if (this.KBMA2DeviceProps[i].LocationID.Equals(locationid))
                {
                    // The slot is nulled rather than removed, because shrinking the array inside
                    // this index loop would shift the entries not yet visited. Index i is not read
                    // again after this.
                    KBMA2DeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    // match starts true and is cleared only by a differing node. If either ID has
                    // no nodes, m is 0, the loop body never runs, and the entry counts as a match.
                    bool match;
                    match = true;
                    // Every node of the shorter ID is compared. For example, an entry with 4 nodes
                    // and a location with 3 nodes gives m = 3, so nodes 0 to 2 are compared.
                    for (int j = 0, m = Math.Min(this.KBMA2DeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.KBMA2DeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    // With target nodes [1,2,3], an entry [1,2,3,4] gives m = 3 with all nodes
                    // agreeing, so it is dropped here when exactMatch is false. An entry [1,2]
                    // gives m = 2 and also matches. An entry [1,5,3] stops at j = 1 with match
                    // false and is recursed into. A dropped entry is not recursed into.
                    if ((match) && (exactMatch == false))
                    {
                        KBMA2DeviceProps[i] = null;
                        found = true;
                    }
                    else this.KBMA2DeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // Where keeps the surviving entries in their original order, and ToArray builds a new
            // array that replaces the property, so [A, null, C] becomes [A, C]. When found is
            // false, the existing array instance is kept as it is.
            if (found) this.KBMA2DeviceProps = KBMA2DeviceProps.Where(x => x != null).ToArray();

            // found is cleared again so the BMA2DeviceProps result does not inherit a removal from
            // KBMA2DeviceProps.
            found = false;
            // BMA2DeviceProps follows the same rules: equal IDs removed, prefix matches removed
            // unless exactMatch is set, and every other entry asked to remove matches from its own
            // children.
            for (int i = 0; i < this.BMA2DeviceProps.Length; i++) if (this.BMA2DeviceProps[i].LocationID.Equals(locationid))
                {
                    BMA2DeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.BMA2DeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.BMA2DeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    // With exactMatch true, an entry that matched by prefix is not dropped. The
                    // else branch recurses into it instead, so a deeper entry with an equal ID can
                    // still be found.
                    if ((match) && (exactMatch == false))
                    {
                        BMA2DeviceProps[i] = null;
                        found = true;
                    }
                    else this.BMA2DeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // Compaction happens after the loop finishes, so the loop's index range stays equal to
            // the array length it started with.
            if (found) this.BMA2DeviceProps = BMA2DeviceProps.Where(x => x != null).ToArray();

            found = false;
            // BMA360DeviceProps is scanned the same way. The recursion passes the same locationid
            // and exactMatch to each kept entry's own RemoveObjectAndChildren.
            for (int i = 0; i < this.BMA360DeviceProps.Length; i++) if (this.BMA360DeviceProps[i].LocationID.Equals(locationid))
                {
                    BMA360DeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    // m is the shorter of the two node counts, so the comparison never indexes
                    // past the end of either IDNode array.
                    for (int j = 0, m = Math.Min(this.BMA360DeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.BMA360DeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        BMA360DeviceProps[i] = null;
                        found = true;
                    }
                    else this.BMA360DeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // Only arrays that lost an entry are reassigned here; an untouched array keeps its
            // current instance.
            if (found) this.BMA360DeviceProps = BMA360DeviceProps.Where(x => x != null).ToArray();

            found = false;
            // BMACTDeviceProps is handled with the same equality test, node-prefix test and
            // recursion as the arrays above.
            for (int i = 0; i < this.BMACTDeviceProps.Length; i++) if (this.BMACTDeviceProps[i].LocationID.Equals(locationid))
                {
                    BMACTDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    // The break ends the node comparison at the first differing node. For entry
                    // [1,4,3,9] against target [1,2,3], j = 1 differs and match stays false for
                    // the decision below.
                    for (int j = 0, m = Math.Min(this.BMACTDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.BMACTDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        BMACTDeviceProps[i] = null;
                        found = true;
                    }
                    else this.BMACTDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // The filter removes exactly the slots nulled during this loop, because the array held
            // no nulls when the loop began.
            if (found) this.BMACTDeviceProps = BMACTDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // BMACTHDeviceProps goes through the same three steps. A removed entry takes its
            // children with it, since it is not recursed into.
            for (int i = 0; i < this.BMACTHDeviceProps.Length; i++) if (this.BMACTHDeviceProps[i].LocationID.Equals(locationid))
                {
                    BMACTHDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.BMACTHDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.BMACTHDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        BMACTHDeviceProps[i] = null;
                        found = true;
                    }
                    else this.BMACTHDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // When BMACTHDeviceProps had no match, found stays false and the array is left as it
            // was.
            if (found) this.BMACTHDeviceProps = BMACTHDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // D20DeviceProps is processed the same way. Entries are visited in array order, and
            // nulling one slot does not affect the checks on the others.
            for (int i = 0; i < this.D20DeviceProps.Length; i++) if (this.D20DeviceProps[i].LocationID.Equals(locationid))
                {
                    D20DeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    // Nodes are compared with Equals on each pair at the same index, so the node
                    // order in each ID decides the match.
                    for (int j = 0, m = Math.Min(this.D20DeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.D20DeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        D20DeviceProps[i] = null;
                        found = true;
                    }
                    else this.D20DeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // Rebuilding D20DeviceProps here means the next call sees a dense array again.
            if (found) this.D20DeviceProps = D20DeviceProps.Where(x => x != null).ToArray();

            found = false;
            // GPIOExpanderDeviceProps is handled like the arrays above: equal IDs go, prefix
            // matches go unless exactMatch is set, and the rest are searched.
            for (int i = 0; i < this.GPIOExpanderDeviceProps.Length; i++) if (this.GPIOExpanderDeviceProps[i].LocationID.Equals(locationid))
                {
                    GPIOExpanderDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    // An entry whose ID has fewer nodes than the target can still match, because
                    // only the shared leading nodes are compared.
                    for (int j = 0, m = Math.Min(this.GPIOExpanderDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.GPIOExpanderDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        GPIOExpanderDeviceProps[i] = null;
                        found = true;
                    }
                    else this.GPIOExpanderDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // The compacted GPIOExpanderDeviceProps array keeps the relative order of the entries
            // that stayed.
            if (found) this.GPIOExpanderDeviceProps = GPIOExpanderDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // USBExpanderDeviceProps gets the same treatment. This array is separate from
            // USBExpanderDevProps, which is processed further down with its own loop.
            for (int i = 0; i < this.USBExpanderDeviceProps.Length; i++) if (this.USBExpanderDeviceProps[i].LocationID.Equals(locationid))
                {
                    USBExpanderDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.USBExpanderDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.USBExpanderDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        USBExpanderDeviceProps[i] = null;
                        found = true;
                    }
                    else this.USBExpanderDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // Only a loop that nulled a slot triggers the rebuild of USBExpanderDeviceProps.
            if (found) this.USBExpanderDeviceProps = USBExpanderDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // TBluetoothDeviceProps is scanned with the same equality test, prefix test and
            // recursion.
            for (int i = 0; i < this.TBluetoothDeviceProps.Length; i++) if (this.TBluetoothDeviceProps[i].LocationID.Equals(locationid))
                {
                    TBluetoothDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    // With target [2] and entry [2,7,1], m = 1 and the single shared node agrees,
                    // so the entry matches by prefix.
                    for (int j = 0, m = Math.Min(this.TBluetoothDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.TBluetoothDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        TBluetoothDeviceProps[i] = null;
                        found = true;
                    }
                    else this.TBluetoothDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // The TBluetoothDeviceProps rebuild happens once, after all its entries have been
            // checked.
            if (found) this.TBluetoothDeviceProps = TBluetoothDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // HuddleDeviceProps follows the same pattern. It is the last array handled before the
            // StackLocationID check.
            for (int i = 0; i < this.HuddleDeviceProps.Length; i++) if (this.HuddleDeviceProps[i].LocationID.Equals(locationid))
                {
                    HuddleDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.HuddleDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.HuddleDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        HuddleDeviceProps[i] = null;
                        found = true;
                    }
                    else this.HuddleDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // Like the other arrays, HuddleDeviceProps gets a new instance only when something was
            // removed.
            if (found) this.HuddleDeviceProps = HuddleDeviceProps.Where(x => x != null).ToArray();

            // StackLocationID is compared with Equals alone: there is no node-by-node prefix test
            // and exactMatch is ignored, so a stack location that only starts with the target is
            // kept. Assigning a fresh CLocationID instead of null means this Equals call still has
            // an object to run on the next time the method is called.
            if (this.StackLocationID.Equals(locationid)) this.StackLocationID = new CLocationID();

            // This is the same removal as above, applied to ZalviroDeviceProps.
            found = false;
            // Each ZalviroDeviceProps entry is checked for equality first and then by shared
            // leading nodes.
            for (int i = 0; i < this.ZalviroDeviceProps.Length; i++) if (this.ZalviroDeviceProps[i].LocationID.Equals(locationid))
                {
                    ZalviroDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    // As in every section, the node comparison runs only for entries whose
                    // LocationID did not equal the target.
                    for (int j = 0, m = Math.Min(this.ZalviroDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.ZalviroDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        ZalviroDeviceProps[i] = null;
                        found = true;
                    }
                    else this.ZalviroDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // found is local to this method and is set per array, so ZalviroDeviceProps is rebuilt
            // only for its own removals.
            if (found) this.ZalviroDeviceProps = ZalviroDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp120DeviceProps is handled with the same steps. Entries kept here have the
            // removal request passed to their own children.
            for (int i = 0; i < this.Timp120DeviceProps.Length; i++) if (this.Timp120DeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp120DeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp120DeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp120DeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        Timp120DeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp120DeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // The Timp120DeviceProps rebuild drops only the slots nulled in the loop just above.
            if (found) this.Timp120DeviceProps = Timp120DeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp012DeviceProps is a separate array from Timp120DeviceProps and is scanned on its
            // own with the same rules.
            for (int i = 0; i < this.Timp012DeviceProps.Length; i++) if (this.Timp012DeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp012DeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp012DeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp012DeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        Timp012DeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp012DeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // Reassigning Timp012DeviceProps only on a removal leaves untouched arrays as they
            // were.
            if (found) this.Timp012DeviceProps = Timp012DeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp128DeviceProps starts the run of Timp128 arrays. Each one is handled with the
            // same equality, prefix and recursion steps.
            for (int i = 0; i < this.Timp128DeviceProps.Length; i++) if (this.Timp128DeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp128DeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp128DeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp128DeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    // When exactMatch is false, a match here removes the whole entry at once,
                    // without first removing its children.
                    if ((match) && (exactMatch == false))
                    {
                        Timp128DeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp128DeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // Timp128DeviceProps is compacted after its loop, before the next array is examined.
            if (found) this.Timp128DeviceProps = Timp128DeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp128DDeviceProps goes through the same three steps as Timp128DeviceProps.
            for (int i = 0; i < this.Timp128DDeviceProps.Length; i++) if (this.Timp128DDeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp128DDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp128DDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp128DDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        Timp128DDeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp128DDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // An array whose every entry was removed becomes an empty array here, not null, so the
            // loop bounds still work on the next call.
            if (found) this.Timp128DDeviceProps = Timp128DDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp128TDeviceProps is scanned the same way: entries are removed only on equality
            // or, without exactMatch, on a shared-node match.
            for (int i = 0; i < this.Timp128TDeviceProps.Length; i++) if (this.Timp128TDeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp128TDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp128TDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp128TDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        Timp128TDeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp128TDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // The Timp128TDeviceProps rebuild follows the same order-keeping filter as the other
            // arrays.
            if (found) this.Timp128TDeviceProps = Timp128TDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp128VDeviceProps is handled with the same pattern. Recursion reaches only entries
            // that stayed at this level.
            for (int i = 0; i < this.Timp128VDeviceProps.Length; i++) if (this.Timp128VDeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp128VDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp128VDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp128VDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        Timp128VDeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp128VDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // Timp128VDeviceProps is reassigned only when found was set during its own loop.
            if (found) this.Timp128VDeviceProps = Timp128VDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp128VDDeviceProps is checked entry by entry, equality first and then shared
            // leading nodes.
            for (int i = 0; i < this.Timp128VDDeviceProps.Length; i++) if (this.Timp128VDDeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp128VDDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp128VDDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp128VDDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        Timp128VDDeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp128VDDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // The filter leaves Timp128VDDeviceProps free of null slots for the element reads in
            // later calls.
            if (found) this.Timp128VDDeviceProps = Timp128VDDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp128VTDeviceProps follows the same removal and recursion rules.
            for (int i = 0; i < this.Timp128VTDeviceProps.Length; i++) if (this.Timp128VTDeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp128VTDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    // With target [1,2,3,4] and entry [1,2,3], m = 3 and all three nodes agree, so
                    // the shorter entry matches too.
                    for (int j = 0, m = Math.Min(this.Timp128VTDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp128VTDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        Timp128VTDeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp128VTDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // Timp128VTDeviceProps keeps its instance when nothing matched.
            if (found) this.Timp128VTDeviceProps = Timp128VTDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp128VTDDeviceProps is processed the same way as the other Timp128 arrays.
            for (int i = 0; i < this.Timp128VTDDeviceProps.Length; i++) if (this.Timp128VTDDeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp128VTDDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp128VTDDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp128VTDDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        Timp128VTDDeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp128VTDDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // As elsewhere, Timp128VTDDeviceProps is compacted once, after its scan.
            if (found) this.Timp128VTDDeviceProps = Timp128VTDDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp128SRDeviceProps gets the same equality check, prefix check and recursion.
            for (int i = 0; i < this.Timp128SRDeviceProps.Length; i++) if (this.Timp128SRDeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp128SRDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp128SRDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp128SRDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    // If exactMatch is true, this branch is skipped, and even a full prefix match
                    // only leads to recursion.
                    if ((match) && (exactMatch == false))
                    {
                        Timp128SRDeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp128SRDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // Timp128SRDeviceProps is rebuilt only if one of its slots was nulled.
            if (found) this.Timp128SRDeviceProps = Timp128SRDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp128SRDDeviceProps is scanned with the same three steps.
            for (int i = 0; i < this.Timp128SRDDeviceProps.Length; i++) if (this.Timp128SRDDeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp128SRDDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp128SRDDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp128SRDDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        Timp128SRDDeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp128SRDDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // The compacted Timp128SRDDeviceProps keeps the surviving entries in their original
            // order.
            if (found) this.Timp128SRDDeviceProps = Timp128SRDDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp48TDeviceProps starts the Timp48 arrays, which are handled exactly like the
            // Timp128 ones.
            for (int i = 0; i < this.Timp48TDeviceProps.Length; i++) if (this.Timp48TDeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp48TDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp48TDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp48TDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        Timp48TDeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp48TDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // Timp48TDeviceProps is reassigned only after a removal from it.
            if (found) this.Timp48TDeviceProps = Timp48TDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp48VDeviceProps follows the same rules: equal IDs and, without exactMatch, prefix
            // matches are removed.
            for (int i = 0; i < this.Timp48VDeviceProps.Length; i++) if (this.Timp48VDeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp48VDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp48VDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp48VDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        Timp48VDeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp48VDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // The Timp48VDeviceProps rebuild drops the nulled slots and nothing else.
            if (found) this.Timp48VDeviceProps = Timp48VDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp48VTDeviceProps is processed the same way. Kept entries receive the same
            // locationid and exactMatch.
            for (int i = 0; i < this.Timp48VTDeviceProps.Length; i++) if (this.Timp48VTDeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp48VTDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp48VTDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp48VTDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        Timp48VTDeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp48VTDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // found for Timp48VTDeviceProps covers only its own loop, as it was cleared just
            // before.
            if (found) this.Timp48VTDeviceProps = Timp48VTDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp48VTDDeviceProps goes through the equality test, the node-prefix test and the
            // recursion like the others.
            for (int i = 0; i < this.Timp48VTDDeviceProps.Length; i++) if (this.Timp48VTDDeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp48VTDDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp48VTDDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp48VTDDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        Timp48VTDDeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp48VTDDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // Timp48VTDDeviceProps is compacted so that it holds no nulls afterwards.
            if (found) this.Timp48VTDDeviceProps = Timp48VTDDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // Timp128TDDeviceProps is handled here, after the Timp48 arrays, with the same steps
            // as the other Timp128 arrays.
            for (int i = 0; i < this.Timp128TDDeviceProps.Length; i++) if (this.Timp128TDDeviceProps[i].LocationID.Equals(locationid))
                {
                    Timp128TDDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.Timp128TDDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.Timp128TDDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        Timp128TDDeviceProps[i] = null;
                        found = true;
                    }
                    else this.Timp128TDDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // The Timp128TDDeviceProps rebuild only happens when its loop removed an entry.
            if (found) this.Timp128TDDeviceProps = Timp128TDDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // USBExpanderDevProps is scanned on its own, with the same rules as
            // USBExpanderDeviceProps earlier.
            for (int i = 0; i < this.USBExpanderDevProps.Length; i++) if (this.USBExpanderDevProps[i].LocationID.Equals(locationid))
                {
                    USBExpanderDevProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.USBExpanderDevProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.USBExpanderDevProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        USBExpanderDevProps[i] = null;
                        found = true;
                    }
                    else this.USBExpanderDevProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // USBExpanderDevProps is compacted independently of the earlier USBExpanderDeviceProps
            // array.
            if (found) this.USBExpanderDevProps = USBExpanderDevProps.Where(x => x != null).ToArray();

            found = false;
            // BluetoothDevProps is processed the same way as TBluetoothDeviceProps, but as its own
            // array.
            for (int i = 0; i < this.BluetoothDevProps.Length; i++) if (this.BluetoothDevProps[i].LocationID.Equals(locationid))
                {
                    BluetoothDevProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.BluetoothDevProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.BluetoothDevProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        BluetoothDevProps[i] = null;
                        found = true;
                    }
                    else this.BluetoothDevProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // BluetoothDevProps gets a new array only if an entry was dropped from it.
            if (found) this.BluetoothDevProps = BluetoothDevProps.Where(x => x != null).ToArray();

            found = false;
            // CTKBeamForm2DevProps follows the same equality, prefix and recursion steps.
            for (int i = 0; i < this.CTKBeamForm2DevProps.Length; i++) if (this.CTKBeamForm2DevProps[i].LocationID.Equals(locationid))
                {
                    CTKBeamForm2DevProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.CTKBeamForm2DevProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.CTKBeamForm2DevProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        CTKBeamForm2DevProps[i] = null;
                        found = true;
                    }
                    else this.CTKBeamForm2DevProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // The CTKBeamForm2DevProps rebuild keeps the order of the entries that stayed.
            if (found) this.CTKBeamForm2DevProps = CTKBeamForm2DevProps.Where(x => x != null).ToArray();

            found = false;
            // KanabDeviceProps is scanned with the same rules as the other arrays.
            for (int i = 0; i < this.KanabDeviceProps.Length; i++) if (this.KanabDeviceProps[i].LocationID.Equals(locationid))
                {
                    KanabDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    for (int j = 0, m = Math.Min(this.KanabDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.KanabDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        KanabDeviceProps[i] = null;
                        found = true;
                    }
                    else this.KanabDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // KanabDeviceProps is compacted after its loop, like every array before it.
            if (found) this.KanabDeviceProps = KanabDeviceProps.Where(x => x != null).ToArray();

            found = false;
            // BMA360DanteDeviceProps is the last array handled and is separate from
            // BMA360DeviceProps.
            for (int i = 0; i < this.BMA360DanteDeviceProps.Length; i++) if (this.BMA360DanteDeviceProps[i].LocationID.Equals(locationid))
                {
                    BMA360DanteDeviceProps[i] = null;
                    found = true;
                }
                else
                {
                    bool match;
                    match = true;
                    // For the final array the comparison works the same way: with target [3,1] and
                    // entry [3,1,6], m = 2 and both nodes agree.
                    for (int j = 0, m = Math.Min(this.BMA360DanteDeviceProps[i].LocationID.IDNode.Length, locationid.IDNode.Length); j < m; j++) if (!(this.BMA360DanteDeviceProps[i].LocationID.IDNode[j].Equals(locationid.IDNode[j])))
                        {
                            match = false;
                            break;
                        }
                    if ((match) && (exactMatch == false))
                    {
                        BMA360DanteDeviceProps[i] = null;
                        found = true;
                    }
                    else this.BMA360DanteDeviceProps[i].RemoveObjectAndChildren(locationid, exactMatch);
                }
            // After this final compaction, no array handled in this method holds a null slot,
            // which is the state the next call relies on.
            if (found) this.BMA360DanteDeviceProps = BMA360DanteDeviceProps.Where(x => x != null).ToArray();
        }
    }
}
