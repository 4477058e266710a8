namespace AddinCommonLibrary
{
    //コマンド
    public enum WATCHCOMMAND
    {
        /// <summary>
        /// Commands a watcher can receive: show a translation, or show a word lookup.
        /// </summary>
        TRANSLATE,  //翻訳表示コマンド
        LOOKUP    //単語検索表示コマンド
    }

}
