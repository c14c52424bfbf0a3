namespace DrabeVo
{
    /// <summary>
    /// Service packs that COSVersionInfo tells.
    /// </summary>
    public enum WindowsServicePackEnum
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
