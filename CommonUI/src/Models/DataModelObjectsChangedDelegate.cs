using WeldeNor;

namespace CommonUI.Models
{
    /// <summary>
    /// Raised by a block model once it has taken the channels a page hands over; selectedChannel is
    /// the one the page shows.
    /// </summary>
    public delegate void DataModelObjectsChangedDelegate(object sender, IChannel selectedChannel);
}
