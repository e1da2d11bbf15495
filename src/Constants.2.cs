using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Horizon
{
	public class Constants
	{
		#region Fields
		
		public static readonly string AssemblyName    = Assembly.GetEntryAssembly().GetName().Name;
		public static readonly string AssemblyVersion = Assembly.GetEntryAssembly().GetName().Version.ToString();
		/// <summary>
		/// Type initialization throws unless the entry assembly carries a GuidAttribute.
		/// </summary>
		public static readonly string AssemblyGuid    = ((GuidAttribute)Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute), true)[0]).Value;
		
		public static string TrackedFoldersXsd       = "TrackedFolders.xsd";
		public static string TrackedFoldersNamespace = "urn:horizon-tracked-folders-schema";
		public static string ConfigurationXsd        = "Configuration.xsd";
		public static string ConfigurationNamespace  = "urn:horizon-configuration-schema";

		#endregion

		/// <summary>
		/// This resolves to the same folder as UserApplicationDirectory, so the database sits
		/// beside the XML files and the index. Each read rebuilds the path from the Documents
		/// folder.
		/// </summary>
		public static string DatabaseDirectory => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Bluefield Studio", @"Horizon");
		public static string DatabaseFilePath => Path.Combine(DatabaseDirectory, @"Horizon.db");
		public static string FoldersFile => Path.Combine(UserApplicationDirectory, @"TrackedFolders.xml");
		public static string ConfigurationFile => Path.Combine(UserApplicationDirectory, @"Configuration.xml");
		public static string SearchIndexDirectory => Path.Combine(UserApplicationDirectory, @"Index");
		public static string UserApplicationDirectory => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Bluefield Studio", @"Horizon");
	}
}
