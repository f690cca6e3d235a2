/*
 * Lets the user rename a product. LoadInfo stores the item and shows its current name. The
 * text-change handler holds the new name to a weighted budget of 60, where each CJK ideograph
 * counts as two. The submit handler compares and looks up the trimmed name, then writes it onto
 * the stored item and passes that item to ProductEditPresenter, so LoadInfo and the presenter
 * property must be set first.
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
    /// 修改商品名称窗体
    /// </summary>
    public partial  class EditProductName : XtraForm
    {
        /// <summary>
        /// Set by LoadInfo; the submit handler overwrites its Itemname before handing it to the
        /// presenter.
        /// </summary>
        private Sp_repeatItem _item;
        /// <summary>
        /// 修改商品名称的Presenter对象
        /// </summary>
        public IProductEditPresenter ProductEditPresenter { get; set; }
        /// <summary>
        /// 修改商品名称窗体
        /// </summary>
        public EditProductName()
        {           
            InitializeComponent();
            //加载窗体图标
            this.Icon = ToolServer.ToolBoxIcon;
            txtNewName.Text = string.Empty;

        }
        /// <summary>
        /// 加载带修改重复商品的信息
        /// </summary>
        /// <param name="item"></param>
        public void LoadInfo(Sp_repeatItem item)
        {
            _item = item;
            txtNewName.Text = string.Empty;
            txtOldName.Text = item.Itemname;
            txtNewName.Focus();
        }
        /// <summary>
        /// 提交新名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmitNewName_Click(object sender, EventArgs e)
        {
            // Only the new name is trimmed, so a copy of the old name with extra spaces is still
            // rejected as the same.
            if(txtNewName.Text.Trim().Equals(txtOldName.Text))
            {
                XtraMessageBox.Show("商品新名称与原名称相同，请重新填写。", "操作提示", MessageBoxButtons.OK);
                return;
            }
            // The presenter checks the trimmed name, which is also the value stored on the item.
            if(ProductEditPresenter.CheckNameIsExists(txtNewName.Text.Trim()))
            {
                XtraMessageBox.Show("该商品名已经存在，请重新填写。", "操作提示", MessageBoxButtons.OK);
                return;
            }
            _item.Itemname = txtNewName.Text.Trim();
            ProductEditPresenter.SaveAndUpLoadName(_item);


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
        /// 计算新名称已输入的字符数并限制输入长度
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtNewName_TextChanged(object sender, EventArgs e)
        {
            int cnCount = 0;
            int enCount = 0;
            int count = 0;
            foreach (char item in txtNewName.Text.ToCharArray())
            {
                if (item >= '\u4e00' && item <= '\u9fa5')
                    cnCount++;//中文字符数组 cnCount+1  
                else
                    enCount++;//英文字符数组 enCount+1 
            }
            // The weight counts 2 per ideograph in U+4E00..U+9FA5 and 1 for anything else, so
            // thirty ideographs reach exactly 60.
            count = cnCount * 2 + enCount;
            if (count > 60)
            {
                string text = txtNewName.Text;
                // Characters are trimmed from the end, refunding 2 or 1 each, until the weight
                // fits. For example, 29 ideographs plus "ABC" weigh 61, and dropping "C" gives 60.
                while (count > 60)
                {
                    char last = text[text.Length - 1];
                    count -= (last >= '\u4e00' && last <= '\u9fa5') ? 2 : 1;
                    text = text.Substring(0, text.Length - 1);
                }
                // Setting Text re-enters this handler with the shortened text, which updates
                // MaxLength and the label. The caret is moved to the end.
                txtNewName.Text = text;
                txtNewName.SelectionStart = text.Length;
                return;
            }
            // At exactly 60 the limit becomes the current length, so nothing more can be typed.
            if (count == 60)
            {
                txtNewName.Properties.MaxLength = txtNewName.Text.Length;            
            }
            else
            {                
                // MaxLength limits characters, not weight, so below 60 it only restores room to
                // type after a deletion.
                txtNewName.Properties.MaxLength =60;  
            }
            // For example, a weight of 16 shows 44 remaining.
            lblMessage.Text = "已输入" + count + "个字符，还剩" + (60 - count) + "个字符可输入";
        }
    }
}
