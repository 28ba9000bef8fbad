/*
 * Looks up lazy flow-view nodes in an observable collection by room location ID, optionally
 * limited to gating groups or channels, or lists all gating groups in index order.
 */
using CommonUI.Interfaces;
using WeldeNor;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace CommonUI.Helpers
{
    public static class FVNodeExtension
    {
		/// <summary>
		/// Returns the first match, or null when no node's RoomLocationID equals the given ID.
		/// </summary>
		public static IFVLazyObject GetObjectByRoomLocationID(this ObservableCollection<IFVLazyObject> nodes, CLocationID cLocationID)
        {
			return nodes.FirstOrDefault(node => node.Model.RoomLocationID.Equals(cLocationID));
        }

		public static IFVLazyObject GetGatingGroup(this ObservableCollection<IFVLazyObject> nodes, CLocationID gatingGroupID)
        {
			return nodes.FirstOrDefault(node => node.Model.IsGatingGroup() && node.Model.RoomLocationID.Equals(gatingGroupID));
        }

		public static List<IFVLazyObject> GetAllGatingGroup(this ObservableCollection<IFVLazyObject> nodes)
        {
			// The cast assumes every gating-group model is an FVGatingGroupModel; ordering by
			// GatingGroupIndex is ascending.
			return nodes.Where(node => node.Model.IsGatingGroup())
				.OrderBy(node => ((Models.FVGatingGroupModel)node.Model).GatingGroupIndex).ToList();
        }

		public static IFVLazyObject GetChannel(this ObservableCollection<IFVLazyObject> nodes, CLocationID channelID)
        {
			return nodes.FirstOrDefault(node => node.Model.IsChannel() && node.Model.RoomLocationID.Equals(channelID));
        }
    }
}
