/*
 * Lays out a panel for adding a prefix and suffix to item codes, unchecks its option box, and
 * exposes the editors through Tag as one ordered control array.
 */
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Batch.View
{
    /// <summary>
    /// 编码编辑-商品编码-淘宝
    /// </summary>
    public partial class Code_EditForAddTaobaoUC : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// 编码编辑-添加前后缀-淘宝
        /// </summary>
        public Code_EditForAddTaobaoUC()
        {
            InitializeComponent();                       
            chkEditSellProCode.Checked = false;
            // InitializeComponent must run first, or this array would hold null entries; the order
            // is prefix box, suffix box, then the checkbox.
            this.Tag = new Control[]{
            txtPrefix,//前缀
            txtSuffix,     //后缀
            chkEditSellProCode //同时修改销售属性商家编码
            };
        }
    }
}
