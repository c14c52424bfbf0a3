namespace DrabeVo.WindowsInformation
{
    /// <summary>
    /// Bitness of the running process.
    /// </summary>
    public enum WindowsBits
    {
        Unknown,
        Win32,
        Win64
    }
}
