/*
 * Reports the Windows name, edition, bitness, service pack and version, each as an enum value and
 * as a display string. The enum methods read Environment.OSVersion, the process pointer size, or
 * the kernel32 calls GetVersionEx and GetProductInfo; each Get...String-style method calls its
 * enum counterpart and maps the result to text. The edition depends on WindowsName and
 * WindowsVersion, and WindowsName depends on the product type from GetVersionEx, so one edition
 * lookup queries the OS several times. Nothing is cached: each call asks the OS again. The only
 * stored state is m_strCurrentUICulture, which GetCurrentUICulture returns as callers set it, plus
 * a standalone character-shifting string helper.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using DrabeVo.WindowsInformation;

namespace DrabeVo
{
    public class COSVersionInfo : IOSVersionInfo
    {
        #region Internal use variables

        /// <summary>
        /// Suite bit tested in OSVERSIONINFO.wSuiteMask on the XP path of GetWindowsEditionType;
        /// when it is set the edition is Home, otherwise Professional.
        /// </summary>
        private const Int16 VER_SUITE_PERSONAL = 0x0200;

        /// <summary>
        /// Fills an OSVERSIONINFO struct in place; callers here set dwOSVersionInfoSize before
        /// calling, because the API reads that field to know which struct layout it was given.
        /// </summary>
        [DllImport("kernel32")]
        static extern bool GetVersionEx(ref OSVERSIONINFO osvi);

        /// <summary>
        /// Returns through pdwReturnedProductType a product type number for the given OS and
        /// service pack versions; GetWindowsEditionType translates that number into
        /// WindowsEditionEnum.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern bool GetProductInfo(
            int dwOSMajorVersion,
            int dwOSMinorVersion,
            int dwSpMajorVersion,
            int dwSpMinorVersion,
            out int pdwReturnedProductType);

        #endregion Internal use variables


        #region Internal use methods

        /// <summary>
        /// Chooses the edition in one of two ways: on XP from the personal suite bit, and on any OS
        /// whose major version is 6 or higher from the GetProductInfo number; every other version
        /// returns Unknown.
        /// </summary>
        private WindowsEditionEnum GetWindowsEditionType()
        {
            WindowsNameEnum ver = this.WindowsName();
            WindowsEditionEnum winEditionType = WindowsEditionEnum.Unknown;
            WindowsProductTypeEnum type = this.GetWindowsProductType();

            if (ver == WindowsNameEnum.WindowsXP)
            {
                // A fresh struct is built here rather than reused from GetWindowsProductType, so
                // this path makes its own GetVersionEx call.
                OSVERSIONINFO info = new OSVERSIONINFO();
                info.dwOSVersionInfoSize = (uint)Marshal.SizeOf(info);
                GetVersionEx(ref info);

                // Masking isolates the one bit: if wSuiteMask is 0x0300, the AND gives 0x0200,
                // which equals the constant, so the result is Home; with 0x0100 the AND gives 0
                // and the result is Professional.
                if ((info.wSuiteMask & VER_SUITE_PERSONAL) == VER_SUITE_PERSONAL)
                { winEditionType = WindowsEditionEnum.Home; }
                else
                { winEditionType = WindowsEditionEnum.Professional; }
            }
            else if (this.WindowsVersion().Major >= 6)
            {
                // Starts at 0 so the out value is defined before the call; if the returned number
                // matches no case below, winEditionType stays Unknown.
                Int32 dwReturnedProductType = 0;
                // Service pack numbers are passed as 0 and 0, while major and minor come from
                // Environment.OSVersion through WindowsVersion.
                GetProductInfo(this.WindowsVersion().Major, this.WindowsVersion().Minor, 0, 0, out dwReturnedProductType);

                // Each case maps one product type constant to the enum member of the same name;
                // any number without a case leaves the edition as Unknown.
                switch (dwReturnedProductType)
                {
                    case (int)WindowsEditionType.PRODUCT_BUSINESS: winEditionType = WindowsEditionEnum.Business; break;
                    case (int)WindowsEditionType.PRODUCT_BUSINESS_N: winEditionType = WindowsEditionEnum.Business_N; break;
                    case (int)WindowsEditionType.PRODUCT_CLUSTER_SERVER: winEditionType = WindowsEditionEnum.Cluster_Server; break;
                    case (int)WindowsEditionType.PRODUCT_DATACENTER_SERVER: winEditionType = WindowsEditionEnum.Datacenter_Server; break;
                    case (int)WindowsEditionType.PRODUCT_DATACENTER_SERVER_CORE: winEditionType = WindowsEditionEnum.Datacenter_Server_Core; break;
                    case (int)WindowsEditionType.PRODUCT_DATACENTER_SERVER_CORE_V: winEditionType = WindowsEditionEnum.Datacenter_Server_Core_V; break;
                    case (int)WindowsEditionType.PRODUCT_DATACENTER_SERVER_V: winEditionType = WindowsEditionEnum.Datacenter_Server_V; break;
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE: winEditionType = WindowsEditionEnum.Enterprise; break;
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE_E: winEditionType = WindowsEditionEnum.Enterprise_E; break;
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE_N: winEditionType = WindowsEditionEnum.Enterprise_N; break;
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE_SERVER: winEditionType = WindowsEditionEnum.Enterprise_Server; break;
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE_SERVER_CORE: winEditionType = WindowsEditionEnum.Enterprise_Server_Core; break;
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE_SERVER_CORE_V: winEditionType = WindowsEditionEnum.Enterprise_Server_Core_V; break;
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE_SERVER_IA64: winEditionType = WindowsEditionEnum.Enterprise_Server_IA64; break;
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE_SERVER_V: winEditionType = WindowsEditionEnum.Enterprise_Server_V; break;
                    // This case matches a raw number instead of a WindowsEditionType constant and
                    // maps it to Home.
                    case 0x00000100: winEditionType = WindowsEditionEnum.Home; break;
                    case (int)WindowsEditionType.PRODUCT_HOME_BASIC: winEditionType = WindowsEditionEnum.Home_Basic; break;
                    case (int)WindowsEditionType.PRODUCT_HOME_BASIC_E: winEditionType = WindowsEditionEnum.Home_Basic_E; break;
                    case (int)WindowsEditionType.PRODUCT_HOME_BASIC_N: winEditionType = WindowsEditionEnum.Home_Basic_N; break;
                    case (int)WindowsEditionType.PRODUCT_HOME_PREMIUM: winEditionType = WindowsEditionEnum.Home_Premium; break;
                    case (int)WindowsEditionType.PRODUCT_HOME_PREMIUM_E: winEditionType = WindowsEditionEnum.Home_Premium_E; break;
                    case (int)WindowsEditionType.PRODUCT_HOME_PREMIUM_N: winEditionType = WindowsEditionEnum.Home_Premium_N; break;
                    case (int)WindowsEditionType.PRODUCT_HYPERV: winEditionType = WindowsEditionEnum.Hyperv; break;
                    case (int)WindowsEditionType.PRODUCT_MEDIUMBUSINESS_SERVER_MANAGEMENT: winEditionType = WindowsEditionEnum.Mediumbusiness_Server_Management; break;
                    case (int)WindowsEditionType.PRODUCT_MEDIUMBUSINESS_SERVER_MESSAGING: winEditionType = WindowsEditionEnum.Mediumbusiness_Server_Messaging; break;
                    case (int)WindowsEditionType.PRODUCT_MEDIUMBUSINESS_SERVER_SECURITY: winEditionType = WindowsEditionEnum.Mediumbusiness_Server_Security; break;
                    case (int)WindowsEditionType.PRODUCT_PROFESSIONAL: winEditionType = WindowsEditionEnum.Professional; break;
                    case (int)WindowsEditionType.PRODUCT_PROFESSIONAL_E: winEditionType = WindowsEditionEnum.Professional_E; break;
                    case (int)WindowsEditionType.PRODUCT_PROFESSIONAL_N: winEditionType = WindowsEditionEnum.Professional_N; break;
                    case (int)WindowsEditionType.PRODUCT_SERVER_FOR_SMALLBUSINESS: winEditionType = WindowsEditionEnum.Server_For_Smallbusiness; break;
                    case (int)WindowsEditionType.PRODUCT_SERVER_FOR_SMALLBUSINESS_V: winEditionType = WindowsEditionEnum.Server_For_Smallbusiness_V; break;
                    case (int)WindowsEditionType.PRODUCT_SERVER_FOUNDATION: winEditionType = WindowsEditionEnum.Server_Foundation; break;
                    case (int)WindowsEditionType.PRODUCT_SMALLBUSINESS_SERVER: winEditionType = WindowsEditionEnum.Smallbusiness_Server; break;
                    case (int)WindowsEditionType.PRODUCT_STANDARD_SERVER: winEditionType = WindowsEditionEnum.Standard_Server; break;
                    case (int)WindowsEditionType.PRODUCT_STANDARD_SERVER_CORE: winEditionType = WindowsEditionEnum.Standard_Server_Core; break;
                    case (int)WindowsEditionType.PRODUCT_STANDARD_SERVER_CORE_V: winEditionType = WindowsEditionEnum.Standard_Server_Core_V; break;
                    case (int)WindowsEditionType.PRODUCT_STANDARD_SERVER_V: winEditionType = WindowsEditionEnum.Standard_Server_V; break;
                    case (int)WindowsEditionType.PRODUCT_STARTER: winEditionType = WindowsEditionEnum.Starter; break;
                    case (int)WindowsEditionType.PRODUCT_STARTER_E: winEditionType = WindowsEditionEnum.Starter_E; break;
                    case (int)WindowsEditionType.PRODUCT_STARTER_N: winEditionType = WindowsEditionEnum.Starter_N; break;
                    case (int)WindowsEditionType.PRODUCT_STORAGE_ENTERPRISE_SERVER: winEditionType = WindowsEditionEnum.Storage_Enterprise_Server; break;
                    case (int)WindowsEditionType.PRODUCT_STORAGE_EXPRESS_SERVER: winEditionType = WindowsEditionEnum.Storage_Express_Server; break;
                    case (int)WindowsEditionType.PRODUCT_STORAGE_STANDARD_SERVER: winEditionType = WindowsEditionEnum.Storage_Standard_Server; break;
                    case (int)WindowsEditionType.PRODUCT_STORAGE_WORKGROUP_SERVER: winEditionType = WindowsEditionEnum.Storage_Workgroup_Server; break;
                    case (int)WindowsEditionType.PRODUCT_ULTIMATE: winEditionType = WindowsEditionEnum.Ultimate; break;
                    case (int)WindowsEditionType.PRODUCT_ULTIMATE_E: winEditionType = WindowsEditionEnum.Ultimate_E; break;
                    case (int)WindowsEditionType.PRODUCT_ULTIMATE_N: winEditionType = WindowsEditionEnum.Ultimate_N; break;
                    // The undefined product type is mapped explicitly to Unknown, which gives the
                    // same result as an unmatched number.
                    case (int)WindowsEditionType.PRODUCT_UNDEFINED: winEditionType = WindowsEditionEnum.Unknown; break;
                    case (int)WindowsEditionType.PRODUCT_WEB_SERVER: winEditionType = WindowsEditionEnum.Web_Server; break;
                    case (int)WindowsEditionType.PRODUCT_WEB_SERVER_CORE: winEditionType = WindowsEditionEnum.Web_Server_Core; break;
                }
            }

            return winEditionType;
        }

        /// <summary>
        /// Reads wProductType from GetVersionEx and keeps it only when it equals one of the three
        /// NT values; any other value gives Unknown. The cases compare the raw field with the
        /// enum's integer values, so those enum numbers must match what GetVersionEx writes.
        /// </summary>
        private WindowsProductTypeEnum GetWindowsProductType()
        {
            WindowsProductTypeEnum osType = WindowsProductTypeEnum.Unknown;
            OSVERSIONINFO info = new OSVERSIONINFO();
            info.dwOSVersionInfoSize = (uint)Marshal.SizeOf(info);
            GetVersionEx(ref info);

            switch (info.wProductType)
            {
                case (int)WindowsProductTypeEnum.VersionNTDomainController:
                    osType = WindowsProductTypeEnum.VersionNTDomainController;
                    break;
                case (int)WindowsProductTypeEnum.VersionNTServer:
                    osType = WindowsProductTypeEnum.VersionNTServer;
                    break;
                case (int)WindowsProductTypeEnum.VersionNTWorkstation:
                    osType = WindowsProductTypeEnum.VersionNTWorkstation;
                    break;
            }
            return osType;
        }

        #endregion Internal use methods


        /// <summary>
        /// Public entry for the edition; each call recomputes it through GetWindowsEditionType, so
        /// it reflects a fresh OS query.
        /// </summary>
        public WindowsEditionEnum WindowsEdition()
        {
            return this.GetWindowsEditionType();
        }

        /// <summary>
        /// Turns the enum name into display text by replacing underscores with spaces, so
        /// Home_Premium becomes "Home Premium" and Unknown stays "Unknown".
        /// </summary>
        public string GetWindowsEdition()
        {
            string winEditionType = this.WindowsEdition().ToString();
            winEditionType = winEditionType.Replace("_", " ");

            return winEditionType;
        }

        /// <summary>
        /// Maps major.minor plus product type to a name: version 6.0 gives Vista for a workstation
        /// and Server 2008 otherwise, and 6.1 gives Windows 7 or Server 2008 R2 the same way. For
        /// example, 6.1 with a server product type gives WindowsServer2008R2, and any version not
        /// covered gives Unknown.
        /// </summary>
        public WindowsNameEnum WindowsName()
        {
            OperatingSystem os = Environment.OSVersion;
            WindowsNameEnum winName = WindowsNameEnum.Unknown;
            WindowsProductTypeEnum productType = this.GetWindowsProductType();

            // With major 5, every minor version of 1 or more takes this branch, so both 5.1 and
            // 5.2 give WindowsXP, while 5.0 falls through to Unknown.
            if ((os.Version.Major == 5) & (
                (os.Version.Minor >= 1) || (os.Version.Minor == 2)
                ))
            { winName = WindowsNameEnum.WindowsXP; }
            else if ((os.Version.Major == 6) & (os.Version.Minor == 0))
            { if (productType == WindowsProductTypeEnum.VersionNTWorkstation) { winName = WindowsNameEnum.WindowsVista; } else { winName = WindowsNameEnum.WindowsServer2008; } }
            else if ((os.Version.Major == 6) & (os.Version.Minor == 1))
            { if (productType == WindowsProductTypeEnum.VersionNTWorkstation) { winName = WindowsNameEnum.Windows7; } else { winName = WindowsNameEnum.WindowsServer2008R2; } }

            return winName;
        }

        /// <summary>
        /// Converts the name enum to display text; a value without a case leaves the empty string
        /// set below.
        /// </summary>
        public string GetWindowsName()
        {
            string winType = "";
            switch (this.WindowsName())
            {
                case WindowsNameEnum.Unknown:
                    winType = "Unknown OS Name";
                    break;
                case WindowsNameEnum.Windows7:
                    winType = "Windows 7";
                    break;
                case WindowsNameEnum.WindowsServer2008:
                    winType = "Windows Server 2008";
                    break;
                case WindowsNameEnum.WindowsServer2008R2:
                    winType = "Windows Server 2008 R2";
                    break;
                case WindowsNameEnum.WindowsVista:
                    winType = "Windows Vista";
                    break;
                case WindowsNameEnum.WindowsXP:
                    winType = "Windows XP";
                    break;
            }

            return winType;
        }

        /// <summary>
        /// IntPtr.Size is the pointer size in bytes of the running process: 4 gives Win32, 8 gives
        /// Win64, and any other size gives Unknown.
        /// </summary>
        public WindowsBitsEnum WindowsBits()
        {
            WindowsBitsEnum winBits = WindowsBitsEnum.Unknown;

            if (IntPtr.Size == 4)
            {
                winBits = WindowsBitsEnum.Win32;
            }
            else if (IntPtr.Size == 8)
            {
                winBits = WindowsBitsEnum.Win64;
            }

            return winBits;
        }

        /// <summary>
        /// Unknown bitness has no case, so it yields an empty string instead of a label.
        /// </summary>
        public string GetWindowsBits()
        {
            string winBits = "";
            switch (this.WindowsBits())
            {
                case WindowsBitsEnum.Win32:
                    winBits = "32-bit";
                    break;
                case WindowsBitsEnum.Win64:
                    winBits = "64-bit";
                    break;
            }

            return winBits;
        }

        /// <summary>
        /// Compares the OS service pack string after ToLower, so "Service Pack 3" matches "service
        /// pack 3" and gives ServicePack3. An empty string gives None, and any other text, such as
        /// a sixth service pack, gives Unknown.
        /// </summary>
        public WindowsServicePackEnum WindowsServicePack()
        {
            OperatingSystem os = Environment.OSVersion;
            WindowsServicePackEnum winSP = WindowsServicePackEnum.None;

            if (os.ServicePack == "") { winSP = WindowsServicePackEnum.None; }
            else if (os.ServicePack.ToLower() == "service pack 1") { winSP = WindowsServicePackEnum.ServicePack1; }
            else if (os.ServicePack.ToLower() == "service pack 2") { winSP = WindowsServicePackEnum.ServicePack2; }
            else if (os.ServicePack.ToLower() == "service pack 3") { winSP = WindowsServicePackEnum.ServicePack3; }
            else if (os.ServicePack.ToLower() == "service pack 4") { winSP = WindowsServicePackEnum.ServicePack4; }
            else if (os.ServicePack.ToLower() == "service pack 5") { winSP = WindowsServicePackEnum.ServicePack5; }
            else { winSP = WindowsServicePackEnum.Unknown; }

            return winSP;
        }

        /// <summary>
        /// None produces an empty string, while Unknown produces the visible text "Service Pack
        /// Unknown", so callers can tell no service pack apart from an unrecognised one.
        /// </summary>
        public string GetWindowsServicePack()
        {
            string winSP = "";
            switch (this.WindowsServicePack())
            {
                case WindowsServicePackEnum.None:
                    winSP = "";
                    break;
                case WindowsServicePackEnum.ServicePack1:
                    winSP = "Service Pack 1";
                    break;
                case WindowsServicePackEnum.ServicePack2:
                    winSP = "Service Pack 2";
                    break;
                case WindowsServicePackEnum.ServicePack3:
                    winSP = "Service Pack 3";
                    break;
                case WindowsServicePackEnum.ServicePack4:
                    winSP = "Service Pack 4";
                    break;
                case WindowsServicePackEnum.ServicePack5:
                    winSP = "Service Pack 5";
                    break;
                case WindowsServicePackEnum.Unknown:
                    winSP = "Service Pack Unknown";
                    break;
            }

            return winSP;
        }

        /// <summary>
        /// Returns the Version object itself; GetWindowsEditionType uses its Major and Minor parts
        /// both for the version check and as GetProductInfo arguments.
        /// </summary>
        public Version WindowsVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Version;
        }

        /// <summary>
        /// Uses the same source as WindowsVersion, but formatted by Version.ToString as
        /// dot-separated numbers.
        /// </summary>
        public string GetWindowsVersion()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Version.ToString();
        }


        /// <summary>
        /// Returns whatever was last assigned to the public field m_strCurrentUICulture; no method
        /// in this class assigns it, so it stays empty until a caller sets it.
        /// </summary>
        public string GetCurrentUICulture()
        {
            return m_strCurrentUICulture;
        }

        /// <summary>
        /// Lowers each character code by 0x10, then reverses the order of the characters. For
        /// example, "ab" (0x61, 0x62) becomes "QR" and then "RQ". A null input throws at
        /// ToCharArray, and an empty input returns an empty string.
        /// </summary>
        public string StringSubtractOffsetAndReverse(string strInput)
        {
            char[] c1 = strInput.ToCharArray();
            int i = 0;
            char offset = (char)0x10;
            for (i = 0; i < c1.Length; i++) { c1[i] -= offset; }
            Array.Reverse(c1);

            return (new string(c1));
        }

        /// <summary>
        /// A public, writable field read only by GetCurrentUICulture; it starts as an empty string.
        /// </summary>
        public string m_strCurrentUICulture = "";
        
    }
}
