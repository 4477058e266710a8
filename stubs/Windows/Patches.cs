// Puts the Windows stand-ins in front of the framework calls that throw under Mono. Install them once,
// before any code that reaches those calls first runs (Mono may inline a call compiled earlier).
using System;
using System.Reflection;
using System.Windows.Forms;
using DalleTia.Interfaces;
using HarmonyLib;

namespace Windows
{
	public static class Patches
	{
		private static Harmony fHarmony;

		public static void Install()
		{
			if ( fHarmony != null )
			{
				return;
			}
			fHarmony = new Harmony( "stubs.windows" );
			Prefix( typeof( Type ).GetMethod( "GetTypeFromProgID", new[] { typeof( string ) } ), typeof( ProgIdRegistry ), "GetTypeFromProgID" );
			Prefix( typeof( AxHost ).GetMethod( "GetIPictureDispFromPicture", BindingFlags.Static | BindingFlags.NonPublic ), typeof( OlePicture ), "GetIPictureDispFromPicture" );
			Prefix( typeof( ModuleInfo ).GetMethod( "SHLoadInProc", BindingFlags.Static | BindingFlags.NonPublic ), typeof( Shell ), "SHLoadInProc" );
		}

		private static void Prefix( MethodBase original, Type type, string name )
		{
			fHarmony.Patch( original, new HarmonyMethod( type.GetMethod( name, BindingFlags.Static | BindingFlags.NonPublic ) ) );
		}
	}
}
