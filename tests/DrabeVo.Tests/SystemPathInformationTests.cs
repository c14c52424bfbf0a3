/*
 * Compares both forms against Environment.SystemDirectory and the root that Path.GetPathRoot takes
 * from it.
 */
using System;
using System.IO;
using DrabeVo.EnvironmentPathInformation;
using Xunit;

namespace DrabeVo.Tests
{
    /// <summary>
    /// Both forms report the host's system folder and its root.
    /// </summary>
    public class SystemPathInformationTests
    {
        [Fact]
        public void BothFormsReportTheSystemFolderAndItsRoot()
        {
            ISystemPathInformation info = new CSystemPathInformation();

            Assert.Equal(Environment.SystemDirectory, SystemPathInformation.Directory);
            Assert.Equal(Environment.SystemDirectory, info.Directory());
            // The root is taken from the same directory, so a system folder such as
            // C:\Windows\system32 expects C:\.
            Assert.Equal(Path.GetPathRoot(Environment.SystemDirectory), SystemPathInformation.Root);
            Assert.Equal(Path.GetPathRoot(Environment.SystemDirectory), info.Root());
        }
    }
}
