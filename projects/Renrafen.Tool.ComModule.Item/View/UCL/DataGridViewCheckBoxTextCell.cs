// Renrafen.Tool.ComModule.Item.View.UCL.DataGridViewCheckBoxTextCell: the check-box cell with a caption that PropertyJingDongView and DataGridViewCheckBoxTextColumn use and no part holds: a DataGridViewCheckBoxCell that draws its Text beside the box and copies it when cloned.
using System.Drawing;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.View.UCL
{
    /// <summary>
    /// 带文字的复选框单元格：Value 是否勾选，Text 显示在复选框右侧
    /// </summary>
    public class DataGridViewCheckBoxTextCell : DataGridViewCheckBoxCell
    {
        public string Text { get; set; }

        public override object Clone()
        {
            DataGridViewCheckBoxTextCell cell = (DataGridViewCheckBoxTextCell)base.Clone();
            cell.Text = Text;
            return cell;
        }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState,
            object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            cellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            Rectangle textBounds = new Rectangle(cellBounds.X + 20, cellBounds.Y, cellBounds.Width - 20, cellBounds.Height);
            TextRenderer.DrawText(graphics, Text, cellStyle.Font, textBounds, cellStyle.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
        }
    }
}
