/*
 * Sets the language from the first argument and prints the text for each later key, exiting with
 * code 1 at the first missing key; then loads three libraries by name and prints each one's file
 * path, or "embedded" when it has none.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BrisaVo;
using Costura;

namespace Example
{
    // Example.exe LANGUAGE KEY...: prints each key's text in the language given, then loads the
    // bundled libraries and tells where each came from.
    static class Program
    {
        static int Main(string[] args)
        {
            AssemblyLoader.Attach();
            // With no arguments, args[0] throws IndexOutOfRangeException before any output.
            GameConfig.language = args[0];
            for (var i = 1; i < args.Length; i++)
            {
                try
                {
                    Console.WriteLine(args[i] + ": " + Localization.Text(args[i]));
                }
                catch (KeyNotFoundException)
                {
                    Console.Error.WriteLine("no text for key '" + args[i] + "' in language '" + args[0] + "'");
                    // Keys printed before the missing one stay on the console.
                    return 1;
                }
            }
            foreach (var name in new[] { "Newtonsoft.Json", "System.IO.Compression.ZipFile", "ZipStorer" })
            {
                var assembly = Assembly.Load(name);
                // An empty Location is reported as "embedded" instead of a path.
                Console.WriteLine(assembly.FullName + ": " + (assembly.Location == "" ? "embedded" : assembly.Location));
            }
            return 0;
        }
    }
}
