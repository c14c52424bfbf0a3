namespace DrabeVo
{
    /// <summary>
    /// Product types from wProductType, as COSVersionInfo maps them.
    /// </summary>
    public enum WindowsProductTypeEnum
    {
        Unknown = 0,
        VersionNTWorkstation = 1,
        VersionNTDomainController = 2,
        VersionNTServer = 3
    }
}
