/*
 * Find/replace editor. The constructor unchecks the sell-property box, then exposes find, replace,
 * that box and ignore-case, in order, via Tag.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace Renrafen.Tool.ComModule.Batch.View
{
    public partial class Code_FindReplacePaipaiUC : XtraUserControl
    {
        public Code_FindReplacePaipaiUC()
        {
            InitializeComponent();
            chkEditSellProCode.Checked = false;
            Tag = new Control[] { txtFind, txtReplace, chkEditSellProCode, checkIgnoreCase };
        }
    }
}
