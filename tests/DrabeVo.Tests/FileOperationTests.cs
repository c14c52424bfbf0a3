/*
 * Drives CFileOperation through IFileOperation against real files. Each test instance gets a fresh
 * temp folder, made in the constructor and removed with its contents in Dispose. Each test checks
 * both that a success moves the data as expected and that a failed call returns false rather than
 * throwing.
 */
using System;
using System.IO;
using Xunit;

namespace DrabeVo.Tests
{
    /// <summary>
    /// Copy, move, rename and delete through IFileOperation, each in a folder of its own.
    /// </summary>
    public class FileOperationTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance, and xUnit builds one instance per test, keeps tests from
        /// sharing or colliding on files.
        /// </summary>
        private readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "DrabeVo.Tests." + Guid.NewGuid().ToString("N"));
        private readonly IFileOperation m_fileOperation = new CFileOperation();

        public FileOperationTests()
        {
            System.IO.Directory.CreateDirectory(m_strFolder);
        }

        public void Dispose()
        {
            // The recursive delete clears whatever files a test left behind.
            System.IO.Directory.Delete(m_strFolder, true);
        }

        private string MakeFile(string name, string content)
        {
            string path = Path.Combine(m_strFolder, name);
            File.WriteAllText(path, content);
            return path;
        }

        [Fact]
        public void CopyOverwritesOnlyWhenAllowedAndNeedsASource()
        {
            string source = MakeFile("a.txt", "new");
            string dest = MakeFile("b.txt", "old");

            // Copy without overwrite onto an existing file returns false and leaves its old
            // content; with overwrite it replaces that content.
            Assert.False(m_fileOperation.Copy(source, dest, false));
            Assert.Equal("old", File.ReadAllText(dest));
            Assert.True(m_fileOperation.Copy(source, dest, true));
            Assert.Equal("new", File.ReadAllText(dest));
            Assert.True(m_fileOperation.Copy(source, Path.Combine(m_strFolder, "c.txt"), false));
            Assert.Equal("new", File.ReadAllText(Path.Combine(m_strFolder, "c.txt")));
            // A missing source fails even with overwrite allowed.
            Assert.False(m_fileOperation.Copy(Path.Combine(m_strFolder, "missing.txt"), Path.Combine(m_strFolder, "d.txt"), true));
        }

        [Fact]
        public void MoveTakesTheFileAwayAndFailsOnAMissingSource()
        {
            string source = MakeFile("a.txt", "text");
            string dest = Path.Combine(m_strFolder, "b.txt");

            Assert.True(m_fileOperation.Move(source, dest));
            Assert.False(File.Exists(source));
            Assert.Equal("text", File.ReadAllText(dest));
            // After the move the source is gone, so moving it again must fail.
            Assert.False(m_fileOperation.Move(source, Path.Combine(m_strFolder, "c.txt")));
        }

        [Fact]
        public void RenameKeepsTheFileInItsFolderAndFailsOnAMissingSource()
        {
            string source = MakeFile("a.txt", "text");

            Assert.True(m_fileOperation.Rename(source, "b.txt"));
            Assert.False(File.Exists(source));
            Assert.Equal("text", File.ReadAllText(Path.Combine(m_strFolder, "b.txt")));
            Assert.False(m_fileOperation.Rename(source, "c.txt"));

            // A plain file name, with no folder part, is renamed in the current folder.
            string plainName = "DrabeVo.Tests." + Guid.NewGuid().ToString("N");
            // Written in the process's current folder, outside m_strFolder, so the finally block
            // has to clean it up itself.
            File.WriteAllText(plainName, "plain");
            try
            {
                Assert.True(m_fileOperation.Rename(plainName, plainName + ".renamed"));
                Assert.Equal("plain", File.ReadAllText(plainName + ".renamed"));
            }
            finally
            {
                File.Delete(plainName);
                File.Delete(plainName + ".renamed");
            }
        }

        [Fact]
        public void DeleteRemovesTheFileAndFailsOnAMissingFile()
        {
            string path = MakeFile("a.txt", "text");

            Assert.True(m_fileOperation.Delete(path));
            Assert.False(File.Exists(path));
            // A second delete of the same path returns false, so deleting a missing file counts as
            // a failure, not a no-op.
            Assert.False(m_fileOperation.Delete(path));
        }
    }
}
