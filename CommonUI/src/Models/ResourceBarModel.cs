/*
 * Backs a resource bar. It keeps a master list of allocatable resources from the kernel manager
 * and a displayed, sorted ListResources. ListResources is changed in place rather than replaced,
 * so bound views see only additions and removals. UpdateListViewResources runs when the project is
 * set and when the allocated filter changes. It fetches, optionally filters and sorts the
 * resources, drops master entries that are gone, adds new ones, then copies current values into
 * the master items and from them into the displayed items. It also provides a fixed list of group
 * items and an advanced-mode flag read from the kernel.
 */
using System.Windows;

namespace CommonUI.Models;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using BusinessModels;
using C1Logger;
using CommonUI.Comparers;
using CommonUI.Helpers;
using CommonUI.Interfaces;
using DataModels;
using DataModels.Interfaces;
using WeldeNor;
using static WeldeNor.Constants;
using ViewModelSupport;

public class ResourceBarModel : ViewModelBase
{
    #region --- members ---

    #region 'no import alias' references
    private List<AllocatableResource> _groupItems;
    private bool _isExpanded = true;
    private ObservableCollection<AllocatableResource> _listResources;
    private readonly List<AllocatableResource> _masterListViewList = new();
    private Enumerations.EShowAllocated _showAllocated;
    /// <summary>
    /// Taken once in the constructor, and every refresh queries it.
    /// </summary>
    private KernelManager _KernelMgr;
    #endregion
    #endregion --- members ---

    #region --- CTors/Finalizers ---

    public ResourceBarModel()
    {
        _KernelMgr = BusinessManager.Manager.KrnlManager;
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
    }

    #endregion --- CTors/Finalizers ---

    #region --- Properties ---
    public Enumerations.EUseContext UseContext { get; private set; }


    /// <summary>
    /// Created on the first read and never replaced, so bindings can hold on to it.
    /// </summary>
    public ObservableCollection<AllocatableResource> ListResources
    {
        get
        {
            if (_listResources == null)
            {
                _listResources = new ObservableCollection<AllocatableResource>();
            }

            return _listResources;
        }
    }

    public List<AllocatableResource> GroupItems
    {
        get
        {
            if (_groupItems == null)
            {
                // Built once. The group is a DSP group, which AllocationManager.Drop adds; the
                // other two share DMixerBlock and differ only by label.
                _groupItems = new List<AllocatableResource>
                              {
                                  new(EDataType.DMixerBlock, "Mixer Block"),
                                  new(EDataType.DT_Asset_DSP_Group, "Group"),
                                  new(EDataType.DMixerBlock, "Boundary Box")
                              };
            }

            return _groupItems;
        }
    }

    public bool IsExpanded
    {
        get => _isExpanded;
        set
        {
            _isExpanded = value;
            RaisePropertyChanged(nameof(IsExpanded));
        }
    }

    /// <summary>
    /// Compares the kernel's operation mode with Advanced cast to ulong. It is read fresh on each
    /// access and raises no change.
    /// </summary>
    public bool IsAdvancedOperationMode => _KernelMgr.GetKernel().OperationMode == (ulong) EKernelOperation.Advanced;

    public Enumerations.EShowAllocated ShowAllocated
    {
        get => _showAllocated;
        set
        {
            // Indeterminate is ignored entirely: no store, no notification, no refresh. Setting
            // the same value again still refreshes.
            if (value != Enumerations.EShowAllocated.Indeterminate)
            {
                _showAllocated = value;
                RaisePropertyChanged(nameof(ShowAllocated));
                UpdateListViewResources();
            }
        }
    }

    /// <summary>
    /// Writes the same field as ShowAllocated, with false mapping to All. It raises HideAllocated
    /// only, so ShowAllocated bindings are not told.
    /// </summary>
    public bool HideAllocated
    {
        get => _showAllocated == Enumerations.EShowAllocated.Hide;
        set
        {
            if (value)
            {
                _showAllocated = Enumerations.EShowAllocated.Hide;
            }
            else
            {
                _showAllocated = Enumerations.EShowAllocated.All;
            }

            RaisePropertyChanged(nameof(HideAllocated));
            UpdateListViewResources();
        }
    }

    #endregion --- Properties ---

    #region --- Interface (helpers) ---

    private void UpdateListViewResources()
    {
        // RemoveAll and Sort below change this returned list in place.
        List<IAllocatableResource> newResources = _KernelMgr.GetAllocatableResourcesAvailiable();

        // "Hide allocated" leaves the allocated resources out, so the passes below drop them.
        if (_showAllocated == Enumerations.EShowAllocated.Hide)
        {
            newResources.RemoveAll(resource => resource.IsAllocated);
        }

        // sort new resource
        newResources.Sort(new AllocatableResourceSortComparer(Enumerations.EChannelSortBy.Alphanumeric));

        #region --- remove old items ---
        var removeResources = new List<AllocatableResource>();
        // remove item from master 
        for (int i = _masterListViewList.Count - 1; i >= 0; i--)
        {
            if (!newResources.Contains(_masterListViewList[i]))
            {
                removeResources.Add(_masterListViewList[i]);
                _masterListViewList.RemoveAt(i);
            }
        }

        // remove item from channel type list view
        if (removeResources.Count > 0)
        {
            RemoveItemsFromChannelTypeListViewResources(removeResources);
        }
        #endregion

        #region --- add new items ---

        var newAddResources = new List<AllocatableResource>();
        // add new item to master 
        foreach (AllocatableResource res in newResources)
        {
            if (!_masterListViewList.Contains(res))
            {
                _masterListViewList.Add(res);
                newAddResources.Add(res);
            }
        }
        // add new item to channel type list view
        if (newAddResources.Count > 0)
        {
            // The displayed list gets copies made with new(res), not the master instances, so
            // later values reach it only through the refresh passes.
            AddItemsToChannelTypeListViewResoureces(newAddResources);
        }
        #endregion

        #region --- update items ---

        // refresh list view item properties
        List<AllocatableResource> resourcesToList = newResources.Cast<AllocatableResource>().ToList();

        // The order matters: master items take fresh values first, then displayed items take
        // theirs from master, so fresh data reaches the view in two steps.
        RefreshMasterListViewList(resourcesToList);
        RefreshChannelTypeListViewResources();

        #endregion
    }

    private void RefreshMasterListViewList(List<AllocatableResource> newResources)
    {
        foreach (AllocatableResource masterItem in _masterListViewList)
        {
            // Takes only the first match, so if two fresh resources share all four fields, the
            // first one wins.
            AllocatableResource newResourceItem = newResources.Where(x => IsSameResource(x, masterItem)).FirstOrDefault();
            if (newResourceItem != null)
            {
                masterItem.Update(newResourceItem);
            }
        }
    }

    private void RefreshChannelTypeListViewResources()
    {

        foreach (AllocatableResource item in ListResources)
        {
            AllocatableResource foundItem = _masterListViewList.Where(x => IsSameResource(x, item)).FirstOrDefault();
            if (foundItem != null)
            {
                item.Update(foundItem);
            }
        }
    }

    private void RemoveItemsFromChannelTypeListViewResources(List<AllocatableResource> removeList)
    {
        foreach (AllocatableResource res in removeList)
        {
            // Matches on the same four fields as the refresh passes, so resources sharing an
            // address are kept apart here.
            AllocatableResource foundResource = ListResources.Where(x => IsSameResource(x, res)).FirstOrDefault();
            if (foundResource != null)
            {
                ListResources.Remove(foundResource);
            }
        }
    }

    /// <summary>
    /// A resource is identified by four fields. Two entries with the same device, index and address
    /// but different data types count as different.
    /// </summary>
    private static bool IsSameResource(AllocatableResource x, AllocatableResource y) =>
        x.IDofDevice == y.IDofDevice && x.DataType == y.DataType &&
        x.IndexInDevice == y.IndexInDevice && x.HardwareAddressString == y.HardwareAddressString;

    private void AddItemsToChannelTypeListViewResoureces(List<AllocatableResource> addList)
    {
        NaturalComparer2 comparer = new NaturalComparer2();
        foreach (AllocatableResource res in addList)
        {
            // prevent duplication
            AllocatableResource foundResource = ListResources.Where(x => IsSameResource(x, res)).FirstOrDefault();
            if (foundResource == null)
            {
                AllocatableResource newRes = new(res);

                // find the insertion index position.
                int Pos = ListResources.Select((value, index) => new { value, index })
                                       .FirstOrDefault(x => ResourceCompare(x.value, newRes) > 0)?.index ?? (-1);

                if (Pos < 0)
                {       // default for element is not found
                    ListResources.Add(newRes);
                }
                else
                {   // insert at the sorted position
                    ListResources.Insert(Pos, newRes);
                }
            }
        }
    }

    /// <summary>
    /// Within a data type, order follows NaturalComparer2 on the hardware address. Across types,
    /// the type's sort index decides.
    /// </summary>
    private int ResourceCompare(AllocatableResource x, AllocatableResource y)
    {
        NaturalComparer2 comparer = new NaturalComparer2();
        if (x.DataType == y.DataType)
        {
            return comparer.DoCompare(x.HardwareAddressString, y.HardwareAddressString);
        }

        return AllocationTypeCompare(x.DataType, y.DataType);
    }

    private int AllocationTypeCompare(EDataType x, EDataType y)
    {
        // Difference of the two sort indexes: 2 and 5 give -3, so x comes first.
        return AllocatableResourceSortComparer.AllocationDataTypeSortIndex(x) - AllocatableResourceSortComparer.AllocationDataTypeSortIndex(y);
    }

    #endregion --- helper ---

    #region --- Interface ---

    /// <summary>
    /// With an empty master list, the first call adds every available resource to both lists.
    /// </summary>
    internal void SetResourceBarModelProject(Enumerations.EUseContext useContext)
    {
        UseContext = useContext;
        UpdateListViewResources();
    }

    #endregion --- Interface ---
}
