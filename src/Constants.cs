using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Horizon
{
    /// <summary>
    /// Constants.
    /// </summary>
    [SuppressMessage("ReSharper", "ConvertToAutoPropertyWhenPossible")]
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    [SuppressMessage("ReSharper", "ConvertToAutoPropertyWithPrivateSetter")]
    public class Constants
    {
        #region Visible

        /// <summary>
        /// Horizon database directory (Documents/Contoso Studio/Horizon).
        /// </summary>
        public static string DatabaseDirectory =>
            Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                @"Contoso Studio",
                @"Horizon");

        /// <summary>
        /// Application's database file path (Documents/Contoso Studio/Horizon/Horizon.db).
        /// </summary>
        public static string DatabaseFilePath =>
            Path.Combine(
                DatabaseDirectory,
                @"Horizon.db");

        /// <summary>
        /// Tracked folders file (typically located at TrackedFolders.xml).
        /// </summary>
        public static string FoldersFile =>
            Path.Combine(
                UserApplicationDirectory,
                @"TrackedFolders.xml");

        /// <summary>
        /// Configuration file (typically located at Configuration.xml).
        /// </summary>
        public static string ConfigurationFile =>
            Path.Combine(
                UserApplicationDirectory,
                @"Configuration.xml");

        /// <summary>
        /// Index directory  (typically located at Index).
        /// </summary>
        public static string SearchIndexDirectory =>
            Path.Combine(
                UserApplicationDirectory,
                @"Index");

        #endregion

        #region Hidden

        /// <summary>
        /// Assembly name.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public static readonly string AssemblyName = Assembly.GetEntryAssembly()
            .GetName()
            .Name;

        /// <summary>
        /// Application directory in the user's documents folder.
        /// </summary>
        public static string UserApplicationDirectory =>
            Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                @"Contoso Studio",
                @"Horizon");

        /// <summary>
        /// Assembly version.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public static readonly string AssemblyVersion = Assembly.GetEntryAssembly()
            .GetName()
            .Version.ToString();

        /// <summary>
        /// Application GUID.
        /// </summary>
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public static readonly string AssemblyGuid = ((GuidAttribute)Assembly.GetEntryAssembly()
            .GetCustomAttributes(typeof(GuidAttribute), true)[0]).Value;

        /// <summary>
        /// Tracked folders' Xml schema file.
        /// </summary>
        public static string TrackedFoldersXsd = @"TrackedFolders.xsd";

        /// <summary>
        /// Tracked folders' Xml schema namespace.
        /// </summary>
        public static string TrackedFoldersNamespace = @"urn:horizon-tracked-folders-schema";

        /// <summary>
        /// Configuration Xml schema file.
        /// </summary>
        public static string ConfigurationXsd = @"Configuration.xsd";

        /// <summary>
        /// Configuration Xml schema namespace.
        /// </summary>
        public static string ConfigurationNamespace = @"urn:horizon-configuration-schema";

        #endregion
    }
}
