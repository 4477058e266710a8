// Stand-in for Word's object model (Microsoft.Office.Interop.Word): Word is the host program and can't be
// had here. One plain-text document, its selection, and the event Word raises when the selection changes.
using System;

namespace Microsoft.Office.Interop.Word
{
	public delegate void ApplicationEvents4_WindowSelectionChangeEventHandler( Selection Sel );

	public class Application
	{
		public Application()
		{
			ActiveDocument = new Document( this );
			Selection = new Selection( this );
		}

		public Document ActiveDocument { get; private set; }

		public Selection Selection { get; private set; }

		public event ApplicationEvents4_WindowSelectionChangeEventHandler WindowSelectionChange;

		internal void OnWindowSelectionChange()
		{
			if ( WindowSelectionChange != null )
			{
				WindowSelectionChange( Selection );
			}
		}
	}

	/// <summary>
	/// The document's text; setting it puts the selection back at the start.
	/// </summary>
	public class Document
	{
		private readonly Application fApplication;
		private string fText = "";

		internal Document( Application application )
		{
			fApplication = application;
		}

		public string Text
		{
			get { return fText; }
			set
			{
				fText = value;
				fApplication.Selection.Start = fApplication.Selection.End = 0;
			}
		}

		internal void Replace( int start, int length, string text )
		{
			fText = fText.Remove( start, length ).Insert( start, text );
		}
	}

	public class Selection
	{
		private readonly Application fApplication;

		internal Selection( Application application )
		{
			fApplication = application;
		}

		public int Start { get; internal set; }

		public int End { get; internal set; }

		/// <summary>
		/// Selects from Start to End (kept inside the document) and raises WindowSelectionChange.
		/// </summary>
		public void SetRange( int Start, int End )
		{
			int length = fApplication.ActiveDocument.Text.Length;
			this.Start = Math.Max( 0, Math.Min( Start, length ) );
			this.End = Math.Max( this.Start, Math.Min( End, length ) );
			fApplication.OnWindowSelectionChange();
		}

		/// <summary>
		/// The selected text; setting it replaces the selected text, and the selection then covers
		/// the new text.
		/// </summary>
		public string Text
		{
			get { return fApplication.ActiveDocument.Text.Substring( Start, End - Start ); }
			set
			{
				fApplication.ActiveDocument.Replace( Start, End - Start, value );
				End = Start + value.Length;
			}
		}

		/// <summary>
		/// Adds text after the selection, which then extends over it.
		/// </summary>
		public void InsertAfter( string Text )
		{
			fApplication.ActiveDocument.Replace( End, 0, Text );
			End += Text.Length;
		}
	}
}
