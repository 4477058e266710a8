/*
 * Holds the add-in's translation state and runs every ribbon-facing action from it. That state is
 * the engine pairs the helper reports as available, the chosen source and target languages, and
 * the translation styles read from the registry for the current pair. Source and target are kept
 * as two strings and joined as "source-target" whenever a pair name is needed, so setting one side
 * alone can produce a combination that is not in the pair list. InternalStartup must run first,
 * because every engine and tool call goes through the helper and module objects it creates.
 * LoadSettings must come before InitializeEngines, which sets the pair that InitializeStyles
 * reads, and selection changes feed the touch windows while watching is on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalleTia.Interfaces;
using Microsoft.Win32;
using valbeVex.Properties;

namespace valbeVex
{
	/// <summary>
	/// <para>Class Name	：ThisAddIn</para>
	/// <para>Class Summary	：Word アドイン本体。エンジンペア・スタイルの管理と翻訳ツールの起動。</para>
	/// <para>Base Class	：Microsoft.Office.Tools.AddInBase</para>
	/// </summary>
	public partial class ThisAddIn
	{
		#region 定　数

		// スタイルマネージャーが翻訳スタイルを置くレジストリキー ( この下にエンジンペア名のキー )
		private const string fStyleRegKey = @"Software\DalleTia_Corp\KoryaV17\TranslationStyle\";

		// アドインと同じフォルダーにあるヘルプファイル
		private const string fHelpFile = "valbeVexHelp.html";

		// タッチ翻訳・タッチ辞書 ( WordRibbon.OnWatch のインデックス )
		private const int fWatchTranslate = 1;
		/// <summary>
		/// Values compared against fWatchIndex in Application_WindowSelectionChange to choose
		/// between the translation window and the lookup window.
		/// </summary>
		private const int fWatchLookup = 2;

		#endregion

		#region 変　数

		/// <summary>
		/// Created in InternalStartup and used for translation, the touch windows and ModuleInfo;
		/// every caller sets the engine pair on it just before translating.
		/// </summary>
		private SolviDex.XlateHelperClass fXlateHelper;
		private ModuleInfo fModuleInfo;

		// エンジンペア ( "en-ja" ) と原文・訳文の言語
		private List<string> fEnginePairs = new List<string>();
		/// <summary>
		/// Distinct language codes from the left and right halves of the available pairs, in
		/// first-seen order; ribbon indexes refer to positions in these lists.
		/// </summary>
		private List<string> fSources = new List<string>();
		private List<string> fTargets = new List<string>();
		private string fSource = "";
		private string fTarget = "";

		// 現在のエンジンペアの翻訳スタイル
		private string[] fStyles = new string[ 0 ];

		// 前回のエンジンペアとスタイル
		private string fLastEnginePair = "";
		/// <summary>
		/// Holds the style name, not an index, so it outlasts changes to the style list;
		/// GetSelectedEngineStyle falls back to 0 when the name is absent.
		/// </summary>
		private string fEngineStyle = "";

		// タッチ翻訳・タッチ辞書
		private bool fWatch;
		/// <summary>
		/// 1 shows translations and 2 shows word lookups; any other value makes selection changes
		/// do nothing.
		/// </summary>
		private int fWatchIndex;
		private TouchForm fTouchTranslationForm;
		private TouchForm fTouchLookupForm;

		#endregion

		#region アドイン

		/// <summary>
		/// <para>Function Name	：アドイン起動</para>
		/// <para>Function Summary	：Word の選択範囲の変更を受け取る。</para>
		/// </summary>
		private void ThisAddIn_Startup( object sender, System.EventArgs e )
		{
			this.Application.WindowSelectionChange += Application_WindowSelectionChange;
		}

		/// <summary>
		/// <para>Function Name	：アドイン終了</para>
		/// <para>Function Summary	：選択範囲の監視をやめ、タッチウィンドウを閉じる。</para>
		/// </summary>
		private void ThisAddIn_Shutdown( object sender, System.EventArgs e )
		{
			this.Application.WindowSelectionChange -= Application_WindowSelectionChange;
			// Turning the watch off also hides both touch windows if they have been created.
			SetWatch( false, 0, "WINWORD" );
		}

		/// <summary>
		/// <para>Function Name	：リボンの作成</para>
		/// <para>Function Summary	：リボン UI ( WordRibbon ) を返す。</para>
		/// </summary>
		protected override Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
		{
			return new WordRibbon( this );
		}

		#endregion

		#region 設　定

		/// <summary>
		/// <para>Function Name	：設定の読込</para>
		/// <para>Function Summary	：前回のエンジンペアとスタイルをユーザー設定から読み込む。</para>
		/// </summary>
		public void LoadSettings()
		{
			// Only fills the fields; InitializeEngines must run afterwards to check the saved pair
			// against the engines available now.
			fLastEnginePair = Settings.Default.EnginePair;
			fEngineStyle = Settings.Default.EngineStyle;
		}

		/// <summary>
		/// <para>Function Name	：エンジンペアの保存</para>
		/// <para>Function Summary	：現在のエンジンペアをユーザー設定に保存し、そのスタイルを読み込む。</para>
		/// </summary>
		private void SaveEnginePair()
		{
			// Saves the joined source and target even when they do not form a listed pair, so that
			// combination is what the next LoadSettings reads.
			Settings.Default.EnginePair = GetEnginePair();
			Settings.Default.Save();
			// Styles are reloaded because their registry key depends on the pair name.
			InitializeStyles();
		}

		#endregion

		#region エンジンペア

		/// <summary>
		/// <para>Function Name	：エンジンの初期化</para>
		/// <para>Function Summary	：使用できるエンジンペアと原文・訳文の言語を設定する。</para>
		/// </summary>
		public void InitializeEngines()
		{
			// Keeps only pairs for which the helper returns nonzero; for example
			// "en-ja,ja-en,en-zh" with en-zh unavailable gives pairs ["en-ja","ja-en"], sources
			// ["en","ja"] and targets ["ja","en"].
			fEnginePairs = Settings.Default.EnginePairs.Split( ',' )
				.Where( pair => fXlateHelper.IsEngineAvailable( pair ) != 0 ).ToList();
			fSources = fEnginePairs.Select( pair => pair.Split( '-' )[ 0 ] ).Distinct().ToList();
			fTargets = fEnginePairs.Select( pair => pair.Split( '-' )[ 1 ] ).Distinct().ToList();

			// 前回のエンジンペアが使えなければ最初のエンジンペア
			SetEnginePair( fEnginePairs.Contains( fLastEnginePair ) ? fLastEnginePair : fEnginePairs[ 0 ] );
		}

		/// <summary>
		/// <para>Function Name	：エンジンペアの取得</para>
		/// <para>Function Summary	：原文・訳文の言語からエンジンペア名 ( "en-ja" ) を作る。</para>
		/// </summary>
		private string GetEnginePair()
		{
			return fSource + "-" + fTarget;
		}

		/// <summary>
		/// Takes the first two hyphen-separated parts as source and target and does not check the
		/// pair against fEnginePairs.
		/// </summary>
		private void SetEnginePair( string pair )
		{
			string[] languages = pair.Split( '-' );
			fSource = languages[ 0 ];
			fTarget = languages[ 1 ];
		}

		private static string GetLanguageName( string language )
		{
			// Turns a code such as "ja" into the culture's display name for the ribbon lists.
			return new CultureInfo( language ).DisplayName;
		}

		public bool IsEngineAvailable()
		{
			return fXlateHelper.IsEngineAvailable( GetEnginePair() ) != 0;
		}

		public int GetEnginePairCount()
		{
			return fEnginePairs.Count;
		}

		public string GetEnginePairName( int index )
		{
			return fXlateHelper.GetEngineName( fEnginePairs[ index ] );
		}

		/// <summary>
		/// <para>Function Name	：選択されているエンジンペア</para>
		/// <para>Function Summary	：原文・訳文の組み合わせがエンジンペアでなければ -1。</para>
		/// </summary>
		public int GetSelectedEnginePair()
		{
			// Returns -1 when source and target were set separately into a combination not in the
			// list, for example "en-en".
			return fEnginePairs.IndexOf( GetEnginePair() );
		}

		public void SetEnginePairIndex( int index )
		{
			SetEnginePair( fEnginePairs[ index ] );
			SaveEnginePair();
		}

		public int GetEngineSourceCount()
		{
			return fSources.Count;
		}

		public string GetEngineSourceName( int index )
		{
			return GetLanguageName( fSources[ index ] );
		}

		public int GetSelectedEngineSource()
		{
			return fSources.IndexOf( fSource );
		}

		public void SetEngineSourceIndex( int index )
		{
			// Changes only the source side; the target stays, so the resulting pair may not be in
			// fEnginePairs.
			fSource = fSources[ index ];
			SaveEnginePair();
		}

		public int GetEngineTargetCount()
		{
			return fTargets.Count;
		}

		public string GetEngineTargetName( int index )
		{
			return GetLanguageName( fTargets[ index ] );
		}

		public int GetSelectedEngineTarget()
		{
			return fTargets.IndexOf( fTarget );
		}

		public void SetEngineTargetIndex( int index )
		{
			fTarget = fTargets[ index ];
			SaveEnginePair();
		}

		#endregion

		#region スタイル

		/// <summary>
		/// <para>Function Name	：スタイルの初期化</para>
		/// <para>Function Summary	：現在のエンジンペアのスタイル名をレジストリから読み込む。</para>
		/// </summary>
		public void InitializeStyles()
		{
			// The path is the style root plus the pair, e.g. ...\TranslationStyle\en-ja; each
			// subkey name under it is one style.
			using ( RegistryKey key = Registry.CurrentUser.OpenSubKey( fStyleRegKey + GetEnginePair() ) )
			{
				// A missing key gives an empty array rather than null, so the count and lookup
				// methods need no null check.
				fStyles = key == null ? new string[ 0 ] : key.GetSubKeyNames();
			}
		}

		public int GetEngineStyleCount()
		{
			return fStyles.Length;
		}

		public string GetEngineStyleName( int index )
		{
			return fStyles[ index ];
		}

		/// <summary>
		/// <para>Function Name	：選択されているスタイル</para>
		/// <para>Function Summary	：保存されたスタイルのインデックス。無ければ 0。</para>
		/// </summary>
		public int GetSelectedEngineStyle()
		{
			// IndexOf returns -1 for an unknown name and Math.Max turns it into 0; with styles
			// ["A","B"] and a saved "C", the first style is selected.
			return Math.Max( 0, Array.IndexOf( fStyles, fEngineStyle ) );
		}

		public void SetEngineStyleIndex( int index )
		{
			fEngineStyle = fStyles[ index ];
			Settings.Default.EngineStyle = fEngineStyle;
			Settings.Default.Save();
		}

		/// <summary>
		/// <para>Function Name	：ツールに渡すスタイル</para>
		/// <para>Function Summary	：選択されているスタイル。スタイルが無ければ空文字。</para>
		/// </summary>
		private string GetEngineStyle()
		{
			// The length check is needed because GetSelectedEngineStyle returns 0 even for an
			// empty array.
			return fStyles.Length == 0 ? "" : fStyles[ GetSelectedEngineStyle() ];
		}

		#endregion

		#region 翻　訳

		private string Translate( string text )
		{
			// The helper is shared with the touch windows, so the pair is set on every call rather
			// than once.
			fXlateHelper.SetEnginePair( GetEnginePair() );
			return fXlateHelper.SyncTranslate( text );
		}

		/// <summary>
		/// <para>Function Name	：翻訳 ( 上書き )</para>
		/// <para>Function Summary	：選択範囲を翻訳結果で置き換える。</para>
		/// </summary>
		public void TranslationOverwrite()
		{
			// An empty selection is left untouched and no translation is requested.
			string text = this.Application.Selection.Text;
			if ( text.Length > 0 )
			{
				this.Application.Selection.Text = Translate( text );
			}
		}

		/// <summary>
		/// <para>Function Name	：翻訳 ( 挿入 )</para>
		/// <para>Function Summary	：選択範囲の後ろに翻訳結果を挿入する。</para>
		/// </summary>
		public void TranslationInsert()
		{
			string text = this.Application.Selection.Text;
			if ( text.Length > 0 )
			{
				this.Application.Selection.InsertAfter( Translate( text ) );
			}
		}

		#endregion

		#region ツール起動

		public void SendToTA()
		{
			fModuleInfo.LoadTranslationAssistant( this.Application.Selection.Text, GetEnginePair(), GetEngineStyle() );
		}

		/// <summary>
		/// <para>Function Name	：TA から取得</para>
		/// <para>Function Summary	：翻訳アシスタントがクリップボードに置いた訳文で選択範囲を置き換える。</para>
		/// </summary>
		public void GetFromTA()
		{
			// Clipboard.GetText returns an empty string when the clipboard holds no text, and the
			// check keeps the selection from being cleared in that case.
			string text = Clipboard.GetText();
			if ( text.Length > 0 )
			{
				this.Application.Selection.Text = text;
			}
		}

		public void LaunchDictionaryViewer()
		{
			fModuleInfo.LookupDBLight( this.Application.Selection.Text, GetEnginePair(), GetEngineStyle() );
		}

		public void LaunchSearchTranslation()
		{
			fModuleInfo.SearchTextCommand( this.Application.Selection.Text, GetEnginePair(), GetEngineStyle() );
		}

		public void LaunchAddinSpeech()
		{
			// Passes only the target language code, not the pair, together with the selected text.
			fModuleInfo.SpeechTextCommand( fTarget, this.Application.Selection.Text );
		}

		public bool IsAgentSpeech()
		{
			return fModuleInfo.IsInstalledSpeech();
		}

		public void LaunchStyleManager()
		{
			fModuleInfo.StyleManagerCommand( GetEnginePair(), GetEngineStyle() );
		}

		public void LaunchFontPrefsEditor()
		{
			fModuleInfo.LoadFontSettings();
		}

		/// <summary>
		/// <para>Function Name	：ヘルプ表示</para>
		/// <para>Function Summary	：アドインと同じフォルダーのヘルプを表示する。</para>
		/// </summary>
		public void LaunchHtmlHelp()
		{
			// CodeBase is a file URI; Uri.LocalPath turns it into a file path so the help file is
			// looked up beside the add-in assembly.
			string folder = Path.GetDirectoryName( new Uri( typeof( ThisAddIn ).Assembly.CodeBase ).LocalPath );
			Help.ShowHelp( null, Path.Combine( folder, fHelpFile ) );
		}

		#endregion

		#region タッチ翻訳・タッチ辞書

		/// <summary>
		/// <para>Function Name	：選択範囲の監視</para>
		/// <para>Function Summary	：オンの間、選択範囲の翻訳 ( 1 ) か単語の訳語 ( 2 ) を表示する。オフでウィンドウを隠す。</para>
		/// </summary>
		/// <param name="watch">監視するか</param>
		/// <param name="index">1 = 翻訳、2 = 辞書</param>
		/// <param name="appName">監視するアプリケーション ( アドインのホスト )</param>
		public void SetWatch( bool watch, int index, string appName )
		{
			fWatch = watch;
			fWatchIndex = index;
			// The windows are only hidden, not disposed, so ShowTouchForm reuses them when
			// watching resumes.
			if ( !watch )
			{
				HideTouchTranslationForm();
				HideTouchLookupForm();
			}
		}

		private void Application_WindowSelectionChange( Microsoft.Office.Interop.Word.Selection Sel )
		{
			string text = Sel.Text;
			// Returns before any translation when watching is off or the selection holds only
			// whitespace.
			if ( !fWatch || text.Trim().Length == 0 )
			{
				return;
			}

			// Set on each event because Translate may have been called with a different pair in
			// between.
			fXlateHelper.SetEnginePair( GetEnginePair() );
			switch ( fWatchIndex )
			{
				case fWatchTranslate:
					ShowTouchForm( ref fTouchTranslationForm, "タッチ翻訳", fXlateHelper.SyncTranslate( text ) );
					break;
				case fWatchLookup:
					ShowTouchForm( ref fTouchLookupForm, "タッチ辞書", fXlateHelper.SyncTranslateForWord( text ) );
					break;
			}
		}

		/// <summary>
		/// Passed by ref so a lazily created window is stored in the caller's field and reused on
		/// later selections.
		/// </summary>
		private static void ShowTouchForm( ref TouchForm form, string title, string text )
		{
			if ( form == null )
			{
				form = new TouchForm( title );
			}
			form.ShowResult( text );
		}

		public void HideTouchTranslationForm()
		{
			if ( fTouchTranslationForm != null )
			{
				fTouchTranslationForm.Hide();
			}
		}

		public void HideTouchLookupForm()
		{
			if ( fTouchLookupForm != null )
			{
				fTouchLookupForm.Hide();
			}
		}

		#endregion

		#region VSTO で生成されたコード

		/// <summary>
		/// デザイナーのサポートに必要なメソッドです。
		/// </summary>
		private void InternalStartup()
		{
			// エンジンとツール起動はリボンより先に作る
			fXlateHelper = new SolviDex.XlateHelperClass();
			// ModuleInfo is given the same helper instance used for direct translation.
			fModuleInfo = new ModuleInfo( fXlateHelper );

			// The selection-change handler is attached in Startup and removed in Shutdown, so it
			// lives only between those two events.
			this.Startup += new System.EventHandler( ThisAddIn_Startup );
			this.Shutdown += new System.EventHandler( ThisAddIn_Shutdown );
		}

		#endregion
	}
}
