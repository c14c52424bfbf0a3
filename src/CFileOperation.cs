using System;
using System.IO;

namespace DrabeVo
{
    /// <summary>
    /// Every method returns false rather than throwing; any exception, including a bad path, is
    /// swallowed.
    /// </summary>
    public class CFileOperation : IFileOperation
    {
        /// <summary>
        /// Move and/or rename a file
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="destFileName"></param>
        /// <returns>return TRUE on success</returns>
        public bool Move(string sourceFileName, string destFileName)
        {
            bool bSuccess = false;

            try
            {
                File.Move(sourceFileName, destFileName);
                // Success is confirmed on disk: the destination must exist and the source must be
                // gone. Moving a file onto its own path therefore reports false.
                bSuccess = File.Exists(destFileName) && !File.Exists(sourceFileName);
            }
            catch (Exception ex)
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Delete a file
        /// </summary>
        /// <param name="path"></param>
        /// <returns>return TRUE on success</returns>
        public bool Delete(string path)
        {
            bool bSuccess = false;

            try
            {
                // A missing file returns false, unlike File.Delete, which treats it as success.
                if (File.Exists(path))
                {
                    File.Delete(path);
                    bSuccess = !File.Exists(path);
                }
                else
                {
                    bSuccess = false;
                }
            }
            catch (Exception ex) { bSuccess = false; }

            return bSuccess;
        }

        /// <summary>
        /// Copy a file to a new file
        /// </summary>
        /// <param name="sourceFileName">source file name must exist otherwise return FALSE</param>
        /// <param name="destFileName">destination file name may or may not exist</param>
        /// <param name="overwrite">TRUE - allow overwrite; FALSE - do not allow overwrite</param>
        /// <returns></returns>
        public bool Copy(string sourceFileName, string destFileName, bool overwrite)
        {
            bool bSuccess = false;

            try
            {
                if (File.Exists(sourceFileName))
                {
                    File.Copy(sourceFileName, destFileName, overwrite);
                    // True only shows the destination exists afterwards, not that its content
                    // matches the source.
                    bSuccess = File.Exists(destFileName);
                }
                else
                {
                    bSuccess = false;
                }
            }
            catch (Exception ex)
            {
                bSuccess = false;
            }

            return bSuccess;
        }

        /// <summary>
        /// Rename a file in the same directory without changing the directoy
        /// </summary>
        /// <param name="sourceFileName"></param>
        /// <param name="newFileName"></param>
        /// <returns></returns>
        public bool Rename(string sourceFileName, string newFileName)
        {
            bool bSuccess = false;

            try
            {
            
                // The new name is joined to the source folder, so a newFileName carrying its own
                // folder part ends up nested under that folder. A rooted path such as "C:\x" is
                // not handled specially.
                string fileDirectoryPath = Path.GetDirectoryName(sourceFileName);
                newFileName = Path.Join(fileDirectoryPath, newFileName);

                if(File.Exists(sourceFileName))
                {
                    File.Move(sourceFileName, newFileName);
                    // Only the new file's existence is checked, not that the source is gone.
                    bSuccess = File.Exists(newFileName);
                }
                else
                {
                    bSuccess = false;
                }
            }
            catch (Exception ex)
            {
                bSuccess = false;
            }

            return bSuccess;
        }
    }
}
