/*
 * Draws a column header cell with a check box for a select-all state, and flips that state when
 * the header is clicked. The bool behind Value decides which check box glyph each paint draws, so
 * code that sets Value needs the header repainted before the change shows. Paint fills the
 * background, border and selection itself. It then lets the base class draw the header text, which
 * HeadrText can replace, and draws the box on top. OnMouseClick toggles Value and raises
 * checkboxClick with this cell, so subscribers read the new state from the cell.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;


namespace Renrafen.Tool.ComModule.Item.View.UCL
{
    public class DataGridViewColumnCheckBoxHeaderCell : DataGridViewColumnHeaderCell
    {
        /// <summary>
        /// Holds the check box rectangle as last painted. Every Paint rewrites it, so it stays
        /// empty until the cell has been drawn once.
        /// </summary>
        private Rectangle _checkBoxLocation;

        public event CheckBoxClick checkboxClick;

        private string _name;

        /// <summary>
        /// Paint sets this from Value at its start, so a state assigned from outside is replaced
        /// before drawing.
        /// </summary>
        private CheckBoxState _checkBoxTestState;

        private bool _checked;

        /// <summary>
        /// When non-empty, this text goes to the base painter in place of the formatted header
        /// value. Null or empty keeps the normal header text.
        /// </summary>
        private string _HeadrText;

        public DataGridViewColumnCheckBoxHeaderCell()
        {
        }

        Rectangle CheckBoxLocation
        {
            get { return _checkBoxLocation; }
            set { _checkBoxLocation = value; }
        }

        public string Name
        {
            get { return _name; }

            set { _name = value; }
        }

        public CheckBoxState CheckBoxTestState
        {
            get { return _checkBoxTestState; }

            set { _checkBoxTestState = value; }
        }

        /// <summary>
        /// 全选框的选中状态
        /// </summary>
        public bool Value
        {
            get { return _checked; }

            set { _checked = value; }
        }

        /// <summary>
        /// 重写DataGridViewColumnHeader的Text属性
        /// </summary>
        public string HeadrText
        {
            get { return _HeadrText; }

            set { _HeadrText = value; }
        }

        /// <summary>
        /// 通过指定名称name寻找对应的DataGridViewColumnCheckBoxHeaderCell
        /// </summary>
        /// <returns>如果为Name不为空且与name相等则返回该DataGridViewColumnCheckBoxHeaderCell,否则返回null</returns>
        public DataGridViewColumnCheckBoxHeaderCell this[string name]
        {
            get
            {
                // A null or empty Name never matches, and a name that differs yields null as well.
                if (!string.IsNullOrEmpty(Name))
                {
                    if (name == Name)
                    {
                        return this;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;

                }

            }

        }

        /// <summary>
        /// 列头单元格的边框颜色
        /// </summary>
        Color CellBorderColor
        {
            get
            {
                return Color.FromArgb(172, 168, 153);// 新增的列的颜色和forms列标体的颜色应该设置为一样的
            }

        }


        public delegate void CheckBoxClick(DataGridViewColumnCheckBoxHeaderCell dataGridViewColumnCheckBoxHeaderCell);
        /// <summary>
        /// 重写列头的绘制
        /// </summary>
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            bool isChecked = Value;
            CheckBoxTestState = isChecked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
            if (!string.IsNullOrEmpty(HeadrText))
            {
                formattedValue = HeadrText;
            }

            // 绘制背景
            if (paintParts == DataGridViewPaintParts.Background || paintParts == DataGridViewPaintParts.All)
            {
                // The flags are compared by exact equality, so only Background alone or All fills
                // here. A combined set such as Background plus Border skips this fill.
                graphics.FillRectangle(new SolidBrush(cellStyle.BackColor), cellBounds);
            }

            // 绘制边框
            if (paintParts == DataGridViewPaintParts.Border || paintParts == DataGridViewPaintParts.All)
            {
                graphics.DrawRectangle(new Pen(CellBorderColor), cellBounds);
            }

            // 绘制选中背景
            if (paintParts == DataGridViewPaintParts.SelectionBackground || Selected == true)
            {
                // Runs whenever the cell is selected, whatever paintParts asks for, and paints
                // over the background filled above.
                graphics.FillRectangle(new SolidBrush(cellStyle.SelectionBackColor), cellBounds);
            }

            //绘制复选框

            //显示的位置
            Point checkBoxPoint = new Point
            {
                X = cellBounds.X + 9,
                Y = cellBounds.Y + cellBounds.Height / 4
            };

            //指定了复选框的位置和大小
            Rectangle checkBoxRect = new Rectangle(checkBoxPoint, new Size { Width = 20, Height = 20 });

            // For cellBounds at X 100, Y 0 with height 24, the box sits at (109, 6) and is 20 by
            // 20. The base text is painted first so the box is drawn over it.
            this.CheckBoxLocation = checkBoxRect;

            //先绘制父类中的内容
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState,
                value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            //绘制全选框
            CheckBoxRenderer.DrawCheckBox(graphics, checkBoxPoint, checkBoxRect, "", new Font("宋体", 12), false, CheckBoxTestState);
        }

        /// <summary>
        /// 重写鼠标点击事件
        /// </summary>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            //调用委托
            if (checkboxClick != null)
            {
                // Value flips only when at least one handler is subscribed. It flips before the
                // call, so handlers see the new state.
                Value = !Value;
                checkboxClick(this);
            }

            // Base click handling runs after the handlers on every click.
            base.OnMouseClick(e);
        }
    }
}
