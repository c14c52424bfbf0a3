namespace DrabeVo
{
    /// <summary>
    /// Windows versions that COSVersionInfo names.
    /// </summary>
    public enum WindowsNameEnum
    {
        Unknown,
        WindowsXP,
        WindowsVista,
        WindowsServer2008,
        Windows7,
        WindowsServer2008R2
    }
}
