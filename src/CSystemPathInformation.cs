using System;
using System.IO;

namespace DrabeVo
{
    /// <summary>
    /// Instance form of SystemPathInformation behind ISystemPathInformation; values are read fresh
    /// on each call, never cached.
    /// </summary>
    public class CSystemPathInformation : ISystemPathInformation
    {
        /// <summary>
        /// Gets the system directory
        /// </summary>
        public string Directory() { return Environment.SystemDirectory; }

        /// <summary>
        /// Gets the root of the system path
        /// </summary>
        public string Root() { return Path.GetPathRoot(Environment.SystemDirectory); }
    }
}
