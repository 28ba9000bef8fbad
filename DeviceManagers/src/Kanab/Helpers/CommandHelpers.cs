namespace WeldeNor
{
    /// <summary>
    /// Builds the commands the property editors and the device handler send.
    /// </summary>
    public static class CommandHelpers
    {
        /// <summary>
        /// A set-value command for one property of the object at loc.
        /// </summary>
        public static ICmd PropertyToSetValueCommand(string groupName, CLocationID loc, uint propertyID, object value)
        {
            return new CSetValueCmd
            {
                GroupName = groupName,
                LocationID = new CLocationID(loc),
                PropertyID = propertyID,
                ObjectData = value,
            };
        }
    }
}
