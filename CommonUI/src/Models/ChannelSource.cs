/*
 * Holds a channel source's ID and display name, both set once in the constructor. The ID is stored
 * as a new CLocationID built from the argument.
 */
using WeldeNor;

namespace CommonUI.Models
{
    public class ChannelSource
    {
        public ChannelSource(CLocationID channelSourceID, string channelName)
        {
            SourceID = new CLocationID(channelSourceID);
            Name = channelName;
        }

        public CLocationID SourceID 
        { 
            get;
            private set;
        }

        public string Name
        {
            get;
            private set;
        }

    }
}
