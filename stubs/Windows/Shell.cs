// Stand-in for the Windows shell's SHLoadInProc (shell32.dll), which Mono does not have: the shell creates
// the COM class of the given CLSID in its own process. Once Patches.Install has run, ModuleInfo's call
// creates here the class of that CLSID among the programs in ProgIdRegistry.
using System;
using System.Runtime.InteropServices;

namespace Windows
{
	public static class Shell
	{
		// The HRESULT of a CLSID that no class is registered under
		private const int REGDB_E_CLASSNOTREG = unchecked( ( int )0x80040154 );

		/// <summary>
		/// Prefix on ModuleInfo.SHLoadInProc(Guid): a failing HRESULT is thrown as a COMException, as the
		/// declaration's PreserveSig=false does.
		/// </summary>
		internal static bool SHLoadInProc( Guid __0 )
		{
			Type type = ProgIdRegistry.GetTypeFromCLSID( __0 );
			if ( type == null )
			{
				throw new COMException( "Class not registered", REGDB_E_CLASSNOTREG );
			}
			Activator.CreateInstance( type );
			return false;
		}
	}
}
