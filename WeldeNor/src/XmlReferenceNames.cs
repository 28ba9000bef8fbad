namespace WeldeNor
{
    /// <summary>
    /// XML element and attribute names of the meter objects.
    /// </summary>
    public static class XmlReferenceNames
    {
        public const string LevelOutMeter = "LevelOutMeter";
        public const string Meter = "Meter";
        public const string Meter_Meter = "Meter_Meter";
        public const string XmlArrayIndex = "XmlArrayIndex";
    }
}
