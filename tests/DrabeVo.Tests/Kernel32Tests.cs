/*
 * Sets the product variables through native setenv and checks that the static and instance forms
 * report the same edition and Windows name. The expected name comes from the kernel version and
 * the product type.
 */
using System;
using System.Runtime.InteropServices;
using DrabeVo.WindowsInformation;
using Xunit;

namespace DrabeVo.Tests
{
    /// <summary>
    /// Windows name and edition through the kernel32 stand-in, whose variables are set here with
    /// libc's setenv; one class, so no other test runs while they are set.
    /// </summary>
    public class Kernel32Tests
    {
        private readonly IOSVersionInfo m_osVersionInfo = new COSVersionInfo();

        [DllImport("libc")]
        private static extern int setenv(string name, string value, int overwrite);

        [Theory]
        [InlineData("0x30", WindowsEdition.Professional, "Professional")]
        [InlineData("26", WindowsEdition.Home_Premium_N, "Home Premium N")]
        [InlineData("0x999", WindowsEdition.Unknown, "Unknown")]
        public void BothFormsFollowTheProductCode(string productInfo, WindowsEdition expected, string expectedText)
        {
            // Overwrite is nonzero, so each case replaces the value the previous case left.
            setenv("KERNEL32_PRODUCT_INFO", productInfo, 1);

            Assert.Equal(expected, OSVersionInfo.WindowsEdition);
            // The static edition and the instance's edition belong to different enum types, so
            // they are compared by member name.
            Assert.Equal(expected.ToString(), m_osVersionInfo.WindowsEdition().ToString());
            Assert.Equal(expectedText, OSVersionInfo.GetWindowsEdition());
            Assert.Equal(expectedText, m_osVersionInfo.GetWindowsEdition());
        }

        [Theory]
        [InlineData("1", "Windows Vista", "Windows 7")]
        [InlineData("3", "Windows Server 2008", "Windows Server 2008 R2")]
        public void BothFormsFollowTheProductTypeAndKernelVersion(string productType, string nameFor60, string nameFor61)
        {
            Version version = Environment.OSVersion.Version;
            // Only kernel version 6 gets a name: minor 0 picks nameFor60 and minor 1 picks
            // nameFor61. A host reporting 10.0, for example, expects Unknown OS Name for both
            // product types.
            string expected = version.Major != 6 ? "Unknown OS Name"
                : version.Minor == 0 ? nameFor60
                : version.Minor == 1 ? nameFor61
                : "Unknown OS Name";
            setenv("KERNEL32_PRODUCT_TYPE", productType, 1);

            Assert.Equal(expected, OSVersionInfo.GetWindowsName());
            Assert.Equal(expected, m_osVersionInfo.GetWindowsName());
            Assert.Equal(OSVersionInfo.WindowsName.ToString(), m_osVersionInfo.WindowsName().ToString());
        }
    }
}
