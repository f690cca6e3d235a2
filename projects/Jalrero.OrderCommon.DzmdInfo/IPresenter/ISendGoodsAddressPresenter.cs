/*
 * Presenter contract for sender addresses tied to ship templates. Start and several Show methods
 * take a template id, and Get methods return Bean lists of addresses by shop, by template or by
 * logistics company id.
 */
using Jalrero.OrderCommon.Common.BLL;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DictData;
using Jalrero.OrderCommon.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.View;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DataReader;
using Renrafen.ToolBox.DbEntity;
using RenrafenDataUtil.Services.CourierService;
using RenrafenDataUtil.Services.CourierService.Models.Common;
using RenrafenDataUtil.ViewEntity.CourierService.ShopeeCourier;
using System;
using System.Collections.Generic;

using System.Data;
using ShopeeSDK.Response;
using jalrero.Common.HttpUtil;
using DevExpress.XtraEditors;
using Renrafen.Common;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Jalrero.OrderCommon.DzmdInfo.IPresenter
{
    public interface ISendGoodsAddressPresenter : IPresenterBase
    {
        DataTable GetShowShipCompnay();
        void Start(int templateId);
        List<Bean> GetAddress(int shopId, int templateId);
        int GetCompanyID(int id);
        /// <summary>
        /// 获取TMS发货地址，此快递公司是ID，非CpCode
        /// </summary>
        /// <param name="logisticscompanyid"></param>
        /// <returns></returns>
        List<Bean> GetTMSAddress(int logisticscompanyid);
        void ShowTMSAddress(int templateId);
        void ShowPDDAddress(int templateId);
        void ShowNotPDDAddress(int templateId);
        /// <summary>
        /// Takes a string printType along with the template id, unlike the three separately named
        /// Show methods above it.
        /// </summary>
        void ShowSendAddress(String printType, int templateId);
        List<Bean> GetPDDAddress(int shopId, int templateId);
        List<Bean> GetNotPddShopAddress(int logisticscompanyid);

        /// <summary>
        /// dicAvailableNum is passed by ref, so the caller must pass an assigned dictionary
        /// variable, and the method may replace or fill it while also returning the address list.
        /// </summary>
        List<Bean> GetMELLEDORAddress(int shopId, int logisticsCompanyId, ref Dictionary<string, string> dicAvailableNum);
    }
}
