// Stand-in for the translation engine's COM server (the class SolviDex.XlateHelperClass), which can't be
// had here. It prints and records what it is asked to start instead of starting the suite's programs, and
// translates with the small glossary in glossary.txt for the language pairs in engines.txt.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SolviDex
{
	/// <summary>
	/// The engine's helper: engine table, translation and the launching of the suite's programs.
	/// </summary>
	public class XlateHelperClass : IXlateHelper
	{
		/// <summary>
		/// What the suite was asked to do, one line a call, in order.
		/// </summary>
		public static readonly List<string> Calls = new List<string>();

		/// <summary>
		/// The engine table: language pair ("en-ja") to engine name.
		/// </summary>
		public static readonly Dictionary<string, string> Engines = new Dictionary<string, string>();

		// ( pair, term, translation ), longest terms first
		private static readonly List<string[]> fGlossary;

		private string fEnginePair = "";

		static XlateHelperClass()
		{
			foreach ( string[] row in ReadTable( "engines.txt" ) )
			{
				Engines[ row[ 0 ] ] = row[ 1 ];
			}
			fGlossary = ReadTable( "glossary.txt" ).OrderByDescending( row => row[ 1 ].Length ).ToList();
		}

		private static IEnumerable<string[]> ReadTable( string fileName )
		{
			// CodeBase, not Location: a test runner may run a shadow copy without the data files
			string folder = Path.GetDirectoryName( new Uri( typeof( XlateHelperClass ).Assembly.CodeBase ).LocalPath );
			return File.ReadAllLines( Path.Combine( folder, fileName ) )
				.Where( line => line.Length > 0 && !line.StartsWith( "#" ) )
				.Select( line => line.Split( '\t' ) );
		}

		internal static void Record( string line )
		{
			Console.WriteLine( line );
			Calls.Add( line );
		}

		private static string Quote( string value )
		{
			return value == null ? "null" : "\"" + value + "\"";
		}

		public void SetEnginePair( string bstrPair )
		{
			fEnginePair = bstrPair;
		}

		/// <summary>
		/// Replaces each glossary term of the current pair found in the text, longest terms first;
		/// a term is not matched inside a longer word of Latin letters.
		/// </summary>
		public string SyncTranslate( string bstrSrc )
		{
			string text = bstrSrc;
			foreach ( string[] row in fGlossary.Where( row => row[ 0 ] == fEnginePair ) )
			{
				string translation = row[ 2 ];
				text = Regex.Replace( text, "(?<![A-Za-z])" + Regex.Escape( row[ 1 ] ) + "(?![A-Za-z])", match => translation, RegexOptions.IgnoreCase );
			}
			return text;
		}

		public void EditCommonPreferences()
		{
			Record( "EditCommonPreferences" );
		}

		public int IsEngineAvailable( string bstrPair )
		{
			return Engines.ContainsKey( bstrPair ) ? 1 : 0;
		}

		public string GetEngineName( string bstrPair )
		{
			string name;
			return Engines.TryGetValue( bstrPair, out name ) ? name : "";
		}

		/// <summary>
		/// The glossary's translation of one word of the current pair, or an empty string.
		/// </summary>
		public string SyncTranslateForWord( string bstrSrc )
		{
			string word = bstrSrc.Trim();
			string[] found = fGlossary.FirstOrDefault( row => row[ 0 ] == fEnginePair && string.Equals( row[ 1 ], word, StringComparison.OrdinalIgnoreCase ) );
			return found == null ? "" : found[ 2 ];
		}

		/// <summary>
		/// The engine starts the program registered under progID and hands it the command.
		/// </summary>
		public void LaunchKoryaApplet( string progID, int command, string text, string languagePair )
		{
			Record( string.Format( "LaunchKoryaApplet {0} command={1} text={2} pair={3}", progID, command, Quote( text ), Quote( languagePair ) ) );
		}

		public void LaunchKoryaAppletEx( string progID, int command, string text, string languagePair, string styleName )
		{
			Record( string.Format( "LaunchKoryaAppletEx {0} command={1} text={2} pair={3} style={4}", progID, command, Quote( text ), Quote( languagePair ), Quote( styleName ) ) );
		}
	}

	/// <summary>
	/// Stand-in for the suite's programs that are created by their ProgID (the dictionary viewer): it
	/// records and prints the command it is handed.
	/// </summary>
	public class KoryaApplet
	{
		public void Command( int command, string text )
		{
			XlateHelperClass.Record( string.Format( "Command {0} text=\"{1}\"", command, text ) );
		}

		/// <summary>
		/// The stand-in has no window.
		/// </summary>
		public int GetHwnd()
		{
			return 0;
		}
	}
}
