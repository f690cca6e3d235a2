// The window that ShipTmpAndLogisticNoView's 选择模板 opens (no part holds it): every express template with whether it is shown in the
// template list; OK saves the choice through the print-set presenter (the Taobao tool's copy, projects/jalrero.OrderPrint/View).
// PrintSetView's 快递单模板 opens it too.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using jalrero.WeldeNo.IPresenter;

namespace jalrero.WeldeNo.View
{
    public class SelectShipTemplateView : XtraForm
    {
        private readonly CheckedListBox lstTemplate;
        private IList<Sys_shipTemplate> _templates;

        public IPrintSetPresenter Presenter;
        /// <summary>
        /// The templates checked to show, after OK.
        /// </summary>
        public List<Sys_shipTemplate> listUsesShipTemplate = new List<Sys_shipTemplate>();

        public SelectShipTemplateView()
        {
            this.Text = "选择显示的快递模板";
            this.ClientSize = new Size(320, 330);
            this.StartPosition = FormStartPosition.CenterParent;
            lstTemplate = new CheckedListBox { Name = "lstTemplate", Location = new Point(12, 12), Size = new Size(296, 270), CheckOnClick = true };
            this.Controls.Add(lstTemplate);
            Button ok = new Button { Name = "btnOK", Text = "确定", Location = new Point(120, 292), Width = 80 };
            ok.Click += (s, e) =>
            {
                for (int i = 0; i < _templates.Count; i++)
                {
                    _templates[i].Show = lstTemplate.GetItemChecked(i);
                    if (_templates[i].Show)
                    {
                        listUsesShipTemplate.Add(_templates[i]);
                    }
                }
                Presenter.SaveShipTemplate(_templates);
                this.DialogResult = DialogResult.OK;
            };
            this.Controls.Add(ok);
        }

        public void InitalView(IList<Sys_shipTemplate> templates)
        {
            _templates = templates ?? new List<Sys_shipTemplate>();
            lstTemplate.Items.Clear();
            foreach (Sys_shipTemplate template in _templates)
            {
                lstTemplate.Items.Add(template.ShipTemplateName, template.Show);
            }
        }
    }
}
