/*
 * Captures, on first use, the running assembly's path and its folder, against which database file
 * names and executables are resolved.
 */
using System;

namespace JSON.GTA.Archive
{
    static class AppContext
    {
        static AppContext()
        {
            ExceFile = System.Reflection.Assembly.GetExecutingAssembly().Location;
            RootPath = System.IO.Path.GetDirectoryName(ExceFile);
        }

        public static string RootPath { get; private set; }
        public static string ExceFile { get; private set; }
    }
}
