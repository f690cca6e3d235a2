/*
 * Lets the user replace a product's code. LoadInfo stores the item and shows its current code. The
 * text-change handler keeps the new code within a weighted budget of 100, where each CJK ideograph
 * counts as two. The submit handler checks the input, writes it onto the stored item and passes
 * that item to ProductEditPresenter, so both LoadInfo and the presenter property must be set
 * before the submit button is clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.RepeatItem.DbEntity;
using jalrero.RepeatItem.IPresenter;
using Renrafen.ToolBox.Tool;

namespace jalrero.RepeatItem.View
{
    /// <summary>
    /// 修改商品编码
    /// </summary>
    public partial  class EditProductCode : XtraForm
    {

        /// <summary>
        /// Set by LoadInfo; the submit handler changes its Itemcode in place before handing it to
        /// the presenter.
        /// </summary>
        private Sp_repeatItem _item;
        /// <summary>
        /// 修改商品编码的Presenter对象
        /// </summary>
        public IProductEditPresenter ProductEditPresenter { get; set; }
        /// <summary>
        /// 修改商品编码的窗体
        /// </summary>
        public EditProductCode()
        {
            //加载窗体图标
            this.Icon = ToolServer.ToolBoxIcon;
            InitializeComponent();
            txtNewCode.Text = string.Empty;
        }
        /// <summary>
        /// 加载带修改商品的信息
        /// </summary>
        /// <param name="item"></param>
        public void LoadInfo(Sp_repeatItem item)
        {
            _item = item;
            txtNewCode.Text = string.Empty;
            // The submit handler compares the trimmed new code with this text to reject an
            // unchanged code.
            txtOldCode.Text = item.Itemcode;
            txtNewCode.Focus();
        }
        /// <summary>
        /// 提交新的商品编码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmitNewCode_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtNewCode.Text))
            {
                XtraMessageBox.Show("商品新编码不能为空，请重新填写。", "操作提示", MessageBoxButtons.OK);
                return;
            }
            // Only the new code is trimmed, so " A1 " against an old code of "A1" counts as
            // unchanged.
            if (txtNewCode.Text.Trim().Equals(txtOldCode.Text))
            {
                XtraMessageBox.Show("商品新编码与原编码相同，请重新填写。", "操作提示", MessageBoxButtons.OK);
                return;
            }
            // The lookup uses the trimmed value, the same string that is saved below.
            if (ProductEditPresenter.CheckCodeIsExists(txtNewCode.Text.Trim()))
            {
                XtraMessageBox.Show("该商家编码已经存在，请重新填写。", "操作提示", MessageBoxButtons.OK);
                return;
            }
            _item.Itemcode = txtNewCode.Text.Trim();
            ProductEditPresenter.SaveAndUpLoadCode(_item);

        }
        /// <summary>
        /// 取消窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// 加载商品编码的输入框的长度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNewCode_TextChanged(object sender, EventArgs e)
        {
            int cnCount = 0;
            int enCount = 0;
            int count = 0;
            foreach (char item in txtNewCode.Text.ToCharArray())
            {
                if (item >= '\u4e00' && item <= '\u9fa5')
                    cnCount++;//中文字符数组 cnCount+1  
                else
                    enCount++;//英文字符数组 enCount+1 
            }
            // Each ideograph in U+4E00..U+9FA5 costs 2 and any other character costs 1, so "商品AB"
            // weighs 2*2+2 = 6.
            count = cnCount * 2 + enCount;
            if (count > 100)
            {
                string text = txtNewCode.Text;
                // Characters are removed from the end, refunding 2 per ideograph and 1 otherwise,
                // until the total fits. For example, 51 ideographs weigh 102, and removing one
                // leaves 100. The text cannot run empty, because the count reaches 0 first.
                while (count > 100)
                {
                    char last = text[text.Length - 1];
                    count -= (last >= '\u4e00' && last <= '\u9fa5') ? 2 : 1;
                    text = text.Substring(0, text.Length - 1);
                }
                // Assigning Text runs this handler again on the shortened text, and that pass sets
                // MaxLength and the label. The caret is then put back at the end.
                txtNewCode.Text = text;
                txtNewCode.SelectionStart = text.Length;
                return;
            }
            // At exactly 100, the limit becomes the current length, so input stops.
            if (count == 100)
            {
                txtNewCode.Properties.MaxLength = cnCount + enCount;
            }
            else
            {
                // MaxLength counts characters rather than weight, so it cannot enforce the budget
                // alone. Under 100 it is reset here so that typing can resume after a deletion.
                txtNewCode.Properties.MaxLength = 100;
            }
            // The remaining figure is 100 minus the weighted count, so 6 entered leaves 94.
            lblMessage.Text = "已输入" + count + "个字符，还剩" + (100 - count) + "个字符可输入";
        }
    }
}
