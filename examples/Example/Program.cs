using System;
using System.Collections.Generic;
using BrisaVo;

namespace Example
{
    // Example.exe LANGUAGE KEY...: prints each key's text in the language given.
    static class Program
    {
        static int Main(string[] args)
        {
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
                    return 1;
                }
            }
            return 0;
        }
    }
}
