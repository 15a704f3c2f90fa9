/*
 * Resolves assemblies the runtime cannot find by loading them from manifest resources embedded in
 * the executing assembly. Attach hooks ResolveAssembly into the current AppDomain's
 * AssemblyResolve event, so it has to run before the first use of a type from an embedded library.
 * Each request first looks for an already loaded assembly with the same name and culture. It then
 * maps the lowercased name through the tables filled by the static constructor to a resource,
 * inflates that resource if its name ends in .zip, and loads the bytes, adding symbols when a
 * symbol resource exists. Names that fail are remembered, so later requests for them return null
 * at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;

namespace Costura
{
    [ExcludeFromCodeCoverage]
    internal static class AssemblyLoader
    {
        /// <summary>
        /// Holds requested full names that resolved to nothing; only the keys matter. A name is
        /// added at most once, because a cached name returns early before reaching the Add.
        /// </summary>
        private static readonly Dictionary<string, bool> nullCache = new Dictionary<string, bool>();

        /// <summary>
        /// Maps a lowercase simple name, prefixed with the culture name for satellite assemblies,
        /// to a manifest resource name. symbolNames uses the same keys, but the static constructor
        /// adds nothing to it, so loads go ahead without symbol data.
        /// </summary>
        private static readonly Dictionary<string, string> assemblyNames = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> symbolNames = new Dictionary<string, string>();

        /// <summary>
        /// A null culture maps to the empty string, so a neutral name compares equal to a culture
        /// whose Name is empty.
        /// </summary>
        private static string CultureToString(CultureInfo culture)
        {
            if (culture == null)
            {
                return "";
            }
            return culture.Name;
        }
        private static Assembly ReadExistingAssembly(AssemblyName name)
        {
            var currentDomain = AppDomain.CurrentDomain;
            var assemblies = currentDomain.GetAssemblies();

            foreach (var assembly in assemblies)
            {
                var assemblyName = assembly.GetName();
                // Matches on simple name and culture only, ignoring version and public key token,
                // so any loaded version satisfies the request.
                if (
                    string.Equals(assemblyName.Name, name.Name, StringComparison.InvariantCultureIgnoreCase) &&
                    string.Equals(CultureToString(assemblyName.CultureInfo), CultureToString(name.CultureInfo), StringComparison.InvariantCultureIgnoreCase))
                    return assembly;
            }

            return null;
        }

        private static void CopyTo(Stream source, Stream destination)
        {
            var buffer = new byte[81920];
            int read;
            while ((read = source.Read(buffer, 0, buffer.Length)) != 0)
                destination.Write(buffer, 0, read);
        }

        private static Stream LoadStream(string fullname)
        {
            var thisAssembly = Assembly.GetExecutingAssembly();

            // Resources ending in .zip hold raw deflate data. The content is fully inflated into a
            // MemoryStream that is rewound to 0, which lets ReadStream size its buffer from
            // Length.
            if (fullname.EndsWith(".zip"))
            {

                using (var stream = thisAssembly.GetManifestResourceStream(fullname))
                    using (var compression = new DeflateStream(stream, CompressionMode.Decompress))
                    {
                        var decompressedStream = new MemoryStream();
                        CopyTo(compression,decompressedStream);
                        decompressedStream.Position = 0;

                        return decompressedStream;
                    }

            }
            return thisAssembly.GetManifestResourceStream(fullname);
        }

        private static Stream LoadStream(Dictionary<string, string> resourceNames, string name)
        {
            string resourceName;
            if (!resourceNames.TryGetValue(name, out resourceName))
                return null;

            return LoadStream(resourceName);
        }

        private static byte[] ReadStream(Stream stream)
        {
            var buffer = new byte[stream.Length];

            stream.Read(buffer, 0, buffer.Length);

            return buffer;
        }

        private static Assembly ReadFromEmbeddedResources(Dictionary<string, string> assemblyNames, Dictionary<string, string> symbolNames, AssemblyName requestedAssemblyName)
        {
            var assemblyName = requestedAssemblyName.Name.ToLowerInvariant();
            // Example: a request for "Foo.resources, Culture=de" becomes the key
            // "de.foo.resources".
            if (requestedAssemblyName.CultureInfo != null && !string.IsNullOrEmpty(requestedAssemblyName.CultureInfo.Name))
                assemblyName = string.Format("{0}.{1}", requestedAssemblyName.CultureInfo.Name, assemblyName);

            byte[] assemblyData;
            using (var stream = LoadStream(assemblyNames, assemblyName))
            {
                if (stream == null)
                    return null;

                assemblyData = ReadStream(stream);
            }

            using (var stream = LoadStream(symbolNames, assemblyName))
            {
                if (stream != null)
                {
                    var symbolData = ReadStream(stream);
                    return Assembly.Load(assemblyData, symbolData);
                }
            }

            return Assembly.Load(assemblyData);
        }

        public static Assembly ResolveAssembly(string assemblyName)
        {
            if (nullCache.ContainsKey(assemblyName))
                return null;

            var requestedAssemblyName = new AssemblyName(assemblyName);

            Assembly assembly;

            assembly = ReadExistingAssembly(requestedAssemblyName);
            if (assembly != null)
                return assembly;

            assembly = ReadFromEmbeddedResources(assemblyNames, symbolNames, requestedAssemblyName);
            if (assembly == null)
            {
                nullCache.Add(assemblyName, true);
                // After the failure is cached, only names flagged exactly as Retargetable get a
                // fallback Assembly.Load by name; every other name returns null.
                if (requestedAssemblyName.Flags == AssemblyNameFlags.Retargetable)
                    assembly = Assembly.Load(requestedAssemblyName);
            }

            return assembly;
        }
        
        static AssemblyLoader()
        {
            assemblyNames.Add("newtonsoft.json", "costura.newtonsoft.json.dll.zip");
            assemblyNames.Add("system.io.compression.zipfile", "costura.system.io.compression.zipfile.dll.zip");
            assemblyNames.Add("zipstorer", "costura.zipstorer.dll.zip");
        }
        
        public static void Attach()
        {
            var currentDomain = AppDomain.CurrentDomain;

            currentDomain.AssemblyResolve += (sender, e) => ResolveAssembly(e.Name);
        }
    }

}
