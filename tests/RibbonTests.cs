using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Win32;
using SolviDex;
using valbeVex;
using Windows;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The add-in's jobs through WordRibbon, on the add-in as the VSTO stand-in loaded it; the test is
	/// the ribbon's IRibbonUI.
	/// </summary>
	[Collection( "Suite" )]
	public class RibbonTests : IRibbonUI, IDisposable
	{
		private const string kStyles = @"Software\DalleTia_Corp\KoryaV17\TranslationStyle";
		/// <summary>
		/// Offsets used below: 0–5 is "hello", 0–11 is "hello world", 17–20 is "cat", and an empty
		/// selection at 5 sits just after "hello".
		/// </summary>
		private const string kText = "hello world, the cat";
		private readonly SuiteFixture fSuite;
		private readonly WordRibbon fRibbon;
		private readonly List<string> fInvalidated = new List<string>();

		/// <summary>
		/// A bare control for the callbacks that read Id; the other callbacks are passed null.
		/// </summary>
		private class Control : IRibbonControl
		{
			public string Id { get; set; }
		}

		public RibbonTests( SuiteFixture suite )
		{
			fSuite = suite;
			fRibbon = new WordRibbon( suite.AddIn );
			fRibbon.Ribbon_Load( this );
			// Item 0 is the pair that the expected calls below name as "en-ja". Choosing it again
			// here also undoes the pair the style test saves in the settings, which a new
			// WordRibbon loads.
			fRibbon.OnSelectEngine( null, "K18_Engie00", 0 );
			fSuite.Word.ActiveDocument.Text = kText;
			// Emptied after the setup, so the invalidations and records of loading don't count
			// toward any test.
			fInvalidated.Clear();
			XlateHelperClass.Calls.Clear();
		}

		public void Dispose()
		{
			Registry.CurrentUser.DeleteSubKeyTree( kStyles, false );
		}

		void IRibbonUI.InvalidateControl( string ControlID )
		{
			fInvalidated.Add( ControlID );
		}

		private void Select( int start, int length )
		{
			fSuite.Word.Selection.SetRange( start, start + length );
		}

		private static IEnumerable<string> Ids( XElement customUI )
		{
			return customUI.Descendants().Select( e => ( string )e.Attribute( "id" ) );
		}

		private static void AssertCallbacksAndImages( WordRibbon ribbon, XElement customUI )
		{
			// Every callback attribute, including onLoad on the root (hence DescendantsAndSelf),
			// must name a public method of WordRibbon, and every image name must give a picture.
			foreach ( XAttribute callback in customUI.DescendantsAndSelf().Attributes()
				.Where( a => a.Name.LocalName.StartsWith( "on" ) || a.Name.LocalName.StartsWith( "get" ) || a.Name.LocalName == "loadImage" ) )
			{
				Assert.True( typeof( WordRibbon ).GetMethod( callback.Value ) != null, callback.Value );
			}
			foreach ( XAttribute image in customUI.Descendants().Attributes( "image" ) )
			{
				Assert.True( ribbon.getImages( image.Value ) != null, image.Value );
			}
		}

		[Fact]
		public void CustomUIFollowsEnginePairsAndInstalledPrograms()
		{
			XElement customUI = XElement.Parse( fRibbon.GetCustomUI( "Microsoft.Word.Document" ) );
			Assert.Equal( "http://schemas.microsoft.com/office/2006/01/customui", customUI.Name.NamespaceName );
			// With only the engines from engines.txt and neither program registered, the engine
			// drop-down, the search button and the speech button are left out of the markup.
			Assert.DoesNotContain( "K18_SelectEngine", Ids( customUI ) );
			Assert.DoesNotContain( "K18_SearchTranslation", Ids( customUI ) );
			Assert.DoesNotContain( "AddinSpeech", Ids( customUI ) );
			AssertCallbacksAndImages( fRibbon, customUI );
			Assert.Null( fRibbon.getImages( "Unknown" ) );

			XlateHelperClass.Engines[ "zh-ja" ] = "Chinese to Japanese";
			ProgIdRegistry.Register( "K17SearchTranslator.Application", typeof( KoryaApplet ) );
			ProgIdRegistry.Register( "K17Agent.LVSpeech", typeof( KoryaApplet ) );
			try
			{
				WordRibbon ribbon = new WordRibbon( fSuite.AddIn );
				customUI = XElement.Parse( ribbon.GetCustomUI( "Microsoft.Word.Document" ) );
				// Once the zh-ja pair is added, the engine drop-down is in the markup with three
				// items.
				Assert.Equal( 3, ribbon.GetSelectEngineCount( null ) );
				Assert.Contains( "K18_SelectEngine", Ids( customUI ) );
				Assert.Contains( "K18_SearchTranslation", Ids( customUI ) );
				Assert.Contains( "AddinSpeech", Ids( customUI ) );
				AssertCallbacksAndImages( ribbon, customUI );
				Assert.True( ribbon.GetAddinSpeechEnabled( null ) );
			}
			finally
			{
				// Engines and the ProgID table are static, so they are restored for the tests that
				// follow.
				XlateHelperClass.Engines.Remove( "zh-ja" );
				ProgIdRegistry.Unregister( "K17SearchTranslator.Application" );
				ProgIdRegistry.Unregister( "K17Agent.LVSpeech" );
			}

			// A failed initialization is not dropped: no ribbon is made half-loaded
			Dictionary<string, string> engines = new Dictionary<string, string>( XlateHelperClass.Engines );
			XlateHelperClass.Engines.Clear();
			try
			{
				Assert.Throws<ArgumentOutOfRangeException>( () => new WordRibbon( fSuite.AddIn ) );
			}
			finally
			{
				foreach ( KeyValuePair<string, string> engine in engines )
				{
					XlateHelperClass.Engines[ engine.Key ] = engine.Value;
				}
			}
		}

		[Fact]
		public void ChoosingLanguagesChangesThePairAndTheButtons()
		{
			// English to English has no engine
			fRibbon.OnSelectTarget( null, "K18_Target01", 1 );
			Assert.Equal( -1, fRibbon.GetSelectedEnginePair( null ) );
			Assert.False( fRibbon.GetButtonEnabled( null ) );
			Assert.Equal( 1, fInvalidated.Count( id => id == "K18_SendToTA" ) );

			// Source item 1 (Japanese) gives pair index 1, which enables the button and
			// invalidates K18_SendToTA a second time.
			fRibbon.OnSelectSource( null, "K18_Source01", 1 );
			Assert.Equal( "Japanese", fRibbon.GetSelectSourceItemLabel( null, fRibbon.GetSelectedEngineSource( null ) ) );
			Assert.Equal( 1, fRibbon.GetSelectedEnginePair( null ) );
			Assert.True( fRibbon.GetButtonEnabled( null ) );
			Assert.Equal( 2, fInvalidated.Count( id => id == "K18_SendToTA" ) );

			// Setting the text puts the selection at 0, so it must be selected again. All four
			// characters are selected; the glossary turns 日本 and 猫 into "Japan" and "cat" and
			// leaves の as it is.
			fSuite.Word.ActiveDocument.Text = "日本の猫";
			Select( 0, 4 );
			fRibbon.OnTranslationOverwrite( null );
			Assert.Equal( "Japanのcat", fSuite.Word.ActiveDocument.Text );
		}

		[Fact]
		public void StylesComeFromTheRegistryAndTheSettingsKeepTheChoice()
		{
			Assert.Equal( 0, fRibbon.GetEngineStyleCount( null ) );
			Assert.False( fRibbon.GetEngineStyleEnabled( null ) );

			// The keys that CreateSubKey returns are closed; Dispose deletes the whole style tree.
			Registry.CurrentUser.CreateSubKey( kStyles + @"\en-ja\Formal" ).Close();
			Registry.CurrentUser.CreateSubKey( kStyles + @"\en-ja\Casual" ).Close();
			Assert.Equal( 2, fRibbon.GetEngineStyleCount( null ) );
			Assert.True( fRibbon.GetEngineStyleEnabled( null ) );
			// The label is read back rather than assumed, so the test holds whichever of the two
			// keys the ribbon lists second.
			string style = fRibbon.GetEngineStyleItemLabel( null, 1 );
			fRibbon.OnSelectStyle( null, "K18_Style01", 1 );
			fRibbon.OnStyleManager( null );
			// Single also checks that exactly one call was recorded.
			Assert.Equal( "LaunchKoryaApplet K17TranslationStyleManager.Application command=0 text=\"" + style + "\" pair=\"en-ja\"", XlateHelperClass.Calls.Single() );

			// A new ribbon loads the last pair from the settings, and the pair's saved style
			fRibbon.OnSelectEngine( null, "K18_Engie01", 1 );
			WordRibbon reloaded = new WordRibbon( fSuite.AddIn );
			Assert.Equal( 1, reloaded.GetSelectedEnginePair( null ) );
			// Choosing item 0 again puts the saved pair back, so that later ribbons load en-ja.
			fRibbon.OnSelectEngine( null, "K18_Engie00", 0 );
			Assert.Equal( 1, reloaded.GetSelectedEngineStyle( null ) );
		}

		[Fact]
		public void TranslationOverwritesOrInsertsTheSelection()
		{
			// With an empty selection, neither overwriting nor inserting changes the document.
			Select( 5, 0 );
			fRibbon.OnTranslationOverwrite( null );
			fRibbon.OnTranslationInsert( null );
			Assert.Equal( kText, fSuite.Word.ActiveDocument.Text );

			// "cat" is selected; inserting adds 猫 after it, and the selection then extends over
			// the added text.
			Select( 17, 3 );
			fRibbon.OnTranslationInsert( null );
			Assert.Equal( "hello world, the cat猫", fSuite.Word.ActiveDocument.Text );

			// "hello world" is replaced, and the selection then covers exactly the new text, as
			// the Selection.Text setter sets End.
			Select( 0, 11 );
			fRibbon.OnTranslationOverwrite( null );
			Assert.Equal( "こんにちは 世界, the cat猫", fSuite.Word.ActiveDocument.Text );
			Assert.Equal( "こんにちは 世界", fSuite.Word.Selection.Text );
		}

		[Theory]
		[InlineData( "OnSendToTA", "LaunchKoryaAppletEx K17TranslationAssistant.Application command=0 text=\"hello\" pair=\"en-ja\" style=\"\"" )]
		[InlineData( "OnDictionaryViewer", "LaunchKoryaAppletEx K17DictionaryBrowserLight.Application command=0 text=\"hello\" pair=\"en-ja\" style=\"\"" )]
		[InlineData( "OnSearchTranslation", "LaunchKoryaAppletEx K17SearchTranslator.Application command=0 text=\"hello\" pair=\"en-ja\" style=\"\"" )]
		[InlineData( "OnAddinSpeech", "LaunchKoryaApplet K17Agent.LVSpeech command=13592 text=\"hello\" pair=\"ja\"" )]
		[InlineData( "OnStyleManager", "LaunchKoryaApplet K17TranslationStyleManager.Application command=0 text=\"\" pair=\"en-ja\"" )]
		[InlineData( "OnFontPrefsEditor", "LaunchKoryaApplet K17CommonPreferencesEditor.Application command=0 text=null pair=null" )]
		public void ToolButtonHandsTheEngineItsCall( string callback, string call )
		{
			// Every button reads the selected "hello". The speech button passes "ja" as its pair,
			// and the font button passes no text at all.
			Select( 0, 5 );
			typeof( WordRibbon ).GetMethod( callback ).Invoke( fRibbon, new object[] { null } );
			Assert.Equal( new[] { call }, XlateHelperClass.Calls );
		}

		[Fact]
		public void GetFromTAPutsTheClipboardTextIn()
		{
			Select( 0, 5 );
			// With an empty clipboard, the document is left unchanged.
			Clipboard.Clear();
			fRibbon.OnGetFromTA( null );
			Assert.Equal( kText, fSuite.Word.ActiveDocument.Text );

			Clipboard.SetText( "やあ" );
			fRibbon.OnGetFromTA( null );
			Assert.Equal( "やあ world, the cat", fSuite.Word.ActiveDocument.Text );
		}

		[Fact]
		public void HelpStartsTheViewerWithTheHelpPage()
		{
			// A shell script in a fresh temporary folder stands in for the help viewer. The test
			// relies on OnAddinHelp starting the program named in MONO_HELP_VIEWER with the page's
			// path, which the script writes to "shown".
			string folder = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString() );
			Directory.CreateDirectory( folder );
			string viewer = Path.Combine( folder, "viewer" );
			string shown = Path.Combine( folder, "shown" );
			File.WriteAllText( viewer, "#!/bin/sh\necho \"$1\" > " + shown + "\n" );
			Process.Start( "chmod", "+x " + viewer ).WaitForExit();
			string before = Environment.GetEnvironmentVariable( "MONO_HELP_VIEWER" );
			Environment.SetEnvironmentVariable( "MONO_HELP_VIEWER", viewer );
			try
			{
				fRibbon.OnAddinHelp( null );
				// The viewer runs as its own process, so the test polls for its output for at most
				// 100 times 100 ms, about ten seconds.
				for ( int i = 0; i < 100 && !File.Exists( shown ); ++i )
				{
					Thread.Sleep( 100 );
				}
				string page = File.ReadAllText( shown ).Trim();
				Assert.Equal( "valbeVexHelp.html", Path.GetFileName( page ) );
				Assert.Contains( "<html", File.ReadAllText( page ) );
			}
			finally
			{
				// The variable is put back and the folder removed even when an assertion fails.
				Environment.SetEnvironmentVariable( "MONO_HELP_VIEWER", before );
				Directory.Delete( folder, true );
			}
		}

		private static string TouchWindow( string title )
		{
			// Gives the text of the first control on the visible window with that title, or null
			// when no such window is shown.
			Form form = Application.OpenForms.Cast<Form>().FirstOrDefault( f => f.Text == title && f.Visible );
			return form == null ? null : form.Controls[ 0 ].Text;
		}

		[Fact]
		public void TouchTogglesShowTheSelectionsTranslationOrLookup()
		{
			Control touchTrans = new Control { Id = "TouchTrans" };
			Control touchDict = new Control { Id = "TouchDict" };
			// With neither touch mode on, the dictionary mode can be turned on.
			Assert.True( fRibbon.Watch_getEnabled( touchDict ) );

			fRibbon.OnWatch( touchTrans, true );
			// The translation window follows the selection, since SetRange raises
			// WindowSelectionChange. While the mode is on, the other mode is disabled and its
			// control is invalidated.
			Select( 0, 11 );
			Assert.Equal( "こんにちは 世界", TouchWindow( "タッチ翻訳" ) );
			Assert.True( fRibbon.Watch_getEnabled( touchTrans ) );
			Assert.False( fRibbon.Watch_getEnabled( touchDict ) );
			Assert.Contains( "TouchDict", fInvalidated );

			// Turning the mode off closes its window and enables the dictionary mode again.
			fRibbon.OnWatch( touchTrans, false );
			Assert.Null( TouchWindow( "タッチ翻訳" ) );
			Assert.True( fRibbon.Watch_getEnabled( touchDict ) );

			fRibbon.OnWatch( touchDict, true );
			// The lookup window shows the glossary word for the selected "cat".
			Select( 17, 3 );
			Assert.Equal( "猫", TouchWindow( "タッチ辞書" ) );
			Assert.False( fRibbon.Watch_getEnabled( touchTrans ) );

			fRibbon.OnWatch( touchDict, false );
			Assert.Null( TouchWindow( "タッチ辞書" ) );
		}
	}
}
