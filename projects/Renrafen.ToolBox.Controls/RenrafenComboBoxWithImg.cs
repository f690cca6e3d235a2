using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Controls
{
    /// <summary>
    /// 带图片的下拉框：数据项有 Img 属性（如 BeanWithImg）时在文字前画出图片
    /// Combo box drawing each item's image (an "Img" property of the bound item) before its text.
    /// </summary>
    public partial class RenrafenComboBoxWithImg : ComboBox
    {
        public RenrafenComboBoxWithImg()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ItemHeight = 18;
        }

        // An item with an image and no name (the order query tool's remark flags) has no text: Mono cannot create the window of a null text.
        public override string Text { get { return base.Text ?? string.Empty; } set { base.Text = value; } }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && e.Index < this.Items.Count)
            {
                object item = this.Items[e.Index];
                int textLeft = e.Bounds.Left + 2;
                Image img = GetImage(item);
                if (img != null)
                {
                    int height = e.Bounds.Height - 2;
                    int width = img.Height > 0 ? img.Width * height / img.Height : height;
                    e.Graphics.DrawImage(img, new Rectangle(textLeft, e.Bounds.Top + 1, width, height));
                    textLeft += width + 4;
                }
                TextRenderer.DrawText(e.Graphics, this.GetItemText(item), e.Font, new Point(textLeft, e.Bounds.Top + 2), e.ForeColor);
            }
            e.DrawFocusRectangle();
        }

        private static Image GetImage(object item)
        {
            if (item == null)
            {
                return null;
            }
            PropertyInfo prop = item.GetType().GetProperty("Img");
            return prop == null ? null : prop.GetValue(item, null) as Image;
        }
    }
}
