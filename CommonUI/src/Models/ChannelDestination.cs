/*
 * Pairs a display name with a destination location, stored as a new CLocationID built from the one
 * passed in.
 */
using WeldeNor;

namespace CommonUI.Models
{
    public class ChannelDestination
    {
        public ChannelDestination(CLocationID channelDestinationID, string name)
        { 
            DestinationID = new CLocationID(channelDestinationID);
            Name = name;
        }

        public CLocationID DestinationID { get; private set; }
        public string Name { get; private set; }
    }
}
