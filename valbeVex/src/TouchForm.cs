using System.Drawing;
using System.Windows.Forms;

namespace valbeVex
{
	/// <summary>
	/// <para>Class Name	：TouchForm</para>
	/// <para>Class Summary	：タッチ翻訳・タッチ辞書の結果を表示する小さなウィンドウ。</para>
	/// <para>Base Class	：System.Windows.Forms.Form</para>
	/// </summary>
	internal class TouchForm : Form
	{
		private readonly Label fResultLabel = new Label();

		/// <summary>
		/// <para>Function Name	：コンストラクタ</para>
		/// <para>Function Summary	：タイトルを設定する。</para>
		/// </summary>
		/// <param name="title">ウィンドウのタイトル</param>
		public TouchForm( string title )
		{
			this.Text = title;
			this.TopMost = true;
			this.ShowInTaskbar = false;
			this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
			this.Size = new Size( 320, 120 );
			fResultLabel.Dock = DockStyle.Fill;
			this.Controls.Add( fResultLabel );
		}

		/// <summary>
		/// <para>Function Name	：結果表示</para>
		/// <para>Function Summary	：結果を表示してウィンドウを表示する。</para>
		/// </summary>
		/// <param name="text">表示する文字列</param>
		public void ShowResult( string text )
		{
			fResultLabel.Text = text;
			this.Show();
		}
	}
}
