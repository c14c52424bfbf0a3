namespace DrabeVo.WindowsInformation
{
    /// <summary>
    /// Service packs that OSVersionInfo tells.
    /// </summary>
    public enum WindowsServicePack
    {
        None,
        ServicePack1,
        ServicePack2,
        ServicePack3,
        ServicePack4,
        ServicePack5,
        Unknown
    }
}
