namespace DalleTia.Interfaces
{
    /// <summary>
    /// Koryaアプレット用本体操作インターフェイス
    /// </summary>
    public interface IKoryaAppletInterface
    {
        /// <summary>
        /// 本体にコマンドを投げます
        /// </summary>
        /// <param name="lCommand">コマンド</param>
        /// <param name="strCommand">文字列1</param>
        /// <param name="strLanguagePair">文字列2</param>
        /// <param name="strStyleName">将来拡張用</param>
        void SetCommandParam(int lCommand, string strCommand, string strLanguagePair, string strStyleName);
    }

}
