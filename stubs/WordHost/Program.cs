// Stand-in for Word, the host program of the add-in valbeVex: it loads the add-in through the VSTO
// stand-in, builds the ribbon from the add-in's markup, calls its callbacks by the names in that markup
// as Office does, and takes one command a line from standard input.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using Word = Microsoft.Office.Interop.Word;
using Forms = System.Windows.Forms;

namespace WordHost
{
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			// Before any code that asks for a ProgID or a picture is compiled
			Windows.Patches.Install();
			new Host().Run();
		}
	}

	/// <summary>
	/// One ribbon control of the markup and what its get-callbacks last returned.
	/// </summary>
	internal class RibbonControl : IRibbonControl
	{
		public XElement Element;
		public string Label;
		public bool Enabled;
		public bool Pressed;
		public List<string> ItemIDs = new List<string>();
		public List<string> ItemLabels = new List<string>();
		public int Selected;

		public string Id
		{
			get { return ( string )Element.Attribute( "id" ); }
		}

		public string Kind
		{
			get { return Element.Name.LocalName; }
		}
	}

	internal class Host : IRibbonUI
	{
		private static readonly string[] fControlKinds = { "button", "toggleButton", "dropDown" };

		private readonly Word.Application fWord = new Word.Application();
		private readonly valbeVex.ThisAddIn fAddIn;
		private readonly IRibbonExtensibility fRibbon;
		private readonly List<RibbonControl> fControls;
		private readonly HashSet<string> fInvalidated = new HashSet<string>();

		public Host()
		{
			// The suite's programs that the add-in looks for
			Windows.ProgIdRegistry.Register( "K17SearchTranslator.Application", typeof( SolviDex.KoryaApplet ) );
			Windows.ProgIdRegistry.Register( "K17Agent.LVSpeech", typeof( SolviDex.KoryaApplet ) );

			ServiceContainer hostItems = new ServiceContainer();
			hostItems.AddService( typeof( Word.Application ), fWord );
			fAddIn = AddInRuntime.Load<valbeVex.ThisAddIn>( hostItems, out fRibbon );

			XElement customUI = XElement.Parse( fRibbon.GetCustomUI( "Microsoft.Word.Document" ) );
			fControls = customUI.Descendants().Where( e => fControlKinds.Contains( e.Name.LocalName ) )
				.Select( e => new RibbonControl { Element = e } ).ToList();
			Call( ( string )customUI.Attribute( "onLoad" ), this );
			foreach ( string image in customUI.Descendants().Select( e => ( string )e.Attribute( "image" ) ).Where( i => i != null ) )
			{
				stdole.IPictureDisp picture = ( stdole.IPictureDisp )Call( ( string )customUI.Attribute( "loadImage" ), image );
				Console.WriteLine( "image {0}: {1}", image, picture == null ? "none" : picture.Width + "x" + picture.Height + " HIMETRIC" );
			}
			fControls.ForEach( Refresh );
		}

		public void InvalidateControl( string ControlID )
		{
			fInvalidated.Add( ControlID );
		}

		public void Run()
		{
			Console.WriteLine( "Word stand-in: commands are text <words>, select <start> <length>, click <id>, toggle <id>, choose <id> <index>, show, quit" );
			string line;
			while ( ( line = Console.ReadLine() ) != null )
			{
				string[] words = line.Trim().Split( new[] { ' ' }, 2 );
				string rest = words.Length > 1 ? words[ 1 ] : "";
				try
				{
					if ( words[ 0 ] == "quit" )
					{
						break;
					}
					Execute( words[ 0 ], rest );
				}
				catch ( Exception e )
				{
					Console.WriteLine( "error: " + e.Message );
				}
				Forms.Application.DoEvents();
				// Office asks again only for the controls that the add-in invalidated
				foreach ( RibbonControl control in fControls.Where( c => fInvalidated.Contains( c.Id ) ) )
				{
					Refresh( control );
				}
				fInvalidated.Clear();
			}
			AddInRuntime.Unload( fAddIn );
		}

		private void Execute( string command, string rest )
		{
			string[] args = rest.Split( ' ' );
			switch ( command )
			{
				case "text":
					fWord.ActiveDocument.Text = rest;
					break;
				case "select":
					int start = int.Parse( args[ 0 ] );
					fWord.Selection.SetRange( start, start + int.Parse( args[ 1 ] ) );
					break;
				case "click":
					Call( Action( args[ 0 ], "button" ), Find( args[ 0 ] ) );
					break;
				case "toggle":
					RibbonControl toggle = Find( args[ 0 ] );
					string onToggle = Action( args[ 0 ], "toggleButton" );
					toggle.Pressed = !toggle.Pressed;
					Call( onToggle, toggle, toggle.Pressed );
					break;
				case "choose":
					RibbonControl dropDown = Find( args[ 0 ] );
					string onChoose = Action( args[ 0 ], "dropDown" );
					dropDown.Selected = int.Parse( args[ 1 ] );
					Call( onChoose, dropDown, dropDown.ItemIDs[ dropDown.Selected ], dropDown.Selected );
					break;
				case "show":
					Show();
					break;
				default:
					Console.WriteLine( "unknown command: " + command );
					break;
			}
		}

		private RibbonControl Find( string id )
		{
			RibbonControl control = fControls.FirstOrDefault( c => c.Id == id );
			if ( control == null )
			{
				throw new ArgumentException( "no control " + id );
			}
			return control;
		}

		/// <summary>
		/// The onAction callback of an enabled control of that kind; Office does not act on a
		/// disabled control.
		/// </summary>
		private string Action( string id, string kind )
		{
			RibbonControl control = Find( id );
			if ( control.Kind != kind )
			{
				throw new ArgumentException( id + " is a " + control.Kind );
			}
			if ( !control.Enabled )
			{
				throw new InvalidOperationException( id + " is disabled" );
			}
			return ( string )control.Element.Attribute( "onAction" );
		}

		private object Call( string callback, params object[] args )
		{
			return fRibbon.GetType().GetMethod( callback ).Invoke( fRibbon, args );
		}

		private object Get( RibbonControl control, string attribute, string callback, params object[] args )
		{
			string name = ( string )control.Element.Attribute( callback );
			if ( name == null )
			{
				return ( string )control.Element.Attribute( attribute );
			}
			return Call( name, new object[] { control }.Concat( args ).ToArray() );
		}

		private void Refresh( RibbonControl control )
		{
			control.Label = ( string )Get( control, "label", "getLabel" );
			object enabled = Get( control, "enabled", "getEnabled" );
			control.Enabled = enabled is bool ? ( bool )enabled : ( string )enabled != "false";
			if ( control.Kind == "dropDown" )
			{
				// Every dropDown needs getItemCount, getItemID, getItemLabel and
				// getSelectedItemIndex here: a missing one yields null, and the int cast fails.
				// Office instead reads item child elements, so a static dropDown works there.
				int count = ( int )Get( control, "", "getItemCount" );
				control.ItemIDs = Enumerable.Range( 0, count ).Select( i => ( string )Get( control, "", "getItemID", i ) ).ToList();
				control.ItemLabels = Enumerable.Range( 0, count ).Select( i => ( string )Get( control, "", "getItemLabel", i ) ).ToList();
				control.Selected = ( int )Get( control, "", "getSelectedItemIndex" );
			}
		}

		private void Show()
		{
			Console.WriteLine( "document: \"{0}\"", fWord.ActiveDocument.Text );
			Console.WriteLine( "selection: {0}-{1} \"{2}\"", fWord.Selection.Start, fWord.Selection.End, fWord.Selection.Text );
			foreach ( RibbonControl c in fControls )
			{
				string state = c.Enabled ? "enabled" : "disabled";
				if ( c.Kind == "toggleButton" )
				{
					state += c.Pressed ? ", pressed" : ", not pressed";
				}
				if ( c.Kind == "dropDown" )
				{
					state += ", items [" + string.Join( ", ", c.ItemLabels ) + "], selected "
						+ ( c.Selected >= 0 && c.Selected < c.ItemLabels.Count ? c.ItemLabels[ c.Selected ] : "none" );
				}
				Console.WriteLine( "{0} {1} \"{2}\": {3}", c.Kind, c.Id, c.Label, state );
			}
			foreach ( Forms.Form form in Forms.Application.OpenForms.Cast<Forms.Form>().Where( f => f.Visible ) )
			{
				Console.WriteLine( "window \"{0}\": {1}", form.Text, string.Join( " ", form.Controls.Cast<Forms.Control>().Select( c => c.Text ) ) );
			}
		}
	}
}
