using System;
using System.IO;
using System.Reflection;

namespace CyvaRia
{
    /// <summary>
    /// Names and folders of the running program
    /// </summary>
    public static class Misc
    {
        /// <summary>
        /// The running program's assembly
        /// </summary>
        internal static Assembly EntryAssembly => Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();

        /// <summary>
        /// Full path of the running program's executable
        /// </summary>
        public static string ExePath => EntryAssembly.Location;

        /// <summary>
        /// Executable file name without extension
        /// </summary>
        public static string ExeName => Path.GetFileNameWithoutExtension(ExePath);

        /// <summary>
        /// Executable folder, ending in a directory separator
        /// </summary>
        public static string ExeDirectory => Path.GetDirectoryName(ExePath) + Path.DirectorySeparatorChar;

        /// <summary>
        /// Product name of the running program, its executable name when it has none
        /// </summary>
        public static string ProductName
        {
            get
            {
                var product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(EntryAssembly, typeof(AssemblyProductAttribute));
                return string.IsNullOrEmpty(product?.Product) ? ExeName : product.Product;
            }
        }

        /// <summary>
        /// Name of the default configuration file: the executable's name
        /// </summary>
        public static string ProjectName => ExeName;

        /// <summary>
        /// The user's folder for this program ($HOME/.config/AppName, %AppData%\AppName),
        /// ending in a directory separator; created when missing
        /// </summary>
        public static string UserDirectory
        {
            get
            {
                string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductName);
                Directory.CreateDirectory(dir);
                return dir + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Full path of "ExeName.ext" in the user's folder
        /// </summary>
        public static string GetUserPath(string ext)
        {
            return UserDirectory + ExeName + "." + ext;
        }
    }
}
