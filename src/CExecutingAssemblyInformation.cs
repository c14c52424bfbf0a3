using System;
using System.Reflection;
using System.IO;

namespace DrabeVo
{
    /// <summary>
    /// Instance form of ExecutingAssemblyInformation behind IExecutingAssemblyInformation.
    /// GetCallingAssembly here names whoever calls each method, so a wrapper or proxy in another
    /// assembly changes every answer. An empty Location, as for assemblies loaded from bytes, makes
    /// the path methods return empty or null.
    /// </summary>
    public class CExecutingAssemblyInformation : IExecutingAssemblyInformation
    {
        /// <summary>
        /// Gets the root of this assembly path
        /// </summary>
        public string PathRoot() { return Path.GetPathRoot(Assembly.GetCallingAssembly().Location); }

        /// <summary>
        /// Gets the directory of this assembly
        /// </summary>
        public string Directory() { return Path.GetDirectoryName(Assembly.GetCallingAssembly().Location); }

        /// <summary>
        /// Gets the full path to this assembly
        /// </summary>
        public string FullPath() { return Assembly.GetCallingAssembly().Location; }

        /// <summary>
        /// Gets thename of this assembly
        /// </summary>
        public string Name() { return Assembly.GetCallingAssembly().GetName().Name; }

        /// <summary>
        /// Gets the name with extension of this assembly
        /// </summary>
        public string NameWithExtension() { return Path.GetFileName(Assembly.GetCallingAssembly().Location); }

        /// <summary>
        /// Gets the runtime CLR version of the currently executing assembly.
        /// </summary>
        public string RunTimeCLRVersion() { return Assembly.GetCallingAssembly().ImageRuntimeVersion; }

        /// <summary>
        /// Gets the version of the currently executing assembly.
        /// </summary>
        public string Version() { return Assembly.GetCallingAssembly().GetName().Version.ToString(); }
        /// <summary>
        /// Returns the Version object so parts can be compared without parsing the string from
        /// Version().
        /// </summary>
        public Version GetVersion() { return Assembly.GetCallingAssembly().GetName().Version; }
    }
}
