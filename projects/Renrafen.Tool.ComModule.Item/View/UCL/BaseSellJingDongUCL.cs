// Renrafen.Tool.ComModule.Item.View.UCL.BaseSellJingDongUCL: one value of a JD sell property (a check box and its name) that SellPropertyJingDongView lays out and no part holds, written from its calls: ticking or renaming writes into the ProNameValue in Tag and tells the view, which rebuilds its combinations.
using System;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.Item.ViewEntity;

namespace Renrafen.Tool.ComModule.Item.View.UCL
{
    public delegate void ClickCheckBoxEventHandle(object sender);
    public delegate void ChangedTextEventHandle();

    /// <summary>
    /// 京东销售属性的一个值：勾选与名称
    /// </summary>
    public class BaseSellJingDongUCL : UserControl
    {
        public event ClickCheckBoxEventHandle ClickCheckBox;
        public event ChangedTextEventHandle ChangedText;

        private readonly CheckBox chkValue = new CheckBox { Width = 18 };
        private readonly TextBox txtName = new TextBox { Width = 80 };

        public BaseSellJingDongUCL()
        {
            Width = 110;
            Height = 26;
            chkValue.Location = new System.Drawing.Point(0, 2);
            txtName.Location = new System.Drawing.Point(20, 2);
            Controls.Add(chkValue);
            Controls.Add(txtName);
            chkValue.Click += (s, e) =>
            {
                Value.Checked = chkValue.Checked;
                if (ClickCheckBox != null) ClickCheckBox(this);
            };
            txtName.Leave += (s, e) =>
            {
                if (Value.Name == txtName.Text) return;
                Value.Name = txtName.Text;
                if (ChangedText != null) ChangedText();
            };
        }

        private ProNameValue Value
        {
            get { return (ProNameValue)Tag; }
        }

        public void ShowView(ProNameValue proNameValue)
        {
            chkValue.Checked = proNameValue.Checked;
            txtName.Text = proNameValue.Name;
        }

        public void TextReadOnly(bool readOnly)
        {
            txtName.ReadOnly = readOnly;
        }

        public void CheckBoxChecked(bool check)
        {
            chkValue.Checked = check;
        }
    }
}
