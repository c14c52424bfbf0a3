namespace DrabeVo.WindowsInformation
{
    /// <summary>
    /// Windows versions that OSVersionInfo names.
    /// </summary>
    public enum WindowsName
    {
        Unknown,
        WindowsXP,
        WindowsVista,
        WindowsServer2008,
        Windows7,
        WindowsServer2008R2
    }
}
