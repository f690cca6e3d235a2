/*
 * Hosts a find-and-replace panel for HTML description source and exposes its editors through Tag
 * as one ordered control array; the designer starts all four ignore options checked.
 */
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.Batch.View {
    /// <summary>
    /// 淘宝商品描述查找替换
    /// </summary>
    public partial class DescriptionFindReplaceTaobaoUC : DevExpress.XtraEditors.XtraUserControl {

        #region 构造

        /// <summary>
        /// 查找替换-商品描述
        /// </summary>
        public DescriptionFindReplaceTaobaoUC() {
            InitializeComponent();
            // Built after InitializeComponent so no entry is null; the order is search text,
            // replacement, the blank, case, full/half-width and line-break options, then the
            // match-preview button, which gets no click handler here.
            this.Tag = new Control[]{
            rtxtFragment,//被替换的
            rtxtReplaced,     //替换为
            chkIgnoreBlank,                 //忽略空格符
            chkIgnoreCase,               //忽略大小写
            chkIgnoreDBC,           //忽略全/半角 
            chkIgnoreLineBreak,          //忽略换行符
            btnLookAtRes   //查看匹配情况
            };
        }
        #endregion
    }
}
