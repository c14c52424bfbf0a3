using System;
using System.Reflection;
using System.IO;

namespace DrabeVo.EnvironmentPathInformation
{
    /// <summary>
    /// Every member resolves the calling assembly, not this library, because GetCallingAssembly is
    /// evaluated where each getter runs. If a getter is inlined, the caller seen may shift one
    /// frame up. Location is an empty string for assemblies loaded from bytes, so the path members
    /// then return empty or null.
    /// </summary>
    public class ExecutingAssemblyInformation
    {
        /// <summary>
        /// Gets the root of this assembly path
        /// </summary>
        public static string PathRoot { get { return Path.GetPathRoot(Assembly.GetCallingAssembly().Location); } }

        /// <summary>
        /// Gets the directory of this assembly
        /// </summary>
        public static string Directory { get { return Path.GetDirectoryName(Assembly.GetCallingAssembly().Location); } }

        /// <summary>
        /// Gets the full path to this assembly
        /// </summary>
        public static string FullPath { get { return Assembly.GetCallingAssembly().Location; } }

        /// <summary>
        /// Gets thename of this assembly
        /// </summary>
        public static string Name { get { return Assembly.GetCallingAssembly().GetName().Name; } }

        /// <summary>
        /// Gets the name with extension of this assembly
        /// </summary>
        public static string NameWithExtension { get { return Path.GetFileName(Assembly.GetCallingAssembly().Location); } }

        /// <summary>
        /// Gets the runtime CLR version of the currently executing assembly.
        /// </summary>
        public static string RunTimeCLRVersion { get { return Assembly.GetCallingAssembly().ImageRuntimeVersion; } }

        /// <summary>
        /// Gets the version of the currently executing assembly.
        /// </summary>
        public static string Version { get { return Assembly.GetCallingAssembly().GetName().Version.ToString(); } }
        /// <summary>
        /// Returns the Version object itself, so callers can compare parts numerically instead of
        /// parsing the string form.
        /// </summary>
        public static Version GetVersion() { return Assembly.GetCallingAssembly().GetName().Version; }
    }
}
