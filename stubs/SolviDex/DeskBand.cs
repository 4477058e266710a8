// Stand-in for the suite's desk band: its loader and unloader, which the Windows shell creates by CLSID
// (SHLoadInProc). The bar has no window here; it holds the named mutex K17DeskBar while it is shown, and
// prints and records (XlateHelperClass.Calls) each time it is shown or hidden.
using System.Runtime.InteropServices;
using System.Threading;

namespace SolviDex
{
	/// <summary>
	/// Created by the shell to show the desk bar.
	/// </summary>
	[Guid( "9e253f1c-45f0-4eb7-9dfb-028ee1427abc" )]
	public class BandObjectLoader
	{
		private const string kMutexName = "K17DeskBar";

		// Held while the bar is shown
		internal static Mutex fDeskBarMutex;

		public BandObjectLoader()
		{
			if ( fDeskBarMutex == null )
			{
				fDeskBarMutex = new Mutex( false, kMutexName );
			}
			XlateHelperClass.Record( "DeskBar shown" );
		}
	}

	/// <summary>
	/// Created by the shell to hide the desk bar.
	/// </summary>
	[Guid( "e0f58407-50eb-4744-96e0-0a4d6225c400" )]
	public class BandObjectUnloader
	{
		public BandObjectUnloader()
		{
			if ( BandObjectLoader.fDeskBarMutex != null )
			{
				BandObjectLoader.fDeskBarMutex.Close();
				BandObjectLoader.fDeskBarMutex = null;
			}
			XlateHelperClass.Record( "DeskBar hidden" );
		}
	}
}
