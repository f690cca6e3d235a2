/*
 * Prefix/suffix editor whose constructor exposes the prefix box, suffix box and sell-property
 * checkbox, in that order, through Tag.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renrafen.Tool.ComModule.Batch.View
{
    public partial class Code_EditForAddPaipaiUC : XtraUserControl
    {
        public Code_EditForAddPaipaiUC()
        {
            InitializeComponent();
            Tag = new Control[] { txtPrefix, txtSuffix, chkEditSellProCode };
        }
    }
}
