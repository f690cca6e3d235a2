// Renrafen.Tool.ComModule.Commom.HtmlEditor.HtmlEditor: the item description editor control that the Batch module's description views and ShowItemList's BatchRemoveView hold, which no part holds; the plainest editor their calls need: the description's HTML edited as text.
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Commom.HtmlEditor
{
    /// <summary>
    /// 字号（HTML font size 1-3, the names the views use）
    /// </summary>
    public enum FontSize
    {
        Xx_Small = 1,
        Size2 = 2,
        Three = 3
    }

    /// <summary>
    /// HTML编辑器：以文本方式编辑描述的HTML
    /// </summary>
    public class HtmlEditor : UserControl
    {
        private readonly TextBox _text = new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, WordWrap = true, Dock = DockStyle.Fill };

        public HtmlEditor()
        {
            Controls.Add(_text);
        }

        /// <summary>
        /// 描述的HTML
        /// </summary>
        public string BodyHtml
        {
            get { return _text.Text; }
            set { _text.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// 描述的文字（去掉标签）；设置时作为HTML文字写入
        /// </summary>
        public string BodyText
        {
            get { return WebUtility.HtmlDecode(Regex.Replace(_text.Text, "<[^>]*>", string.Empty)); }
            set { _text.Text = WebUtility.HtmlEncode(value ?? string.Empty); }
        }

        public Color EditorBackColor
        {
            get { return _text.BackColor; }
            set { _text.BackColor = value; }
        }

        public Color EditorForeColor
        {
            get { return _text.ForeColor; }
            set { _text.ForeColor = value; }
        }

        public FontSize FontSize { get; set; } = FontSize.Three;

        public FontFamily FontName { get; set; }
    }
}
