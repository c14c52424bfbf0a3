/*
 * Runs the example: checks for FILE and TEXT, prints each assembly, system folder and Windows
 * value from the static form and the instance form on one line, stores the UI culture before
 * reading it back, and decodes TEXT. It then puts FILE through a chain of copy, rename, move and
 * delete, where each step works on the file the previous step made.
 */
using System;
using System.Globalization;
using System.IO;
using DrabeVo;
using DrabeVo.EnvironmentPathInformation;
using DrabeVo.WindowsInformation;

namespace DrabeVo.Example
{
    /// <summary>
    /// Shows each helper once: the static form and the instance form side by side where both exist,
    /// then the file operations on FILE.
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            // Exactly two arguments are needed, FILE then TEXT; any other count prints the usage
            // line and exits with 1 before anything else runs.
            if (args.Length != 2)
            {
                Console.WriteLine("usage: dotnet run --project example -- FILE TEXT");
                return 1;
            }

            IExecutingAssemblyInformation assembly = new CExecutingAssemblyInformation();
            Console.WriteLine("Assembly name: {0} | {1}", ExecutingAssemblyInformation.Name, assembly.Name());
            Console.WriteLine("Assembly name with extension: {0} | {1}", ExecutingAssemblyInformation.NameWithExtension, assembly.NameWithExtension());
            Console.WriteLine("Assembly full path: {0} | {1}", ExecutingAssemblyInformation.FullPath, assembly.FullPath());
            Console.WriteLine("Assembly directory: {0} | {1}", ExecutingAssemblyInformation.Directory, assembly.Directory());
            Console.WriteLine("Assembly path root: {0} | {1}", ExecutingAssemblyInformation.PathRoot, assembly.PathRoot());
            Console.WriteLine("Assembly version: {0} | {1}", ExecutingAssemblyInformation.Version, assembly.Version());
            Console.WriteLine("Assembly CLR version: {0} | {1}", ExecutingAssemblyInformation.RunTimeCLRVersion, assembly.RunTimeCLRVersion());

            ISystemPathInformation systemPath = new CSystemPathInformation();
            Console.WriteLine("System folder: \"{0}\" | \"{1}\"", SystemPathInformation.Directory, systemPath.Directory());
            Console.WriteLine("System folder root: \"{0}\" | \"{1}\"", SystemPathInformation.Root, systemPath.Root());

            // Kept as the class type, not only as IOSVersionInfo, because the culture field set
            // below is reached through the class; os is the same object seen through the
            // interface.
            COSVersionInfo osVersionInfo = new COSVersionInfo();
            IOSVersionInfo os = osVersionInfo;
            Console.WriteLine("Windows name: {0} ({1}) | {2} ({3})", OSVersionInfo.GetWindowsName(), OSVersionInfo.WindowsName, os.GetWindowsName(), os.WindowsName());
            Console.WriteLine("Windows edition: {0} ({1}) | {2} ({3})", OSVersionInfo.GetWindowsEdition(), OSVersionInfo.WindowsEdition, os.GetWindowsEdition(), os.WindowsEdition());
            Console.WriteLine("Bitness: {0} ({1}) | {2} ({3})", OSVersionInfo.GetWindowsBits(), OSVersionInfo.WindowsBits, os.GetWindowsBits(), os.WindowsBits());
            Console.WriteLine("Service pack: \"{0}\" ({1}) | \"{2}\" ({3})", OSVersionInfo.GetWindowsServicePack(), OSVersionInfo.WindowsServicePack, os.GetWindowsServicePack(), os.WindowsServicePack());
            Console.WriteLine("Version: {0} | {1}", OSVersionInfo.GetWindowsVersion(), os.WindowsVersion());

            // GetCurrentUICulture hands back the stored value, so both the static field and this
            // instance's field are filled from the current UI culture before either is read.
            OSVersionInfo.m_strCurrentUICulture = CultureInfo.CurrentUICulture.Name;
            osVersionInfo.m_strCurrentUICulture = CultureInfo.CurrentUICulture.Name;
            Console.WriteLine("UI culture: \"{0}\" | \"{1}\"", OSVersionInfo.GetCurrentUICulture(), os.GetCurrentUICulture());
            // Each character loses 0x10 and the result is reversed, so TEXT "QRS" prints CBA on
            // both sides.
            Console.WriteLine("Decoded TEXT: {0} | {1}", OSVersionInfo.StringSubtractOffsetAndReverse(args[1]), os.StringSubtractOffsetAndReverse(args[1]));

            IFileOperation fileOperation = new CFileOperation();
            // A full path keeps the derived names in FILE's folder; for example data.txt leads to
            // data.txt.copy, data.txt.renamed and data.txt.moved beside it.
            string file = Path.GetFullPath(args[0]);
            string copy = file + ".copy";
            string renamed = file + ".renamed";
            string moved = file + ".moved";
            // With overwrite false the copy returns false when a .copy file already exists.
            Console.WriteLine("Copy({0}, {1}, false): {2}", file, copy, fileOperation.Copy(file, copy, false));
            // Rename takes only the new file name and keeps the folder, hence Path.GetFileName; if
            // the copy failed, the later steps find no source and print False.
            Console.WriteLine("Rename({0}, {1}): {2}", copy, Path.GetFileName(renamed), fileOperation.Rename(copy, Path.GetFileName(renamed)));
            Console.WriteLine("Move({0}, {1}): {2}", renamed, moved, fileOperation.Move(renamed, moved));
            Console.WriteLine("Delete({0}): {1}", moved, fileOperation.Delete(moved));

            return 0;
        }
    }
}
