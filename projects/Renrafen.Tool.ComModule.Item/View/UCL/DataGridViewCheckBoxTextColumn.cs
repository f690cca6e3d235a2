/*
 * A DataGridView column that builds its cells from a DataGridViewCheckBoxTextCell template and
 * carries a Text string of its own. Clone copies Text so that copies made from the column keep it.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.CodeDom;

namespace Renrafen.Tool.ComModule.Item.View.UCL
{
    class DataGridViewCheckBoxTextColumn : DataGridViewColumn
    {
        public DataGridViewCheckBoxTextColumn()
        {
            // Assigning through the overridden CellTemplate setter runs its type check on the
            // default template.
            this.CellTemplate = new DataGridViewCheckBoxTextCell();
        }

        // Override the Clone method so that the Text property is copied.
        public override object Clone()
        {
            // base.Clone copies only state the base column knows about, so the Text field has to
            // be copied explicitly.
            DataGridViewCheckBoxTextColumn c =
                (DataGridViewCheckBoxTextColumn)base.Clone();
            c.Text = this.Text;
            return c;
        }
        string text;
        public string Text
        {
            get { return text; }
            set
            {
                text = value;
            }
        }
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            // Null goes to the base unchanged. A non-null cell whose type fails the
            // IsAssignableFrom test against DataGridViewCheckBoxTextCell throws before the base
            // template is replaced.
            set
            {
                // Ensure that the cell used for the template is a DataGridViewCheckBoxTextCell.
                if (value != null &&
                    !value.GetType().IsAssignableFrom(typeof(DataGridViewCheckBoxTextCell)))
                {
                    throw new Exception("这个列里面必须绑定MyDataGridViewCheckBoxCell");
                }
                base.CellTemplate = value;
            }
        }
    }
}
