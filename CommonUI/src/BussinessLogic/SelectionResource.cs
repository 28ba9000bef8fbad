/*
 * Holds the selection state: the anchor, the drag start and current points, and the selected nodes
 * keyed by their model's FVID. Adding ignores duplicates and removing ignores missing keys.
 * GetResourceCollection returns the same dictionary for every item.
 */
using CommonUI.Interfaces;
using System.Collections.Generic;
using System.Windows;

namespace CommonUI.BussinessLogic
{
    public class SelectionResource
    {
        public IFVLazyObject FirstSelectedObject{ get; set; }
        public Point OriginalMousePointOnCanvas { get; set; }
        public Point CurrentMousePointOnCanvas { get; set; }
        public Dictionary<string, IFVLazyObject> SelectedNodes { get; } = new Dictionary<string, IFVLazyObject>();

        public void AddToSelectionResource(IFVLazyObject item)
        {
            var col = GetResourceCollection(item);

            // An item whose FVID is already a key is not added, even if it is a different object.
            if (!col.ContainsKey(item.Model.FVID))
            {
                col.Add(item.Model.FVID, item);
            }
        }
        public void RemoveFromResource(IFVLazyObject item)
        {
            var col = GetResourceCollection(item);

            if (col.ContainsKey(item.Model.FVID))
            {
                col.Remove(item.Model.FVID);
            }
        }
        public Dictionary<string, IFVLazyObject> GetResourceCollection(IFVLazyObject item)
        {
            return SelectedNodes;
        }
    }
}
