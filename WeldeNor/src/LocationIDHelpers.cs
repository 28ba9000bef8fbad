/*
 * Builds a location ID for a child under a channel by appending some of the child's nodes to a new
 * CLocationID made from the channel's.
 */
using System.Linq;

namespace WeldeNor
{
    public static class LocationIDHelpers
    {
        #region Methods (1) 

        // Public Methods (1) 

        public static CLocationID MergeLocationIDs(CLocationID channelLocID, CLocationID childLocID)
        {
            if (channelLocID == null || childLocID == null)
            {
                throw new System.NullReferenceException();
            }

            CLocationID mergedLocationID = new CLocationID(channelLocID);
            // When both last node types match, the result keeps only the channel's nodes.
            // Otherwise it appends the child nodes that follow the first one whose type equals the
            // channel's last type, or none if no type matches; channel types A,B with child types
            // A,B,C give A,B,C.
            if (channelLocID.IDNode[channelLocID.IDNode.Length - 1].Type != childLocID.IDNode[childLocID.IDNode.Length - 1].Type)
            {
                //ensure unique
                int start = 0;
                for (; start < childLocID.IDNode.Length; start++)
                {
                    if (childLocID.IDNode[start].Type == channelLocID.IDNode[channelLocID.IDNode.Length - 1].Type)
                    {
                        start++;
                        break;
                    }
                }

                for (int i = start; i < childLocID.IDNode.Length; i++)
                {
                    mergedLocationID.IDNode = mergedLocationID.IDNode.Append(childLocID.IDNode[i]).ToArray();
                }
            }

            return mergedLocationID;
        }

        #endregion Methods
    }
}
