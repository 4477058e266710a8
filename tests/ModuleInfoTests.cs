using System;
using System.Collections;
using System.Reflection;
using DalleTia.Interfaces;
using Microsoft.Win32;
using SolviDex;
using Windows;
using Xunit;

namespace Tests
{
	[Collection( "Suite" )]
	public class ModuleInfoTests : IDisposable
	{
		private const string kReadiris = @"SOFTWARE\I.R.I.S.\Readiris\";
		private const string kProductInfo = @"SOFTWARE\DalleTia_Corp\KoryaV17\ProductInfo";
		/// <summary>
		/// Registry.SetValue takes a full key name starting with the hive, so this prefix goes in
		/// front of the two paths above. Registry.LocalMachine.CreateSubKey and DeleteSubKeyTree
		/// take those paths as they are.
		/// </summary>
		private const string kLocalMachine = @"HKEY_LOCAL_MACHINE\";
		private readonly ModuleInfo fModuleInfo = new ModuleInfo( new XlateHelperClass() );

		public ModuleInfoTests()
		{
			// Calls is static, so it is shared with every other test in the collection; clearing
			// it makes each assertion see only this test's calls.
			XlateHelperClass.Calls.Clear();
		}

		/// <summary>
		/// Mono keeps each open registry key in a table, one entry a key name, until it is closed.
		/// </summary>
		private static int OpenRegistryKeys()
		{
			// The count is taken after the test writes its own value, so comparing it before and
			// after one ModuleInfo call checks that the call closes every key it opens.
			FieldInfo table = Type.GetType( "Microsoft.Win32.KeyHandler, mscorlib" ).GetField( "key_to_handler", BindingFlags.Static | BindingFlags.NonPublic );
			return ( ( IDictionary )table.GetValue( null ) ).Count;
		}

		public void Dispose()
		{
			// Passing false means a key that was never created gives no exception. Only the
			// version keys are removed, not their parent.
			Registry.LocalMachine.DeleteSubKeyTree( kReadiris + "15.0", false );
			Registry.LocalMachine.DeleteSubKeyTree( kReadiris + "14.0", false );
			Registry.LocalMachine.DeleteSubKeyTree( kProductInfo, false );
			Registry.CurrentUser.DeleteSubKeyTree( @"Software\DalleTia_Corp\KoryaV17\DictionaryBrowserLight", false );
		}

		[Fact]
		public void LaunchCommandsHandTheEngineProgIdCommandTextPairAndStyle()
		{
			fModuleInfo.LoadTranslationAssistant( "text", "en-ja", "Formal" );
			fModuleInfo.StyleManagerCommand( "en-ja", "Formal" );
			fModuleInfo.ExecLVToolsCOM( 3, "en-ja", "Formal" );
			fModuleInfo.LookupEWDictionary( "word" );
			fModuleInfo.SmartBrowserTranslateFileCommand( "a.txt", "en-ja", "Formal" );
			fModuleInfo.SmartBrowserTranslateMailCommand( 12, 34, "en-ja", "Formal" );
			fModuleInfo.FontSettingsSmall();
			fModuleInfo.FontSettingsLarge();
			fModuleInfo.FontSettingsReset();
			fModuleInfo.LoadFontSettings();
			fModuleInfo.SpeechSettings( "en" );

			// The record order is the call order. Quote prints a null argument as null and an
			// empty one as "", which tells them apart: the font calls pass null text, and
			// SpeechSettings passes "". The mail command's two numbers come out as one text, "12"
			// and "34" joined by a tab.
			Assert.Equal( new[] {
				"LaunchKoryaAppletEx K17TranslationAssistant.Application command=0 text=\"text\" pair=\"en-ja\" style=\"Formal\"",
				"LaunchKoryaApplet K17TranslationStyleManager.Application command=0 text=\"Formal\" pair=\"en-ja\"",
				"LaunchKoryaApplet K17ToolsCallCOM.LPToolsCOM command=3 text=null pair=\"en-ja\"",
				"LaunchKoryaApplet K17EWDictionaryBrowserExe.Application command=0 text=\"word\" pair=null",
				"LaunchKoryaAppletEx K17SmartBrowser.Application command=1 text=\"a.txt\" pair=\"en-ja\" style=\"Formal\"",
				"LaunchKoryaAppletEx K17SmartBrowser.Application command=2 text=\"12\t34\" pair=\"en-ja\" style=\"Formal\"",
				"LaunchKoryaApplet K17CommonPreferencesEditor.Application command=-1 text=null pair=null",
				"LaunchKoryaApplet K17CommonPreferencesEditor.Application command=1 text=null pair=null",
				"LaunchKoryaApplet K17CommonPreferencesEditor.Application command=-2 text=null pair=null",
				"LaunchKoryaApplet K17CommonPreferencesEditor.Application command=0 text=null pair=null",
				"LaunchKoryaApplet K17Agent.LVSpeech command=9 text=\"\" pair=\"en\"",
			}, XlateHelperClass.Calls );
		}

		[Fact]
		public void InstalledChecksFollowTheProgIdRegistry()
		{
			// The table is static and shared with other tests, so the registration is undone in
			// finally even when an assertion fails.
			ProgIdRegistry.Register( "K17Agent.LVSpeech", typeof( KoryaApplet ) );
			try
			{
				Assert.True( fModuleInfo.IsInstalledSpeech() );
				Assert.False( fModuleInfo.IsInstalledSearchTrans() );
			}
			finally
			{
				ProgIdRegistry.Unregister( "K17Agent.LVSpeech" );
			}
			// With the ProgID gone, the GetTypeFromProgID prefix gives null, and the check turns
			// false again.
			Assert.False( fModuleInfo.IsInstalledSpeech() );
		}

		[Fact]
		public void ReadirisPathComesFromTheNewestVersionKey()
		{
			Assert.False( fModuleInfo.IsInstalledReadiris() );

			// SetValue creates the missing key.
			Registry.SetValue( kLocalMachine + kReadiris + "14.0", "path", @"C:\R" );
			int keys = OpenRegistryKeys();
			// "C:\R" has no trailing backslash, and one is added before readiris.exe. With
			// "C:\R15\" below, no second one is added.
			Assert.Equal( @"C:\R\readiris.exe", fModuleInfo.GetReadirisPaht() );
			Assert.Equal( keys, OpenRegistryKeys() );

			Registry.LocalMachine.CreateSubKey( kReadiris + "15.0" ).SetValue( "path", @"C:\R15\" );
			Assert.Equal( @"C:\R15\readiris.exe", fModuleInfo.GetReadirisPaht() );

			// An empty path in the newest key wins over the older key's path.
			Registry.LocalMachine.CreateSubKey( kReadiris + "15.0" ).SetValue( "path", "" );
			Assert.Equal( "", fModuleInfo.GetReadirisPaht() );
			Assert.False( fModuleInfo.IsInstalledReadiris() );
		}

		[Fact]
		public void QuickDicPathIsTheInstallFolderDll()
		{
			// With no InstallFolder value, the answer is an empty string, not null.
			Assert.Equal( "", fModuleInfo.IsInstalledQuickDic() );

			Registry.SetValue( kLocalMachine + kProductInfo, "InstallFolder", @"C:\K" );
			int keys = OpenRegistryKeys();
			Assert.Equal( @"C:\K\BinaryModules\EJSRCH32.DLL", fModuleInfo.IsInstalledQuickDic() );
			Assert.Equal( keys, OpenRegistryKeys() );
		}

		[Fact]
		public void LookupLVDictionaryCommandsTheRegisteredProgram()
		{
			// Nothing is registered under the viewer's ProgID, so the call records nothing at all.
			fModuleInfo.LookupLVDictionary( "not installed" );
			Assert.Empty( XlateHelperClass.Calls );

			ProgIdRegistry.Register( "TamaLVDictionaryViewerExe.Application", typeof( KoryaApplet ) );
			try
			{
				fModuleInfo.LookupLVDictionary( "apple" );
			}
			finally
			{
				ProgIdRegistry.Unregister( "TamaLVDictionaryViewerExe.Application" );
			}
			// The registered KoryaApplet takes the word as command 0 through its own Command
			// method, not through the engine's launch call.
			Assert.Equal( new[] { "Command 0 text=\"apple\"" }, XlateHelperClass.Calls );
		}

		[Fact]
		public void ShowDeskBarShowsTheBarThenHidesIt()
		{
			// Without its loader the bar is not shown
			Assert.False( fModuleInfo.ShowDeskBar() );

			ProgIdRegistry.Register( "K17DesktopBand.BandObjectLoader", typeof( BandObjectLoader ) );
			ProgIdRegistry.Register( "K17DesktopBand.BandObjectUnloader", typeof( BandObjectUnloader ) );
			try
			{
				// Each call flips the bar: true when the loader was created, which holds the named
				// mutex, then false when the unloader closed it. The record below checks that this
				// alternation happened twice.
				Assert.True( fModuleInfo.ShowDeskBar() );
				Assert.False( fModuleInfo.ShowDeskBar() );
				Assert.True( fModuleInfo.ShowDeskBar() );
				Assert.False( fModuleInfo.ShowDeskBar() );
			}
			finally
			{
				ProgIdRegistry.Unregister( "K17DesktopBand.BandObjectLoader" );
				ProgIdRegistry.Unregister( "K17DesktopBand.BandObjectUnloader" );
			}
			Assert.Equal( new[] { "DeskBar shown", "DeskBar hidden", "DeskBar shown", "DeskBar hidden" }, XlateHelperClass.Calls );
		}

		[Fact]
		public void LookupTypeIsReadBackAndDefaultsToEWord()
		{
			// Each of the three values must come back unchanged through the setter and then the
			// getter.
			foreach ( LOOKUPMODETYPE type in new[] { LOOKUPMODETYPE.LOOKUPMODETYPE_ESYMBOL, LOOKUPMODETYPE.LOOKUPMODETYPE_KTERM, LOOKUPMODETYPE.LOOKUPMODETYPE_EWORD } )
			{
				DictionaryBrowserLightHelper.LookupType = type;
				Assert.Equal( type, DictionaryBrowserLightHelper.LookupType );
			}

			Registry.CurrentUser.DeleteSubKeyTree( @"Software\DalleTia_Corp\KoryaV17\DictionaryBrowserLight", false );
			Assert.Equal( LOOKUPMODETYPE.LOOKUPMODETYPE_EWORD, DictionaryBrowserLightHelper.LookupType );

			// A value that is not a number reads back as the same default as a missing key.
			Registry.SetValue( @"HKEY_CURRENT_USER\Software\DalleTia_Corp\KoryaV17\DictionaryBrowserLight", "LookupType", "x" );
			Assert.Equal( LOOKUPMODETYPE.LOOKUPMODETYPE_EWORD, DictionaryBrowserLightHelper.LookupType );
		}
	}
}
