/*
 * Reads the integer values of System.Diagnostics.TraceEventType through reflection on the assembly
 * that holds Uri, without referring to that enum directly.
 */
using System;

namespace JSON.GTA.LogProviders
{
	internal static class TraceEventTypeValues
	{
		internal static readonly Type Type;
		internal static readonly int Verbose;
		internal static readonly int Information;
		internal static readonly int Warning;
		internal static readonly int Error;
		internal static readonly int Critical;

		static TraceEventTypeValues()
		{
			var sys = typeof(Uri).GetAssemblyPortable();
			// If either the assembly or the type is not found, Type stays null and every level
			// value stays 0.
			if (sys == null) return;

			Type = sys.GetType("System.Diagnostics.TraceEventType");
			if (Type == null) return;

			// Matching of the member names is case-sensitive.
			Verbose = (int)Enum.Parse(Type, "Verbose", false);
			Information = (int)Enum.Parse(Type, "Information", false);
			Warning = (int)Enum.Parse(Type, "Warning", false);
			Error = (int)Enum.Parse(Type, "Error", false);
			Critical = (int)Enum.Parse(Type, "Critical", false);
		}

	}
}
