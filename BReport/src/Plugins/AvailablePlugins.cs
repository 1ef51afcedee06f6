/*
 * Finds plugin classes by scanning the assemblies in a folder for concrete classes that implement
 * a given interface. Each match is recorded as its assembly path and full class name.
 * CreateInstance later loads that assembly again and builds an object of the class. One assembly
 * that fails to load or reflect is logged and skipped.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using NLog;
namespace Plugins
{	
	public class AvailablePlugins
	{
		public struct AvailablePlugin
		{
			public string AssemblyPath;

			public string ClassName;
		}

		private static Logger logger = LogManager.GetCurrentClassLogger();

		/// <summary>
		/// An empty path means the application folder; the pattern is fileName followed by
		/// extension, so "*" and ".dll" search "*.dll".
		/// </summary>
		public AvailablePlugin[] FindPlugins(string path, string interfaceName, string fileName, string extension)
		{
			ArrayList arrayList = new ArrayList();
			logger.Debug("Start scan folder for plugins");
			if (path == "")
			{
				path = Module1.GetAppPath();
			}
			string[] files = Directory.GetFiles(path, fileName + extension);
			int num = files.Length - 1;
			for (int i = 0; i <= num; i++)
			{
				try
				{
					logger.Debug("Load assembly [ " + files[i] + " ]");
					Assembly assembly = Assembly.LoadFile(files[i]);
					logger.Debug("Start searching plugins in assembly...");
					FindPluginsInAssemblyAndAdd(assembly, interfaceName, arrayList);
				}
				catch (Exception ex)
				{
					logger.Error("Load assembly [ " + files[i] + " ] has been failed", ex);
				}
			}
			AvailablePlugin[] PlugArray = new AvailablePlugin[arrayList.Count];

			Array.Copy(arrayList.ToArray(), PlugArray, arrayList.Count);

			// Returns null, not an empty array, when no plugin was found, so callers must check
			// for null.
			if (arrayList.Count != 0)
			{
				return PlugArray;
			}
			return null;
		}

		private static void FindPluginsInAssemblyAndAdd(Assembly assembly, string interfaceName, ArrayList availablePlugins)
		{
			// GetTypes can throw for an assembly with types that cannot be loaded; then nothing
			// from that assembly is added and FindPlugins logs the failure.
			Type[] types = assembly.GetTypes();
			foreach (Type type in types)
			{
				if (type.IsClass && (type.Attributes & TypeAttributes.Abstract) != TypeAttributes.Abstract)
				{
					// The interface name is matched ignoring case, and interfaces themselves are
					// skipped because IsClass is false for them.
					Type @interface = type.GetInterface(interfaceName, true);
					if (@interface != null)
					{
						AvailablePlugin item = default(AvailablePlugin);
						item.AssemblyPath = assembly.Location;
						item.ClassName = type.FullName;
						availablePlugins.Add(item);
						logger.Debug("Found plugin [ " + assembly.Location + " ] and has been added into plugins list");
					}
				}
			}
		}

		/// <summary>
		/// Unlike FindPluginsInAssemblyAndAdd, this stops at the first matching class and leaves pl
		/// unchanged when none matches.
		/// </summary>
		private static bool FindPluginsInAssembly(Assembly assembly, string interfaceName, ref AvailablePlugin pl)
		{
			bool result = false;
			Type[] types = assembly.GetTypes();
			foreach (Type type in types)
			{
				if (type.IsClass && (type.Attributes & TypeAttributes.Abstract) != TypeAttributes.Abstract)
				{
					Type type2 = type.GetInterface(interfaceName, true);
					if (type2 != null)
					{
						pl = default(AvailablePlugin);
						pl.AssemblyPath = assembly.Location;
						pl.ClassName = type.FullName;
						result = true;
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Returns null for an empty AssemblyPath, for a class name the assembly does not contain,
		/// or after a logged error.
		/// </summary>
		public static object CreateInstance(AvailablePlugin plugin)
		{
			object result = null;
			try
			{
				if (!string.IsNullOrEmpty(plugin.AssemblyPath))
				{
					Assembly assembly = Assembly.LoadFile(plugin.AssemblyPath);
					result = assembly.CreateInstance(plugin.ClassName);
				}
			}
			catch (Exception projectError)
			{
				result = null;
				Module1.LogError(projectError);
			}
			return result;
		}
	}
}
