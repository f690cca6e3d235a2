/*
 * Runs the waybill-code sharing dialogs and supplies their dropdown data and account check. The
 * views are created lazily, each wired back to this presenter, and opened modally. Ship companies
 * come from the injected template service. Sender addresses are fetched per shop and logistics
 * company from the MELLEDOR, Pdd or CN platform APIs and flattened into ShareBean entries: each
 * entry's Name is the joined address text and its Value holds the parts and the branch code. The
 * address fetches catch every exception, log it, and return whatever entries were collected before
 * the failure, so a caller gets an empty or partial list, never an exception.
 */
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.Common.DbEntityDataSet;
using Jalrero.OrderCommon.Common.DbEntityDataSet.EnumGetter;
using Jalrero.OrderCommon.Common.TaskTool.Task;
using Jalrero.OrderCommon.Common.WaybillCode;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.View;
using PddLogisticsCompanyGetter = Jalrero.OrderCommon.DzmdInfo.Common.Enum.PddLogisticsCompanyGetter;
using OBLALIA.Response.dzmd;
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Request.waybilllog;
using Renrafen.ApiClient.Request.waybillrecord;
using Renrafen.ApiClient.Response.Login;
using Renrafen.CommonUtil;
using Renrafen.CommonUtil.BaseInfo;
using Renrafen.DataUtil;
using Renrafen.DataUtil.Sysconfig;
using Renrafen.DataUtil.YdhdError;
using Renrafen.ExpressMsg;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.EnumEntity;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Tool;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Yd.SDK.Request;
using Yd.SDK.Response;
using Top.Api.Response;
using Top.Api;
using Jalrero.OrderCommon.Common;
using Renrafen.ApiClient.Response.Order;
using Renrafen.ApiClient.Request.Order;
using Newtonsoft.Json;
using JALDATRO.Response;
using Interop.CaiNiaoPrint;
using YTOSDK.Request.WayBill;
using YTOSDK.Response.WayBill;
using YTOSDK.Response.WareHouse;
using YTOSDK.Response;
using System.Web;
using BeltaRel.cloudPrint;
using Jalrero.OrderCommon.Common.WayBill;
using OBLALIA.Response.report;
using Renrafen.ToolBox.Common.Model.WaybillTemplate;
using JALDATRO.Request;
using OBLALIA.Request.dzmd;
using ANSDK.Response;
using BSSDK.Request;
using BSSDK.Response;
using RenrafenDataUtil.PrintService;
using RenrafenDataUtil.ShopData;
using RenrafenDataUtil;
using Renrafen.ToolBox.Common.Model;
using System.Runtime.Remoting.Messaging;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    /// <summary>
    /// Holds one instance of each view for the presenter's lifetime, so reopening a dialog reuses
    /// the same form object and any state it kept.
    /// </summary>
    public class WayBillCodeSharePresenter : IWayBillCodeSharePresenter, IPresenterBase
    {
        /// <summary>
        /// Backing fields for the lazily created views. Each stays null until its property is first
        /// read and is reused from then on.
        /// </summary>
        private ShareShowView _shareShowView;
        private ShareSetView _shareSetView;

        private BeSharedSetView _beSharedSetView;
        private WayBillCodeShareView _view;
        /// <summary>
        /// Injected through the constructor and only used for the ship-company table.
        /// </summary>
        private IDzmdShipTemplateService _dzmdShipTemplateService;
        public int State
        {
            get;
            set;
        }
        /// <summary>
        /// Read from AppConfig on every access rather than cached, so a changed config value is
        /// picked up by the next Check call.
        /// </summary>
        private string LoginDomainName
        {
            get
            {
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }
        /// <summary>
        /// Presenter is assigned before the view is returned, so the view can call back into this
        /// presenter from the first time it is used.
        /// </summary>
        public WayBillCodeShareView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new WayBillCodeShareView();
                    _view.Presenter = this;
                }
                return _view;
            }
        }
        public ShareShowView ShareShowView
        {
            get
            {
                if (_shareShowView == null)
                {
                    _shareShowView = new ShareShowView();
                    _shareShowView.Presenter = this;
                }
                return _shareShowView;
            }
        }
        public BeSharedSetView BeSharedSetView
        {
            get
            {
                if (_beSharedSetView == null)
                {
                    _beSharedSetView = new BeSharedSetView();
                    _beSharedSetView.Presenter = this;
                }
                return _beSharedSetView;
            }
        }
        public ShareSetView ShareSetView
        {
            get
            {
                if (_shareSetView == null)
                {
                    _shareSetView = new ShareSetView();
                    _shareSetView.Presenter = this;
                }
                return _shareSetView;
            }
        }
        /// <summary>
        /// The service is the only dependency. All views are built on demand, so constructing the
        /// presenter creates no forms.
        /// </summary>
        public WayBillCodeSharePresenter(IDzmdShipTemplateService dzmdShipTemplateService)
        {
            _dzmdShipTemplateService = dzmdShipTemplateService;
        }
        public void Show()
        {
            View.ShowDialog();
        }
        /// <summary>
        /// IntialView runs before ShowDialog so the dialog opens with freshly loaded content.
        /// ShowDialog blocks until the user closes it.
        /// </summary>
        public void Start()
        {
            ShareShowView.IntialView();
            ShareShowView.ShowDialog();
        }
        public void StartToSet()
        {
            ShareSetView.IntialView();
            ShareSetView.ShowDialog();
        }
        /// <summary>
        /// Loads the given share record through Edit instead of IntialView, so the set dialog opens
        /// prefilled for that record.
        /// </summary>
        public void EditShareSet(DZMDShareInfo info)
        {
            ShareSetView.Edit(info);
            ShareSetView.ShowDialog();
        }
        public void ShowBeSharedView()
        {
            BeSharedSetView.IntialView();
            BeSharedSetView.ShowDialog();
        }
        /// <summary>
        /// Reloads the show view's content without opening it again, so it can be called while that
        /// dialog is already on screen.
        /// </summary>
        public void RefreshShareShowView()
        {
            ShareShowView.IntialView();
        }
        /// <summary>
        /// Builds the company dropdown: a leading "全部" entry with value "-1", then one Bean per row
        /// of the service table. Each of those beans takes its name from the BaseData company
        /// lookup and its value from the row's shipCompanyId. Example: rows with ids 3 and 7 give
        /// three beans with values "-1", "3" and "7".
        /// </summary>
        public List<Bean> GetShipCompanyIds()
        {
            string shipname = string.Empty;
            List<Bean> data = new List<Bean>();
            DataTable dt = _dzmdShipTemplateService.GetShipCompanyIds();
            Bean cBean = new Bean();
            cBean.Name = "全部";
            cBean.Value = "-1";
            data.Add(cBean);
            foreach (DataRow dr in dt.Rows)
            {
                Sys_shipCompany compay = null;
                // The id is read as a string and converted with DataConvert.ToInt before the
                // lookup.
                compay = ToolServer.BaseData.GetShipCompanyById(DataConvert.ToInt(dr["shipCompanyId"].ToString()));
                if (compay != null)
                {
                    shipname = compay.Name;
                }
                Bean shipc = new Bean();
                shipc.Name = shipname;
                shipc.Value = dr["shipCompanyId"].ToString();
                data.Add(shipc);
            }
            return data;
        }
        /// <summary>
        /// Returns the same service table as GetShipCompanyIds, but raw and without the leading
        /// "全部" entry.
        /// </summary>
        public DataTable GetShipCompany()
        {
            return _dzmdShipTemplateService.GetShipCompanyIds();
        }

        /// <summary>
        /// 获取抖音发货地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="logisticscompanyid"></param>
        /// <returns></returns>
        public List<ShareBean> GetMELLEDORShareAddress(int shopId, int logisticscompanyid)
        {
            // Maps the logistics company id to the platform's code, requests that shop's netsites,
            // and adds one entry per sender address of every netsite. The branch code is the
            // netsite code.
            List<ShareBean> item = new List<ShareBean>();


            try
            {
                string wpcode = MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(logisticscompanyid);
                JALDATRO.Request.LogisticsListShopNetsiteRequest req = new JALDATRO.Request.LogisticsListShopNetsiteRequest();
                req.logistics_code = wpcode;

                JALDATRO.Response.LogisticsListShopNetsiteResponse response = ToolServer.MELLEDOR.Order.LogisticsListShopNetsite(req, shopId);
                // A null response or null data leaves the list empty without logging anything.
                if (response != null && response.data != null)
                {
                    foreach (var v in response.data.netsites)
                    {
                        foreach (var sd in v.sender_address)
                        {
                            // The parts are joined with no separator. This is the only one of the
                            // three sources that includes the street, both in Name and in Street.
                            string Address = sd.province_name + sd.city_name + sd.district_name + sd.street_name + sd.detail_address;
                            ShareAddress share = new ShareAddress();
                            share.Province = sd.province_name;
                            share.City = sd.city_name;
                            share.Area = sd.district_name;
                            share.Street = sd.street_name;
                            share.Address = sd.detail_address;
                            share.BranchCode = v.netsite_code;
                            var sij = new ShareBean() { Name = Address, Value = share };
                            item.Add(sij);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception ends the loop. Entries already added stay in the returned list.
                Log.WriteLog($"通过接口获取抖音网店发货地址报错，" + ex);
            }
            return item;
        }

        /// <summary>
        /// 获取拼多多发货地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="logisticscompanyid"></param>
        /// <returns></returns>
        public List<ShareBean> GetPddShareAddress(int shopId, int logisticscompanyid)
        {
            // Queries the Pdd waybill subscriptions for the shop and the mapped logistics code.
            // Only the first subscription's branch accounts are read, and each address under a
            // kept branch becomes one entry that carries that branch's code.
            List<ShareBean> item = new List<ShareBean>();
            try
            {
                IList<waybill_apply_subscription_col> waybill_Apply = null;
                IList<branch_account_col> branchAccountCols = null;
                string wpcode = PddLogisticsCompanyGetter.GetLogisticsCompany(logisticscompanyid);
                var queryReq = new OBLALIA.Request.dzmd.PddWaybillSearchRequest();
                queryReq.WpCode = wpcode;
                var cqueryResp = ToolServer.PDD.NewOrder.PddWaybillSearch(queryReq, shopId);
                // Needs a non-empty subscription list. Otherwise the method returns an empty list
                // without logging.
                if (cqueryResp != null && cqueryResp.Response != null && cqueryResp.Response.waybill_apply_subscription_cols != null && cqueryResp.Response.waybill_apply_subscription_cols.Count > 0)
                {
                    waybill_Apply = cqueryResp.Response.waybill_apply_subscription_cols;
                    if (waybill_Apply != null && waybill_Apply.Count > 0)
                    {
                        branchAccountCols = waybill_Apply[0].branch_account_cols;
                    }
                    if (branchAccountCols != null && branchAccountCols.Count > 0)
                    {
                        foreach (var v in branchAccountCols)
                        {
                            // When the first subscription's wp_type is "1", branches whose
                            // quantity is empty or "0" are skipped. For any other wp_type, every
                            // branch is kept whatever its quantity.
                            if (waybill_Apply[0].wp_type == "1" && (string.IsNullOrEmpty(v.quantity) || v.quantity == "0"))
                            {
                                continue;
                            }
                            // Each branch account holds its own nested branch_account_cols list,
                            // which carries the address parts.
                            foreach (var pe in v.branch_account_cols)
                            {
                                string p = pe.province;
                                string c = pe.city;
                                string n = pe.district;
                                string d = pe.detail;
                                string q4 = p + c + n + d;
                                ShareAddress share = new ShareAddress();
                                share.Province = p;
                                share.City = c;
                                share.Area = n;
                                share.Address = d;
                                share.BranchCode = v.branch_code;
                                var sij = new ShareBean() { Name = q4, Value = share };
                                item.Add(sij);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog($"通过接口获取拼多多网点发货地址报错，" + ex);
            }
            return item;
        }

        /// <summary>
        /// 获取菜鸟发货地址
        /// </summary>
        /// <param name="shopId"></param>
        /// <param name="logisticscompanyid"></param>
        /// <returns></returns>
        public List<ShareBean> GetCNShareAddress(int shopId, int logisticscompanyid)
        {
            // Gets the CN subscriptions through GetDzmdApiInfo.IsBuyService and reads only the
            // first one's branch accounts. Depending on the logistics company id, the accounts are
            // filtered by BrandCode before their shipping addresses become entries.
            List<ShareBean> item = new List<ShareBean>();
            try
            {
                List<CainiaoWaybillIiSearchResponse.WaybillApplySubscriptionInfoDomain> waybill_Apply = Jalrero.OrderCommon.DzmdInfo.Common.GetDzmdApiInfo.IsBuyService(logisticscompanyid, shopId);
                if (waybill_Apply != null && waybill_Apply.Count > 0)
                {
                    if (waybill_Apply[0].BranchAccountCols != null && waybill_Apply[0].BranchAccountCols.Count > 0)
                    {
                        // For id 10, the first pass checks whether any account has BrandCode "SF".
                        // If one does, only SF accounts are used; otherwise only accounts whose
                        // BrandCode lower-cases to "default" are used. Example: [default, SF]
                        // keeps only SF, and [Default, X] keeps only Default.
                        bool isSF = false;
                        if (logisticscompanyid == 10)
                        {
                            var sf = waybill_Apply[0].BranchAccountCols.Find(p => p.BrandCode == "SF");
                            if (sf != null)
                            {
                                isSF = true;
                            }
                        }
                        foreach (var v in waybill_Apply[0].BranchAccountCols)
                        {
                            if (logisticscompanyid == 10)
                            {
                                if (isSF)
                                {
                                    if (v.BrandCode != "SF")
                                    {
                                        continue;
                                    }
                                }
                                else
                                {
                                    if (v.BrandCode.ToLower() != "default")
                                    {
                                        continue;
                                    }
                                }

                            }
                            else if (logisticscompanyid == 246)
                            {
                                if (v.BrandCode != "FOP")
                                {
                                    continue;
                                }
                            }
                            else if (logisticscompanyid == 252)
                            {
                                if (v.BrandCode != "FW")
                                {
                                    continue;
                                }
                            }
                            var br = v.ShippAddressCols;
                            // Accounts with an empty address list add nothing, but the loop
                            // continues with the next account.
                            if (br.Count > 0)
                            {
                                foreach (var ee in br)
                                {
                                    string p = ee.Province;
                                    string c = ee.City;
                                    string n = ee.District;
                                    string d = ee.Detail;
                                    string ps = p + c + n + d;
                                    ShareAddress share = new ShareAddress();
                                    share.Province = p;
                                    share.City = c;
                                    share.Area = n;
                                    share.Address = d;
                                    share.BranchCode = v.BranchCode;
                                    var sij = new ShareBean() { Name = ps, Value = share };
                                    item.Add(sij);
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Log.WriteLog($"通过接口获取菜鸟网点发货地址报错，" + ex);
            }
            return item;
        }

        /// <summary>
        /// 验证合单账号密码
        /// </summary>
        /// <param name="ssUserName"></param>
        /// <param name="ssUserPass"></param>
        /// <returns></returns>
        public bool Check(string ssUserName, string ssUserPass)
        {
            // Logs in against the configured domain with the password passed through
            // MD5Crypt.Encrypt. The result is true only when a LoginResponse comes back with IsOk
            // set; any other response gives false.
            var loginRequest = new LoginRequest(LoginDomainName) { UserName = ssUserName, Password = MD5Crypt.Encrypt(ssUserPass) };
            var loginResponse = (LoginResponse)loginRequest.GetResponse();
            if (loginResponse != null && loginResponse.IsOk)
            {
                return true;
            }
            return false;
        }

    }
    /// <summary>
    /// Dropdown item: Name is the joined address shown to the user, and Value carries the separate
    /// parts it was built from.
    /// </summary>
    public class ShareBean
    {
        public string Name { get; set; }
        public ShareAddress Value { get; set; }
    }

    /// <summary>
    /// 发货地址参数
    /// </summary>
    public class ShareAddress
    {
        /// <summary>
        /// Holds the source's branch identifier: netsite_code for MELLEDOR, branch_code for Pdd, or
        /// BranchCode for CN.
        /// </summary>
        public string BranchCode { get; set; }
        public string Province { get; set; }

        public string City { get; set; }

        public string Area { get; set; }

        /// <summary>
        /// Only the MELLEDOR path sets this. Addresses from Pdd and CN leave it null.
        /// </summary>
        public string Street { get; set; }

        public string Address { get; set; }
    }
}
