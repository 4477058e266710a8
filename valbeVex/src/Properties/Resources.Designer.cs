namespace valbeVex.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("valbeVex.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AddinHelp {
            get {
                object obj = ResourceManager.GetObject("AddinHelp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap AddinSpeech {
            get {
                object obj = ResourceManager.GetObject("AddinSpeech", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap DictionaryViewer {
            get {
                object obj = ResourceManager.GetObject("DictionaryViewer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FontPrefsEditor {
            get {
                object obj = ResourceManager.GetObject("FontPrefsEditor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap GetFromTA {
            get {
                object obj = ResourceManager.GetObject("GetFromTA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SearchTranslation {
            get {
                object obj = ResourceManager.GetObject("SearchTranslation", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap seldic {
            get {
                object obj = ResourceManager.GetObject("seldic", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap selte {
            get {
                object obj = ResourceManager.GetObject("selte", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap SendToTA {
            get {
                object obj = ResourceManager.GetObject("SendToTA", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

		/// <summary>
		///   Looks up a localized resource of type System.Drawing.Bitmap.
		/// </summary>
		internal static System.Drawing.Bitmap StyleManager {
			get {
				object obj = ResourceManager.GetObject("StyleManager", resourceCulture);
				return ((System.Drawing.Bitmap)(obj));
			}
		}

		/// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TransInsert {
            get {
                object obj = ResourceManager.GetObject("TransInsert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap TransOver {
            get {
                object obj = ResourceManager.GetObject("TransOver", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;?xml version=&quot;1.0&quot; encoding=&quot;utf-8&quot;?&gt;
        ///&lt;!-- Word ドロップダウン メニュー XML (k18EngiePairDynaF_MenuW) --&gt;
        ///
        ///&lt;menu  xmlns=&quot;http://schemas.microsoft.com/office/2006/01/customui&quot; itemSize=&quot;large&quot;&gt;
        ///
        ///  &lt;!-- エンジンペア名 WatsonEngie正.NetEnglish 77020202 --&gt;
        ///  &lt;!--&lt;button id=&quot;K18_Engie00&quot; label=&quot;WatsonEngie正.NetEnglish 77020202&quot;/&gt;--&gt;
        ///
        ///&lt;/menu&gt;
        ///.
        /// </summary>
        internal static string WordEngine_BI {
            get {
                return ResourceManager.GetString("WordEngine_BI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;?xml version=&quot;1.0&quot; encoding=&quot;utf-8&quot;?&gt;
        ///&lt;!-- Word ドロップダウン メニュー XML (k18EngiePairDynaF_MenuW) --&gt;
        ///
        ///&lt;menu xmlns=&quot;http://schemas.microsoft.com/office/2006/01/customui&quot; itemSize=&quot;large&quot; &gt;
        ///
        ///  &lt;!-- エンジンペア名 WatsonEngie正.NetEnglish 77020202--&gt;
        ///  &lt;!--&lt;button id=&quot;K18_Engie00&quot; label=&quot;WatsonEngie正.NetEnglish 77020202&quot;/&gt;--&gt;
        ///
        ///&lt;/menu&gt;
        ///.
        /// </summary>
        internal static string WordEngine_ML {
            get {
                return ResourceManager.GetString("WordEngine_ML", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;?xml version=&quot;1.0&quot; encoding=&quot;utf-8&quot;?&gt;
        ///&lt;!-- Element スピーチ起動(LightVoice) --&gt;
        ///
        ///  &lt;button id=&quot;AddinSpeech&quot; 
        ///         getEnabled=&quot;GetAddinSpeechEnabled&quot;
        ///         label=&quot;スピーチ&quot; 
        ///         image=&quot;AddinSpeech&quot; 
        ///         onAction=&quot;OnAddinSpeech&quot;
        ///         size=&quot;normal&quot; 
        ///         keytip=&quot;LP&quot; 
        ///         screentip=&quot;スピーチ&quot; 
        ///         supertip=&quot;翻訳結果のスピーチを開始します。&quot; /&gt;.
        /// </summary>
        internal static string WordLVSpeech {
            get {
                return ResourceManager.GetString("WordLVSpeech", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &lt;?xml version=&quot;1.0&quot; encoding=&quot;utf-8&quot;?&gt;
        ///&lt;!-- Element クリッピングパス --&gt;
        ///
        ///  &lt;button id=&quot;SearchTranslation&quot;
        ///         getEnabled=&quot;GetButtonEnabled&quot;
        ///         label=&quot;単語検索&quot;
        ///         image=&quot;SearchTranslation&quot;
        ///         onAction=&quot;OnSearchTranslation&quot;
        ///         size=&quot;normal&quot;
        ///         keytip=&quot;WS&quot;
        ///         screentip=&quot;単語検索&quot;
        ///         supertip=&quot;単語検索を起動します。&quot; /&gt;.
        /// </summary>
        internal static string WordSearchTrans {
            get {
                return ResourceManager.GetString("WordSearchTrans", resourceCulture);
            }
        }
    }
}
