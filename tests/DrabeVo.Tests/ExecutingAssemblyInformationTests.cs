/*
 * Checks that the static properties and the interface methods give the same location, names and
 * versions as reflection on the test assembly itself.
 */
using System.IO;
using System.Reflection;
using DrabeVo.EnvironmentPathInformation;
using Xunit;

namespace DrabeVo.Tests
{
    /// <summary>
    /// Asked from this test assembly, both forms name this test assembly.
    /// </summary>
    public class ExecutingAssemblyInformationTests
    {
        [Fact]
        public void BothFormsNameTheCallingAssembly()
        {
            // Reflection on a type defined here gives the expected values, so the checks hold
            // wherever the test build is placed.
            Assembly self = typeof(ExecutingAssemblyInformationTests).Assembly;
            IExecutingAssemblyInformation info = new CExecutingAssemblyInformation();

            // The name drops the extension while NameWithExtension keeps .dll, so these two pairs
            // pin exact strings rather than reflection values.
            Assert.Equal("DrabeVo.Tests", ExecutingAssemblyInformation.Name);
            Assert.Equal("DrabeVo.Tests", info.Name());
            Assert.Equal("DrabeVo.Tests.dll", ExecutingAssemblyInformation.NameWithExtension);
            Assert.Equal("DrabeVo.Tests.dll", info.NameWithExtension());
            Assert.Equal(self.Location, ExecutingAssemblyInformation.FullPath);
            Assert.Equal(self.Location, info.FullPath());
            Assert.Equal(Path.GetDirectoryName(self.Location), ExecutingAssemblyInformation.Directory);
            Assert.Equal(Path.GetDirectoryName(self.Location), info.Directory());
            Assert.Equal(Path.GetPathRoot(self.Location), ExecutingAssemblyInformation.PathRoot);
            Assert.Equal(Path.GetPathRoot(self.Location), info.PathRoot());
            Assert.Equal(self.ImageRuntimeVersion, ExecutingAssemblyInformation.RunTimeCLRVersion);
            Assert.Equal(self.ImageRuntimeVersion, info.RunTimeCLRVersion());
            // GetVersion yields the Version object, while Version gives the same value as text, as
            // in 1.0.0.0.
            Assert.Equal(self.GetName().Version, ExecutingAssemblyInformation.GetVersion());
            Assert.Equal(self.GetName().Version, info.GetVersion());
            Assert.Equal(self.GetName().Version.ToString(), ExecutingAssemblyInformation.Version);
            Assert.Equal(self.GetName().Version.ToString(), info.Version());
        }
    }
}
