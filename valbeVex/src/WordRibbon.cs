using System;
using System.Reflection;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Office.Core;


namespace valbeVex
{
	/// <summary>
	/// <para>Class Name	：WordRibbon</para>
	/// <para>Class Summary	： リボン UI 作成用。</para>
	/// <para>Base Class	：Microsoft.Office.Core.IRibbonExtensibility </para>
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class WordRibbon : Microsoft.Office.Core.IRibbonExtensibility
	{
		#region 定　数

		// リボン用 Xml ファイルの置換文字列
		private const string fXmlReplaseString = "###SELECT_ENGINE_PAIR###";
		private const string fXmlReplaseSearchTrans = "###SEARCH_TRANS###";
		private const string fXmlReplaseLVSpeech = "###LV_SPEECH###";

		// リボン用 Xml ファイル ( ベース・バイリンガル・多言語・単語検索・音声合成 )
		private const string fWordXMLBaseFile = "valbeVex.WordRibbon.xml";
		private const string fWordXMLBIFile = "valbeVex.Resources.WordEngine_BI.xml";
		private const string fWordXMLMLFile = "valbeVex.Resources.WordEngine_ML.xml";
		private const string fWordXMLSTFile = "valbeVex.Resources.WordSearchTrans.xml";
		private const string fWordXMLLSFile = "valbeVex.Resources.WordLVSpeech.xml";

		// レジストリとインスタンス作成用ＩＤ
		private const string kProgID_SearchTranslator = "K17SearchTranslator.Application";
		private const string kProgID_LVSpeech = "K17Agent.LVSpeech";

		// リボンの ID
		private const string fEngiePairItemID = "K18_Engie";
		private const string fEngieSourceItemID = "K18_Source";
		private const string fEngieTargetItemID = "K18_Target";
		private const string fEngieStyleItemID = "K18_Style";

		/// <summary>
		/// This id names the style dropdown itself, whose enabled state is refreshed on every pair,
		/// source or target change. K18_Style is only the prefix of its items.
		/// </summary>
		private const string fSelectStyleItemID = "K18_SelectStyle";

		// 翻訳結果を本文に入力
		private const string fTranslation1OverwriteItemID = "K18_Translation1Overwrite";
		private const string fTranslationInsertItemID = "K18_TranslationInsert";

		// TA
		private const string fSendToTAItemID = "K18_SendToTA";
		private const string fGetFromTAItemID = "K18_GetFromTA";

		// 辞書ビューワー
		private const string fDictionaryViewerItemID = "K18_DictionaryViewer";

		// 単語検索
		private const string fSearchTranslationItemID = "K18_SearchTranslation";

		// スタイル
		private const string fStyleManagerItemID = "K18_StyleManager";

		//マウスウォッチ
		private const string fTouchTransID = "TouchTrans";
		private const string fTouchDictID = "TouchDict";

		#endregion

		#region 変　数

		private Microsoft.Office.Core.IRibbonUI ribbon;

		private ThisAddIn fThisAddin;
		/// <summary>
		/// This holds the engine availability last shown on the ribbon. ChangeEnginePair compares
		/// against it.
		/// </summary>
		private bool IsEngineEnable;

		//タッチセレクト用変数
		private int TSelectedindex;
		private bool m_watch = false;
		private WATCHCOMMAND m_watchCommand;

		#endregion

		#region コンストラクタ＆デストラクタ

		/// <summary>
		/// <para>Function Name	：コンストラクタ</para>
		/// <para>Function Summary	：プロパティの初期値設定。</para>
		/// </summary>
		public WordRibbon( ThisAddIn addin )
		{
			try
			{
				fThisAddin = addin;

				fThisAddin.LoadSettings();
				fThisAddin.InitializeEngines();
				fThisAddin.InitializeStyles();

				// This is read after engines are initialized, so it reflects the engines just
				// loaded.
				IsEngineEnable = fThisAddin.IsEngineAvailable();
			}
			catch ( Exception )
			{
				// The runtime reports the error and does not load a half-initialized ribbon.
				throw;
			}
		}

		#endregion

		#region IRibbonExtensibility メンバ

		/// <summary>
		/// <para>Function Name	：リボン UI の作成要求</para>
		/// <para>Function Summary	：リボン UI の作成要求。</para>
		/// </summary>
		/// <param name="ribbonID"></param>
		/// <returns>リボン UI のマークアップ文字列</returns>
		public string GetCustomUI( string ribbonID )
		{
			// If any step throws, the exception goes to Office, which reports it and loads none of
			// this add-in's markup.
			string fStrXML = "";

			try
			{
				// リボン用リソースファイル読み込み
				string fBaseXML = GetResourceText( fWordXMLBaseFile );
				// String.Replace with a null new value removes the placeholder. A missing fragment
				// therefore drops that button, but a missing base file throws on Replace.
				string fBIXML = GetResourceText( fWordXMLBIFile );
				string fMLXML = GetResourceText( fWordXMLMLFile );
				string fSTXML = GetResourceText( fWordXMLSTFile );
				string fLSXML = GetResourceText( fWordXMLLSFile );

				// エンジンペアの数が 2 以下の場合は、ドロップダウンを表示しない。( ベースのみ表示 )
				if ( fThisAddin.GetEnginePairCount() > 2 )
				{
					// The engine pair placeholder is filled first. The search and speech
					// placeholders are then replaced in the merged text, so those placeholders may
					// appear in the base file or inside the BI/ML fragment.
					fStrXML = fBaseXML.Replace( fXmlReplaseString, fMLXML );
				}
				else
				{
					fStrXML = fBaseXML.Replace( fXmlReplaseString, fBIXML );
				}

				// 単語検索の Xml 作成
				if ( Type.GetTypeFromProgID( kProgID_SearchTranslator ) != null )
				{
					//単語検索
					fStrXML = fStrXML.Replace( fXmlReplaseSearchTrans, fSTXML );
				}
				else
				{
					// Replacing with an empty string removes the placeholder token, so no stray
					// text is left in the ribbon markup.
					fStrXML = fStrXML.Replace( fXmlReplaseSearchTrans, "" );
				}

				// 音声合成の Xml 作成
				if ( Type.GetTypeFromProgID( kProgID_LVSpeech ) != null )
				{
					//音声合成
					fStrXML = fStrXML.Replace( fXmlReplaseLVSpeech, fLSXML );
				}
				else
				{
					fStrXML = fStrXML.Replace( fXmlReplaseLVSpeech, "" );
				}
			}
			catch ( Exception )
			{
				throw;
			}

			return fStrXML;
		}

		#endregion

		#region Ribbon コールバック

		/// <summary>
		/// <para>Function Name	：Ribbon ロード</para>
		/// <para>Function Summary	：リボンのロード。</para>
		/// </summary>
		/// <param name="ribbonUI">IRibbonUI 取得用</param>
		public void Ribbon_Load( Microsoft.Office.Core.IRibbonUI ribbonUI )
		{
			// This is the only place the IRibbonUI is stored. Every InvalidateControl call in this
			// class depends on it.
			this.ribbon = ribbonUI;
		}

		/// <summary>
		/// <para>Function Name	：イメージを取得する。</para>
		/// <para>Function Summary	：リボンに表示するイメージを取得する。</para>
		/// </summary>
		/// <param name="resourceName">リソース名</param>
		/// <returns>イメージアイテム</returns>
		public stdole.IPictureDisp getImages( string resourceName )
		{
			// The names compared are the image attribute values in the ribbon markup and are
			// case-sensitive. An unknown name returns null and that control shows no image.
			if ( resourceName == "TransInsert" )
			{
				return ConvertImage.Convert( valbeVex.Properties.Resources.TransInsert );
			}
			if ( resourceName == "TransOver" )
			{
				return ConvertImage.Convert( valbeVex.Properties.Resources.TransOver );
			}
			if ( resourceName == "SendToTA" )
			{
				return ConvertImage.Convert( valbeVex.Properties.Resources.SendToTA );
			}
			// The touch toggles use the same constants as their control ids, which OnWatch and
			// Watch_getEnabled compare against.
			if ( resourceName == fTouchTransID )
			{
				return ConvertImage.Convert( valbeVex.Properties.Resources.selte );
			}
			if ( resourceName == fTouchDictID )
			{
				return ConvertImage.Convert( valbeVex.Properties.Resources.seldic );
			}

			if ( resourceName == "GetFromTA" )
			{
				return ConvertImage.Convert( valbeVex.Properties.Resources.GetFromTA );
			}
			if ( resourceName == "DictionaryViewer" )
			{
				return ConvertImage.Convert( valbeVex.Properties.Resources.DictionaryViewer );
			}
			if ( resourceName == "SearchTranslation" )
			{
				return ConvertImage.Convert( valbeVex.Properties.Resources.SearchTranslation );
			}
			if ( resourceName == "AddinSpeech" )
			{
				return ConvertImage.Convert( valbeVex.Properties.Resources.AddinSpeech );
			}
			if ( resourceName == "StyleManager" )
			{
				return ConvertImage.Convert( valbeVex.Properties.Resources.StyleManager );
			}
			if ( resourceName == "FontPrefsEditor" )
			{
				return ConvertImage.Convert( valbeVex.Properties.Resources.FontPrefsEditor );
			}
			if ( resourceName == "AddinHelp" )
			{
				return ConvertImage.Convert( valbeVex.Properties.Resources.AddinHelp );
			}

			return null;
		}

		#endregion

		#region Ribbon ドロップダウンコールバック

		// エンジン組合せ

		#region SelectEngine

		/// <summary>
		/// <para>Function Name	：エンジンペア数の取得</para>
		/// <para>Function Summary	：エンジンペアコンボボックスの項目数を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <returns>エンジンペア数</returns>
		public int GetSelectEngineCount( Microsoft.Office.Core.IRibbonControl control )
		{
			// This same count decides in GetCustomUI whether the BI or the ML menu fragment is
			// used.
			return fThisAddin.GetEnginePairCount();
		}

		/// <summary>
		/// <para>Function Name	：選択されているエンジンペアを取得</para>
		/// <para>Function Summary	：選択されているエンジンペアを取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <returns>エンジンペアインデックス</returns>
		public int GetSelectedEnginePair( Microsoft.Office.Core.IRibbonControl control )
		{
			return fThisAddin.GetSelectedEnginePair();
		}

		/// <summary>
		/// <para>Function Name	：エンジンペアコンボボックスの項目の ID</para>
		/// <para>Function Summary	：エンジンペアコンボボックス内の指定したインデックスの項目 ID を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <param name="index">項目インデックス</param>
		/// <returns></returns>
		public string GetSelectEngineItemID( Microsoft.Office.Core.IRibbonControl control, int index )
		{
			// "d2" pads to at least two digits. For example, index 3 gives K18_Engie03 and index
			// 12 gives K18_Engie12, while index 100 gives K18_Engie100 with no truncation.
			return fEngiePairItemID + index.ToString( "d2" );
		}

		/// <summary>
		/// <para>Function Name	：エンジンペアコンボボックスの項目表示名</para>
		/// <para>Function Summary	：エンジンペアコンボボックス内の指定したインデックスの項目表示名を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <param name="index">項目インデックス</param>
		/// <returns></returns>
		public string GetSelectEngineItemLabel( Microsoft.Office.Core.IRibbonControl control, int index )
		{
			return fThisAddin.GetEnginePairName( index );
		}

		#endregion

		#region SorceLang

		/// <summary>
		/// <para>Function Name	：原文言語の個数を取得</para>
		/// <para>Function Summary	：原文言語のコンボボックスの項目数を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <returns>原文言語数</returns>
		public int GetSelectSourceCount( Microsoft.Office.Core.IRibbonControl control )
		{
			return fThisAddin.GetEngineSourceCount();
		}

		/// <summary>
		/// <para>Function Name	：選択されている原文言語を取得</para>
		/// <para>Function Summary	：選択されている原文言語を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <returns>原文言語インデックス</returns>
		public int GetSelectedEngineSource( Microsoft.Office.Core.IRibbonControl control )
		{
			return fThisAddin.GetSelectedEngineSource();
		}

		/// <summary>
		/// <para>Function Name	：原文言語コンボボックスの項目の ID</para>
		/// <para>Function Summary	：原文言語コンボボックス内の指定したインデックスの項目 ID を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <param name="index">項目インデックス</param>
		/// <returns></returns>
		public string GetSelectSourceItemID( Microsoft.Office.Core.IRibbonControl control, int index )
		{
			// The prefix keeps these ids distinct from the engine pair and target items, which use
			// the same index range.
			return fEngieSourceItemID + index.ToString( "d2" );
		}

		/// <summary>
		/// <para>Function Name	：原文言語コンボボックスの項目表示名</para>
		/// <para>Function Summary	：原文言語コンボボックス内の指定したインデックスの項目表示名を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <param name="index">項目インデックス</param>
		/// <returns></returns>
		public string GetSelectSourceItemLabel( Microsoft.Office.Core.IRibbonControl control, int index )
		{
			return fThisAddin.GetEngineSourceName( index );
		}

		#endregion

		#region TargetLang

		/// <summary>
		/// <para>Function Name	：訳文言語の個数を取得</para>
		/// <para>Function Summary	：訳文言語のコンボボックスの項目数を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <returns>訳文言語数</returns>
		public int GetSelectTargetCount( Microsoft.Office.Core.IRibbonControl control )
		{
			return fThisAddin.GetEngineTargetCount();
		}

		/// <summary>
		/// <para>Function Name	：選択されている訳文言語を取得</para>
		/// <para>Function Summary	：選択されている訳文言語を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <returns>訳文言語インデックス</returns>
		public int GetSelectedEngineTarget( Microsoft.Office.Core.IRibbonControl control )
		{
			return fThisAddin.GetSelectedEngineTarget();
		}

		/// <summary>
		/// <para>Function Name	：訳文言語コンボボックスの項目の ID</para>
		/// <para>Function Summary	：訳文言語コンボボックス内の指定したインデックスの項目 ID を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <param name="index">項目インデックス</param>
		/// <returns></returns>
		public string GetSelectTargetItemID( Microsoft.Office.Core.IRibbonControl control, int index )
		{
			return fEngieTargetItemID + index.ToString( "d2" );
		}

		/// <summary>
		/// <para>Function Name	：訳文言語コンボボックスの項目表示名</para>
		/// <para>Function Summary	：訳文言語コンボボックス内の指定したインデックスの項目表示名を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <param name="index">項目インデックス</param>
		/// <returns></returns>
		public string GetSelectTargetItemLabel( Microsoft.Office.Core.IRibbonControl control, int index )
		{
			return fThisAddin.GetEngineTargetName( index );
		}

		#endregion

		#region Style

		/// <summary>
		/// <para>Function Name	：エンジンスタイルの個数を取得</para>
		/// <para>Function Summary	：エンジンスタイルコンボボックスの項目数を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <returns>エンジンスタイル数</returns>
		public int GetEngineStyleCount( Microsoft.Office.Core.IRibbonControl control )
		{
			// 変更があるかもしれないので初期化する
			fThisAddin.InitializeStyles();

			return fThisAddin.GetEngineStyleCount();
		}

		/// <summary>
		/// <para>Function Name	：選択されているエンジンスタイルを取得</para>
		/// <para>Function Summary	：選択されているエンジンスタイルを取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <returns>エンジンスタイルインデックス</returns>
		public int GetSelectedEngineStyle( Microsoft.Office.Core.IRibbonControl control )
		{
			return fThisAddin.GetSelectedEngineStyle();
		}

		/// <summary>
		/// <para>Function Name	：エンジンスタイルコンボボックスの項目の ID</para>
		/// <para>Function Summary	：エンジンスタイルコンボボックス内の指定したインデックスの項目 ID を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <param name="index">項目インデックス</param>
		/// <returns></returns>
		public string GetEngineStyleItemID( Microsoft.Office.Core.IRibbonControl control, int index )
		{
			return fEngieStyleItemID + index.ToString( "d2" );
		}

		/// <summary>
		/// <para>Function Name	：エンジンスタイルコンボボックスの項目表示名</para>
		/// <para>Function Summary	：エンジンスタイルコンボボックス内の指定したインデックスの項目表示名を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <param name="index">項目インデックス</param>
		/// <returns></returns>
		public string GetEngineStyleItemLabel( Microsoft.Office.Core.IRibbonControl control, int index )
		{
			return fThisAddin.GetEngineStyleName( index );
		}

		/// <summary>
		/// <para>Function Name	：エンジンスタイル属性の有効</para>
		/// <para>Function Summary	：エンジンスタイルコンボボックスを有効にするか。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <returns></returns>
		public bool GetEngineStyleEnabled( Microsoft.Office.Core.IRibbonControl control )
		{
			// The style dropdown is greyed out when there are no styles. This count is the one
			// cached by the last InitializeStyles call, because styles are not reloaded here.
			if ( fThisAddin.GetEngineStyleCount() == 0 )
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		#endregion

		#endregion

		#region Ribbon ボタンコールバック

		// ボタン属性取得

		/// <summary>
		/// <para>Function Name	：ボタン属性の有効取得</para>
		/// <para>Function Summary	：ボタン属性の有効状態を取得するか。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <returns></returns>
		public bool GetButtonEnabled( Microsoft.Office.Core.IRibbonControl control )
		{
			// Every button sharing this callback is enabled or disabled together. The value is
			// queried live, not taken from the cached IsEngineEnable.
			return fThisAddin.IsEngineAvailable();
		}

		/// <summary>
		/// <para>Function Name	：音声合成属性の有効取得</para>
		/// <para>Function Summary	：音声合成属性の有効状態を取得するか。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <returns></returns>
		public bool GetAddinSpeechEnabled( Microsoft.Office.Core.IRibbonControl control )
		{
			// The speech button has its own rule and does not depend on engine availability.
			return fThisAddin.IsAgentSpeech();
		}

		#region Wacth

		/// <summary>
		/// <para>Function Name	: ボタン属性取得</para>
		/// <para>Function Summary	: ボタン属性の有効状態を取得する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <returns></returns>
		public bool Watch_getEnabled( Microsoft.Office.Core.IRibbonControl control )
		{
			bool fBtnEnabled = false;

			// The rule is 0 = no touch mode, where both toggles are enabled; 1 = translate, where
			// only TouchTrans is enabled; 2 = lookup, where only TouchDict is enabled. Any other
			// value disables both, so while one toggle is pressed the other cannot be.
			switch ( TSelectedindex )
			{
				case 0:
					//選択なし
					fBtnEnabled = true;
					break;
				case 1:
					//Translate
					if ( control.Id == fTouchTransID )
					{
						fBtnEnabled = true;
					}
					break;
				case 2:
					//Lookup
					if ( control.Id == fTouchDictID )
					{
						fBtnEnabled = true;
					}
					break;
				default:
					break;
			}

			return fBtnEnabled;
		}

		/// <summary>
		/// <para>Function Name	: ボタン属性</para>
		/// <para>Function Summary	: ボタン属性の有効状態を設定する。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <returns></returns>
		public void OnWatch( Microsoft.Office.Core.IRibbonControl control, bool pressed )
		{
			try
			{
				if ( pressed )
				{
					m_watch = true;

					switch ( control.Id )
					{
						case fTouchTransID:
							// The index must stay in step with Watch_getEnabled's cases, and it is
							// also passed to SetWatch.
							TSelectedindex = 1;
							m_watchCommand = WATCHCOMMAND.TRANSLATE;

							// When switching to translate mode, the lookup form is hidden so only
							// one touch form is showing.
							fThisAddin.HideTouchLookupForm();

							break;

						case fTouchDictID:
							TSelectedindex = 2;
							m_watchCommand = WATCHCOMMAND.LOOKUP;

							// When switching to lookup mode, the translation form is hidden for
							// the same reason.
							fThisAddin.HideTouchTranslationForm();
							break;

						default:
							TSelectedindex = 0;

							//OTHER
							break;
					}
				}
				else
				{
					m_watch = false;
					// Releasing either toggle returns to index 0, which re-enables both buttons.
					TSelectedindex = 0;
				}

				// Both toggles are invalidated so Office calls Watch_getEnabled again and the
				// other button's enabled state follows this one. The ribbon field is null until
				// Ribbon_Load runs, and then this throws and SetWatch is not reached.
				this.ribbon.InvalidateControl( fTouchDictID );
				this.ribbon.InvalidateControl( fTouchTransID );

				// The watch state is pushed only after the ribbon refresh has been requested.
				fThisAddin.SetWatch( m_watch, TSelectedindex, "WINWORD" );
			}
			catch ( Exception )
			{
			}
		}

		#endregion

		// エンジン組合せ

		#region SelectEngine

		/// <summary>
		/// <para>Function Name	：エンジンペアの選択</para>
		/// <para>Function Summary	：エンジンペアを選択するとコールバックされる。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <param name="selectedId">選択された項目の ID</param>
		/// <param name="selectedIndex">選択された項目のインデックス</param>
		public void OnSelectEngine( Microsoft.Office.Core.IRibbonControl control, string selectedId, int selectedIndex )
		{
			// 選択されたエンジンペアを設定する。
			fThisAddin.SetEnginePairIndex( selectedIndex );

			// エンジンペアが変更された時の処理。
			ChangeEnginePair();
		}

		#endregion

		#region SorceLang

		/// <summary>
		/// <para>Function Name	：原文言語の選択</para>
		/// <para>Function Summary	：原文言語を選択するとコールバックされる。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <param name="selectedId">選択された項目の ID</param>
		/// <param name="selectedIndex">選択された項目のインデックス</param>
		public void OnSelectSource( Microsoft.Office.Core.IRibbonControl control, string selectedId, int selectedIndex )
		{
			// 選択された原文言語を設定する。
			fThisAddin.SetEngineSourceIndex( selectedIndex );

			// エンジンペアが変更された時の処理。
			ChangeEnginePair();
		}

		#endregion

		#region TargetLang

		/// <summary>
		/// <para>Function Name	：訳文言語の選択</para>
		/// <para>Function Summary	：訳文言語を選択するとコールバックされる。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <param name="selectedId">選択された項目の ID</param>
		/// <param name="selectedIndex">選択された項目のインデックス</param>
		public void OnSelectTarget( Microsoft.Office.Core.IRibbonControl control, string selectedId, int selectedIndex )
		{
			// 選択された訳文言語を設定する。
			fThisAddin.SetEngineTargetIndex( selectedIndex );

			// エンジンペアが変更された時の処理。
			ChangeEnginePair();
		}

		#endregion

		#region Style

		/// <summary>
		/// <para>Function Name	：エンジンスタイルの選択</para>
		/// <para>Function Summary	：エンジンスタイルを選択するとコールバックされる。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <param name="selectedId">選択された項目の ID</param>
		/// <param name="selectedIndex">選択された項目のインデックス</param>
		public void OnSelectStyle( Microsoft.Office.Core.IRibbonControl control, string selectedId, int selectedIndex )
		{
			// Unlike the pair, source and target selections, choosing a style triggers no ribbon
			// refresh.
			fThisAddin.SetEngineStyleIndex( selectedIndex );
		}
		#endregion

		#endregion


		#region Ribbon ボタンコールバック

		// 翻訳結果を本文に入力

		/// <summary>
		/// <para>Function Name	：翻訳結果を本文に入力(上書き)</para>
		/// <para>Function Summary	：翻訳結果を本文に入力(上書き)するとコールバックされる。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		public void OnTranslationOverwrite( Microsoft.Office.Core.IRibbonControl control )
		{
			fThisAddin.TranslationOverwrite();
		}


		/// <summary>
		/// <para>Function Name	：翻訳結果を本文に入力(挿入)</para>
		/// <para>Function Summary	：翻訳結果を本文に入力(挿入)するとコールバックされる。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		public void OnTranslationInsert( Microsoft.Office.Core.IRibbonControl control )
		{
			fThisAddin.TranslationInsert();
		}


		// ＴＡ

		/// <summary>
		/// <para>Function Name	：TA へ送信</para>
		/// <para>Function Summary	：TA へ送信するとコールバックされる。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		public void OnSendToTA( Microsoft.Office.Core.IRibbonControl control )
		{
			fThisAddin.SendToTA();
		}

		/// <summary>
		/// <para>Function Name	：TA から送信</para>
		/// <para>Function Summary	：TA から送信するとコールバックされる。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		public void OnGetFromTA( Microsoft.Office.Core.IRibbonControl control )
		{
			fThisAddin.GetFromTA();
		}

		// その他

		/// <summary>
		/// <para>Function Name	：辞書ビュワー起動</para>
		/// <para>Function Summary	：辞書ビュワー起動ボタンを押すとコールバックされる。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		public void OnDictionaryViewer( Microsoft.Office.Core.IRibbonControl control )
		{
			fThisAddin.LaunchDictionaryViewer();
		}

		/// <summary>
		/// <para>Function Name	：単語検索起動</para>
		/// <para>Function Summary	：単語検索起動ボタンを押すとコールバックされる。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		public void OnSearchTranslation( Microsoft.Office.Core.IRibbonControl control )
		{
			fThisAddin.LaunchSearchTranslation();
		}

		/// <summary>
		/// <para>Function Name	：音声合成起動</para>
		/// <para>Function Summary	：音声合成起動ボタンを押すとコールバックされる。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		public void OnAddinSpeech( Microsoft.Office.Core.IRibbonControl control )
		{
			fThisAddin.LaunchAddinSpeech();
		}

		/// <summary>
		/// <para>Function Name	：スタイルマネージャー起動</para>
		/// <para>Function Summary	：スタイルマネージャー起動ボタンを押すとコールバックされる。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		public void OnStyleManager( Microsoft.Office.Core.IRibbonControl control )
		{
			fThisAddin.LaunchStyleManager();
		}

		/// <summary>
		/// <para>Function Name	：読み方設定エディタ起動</para>
		/// <para>Function Summary	：読み方設定エディタ起動ボタンを押すとコールバックされる。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		public void OnFontPrefsEditor( Microsoft.Office.Core.IRibbonControl control )
		{
			fThisAddin.LaunchFontPrefsEditor();
		}

		/// <summary>
		/// <para>Function Name	：ヘルプ表示</para>
		/// <para>Function Summary	：ヘルプ表示ボタンを押すとコールバックされる。</para>
		/// </summary>
		/// <param name="control">コントロール</param>
		public void OnAddinHelp( Microsoft.Office.Core.IRibbonControl control )
		{
			fThisAddin.LaunchHtmlHelp();
		}


		#endregion

		#region プライベートメソッド

		/// <summary>
		/// <para>Function Name	：エンジンペアが変更された時の処理</para>
		/// <para>Function Summary	：エンジンペアが変更された時にリボンを更新する。</para>
		/// </summary>
		private void ChangeEnginePair()
		{
			// エンジンスタイル属性の有効状態を更新
			this.ribbon.InvalidateControl( fSelectStyleItemID );

			bool isEngineEnable = fThisAddin.IsEngineAvailable();
			// The enable state of the buttons is only re-queried when availability actually flips,
			// not on every selection change.
			if ( this.IsEngineEnable != isEngineEnable )
			{
				// ボタン属性の有効状態を更新
				this.ribbon.InvalidateControl( fTranslation1OverwriteItemID );
				this.ribbon.InvalidateControl( fTranslationInsertItemID );
				this.ribbon.InvalidateControl( fSendToTAItemID );
				this.ribbon.InvalidateControl( fGetFromTAItemID );
				this.ribbon.InvalidateControl( fDictionaryViewerItemID );
				this.ribbon.InvalidateControl( fSearchTranslationItemID );
				this.ribbon.InvalidateControl( fStyleManagerItemID );

				// The cache is updated after invalidating, so the next change compares against the
				// state the ribbon now shows.
				this.IsEngineEnable = isEngineEnable;
			}
		}

		/// <summary>
		/// <para>Function Name	：リソースファイル読込</para>
		/// <para>Function Summary	：リボン用リソースファイルを読み込む。</para>
		/// </summary>
		/// <param name="resourceName">リソース名</param>
		/// <returns>リボン用リソース文字列</returns>
		private static string GetResourceText( string resourceName )
		{
			Assembly asm = Assembly.GetExecutingAssembly();
			string[] resourceNames = asm.GetManifestResourceNames();
			for ( int i = 0; i < resourceNames.Length; ++i )
			{
				// The match is ordinal and ignores case, so a constant differing only in case
				// still finds its resource. The first matching name wins.
				if ( string.Compare( resourceName, resourceNames[ i ], StringComparison.OrdinalIgnoreCase ) == 0 )
				{
					// The using block disposes the reader, which also closes the manifest stream.
					// StreamReader detects the encoding from a byte order mark and otherwise reads
					// UTF-8.
					using ( StreamReader resourceReader = new StreamReader( asm.GetManifestResourceStream( resourceNames[ i ] ) ) )
					{
						if ( resourceReader != null )
						{
							return resourceReader.ReadToEnd();
						}
					}
				}
			}
			// This is returned when no embedded resource has the requested name.
			return null;
		}

		/// <summary>
		/// Deriving from AxHost gives access to its protected static GetIPictureDispFromPicture.
		/// The ribbon image callback must return an IPictureDisp, not a System.Drawing.Image.
		/// </summary>
		internal sealed class ConvertImage : AxHost
		{
			/// <summary>
			/// AxHost's constructor requires a CLSID string. The constructor is private and nothing
			/// here creates an instance, so the null is never used to host a control.
			/// </summary>
			private ConvertImage() : base( null )
			{
			}

			public static stdole.IPictureDisp Convert( Image image )
			{
				// GetIPictureDispFromPicture returns object, so the cast is needed to match
				// getImages' return type.
				return ( stdole.IPictureDisp )GetIPictureDispFromPicture( image );
			}
		}

		#endregion


	}

}
