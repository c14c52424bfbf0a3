using System;

namespace DrabeVo
{
    /// <summary>
    /// Windows name, edition, bitness, service pack and version, the stored UI culture and the
    /// string decoder.
    /// </summary>
    public interface IOSVersionInfo
    {
        /// <summary>
        /// Gets the Windows edition.
        /// </summary>
        WindowsEditionEnum WindowsEdition();

        /// <summary>
        /// Gets the name of the Windows edition.
        /// </summary>
        string GetWindowsEdition();

        /// <summary>
        /// Gets the name of the Windows operating system.
        /// </summary>
        WindowsNameEnum WindowsName();

        /// <summary>
        /// Gets the full title of the Windows operating system.
        /// </summary>
        string GetWindowsName();

        /// <summary>
        /// Gets the bitness of the process.
        /// </summary>
        WindowsBitsEnum WindowsBits();

        /// <summary>
        /// Gets the bitness as "32-bit" or "64-bit".
        /// </summary>
        string GetWindowsBits();

        /// <summary>
        /// Gets the service pack.
        /// </summary>
        WindowsServicePackEnum WindowsServicePack();

        /// <summary>
        /// Gets the title of the service pack.
        /// </summary>
        string GetWindowsServicePack();

        /// <summary>
        /// Gets the version information.
        /// </summary>
        Version WindowsVersion();

        /// <summary>
        /// Gets the version as text.
        /// </summary>
        string GetWindowsVersion();

        /// <summary>
        /// Gets the stored UI culture.
        /// </summary>
        string GetCurrentUICulture();

        /// <summary>
        /// Subtracts 0x10 from every character, then reverses.
        /// </summary>
        string StringSubtractOffsetAndReverse(string strInput);
    }
}
