/*
 * Hosts one fill-docked HTML editor and exposes it through Tag as a one-element control array.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;


namespace Renrafen.Tool.ComModule.Batch.View
{
    public partial class DescriptionNewDescriptionTaobaoUC : XtraUserControl
    {
        public DescriptionNewDescriptionTaobaoUC()
        {
            InitializeComponent();
            this.Tag = new Control[] { this.htmlEditor1 };
        }
    }
}
