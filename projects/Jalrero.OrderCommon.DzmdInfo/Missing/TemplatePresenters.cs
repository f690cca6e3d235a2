// Presenters of the courier settings that part 140 registers (Register/PresenterRegister.cs) and no part holds, written from their
// interfaces and their views' calls: the branch value-added services per courier (KdnServiceView) and the JD 无界 account settings
// (SetAlphaInfoView, WJMultiStoreSetView). Both list the couriers of the e-waybill templates.
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class KdnServiceSetPresenter : IKdnServiceSetPresenter, IPresenterBase
    {
        private readonly IDzmdShipTemplateService _service;

        public KdnServiceSetPresenter(IDzmdShipTemplateService service)
        {
            this._service = service;
        }

        /// <summary>A new window for each start, bound to this presenter.</summary>
        public KdnServiceView KdnServiceView { get; set; }

        public List<Bean> GetShipCompanyIds()
        {
            return ShipCompanies(_service.GetShipCompanyIds());
        }

        public void Start()
        {
            KdnServiceView = new KdnServiceView { Presenter = this };
            KdnServiceView.InitalShipCompany();
            KdnServiceView.ShowDialog();
        }

        public void Start(string Companyid)
        {
            KdnServiceView = new KdnServiceView { Presenter = this };
            KdnServiceView.InitalShipCompany(Companyid);
            KdnServiceView.ShowDialog();
        }

        /// <summary>
        /// The shown e-waybill templates of 顺丰 (SF).
        /// </summary>
        public List<Bean> GeetSFTemplate()
        {
            List<Bean> templates = new List<Bean>();
            int sfCompanyId = LogisticsCompanyGetter.GetLogisticsCompanyId("SF");
            foreach (DataRow dr in _service.GetShowShipCompnay().Rows)
            {
                int id = DataConvert.ToInt(dr["id"]);
                if (_service.GetCompanyID(id) == sfCompanyId)
                {
                    templates.Add(new Bean { Name = DataConvert.ToString(dr["shipTemplateName"]), Value = id.ToString() });
                }
            }
            return templates;
        }

        /// <summary>
        /// The couriers of the e-waybill templates, named as the program's courier list names them.
        /// </summary>
        internal static List<Bean> ShipCompanies(DataTable companyIds)
        {
            List<Bean> data = new List<Bean>();
            foreach (DataRow dr in companyIds.Rows)
            {
                int companyId = DataConvert.ToInt(dr["shipCompanyId"]);
                Sys_shipCompany company = ToolServer.BaseData.GetShipCompanyById(companyId);
                data.Add(new Bean { Name = company != null ? company.Name : string.Empty, Value = companyId.ToString() });
            }
            return data;
        }
    }

    public class SetAlphaInfoPresenter : ISetAlphaInfoPresenter, IPresenterBase
    {
        private readonly IDzmdShipTemplateService _service;

        public SetAlphaInfoPresenter(IDzmdShipTemplateService service)
        {
            this._service = service;
        }

        public List<Bean> GetShipCompanyIds()
        {
            return KdnServiceSetPresenter.ShipCompanies(_service.GetShipCompanyIds());
        }

        public void Start(int companyId)
        {
            SetAlphaInfoView view = new SetAlphaInfoView { Presenter = this };
            view.InitalView(companyId);
            view.ShowDialog();
        }

        public void ShowMultiView(int shopId, int companyId)
        {
            WJMultiStoreSetView view = new WJMultiStoreSetView { Presenter = this };
            view.InitalView(shopId, companyId);
            view.ShowDialog();
        }
    }
}
