namespace DrabeVo
{
    /// <summary>
    /// Bitness of the running process.
    /// </summary>
    public enum WindowsBitsEnum
    {
        Unknown,
        Win32,
        Win64
    }
}
