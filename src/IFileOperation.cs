namespace DrabeVo
{
    /// <summary>
    /// File operations that report success as true and failure as false.
    /// </summary>
    public interface IFileOperation
    {
        /// <summary>
        /// Move and/or rename a file
        /// </summary>
        bool Move(string sourceFileName, string destFileName);

        /// <summary>
        /// Delete a file
        /// </summary>
        bool Delete(string path);

        /// <summary>
        /// Copy a file to a new file
        /// </summary>
        bool Copy(string sourceFileName, string destFileName, bool overwrite);

        /// <summary>
        /// Rename a file in the same directory without changing the directory
        /// </summary>
        bool Rename(string sourceFileName, string newFileName);
    }
}
