/*
 * Wraps a set of COM ProgID strings so callers can start companion applets through the helper
 * given to the constructor, test whether a ProgID is registered, build two install paths from HKLM
 * registry values, toggle a desktop band object, and read or write a per-user lookup mode. Most
 * launch methods only choose a ProgID, a command number and the strings to forward, then delegate
 * to the helper's LaunchKoryaApplet or LaunchKoryaAppletEx. Presence checks use
 * Type.GetTypeFromProgID, which yields null for an unregistered ProgID. The static lookup-mode
 * helper keeps its state only in one registry value, which it reads back on each access.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

namespace DalleTia.Interfaces
{
	/// <summary>
	/// Instances keep no state besides the helper reference, so one object can serve any number of
	/// calls.
	/// </summary>
	public class ModuleInfo
	{
		#region String化する必要の無い文字列

		/// <summary>
		/// ProgID strings handed to the helper or to Type.GetTypeFromProgID; a typo here makes the
		/// matching IsInstalled check return false.
		/// </summary>
		private const string kProgID_TranslationStyleManagerApplication = "K17TranslationStyleManager.Application";
		private const string kProgID_LVToolsCallCOM						= "K17ToolsCallCOM.LPToolsCOM";
		private const string kProgID_RSSTranslator						= "K17RSSTranslator.Application";
		private const string kProgID_TamaOEEmlTransApplication			= "K17TamaOEEmlTrans.Application";
		private const string kProgID_TranslationAssistantApplication	= "K17TranslationAssistant.Application";
		private const string kProgID_GrinderApplication					= "K17Grinder.Application";
		private const string kProgID_SearchTranslator					= "K17SearchTranslator.Application";
		private const string kProgID_TranslationAssistantLight			= "K17TranslationAssistantLight.Application";
		private const string kProgID_SmartBrowser						= "K17SmartBrowser.Application";
		private const string kProgID_DictionaryBrowserLight				= "K17DictionaryBrowserLight.Application";
		private const string kEWDictionryProgID							= "K17EWDictionaryBrowserExe.Application";
		private const string kFontSettingsProgID						= "K17CommonPreferencesEditor.Application";
		private const string kProgID_EasyToEntry						= "K17EasyToEntry.Application";
		private const string kProgID_DictionaryBrowser					= "K17DictionaryBrowser.Application";
		private const string kProgID_DesktopBand_BandObject				= "K17DesktopBand.BandObject";
		private const string kProgID_DesktopBand_BandObjectLoader		= "K17DesktopBand.BandObjectLoader";
		private const string kProgID_DesktopBand_BandObjectUnloader		= "K17DesktopBand.BandObjectUnloader";
		private const string kProgID_EnglishGrammerEnglishGrammer		= "K17EnglishGrammer.EnglishGrammer";
		private const string kProgID_AddinManagerApplication			= "K17AddinManagerExe.Application";
		private const string kProgID_LVAgent							= "K17Agent.LVSpeech";
		private const string kProgID_DalleTiaUpdaterApplication		= "K17DalleTiaUpdater.Application";
		private const string kProgID_MultiDictionaryBrowser				= "K17MultiDictionaryBrowser.Application";
		private const string kProgID_CxJDictionaryBrowser				= "K17JxCDictionaryBrowser.Application";
		private const string kProgID_LVDictionary						= "TamaLVDictionaryViewerExe.Application";
		private const string kProgID_UniversalAssistant					= "K17UniversalAssistant.Application";
		/// <summary>
		/// Holds the same ProgID text as kEWDictionryProgID.
		/// </summary>
		private const string kProgID_KenDicBrowser						= "K17EWDictionaryBrowserExe.Application";
		private const string kProgID_HotTrans							= "K17HotTrans.Application";
		/// <summary>
		/// Name of the named mutex whose existence ShowDeskBar takes to mean the band is already
		/// shown.
		/// </summary>
		private const string MUTEX_DESKBAR								= "K17DeskBar";
		#endregion

		#region Constants

		// Readiris 15.0 レジストリキー
		private const string c_strKey15 = @"SOFTWARE\I.R.I.S.\Readiris\15.0";
		// Readiris 14.0 レジストリキー
		private const string c_strKey14 = @"SOFTWARE\I.R.I.S.\Readiris\14.0";
		// Readiris 13.0 レジストリキー
		private const string c_strKey13 = @"SOFTWARE\I.R.I.S.\Readiris\13.0";
		// Readiris 12.0 レジストリキー
		private const string c_strKey12 = @"SOFTWARE\I.R.I.S.\Readiris\12.0";
		// Readiris 11.0 レジストリキー
		private const string c_strKey11 = @"SOFTWARE\I.R.I.S.\Readiris\11.0";
		// Readiris 10.0 レジストリキー
		private const string c_strKey10 = @"SOFTWARE\I.R.I.S.\Readiris\10.0";
		// Readiris 9.0 レジストリキー
		private const string c_strKey9 = @"SOFTWARE\I.R.I.S.\Readiris\9.0";
		// Readiris 存在文字列キー
		private const string c_strEntPath = @"path";

		/// <summary>
		/// Opened under HKLM; IsInstalledQuickDic reads the InstallFolder value from this key.
		/// </summary>
		private const string ProductInfoKey = @"SOFTWARE\DalleTia_Corp\KoryaV17\ProductInfo";
		private const string installFolderPath = @"InstallFolder";

		// 和中英の製品チェック
		private const string installCxJFolder = @"SOFTWARE\DalleTia_Corp\KoryaV17\ProductInfo_JxC";

		#endregion

		#region Win32

		/// <summary>
		/// Brings the window for a raw handle to the front; used after the late-bound GetHwnd call
		/// in LookupLVDictionary.
		/// </summary>
		[DllImport("user32")]
		private static extern int SetForegroundWindow(IntPtr hWnd);

		/// <summary>
		/// With PreserveSig=false, a failing HRESULT surfaces as an exception rather than a return
		/// code, so ShowDeskBar's caller sees the failure.
		/// </summary>
		[DllImport("shell32.dll", PreserveSig=false)]
		private static extern void SHLoadInProc([MarshalAs(UnmanagedType.LPStruct)]Guid rclsid);

		#endregion

		/// <summary>
		/// Set once by the constructor and used by every launch method; a null helper makes those
		/// methods throw NullReferenceException.
		/// </summary>
		private SolviDex.XlateHelperClass fXlateHelper;

		public ModuleInfo(SolviDex.XlateHelperClass xlator)
		{
			fXlateHelper = xlator;
		}

		#region Commands

		public void StyleManagerCommand(String languagePair, String styleName)
		{
			// The style name travels in the text slot and the language pair in the last one, with
			// command 0.
			fXlateHelper.LaunchKoryaApplet(kProgID_TranslationStyleManagerApplication, 0, styleName, languagePair);
		}

		public void ExecLVToolsCOM(int command, String languagePair, String styleName)
		{
			// Forwards the caller's command number unchanged, with no text.
			fXlateHelper.LaunchKoryaApplet(kProgID_LVToolsCallCOM, command, null, languagePair);
		}

		public void RSSCommand(String strUrl, string languagePair, string styleName)
		{
			// The Ex variant adds the style name as a fifth argument; the URL rides in the text
			// slot.
			fXlateHelper.LaunchKoryaAppletEx(kProgID_RSSTranslator, 0, strUrl, languagePair, styleName);
		}

		public void OETranslatorCommand(string languagePair, string styleName)
		{
			fXlateHelper.LaunchKoryaAppletEx(kProgID_TamaOEEmlTransApplication, 0, null, languagePair, styleName);
		}

		public void LoadTranslationAssistant(String strText, string languagePair, string styleName)
		{
			fXlateHelper.LaunchKoryaAppletEx(kProgID_TranslationAssistantApplication, 0, strText, languagePair, styleName);
		}

		/// <summary>
		/// Exposes the ProgID so callers can check or launch it themselves without duplicating the
		/// string.
		/// </summary>
		public String GetTranslationAssistantProgID()
		{
			return kProgID_TranslationAssistantApplication;
		}

		public void TranslateFileCommand(String strPath, string languagePair, string styleName)
		{
			fXlateHelper.LaunchKoryaAppletEx(kProgID_GrinderApplication, 0, strPath, languagePair, styleName);
		}

		public void SearchTextCommand(String strText, string languagePair, string styleName)
		{
			fXlateHelper.LaunchKoryaAppletEx(kProgID_SearchTranslator, 0, strText, languagePair, styleName);
		}

		public void TranslateTextCommand(String strText, string languagePair, string styleName)
		{
			fXlateHelper.LaunchKoryaAppletEx(kProgID_TranslationAssistantLight, 0, strText, languagePair, styleName);
		}

		public void SmartBrowserTranslateTextCommand(String strText, string languagePair, string styleName)
		{
			// Uses the same applet and arguments as TranslateTextCommand, not the SmartBrowser
			// ProgID.
			TranslateTextCommand(strText, languagePair, styleName);
		}

		public void SmartBrowserTranslateFileCommand(String strPath, string languagePair, string styleName)
		{
			// On the SmartBrowser ProgID, command 1 carries a file path, 0 opens it with no text,
			// and 2 carries mail identifiers.
			fXlateHelper.LaunchKoryaAppletEx(kProgID_SmartBrowser, 1, strPath, languagePair, styleName);
		}

		public void SmartBrowserTranslateMailCommand(UInt32 folderId, UInt32 messageId, string languagePair, string styleName)
		{
			// The two ids are joined by a tab; for example, folder 12 and message 345 give 12, a
			// tab, then 345.
			fXlateHelper.LaunchKoryaAppletEx(kProgID_SmartBrowser, 2, String.Format("{0}\t{1}", folderId, messageId), languagePair, styleName);
		}

		public void SmartBrowserCommand(string languagePair, string styleName)
		{
			fXlateHelper.LaunchKoryaAppletEx(kProgID_SmartBrowser, 0, null, languagePair, styleName);
		}

		public void LookupDBLight(String strText, string languagePair, string styleName)
		{
			fXlateHelper.LaunchKoryaAppletEx(kProgID_DictionaryBrowserLight, 0, strText, languagePair, styleName);
		}

		public void LookupEWDictionary(String strText)
		{
			// Plain variant: no style name and no language pair are sent.
			fXlateHelper.LaunchKoryaApplet(kEWDictionryProgID, 0, strText, null);
		}

		public void EasyToEntry(String strText, string languagePair, string styleName)
		{
			fXlateHelper.LaunchKoryaAppletEx(kProgID_EasyToEntry, 0, strText, languagePair, styleName);
		}

		public void ExecEnglishGrammerCOM(int command)
		{
			// Only a command number is sent; both strings are null.
			fXlateHelper.LaunchKoryaApplet(kProgID_EnglishGrammerEnglishGrammer, command, null, null);
		}

		#endregion

		#region Font Settings

		public void LoadFontSettings()
		{
			// All four font methods target the same ProgID and differ only in the command number:
			// 0 here, then -1, 1 and -2 below.
			fXlateHelper.LaunchKoryaApplet(kFontSettingsProgID, 0, null, null);
		}

		public void FontSettingsSmall()
		{
			fXlateHelper.LaunchKoryaApplet(kFontSettingsProgID, -1, null, null);
		}

		public void FontSettingsLarge()
		{
			fXlateHelper.LaunchKoryaApplet(kFontSettingsProgID, 1, null, null);
		}

		public void FontSettingsReset()
		{
			fXlateHelper.LaunchKoryaApplet(kFontSettingsProgID, -2, null, null);
		}

		#endregion

		#region Addins Settings

		/// <summary>
		/// アドオンマネージャー
		/// </summary>
		public void LoadAddinsSettings()
		{
			fXlateHelper.LaunchKoryaApplet(kProgID_AddinManagerApplication, 0, null, null);
		}

		#endregion

		#region Speech

		public bool IsInstalledSpeech()
		{
			// True when the speech ProgID is registered; nothing is created, so the applet is not
			// started.
			return System.Type.GetTypeFromProgID(kProgID_LVAgent) != null;
		}

		public void SpeechTextCommand(String language ,String text)
		{
			// The argument order is text then language, the reverse of this method's parameter
			// order.
			fXlateHelper.LaunchKoryaApplet(kProgID_LVAgent, 13592, text, language );
		}

		public void SpeechSettings(String language)
		{
			// Passes an empty string rather than null in the text slot.
			fXlateHelper.LaunchKoryaApplet(kProgID_LVAgent, 9, "", language );
		}
		#endregion Speech

		#region Readiris

		public bool IsInstalledReadiris()
		{
			// Installed means only that the lookup produced a non-empty path; whether the
			// executable file exists is not checked.
			string path = this.GetReadirisPaht();
			return !string.IsNullOrEmpty(path);
		}

		/// <summary>
		/// Readiris起動
		/// </summary>
		public void Readiris(string strFilePath)
		{
			// Any exception from the registry read or Process.Start is swallowed, so a missing or
			// failing program gives the caller no error.
			try
			{
				string path = this.GetReadirisPaht();
				if (!string.IsNullOrEmpty(path))
				{
					// With a file path, the program gets it as its argument; otherwise it starts
					// with none.
					if (!string.IsNullOrEmpty(strFilePath))
					{
						// ファイルパス
						Process.Start(path, strFilePath);
					}
					else
					{
						// パスのみ
						Process.Start(path);
					}
				}
			}
			catch
			{
				// do nothing
			}
		}

		/// <summary>
		/// Readirisの実行パスを返す。
		/// </summary>
		/// <returns>
		/// 実行パス
		/// 存在しない場合は、空文字（String.Empty)を返す。
		/// </returns>
		public string GetReadirisPaht()
		{
			string path = string.Empty;

			// Readirisの存在チェック
			RegistryKey rkReadirisInfo = null;
			// Keys are tried from 15.0 down to 9.0, and the short-circuit && stops at the first
			// that opens, so the newest version present wins and only that key is left open.
			if ((rkReadirisInfo = Registry.LocalMachine.OpenSubKey(c_strKey15)) == null
				&& (rkReadirisInfo = Registry.LocalMachine.OpenSubKey(c_strKey14)) == null
				&& (rkReadirisInfo = Registry.LocalMachine.OpenSubKey(c_strKey13)) == null
				&& (rkReadirisInfo = Registry.LocalMachine.OpenSubKey(c_strKey12)) == null
				&& (rkReadirisInfo = Registry.LocalMachine.OpenSubKey(c_strKey11)) == null
				&& (rkReadirisInfo = Registry.LocalMachine.OpenSubKey(c_strKey10)) == null
				&& (rkReadirisInfo = Registry.LocalMachine.OpenSubKey(c_strKey9)) == null)

			{
				// レジストリキーがどれも存在しない場合何もしない
				return path;
			}

			// レジストリキーが存在する場合
			path = (string)rkReadirisInfo.GetValue(c_strEntPath, string.Empty);
			// The key is closed before the string is shaped, since only the value is needed.
			rkReadirisInfo.Close();
			// An empty or absent path value leaves the result empty rather than a bare executable
			// name.
			if (!string.IsNullOrEmpty(path))
			{
				// 実行パス
				if (!path.EndsWith(@"\"))
				{
					// Example: C:\Prog becomes C:\Prog\ and then gets the executable name; a value
					// already ending in a backslash gets no second one.
					path += '\\';
				}
				path += @"readiris.exe";
			}

			return path;
		}

		#endregion Readiris

		#region Ultra Quickrole

		/// <summary>
		/// Returns a path string despite the Is prefix: empty when the ProductInfo key or its
		/// InstallFolder value is missing, otherwise the folder with the DLL's relative path
		/// appended.
		/// </summary>
		public string IsInstalledQuickDic()
		{
			string path = string.Empty;

			RegistryKey rkDicInfo = null;
			if ((rkDicInfo = Registry.LocalMachine.OpenSubKey(ProductInfoKey)) != null)
			{
				// InstallFolder (Koryaインストールフォルダ取得)
				path = (string)rkDicInfo.GetValue(installFolderPath, string.Empty);
				rkDicInfo.Close();
				if (!string.IsNullOrEmpty(path))
				{
					// 実行パス
					if (!path.EndsWith(@"\"))
					{
						path += '\\';
					}
					// Example: an InstallFolder of D:\App yields
					// D:\App\BinaryModules\EJSRCH32.DLL; whether the file exists is not checked.
					path += @"BinaryModules\EJSRCH32.DLL";
				}
			}

			return path;
		}

		#endregion

		#region CxJ

		public bool IsInstalledCxJ()
		{
			return System.Type.GetTypeFromProgID(kProgID_CxJDictionaryBrowser) != null;
		}

		#endregion CxJ

		#region MultiDictionary

		public bool IsInstalledMultiDB()
		{
			return System.Type.GetTypeFromProgID(kProgID_MultiDictionaryBrowser) != null;
		}

		#endregion MultiDictionary

		#region Dictionary Browser

		public bool IsInstalledDB()
		{
			return System.Type.GetTypeFromProgID(kProgID_DictionaryBrowser) != null;
		}

		#endregion Dictionary Browser

		#region EWDictionaryBrowser v7.2.2

		public bool IsInstalledKenDic()
		{
			// Checks the same ProgID that LookupEWDictionary launches.
			return System.Type.GetTypeFromProgID(kEWDictionryProgID) != null;
		}

		#endregion EWDictionaryBrowser

		#region LVDictionary

		public bool IsInstalledLVDictionary()
		{
			return System.Type.GetTypeFromProgID(kProgID_LVDictionary) != null;
		}

		public void LookupLVDictionary(String strText)
		{
			try
			{
				// An unregistered ProgID yields null here, and CreateInstance then throws; the
				// empty catch absorbs that, so the call does nothing.
				System.Type lv = System.Type.GetTypeFromProgID(kProgID_LVDictionary);
				Object instanceLV = System.Activator.CreateInstance(lv);
				object[] arrayLVParams = new object[] { 0, strText };
				// Late-bound calls: Command receives 0 and the text, then GetHwnd must return an
				// int window handle for the cast below to succeed.
				instanceLV.GetType().InvokeMember("Command", BindingFlags.InvokeMethod, null, instanceLV, arrayLVParams);
				int hLV = (int)instanceLV.GetType().InvokeMember("GetHwnd", BindingFlags.InvokeMethod, null, instanceLV, null);
				// Brings the viewer to the front so the lookup result is visible.
				SetForegroundWindow(new IntPtr(hLV));
			}
			catch
			{
			}
		}

		#endregion LVDictionary

		#region DeskBar

		/// <summary>
		/// Toggles the band: if the named mutex exists, the band counts as shown and the unloader
		/// class is loaded, otherwise the loader. Returns the expected new state, for example true
		/// after loading when the band was hidden.
		/// </summary>
		public bool ShowDeskBar()
		{
			bool opened;
			try
			{
				// Only existence matters: the handle is closed at once, and any failure to open,
				// including a missing mutex, counts as not shown.
				Mutex.OpenExisting(MUTEX_DESKBAR).Close();
				opened = true;
			}
			catch
			{
				opened = false;
			}
			System.Type bandObjectType;
			if (opened)
			{
				bandObjectType = System.Type.GetTypeFromProgID(kProgID_DesktopBand_BandObjectUnloader);
			}
			else
			{
				bandObjectType = System.Type.GetTypeFromProgID(kProgID_DesktopBand_BandObjectLoader);
			}
			// When that class is not registered nothing is asked, and the bar stays as it is.
			if (bandObjectType == null)
			{
				return opened;
			}
			// Asks the shell to load the chosen class in process by its CLSID, taken from the
			// registered type's GUID.
			SHLoadInProc(bandObjectType.GUID);
			// Reports the flipped state without rechecking the mutex.
			return !opened;
		}

		#endregion DeskBar

		#region DalleTiaUpdater

		public void ExecDalleTiaUpdater()
		{
			// Sends command 0 with no strings.
			fXlateHelper.LaunchKoryaApplet(kProgID_DalleTiaUpdaterApplication, 0, null, null);
		}

		#endregion DalleTiaUpdater


		#region UniversalAssistant

		public void LoadUniversalAssistant(string languagePair, string styleName)
		{
			// Opens the assistant with no text, only the language pair and style name.
			fXlateHelper.LaunchKoryaAppletEx(kProgID_UniversalAssistant, 0, null, languagePair, styleName);
		}

		#endregion UniversalAssistant

		#region HotTrans

		public bool IsInstalledHotTrans()
		{
			// Only a presence check; no method in this class launches this ProgID.
			return System.Type.GetTypeFromProgID(kProgID_HotTrans) != null;
		}

		#endregion HotTrans

		#region SearchTranslator

		public bool IsInstalledSearchTrans()
		{
			// Uses the same ProgID that SearchTextCommand launches.
			return System.Type.GetTypeFromProgID(kProgID_SearchTranslator) != null;
		}

		#endregion SearchTranslator
	}

	#region クイック辞典関連関数

	/// <summary>
	/// クイック辞典(DictionaryBrowser)のヘルパークラス
	/// </summary>
	public class DictionaryBrowserLightHelper
	{
		/// <summary>
		/// Full key path including the hive, as the static Registry.GetValue and SetValue overloads
		/// below require.
		/// </summary>
		private const string kRegKeyDBL = @"HKEY_CURRENT_USER\Software\DalleTia_Corp\KoryaV17\DictionaryBrowserLight";
		private const string kRegNameDBL = @"LookupType";

		/// <summary>
		/// Each get and set goes straight to the registry with nothing cached, so a change made
		/// elsewhere is seen on the next read.
		/// </summary>
		public static SolviDex.LOOKUPMODETYPE LookupType 
		{
			get { return GetRegLookupType(); }
			set{ SetRegLookupType(value); }
		}

		// プロパティから呼び出す
		private static SolviDex.LOOKUPMODETYPE GetRegLookupType()
		{
			// EWORD is the fallback for a missing key or value, a stored 2, any unknown number, or
			// a read that throws.
			SolviDex.LOOKUPMODETYPE type = SolviDex.LOOKUPMODETYPE.LOOKUPMODETYPE_EWORD;
			try 
			{
				// A value of a non-integer type makes this cast throw, which lands in the catch
				// and keeps the default.
				int? num = (int?)Microsoft.Win32.Registry.GetValue(kRegKeyDBL, kRegNameDBL, null);
				// GetValueOrDefault maps null to 0, so the HasValue checks keep a missing value
				// from being taken as a stored 0.
				switch (num.GetValueOrDefault())
				{
					case 0:
						if (num.HasValue)
						{
							type = SolviDex.LOOKUPMODETYPE.LOOKUPMODETYPE_ESYMBOL;
						}
						break;
					case 1:
						if (num.HasValue)
						{
							type = SolviDex.LOOKUPMODETYPE.LOOKUPMODETYPE_KTERM;
						}
						break;
				}
			}
			catch 
			{
				// do nothing
			}
			return type;
		}
		private static void SetRegLookupType(SolviDex.LOOKUPMODETYPE type)
		{
			// Stays null for any enum value other than the three mapped below, and then nothing is
			// written.
			int? num = null;
			switch (type)
			{
				case SolviDex.LOOKUPMODETYPE.LOOKUPMODETYPE_ESYMBOL:
					num = 0;
					break;
				case SolviDex.LOOKUPMODETYPE.LOOKUPMODETYPE_KTERM:
					num = 1;
					break;
				case SolviDex.LOOKUPMODETYPE.LOOKUPMODETYPE_EWORD:
					num = 2;
					break;
			}
			if (num.HasValue)
			{
				// The boxed int? carries a plain int, so the value is written as a DWORD, and the
				// key is created if missing.
				Microsoft.Win32.Registry.SetValue(kRegKeyDBL , kRegNameDBL, num);
			}
		}
	}
	#endregion クイック辞典関連関数
}
