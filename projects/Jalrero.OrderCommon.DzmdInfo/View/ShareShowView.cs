// The list of my shared e-waybill accounts that WayBillCodeSharePresenter.Start opens (no part holds it): the couriers of my e-waybill templates
// (IntialView reloads them) and 添加共享 / 修改 that open the share-set view.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class ShareShowView : XtraForm
    {
        private readonly ListBox lstShipCompany;

        public IWayBillCodeSharePresenter Presenter;

        public ShareShowView()
        {
            this.Text = "我的共享面单";
            this.ClientSize = new Size(360, 300);
            this.StartPosition = FormStartPosition.CenterParent;
            lstShipCompany = new ListBox { Name = "lstShipCompany", Location = new Point(12, 12), Size = new Size(336, 240), DisplayMember = "Name", ValueMember = "Value" };
            this.Controls.Add(lstShipCompany);
            Button add = new Button { Name = "btnAdd", Text = "添加共享", Location = new Point(12, 262), Width = 100 };
            add.Click += (s, e) => Presenter.StartToSet();
            Button edit = new Button { Name = "btnEdit", Text = "修改", Location = new Point(124, 262), Width = 100 };
            edit.Click += (s, e) =>
            {
                Bean bean = lstShipCompany.SelectedItem as Bean;
                if (bean == null || bean.Value == "-1")
                {
                    XtraMessageBox.Show("请先选择快递公司", "提示");
                    return;
                }
                Presenter.EditShareSet(new DZMDShareInfo { Kdcode = bean.Value });
            };
            this.Controls.Add(add);
            this.Controls.Add(edit);
        }

        public void IntialView()
        {
            List<Bean> companies = Presenter.GetShipCompanyIds();
            lstShipCompany.DataSource = companies;
        }
    }
}
