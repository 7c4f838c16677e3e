/*
 * Hooks the current application domain's assembly-resolution events the first time the class is
 * touched, and answers requests from the executing assembly's embedded resources. The static
 * constructor registers both handlers before loading a base assembly; the normal resolve handler
 * later matches requested names against that assembly's resource names.
 */
using System;
using System.Reflection;

namespace ApiClient
{
	class AssemblyResolver
	{
		private static readonly Assembly BaseAssembly;

		static AssemblyResolver()
		{
			AppDomain.CurrentDomain.AssemblyResolve += AnyCPUDllsHandler_AssemblyResolve;
			AppDomain.CurrentDomain.ReflectionOnlyAssemblyResolve += AnyCPUDllsHandler_ReflectionOnlyAssemblyResolve;
			var currAssembly = Assembly.GetExecutingAssembly();
			var assemblyName = GetShortAssemblyName(currAssembly);
			// While this Load runs, BaseAssembly is still null, so the resolve handler answers
			// null to any request it raises.
			BaseAssembly = Assembly.Load(assemblyName);
		}

		/// <summary>
		/// Does nothing itself, but calling it forces the static constructor, and with it the
		/// handler registration, to run.
		/// </summary>
		internal static void Prepare()
		{
		}

		private static Assembly AnyCPUDllsHandler_ReflectionOnlyAssemblyResolve(object sender, ResolveEventArgs args)
		{
			var currAssembly = Assembly.GetExecutingAssembly();
			var assemblyName = GetShortAssemblyName(currAssembly);
			if (args.Name == assemblyName)
			{
				var dllName = assemblyName;
				var resourceStream = currAssembly.GetManifestResourceStream(dllName);
				var assemblyData = AssemblyStreamReader.ReadStreamSafe(97L, resourceStream);
				return Assembly.Load(assemblyData);
			}
			else
				return null;
		}

		private static string GetShortAssemblyName(Assembly assembly)
		{
			var fullName = assembly.FullName;
			var coma = fullName.IndexOf( ',' );
			if (coma >= 0)
				fullName = fullName.Substring(0, coma);
			// For a full name "Foo, Culture=neutral" this yields "Foo&"; a name with no comma is
			// kept whole before the '&'.
			return fullName + '&';
		}

		/// <summary>
		/// Returns the base assembly itself, not a resource's contents, when the requested name
		/// equals one of its resource names.
		/// </summary>
		private static Assembly AnyCPUDllsHandler_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			if (BaseAssembly != null)
			{
				var assemblyNames = BaseAssembly.GetManifestResourceNames();
				for (int i = 0; i < assemblyNames.Length; i++)
				{
					var name = assemblyNames[i];
					if (name == args.Name)
						return BaseAssembly;
				}
				return null;
			}
			else
				return BaseAssembly;
		}
	}
}
