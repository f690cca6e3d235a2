using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 带后缀的标签：在文字后另画一段后缀（如必填项的红色“*”）
    /// Label that can draw a suffix after its text in its own colour, e.g. a red "*" for a
    /// required field.
    /// </summary>
    public class RenrafenLabel : Label
    {
        private string _suffixText = string.Empty;
        private Color _suffixColor = Color.Red;
        private bool _showSuffix = false;

        [DefaultValue("")]
        public string SuffixText
        {
            get { return _suffixText; }
            set { _suffixText = value ?? string.Empty; Invalidate(); }
        }

        public Color SuffixColor
        {
            get { return _suffixColor; }
            set { _suffixColor = value; Invalidate(); }
        }

        [DefaultValue(false)]
        public bool ShowSuffix
        {
            get { return _showSuffix; }
            set { _showSuffix = value; Invalidate(); }
        }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            if (_showSuffix && _suffixText.Length > 0)
            {
                size.Width += TextRenderer.MeasureText(_suffixText, this.Font).Width;
            }
            return size;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!_showSuffix || _suffixText.Length == 0)
            {
                return;
            }
            Size textSize = TextRenderer.MeasureText(e.Graphics, this.Text, this.Font);
            Point location = new Point(this.Padding.Left + textSize.Width - 4, this.Padding.Top);
            TextRenderer.DrawText(e.Graphics, _suffixText, this.Font, location, _suffixColor);
        }
    }
}
