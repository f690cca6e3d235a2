// SendGoodsAddressPresenter: the presenter of ISendGoodsAddressPresenter (part 140), which no part holds (its register line was [not built]), written
// from its callers, the order tools' print choosers' 切换网点 (ShipTmpAndLogisticNoPresenter: SendGoodsAddressManage → Start, TMS… → ShowTMSAddress,
// PDD… → ShowPDDAddress, NotPDD… → ShowNotPDDAddress, ShowSendAddress "ByMELLEDOR"), in the shape of ModifyKdInfoPresenter (ship companies and a
// template's courier from DzmdShipTemplatePresenter). Each opens the written SendGoodsAddressView on the addresses that SendGoodsAddressService
// (part 140) reads for the template's courier and keeps the chosen one under the user setting that the module's waybill presenters read:
// AppConfig/SendGoodsAddress/<shop>SaveSendGoodsAddress (cainiao, Taobao shops), TMSBranchAddress/TMSBranchAddressValue (TMS),
// PddSendGoodsAddress/<shop>_<courier>_PddSaveSendGoodsAddress (Pinduoduo shops), NotPddShopSendGoodsAddress/<courier>_NotPddShopSaveSendGoodsAddress
// and MELLEDORSendGoodsAddress/<shop>_<courier>_MELLEDORSaveSendGoodsAddress (Douyin shops).
using System;
using System.Collections.Generic;
using System.Data;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public class SendGoodsAddressPresenter : ISendGoodsAddressPresenter
    {
        private readonly ISendGoodsAddressService _service;
        private IDzmdShipTemplatePresenter _dzmdShipTemplatePresenter;

        public SendGoodsAddressPresenter(ISendGoodsAddressService service)
        {
            _service = service;
        }

        public IDzmdShipTemplatePresenter DzmdShipTemplatePresenter
        {
            get
            {
                if (_dzmdShipTemplatePresenter == null)
                {
                    _dzmdShipTemplatePresenter = ObjectGetter.GetPresenter<IDzmdShipTemplatePresenter>();
                }
                return _dzmdShipTemplatePresenter;
            }
        }

        public DataTable GetShowShipCompnay()
        {
            return DzmdShipTemplatePresenter.GetShowShipCompnay();
        }

        public int GetCompanyID(int id)
        {
            return DzmdShipTemplatePresenter.GetCompanyID(id);
        }

        /// <summary>
        /// 菜鸟网点：淘宝/天猫网店的发货地址
        /// </summary>
        public void Start(int templateId)
        {
            int companyId = GetCompanyID(templateId);
            ShowAddress(ToolServer.ShopData.GetShopsBySys(new int[] { 1, 11 }), shopId => GetAddress(shopId, companyId),
                "SendGoodsAddress", shopId => shopId + "SaveSendGoodsAddress");
        }

        public void ShowTMSAddress(int templateId)
        {
            int companyId = GetCompanyID(templateId);
            ShowAddress(null, shopId => GetTMSAddress(companyId), "TMSBranchAddress", shopId => "TMSBranchAddressValue");
        }

        public void ShowPDDAddress(int templateId)
        {
            int companyId = GetCompanyID(templateId);
            ShowAddress(ToolServer.ShopData.GetShopsBySys(new int[] { 26 }), shopId => GetPDDAddress(shopId, companyId),
                "PddSendGoodsAddress", shopId => shopId + "_" + companyId + "_PddSaveSendGoodsAddress");
        }

        public void ShowNotPDDAddress(int templateId)
        {
            int companyId = GetCompanyID(templateId);
            ShowAddress(null, shopId => GetNotPddShopAddress(companyId), "NotPddShopSendGoodsAddress", shopId => companyId + "_NotPddShopSaveSendGoodsAddress");
        }

        /// <summary>
        /// ByMELLEDOR：抖音网店的发货地址；其它按菜鸟网点
        /// </summary>
        public void ShowSendAddress(String printType, int templateId)
        {
            if (printType != "ByMELLEDOR")
            {
                Start(templateId);
                return;
            }
            int companyId = GetCompanyID(templateId);
            ShowAddress(ToolServer.ShopData.GetShopsBySys(new int[] { 50 }), shopId =>
            {
                Dictionary<string, string> dicAvailableNum = new Dictionary<string, string>();
                return GetMELLEDORAddress(shopId, companyId, ref dicAvailableNum);
            }, "MELLEDORSendGoodsAddress", shopId => shopId + "_" + companyId + "_MELLEDORSaveSendGoodsAddress");
        }

        public List<Bean> GetAddress(int shopId, int templateId)
        {
            return _service.GetAddress(shopId, templateId);
        }

        public List<Bean> GetTMSAddress(int logisticscompanyid)
        {
            return _service.GetTMSAddress(logisticscompanyid);
        }

        public List<Bean> GetPDDAddress(int shopId, int templateId)
        {
            return _service.GetPDDAddress(shopId, templateId);
        }

        public List<Bean> GetNotPddShopAddress(int logisticscompanyid)
        {
            return _service.GetNotPddShopAddress(logisticscompanyid);
        }

        public List<Bean> GetMELLEDORAddress(int shopId, int logisticsCompanyId, ref Dictionary<string, string> dicAvailableNum)
        {
            return _service.GetMELLEDORAddress(shopId, logisticsCompanyId, ref dicAvailableNum);
        }

        /// <summary>
        /// 网店（没有网店时不显示）和它的发货地址；保存时写入该网店的设置键
        /// </summary>
        private void ShowAddress(IList<Sys_shop> shops, Func<int, List<Bean>> addresses, string section, Func<int, string> key)
        {
            using (SendGoodsAddressView view = new SendGoodsAddressView())
            {
                view.GetAddresses = addresses;
                view.GetSaved = shopId => ToolServer.ConfigData.GetUserConfig("AppConfig", section, key(shopId), "");
                view.Save = (shopId, address) => ToolServer.ConfigData.SetUserConfig("AppConfig", section, key(shopId), address);
                view.InitView(shops);
                view.ShowDialog();
            }
        }
    }
}
