/*
 * Checks the values that come from the runtime alone, each through both the static and instance
 * forms: bitness against Is64BitProcess, service pack and version against Environment.OSVersion,
 * and the decoder on fixed strings.
 */
using System;
using DrabeVo.WindowsInformation;
using Xunit;

namespace DrabeVo.Tests
{
    /// <summary>
    /// Bitness, service pack, version and the string decoder, which need no kernel32.
    /// </summary>
    public class OSVersionInfoTests
    {
        private readonly IOSVersionInfo m_osVersionInfo = new COSVersionInfo();

        [Fact]
        public void BothFormsTellTheBitnessOfTheProcess()
        {
            // The static and instance forms use different enum types with matching members, hence
            // the two expected values.
            Assert.Equal(Environment.Is64BitProcess ? WindowsBits.Win64 : WindowsBits.Win32, OSVersionInfo.WindowsBits);
            Assert.Equal(Environment.Is64BitProcess ? WindowsBitsEnum.Win64 : WindowsBitsEnum.Win32, m_osVersionInfo.WindowsBits());
            Assert.Equal(Environment.Is64BitProcess ? "64-bit" : "32-bit", OSVersionInfo.GetWindowsBits());
            Assert.Equal(Environment.Is64BitProcess ? "64-bit" : "32-bit", m_osVersionInfo.GetWindowsBits());
        }

        [Fact]
        public void BothFormsTellNoServicePackForAnEmptyOne()
        {
            // Precondition: the host must report an empty service pack, or this test fails here
            // before reaching the library.
            Assert.Equal("", Environment.OSVersion.ServicePack);
            Assert.Equal(WindowsServicePack.None, OSVersionInfo.WindowsServicePack);
            Assert.Equal(WindowsServicePackEnum.None, m_osVersionInfo.WindowsServicePack());
            Assert.Equal("", OSVersionInfo.GetWindowsServicePack());
            Assert.Equal("", m_osVersionInfo.GetWindowsServicePack());
        }

        [Fact]
        public void BothFormsTellTheOSVersion()
        {
            Version version = Environment.OSVersion.Version;

            Assert.Equal(version, OSVersionInfo.WindowsVersion);
            Assert.Equal(version, m_osVersionInfo.WindowsVersion());
            Assert.Equal(version.ToString(), OSVersionInfo.GetWindowsVersion());
            Assert.Equal(version.ToString(), m_osVersionInfo.GetWindowsVersion());
        }

        [Theory]
        [InlineData("QRS", "CBA")]
        [InlineData("", "")]
        [InlineData("\u0005a", "Q\uFFF5")]
        public void BothFormsSubtractTheOffsetAndReverse(string input, string expected)
        {
            Assert.Equal(expected, OSVersionInfo.StringSubtractOffsetAndReverse(input));
            Assert.Equal(expected, m_osVersionInfo.StringSubtractOffsetAndReverse(input));
        }
    }
}
