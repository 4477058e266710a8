// Stand-in for Windows' registry of COM classes by ProgID, which Mono does not have: Type.GetTypeFromProgID
// answers from this table once Patches.Install has run.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Windows
{
	/// <summary>
	/// The installed programs by ProgID; the host (and a test) fills and empties it.
	/// </summary>
	public static class ProgIdRegistry
	{
		private static readonly Dictionary<string, Type> fTypes = new Dictionary<string, Type>( StringComparer.OrdinalIgnoreCase );

		public static void Register( string progID, Type type )
		{
			fTypes[ progID ] = type;
		}

		public static void Unregister( string progID )
		{
			fTypes.Remove( progID );
		}

		/// <summary>
		/// Prefix on Type.GetTypeFromProgID(string): an unknown ProgID gives null, as Windows gives
		/// for a program that is not installed.
		/// </summary>
		internal static bool GetTypeFromProgID( string __0, ref Type __result )
		{
			fTypes.TryGetValue( __0, out __result );
			return false;
		}

		/// <summary>
		/// The registered program whose class has that CLSID, or null.
		/// </summary>
		internal static Type GetTypeFromCLSID( Guid clsid )
		{
			return fTypes.Values.FirstOrDefault( type => type.GUID == clsid );
		}
	}
}
