/*
 * Reports facts about the running Windows system as enums and display strings: its name, edition,
 * bitness, service pack and version. The public properties recompute on every read and cache
 * nothing. WindowsName combines the major and minor numbers from Environment.OSVersion with the
 * product type that GetWindowsProductType reads through GetVersionEx. WindowsEdition builds on
 * WindowsName: on Windows XP it tests the suite mask, and on major version 6 and above it asks
 * GetProductInfo for a product code. Most Get...() string methods read the matching property and
 * turn its enum into text. The class also holds a shared static culture string and a helper that
 * shifts characters down by 16 and reverses them.
 */
using System;
using System.Runtime.InteropServices;


namespace DrabeVo.WindowsInformation
{
    /// <summary>
    /// Changes in the Version Information Between Windows XP and Windows 7
    /// http://msdn.microsoft.com/en-us/library/dd405521(VS.85).aspx
    /// 
    /// About Windows Version
    /// http://social.msdn.microsoft.com/Forums/en/winforms/thread/ffa718cb-ff43-4a4a-b175-a7b635ff75ac
    /// 
    /// Here is code to determine the operating system information.
    /// http://msdn.microsoft.com/en-us/library/ms724429(VS.85).aspx 
    /// 
    /// Determining Whether a Program is Running on WOW64
    /// http://msdn.microsoft.com/en-us/library/ms684139(VS.85).aspx 
    /// 
    /// About Version Information
    /// http://msdn.microsoft.com/en-us/library/dd405521(VS.85).aspx
    /// 
    /// Changes in the Version Information Between Windows XP and Windows 7
    /// http://msdn.microsoft.com/en-us/library/dd405521(v=VS.85).aspx  
    /// </summary>
    public class OSVersionInfo
    {

        /// <summary>
        /// This single bit is tested against OSVERSIONINFO.wSuiteMask in the XP branch of
        /// GetWindowsEditionType; the other suite bits are ignored.
        /// </summary>
        private const Int16 VER_SUITE_PERSONAL = 0x200; // (512) Windows XP Home Edition        

        #region Import dlls

        /// <summary>
        /// GetVersionEx fills the structure passed by ref, and reads its dwOSVersionInfoSize field
        /// to learn which layout it was given, so every caller sets that field first.
        /// </summary>
        [DllImport("kernel32", EntryPoint = "GetVersionEx")]
        private static extern bool GetVersionEx(ref OSVERSIONINFO osvi);

        /// <summary>
        /// The product code comes back through the out parameter, and the bool result reports
        /// whether the call succeeded; callers here only read the out value.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetProductInfo")]
        private static extern bool GetProductInfo(
            // OS version
            int dwOSMajorVersion,
            int dwOSMinorVersion,
            // Service Pack version
            int dwSpMajorVersion,
            int dwSpMinorVersion,
            // Returned product type
            out int pdwReturnedProductType);

        #endregion Import dlls

        /// <summary>
        /// Picks the edition in three ways. If WindowsName is XP, it uses the suite mask from
        /// GetVersionEx. If the major version is 6 or higher, it maps the GetProductInfo code.
        /// Anything else, for example version 5.0, falls past both branches and stays Unknown.
        /// </summary>
        private static WindowsEdition GetWindowsEditionType()
        {
            // Reading WindowsName here runs its own GetVersionEx call through
            // GetWindowsProductType, so a single edition lookup queries the OS more than once.
            WindowsName eWinName = WindowsName;
            WindowsEdition winType = WindowsEdition.Unknown;

            WindowsProductType prodType = GetWindowsProductType();
            
            
            if (eWinName == WindowsName.WindowsXP)
            {
                // Get operating system version information.
                //------------------------------------------
                OSVERSIONINFO osvi = new OSVERSIONINFO();
                // The size must be set before GetVersionEx runs, because the API checks it against
                // the structure it expects and fails instead of filling the fields if it does not
                // match.
                osvi.dwOSVersionInfoSize = (uint)Marshal.SizeOf(osvi);
                GetVersionEx(ref osvi);

                // If osviVersionInfo.wSuiteMask == 512, the OS is Windows XP Home Edition
                // Else, it is Windows XP Professional Edition.
                if ((osvi.wSuiteMask & VER_SUITE_PERSONAL) == VER_SUITE_PERSONAL)
                {
                    // Trace: a wSuiteMask of 0x0300 masked with 0x200 gives 0x200, so the edition
                    // is Home; 0x0100 masked gives 0, which falls to the Professional branch
                    // below.
                    winType = WindowsEdition.Home;
                }
                else
                {
                    // Any XP-classified system without the 0x200 bit lands here, including version
                    // 5.2, because WindowsName treats every 5.x with minor 1 or higher as XP.
                    winType = WindowsEdition.Professional;
                }

            }
            else if (WindowsVersion.Major >= 6)
            {
                /// Determine on Windows 7
                /// Windows Vista
                int dwProdType = 0;
                // Passes the running major and minor versions, with the service pack fixed at 0.0,
                // and reads the returned code into dwProdType for the switch below.
                GetProductInfo(WindowsVersion.Major, WindowsVersion.Minor,0, 0, out dwProdType);

                // Each case maps one WindowsEditionType constant to the like-named WindowsEdition
                // member. A code with no case leaves winType at its Unknown starting value.
                switch (dwProdType)
                {
                    case (int)WindowsEditionType.PRODUCT_BUSINESS:
                        {
                            winType = WindowsEdition.Business;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_BUSINESS_N:
                        {
                            winType = WindowsEdition.Business_N;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_CLUSTER_SERVER:
                        {
                            winType = WindowsEdition.Cluster_Server;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_DATACENTER_SERVER:
                        {
                            winType = WindowsEdition.Datacenter_Server;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_DATACENTER_SERVER_CORE:
                        {
                            winType = WindowsEdition.Datacenter_Server_Core;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_DATACENTER_SERVER_CORE_V:
                        {
                            winType = WindowsEdition.Datacenter_Server_Core_V;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_DATACENTER_SERVER_V:
                        {
                            winType = WindowsEdition.Datacenter_Server_V;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE:
                        {
                            winType = WindowsEdition.Enterprise;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE_E:
                        {
                            winType = WindowsEdition.Enterprise_E;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE_N:
                        {
                            winType = WindowsEdition.Enterprise_N;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE_SERVER:
                        {
                            winType = WindowsEdition.Enterprise_Server;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE_SERVER_CORE:
                        {
                            winType = WindowsEdition.Enterprise_Server_Core;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE_SERVER_CORE_V:
                        {
                            winType = WindowsEdition.Enterprise_Server_Core_V;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE_SERVER_IA64:
                        {
                            winType = WindowsEdition.Enterprise_Server_IA64;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_ENTERPRISE_SERVER_V:
                        {
                            winType = WindowsEdition.Enterprise_Server_V;
                            break;
                        }
                    // This case is matched by the raw value 256 rather than through a
                    // WindowsEditionType constant, and it yields the same Home member that the XP
                    // branch uses.
                    case 256:
                        {
                            winType = WindowsEdition.Home;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_HOME_BASIC:
                        {
                            winType = WindowsEdition.Home_Basic;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_HOME_BASIC_E:
                        {
                            winType = WindowsEdition.Home_Basic_E;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_HOME_BASIC_N:
                        {
                            winType = WindowsEdition.Home_Basic_N;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_HOME_PREMIUM:
                        {
                            winType = WindowsEdition.Home_Premium;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_HOME_PREMIUM_E:
                        {
                            winType = WindowsEdition.Home_Premium_E;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_HOME_PREMIUM_N:
                        {
                            winType = WindowsEdition.Home_Premium_N;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_HYPERV:
                        {
                            winType = WindowsEdition.Hyperv;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_MEDIUMBUSINESS_SERVER_MANAGEMENT:
                        {
                            winType = WindowsEdition.Mediumbusiness_Server_Management;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_MEDIUMBUSINESS_SERVER_MESSAGING:
                        {
                            winType = WindowsEdition.Mediumbusiness_Server_Messaging;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_MEDIUMBUSINESS_SERVER_SECURITY:
                        {
                            winType = WindowsEdition.Mediumbusiness_Server_Security;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_PROFESSIONAL:
                        {
                            winType = WindowsEdition.Professional;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_PROFESSIONAL_E:
                        {
                            winType = WindowsEdition.Professional_E;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_PROFESSIONAL_N:
                        {
                            winType = WindowsEdition.Professional_N;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_SERVER_FOR_SMALLBUSINESS:
                        {
                            winType = WindowsEdition.Server_For_Smallbusiness;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_SERVER_FOR_SMALLBUSINESS_V:
                        {
                            winType = WindowsEdition.Server_For_Smallbusiness_V;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_SERVER_FOUNDATION:
                        {
                            winType = WindowsEdition.Server_Foundation;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_SMALLBUSINESS_SERVER:
                        {
                            winType = WindowsEdition.Smallbusiness_Server;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_STANDARD_SERVER:
                        {
                            winType = WindowsEdition.Standard_Server;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_STANDARD_SERVER_CORE:
                        {
                            winType = WindowsEdition.Standard_Server_Core;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_STANDARD_SERVER_CORE_V:
                        {
                            winType = WindowsEdition.Standard_Server_Core_V;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_STANDARD_SERVER_V:
                        {
                            winType = WindowsEdition.Standard_Server_V;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_STARTER:
                        {
                            winType = WindowsEdition.Starter;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_STARTER_E:
                        {
                            winType = WindowsEdition.Starter_E;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_STARTER_N:
                        {
                            winType = WindowsEdition.Starter_N;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_STORAGE_ENTERPRISE_SERVER:
                        {
                            winType = WindowsEdition.Storage_Enterprise_Server;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_STORAGE_EXPRESS_SERVER:
                        {
                            winType = WindowsEdition.Storage_Express_Server;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_STORAGE_STANDARD_SERVER:
                        {
                            winType = WindowsEdition.Storage_Standard_Server;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_STORAGE_WORKGROUP_SERVER:
                        {
                            winType = WindowsEdition.Storage_Workgroup_Server;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_ULTIMATE:
                        {
                            winType = WindowsEdition.Ultimate;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_ULTIMATE_E:
                        {
                            winType = WindowsEdition.Ultimate_E;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_ULTIMATE_N:
                        {
                            winType = WindowsEdition.Ultimate_N;
                            break;
                        }
                    // An explicit undefined product code gives Unknown, the same result as a code
                    // that matches no case at all.
                    case (int)WindowsEditionType.PRODUCT_UNDEFINED:
                        {
                            winType = WindowsEdition.Unknown;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_WEB_SERVER:
                        {
                            winType = WindowsEdition.Web_Server;
                            break;
                        }
                    case (int)WindowsEditionType.PRODUCT_WEB_SERVER_CORE:
                        {
                            winType = WindowsEdition.Web_Server_Core;
                            break;
                        }
                }
            }

            // Returns Unknown for any version that is neither XP-classified nor major 6 or higher,
            // and for unmatched product codes.
            return winType;
        }

        /// <summary>
        /// Gets the type of the Windows product
        /// </summary>
        private static WindowsProductType GetWindowsProductType()
        {
            // Stays Unknown if wProductType matches none of the three cases below.
            WindowsProductType prodType = WindowsProductType.Unknown;
            OSVERSIONINFO osvi = new OSVERSIONINFO();
            osvi.dwOSVersionInfoSize = (uint)Marshal.SizeOf(osvi);
            // A fresh structure is filled on each call, so the product type is reread every time
            // any property needs it.
            GetVersionEx(ref osvi);

            // wProductType is compared with the integer values of the WindowsProductType members,
            // so the enum values must match the OS codes for a case to hit.
            switch (osvi.wProductType)
            {
                case (int)WindowsProductType.VersionNTDomainController:
                    {
                        prodType = WindowsProductType.VersionNTDomainController;
                        break;
                    }
                case (int)WindowsProductType.VersionNTServer:
                    {
                        prodType = WindowsProductType.VersionNTServer;
                        break;
                    }
                case (int)WindowsProductType.VersionNTWorkstation:
                    {
                        prodType = WindowsProductType.VersionNTWorkstation;
                        break;
                    }
            }

            return prodType;
        }


        /// <summary>
        /// Gets the Windows Edition.
        /// </summary>
        public static WindowsEdition WindowsEdition
        {
            get
            {
                // No value is stored, so each read of WindowsEdition runs the full lookup again:
                // two GetVersionEx calls, plus a third on XP.
                return GetWindowsEditionType();
            }
        }


        /// <summary>
        /// Gets the name of the windows edition.
        /// </summary>
        public static string GetWindowsEdition()
        {
            // The enum name is turned into readable text, for example Home_Premium_N becomes "Home
            // Premium N" and Unknown stays "Unknown".
            string szName = WindowsEdition.ToString();
            szName = szName.Replace("_", " ");
            return szName;
        }


        /// <summary>
        /// Gets the Name of Windows Operating System.
        /// </summary>
        public static WindowsName WindowsName
        {
            get
            {
                // The version comes from Environment.OSVersion, while the workstation-or-server
                // choice comes from GetVersionEx through GetWindowsProductType.
                OperatingSystem osInfo = System.Environment.OSVersion;
                WindowsName eWinName = WindowsName.Unknown;
                // The product type is needed only for the 6.0 and 6.1 branches, but it is read on
                // every call.
                WindowsProductType prodType = GetWindowsProductType();

                // A minor of 1 or more accepts both 5.1 and 5.2 as XP, while 5.0 matches no branch
                // and stays Unknown.
                if (osInfo.Version.Major == 5 && osInfo.Version.Minor >= 1)
                {
                    eWinName = WindowsName.WindowsXP;
                }
                else if (osInfo.Version.Major == 6 && osInfo.Version.Minor == 0)
                {
                    // Only a workstation product type gives Vista; a server, a domain controller
                    // or an Unknown product type all give Server 2008.
                    if (prodType == WindowsProductType.VersionNTWorkstation)
                    {
                        eWinName = WindowsName.WindowsVista;
                    }
                    else
                    {
                        eWinName = WindowsName.WindowsServer2008;
                    }
                }
                else if (osInfo.Version.Major == 6 && osInfo.Version.Minor == 1)
                {
                    // The same split as for 6.0: a workstation gives Windows 7, and any other
                    // product type gives Server 2008 R2.
                    if (prodType == WindowsProductType.VersionNTWorkstation)
                    {
                        eWinName = WindowsName.Windows7;
                    }
                    else
                    {
                        eWinName = WindowsName.WindowsServer2008R2;
                    }
                }
                // Versions outside 5.1 and up, 6.0 and 6.1, such as 6.2 or 10.0, return Unknown.
                return eWinName;
            }
        }


        /// <summary>
        /// Gets the full Title name of Windows Operating System.
        /// </summary>
        public static string GetWindowsName()
        {
            string szName = "";

            // A WindowsName value with no case below leaves szName as the empty string rather than
            // throwing.
            switch (WindowsName)
            {
                case WindowsName.Unknown:
                    // Unknown gets its own fixed text, so callers never receive an empty name for
                    // the values the WindowsName getter produces.
                    szName = "Unknown OS Name";
                    break;                     
                case WindowsName.Windows7:
                    szName = "Windows 7";
                    break;                    
                case WindowsName.WindowsServer2008:
                    szName = "Windows Server 2008";
                    break;                    
                case WindowsName.WindowsServer2008R2:
                    szName = "Windows Server 2008 R2";
                    break;                     
                case WindowsName.WindowsVista:
                    szName = "Windows Vista";
                    break;                     
                case WindowsName.WindowsXP:
                    szName = "Windows XP";
                    break;
            }

            return szName;
        }


        /// <summary>
        /// Gets the type of the machine
        /// </summary>
        public static WindowsBits WindowsBits
        {
            get
            {
                WindowsBits cWinBits = WindowsBits.Unknown;
                // IntPtr.Size is the pointer size of the current process, so a 32-bit process on
                // 64-bit Windows reports Win32 here. Any size other than 4 or 8 stays Unknown.
                if (IntPtr.Size == 4)
                {
                    cWinBits = WindowsBits.Win32;
                }
                else if (IntPtr.Size == 8)
                {
                    cWinBits = WindowsBits.Win64;
                }
                return cWinBits;
            }
        }


        /// <summary>
        /// Gets the 32 or 64 bits.
        /// </summary>
        public static string GetWindowsBits()
        {
            string szName = "";

            // Unknown has no case, so it gives an empty string rather than a label.
            switch (WindowsBits)
            {
                case WindowsBits.Win32:
                    szName = "32-bit";
                    break;
                case WindowsBits.Win64:
                    szName = "64-bit";
                    break;
            }

            return szName;
        }


        /// <summary>
        /// Gets the service pack enumeration.
        /// </summary>
        public static WindowsServicePack WindowsServicePack
        {
            get
            {
                OperatingSystem osInfo = System.Environment.OSVersion;
                WindowsServicePack spPack = WindowsServicePack.None;

                // An empty ServicePack string from Environment.OSVersion means no service pack is
                // installed, and it maps to None.
                if (osInfo.ServicePack == "")
                {
                    spPack = WindowsServicePack.None;
                }
                else if (osInfo.ServicePack.ToLower() == "service pack 1")
                {
                    // Each comparison lowercases the text first, so "Service Pack 1" and "SERVICE
                    // PACK 1" both match, but any extra text such as a trailing letter does not.
                    spPack = WindowsServicePack.ServicePack1;
                }
                else if (osInfo.ServicePack.ToLower() == "service pack 2")
                {
                    spPack = WindowsServicePack.ServicePack2;
                }
                else if (osInfo.ServicePack.ToLower() == "service pack 3")
                {
                    spPack = WindowsServicePack.ServicePack3;
                }
                else if (osInfo.ServicePack.ToLower() == "service pack 4")
                {
                    spPack = WindowsServicePack.ServicePack4;
                }
                else if (osInfo.ServicePack.ToLower() == "service pack 5")
                {
                    spPack = WindowsServicePack.ServicePack5;
                }
                else
                {
                    // Any other non-empty text, for example "Service Pack 6", becomes Unknown
                    // rather than None.
                    spPack = WindowsServicePack.Unknown;
                }

                return spPack;
            }
        }


        /// <summary>
        /// Gets the Title of Windows service pack.
        /// </summary>
        public static string GetWindowsServicePack()
        {
            string szName = "";

            // None maps back to an empty string, so a caller joining name, edition and service
            // pack gets no service-pack text when none is installed.
            switch (WindowsServicePack)
            {
                case WindowsServicePack.None:
                    szName = "";
                    break;
                case WindowsServicePack.ServicePack1:
                    szName = "Service Pack 1";
                    break;
                case WindowsServicePack.ServicePack2:
                    szName = "Service Pack 2";
                    break;
                case WindowsServicePack.ServicePack3:
                    szName = "Service Pack 3";
                    break;
                case WindowsServicePack.ServicePack4:
                    szName = "Service Pack 4";
                    break;
                case WindowsServicePack.ServicePack5:
                    szName = "Service Pack 5";
                    break;
                case WindowsServicePack.Unknown:
                    // This text differs from the None result, so callers can tell a service pack
                    // that was present but not recognized from a missing one.
                    szName = "Service Pack Unknown";
                    break;
            }

            return szName;
        }


        /// <summary>
        /// Gets the version information.
        /// </summary>
        public static Version WindowsVersion
        {
            get
            {
                OperatingSystem osInfo = System.Environment.OSVersion;
                // This is the same Version that GetWindowsEditionType passes to GetProductInfo,
                // and it is read fresh from Environment.OSVersion on each access.
                return osInfo.Version;
            }
        }


        /// <summary>
        /// Gets the Windows version.
        /// </summary>
        public static string GetWindowsVersion()
        {
            OperatingSystem osInfo = System.Environment.OSVersion;
            // Gives the dot-separated form of the same Version, for example "6.1.7601.0" when all
            // four parts are defined.
            return osInfo.Version.ToString();
        }


        /// <summary>
        /// Returns the shared static field below. Within this class it is assigned only by its
        /// initializer, so it reads "" until other code sets it.
        /// </summary>
        public static string GetCurrentUICulture()
        {
            return m_strCurrentUICulture;
        }



        /// <summary>
        /// This is a public, writable static field, so every caller in the process reads and writes
        /// the same value.
        /// </summary>
        public static string m_strCurrentUICulture = "";

        /// <summary>
        /// Subtracts 16 from each UTF-16 code unit and then reverses the order. Trace: "RQ" becomes
        /// "BA" (82 minus 16 is 66, 81 minus 16 is 65), and the reversal gives "AB". An empty input
        /// returns an empty string, and a null input throws at ToCharArray.
        /// </summary>
        public static string StringSubtractOffsetAndReverse(string strInput)
        {
            char[] strCharArray = strInput.ToCharArray();
            int i = 0;
            // The offset is held as a char so the subtraction below works directly on the array
            // elements.
            char chOffset = (char)16;   //offset from the encode string

            //Subtract the offset
            //-------------------
            for (i = 0; i < strCharArray.Length; i++)
            {
                // Compound assignment converts the int result back to char. In an unchecked
                // context a code unit below 16 wraps around to the top of the char range instead
                // of throwing.
                strCharArray[i] -= chOffset;
            }

            //Reverse the CharArray
            //---------------------
            Array.Reverse(strCharArray);

            // A new string is built from the shifted and reversed array, and strInput itself is
            // left unchanged.
            return new string(strCharArray);
        }


    }
}
