// The e-waybill template service that part 140 registers (Register/ServiceRegister.cs) and its presenters call, written from IDzmdShipTemplateService:
// the e-waybill couriers of the ship templates, and each Taobao shop's subscribed branches of a template's courier with their numbers left
// (the cainiao waybill search).
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Top.Api.Request;
using Top.Api.Response;

namespace Jalrero.OrderCommon.DzmdInfo.Service
{
    public class DzmdShipTemplateService : IDzmdShipTemplateService, IServiceBase
    {
        /// <summary>The Taobao platform (sysId), whose shops hold the cainiao e-waybill subscriptions.</summary>
        private const int TaobaoSysId = 1;

        private readonly IDzmdShipTemplateDao _dao;

        public DzmdShipTemplateService(IDzmdShipTemplateDao dao)
        {
            this._dao = dao;
        }

        public DataTable GetShowShipCompnay()
        {
            return _dao.GetShowShipCompnay();
        }

        /// <summary>
        /// The branches of the template's courier that each Taobao shop has subscribed, with their numbers left and used.
        /// </summary>
        public IList<DzmdEntity> GetDzmdInfo(int templateID)
        {
            List<DzmdEntity> list = new List<DzmdEntity>();
            string cpCode = LogisticsCompanyGetter.GetLogisticsCompany(_dao.GetCompanyID(templateID));
            foreach (Sys_shop shop in ToolServer.ShopData.GetShopsBySys(new[] { TaobaoSysId }))
            {
                CainiaoWaybillIiSearchResponse response = ToolServer.Taobao.WuliuNew.CainiaoWaybillIiSearch(new CainiaoWaybillIiSearchRequest { CpCode = cpCode }, shop.Id);
                if (response == null || response.WaybillApplySubscriptionCols == null)
                {
                    continue;
                }
                foreach (CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain subscription in response.WaybillApplySubscriptionCols)
                {
                    foreach (CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain branch in subscription.BranchAccountCols ?? new List<CainiaoWaybillIiSearchResponse.WaybillBranchAccountDomain>())
                    {
                        string address = string.Empty;
                        if (branch.ShippAddressCols != null && branch.ShippAddressCols.Count > 0)
                        {
                            CainiaoWaybillIiSearchResponse.AddressDtoDomain first = branch.ShippAddressCols[0];
                            address = first.Province + first.City + first.District + first.Town + first.Detail;
                        }
                        list.Add(new DzmdEntity
                        {
                            ShopName = shop.Name,
                            BranchCode = branch.BranchCode,
                            BranchName = branch.BranchName,
                            Quantity = branch.Quantity,
                            AllocatedQuantity = branch.AllocatedQuantity,
                            CancelQuantity = branch.CancelQuantity,
                            PrintQuantity = branch.PrintQuantity,
                            Address = address
                        });
                    }
                }
            }
            return list;
        }

        public int GetCompanyID(int id)
        {
            return _dao.GetCompanyID(id);
        }

        public Sys_shipTemplate GetShipIdByName(string name)
        {
            return _dao.GetShipIdByName(name);
        }

        public DataTable GetShipCompanyIds()
        {
            return _dao.GetShipCompanyIds();
        }
    }
}
