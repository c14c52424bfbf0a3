namespace DrabeVo.WindowsInformation
{
    /// <summary>
    /// Product types; each value is the number GetVersionEx writes to wProductType.
    /// </summary>
    public enum WindowsProductType
    {
        Unknown = 0,
        VersionNTWorkstation = 1,
        VersionNTDomainController = 2,
        VersionNTServer = 3
    }
}
