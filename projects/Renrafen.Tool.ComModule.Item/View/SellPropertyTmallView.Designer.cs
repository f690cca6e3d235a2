// Renrafen.Tool.ComModule.Item.View.SellPropertyTmallView: the designer half of the Tmall sell-property page, which no part
// holds: the controls its code halves touch (the property groups of colour, size and a third property with their labels, the
// colour, size and Darwin size tables and the SKU table), laid out plainly, with the handlers of the code halves wired.
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Item.View
{
    internal partial class SellPropertyTmallView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private static DataGridView NewGrid(string name, params string[] columns)
        {
            DataGridView grid = new DataGridView { Name = name, Width = 760, Height = 25, AllowUserToAddRows = false, RowHeadersVisible = false, Visible = false };
            for (int i = 0; i < columns.Length; i += 2)
            {
                grid.Columns.Add(columns[i], columns[i + 1]);
            }
            return grid;
        }

        private void InitializeComponent()
        {
            this.flpMain = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            this.flpSellPro = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            this.flpcolor = new FlowLayoutPanel { AutoSize = true, Width = 760, MaximumSize = new System.Drawing.Size(760, 0) };
            this.flpSize = new FlowLayoutPanel { AutoSize = true, Width = 760, MaximumSize = new System.Drawing.Size(760, 0) };
            this.flpThird = new FlowLayoutPanel { AutoSize = true, Width = 760, MaximumSize = new System.Drawing.Size(760, 0) };
            this.lblCol = new Label { AutoSize = false, Width = 710 };
            this.lblSize = new Label { AutoSize = false, Width = 710 };
            this.lblThird = new Label { AutoSize = false, Width = 710 };
            this.lblTip = new Label { AutoSize = true, ForeColor = System.Drawing.Color.Gray, Text = "请选择尺码后填写尺码表" };
            this.addColorBtn = new Button { Text = "添加颜色", AutoSize = true };
            this.btnshow = new Button { Text = "尺码表", AutoSize = true };
            this.but2 = new Button { Text = "添加尺码", AutoSize = true };
            this.flpDgvSell = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, Visible = false };
            this.dgvColor = NewGrid("dgvColor", "Color", "颜色", "Remark", "备注", "Pic", "图片");
            this.dgvColor.Columns.Add(new DataGridViewButtonColumn { Name = "PicUrlBtn", HeaderText = "预览" });
            this.dgvSize = NewGrid("dgvSize", "Size", "尺码", "Remark", "备注");
            this.dgvDarwinSize = NewGrid("dgvDarwinSize", "Size", "尺码");
            this.dgvSell = NewGrid("dgvSell", "Color", "颜色", "Size", "尺码", "Third", "其他", "Price", "价格", "Num", "数量", "skuOuterId", "商家编码", "barCode", "条形码");
            this.dgvColor.Columns["Color"].ReadOnly = true;
            this.dgvSize.Columns["Size"].ReadOnly = true;
            this.dgvSell.Columns["Color"].ReadOnly = true;
            this.dgvSell.Columns["Size"].ReadOnly = true;
            this.dgvSell.Columns["Third"].ReadOnly = true;
            this.SuspendLayout();
            this.addColorBtn.Click += new System.EventHandler(this.addColorBtn_Click);
            this.btnshow.Click += new System.EventHandler(this.btnshow_Click);
            this.but2.Click += new System.EventHandler(this.but_Click);
            this.flpcolor.Controls.Add(this.lblCol);
            this.flpSize.Controls.Add(this.lblSize);
            this.flpThird.Controls.Add(this.lblThird);
            this.flpSellPro.Controls.AddRange(new Control[] { this.flpcolor, this.flpSize, this.flpThird });
            this.flpDgvSell.Controls.AddRange(new Control[] { this.dgvColor, this.dgvSize, this.dgvDarwinSize, this.dgvSell });
            this.flpMain.Controls.AddRange(new Control[] { this.flpSellPro, this.flpDgvSell });
            this.Controls.Add(this.flpMain);
            this.Name = "SellPropertyTmallView";
            this.Size = new System.Drawing.Size(800, 560);
            this.ResumeLayout(false);
        }

        private FlowLayoutPanel flpMain;
        private FlowLayoutPanel flpSellPro;
        private FlowLayoutPanel flpcolor;
        private FlowLayoutPanel flpSize;
        private FlowLayoutPanel flpThird;
        private FlowLayoutPanel flpDgvSell;
        private Label lblCol;
        private Label lblSize;
        private Label lblThird;
        private Label lblTip;
        private Button addColorBtn;
        private Button btnshow;
        private Button but2;
        private DataGridView dgvColor;
        private DataGridView dgvSize;
        private DataGridView dgvDarwinSize;
        private DataGridView dgvSell;
    }
}
