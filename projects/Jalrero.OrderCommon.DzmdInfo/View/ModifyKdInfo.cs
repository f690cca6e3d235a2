// The courier-account editor that ModifyKdInfoPresenter opens (no part holds it): the account dialog of AddKdInfoView for the courier
// of the e-waybill template chosen here.
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace Jalrero.OrderCommon.DzmdInfo.View
{
    public class ModifyKdInfo : AddKdInfoView
    {
        private readonly ComboBox cmbTemplate;

        public IModifyKdInfoPresenter Presenter;

        public ModifyKdInfo()
            : base(string.Empty)
        {
            this.Text = "修改快递账号";
            cmbTemplate = new ComboBox { Name = "cmbTemplate", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 10), Width = 220 };
            this.Controls["lblCpCode"].Visible = false;
            this.Controls.Add(cmbTemplate);
        }

        /// <summary>
        /// Lists the e-waybill templates; choosing one shows the account of its courier.
        /// </summary>
        public new void InitialData()
        {
            DataTable templates = Presenter.GetShowShipCompnay();
            cmbTemplate.DisplayMember = "shipTemplateName";
            cmbTemplate.ValueMember = "id";
            cmbTemplate.DataSource = templates;
            cmbTemplate.SelectedIndexChanged += (s, e) => ShowCourier();
            ShowCourier();
        }

        private void ShowCourier()
        {
            int templateId = DataConvert.ToInt(cmbTemplate.SelectedValue);
            if (templateId <= 0)
            {
                return;
            }
            int companyId = ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>().GetCompanyID(templateId);
            _cpCode = LogisticsCompanyGetter.GetLogisticsCompany(companyId);
            base.InitialData();
        }
    }
}
