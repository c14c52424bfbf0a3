using System;
using System.IO;

namespace DrabeVo.EnvironmentPathInformation
{
    /// <summary>
    /// Both members read Environment.SystemDirectory on each access; Root yields only the drive
    /// part, for example "C:\" from a system folder on drive C.
    /// </summary>
    public class SystemPathInformation
    {
        /// <summary>
        /// Gets the system directory
        /// </summary>
        public static string Directory { get { return Environment.SystemDirectory; } }

        /// <summary>
        /// Gets the root of the system path
        /// </summary>
        public static string Root { get { return Path.GetPathRoot(Environment.SystemDirectory); } }
    }
}
