namespace DrabeVo
{
    /// <summary>
    /// The system folder and its root.
    /// </summary>
    public interface ISystemPathInformation
    {
        /// <summary>
        /// Gets the system directory
        /// </summary>
        string Directory();

        /// <summary>
        /// Gets the root of the system path
        /// </summary>
        string Root();
    }
}
