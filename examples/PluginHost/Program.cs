/*
 * Loads a carrier plug-in from a DLL by type name, optionally handing its constructor a
 * LogisticsCompany. It then queries tracking for each package number on the command line and
 * prints either the tracking number or the error message for each.
 */
using System;
using JSON.GTA.API.Contract;
using JSON.GTA.Logging;
using JSON.GTA.Logistics;
using JSON.GTA.Utilities;

namespace PluginHost
{
    /// <summary>
    /// Does the host program's part for one carrier plug-in: loads it as the host does and runs its tracking query.
    /// PluginHost &lt;plug-in dll&gt; &lt;type name&gt; [LogisticsCompany] &lt;package number&gt;...
    /// </summary>
    internal class Program
    {
        private static int Main(string[] args)
        {
            // With exactly three arguments where the third names a company, no package is left to
            // query, and the exit code is still 0.
            if (args.Length < 3)
            {
                Console.WriteLine("PluginHost <plug-in dll> <type name> [LogisticsCompany] <package number>...");
                return 1;
            }
            InitLogging.InitLog();

            int first = 2;
            object[] constructorArgs = new object[0];
            // A third argument matching a LogisticsCompany name exactly, case included, becomes
            // the constructor argument, and packages start at the fourth. Otherwise the
            // constructor gets no arguments.
            if (Enum.IsDefined(typeof(LogisticsCompany), args[2]))
            {
                constructorArgs = new object[] { Enum.Parse(typeof(LogisticsCompany), args[2]) };
                first = 3;
            }

            using (ILogistics2 plugin = AssemblyUtility.CreateInstance<ILogistics2>(args[0], args[1], constructorArgs))
            {
                for (int i = first; i < args.Length; i++)
                {
                    try
                    {
                        // The one argument fills both the account id and the package code. A
                        // failure for one package is printed and the loop goes on.
                        LogisticsResult2 result = plugin.QueryLogisticsInfo(new LogisticsPackage { PostAccountId = args[i], PackageCode = args[i] }, ShopType.AliExpress);
                        Console.WriteLine("{0}: {1}", args[i], result == null ? null : result.TrackingNumber);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine("{0}: {1}", args[i], ex.Message);
                    }
                }
            }
            return 0;
        }
    }
}
