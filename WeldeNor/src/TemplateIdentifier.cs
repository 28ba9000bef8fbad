namespace WeldeNor
{
    /// <summary>
    /// The key of a template group in CTemplateLibrary: the channel data type the templates hold and
    /// the device families they are used on. Two identifiers with the same pair are equal.
    /// </summary>
    public record struct TemplateIdentifier(Constants.EDataType DataType, EDeviceTypes DeviceTypes);
}
