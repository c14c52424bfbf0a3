using System;

namespace DrabeVo
{
    /// <summary>
    /// Location and version of the assembly that calls each member.
    /// </summary>
    public interface IExecutingAssemblyInformation
    {
        /// <summary>
        /// Gets the root of the assembly path
        /// </summary>
        string PathRoot();

        /// <summary>
        /// Gets the directory of the assembly
        /// </summary>
        string Directory();

        /// <summary>
        /// Gets the full path to the assembly
        /// </summary>
        string FullPath();

        /// <summary>
        /// Gets the name of the assembly
        /// </summary>
        string Name();

        /// <summary>
        /// Gets the name with extension of the assembly
        /// </summary>
        string NameWithExtension();

        /// <summary>
        /// Gets the runtime CLR version of the assembly
        /// </summary>
        string RunTimeCLRVersion();

        /// <summary>
        /// Gets the version of the assembly as text
        /// </summary>
        string Version();

        /// <summary>
        /// Gets the version of the assembly
        /// </summary>
        Version GetVersion();
    }
}
