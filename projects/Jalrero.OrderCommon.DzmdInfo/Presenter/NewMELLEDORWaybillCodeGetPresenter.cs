/*
 * Gets MELLEDOR waybill numbers and prints them through the CNZJ or DYZJ print component.
 * MELLEDORWaybillPrint configures a MELLEDORPrint from its arguments and user settings, wraps it,
 * registers the hook methods below on the wrapper's stage lists and calls Start. The hooks share
 * state through the IWaybilliiGetAndPrint object. VerifyNodeAddress fills OrderRelationship,
 * GetSenderAndRecipient fills Consigner and Recipient, and AppendAPIJson stores the request.
 * SaveResponseToCache writes the numbers onto orders, GetCipherText adds DYZJ cipher data,
 * SaveOrderToDB persists everything and AppendPrintJson stores the print command. onCNMessage and
 * onDYMessage handle component replies, and CancelDYWaybill cancels a number.
 */
using DevExpress.XtraEditors;
using JALDATRO.Common;
using JALDATRO.Request;
using JALDATRO.Response;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.DbEntity.Enum;
using Jalrero.OrderCommon.Common.Extension;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Entity;
using Jalrero.OrderCommon.DzmdInfo.Dao;
using Jalrero.OrderCommon.DzmdInfo.IDao;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.DzmdInfo.Service;
using Jalrero.OrderCommon.PrintInfo.Common.Entity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using Newtonsoft.Json.Linq;
using Jalrero.OrderCommon.Common;
using CommonUtil = Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    using System.Linq;

    public partial class NewMELLEDORWaybillCodeGetPresenter
    {
        /// <summary>
        /// Created on first use by the static PrintInfodao property. It is static because
        /// MELLEDORPrint.CallbackOnMessage, which runs in the nested class without a presenter
        /// instance, inserts print records through it.
        /// </summary>
        private static Jalrero.OrderCommon.PrintInfo.IDao.IPrintInfoDao _printInfodao = null;

        /// <summary>
        /// Created on first use by CaiNiaodao. It is static so the static reply handlers can write
        /// print state through it, and the CaiNiaoService instance is built around the same object.
        /// </summary>
        private static IOrderPrintByCaiNiaoDao _caiNiaodao = null;

        /// <summary>
        /// Each instance service below is created on first use by its property, with a new DAO of
        /// its own.
        /// </summary>
        private IOrderPrintByCaiNiaoService _caiNiaoService;

        private ISplitRecordService _splitRecordService;

        private ITempDZMDShareUseLogService _tempDZMDShareUseLogService;

        /// <summary>
        /// Resolved through ObjectGetter on first use instead of being constructed here.
        /// </summary>
        private IPrintCommonPresenter _printCommonPresenter;
        #region 公共属性
        public IPrintCommonPresenter PrintCommonPresenter
        {
            get
            {
                if (_printCommonPresenter == null)
                {
                    _printCommonPresenter = ObjectGetter.GetPresenter<IPrintCommonPresenter>();
                }
                return _printCommonPresenter;
            }
        }

        public ITempDZMDShareUseLogService TempDZMDShareUseLogService
        {
            get
            {
                if (_tempDZMDShareUseLogService == null)
                {
                    _tempDZMDShareUseLogService = new TempDZMDShareUseLogService(new TempDZMDShareUseLogDao());
                }
                return _tempDZMDShareUseLogService;
            }
        }

        public ISplitRecordService SplitRecordService
        {
            get
            {
                if (_splitRecordService == null)
                {
                    _splitRecordService = new SplitRecordService(new SplitRecordDao());
                }
                return _splitRecordService;
            }
        }

        public IOrderPrintByCaiNiaoService CaiNiaoService
        {
            get
            {
                if (_caiNiaoService == null)
                {
                    _caiNiaoService = new OrderPrintByCaiNiaoService(CaiNiaodao);
                }
                return _caiNiaoService;
            }
        }

        /// <summary>
        /// Shared by GetSenderAndRecipient, the print-data builders, GetzdyValue's
        /// PrintZdyDataService and the static reply handlers.
        /// </summary>
        public static IOrderPrintByCaiNiaoDao CaiNiaodao
        {
            get
            {
                if (_caiNiaodao == null)
                {
                    _caiNiaodao = new OrderPrintByCaiNiaoDao();
                }
                return _caiNiaodao;
            }
        }

        public static Jalrero.OrderCommon.PrintInfo.IDao.IPrintInfoDao PrintInfodao
        {
            get
            {
                if (_printInfodao == null)
                {
                    _printInfodao = new Jalrero.OrderCommon.PrintInfo.Dao.PrintInfoDao();
                }
                return _printInfodao;
            }
        }
        #endregion
        /// <summary>
        /// 抖音电子面单
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">需要打印的订单数据</param>
        /// <param name="sysId">平台类型</param>
        /// <param name="dzmdEnum"></param>
        /// <param name="printTool"></param>
        /// <param name="currentShipTemplate"></param>
        /// <param name="printerName"></param>
        /// <param name="leftOffSet"></param>
        /// <param name="topOffSet"></param>
        /// <param name="isOnlyGet"></param>
        /// <param name="isPrint"></param>
        /// <param name="isSplit">是否开启单拆</param>
        /// <param name="isGetNew"></param>
        /// <param name="orderItemSplitDic">订单商品拆分数量明细字典</param>
        public void MELLEDORWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, int sysId, DZMDEnum dzmdEnum, PrintToolEnum printTool, Sys_shipTemplate currentShipTemplate, string printerName, int leftOffSet, int topOffSet, bool isOnlyGet, bool isPrint, bool isSplit, bool isGetNew,Dictionary<string, Dictionary<int, Dictionary<string, int>>> orderItemSplitDic = null)
        {
            // Only the MELLEDOR slip type is restricted to the CNZJ and DYZJ components. Other
            // DZMDEnum values pass this check whatever tool is chosen.
            if (dzmdEnum == DZMDEnum.MELLEDOR && printTool != PrintToolEnum.CNZJ && printTool != PrintToolEnum.DYZJ)
            {
                XtraMessageBox.Show("抖音电子面单只能用菜鸟或抖音组件打印，请先切换组件！");
                return;
            }
            // The presenter copies the batch here. Init runs before the assignments below because
            // it writes defaults, PrintToolEnum among them, that several of these assignments then
            // overwrite.
            MELLEDORPrint presenter = new MELLEDORPrint(dicPrintNoAndOrderList);
            // 获取取号信息
            presenter.SysId = sysId;
            presenter.Init();
            presenter.IsOnlyGet = isOnlyGet;
            // IsPreview and IsPrint come from different arguments: isPrint false means preview,
            // and isOnlyGet true turns printing off. For example, isOnlyGet false with isPrint
            // false gives IsPrint true and IsPreview true, so the job is built for preview.
            presenter.IsPreview = !isPrint;
            presenter.IsSplit = isSplit;
            presenter.IsPrint = !isOnlyGet;
            presenter.isGetNew = isGetNew;
            // Share mode starts off. VerifyNodeAddress turns it on when the share setting is
            // enabled.
            presenter.IsShare = false;
            presenter.LeftOffSet = leftOffSet;
            presenter.TopOffSet = topOffSet;
            presenter.DZMDEnum = dzmdEnum;
            presenter.PrintToolEnum = printTool;
            presenter.Printer = printerName;
            presenter.Template = currentShipTemplate;
            // OrderItemSplitDic is passed on to GetzdyValue when product text is built, and is
            // null by default.
            presenter.OrderItemSplitDic = orderItemSplitDic;
            // currentShipTemplate is dereferenced here, so it must not be null. Its Id is the key
            // for the two per-template settings below.
            int templateId = currentShipTemplate.Id;
            // Both settings are stored per template id. For example, template 12 reads the keys
            // 12CaiNiaoPrintPageValue and 12NotStandardTemplateValue.
            string CaiNiaoPrintPageValue = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", templateId + "CaiNiaoPrintPageValue", "");
            string NotStandardTemplate = ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", templateId + "NotStandardTemplateValue", "false");
            // CpCode is the MELLEDOR logistics code for the template's ship company. Later
            // branches compare it with codes such as shunfeng, jd and fengwang.
            presenter.CpCode = MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(currentShipTemplate.Shipcompanyid);
            // For shunfeng, the NotStandardTemplate value picks the label size: FM150, FM180 or
            // FM210, and anything else gives the 10x15 default. Other carriers use the second-page
            // size only when CaiNiaoPrintPageValue is secondPage. GetTemplateUrl later picks its
            // template URLs by this PageSize.
            if (presenter.CpCode == "shunfeng")
            {
                if (NotStandardTemplate == "FM150")
                {
                    presenter.PageSize = PageSize.FMPage6X4;
                }
                else if (NotStandardTemplate == "FM180")
                {
                    presenter.PageSize = PageSize.FMPage7X4;
                }
                else if (NotStandardTemplate == "FM210")
                {
                    presenter.PageSize = PageSize.FMPage8X4;
                }
                else
                {
                    presenter.PageSize = PageSize.DefaultPage10x15;
                }
            }
            else
            {
                if (CaiNiaoPrintPageValue == "secondPage")
                {
                    presenter.PageSize = PageSize.PageFangDaSecond10X15;
                }
                else
                {
                    presenter.PageSize = PageSize.DefaultPage10x15;
                }
            }
            // Unset or unrecognised font values fall back to Small. The font only affects which
            // custom-area template GetDYZdyTemplateUrl returns.
            string IsvContentFont = ConfigData.GetUserConfig("AppConfig", "IsvContentFont", "IsvContentFont", "Small");
            // 答应字体设置(商品信息：自定义打印内容，包含打印机ISV商品信息及 CAINIAO_STANDARD_ITEMS 字段)
            if (IsvContentFont == "Adaptive")
            {
                presenter.FontSize = FontSize.Adaptive;
            }
            else if (IsvContentFont == "Big")
            {
                presenter.FontSize = FontSize.Big;
            }
            else if (IsvContentFont == "Middle")
            {
                presenter.FontSize = FontSize.Middle;
            }
            else
            {
                presenter.FontSize = FontSize.Small;
            }

            // The wrapper receives the configured presenter, and the hook lists below are filled
            // before Start. Each hook reports a bool, and the check hooks return false after
            // showing the user a message.
            MELLEDORWaybilliiGetAndPrint waybilliiGetAndPrint = new MELLEDORWaybilliiGetAndPrint(presenter);
            // The start hooks are added in this order because GetTemplateUrl reads the
            // OrderRelationship that VerifyNodeAddress sets. AppendAPIJson later needs the
            // Consigner and Recipient maps that GetSenderAndRecipient builds.
            waybilliiGetAndPrint.StartExecuting.Add(VerifyNodeAddress);
            waybilliiGetAndPrint.StartExecuting.Add(GetTemplateUrl);
            waybilliiGetAndPrint.StartExecuting.Add(GetSenderAndRecipient);
            // AppendAPIJson builds the create-order request that MELLEDORPrint.GetWaybillNumber
            // sends.
            waybilliiGetAndPrint.WaybilliiGetExecuting.Add(AppendAPIJson);
            // SaveResponseToCache comes before GetCipherText and SaveOrderToDB because it writes
            // Logisticsno and the other returned fields onto the orders those hooks read.
            waybilliiGetAndPrint.WaybilliiGetExecuted.Add(SaveResponseToCache);
            // Cipher data is fetched only for DYZJ, whose documents carry a signature and
            // encrypted data. CNZJ documents are built from plain order fields.
            if (presenter.PrintToolEnum == PrintToolEnum.DYZJ)
            {
                waybilliiGetAndPrint.WaybilliiGetExecuted.Add(GetCipherText);
            }
            waybilliiGetAndPrint.WaybilliiGetExecuted.Add(SaveOrderToDB);
            // AppendPrintJson prepares the command that MELLEDORPrint.AppendPrintData later
            // returns.
            waybilliiGetAndPrint.PrintDataExecuting.Add(AppendPrintJson);
            // After each print-data step the thread pauses for 500 ms, and the hook reports
            // success whatever happened.
            waybilliiGetAndPrint.PrintDataExecuted.Add(delegate(IWaybilliiGetAndPrint obj, IDictionary<int, List<Bill_orders>> obj1)
            {
                System.Threading.Thread.Sleep(500);
                return true;
            });
            // UploadShareDData runs when the start stage has finished. It pushes the stored share
            // records through the share log service.
            waybilliiGetAndPrint.StartExecuted.Add(UploadShareDData);
            waybilliiGetAndPrint.Start();
        }

        #region 原有代码

        /// <summary>
        /// Decides whose credentials and sender address number each order, and stores shop id to
        /// DZMDWaybillDelivery in OrderRelationship. It returns false after a message box when the
        /// user cancels or a check fails. On the share-failure and low-balance prompts, OK lets the
        /// run continue.
        /// </summary>
        [DeleteActionAttr(Msg = "验证取号店铺")]
        internal bool VerifyNodeAddress(IWaybilliiGetAndPrint obj, Dictionary<string, List<Bill_orders>> obj1)
        {
            // Reset first, so that a false return leaves an empty map instead of one left over
            // from an earlier run.
            obj.OrderRelationship = new Dictionary<int, DZMDWaybillDelivery>();
            string errorMessage = string.Empty;
            Dictionary<int, DZMDWaybillDelivery> dicLogisticsSettingsByEachShop = new Dictionary<int, DZMDWaybillDelivery>();
            List<int> shopIdList = new List<int>();
            // SysId 0 puts all orders under shop key 0. Otherwise the distinct shops of each
            // group's first order are collected, and shops that ShopData cannot find are left out.
            if (obj.SysId == 0)
            {
                shopIdList.Add(0);
            }
            else
            {
                //以下代码获取订单中所有店铺ID
                foreach (KeyValuePair<string, List<Bill_orders>> item in obj.DicPrintNoAndOrderList)
                {
                    if (item.Value.Count > 0 && !shopIdList.Contains(item.Value[0].Shopid))
                    {
                        var shopInfo = ShopData.GetShopById(item.Value[0].Shopid);
                        if (shopInfo != null)
                        {
                            shopIdList.Add(shopInfo.Id);
                        }
                    }
                }
            }
            // In share mode one shared delivery is checked against the number of groups, not
            // orders. On success that delivery is assigned to every collected shop. On an error
            // the user chooses OK to fall back to normal picking, or Cancel to stop.
            if (ConfigData.GetUserConfig("AppConfig", "Share", "50_ShareOpenValue", "false").ToLower() == "true")
            {
                obj.IsShare = true;
                DZMDWaybillDelivery dmdwd = MELLEDORShareWaybillPrintCheck(obj.Template.Shipcompanyid, obj.DicPrintNoAndOrderList.Count, ref errorMessage);

                if (!string.IsNullOrEmpty(errorMessage))
                {
                    DialogResult result = XtraMessageBox.Show(errorMessage + "\n是否切换普通打单？", "提示", MessageBoxButtons.OKCancel);

                    if (result == DialogResult.OK)
                    {
                        obj.IsShare = false;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    foreach (var item in shopIdList)
                    {
                        dicLogisticsSettingsByEachShop.Add(item, dmdwd);
                    }
                }
            }

            // Normal mode, which is also reached after falling back from share mode.
            if (!obj.IsShare)
            {
                errorMessage = string.Empty;
                //每个店铺是否开启了多店铺取号
                Dictionary<int, int> dicLogisticsCountByEachShop = new Dictionary<int, int>();
                // IsSetMELLEDORDzmdShopValue true means each order shop has its own picking shop
                // configured. Otherwise one configured shop picks for the whole batch.
                string isSetZWDDzmdShop = ConfigData.GetUserConfig("AppConfig", "IsSetMELLEDORDzmdShop", "IsSetMELLEDORDzmdShopValue", "false");
                if (obj.SysId == 0 && isSetZWDDzmdShop == "true")
                {
                    XtraMessageBox.Show("自由平台不能设置多店铺取号，请改为同一店铺取号","提示",MessageBoxButtons.OK);
                    return false;
                }
                // Counts groups per picking shop. Single-shop mode counts everything under
                // MELLEDORChoiceShopid, which is 0 when unset, and the multi-shop check later
                // reads the count with that same id. For example, three groups from order shop 7
                // mapped to picking shop 9 give {9: 3}.
                foreach (List<Bill_orders> item in obj.DicPrintNoAndOrderList.Values)
                {
                    if (item != null && item.Count > 0)
                    {
                        int choiceShopId = 0;
                        if (isSetZWDDzmdShop != "true")
                        {
                            choiceShopId = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "MELLEDORChoiceShop", "MELLEDORChoiceShopid", ""));
                        }
                        else
                        {
                            if (obj.SysId == 0)
                            {
                                XtraMessageBox.Show("自由平台不能选择多店铺取号，请选择同一店铺取号", "提示", MessageBoxButtons.OK);
                                return false;
                            }
                            choiceShopId = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "SetMELLEDORDzmdShop", item[0].Shopid.ToString(), ""));
                            // A missing mapping for any order shop returns false before any API
                            // call.
                            if (choiceShopId == 0)
                            {
                                XtraMessageBox.Show("请前往“系统设置”-“打印设置”中指定多店铺取号的抖音店铺", "提示", MessageBoxButtons.OK);
                                return false;
                            }
                        }

                        if (dicLogisticsCountByEachShop.ContainsKey(choiceShopId))
                        {
                            dicLogisticsCountByEachShop[choiceShopId]++;
                        }
                        else
                        {
                            dicLogisticsCountByEachShop.Add(choiceShopId, 1);
                        }
                    }
                }

                // Returns one delivery per collected shop, plus an error text whose wording
                // decides the handling below.
                dicLogisticsSettingsByEachShop = MELLEDORShareWaybillPrintCheck(dicLogisticsCountByEachShop, shopIdList, obj.Template.Shipcompanyid, ref errorMessage);
                // A low balance is the only error the user may override. OK continues the run,
                // and Cancel stops it.
                if (errorMessage.Contains("可用电子面单数不足"))
                {
                    DialogResult result = XtraMessageBox.Show(errorMessage, "提示", MessageBoxButtons.OKCancel);
                    if (result == DialogResult.OK)
                    {
                        errorMessage = string.Empty;
                    }
                    else
                    {
                        return false;
                    }
                }

                // Any other non-empty message except Ignore is shown, and false is returned.
                if (!string.IsNullOrEmpty(errorMessage) && errorMessage != "Ignore")
                {
                    XtraMessageBox.Show(errorMessage, "提示");
                    return false;
                }
            }

            // Reached when the checks passed or the user chose to continue. In the continued cases
            // a delivery may lack address fields or enough numbers.
            obj.OrderRelationship = dicLogisticsSettingsByEachShop;
            return true;
        }

        /// <summary>
        /// Sets StdtemplatesUrl, and for DYZJ also CustomaresUrl; the print-data builders put these
        /// into each document. DYZJ needs an API lookup and returns false when it fails. CNZJ uses
        /// a fixed table, and other tools get no URL.
        /// </summary>
        [DeleteActionAttr(Msg = "获取打印模板")]
        internal bool GetTemplateUrl(IWaybilliiGetAndPrint obj, Dictionary<string, List<Bill_orders>> obj1)
        {
            //获取快递模板URL
            if (obj.PrintToolEnum == PrintToolEnum.DYZJ)
            {
                string error = string.Empty;
                // Uses the first OrderRelationship entry, so VerifyNodeAddress must already have
                // run.
                string stdTemplatesUrl = GetDYStdTemplateUrl(obj, ref error);
                if (!string.IsNullOrEmpty(error))
                {
                    XtraMessageBox.Show(error, "提示", MessageBoxButtons.OK);
                    return false;
                }
                obj.StdtemplatesUrl = stdTemplatesUrl;
                obj.CustomaresUrl = GetDYZdyTemplateUrl(obj.CpCode, obj.PageSize, obj.FontSize);
            }
            else if (obj.PrintToolEnum == PrintToolEnum.CNZJ)
            {
                obj.StdtemplatesUrl = GetCNTemplateUrl(obj.CpCode, obj.PageSize);
            }
            return true;
        }

        /// <summary>
        /// Fills Consigner and Recipient, keyed by order code, for the whole batch rather than for
        /// one group. Returns false when a sender is missing or an exception occurs.
        /// </summary>
        [DeleteActionAttr(Msg = "获取发货人和收件人信息")]
        internal bool GetSenderAndRecipient(IWaybilliiGetAndPrint obj, Dictionary<string, List<Bill_orders>> obj1)
        {
            try
            {
                //以下代码获取订单中每个订单对应的发货人信息、收件人信息
                obj.Consigner = new Dictionary<string, Bill_delivery>();
                obj.Recipient = new Dictionary<string, Recipient>();
                Dictionary<int, Bill_delivery> billDeliveryByShopId = new Dictionary<int, Bill_delivery>();
                foreach (KeyValuePair<string, List<Bill_orders>> item in obj.DicPrintNoAndOrderList)
                {
                    foreach (Bill_orders order in item.Value)
                    {
                        // The sender is looked up once per shop, using the Deliveryaddressid of
                        // that shop's first order. Later orders of the same shop share that
                        // Bill_delivery object, so a change made to it through one order code
                        // shows up for the others.
                        if (!billDeliveryByShopId.ContainsKey(order.Shopid))
                        {
                            // 获取发货人信息
                            Bill_delivery billDelivery = CaiNiaodao.GetBillDeliveryAddress(obj.SysId, order.Deliveryaddressid);
                            // A missing sender address returns false after asking the user to pick
                            // a sender again.
                            if (billDelivery == null)
                            {
                                XtraMessageBox.Show("请重新选择发货人", "提示",MessageBoxButtons.OK);
                                return false;
                            }

                            billDeliveryByShopId.Add(order.Shopid, billDelivery);
                        }
                        // Order codes already present are kept, so a code that appears in two
                        // groups is resolved only once.
                        if (!obj.Consigner.ContainsKey(order.Ordercode))
                        {
                            obj.Consigner.Add(order.Ordercode, billDeliveryByShopId[order.Shopid]);
                        }

                        // Recipients are built by GetRecipient, whose choice between plain and
                        // encrypted fields depends on SysId and the print tool.
                        if (!obj.Recipient.ContainsKey(order.Ordercode))
                        {
                            // 获取订单收件人信息
                            obj.Recipient.Add(order.Ordercode, GetRecipient(obj.SysId, obj.PrintToolEnum, order));
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and shown as a tip, and false is returned.
                CommonUtil.Log.WriteLog("设置每个订单的发货人和收件人信息报错，" + ex.ToString());
                obj.SetFormTips("设置每个订单的发货人和收件人信息报错，" + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// 以多店铺抖音分享的形式进行打单时，确认可取号的店铺
        /// </summary>
        /// <param name="logisticsCompanyId">快递公司id</param>
        /// <param name="printCount">需打印订单数量</param>
        /// <param name="errorMessage">返回信息</param>
        /// <returns></returns>
        private DZMDWaybillDelivery MELLEDORShareWaybillPrintCheck(int logisticsCompanyId, int printCount, ref string errorMessage)
        {
            // The catch returns this empty object, not null. Callers then also receive an error
            // message.
            DZMDWaybillDelivery dmdwd = new DZMDWaybillDelivery();
            try
            {
                string logisticsCompany = MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(logisticsCompanyId);
                // The share id is stored per ship company id; for example, company 3 reads the key
                // 3ShareIdValue. With no share id, null is returned with an error.
                string ShareId = ConfigData.GetUserConfig("AppConfig", "DYShare", logisticsCompanyId + "ShareIdValue", "");
                if (string.IsNullOrEmpty(ShareId))
                {
                    errorMessage = "该快递目前未设置分享单号，请找相关人员设置后使用！";
                    return null;
                }
                // The share record is fetched together with the number of groups to print. Its
                // Token is used for the netsite query here and for the create-order call later.
                DZMDShareInfo zdzsStoreInfo = Jalrero.OrderCommon.Common.GetResponse.GetShareById(DataConvert.ToInt(ShareId), printCount);
                if (zdzsStoreInfo == null)
                {
                    errorMessage = "获取分享数据失败！";
                    return null;
                }
                // An Isstop value of 1 returns null with an error.
                if (zdzsStoreInfo.Isstop == 1)
                {
                    errorMessage = "分享者已关闭此快递网点的分享单号功能，请找相关人员重新开通！";
                    return null;
                }

                LogisticsListShopNetsiteRequest request = new LogisticsListShopNetsiteRequest()
                {
                    logistics_code = logisticsCompany,
                };
                // Queries the sharer's netsites for this logistics code, using the share token.
                LogisticsListShopNetsiteResponse response = ToolServer.MELLEDOR.Order.LogisticsListShopNetsite(request, zdzsStoreInfo.Token);
                CommonUtil.Log.WriteLog("查询商家和物流商的订购关系以及物流单号接口返回结果，" + response.Body);
                if (response != null)
                {
                    // A body containing this marker text returns null with an authorisation error.
                    // An empty netsite list returns null with a not-opened error.
                    if (response.Body.Contains("非法或过期的"))
                    {
                        errorMessage = "分享使用的他人店铺授权已过期，请找相关人员重新授权！";
                        return null;
                    }
                    if (response.data == null || response.data.netsites == null || response.data.netsites.Count == 0)
                    {
                        errorMessage = "未开通此电子面单，请找网点开通！";
                        return null;
                    }
                }
                LogisticsListShopNetsiteData logisticsListShopNetsiteData = response.data;
                // Only the netsite whose code equals the share's Wdid is checked. company_type 1,
                // 3 and 4 get a quantity of 100000; type 2 uses the netsite amount, or 0 when it
                // is blank. If no netsite matches, no quantity check runs and the delivery is
                // still filled and returned without an error.
                foreach (Netsites item in logisticsListShopNetsiteData.netsites)
                {
                    if (item.netsite_code == zdzsStoreInfo.Wdid)
                    {
                        switch (logisticsListShopNetsiteData.company_type)
                        {
                            case 1:
                                dmdwd.DZMDCPType = DZMDCPType.FreeTrial;
                                dmdwd.Quantity = 100000;
                                break;
                            case 2:
                                dmdwd.DZMDCPType = DZMDCPType.Payment;
                                dmdwd.Quantity = string.IsNullOrEmpty(item.amount) ? 0 : DataConvert.ToInt(item.amount);
                                break;
                            case 3:
                                dmdwd.DZMDCPType = DZMDCPType.Current;
                                dmdwd.Quantity = 100000;
                                break;
                            case 4:
                                dmdwd.DZMDCPType = DZMDCPType.Mix;
                                dmdwd.Quantity = 100000;
                                break;
                        }
                        // Two limits apply: the sharer's backend balance and the share's own
                        // Surplusquantity. For example, Surplusquantity 5 with 8 groups returns
                        // null with the allocation message.
                        if (dmdwd.Quantity < printCount)
                        {
                            errorMessage = "他人分享店铺后台可用电子面单数为" + dmdwd.Quantity + "，需打印的订单数为" + printCount + "，若后台确认单号不足，请找网点充值！";
                            return null;
                        }
                        if (DataConvert.ToInt(zdzsStoreInfo.Surplusquantity) < printCount)
                        {
                            errorMessage = "可用分享电子面单数为" + DataConvert.ToInt(zdzsStoreInfo.Surplusquantity) + "，需打印的订单数为" + printCount + "，分享单数不够，请重新找相关人员分配电子面单数！";
                            return null;
                        }
                        break;
                    }
                }
                // Address and credentials come from the share record, not from the netsite. MailID
                // holds the sharer's Appkey, which SaveResponseToCache stores as PrintedShopId.
                dmdwd.Province = zdzsStoreInfo.Province;
                dmdwd.City = zdzsStoreInfo.City;
                dmdwd.District = zdzsStoreInfo.District;
                dmdwd.Street = zdzsStoreInfo.Street;
                dmdwd.DetailAddress = zdzsStoreInfo.Detailaddress;
                dmdwd.MailID = zdzsStoreInfo.Appkey;
                dmdwd.Token = zdzsStoreInfo.Token;
                dmdwd.CPCode = logisticsCompany;
            }
            catch (Exception ex)
            {
                // On an exception the empty object created at the top is returned with a generic
                // message, so callers get both an error text and a non-null result.
                errorMessage = "查询商家和物流商的订购关系以及物流单号使用(分享单号)报错";
                CommonUtil.Log.WriteLog("查询商家和物流商的订购关系以及物流单号使用(分享单号)报错，" + ex.ToString());
            }
            return dmdwd;
        }

        /// <summary>
        /// 通过多店铺打单的方式进行打单时，判断可取号的店铺
        /// </summary>
        /// <param name="dicLogisticsCountByEachShop"></param>
        /// <param name="shopIdList"></param>
        /// <returns></returns>
        private Dictionary<int, DZMDWaybillDelivery> MELLEDORShareWaybillPrintCheck(Dictionary<int, int> dicLogisticsCountByEachShop, List<int> shopIdList, int logisticsCompanyId, ref string errorMessage)
        {
            // Maps each order shop id in shopIdList to the delivery its orders are numbered with.
            // Single-shop mode assigns one delivery to all of them; multi-shop mode checks each
            // mapped picking shop on its own.
            Dictionary<int, DZMDWaybillDelivery> dmdwdList = new Dictionary<int, DZMDWaybillDelivery>();
            try
            {
                bool isOpen = false;
                bool isEnough = false;
                bool isFindAddress = false;

                // Re-reads the same multi-shop flag that VerifyNodeAddress used, so both agree on
                // which key the group counts are stored under.
                string isZWDDzmdShop = ConfigData.GetUserConfig("AppConfig", "IsSetMELLEDORDzmdShop", "IsSetMELLEDORDzmdShopValue", "false");

                string logisticsCompany = MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(logisticsCompanyId);
                if (isZWDDzmdShop != "true")
                {
                    string sendAddress = string.Empty;
                    Sys_shop shopInfo = new Sys_shop();
                    LogisticsListShopNetsiteResponse response = null;
                    int choiceShopId = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "MELLEDORChoiceShop", "MELLEDORChoiceShopid", ""));

                    LogisticsListShopNetsiteRequest request = new LogisticsListShopNetsiteRequest()
                    {
                        logistics_code = logisticsCompany,
                    };
                    // With a configured picking shop, its netsites are checked against the saved
                    // sender address. That setting's key is
                    // shop_company_MELLEDORSaveSendGoodsAddress, for example
                    // 9_3_MELLEDORSaveSendGoodsAddress. The shop's Appkey and Authcode become
                    // MailID and Token.
                    if (choiceShopId != 0)
                    {
                        sendAddress = ConfigData.GetUserConfig("AppConfig", "MELLEDORSendGoodsAddress", choiceShopId + "_" + logisticsCompanyId + "_MELLEDORSaveSendGoodsAddress", "");
                        response = ToolServer.MELLEDOR.Order.LogisticsListShopNetsite(request, choiceShopId);
                        CommonUtil.Log.WriteLog("查询商家和物流商的订购关系以及物流单号接口返回结果，" + response.Body);
                        // The count passed is the number of groups, and GetMELLEDORSendAddress
                        // compares it with the netsite quantity.
                        DZMDWaybillDelivery dmdwd = GetMELLEDORSendAddress(response, sendAddress, dicLogisticsCountByEachShop[choiceShopId], ref isOpen, ref isEnough, ref isFindAddress);
                        shopInfo = ShopData.GetShopById(choiceShopId);
                        dmdwd.ShopId = shopInfo.Id;
                        dmdwd.MailID = shopInfo.Appkey;
                        dmdwd.Token = shopInfo.Authcode;
                        dmdwd.CPCode = logisticsCompany;

                        foreach (var item in shopIdList)
                        {
                            dmdwdList.Add(item, dmdwd);
                        }
                    }

                    // When the configured shop has no netsites, or no shop is configured, every
                    // shop of system 50 is tried. The first shop that is open, matches the address
                    // and has enough numbers wins. Otherwise the open, address-matching shop with
                    // the largest quantity is kept. isOpen and isFindAddress become true if any
                    // shop reached those stages.
                    if (!isOpen)
                    {
                        // Clearing drops the entries of the configured shop that had no netsites,
                        // so each key is added only once below.
                        dmdwdList.Clear();
                        DZMDWaybillDelivery bestDmdwd = new DZMDWaybillDelivery();
                        IList<Sys_shop> dyShopInfo = ShopData.GetShopsBySys(new int[] { 50 });
                        //有的抖音店铺未开通，有的未开通足够份数的单号，有的未填写寄件地址，都应该选择一个最合适的店铺
                        foreach (var item in dyShopInfo)
                        {
                            bool isOpenBestOne = false;
                            bool isEnoughBestOne = false;
                            bool isFindAddressBestOne = false;

                            response = ToolServer.MELLEDOR.Order.LogisticsListShopNetsite(request, item.Id);
                            CommonUtil.Log.WriteLog("查询商家和物流商的订购关系以及物流单号接口返回结果，" + response.Body);

                            shopInfo = ShopData.GetShopById(item.Id);
                            
                            sendAddress = ConfigData.GetUserConfig("AppConfig", "MELLEDORSendGoodsAddress", item.Id + "_" + logisticsCompanyId + "_MELLEDORSaveSendGoodsAddress", "");
                            // The count always comes from the configured choice-shop key that
                            // VerifyNodeAddress used, whichever shop is being tried.
                            DZMDWaybillDelivery currentDmdwd = GetMELLEDORSendAddress(response, sendAddress, dicLogisticsCountByEachShop[choiceShopId], ref isOpenBestOne, ref isEnoughBestOne, ref isFindAddressBestOne);

                            //有底面单
                            if (isOpenBestOne)
                            {
                                isOpen = isOpenBestOne;
                                //寄件地址符合
                                if (isFindAddressBestOne)
                                {
                                    isFindAddress = isFindAddressBestOne;

                                    // Credentials are copied only for address-matching candidates,
                                    // because only these can become the best delivery.
                                    currentDmdwd.ShopId = shopInfo.Id;
                                    currentDmdwd.MailID = shopInfo.Appkey;
                                    currentDmdwd.Token = shopInfo.Authcode;
                                    currentDmdwd.CPCode = logisticsCompany;

                                    //单号足够
                                    if (isEnoughBestOne)
                                    {
                                        isEnough = isEnoughBestOne;
                                        bestDmdwd = currentDmdwd;
                                        break;
                                    }
                                    else
                                    {
                                        //仅选择一个单号数最多的进行替换
                                        if (bestDmdwd.Quantity < currentDmdwd.Quantity)
                                        {
                                            // A shop with too few numbers replaces the current
                                            // best only when its quantity is larger. bestDmdwd
                                            // starts with quantity 0, so the first open,
                                            // address-matching shop with any positive quantity is
                                            // taken.
                                            bestDmdwd = currentDmdwd;
                                        }
                                    }
                                }
                            }
                        }
                        // If no shop qualified, every order shop gets the blank delivery, and the
                        // error below explains why.
                        foreach (var item in shopIdList)
                        {
                            dmdwdList.Add(item, bestDmdwd);
                        }
                    }

                    // Errors are checked in priority order: not opened, then no address match,
                    // then too few numbers. Only the last carries the low-balance wording that
                    // VerifyNodeAddress lets the user override.
                    if (!isOpen)
                    {
                        errorMessage = "您当前未开通此电子面单，请找网点开通！";
                    }
                    else if (!isFindAddress)
                    {
                        errorMessage = "匹配不到网点地址。请点击“切换网点”按钮，切换到正确的地址后再打印。";
                    }
                    else if (!isEnough)
                    {
                        errorMessage = "可用电子面单数不足，若后台确认没有单号，请找网点充值！" + Environment.NewLine + "若后台确认有充值单号，请点击“切换网点”按钮，切换到已有单号的地址后打印。此次是否选择继续打印？";
                    }
                    // shopInfo is the last shop looked up: the configured shop, or the last one
                    // tried in the scan. Its name is put in front of the message.
                    if (!string.IsNullOrEmpty(errorMessage) && shopInfo != null)
                    {
                        errorMessage = "当前取号店铺为：" + shopInfo.Name + "；需要修改请前往“系统设置”-“打印设置”中指定取号的抖音店铺" + Environment.NewLine + errorMessage;
                    }
                }
                else
                {
                    // Multi-shop mode: each order shop's mapped picking shop is queried
                    // separately. The names of failing shops are collected for each kind of
                    // failure.
                    string notOpen = string.Empty;
                    string notEnough = string.Empty;
                    string notFind = string.Empty;

                    foreach (var item in shopIdList)
                    {
                        // The mapping key is the order shop id as text, the same key
                        // VerifyNodeAddress checked for 0.
                        int choiceShopId = DataConvert.ToInt(ConfigData.GetUserConfig("AppConfig", "SetMELLEDORDzmdShop", item.ToString(), ""));
                        string sendAddress = ConfigData.GetUserConfig("AppConfig", "MELLEDORSendGoodsAddress", choiceShopId + "_" + logisticsCompanyId + "_MELLEDORSaveSendGoodsAddress", "");
                        
                        LogisticsListShopNetsiteRequest request = new LogisticsListShopNetsiteRequest()
                        {
                            logistics_code = logisticsCompany,
                        };
                        LogisticsListShopNetsiteResponse response = ToolServer.MELLEDOR.Order.LogisticsListShopNetsite(request, choiceShopId);
                        CommonUtil.Log.WriteLog("查询商家和物流商的订购关系以及物流单号接口返回结果，" + response.Body);
                        // The ref flags are reset inside GetMELLEDORSendAddress, so each shop is
                        // judged on its own.
                        DZMDWaybillDelivery dmdwd = GetMELLEDORSendAddress(response, sendAddress, dicLogisticsCountByEachShop[choiceShopId], ref isOpen, ref isEnough, ref isFindAddress);

                        Sys_shop shopInfo = ShopData.GetShopById(choiceShopId);
                        // A shop can land in several lists. For example, a shop without netsites
                        // is listed as not opened, not found and not enough, but only the
                        // not-opened message is reported because of the priority below.
                        if (!isOpen)
                        {
                            notOpen += shopInfo.Name + ",";
                        }
                        if (!isEnough)
                        {
                            notEnough += shopInfo.Name + ",";
                        }
                        if (!isFindAddress)
                        {
                            notFind += shopInfo.Name + ",";
                        }

                        dmdwd.ShopId = shopInfo.Id;
                        dmdwd.MailID = shopInfo.Appkey;
                        dmdwd.Token = shopInfo.Authcode;
                        dmdwd.CPCode = logisticsCompany;
                        // Failing shops still get their delivery in the map. The caller decides
                        // from errorMessage whether to go on.
                        dmdwdList.Add(item, dmdwd);
                    }
                    if (!string.IsNullOrEmpty(notOpen))
                    {
                        errorMessage = "以下店铺：" + notOpen.Trim(',') + "未开通此电子面单，请找网点开通！";
                    }
                    else if (!string.IsNullOrEmpty(notFind))
                    {
                        errorMessage = "以下店铺：" + notFind.Trim(',') + "匹配不到网点地址。请点击“切换网点”按钮，切换到正确的地址后再打印";
                    }
                    else if (!string.IsNullOrEmpty(notEnough))
                    {
                        errorMessage = "以下店铺：" + notEnough.Trim(',') + "的可用电子面单数不足，若后台确认没有单号，请找网点充值！\n若后台确认有充值单号，请点击“切换网点”按钮，切换到已有单号的地址后打印。此次是否选择继续打印？";
                    }

                }
            }
            catch (Exception ex)
            {
                // On an exception the partial map is returned with a generic message. That message
                // lacks the low-balance wording, so VerifyNodeAddress shows it and returns false.
                errorMessage = "查询商家和物流商的订购关系以及物流单号使用报错";
                CommonUtil.Log.WriteLog("查询商家和物流商的订购关系以及物流单号使用报错，原因：" + ex.ToString());
            }
            return dmdwdList;
        }

        /// <summary>
        /// 如果切换网点后仍有问题，应结合订单信息，重新确认信息，特别是切换单号后是否符合要求
        /// </summary>
        /// <param name="response"></param>
        /// <param name="sendAddress"></param>
        /// <param name="orderCount"></param>
        /// <param name="isOpen"></param>
        /// <param name="isEnough"></param>
        /// <param name="isFindAddress"></param>
        /// <returns></returns>
        private DZMDWaybillDelivery GetMELLEDORSendAddress(LogisticsListShopNetsiteResponse response, string sendAddress, int orderCount, ref bool isOpen, ref bool isEnough, ref bool isFindAddress)
        {
            // Sets the three flags for this one response. isOpen means some netsite came back,
            // isFindAddress means a usable sender address was found, and isEnough means the
            // quantity is above the needed count.
            isOpen = false;
            isEnough = false;
            isFindAddress = false;

            DZMDWaybillDelivery dmdwd = new DZMDWaybillDelivery();
            try
            {
                // isOpen becomes true as soon as any netsite is returned, even if none of them
                // later matches the address.
                if (response != null && response.data != null && response.data.netsites != null && response.data.netsites.Count > 0)
                {
                    isOpen = true;
                    LogisticsListShopNetsiteData logisticsListShopNetsiteData = response.data;
                    // Each netsite gets a fresh delivery, with its quantity taken from
                    // company_type as in the share check. With a saved sender address, a netsite
                    // is accepted only if one of its addresses matches; otherwise the loop moves
                    // on. If none matches, the last netsite's delivery is returned without an
                    // address.
                    foreach (Netsites item in logisticsListShopNetsiteData.netsites)
                    {
                        dmdwd = new DZMDWaybillDelivery();
                        switch (logisticsListShopNetsiteData.company_type)
                        {
                            case 1:
                                dmdwd.DZMDCPType = DZMDCPType.FreeTrial;
                                dmdwd.Quantity = 100000;
                                break;
                            case 2:
                                dmdwd.DZMDCPType = DZMDCPType.Payment;
                                dmdwd.Quantity = string.IsNullOrEmpty(item.amount) ? 0 : DataConvert.ToInt(item.amount);
                                break;
                            case 3:
                                dmdwd.DZMDCPType = DZMDCPType.Current;
                                dmdwd.Quantity = 100000;
                                break;
                            case 4:
                                dmdwd.DZMDCPType = DZMDCPType.Mix;
                                dmdwd.Quantity = 100000;
                                break;
                        }
                        if (!string.IsNullOrEmpty(sendAddress))
                        {
                            foreach (Netsites_SenderAddress address in item.sender_address)
                            {
                                // The match joins province, city, district and detail address with
                                // no separators and without the street. The joined text must equal
                                // the saved setting exactly.
                                if (address.province_name + address.city_name + address.district_name + address.detail_address == sendAddress)
                                {
                                    dmdwd.Province = address.province_name;
                                    dmdwd.City = address.city_name;
                                    dmdwd.District = address.district_name;
                                    dmdwd.Street = address.street_name;
                                    dmdwd.DetailAddress = address.detail_address;
                                    isFindAddress = true;
                                    break;
                                }
                            }
                            if (!isFindAddress)
                            {
                                continue;
                            }
                            // A matched netsite ends the loop, keeping that netsite's quantity and
                            // address.
                            break;
                        }
                        else
                        {
                            // Without a saved address, the first netsite's first sender address is
                            // used. An empty sender_address list throws here; the catch logs it,
                            // and isEnough stays false because the check below is skipped.
                            dmdwd.Province = item.sender_address[0].province_name;
                            dmdwd.City = item.sender_address[0].city_name;
                            dmdwd.District = item.sender_address[0].district_name;
                            dmdwd.Street = item.sender_address[0].street_name;
                            dmdwd.DetailAddress = item.sender_address[0].detail_address;
                            isFindAddress = true;
                            break;
                        }
                    }
                }
                // The comparison is strictly greater, so a quantity of 20 for 20 groups counts as
                // not enough.
                if (dmdwd.Quantity > orderCount)
                {
                    isEnough = true;
                }
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("获取抖音取号的发货地址报错，原因：" + ex.ToString());
            }
            return dmdwd;
        }

        /// <summary>
        /// 获取标准快递模板URL（抖音）
        /// </summary>
        /// <param name="waybilliiGetAndPrint"></param>
        /// <param name="errorMessage"></param>
        /// <returns></returns>
        private string GetDYStdTemplateUrl(IWaybilliiGetAndPrint waybilliiGetAndPrint, ref string errorMessage)
        {
            // Returns an empty string and sets errorMessage when no matching template is found;
            // GetTemplateUrl then returns false.
            string stdTemplatesUrl = string.Empty;
            try
            {
                PageSize pageSize = waybilliiGetAndPrint.PageSize;
                // The template list is fetched with the credentials of the first delivery: its
                // token when set, otherwise the shop id overload.
                DZMDWaybillDelivery dzmdDelivery = waybilliiGetAndPrint.OrderRelationship.GetFirstValue();
                LogisticsTemplatelistRequest request = new LogisticsTemplatelistRequest();
                LogisticsTemplatelistResponse response = null;
                if (!string.IsNullOrEmpty(dzmdDelivery.Token))
                {
                    response = ToolServer.MELLEDOR.Order.LogisticsTemplatelist(request, dzmdDelivery.Token);
                }
                else
                {
                    response = ToolServer.MELLEDOR.Order.LogisticsTemplatelist(request, dzmdDelivery.ShopId);
                }
                CommonUtil.Log.WriteLog("获取抖音组件模板url(标准模板)返回结果：" + response.Body);
                if (response == null || response.data == null || response.data.template_data == null || response.data.template_data.Count == 0)
                {
                    if (response != null)
                    {
                        errorMessage = "获取抖音组件模板url(标准模板)失败：" + response.message;
                    }
                }
                else
                {
                    // Only templates for the current CpCode are searched. FMPage6X4 takes the
                    // first template whose code contains 150, PageFangDaSecond10X15 the first with
                    // type 2, and every other size the first with type 1. The first hit ends both
                    // loops.
                    foreach (Template_data item in response.data.template_data)
                    {
                        if (item.logistics_code == waybilliiGetAndPrint.CpCode)
                        {
                            foreach (Template_infos templateInfo in item.template_infos)
                            {
                                if (pageSize == PageSize.FMPage6X4)
                                {
                                    if (!templateInfo.template_code.Contains("150"))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        stdTemplatesUrl = templateInfo.template_url;
                                        break;
                                    }
                                }
                                else if (pageSize == PageSize.PageFangDaSecond10X15)
                                {
                                    if (templateInfo.template_type != "2")
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        stdTemplatesUrl = templateInfo.template_url;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (templateInfo.template_type != "1")
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        stdTemplatesUrl = templateInfo.template_url;
                                        break;
                                    }
                                }
                            }
                            if (!string.IsNullOrEmpty(stdTemplatesUrl))
                            {
                                break;
                            }
                        }
                    }
                }
                // Every path that finds no URL ends here, so this generic text replaces the API
                // message set above.
                if (string.IsNullOrEmpty(stdTemplatesUrl))
                {
                    errorMessage = "获取抖音组件模板url(标准模板)失败";
                }
            }
            catch (Exception ex)
            {
                // An exception sets the message with the reason, and the returned URL stays empty.
                errorMessage = "获取抖音组件模板url(标准模板)报错，原因：" + ex.Message;
                CommonUtil.Log.WriteLog("获取抖音组件模板url(标准模板)报错，原因：" + ex.ToString());
            }
            return stdTemplatesUrl;
        }

        /// <summary>
        /// 获取自定义快递模板URL（抖音）
        /// </summary>
        /// <param name="cpCode"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        private string GetDYZdyTemplateUrl(string cpCode, PageSize pageSize, FontSize fontSize)
        {
            // Picks the custom-area template from a fixed table. fengwang has its own set; other
            // carriers first split on second-page size versus all others, then on font: Big,
            // Middle, Adaptive, and anything else Small.
            string cpCodeUrl = string.Empty;
            try
            {
                //丰网单独一个模板
                if (cpCode == "fengwang")
                {
                    if (fontSize == FontSize.Big)
                    {
                        cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/464808/1";
                    }
                    else if (fontSize == FontSize.Middle)
                    {
                        cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/465606/1";
                    }
                    else if (fontSize == FontSize.Adaptive)
                    {
                        // Adaptive templates have a non-ASCII path, so EscapeUriString
                        // percent-encodes it before it is put into the print document.
                        cpCodeUrl = Uri.EscapeUriString("http://print-templates.example/template/抖音丰网自定义区自适应字体.xml");
                    }
                    else
                    {
                        cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/464907/1";
                    }
                }
                else
                {
                    if (pageSize == PageSize.PageFangDaSecond10X15)
                    {
                        if (fontSize == FontSize.Big)
                        {
                            cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/444908/1";
                        }
                        else if (fontSize == FontSize.Middle)
                        {
                            cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/443615/1";
                        }
                        else if (fontSize == FontSize.Adaptive)
                        {
                            cpCodeUrl = Uri.EscapeUriString("http://print-templates.example/template/抖音二联自定义区自适应字体.xml");
                        }
                        else
                        {
                            cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/444810/1";
                        }
                    }
                    else
                    {
                        if (fontSize == FontSize.Big)
                        {
                            cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/444517/1";
                        }
                        else if (fontSize == FontSize.Middle)
                        {
                            cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/443414/1";
                        }
                        else if (fontSize == FontSize.Adaptive)
                        {
                            cpCodeUrl = Uri.EscapeUriString("http://print-templates.example/template/抖音一联自定义区自适应字体.xml");
                        }
                        else
                        {
                            cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/443816/1";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("获取抖音组件模板url(自定义模板)报错，" + ex.ToString());
            }
            return cpCodeUrl;
        }

        /// <summary>
        /// 获取标准快递模板URL（菜鸟）
        /// </summary>
        /// <param name="cpCode"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        private string GetCNTemplateUrl(string cpCode, PageSize pageSize)
        {
            // Fixed table of CNZJ standard templates. For shunfeng, the KDNShipType setting
            // chooses between two families, and in the 242 family only the 10x15, 6X4 and 7X4
            // sizes are mapped. Any other size there returns an empty URL, and an exception is
            // logged and also returns empty.
            string cpCodeUrl = string.Empty;
            try
            {
                if (cpCode == "shunfeng")
                {
                    string ZWDOwnerType = ConfigData.GetUserConfig("AppConfig", "KDNShipType", "SFKDNShipTypeValue", "");
                    //丰网
                    if (ZWDOwnerType == "242")
                    {
                        //兼容旧模板
                        if (pageSize == PageSize.DefaultPage10x15)
                        {
                            cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/415856/1";
                        }
                        else if (pageSize == PageSize.FMPage6X4)
                        {
                            cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/375304/1";
                        }
                        else if (pageSize == PageSize.FMPage7X4)
                        {
                            cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/375904/1";
                        }
                    }
                    else
                    {
                        if (pageSize == PageSize.DefaultPage10x15)
                        {
                            cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/390707/1";
                        }
                        //150*100的顺丰模板
                        if (pageSize == PageSize.FMPage6X4)
                        {
                            // For 6X4 and 7X4, the CaiNiaoShowFMLogo setting chooses between the
                            // logo variant and the plain variant.
                            if (ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoShowFMLogo", "") == "true")
                            {
                                cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/370419/1";
                            }
                            else
                            {
                                cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/280318/9";
                            }
                        }
                        else if (pageSize == PageSize.FMPage7X4)
                        {
                            if (ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoShowFMLogo", "") == "true")
                            {
                                cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/369923/1";
                            }
                            else
                            {
                                cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/280813/12";
                            }
                        }
                        else if (pageSize == PageSize.FMPage8X4)
                        {
                            cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/428952/2";
                        }
                        else
                        {
                            cpCodeUrl = "http://cloudprint.cainiao.com/template/isv/216145/2";
                        }
                    }
                }
                else
                {
                    // Non-shunfeng carriers share one template per size: second-page or default.
                    if (pageSize == PageSize.PageFangDaSecond10X15)
                    {
                        cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/437991/2";
                    }
                    else
                    {
                        cpCodeUrl = "http://cloudprint.cainiao.com/template/standard/437995/1";
                    }
                }
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("获取菜鸟组件的模板url报错，" + ex.ToString());
            }
            return cpCodeUrl;
        }

        /// <summary>
        /// 获取订单收件人信息
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="printToolEnum"></param>
        /// <param name="order"></param>
        /// <returns></returns>
        private Recipient GetRecipient(int sysId, PrintToolEnum printToolEnum, Bill_orders order)
        {
            // Builds the receiver fields that the create-order request and the print documents
            // use. Which name, mobile and detail address go in depends on the batch system, the
            // order system and the print tool.
            Recipient recipient = new Recipient();
            //省市区
            if (!string.IsNullOrEmpty(order.Receiverdistrict) && order.Receiverdistrict.Contains(" "))
            {
                // Receiverdistrict is read as space-separated parts: P C D gives Province P, City
                // C and District D, and any parts after the third are ignored. Without a space all
                // three stay null, and GetLogisticsNewCreateOrderRequest then skips the order.
                string[] provinceInfo = order.Receiverdistrict.Split(' ');
                for (int m = 0; m < provinceInfo.Length; m++)
                {
                    if (m == 0)
                    {
                        recipient.Province = provinceInfo[m];
                    }
                    else if (m == 1)
                    {
                        recipient.City = provinceInfo[m];
                    }
                    else if (m == 2)
                    {
                        recipient.District = provinceInfo[m];
                    }
                }
            }
            string itemStreeName = order.ReceiverStreeName;
            string itemAddress = order.Receiverstreetaddress.GetConvertStr();
            if (itemAddress.Contains(itemStreeName))
            {
                // When the street name occurs in the street address, only the text after its first
                // occurrence is kept; for example, S1 No.5 with street S1 leaves " No.5". An empty
                // street name leaves the address unchanged, because it is found at index 0.
                itemAddress = itemAddress.Substring(itemAddress.IndexOf(itemStreeName) + itemStreeName.Length, itemAddress.Length - itemAddress.IndexOf(itemStreeName) - itemStreeName.Length);
            }
            //街道
            recipient.Street = itemStreeName;

            //详细地址
            if (sysId == 0 && order.SysId != 50)
            {
                // Free-platform batches (SysId 0) with orders not from system 50 use the plain
                // address, name and mobile. Otherwise the encrypted value is used when it is
                // present and the tool is DYZJ, and the plain one when not.
                recipient.DetailAddress = itemAddress;
            }
            else
            {
                if (!string.IsNullOrEmpty(order.EncryptReceiverAddress) && printToolEnum == PrintToolEnum.DYZJ)
                {
                    recipient.DetailAddress = order.EncryptReceiverAddress;
                }
                else
                {
                    recipient.DetailAddress = itemAddress;
                }
            }

            //收件人姓名
            if (sysId == 0 && order.SysId != 50)
            {
                recipient.Name = order.Receivername;
            }
            else
            {
                if (!string.IsNullOrEmpty(order.EncryptReceiverName) && printToolEnum == PrintToolEnum.DYZJ)
                {
                    recipient.Name = order.EncryptReceiverName;
                }
                else
                {
                    recipient.Name = order.Receivername;
                }
            }

            //收件人电话
            if (sysId == 0 && order.SysId != 50)
            {
                recipient.Mobile = order.Receivermobile;
            }
            else
            {
                if (!string.IsNullOrEmpty(order.EncryptReceiverPhone) && printToolEnum == PrintToolEnum.DYZJ)
                {
                    recipient.Mobile = order.EncryptReceiverPhone;
                }
                else
                {
                    recipient.Mobile = order.Receivermobile;
                }
            }

            // Phone is always the plain value. The create-order request sends it only when Mobile
            // is empty.
            recipient.Phone = order.Receiverphone;
            return recipient;
        }

        /// <summary>
        /// Runs before the create-order call. It saves each order's current Logisticsno by order
        /// code for SaveData's number history, with the first occurrence winning, and stores the
        /// built request in a new GetParameterBeforeWaybill for GetWaybillNumber.
        /// </summary>
        internal bool AppendAPIJson(IWaybilliiGetAndPrint obj, Dictionary<string, List<Bill_orders>> obj1)
        {
            Dictionary<string, string> dicOldLogisticsNo = new Dictionary<string, string>();
            foreach (List<Bill_orders> item in obj1.Values)
            {
                foreach (Bill_orders order in item)
                {
                    if (!dicOldLogisticsNo.ContainsKey(order.Ordercode))
                    {
                        dicOldLogisticsNo.Add(order.Ordercode, order.Logisticsno);
                    }
                }
            }
            GetParameterBeforeWaybill waybyIIGetParameter = new GetParameterBeforeWaybill();
            waybyIIGetParameter.Request = GetLogisticsNewCreateOrderRequest(obj, obj1);
            waybyIIGetParameter.DicOldLogisticsNo = dicOldLogisticsNo;
            obj.WaybyIIGetParameter = waybyIIGetParameter;
            return true;
        }

        /// <summary>
        /// 获取取号请求参数（抖音）
        /// </summary>
        /// <param name="obj">取号打印信息</param>
        /// <param name="obj1">订单信息</param>
        /// <returns></returns>
        private LogisticsNewCreateOrderRequest GetLogisticsNewCreateOrderRequest(IWaybilliiGetAndPrint obj, Dictionary<string, List<Bill_orders>> obj1)
        {
            // Returns the request even when building fails part way. If an exception comes before
            // the order list is assigned, order_infos stays unset and GetWaybillNumber makes no
            // call.
            LogisticsNewCreateOrderRequest request = new LogisticsNewCreateOrderRequest();
            try
            {
                string sfPrintType = ConfigData.GetUserConfig("AppConfig", "SFPrint", "SFPrintType", "");
                // The sender, user_id and sender address come from the first order of the first
                // group, so the whole batch is sent with one sender.
                List<Bill_orders> bill_orders = obj1.GetFirstValue();
                request.logistics_code = obj.CpCode;

                //发件人地址
                Sys_shop sys_ShopInfo = ShopData.GetShopById(bill_orders[0].Shopid);
                // user_id is the shop's Appkey as a number, but only for a found system-50 shop
                // that has an Appkey; otherwise it is -1.
                if (sys_ShopInfo == null || string.IsNullOrEmpty(sys_ShopInfo.Appkey) || sys_ShopInfo.Sysid != 50)
                {
                    request.user_id = -1;
                }
                else
                {
                    request.user_id = DataConvert.ToInt(sys_ShopInfo.Appkey);
                }
                // The sender address comes from OrderRelationship for that first order's shop, as
                // chosen by VerifyNodeAddress, not from the consigner record.
                SenderInfo_Address senderInfo_Address = new SenderInfo_Address()
                {
                    country_code = "CHN",
                    province_name = obj.OrderRelationship[bill_orders[0].Shopid].Province,
                    city_name = obj.OrderRelationship[bill_orders[0].Shopid].City,
                    district_name = obj.OrderRelationship[bill_orders[0].Shopid].District,
                    street_name = obj.OrderRelationship[bill_orders[0].Shopid].Street,
                    detail_address = obj.OrderRelationship[bill_orders[0].Shopid].DetailAddress
                };
                //发件人
                SenderInfo_Contact senderInfo_Contact = new SenderInfo_Contact()
                {
                    name = obj.Consigner[bill_orders[0].Ordercode].Deliveryname
                };
                // The sender mobile is preferred, and the telephone is sent only when the mobile
                // is empty.
                if (!string.IsNullOrEmpty(obj.Consigner[bill_orders[0].Ordercode].Mobile))
                {
                    senderInfo_Contact.mobile = obj.Consigner[bill_orders[0].Ordercode].Mobile;
                }
                else
                {
                    senderInfo_Contact.phone = obj.Consigner[bill_orders[0].Ordercode].Telephone;
                }
                SenderInfo senderInfo = new SenderInfo()
                {
                    address = senderInfo_Address,
                    contact = senderInfo_Contact
                };
                //发件人
                request.sender_info = senderInfo;

                List<OrderInfos> orderInfos = new List<OrderInfos>();
                // Each group is re-sorted by Ordercode and written back into obj1; the keys are
                // copied first, so replacing values is allowed. The smallest code becomes
                // firstBillOrder and the order_id, which GetWaybillNumber and SaveResponseToCache
                // match returned numbers against.
                obj1.Keys.ToList().ForEach(ka =>
                {
                    obj1[ka] = obj1[ka].OrderBy(la => la.Ordercode).ToList();
                });
                foreach (var item in obj1.Values)
                {
                    Bill_orders firstBillOrder = item[0];
                    // Without isGetNew, groups whose first order already has IsPackage 1 are not
                    // requested again. GetWaybillNumber still returns them for printing.
                    if (!obj.isGetNew)
                    {
                        if (firstBillOrder.IsPackage == 1)
                        {
                            continue;
                        }
                    }
                    string packageOrderCode = string.Empty;
                    foreach (Bill_orders order in item)
                    {
                        packageOrderCode += order.Ordercode + ",";
                    }
                    packageOrderCode = packageOrderCode.Trim(',');

                    // order_id is the group's smallest order code. packageOrderCode joins all of
                    // the group's codes, but only for the tips below.
                    OrderInfos orderInfo = new OrderInfos()
                    {
                        //订单id
                        order_id = firstBillOrder.Ordercode
                    };

                    // With split printing and isGetNew, a new package id is requested: the sum of
                    // the PrintIndex values of the order's split records, plus one. For example,
                    // records with 1 and 2 give 4. Without records, a comma-separated number
                    // history gives its entry count plus six, so a,b gives 8; a single number or
                    // none gives 1.
                    if (obj.IsSplit)
                    {
                        if (obj.isGetNew)
                        {
                            int npumber = 0;
                            IList<Bill_SplitRecord> splitRecords = SplitRecordService.GetSplitRecordList(firstBillOrder.Ordercode, "MELLEDOR");
                            if (splitRecords != null && splitRecords.Count > 0)
                            {
                                foreach (Bill_SplitRecord spl in splitRecords)
                                {
                                    npumber += spl.PrintIndex;
                                }
                            }
                            else
                            {
                                Bill_LogisticsNoCounts logisticsNoCount = CaiNiaoService.GetLogisticsNoCount(firstBillOrder.Ordercode, obj.SysId);
                                if (logisticsNoCount != null && logisticsNoCount.LogisticsNo.Contains(","))
                                {
                                    npumber = logisticsNoCount.LogisticsNo.Split(',').Length + 5;
                                }
                            }

                            firstBillOrder.SplitNums = 1;
                            firstBillOrder.IsSplitPrinted = 1;
                            firstBillOrder.SplitPackageId = npumber + 1;

                        }
                        //包裹id
                        if (!string.IsNullOrEmpty(DataConvert.ToString(firstBillOrder.SplitPackageId)))
                        {
                            // pack_id is SplitPackageId as text, because SaveResponseToCache
                            // matches the returned pack_id against that same text.
                            orderInfo.pack_id = DataConvert.ToString(firstBillOrder.SplitPackageId);
                        }
                        // The total package count is sent only in GetMore mode and only when
                        // SplitNums is nonzero.
                        if (sfPrintType == "GetMore" && firstBillOrder.SplitNums != 0)
                        {
                            orderInfo.total_pack_count = DataConvert.ToString(firstBillOrder.SplitNums);
                        }
                    }

                    // Value-added services from GetDYService become service_list entries, each
                    // holding a code and a value. An empty or null dictionary sends none.
                    Dictionary<string, string> dicServices = PrintCommonPresenter.GetDYService(obj.CpCode, firstBillOrder.Payment, firstBillOrder.Payacounttype, obj.SysId);
                    if (dicServices != null)
                    {
                        List<OrderInfos_ServiceList> serviceList = new List<OrderInfos_ServiceList>();
                        foreach (var key in dicServices.Keys)
                        {
                            OrderInfos_ServiceList service = new OrderInfos_ServiceList();
                            service.service_code = key;
                            service.service_value = dicServices[key];
                            serviceList.Add(service);
                        }
                        if (serviceList != null && serviceList.Count > 0)
                        {
                            orderInfo.service_list = serviceList;
                        }
                    }

                    // A group without a recipient, or without province, city, district or detail
                    // address, is skipped with a tip and gets no number.
                    if (obj.Recipient[firstBillOrder.Ordercode] == null)
                    {
                        obj.SetFormTips("订单编号为：" + packageOrderCode + "的订单获取收件人信息失败");
                        continue;
                    }
                    if (string.IsNullOrEmpty(obj.Recipient[firstBillOrder.Ordercode].Province) || string.IsNullOrEmpty(obj.Recipient[firstBillOrder.Ordercode].City) || string.IsNullOrEmpty(obj.Recipient[firstBillOrder.Ordercode].District) || string.IsNullOrEmpty(obj.Recipient[firstBillOrder.Ordercode].DetailAddress))
                    {
                        obj.SetFormTips("订单编号为：" + packageOrderCode + "的订单未获取到收件人地址");
                        continue;
                    }

                    OrderInfos_ReceiverInfo_Address receiverInfo_Address = new OrderInfos_ReceiverInfo_Address()
                    {
                        country_code = "CHN",
                        province_name = obj.Recipient[firstBillOrder.Ordercode].Province,
                        city_name = obj.Recipient[firstBillOrder.Ordercode].City,
                        district_name = obj.Recipient[firstBillOrder.Ordercode].District,
                        street_name = obj.Recipient[firstBillOrder.Ordercode].Street,
                        detail_address = obj.Recipient[firstBillOrder.Ordercode].DetailAddress
                    };
                    OrderInfos_ReceiverInfo_contact receiverInfo_contact = new OrderInfos_ReceiverInfo_contact()
                    {
                        name = obj.Recipient[firstBillOrder.Ordercode].Name
                    };

                    // The receiver mobile is preferred, and Phone is used only when the mobile is
                    // empty.
                    if (!string.IsNullOrEmpty(obj.Recipient[firstBillOrder.Ordercode].Mobile))
                    {
                        receiverInfo_contact.mobile = obj.Recipient[firstBillOrder.Ordercode].Mobile;
                    }
                    else
                    {
                        receiverInfo_contact.phone = obj.Recipient[firstBillOrder.Ordercode].Phone;
                    }
                    OrderInfos_ReceiverInfo receiverInfo = new OrderInfos_ReceiverInfo()
                    {
                        address = receiverInfo_Address,
                        contact = receiverInfo_contact
                    };
                    //收件人
                    orderInfo.receiver_info = receiverInfo;

                    List<OrderInfos_Items> items = new List<OrderInfos_Items>();
                    //物品
                    foreach (Bill_orders bill_order in item)
                    {
                        //商品名称过长时截断
                        if (!string.IsNullOrEmpty(bill_order.Productname) && bill_order.Productname.Length > 100)
                        {
                            // Product names longer than 100 characters are cut to 99 on the order
                            // object itself, so later print data also sees the shorter name; a
                            // 150-character name becomes 99.
                            bill_order.Productname = bill_order.Productname.Substring(0, 99);
                        }
                        // An empty product name gets a placeholder, and a count of zero or less is
                        // sent as 1.
                        OrderInfos_Items orderInfos_items = new OrderInfos_Items()
                        {
                            item_name = string.IsNullOrEmpty(bill_order.Productname) ? "云店商品" : bill_order.Productname,
                            //物品数量
                            item_count = bill_order.Nums <= 0 ? 1 : bill_order.Nums
                        };
                        items.Add(orderInfos_items);
                    }
                    orderInfo.items = items;

                    // shunfeng reads the product type from KDNShipType (default 1) and the pay
                    // method from KDNPayType (default 1). pay_method is sent only when the setting
                    // converts to a nonzero number. jd maps its configured transport type through
                    // ProductTypeGetter.
                    if (obj.CpCode == "shunfeng")
                    {
                        string productType = ConfigData.GetUserConfig("AppConfig", "KDNShipType", "SFKDNShipTypeValue", "");
                        if (!string.IsNullOrEmpty(productType))
                        {
                            orderInfo.product_type = productType;
                        }
                        else
                        {
                            orderInfo.product_type = "1";
                        }

                        string payType = ConfigData.GetUserConfig("AppConfig", "KDNPayType", "SFKDNPayTypeValue", "");
                        if (string.IsNullOrEmpty(payType))
                        {
                            payType = "1";
                        }
                        if (DataConvert.ToInt(payType) != 0)
                        {
                            orderInfo.pay_method = DataConvert.ToInt(payType);
                        }
                    }
                    else if (obj.CpCode == "jd")
                    {
                        string productType = ConfigData.GetUserConfig("AppConfig", "TBService", "JDTBServiceTransPortTypeValue", "");
                        if (!string.IsNullOrEmpty(productType))
                        {
                            orderInfo.product_type = ProductTypeGetter.GetJDProductTypeToDY(DataConvert.ToInt(productType));
                        }
                    }

                    // The buyer message goes to remark only when present.
                    if (!string.IsNullOrEmpty(firstBillOrder.Buyermessage))
                    {
                        orderInfo.remark = firstBillOrder.Buyermessage;
                    }
                    orderInfos.Add(orderInfo);
                }
                request.order_infos = orderInfos;
                //订单发起渠道
                if (obj.SysId == 50)
                {
                    // order_channel is 1 for system-50 batches and 54 for all others.
                    request.order_channel = "1";
                }
                else
                {
                    request.order_channel = "54";
                }
                // Logs the request as one JSON-like line; the sender and order lists are
                // serialised with Json.NET.
                CommonUtil.Log.WriteLog("抖音电子面单取号参数：{\"logistics_code\":\"" + request.logistics_code + "\",\"user_id\":\"" + request.user_id + "\",\"sender_info\":" + Newtonsoft.Json.JsonConvert.SerializeObject(request.sender_info) + ",\"order_infos\":" + Newtonsoft.Json.JsonConvert.SerializeObject(request.order_infos) + ",\"order_channel\":\"" + request.order_channel + "\"}");
            }
            catch (Exception ex)
            {
                // The exception is logged in full, while the tip gives only a short message.
                CommonUtil.Log.WriteLog("获取取号请求参数报错，" + ex.ToString());
                obj.SetFormTips("获取取号请求参数报错");
            }
            return request;
        }

        /// <summary>
        /// Copies the numbers from the create-order response onto the matching orders in obj1 and
        /// adds GetMore sub-numbers as extra groups. It returns true even when the response has no
        /// ebill infos.
        /// </summary>
        internal bool SaveResponseToCache(IWaybilliiGetAndPrint obj, Dictionary<string, List<Bill_orders>> obj1)
        {
            try
            {
                // The delivery of the first group's shop supplies MailID, which is stored on every
                // numbered order as PrintedShopId.
                DZMDWaybillDelivery dzmdDelivery = obj.OrderRelationship[obj1.GetFirstValue()[0].Shopid];
                LogisticsNewCreateOrderResponse response = (obj.WaybyIIGetParameter as GetParameterBeforeWaybill).Response;
                if (response != null && response.data != null && response.data.ebill_infos != null)
                {
                    List<Bill_orders> orders = new List<Bill_orders>();
                    // Every returned number is looked for in every group. Find gives the first
                    // matching order of a group, or null when the group has none.
                    foreach (Ebill_Infos ebillInfos in response.data.ebill_infos)
                    {
                        foreach (List<Bill_orders> itemBill_Orders in obj1.Values)
                        {
                            Bill_orders itemBill_Order = new Bill_orders();
                            //拼接SplitPackageId完整进行单个订单多个包裹配对
                            if (obj.IsSplit)
                            {
                                // With split printing, both the order code and pack_id must match,
                                // so each package of a split order lines up with its own number.
                                // Without split printing the order code alone decides.
                                itemBill_Order = itemBill_Orders.Find((p => p.Ordercode == ebillInfos.order_id && DataConvert.ToString(p.SplitPackageId) == ebillInfos.pack_id));
                            }
                            else
                            {
                                itemBill_Order = itemBill_Orders.Find((p => p.Ordercode == ebillInfos.order_id));
                            }
                            if (itemBill_Order != null)
                            {
                                string sfstatus = ConfigData.GetUserConfig("AppConfig", "SFPrint", "SFPrintType", "");
                                // IsSplitPrinted becomes 2 in GetMore mode, 1 for other split
                                // printing and 0 without split printing.
                                if (obj.IsSplit)
                                {
                                    if (sfstatus == "GetMore")
                                    {
                                        itemBill_Order.IsSplitPrinted = 2;
                                    }
                                    else
                                    {
                                        itemBill_Order.IsSplitPrinted = 1;
                                    }
                                }
                                else
                                {
                                    itemBill_Order.IsSplitPrinted = 0;
                                }
                                // PrintedShopId is later used by GetMELLEDORAppendJsonByDY and
                                // CancelDYWaybill to find the credentials the number was taken
                                // with.
                                itemBill_Order.PrintedShopId = DataConvert.ToInt(dzmdDelivery.MailID);
                                itemBill_Order.Logisticsno = ebillInfos.track_no;
                                itemBill_Order.PackageCenterCode = ebillInfos.package_center_code;
                                itemBill_Order.PackageCenterName = ebillInfos.package_center_name;
                                itemBill_Order.KcSaleCheckCode = ebillInfos.package_center_code + "," + ebillInfos.package_center_name;
                                itemBill_Order.RouteCode = ebillInfos.sort_code;
                                itemBill_Order.KcSaleCheckInCode = ebillInfos.sort_code;
                                itemBill_Order.ShortAddress = ebillInfos.short_address_code;
                                itemBill_Order.ExtraResp = ebillInfos.extra_resp;
                                // IsPackage 1 marks orders numbered through isGetNew. Such groups
                                // are not requested again on a later run without isGetNew.
                                if (obj.isGetNew)
                                {
                                    itemBill_Order.IsPackage = 1;
                                }
                                else
                                {
                                    itemBill_Order.IsPackage = 0;
                                }
                                //打印结果处理
                                if (itemBill_Orders.Count > 1)
                                {
                                    // The group's other orders receive the numbered order's data
                                    // through GetBill, so one number covers the whole group.
                                    for (int l = 1; l < itemBill_Orders.Count; l++)
                                    {
                                        PrintCommonPresenter.GetBill(itemBill_Orders[l], itemBill_Order, itemBill_Order.PrintedShopId);
                                    }
                                }

                                //处理分拆后的数据
                                if (obj.IsSplit && sfstatus == "GetMore")
                                {
                                    // In GetMore mode, each comma-separated sub-number becomes a
                                    // clone of the numbered order with IsSplitPrinted 3 and that
                                    // sub-number; S1,S2 yields two clones.
                                    if (!string.IsNullOrEmpty(ebillInfos.sub_waybill_codes))
                                    {
                                        string[] subCodeInfos = ebillInfos.sub_waybill_codes.Split(',');
                                        if (subCodeInfos.Length > 0)
                                        {
                                            //已打印状态默认为3，表示还有未走打单的物理单号，视为以可打印状态看待，但这些单号是已经取走过的，打印服务要特殊处理
                                            foreach (var subCode in subCodeInfos)
                                            {
                                                Bill_orders waitPrintorder = itemBill_Order.Clone();
                                                waitPrintorder.IsSplitPrinted = 3;
                                                waitPrintorder.Logisticsno = subCode;
                                                orders.Add(waitPrintorder);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Clones are added only after both loops end, because adding to obj1 while
                    // iterating obj1.Values would throw. Each clone goes in as its own group under
                    // a new GUID key, so later hooks that walk obj1 see it as a separate group.
                    if (orders.Count > 0)
                    {
                        foreach (Bill_orders order in orders)
                        {
                            List<Bill_orders> packageOrder = new List<Bill_orders>();
                            packageOrder.Add(order);
                            obj1.Add(obj.GetGuid(), packageOrder);
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // An exception returns false with a tip, while orders updated before it keep their
                // new values.
                CommonUtil.Log.WriteLog("设置缓存信息报错，" + ex.ToString());
                obj.SetFormTips("设置缓存信息报错，" + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// DYZJ only. Fetches the signature and encrypted print data for each group, using the
        /// first order's number and the first group's picking credentials, and stores them on the
        /// orders for GetDYRequestData.
        /// </summary>
        internal bool GetCipherText(IWaybilliiGetAndPrint obj, Dictionary<string, List<Bill_orders>> obj1)
        {
            try
            {
                DZMDWaybillDelivery dzmdDelivery = obj.OrderRelationship[obj1.GetFirstValue()[0].Shopid];
                foreach (List<Bill_orders> bill_Orders in obj1.Values)
                {
                    string sign = string.Empty;
                    string encryptedData = string.Empty;
                    GetLogisticsWaybillApplyResponse(obj.CpCode, bill_Orders[0].Logisticsno, dzmdDelivery.Token, dzmdDelivery.ShopId, ref sign, ref encryptedData);
                    // A failure is shown as a tip and written to ErrorMsg on the group's orders
                    // from the second one on. The group stays in obj1, and AppendPrintJson later
                    // skips it because EncryptedData is empty.
                    if (string.IsNullOrEmpty(encryptedData) || string.IsNullOrEmpty(sign))
                    {
                        string errorMsg = "运单号" + bill_Orders[0].Logisticsno + "获取密文失败";
                        for (int m = 1; m < bill_Orders.Count; m++)
                        {
                            bill_Orders[m].ErrorMsg = errorMsg;
                        }
                        obj.SetFormTips(errorMsg);
                    }
                    else
                    {
                        // Every order in the group shares one signature and data pair, because the
                        // group prints as one document.
                        for (int n = 0; n < bill_Orders.Count; n++)
                        {
                            bill_Orders[n].Signature = sign;
                            bill_Orders[n].EncryptedData = encryptedData;
                        }
                    }
                }

                // Returns true even when some groups failed; only an exception returns false.
                return true;
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("获取打印数据报错，原因：" + ex.ToString());
                obj.SetFormTips("获取打印数据报错，原因：" + ex.Message.ToString());
                return false;
            }
        }

        internal bool SaveOrderToDB(IWaybilliiGetAndPrint obj, Dictionary<string, List<Bill_orders>> obj1)
        {
            foreach (List<Bill_orders> item in obj1.Values)
            {
                // UpdateOrderLogisticNo persists each group's numbers under the batch system.
                CaiNiaoService.UpdateOrderLogisticNo(obj.SysId, item);
                if (obj.IsShare)
                {
                    // 获取要分享的店铺
                    string shareId = ConfigData.GetUserConfig("AppConfig", "DYShare", obj.Template.Shipcompanyid + "ShareIdValue", "");
                    // In share mode, a usage record is built per group from its first order. It
                    // holds the share id for the template's company, the number, the current time
                    // and the recipient's region, and it is concatenated as text rather than
                    // serialised.
                    string temp = "{\"ShareId\":\"" + shareId + "\",\"SharePrintList\":[{\"Code\":\"" + item[0].Logisticsno +
                    "\",\"PrintTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                    "\",\"Province\":\"" + obj.Recipient[item[0].Ordercode].Province +
                    "\",\"City\":\"" + obj.Recipient[item[0].Ordercode].City +
                    "\",\"Area\":\"" + obj.Recipient[item[0].Ordercode].District +
                    "\",\"Street\":\"" + obj.Recipient[item[0].Ordercode].Street +
                    "\",\"DetailAddress\":\"" + item[0].Receiverstreetaddress +
                    "\"}]}";
                    //上传分享数据到服务端
                    if (!string.IsNullOrEmpty(GetResponse.UploadSharePrint(temp)))
                    {
                        // When UploadSharePrint returns a non-empty string, the record text is
                        // kept through InsertOrUpdate. UploadShareDData later calls UploadShare on
                        // the same service.
                        Bill_tempDZMDShareUseLog tempDZMDShareUseLog = new Bill_tempDZMDShareUseLog();
                        tempDZMDShareUseLog.shareInfo = temp;
                        this.TempDZMDShareUseLogService.InsertOrUpdate(tempDZMDShareUseLog);
                    }
                }
            }
            // SaveData then writes the split records, the number history and the usage counts for
            // the orders in obj1.
            SaveData(obj, obj1);
            return true;
        }

        /// <summary>
        /// 获取电子面单的密文
        /// </summary>
        /// <param name="cpCode">承运商（顺丰，京东）</param>
        /// <param name="trackNo">运单号</param>
        /// <param name="token">取号店铺授权码</param>
        /// <param name="shopId">取号店铺ID</param>
        /// <param name="sign">返回的验签</param>
        /// <param name="encryptedData">返回的密文数据</param>
        private void GetLogisticsWaybillApplyResponse(string cpCode, string trackNo, string token, int shopId, ref string sign, ref string encryptedData)
        {
            // Asks for print data for one number. sign and encryptedData are set only when the
            // first returned info has the same track number; otherwise they keep their incoming
            // values, which GetCipherText passes as empty. Exceptions are logged and swallowed.
            try
            {
                LogisticsWaybillApplyRequest request = new LogisticsWaybillApplyRequest()
                {
                    waybill_applies = new List<Waybill_Apply>()
                {
                    new Waybill_Apply()
                    {
                        logistics_code=cpCode,
                        track_no=trackNo
                    }
                }
                };
                CommonUtil.Log.WriteLog("获取打印数据请求参数：{\"waybill_applies\":" + Newtonsoft.Json.JsonConvert.SerializeObject(request.waybill_applies) + "}");
                // RepeatCallInterface tries up to three times, and its last response is examined
                // here.
                LogisticsWaybillApplyResponse response = RepeatCallInterface(request, token, shopId);
                if (response == null || response.data == null || response.data.waybill_infos == null || response.data.waybill_infos.Count == 0)
                {
                    if (response != null)
                    {
                        CommonUtil.Log.WriteLog("获取打印数据错误，返回结果：" + response.Body);
                    }
                }
                else
                {
                    Waybill_info info = response.data.waybill_infos[0];
                    if (info != null && info.track_no == trackNo)
                    {
                        sign = info.sign;
                        encryptedData = info.print_data;
                    }
                }
                CommonUtil.Log.WriteLog("获取打印数据成功，返回结果：" + response.Body);
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("获取密文数据报错，" + ex.ToString());
            }
        }

        /// <summary>
        /// 调用取打印数据重复调用算法
        /// </summary>
        /// <param name="request"></param>
        /// <param name="token"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        private LogisticsWaybillApplyResponse RepeatCallInterface(LogisticsWaybillApplyRequest request, string token, int shopId)
        {
            LogisticsWaybillApplyResponse response = new LogisticsWaybillApplyResponse();
            // Up to three attempts. A response with waybill infos ends the loop after a 50 ms
            // pause; otherwise the body is logged and the thread sleeps 100 ms before the next
            // try. The last response is returned whether it succeeded or not.
            for (int i = 0; i < 3; i++)
            {
                // DoEvents lets the calling thread process pending window messages between the
                // blocking calls.
                Application.DoEvents();
                // The token is preferred, and the shop id overload is used only when the token is
                // empty.
                if (!string.IsNullOrEmpty(token))
                {
                    response = ToolServer.MELLEDOR.Order.LogisticsWaybillApply(request, token);
                }
                else
                {
                    response = ToolServer.MELLEDOR.Order.LogisticsWaybillApply(request, shopId);
                }
                if (response != null)
                {
                    if (response.data != null && response.data.waybill_infos != null && response.data.waybill_infos.Count > 0)
                    {
                        Thread.Sleep(50);
                        break;
                    }
                    CommonUtil.Log.WriteLog("获取打印数据错误，返回结果：" + response.Body);
                }
                Thread.Sleep(100);
            }
            return response;
        }

        /// <summary>
        /// 设置分拆记录、获取的地址集合
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="obj1"></param>
        public void SaveData(IWaybilliiGetAndPrint obj, Dictionary<string, List<Bill_orders>> obj1)
        {
            // Writes per-order records after numbering: a split record per order code and number,
            // a number history when split printing, and a waybill count entry. An exception stops
            // the remaining orders and is shown as a tip.
            try
            {
                GetParameterBeforeWaybill getParameterBeforeWaybill = (obj.WaybyIIGetParameter as GetParameterBeforeWaybill);

                foreach (List<Bill_orders> item in obj1.Values)
                {
                    foreach (Bill_orders order in item)
                    {
                        //分拆**********************************************************************************
                        #region 保存分拆的相关信息
                        Bill_SplitRecord splitRecord = SplitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "MELLEDOR");
                        // A split record is created only the first time a given order code and
                        // number pair is seen. With split printing, PrintIndex holds
                        // SplitPackageId, the value that GetLogisticsNewCreateOrderRequest sums
                        // for the next package id; otherwise it is 0.
                        if (splitRecord == null)
                        {
                            //第一次走这里
                            splitRecord = new Bill_SplitRecord();
                            splitRecord.OrderCode = order.Ordercode;
                            splitRecord.WaybillCode = order.Logisticsno;
                            splitRecord.PrintType = "MELLEDOR";
                            if (obj.IsSplit)
                            {
                                splitRecord.IsSplitPrinted = order.IsSplitPrinted;
                                splitRecord.IsSinglePrinted = 0;
                                splitRecord.PrintIndex = order.SplitPackageId;
                            }
                            else
                            {
                                splitRecord.IsSplitPrinted = 0;
                                splitRecord.IsSinglePrinted = 1;
                                splitRecord.PrintIndex = 0;
                            }
                            splitRecord.CreateTime = DateTime.Now;
                            SplitRecordService.InsertOrUpdate(splitRecord);
                        }
                        // Split printing keeps a comma-separated number history per order. An
                        // existing history gets the number appended unless it already contains it
                        // as text.
                        if (obj.IsSplit)
                        {
                            Bill_LogisticsNoCounts logisticsNoCounts = CaiNiaoService.GetLogisticsNoCount(order.Ordercode, obj.SysId);
                            if (logisticsNoCounts != null)
                            {
                                if (logisticsNoCounts.LogisticsNo.IndexOf(order.Logisticsno) < 0)
                                {
                                    logisticsNoCounts.LogisticsNo = logisticsNoCounts.LogisticsNo + "," + order.Logisticsno;
                                }
                            }
                            else
                            {
                                logisticsNoCounts = new Bill_LogisticsNoCounts();
                                logisticsNoCounts.ShopId = order.Shopid;
                                logisticsNoCounts.ShopName = order.SellShopName;
                                logisticsNoCounts.OrderCode = order.Ordercode;
                                logisticsNoCounts.ShopName = "抖音";
                                // A new history starts from the number AppendAPIJson saved. The
                                // same number as the new one gives A1, a different one gives
                                // A1,B2, and an empty one gives only the new number.
                                if (getParameterBeforeWaybill.DicOldLogisticsNo.ContainsKey(order.Ordercode))
                                {
                                    string oldLogisticsNo = getParameterBeforeWaybill.DicOldLogisticsNo[order.Ordercode];
                                    if (!string.IsNullOrEmpty(oldLogisticsNo))
                                    {
                                        if (order.Logisticsno == oldLogisticsNo)
                                        {
                                            logisticsNoCounts.LogisticsNo = oldLogisticsNo;
                                        }
                                        else if (!string.IsNullOrEmpty(oldLogisticsNo))
                                        {
                                            logisticsNoCounts.LogisticsNo = oldLogisticsNo + "," + order.Logisticsno;
                                        }
                                        else
                                        {
                                            logisticsNoCounts.LogisticsNo = order.Logisticsno;
                                        }
                                    }
                                    else
                                    {
                                        logisticsNoCounts.LogisticsNo = order.Logisticsno;
                                    }
                                }

                            }
                            // Modifytime is refreshed on every save, whether or not the history
                            // text changed.
                            logisticsNoCounts.Modifytime = DateTime.Now;
                            CaiNiaoService.InsertOrUpdateLogisticNoCount(logisticsNoCounts, obj.SysId);
                        }
                        #endregion

                        // Each order is counted with a quantity of 1 in the waybill count record.
                        this.PrintCommonPresenter.SaveWaybillCountRecord(order, obj.SysId, "抖音电子面单接口", 1);
                    }
                }

            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("保存相关表报错，原因：" + ex.ToString());
                obj.SetFormTips("保存相关表报错，原因：" + ex.Message.ToString());
            }
        }

        /// <summary>
        /// Builds one print command covering the groups being printed and stores it together with
        /// the records to save. Returns false when no group produced a document, and in that case
        /// PrintData is not set.
        /// </summary>
        internal bool AppendPrintJson(IWaybilliiGetAndPrint obj, IDictionary<int, List<Bill_orders>> obj1)
        {
            string printData = string.Empty;
            string reqData = string.Empty;

            // uid becomes the command's requestID, and taskid comes from PrintCommonService.
            string uid = obj.GetGuid();
            int taskid = PrintCommonService.GetTaskID();

            //保存
            GetParameterBeforePrint parameterBeforeInterface = new GetParameterBeforePrint();
            // A fresh parameter is stored before the loop because GetCNRequestData and
            // GetDYRequestData read PrintDataParameter and add the printed orders to its
            // UpdateOrderList.
            parameterBeforeInterface.PrintSaveList = new List<PrintInfoSaveEntity>();
            parameterBeforeInterface.UpdateOrderList = new List<Bill_orders>();
            obj.PrintDataParameter = parameterBeforeInterface;

            foreach (List<Bill_orders> item in obj1.Values)
            {
                string DocumentData = string.Empty;
                //获取请求字符串
                switch (obj.PrintToolEnum)
                {
                    case PrintToolEnum.CNZJ:
                        DocumentData = GetCNRequestData(obj, item);
                        break;
                    case PrintToolEnum.DYZJ:
                        // A DYZJ group without encrypted data produces no document. When not
                        // previewing, its orders are still recorded below, with empty PrintData.
                        if (string.IsNullOrEmpty(item[0].EncryptedData))
                        {
                            CommonUtil.Log.WriteLog("运单号：" + item[0].Logisticsno + "没有密文数据");
                        }
                        else
                        {
                            DocumentData = GetDYRequestData(obj, item);
                        }
                        break;
                }
                // Documents are joined with commas, and the trailing comma is trimmed when the
                // command is built.
                if (!string.IsNullOrEmpty(DocumentData))
                {
                    reqData = reqData + DocumentData + ",";
                }

                // Print records are kept only for real printing, one per order with the group's
                // document. The reply handlers remove the records of failed numbers, and
                // CallbackOnMessage inserts the rest.
                if (!obj.IsPreview)
                {
                    foreach (Bill_orders user in item)
                    {
                        // Products are loaded per order from the database so the saved record
                        // carries them.
                        IList<Bill_product> products = CaiNiaodao.GetBillOrderProducts(obj.SysId, user.Id);
                        PrintInfoSaveEntity waybill = new PrintInfoSaveEntity()
                        {
                            BillOrder = user,
                            BillProductList = products,
                            PrintTool = DataConvert.ToString(obj.PrintToolEnum),
                            Source = DZMDGetter.GetDZMDType(obj.DZMDEnum),
                            Width = obj.PageSize.GetWidth(),
                            Height = obj.PageSize.GetHeight(),
                            PrintData = DocumentData
                        };
                        parameterBeforeInterface.PrintSaveList.Add(waybill);
                    }
                }
            }
            if (string.IsNullOrEmpty(reqData.Trim(',')))
            {
                return false;
            }
            // preview is written as lowercase true or false, and the printer name goes through
            // ConvertJsons.
            printData = "{\"cmd\":\"print\",\"requestID\":\"" + uid + "\",\"verson\":\"1.0\",\"task\":{\"taskID\":\"" + taskid + "\",\"preview\":" + DataConvert.ToString(obj.IsPreview).ToLower() + ",\"printer\":\"" + PrintCommonService.ConvertJsons(obj.Printer) + "\",\"notifyType\":[\"render\"],\"documents\":[" + reqData.Trim(',') + "]}}";
            CommonUtil.Log.WriteLog("打印电子面单，用于查看错误：" + printData);

            //变更状态
            GetParameterBeforePrint parameterBeforePrint = (GetParameterBeforePrint)obj.PrintDataParameter;
            parameterBeforePrint.PrintData = printData;
            obj.PrintDataParameter = parameterBeforePrint;
            return true;
        }

        /// <summary>
        /// Builds one CNZJ document for a group from its first order; the other orders only add to
        /// the product text and the trade time. Returns empty on an exception.
        /// </summary>
        private string GetCNRequestData(IWaybilliiGetAndPrint obj, IList<Bill_orders> billOrderList)
        {
            //one order one printData
            string printData = string.Empty;
            try
            {
                int irow = 0;
                bool isZdyQuantifier = false;
                //商品
                string productCount = string.Empty;
                //总计数量
                string zdyItemInfo = string.Empty;
                string pageIndex = string.Empty;
                string tradeTime = string.Empty;
                Dictionary<string, string> dicOrderSkuValue = new Dictionary<string, string>();
                GetParameterBeforePrint parameterBeforePrint = (GetParameterBeforePrint)obj.PrintDataParameter;
                Bill_orders billOrder = billOrderList[0];
                //取自定义打印内容
                PrintZdyDataService printZdyDataService = new PrintZdyDataService(CaiNiaodao);
                // Free text is stored per template id in two settings, PrintText and PrintText2.
                string configText = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", obj.Template.Id + "PrintText", "");
                string configText_2 = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", obj.Template.Id + "PrintText2", "");
                //取单商品自定义项设置的值
                string cnPrintPrdInfo = obj.Template.CNPrintPrdInfo;
                // The template's CNPrintPrdInfo selects custom items, falling back to PrdInfo.
                // With neither, no product text, page number or trade time is produced, and
                // PrintText2 is not added to the free text.
                if (string.IsNullOrEmpty(cnPrintPrdInfo))
                {
                    cnPrintPrdInfo = obj.Template.PrdInfo;
                }
                if (!string.IsNullOrEmpty(cnPrintPrdInfo))
                {
                    int quantifierCount = 0; ;
                    // GetzdyValue returns the product text and reports a quantity total through
                    // quantifierCount. The total line is shown only when the unit flag is set and
                    // the total is positive.
                    productCount = printZdyDataService.GetzdyValue(billOrderList, cnPrintPrdInfo, obj.SysId, obj.OrderItemSplitDic, dicOrderSkuValue, ref quantifierCount, ref isZdyQuantifier, ref irow);
                    if (isZdyQuantifier && quantifierCount > 0)
                    {
                        zdyItemInfo = "总计：" + quantifierCount + PrintCommonService.GetOrSetZdyQuantifier;
                    }

                    // A PrintPage item adds the order's page index against OrderTotalCount.
                    if (cnPrintPrdInfo.IndexOf("PrintPage") >= 0)
                    {
                        pageIndex = "当前第" + billOrder.PrintPageIndex + "页，总共：" + obj.OrderTotalCount + "页";
                    }
                    // A CreateTime item shows the earliest trade time in the group. A time
                    // formatted with the year 0001, the DateTime default, is cleared.
                    if (cnPrintPrdInfo.Contains("CreateTime"))
                    {
                        if (billOrderList.Count > 1)
                        {
                            foreach (Bill_orders currentOrder in billOrderList)
                            {
                                if (string.IsNullOrEmpty(tradeTime))
                                {
                                    tradeTime = currentOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    if (currentOrder.Tradetime < DataConvert.ToDateTime(tradeTime))
                                    {
                                        tradeTime = currentOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                                    }
                                }
                            }
                        }
                        else
                        {
                            tradeTime = billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (tradeTime.Contains("0001"))
                        {
                            tradeTime = "";
                        }
                    }

                    // The two free texts are joined with a semicolon when both exist.
                    if (!string.IsNullOrEmpty(configText_2))
                    {
                        if (!string.IsNullOrEmpty(configText))
                        {
                            configText = configText + ";" + configText_2;
                        }
                        else
                        {
                            configText = configText + configText_2;
                        }
                    }

                }
                foreach (Bill_orders order in billOrderList)
                {
                    //订单改为已打印快递单
                    order.Islogisticsprinted = 1;
                    // Orders are marked as printed and queued in UpdateOrderList. The reply
                    // handlers match them by Logisticsno to raise PrintCount.
                    parameterBeforePrint.UpdateOrderList.Add(order);
                }

                if (obj.CpCode == "shunfeng")
                {
                    // These two builders take their middle arguments in different orders.
                    // GetMELLEDORAppendJsonByCN's parameter names are swapped compared with what is
                    // passed, so check the positions before changing either one.
                    printData = GetSFAppendJson(obj, billOrder, zdyItemInfo, productCount, configText, tradeTime, pageIndex);
                }
                else
                {
                    // Non-shunfeng carriers get the generic document built against
                    // StdtemplatesUrl.
                    printData = GetMELLEDORAppendJsonByCN(obj, billOrder, zdyItemInfo, productCount, configText, tradeTime, pageIndex);
                }
                obj.PrintDataParameter = parameterBeforePrint;
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("菜鸟组件的数据拼装报错，" + ex.ToString());
            }
            return printData;
        }

        /// <summary>
        /// Builds a CNZJ document JSON for one order by string concatenation. Names, phones and
        /// addresses go through EscapeJsonText; the other values are inserted as they are.
        /// </summary>
        public string GetMELLEDORAppendJsonByCN(IWaybilliiGetAndPrint obj, Bill_orders bill_order, string productCount, string zdyItemInfo, string printText, string tradeTime, string pageIndex)
        {
            Recipient recipient = obj.Recipient[bill_order.Ordercode];
            Bill_delivery billdelivery = obj.Consigner[bill_order.Ordercode];
            // Addresses are joined without separators. The recipient's address includes the
            // street, and the sender's ends with Streetaddress.
            string recipientAddress = recipient.Province + recipient.City + recipient.District + recipient.Street + recipient.DetailAddress;
            string consignerAddress = billdelivery.Province + billdelivery.City + billdelivery.District + billdelivery.Streetaddress;

            //代收金额
            string cod = string.Empty;
            string cardNo = string.Empty;
            string serviceValue = "标准快递";

            //获取服务列表
            Dictionary<string, string> dicServices = PrintCommonPresenter.GetDYServiceValue(obj.CpCode, bill_order.Payment, bill_order.Payacounttype, obj.SysId);
            // Insurance takes precedence over cash on delivery when both services are present.
            // With neither, the amount fields stay empty and the service name keeps its default.
            if (dicServices != null && dicServices.Count > 0)
            {
                //保价
                if (dicServices.ContainsKey("SVC-INSURE"))
                {
                    cod = dicServices["SVC-INSURE"];
                    cardNo = "保价金额";
                    serviceValue = "保价";
                }
                else if (dicServices.ContainsKey("SVC-COD"))
                {
                    cod = dicServices["SVC-COD"];
                    cardNo = "代收金额";
                    serviceValue = "代收货款";
                }
            }

            // documentID is the logistics number. The reply handlers compare the reported
            // DocumentID with each order's Logisticsno.
            string printData = "{\"documentID\":\"" + bill_order.Logisticsno + "\",\"contents\":[{\"templateURL\":\"" + obj.StdtemplatesUrl +
                 "\",\"data\":{\"serviceName\":\"" + serviceValue +
                 "\",\"amountName\":\"" + cardNo +
                 "\",\"amount\":\"" + cod +
                 "\",\"sort_code\":\"" + bill_order.KcSaleCheckInCode +
                 "\",\"shortAddress\":\"" + bill_order.ShortAddress +
                 "\",\"packageCenterName\":\"" + bill_order.PackageCenterName +
                 "\",\"packCenterCode\":\"" + bill_order.PackageCenterCode +
                 "\",\"extraResp\":\"" + bill_order.ExtraResp +
                 "\",\"receiverName\":\"" + EscapeJsonText(recipient.Name) +
                 "\",\"receiverMobile\":\"" + EscapeJsonText(!string.IsNullOrEmpty(recipient.Mobile) ? recipient.Mobile : recipient.Phone) +
                 "\",\"receiverAddress\":\"" + EscapeJsonText(recipientAddress) +
                 "\",\"senderName\":\"" + EscapeJsonText(billdelivery.Contact) +
                 "\",\"senderMobile\":\"" + EscapeJsonText(!string.IsNullOrEmpty(billdelivery.Mobile) ? billdelivery.Mobile : billdelivery.Telephone) +
                 "\",\"senderAddress\":\"" + EscapeJsonText(consignerAddress) +
                 "\",\"logisticsNo\":\"" + bill_order.Logisticsno +
                 "\",\"printTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                 "\",\"productCount\":\"" + productCount +
                 "\",\"itemInfo\":\"" + zdyItemInfo +
                 //新自定义区
                 "\",\"zdyText\":\"" + printText +
                 "\",\"tradeTime\":\"" + tradeTime + "\",\"printNo\":\"" + pageIndex +
                 "\"}}]}";

            return printData;
        }

        /// <summary>
        /// Builds the shunfeng document for the CNZJ component in one of two layouts, chosen by the
        /// template's NotStandardTemplate value. It reads several KDN settings for the pay type,
        /// services and product name.
        /// </summary>
        public string GetSFAppendJson(IWaybilliiGetAndPrint obj, Bill_orders bill_order, string countRemark, string prdValue, string printText, string tradeTime, string prdPage)
        {
            string data = string.Empty;
            //代收金额
            string cod = string.Empty;
            string codPrice = string.Empty;
            string service = string.Empty;
            string insureValue = string.Empty;
            string cardNo = string.Empty;
            string packagePrice = string.Empty;
            string deliveryTime = string.Empty;
            string deliveryRange = string.Empty;
            string MD = string.Empty;
            string packageCode = string.Empty;
            string sfValue = string.Empty;
            string showNum = string.Empty;
            string serviceTitle = string.Empty;
            string proCode = string.Empty;

            Recipient recipient = obj.Recipient[bill_order.Ordercode];
            Bill_delivery billdelivery = obj.Consigner[bill_order.Ordercode];

            string serviceContent = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "SFServiceType", "");
            // NotStandardTemplate is read per template, and a value containing FM selects the
            // label layout further down.
            string DyzdyForSF = ConfigData.GetUserConfig("AppConfig", "NotStandardTemplate", obj.Template.Id + "NotStandardTemplateValue", "false");
            string recipientAddress = recipient.Province + recipient.City + recipient.District + recipient.Street + recipient.DetailAddress;
            string consignerAddress = billdelivery.Province + billdelivery.City + billdelivery.District + billdelivery.Streetaddress;

            string ZWDOwnerType = ConfigData.GetUserConfig("AppConfig", "KDNShipType", "SFKDNShipTypeValue", "");
            //丰网的抬头
            string dyzdy_SF = string.Empty;
            // Ship type 242 adds fixed title fields at the start of the data object.
            if (ZWDOwnerType == "242")
            {
                dyzdy_SF = "\"title\":\"丰网速运\",\"TitlePhone\":\"9533855\",";
            }

            //付款方式及月结卡号
            string payType = ConfigData.GetUserConfig("AppConfig", "KDNPayType", "SFKDNPayTypeValue", "");
            string monthCode = string.Empty;
            // Pay types 1 and 3 also read the monthly account code. Any other value stays as the
            // raw setting text.
            if (payType == "1")
            {
                payType = "寄方付";
                monthCode = ConfigData.GetUserConfig("AppConfig", "KDNMonthCode", "SFKDNMonthCodeValue", "");
            }
            else if (payType == "2")
            {
                payType = "收方付";
            }
            else if (payType == "3")
            {
                payType = "第三方付";
                monthCode = ConfigData.GetUserConfig("AppConfig", "KDNMonthCode", "SFKDNMonthCodeValue", "");
            }

            //产品名称及产品代码
            foreach (string serviceTitleInfo in ConfigData.GetSysConfig("AppConfig", "SysSFtemplate", "ServiceTitle", "").Split(';'))
            {
                // ServiceTitle is a system setting made of entries separated by semicolons, each
                // in the form type_title_code. The entry whose type equals KDNShipType supplies
                // serviceTitle and proCode; for example, 5_T_C with ship type 5 gives T and C.
                if (!string.IsNullOrEmpty(serviceTitleInfo))
                {
                    string[] titleInfo = serviceTitleInfo.Split('_');
                    if (ZWDOwnerType == titleInfo[0])
                    {
                        serviceTitle = titleInfo[1];
                        proCode = titleInfo[2];
                        break;
                    }
                }
            }

            string eValue = string.Empty;
            // eValue is E for one specific product title, and it is overwritten with COD when cash
            // on delivery applies.
            if (serviceTitle == "顺丰标快陆运")
            {
                eValue = "E";
            }

            //增值服务
            string kdnService = ConfigData.GetUserConfig("AppConfig", "KDNService", "SFKDNServiceValue", "");
            // Only the first matching service keyword counts, checked in this order: COD, INSURE,
            // MSG, PKFEE, TDELIVERY, FRESH, IN98, IN99, IN59. For COD the amount is the order
            // payment, or the KDNCardNo setting when the payment is zero or less.
            if (kdnService.Contains("COD"))
            {
                cod = "代收货款";
                cardNo = "卡号：" + monthCode;
                string codAmount = bill_order.Payment.ToString();
                if (bill_order.Payment <= 0)
                {
                    codAmount = ConfigData.GetUserConfig("AppConfig", "KDNCardNo", "SFKDNCardNoValue", "");
                }
                codPrice = "￥" + codAmount + "元";
                eValue = "COD";
            }
            else if (kdnService.Contains("INSURE"))
            {
                service = "保价";
                insureValue = ConfigData.GetUserConfig("AppConfig", "KDNInsure", "SFKDNInsureValue", "");
                insureValue += "元";
            }
            else if (kdnService.Contains("MSG"))
            {
                service = "签收短信通知";
            }
            else if (kdnService.Contains("PKFEE"))
            {
                service = "包装服务";
                packagePrice = ConfigData.GetUserConfig("AppConfig", "KDNPkfee", "SFKDNPkfeeValue", "");
                packagePrice += "元";
            }
            else if (kdnService.Contains("TDELIVERY"))
            {
                service = "定时派送";
                deliveryTime = ConfigData.GetUserConfig("AppConfig", "KDNDelivery", "SFKDNDeliveryValue", "");
                deliveryRange = ConfigData.GetUserConfig("AppConfig", "KDNDeliveryRange", "SFKDNDeliveryRangeValue", "");
            }
            else if (kdnService.Contains("FRESH"))
            {
                service = "保鲜服务";
            }
            else if (kdnService.Contains("IN98"))
            {
                service = "大闸蟹";
            }
            else if (kdnService.Contains("IN99"))
            {
                service = "票据专送";
            }
            else if (kdnService.Contains("IN59"))
            {
                service = "签收确认";
            }

            //电子面单
            if (!string.IsNullOrEmpty(bill_order.ZDLogisticsno))
            {
                // With a ZDLogisticsno and a comma-separated history, its position gives showNum;
                // for example, history A,B,C with B gives 2/3. The first history entry, spaced
                // character by character, becomes sfValue for the MD field, so A1 gives "A 1 ".
                // Without a ZDLogisticsno, showNum is 1/1 and the order's own number is used.
                MD = bill_order.ZDLogisticsno;
                Bill_LogisticsNoCounts logisticsNoCount = CaiNiaoService.GetLogisticsNoCount(bill_order.Ordercode, obj.SysId);
                if (logisticsNoCount != null && !string.IsNullOrEmpty(logisticsNoCount.LogisticsNo) && logisticsNoCount.LogisticsNo.Contains(","))
                {
                    string[] logisticsNoInfo = logisticsNoCount.LogisticsNo.Split(',');
                    for (int m = 0; m < logisticsNoInfo.Length; m++)
                    {
                        if (logisticsNoInfo[m].ToString() == MD)
                        {
                            showNum = (m + 1) + "/" + logisticsNoInfo.Length;
                        }
                    }
                    string[] packageCodeInfo = logisticsNoCount.LogisticsNo.Split(',');
                    if (packageCodeInfo.Length > 0)
                    {
                        packageCode = packageCodeInfo[0];
                    }
                }

                if (!string.IsNullOrEmpty(packageCode))
                {
                    for (int n = 0; n < packageCode.Length; n++)
                    {
                        sfValue += packageCode[n].ToString() + " ";
                    }
                }
            }
            else
            {
                showNum = "1/1";
                MD = bill_order.Logisticsno;
            }

            // Masking changes the Recipient and Bill_delivery objects held in obj.Recipient and
            // obj.Consigner. Later documents for the same order code, or for the same shop's
            // sender, see the masked values.
            if (ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", "CaiNiaoSFHideMobile", "") == "true")
            {
                recipient.Mobile = ReplaceWithSpecialChar(recipient.Mobile, 3, 4, '*');
                recipient.Phone = ReplaceWithSpecialChar(recipient.Phone, 3, 4, '*');
                billdelivery.Mobile = ReplaceWithSpecialChar(billdelivery.Mobile, 3, 4, '*');
                billdelivery.Telephone = ReplaceWithSpecialChar(billdelivery.Telephone, 3, 4, '*');
            }

            //云猴子丰网有请更改商品信息才能在页面换行
            if (obj.SysId == 42 && prdValue.Split(new string[] { @"\n" }, StringSplitOptions.None).Length >= 2)
            {
                // For system 42, product text containing the two-character sequence \n has every
                // occurrence replaced with a slash.
                prdValue = prdValue.Replace("\\n", "/");
            }

            //顺丰标签
            if (DyzdyForSF.Contains("FM"))
            {
                // Label layout. The print count reads as the first print when PrintCount is 0, and
                // the pay label is refined by whether a monthly code exists.
                string printCount = string.Empty;
                string codValue = string.Empty;
                string sfQRCode = string.Empty;
                //打印次数
                if (bill_order.PrintCount == 0)
                {
                    printCount = "第1次打印";
                }
                else
                {
                    printCount = "第" + bill_order.PrintCount + "次打印";
                }
                if (payType == "寄方付")
                {
                    if (!string.IsNullOrEmpty(monthCode))
                    {
                        payType = "寄付月结";
                    }
                    else
                    {
                        payType = "寄付现结";
                    }
                }
                else if (payType == "第三方付")
                {
                    payType = "寄付转第三方";
                }
                //判断运单类型， 月结账号支付的时候，现金、COD标识还要打印出来，针对慢必的运单类型框的显示逻辑。
                if (bill_order.Payacounttype == "3" || bill_order.Payacounttype == "货到付款" || eValue == "COD")
                {
                    // Cash-on-delivery applies when the payment account type is 3 or the
                    // cash-on-delivery text, or when the COD service was chosen. The pay label
                    // then shows the payment amount.
                    codValue = "COD";
                    payType = "到付" + bill_order.Payment.ToString() + "元";
                }
                //兼容抖音
                if (!string.IsNullOrEmpty(bill_order.ProCode))
                {
                    // The order's own ProCode, TwoDimensionCode and ProName override the values
                    // from settings when present.
                    proCode = bill_order.ProCode;
                }
                if (!string.IsNullOrEmpty(bill_order.TwoDimensionCode))
                {
                    sfQRCode = bill_order.TwoDimensionCode;
                }
                else
                {
                    // Without a stored QR code, the QR string is built from the order's QrCodeUrl,
                    // proCode, number and LimitTypeCode.
                    sfQRCode = "MMM={'k1':'','k2':'" + bill_order.QrCodeUrl + "','k3':'','k4':'" + proCode + "','k5':'" + bill_order.Logisticsno + "','k6':'','k7':'" + bill_order.LimitTypeCode + "'}";
                }
                string itemServiceTitle = serviceTitle;
                if (!string.IsNullOrEmpty(bill_order.ProName))
                {
                    itemServiceTitle = bill_order.ProName;
                }
                // Only this layout passes the free text through ConvertJsons. In both layouts
                // backslashes are removed from the receiver phone before it is escaped.
                data = "{\"documentID\":\"" + bill_order.Logisticsno + "\",\"contents\":[{\"templateURL\":\"" + obj.StdtemplatesUrl +
                "\",\"data\":{" + dyzdy_SF +
                   "\"syscode\":\"\",\"printCount\":\"" + printCount +
                   "\",\"printTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                   "\",\"showNum\":\"" + showNum +
                   "\",\"proCode\":\"" + proCode +
                   "\",\"COD\":\"" + codValue +
                   "\",\"codingMapping\":\"" + bill_order.CodingMapping +
                   "\",\"sfqrCode\":\"" + sfQRCode +
                   "\",\"codingMappingOut\":\"" + bill_order.CodingMappingOut +
                   "\",\"service\":\"" + service +
                   "\",\"productNum\":\"" + bill_order.Nums +
                   "\",\"weight\":\"" + bill_order.Weight +
                   "\",\"totalPrice\":\"" + bill_order.Payment +
                   "\",\"payType\":\"" + payType +
                   "\",\"ShortAddress\":\"" + bill_order.ShortAddress +
                   "\",\"receiverName\":\"" + EscapeJsonText(recipient.Name) +
                   "\",\"receiverMobile\":\"" + EscapeJsonText((!string.IsNullOrEmpty(recipient.Mobile) ? recipient.Mobile : recipient.Phone).Replace("\\", "")) +
                   "\",\"receiverAddress\":\"" + EscapeJsonText(recipientAddress) +
                   "\",\"senderName\":\"" + EscapeJsonText(billdelivery.Deliveryname) +
                   "\",\"senderMobile\":\"" + EscapeJsonText(!string.IsNullOrEmpty(billdelivery.Mobile) ? billdelivery.Mobile : billdelivery.Telephone) +
                   "\",\"senderAddress\":\"" + EscapeJsonText(consignerAddress) +
                   "\",\"MD\":\"" + sfValue +
                   "\",\"logisticsNo\":\"" + MD +
                   "\",\"countRemark\":\"" + countRemark +
                   "\",\"itemInfo\":\"" + prdValue +
                   "\",\"printNo\":\"" + prdPage +
                   "\",\"zdyText\":\"" + PrintCommonService.ConvertJsons(printText) +
                   "\",\"proName\":\"" + itemServiceTitle +
                   "\"}}]}";
            }
            else
            {
                // Standard layout. It carries the service fields, the delivery time and range
                // joined together, the pay type and the monthly code.
                data = "{\"documentID\":\"" + bill_order.Logisticsno + "\",\"contents\":[{\"templateURL\":\"" + obj.StdtemplatesUrl +
                    "\",\"data\":{" + dyzdy_SF + "\"serviceTitle\":\"" + serviceTitle +
                    "\",\"eValue\":\"" + eValue +
                    "\",\"showNum\":\"" + showNum +
                    "\",\"serviceContent\":\"" + serviceContent +
                    "\",\"codValue\":\"" + cod +
                    "\",\"cardNo\":\"" + cardNo +
                    "\",\"codPrice\":\"" + codPrice +
                    "\",\"service\":\"" + service +
                    "\",\"insureValue\":\"" + insureValue +
                    "\",\"packagePrice\":\"" + packagePrice +
                    "\",\"deliveryTime\":\"" + deliveryTime + deliveryRange +
                    "\",\"payType\":\"" + payType +
                    "\",\"monthCode\":\"" + monthCode +
                    "\",\"ShortAddress\":\"" + bill_order.ShortAddress +
                    "\",\"receiverName\":\"" + EscapeJsonText(recipient.Name) +
                    "\",\"receiverMobile\":\"" + EscapeJsonText((!string.IsNullOrEmpty(recipient.Mobile) ? recipient.Mobile : recipient.Phone).Replace("\\", "")) +
                    "\",\"receiverAddress\":\"" + EscapeJsonText(recipientAddress) +
                    "\",\"senderName\":\"" + EscapeJsonText(billdelivery.Deliveryname) +
                    "\",\"senderMobile\":\"" + EscapeJsonText(!string.IsNullOrEmpty(billdelivery.Mobile) ? billdelivery.Mobile : billdelivery.Telephone) +
                    "\",\"senderAddress\":\"" + EscapeJsonText(consignerAddress) +
                    "\",\"MD\":\"" + sfValue +
                    "\",\"logisticsNo\":\"" + MD +
                    "\",\"printTime\":\"" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                    "\",\"countRemark\":\"" + countRemark +
                    "\",\"itemInfo\":\"" + prdValue +
                    "\",\"zdyText\":\"" + printText +
                    "\",\"tradeTime\":\"" + tradeTime + "\",\"printNo\":\"" + prdPage +
                    "\"}}]}";
            }

            return data;
        }

        /// <summary>
        /// 转换字符*
        /// 掩码，值传入，会将中间几位的手机号码变为*
        /// </summary>
        /// <param name="value"></param>
        /// <param name="startLen"></param>
        /// <param name="endLen"></param>
        /// <param name="specialChar"></param>
        /// <returns></returns>
        private string ReplaceWithSpecialChar(string value, int startLen, int endLen, char specialChar)
        {
            // Masks the middle of a value, keeping startLen characters in front and endLen at the
            // end; with 3 and 4, 12345678901 becomes 123****8901. A value longer than 1 but no
            // longer than startLen plus endLen is left as it is. A single character gets a *
            // appended, and a value already containing * is not masked again.
            try
            {
                if (!string.IsNullOrEmpty(value))
                {
                    //已经加密了的不再加密
                    if (!value.Contains("*"))
                    {
                        if (value.Length > 1)
                        {
                            int lenInCenter = value.Length - startLen - endLen;
                            if (lenInCenter >= 0)
                            {
                                string oldStringInCenter = value.Substring(startLen, lenInCenter);
                                string newStringInCenter = string.Empty;
                                for (int i = 0; i < oldStringInCenter.Length; i++)
                                {
                                    newStringInCenter += specialChar.ToString();
                                }
                                if (oldStringInCenter.Length > 0)
                                {
                                    value = value.Substring(0, startLen) + newStringInCenter + value.Substring(startLen + oldStringInCenter.Length);
                                }
                            }
                        }
                        else
                        {
                            value += "*";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("转换字符*失败，原因：" + ex.ToString());
            }
            if (value == null)
            {
                return value;
            }
            // Every non-null result has its single quotes removed, whether or not it was masked.
            return value.Replace("'","");
        }

        private static string EscapeJsonText(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            // Escapes text for use between quotes that are already there. JsonConvert.ToString
            // returns a quoted JSON literal and the outer quotes are stripped, so a"b becomes
            // a\"b. Null and empty values are returned unchanged.
            string quoted = Newtonsoft.Json.JsonConvert.ToString(value);
            return quoted.Substring(1, quoted.Length - 2);
        }

        /// <summary>
        /// DYZJ counterpart of GetCNRequestData, with the same custom-item handling and order
        /// marking. The page index is written as x/y, and the free texts are read inside
        /// GetMELLEDORAppendJsonByDY instead.
        /// </summary>
        private string GetDYRequestData(IWaybilliiGetAndPrint obj, IList<Bill_orders> billOrderList)
        {
            string printData = string.Empty;
            try
            {
                int irow = 0;
                bool isZdyQuantifier = false;

                //商品
                string productCount = string.Empty;
                //自定义数量
                string zdyItemInfo = string.Empty;
                //页码，如1/2
                string prdPage = string.Empty;
                string tradeTime = string.Empty;
                Dictionary<string, string> dicOrderSkuValue = new Dictionary<string, string>();
                GetParameterBeforePrint parameterBeforePrint = (GetParameterBeforePrint)obj.PrintDataParameter;
                Bill_orders billOrder = billOrderList[0];
                //取自定义打印内容
                PrintZdyDataService printZdyDataService = new PrintZdyDataService(CaiNiaodao);
                //取单商品自定义项设置的值
                string cnPrintPrdInfo = obj.Template.CNPrintPrdInfo;
                if (string.IsNullOrEmpty(cnPrintPrdInfo))
                {
                    cnPrintPrdInfo = obj.Template.PrdInfo;
                }
                if (!string.IsNullOrEmpty(cnPrintPrdInfo))
                {
                    int quantifierCount = 0; ;
                    productCount = printZdyDataService.GetzdyValue(billOrderList, cnPrintPrdInfo, obj.SysId, obj.OrderItemSplitDic, dicOrderSkuValue, ref quantifierCount, ref isZdyQuantifier, ref irow);
                    if (isZdyQuantifier && quantifierCount > 0)
                    {
                        zdyItemInfo = "总计：" + quantifierCount + PrintCommonService.GetOrSetZdyQuantifier;
                    }

                    if (cnPrintPrdInfo.IndexOf("PrintPage") >= 0)
                    {
                        prdPage = "第" + billOrder.PrintPageIndex + "/" + obj.OrderTotalCount;
                    }
                    if (cnPrintPrdInfo.Contains("CreateTime"))
                    {
                        if (billOrderList.Count > 1)
                        {
                            foreach (Bill_orders currentOrder in billOrderList)
                            {
                                if (string.IsNullOrEmpty(tradeTime))
                                {
                                    tradeTime = currentOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                                }
                                else
                                {
                                    if (currentOrder.Tradetime < DataConvert.ToDateTime(tradeTime))
                                    {
                                        tradeTime = currentOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                                    }
                                }
                            }
                        }
                        else
                        {
                            tradeTime = billOrder.Tradetime.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        if (tradeTime.Contains("0001"))
                        {
                            tradeTime = "";
                        }
                    }
                }
                foreach (Bill_orders order in billOrderList)
                {
                    //订单改为已打印快递单
                    order.Islogisticsprinted = 1;
                    parameterBeforePrint.UpdateOrderList.Add(order);
                }
                // The quantity total goes into countRemark and the product text into zdyContent of
                // the custom-area data.
                printData = GetMELLEDORAppendJsonByDY(obj, billOrder, zdyItemInfo, productCount, tradeTime, prdPage);

                obj.PrintDataParameter = parameterBeforePrint;
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog("抖音组件的数据拼装报错，" + ex.ToString());
            }
            return printData;
        }

        /// <summary>
        /// Builds a DYZJ document with two contents. The standard template carries the signed
        /// params, the signature, the encrypted data and the sender. The custom template carries
        /// the product text, free texts, trade time and page. Returns empty when no authorisation
        /// code is found, and AppendPrintJson then leaves the document out.
        /// </summary>
        public string GetMELLEDORAppendJsonByDY(IWaybilliiGetAndPrint obj, Bill_orders bill_order, string countRemark, string zdyContent, string tradeTime, string pageIndex)
        {
            string data = string.Empty;
            //自定义区文字
            string configText = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", obj.Template.Id + "PrintText", "");
            string configText_2 = ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrint", obj.Template.Id + "PrintText2", "");
            Bill_delivery billdelivery = obj.Consigner[bill_order.Ordercode];
            string authorityCode = string.Empty;
            // PrintedShopId holds the picking MailID, which may be a local shop id or a system-50
            // Appkey, so both lookups are tried. After them come the share record for this number
            // and then the server token.
            Sys_shop shopInfo = ShopData.GetShopById(bill_order.PrintedShopId);
            if (shopInfo == null)
            {
                shopInfo = ShopData.GetShopsBySys(new int[] { 50 }).FirstOrDefault(p => p.Appkey == DataConvert.ToString(bill_order.PrintedShopId));
                if (shopInfo == null)
                {
                    DZMDShareInfo shareInfo = Jalrero.OrderCommon.Common.GetResponse.GetShareByWaybillCode(bill_order.Logisticsno);
                    if (shareInfo != null)
                    {
                        authorityCode = shareInfo.Token;
                    }
                    else
                    {
                        string ChooseShopInfo = GetResponse.GetServerToken(DataConvert.ToString(bill_order.PrintedShopId), 50);
                        if (!string.IsNullOrEmpty(ChooseShopInfo))
                        {
                            JObject shopInfoJson = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(ChooseShopInfo);
                            // The server token is used only when the returned JSON has all five
                            // fields: Id, Access_token, Expiretime, Refresh_token and Remark1.
                            // Quotes are stripped from the token.
                            if (shopInfoJson != null && shopInfoJson["Id"] != null && shopInfoJson["Access_token"] != null && shopInfoJson["Expiretime"] != null && shopInfoJson["Refresh_token"] != null && shopInfoJson["Remark1"] != null)
                            {
                                authorityCode = shopInfoJson["Access_token"].ToString().Replace("\"", "");
                            }
                        }
                    }
                }
                else
                {
                    authorityCode = shopInfo.Authcode;
                }
            }
            else
            {
                authorityCode = shopInfo.Authcode;
            }
            if (string.IsNullOrEmpty(authorityCode))
            {
                CommonUtil.Log.WriteLog("运单号：" + bill_order.Logisticsno + "未获取到取号店铺信息。");
                return "";
            }

            // The authorisation code is decrypted with RijndaelCrypt before GetParams builds the
            // params with the timestamp.
            data = "{\"documentID\": \"" + bill_order.Logisticsno +
                  "\",\"contents\": [{\"params\": \"" + Jalrero.OrderCommon.Common.CommonHelper.GetParams("YOUR_DOUYIN_APP_KEY", "YOUR_DOUYIN_APP_SECRET", CommonUtil.RijndaelCrypt.DecryptTo(authorityCode), Jalrero.OrderCommon.Common.CommonHelper.Timestamp) +
                  "\",\"signature\": \"" + bill_order.Signature +
                  "\",\"encryptedData\": \"" + bill_order.EncryptedData +
                  "\",\"templateURL\": \"" + obj.StdtemplatesUrl +
                  "\",\"addData\": {\"senderInfo\": {\"address\": {\"cityName\": \"" + EscapeJsonText(billdelivery.City) +
                  "\",\"countryCode\": \"CHN" + "\",\"detailAddress\": \"" + EscapeJsonText(billdelivery.Streetaddress) +
                  "\",\"districtName\":\"" + EscapeJsonText(billdelivery.District) +
                  "\",\"provinceName\": \"" + EscapeJsonText(billdelivery.Province) +
                  "\"},\"contact\": {\"mobile\": \"" + EscapeJsonText(!string.IsNullOrEmpty(billdelivery.Mobile) ? billdelivery.Mobile : billdelivery.Telephone) +
                  "\",\"name\": \"" + EscapeJsonText(billdelivery.Contact) + "\"}}},\"config\": {\"printlogo\": true}}, {\"data\": {\"countRemark\":\"" + countRemark + "\"," +
                  "\"zdyContent\":\"" + zdyContent + "\",\"zdyText\":\"" + configText +
                  "\",\"zdyText1\":\"" + configText_2 +
                  "\",\"dyTradeTime\":\"" + tradeTime +
                  "\",\"printNo\":\"" + pageIndex +
                  "\"},\"templateURL\": \"" + obj.CustomaresUrl + "\"}]}";

            return data;
        }

        /// <summary>
        /// Runs after the start stage and pushes the share usage records kept by SaveOrderToDB. It
        /// reports success whatever the upload does.
        /// </summary>
        internal bool UploadShareDData(IWaybilliiGetAndPrint obj, Dictionary<string, List<Bill_orders>> obj1)
        {
            TempDZMDShareUseLogService.UploadShare();
            return true;
        }
        #endregion

        #region 回调处理
        /// <summary>
        /// Handles one CNZJ reply. A reply without printStatus answers a command; one with
        /// printStatus reports document states. The return value tells CallbackOnMessage whether to
        /// save print records, and isRun goes false on errors and failed documents.
        /// </summary>
        internal static bool onCNMessage(string message, GetParameterBeforePrint param, int sysId, ref bool isRun)
        {
            CommonUtil.Log.WriteLog("菜鸟回调结果" + message);
            if (!message.Contains("printStatus"))
            {
                try
                {
                    PrintSubmitResultEntity submitResultEntity = message.PrintEntityDeserializeObject();
                    // A successful reply returns true for a preview, after opening the preview URL
                    // in the default browser, or for printer setup. Other successful replies, such
                    // as the print submission, return false, so no records are saved at that
                    // point.
                    if (submitResultEntity != null && submitResultEntity.Status == "success")
                    {
                        try
                        {
                            if (message.Contains("previewURL"))
                            {
                                string url = string.Empty;
                                JObject obj = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(message);
                                if (obj != null)
                                {
                                    JValue jlist = (JValue)obj["previewURL"];
                                    if (jlist != null)
                                    {
                                        url = DataConvert.ToString(jlist.Value);
                                    }
                                }
                                CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(url);
                                return true;
                            }
                            else if (message.Contains("setPrinterConfig"))
                            {
                                return true;
                            }
                            return false;
                        }
                        catch (Exception ex)
                        {
                            isRun = false;
                            CommonUtil.Log.WriteLog("处理回调结果报错，原因：" + ex.ToString());
                            CommonUtil.Log.WriteLog("打开浏览器预览报错，取消打印，返回字符串:" + message);
                        }
                    }
                    else
                    {
                        // A failed command reply sets isRun false and falls through to return
                        // true.
                        string errInfo = string.Empty;
                        if (message.Contains("setPrinterConfig"))
                        {
                            errInfo = "设置打印机时出错";
                        }
                        if (submitResultEntity != null && !string.IsNullOrEmpty(submitResultEntity.Msg))
                        {
                            CommonUtil.Log.WriteLog(submitResultEntity.Msg);
                            // The message is encoded with the system default code page and decoded
                            // as UTF-8 before it is added.
                            errInfo = errInfo + "，原因：" + Encoding.UTF8.GetString(Encoding.Default.GetBytes(submitResultEntity.Msg));
                        }
                        isRun = false;
                        CommonUtil.Log.WriteLog(errInfo);
                    }
                }
                catch (Exception ex)
                {
                    isRun = false;
                    CommonUtil.Log.WriteLog("处理第一次回调结果报错，原因：" + ex.ToString());
                    CommonUtil.Log.WriteLog("返回字符串解析出错，取消打印，返回字符串:" + message);
                }
            }
            else
            {
                try
                {
                    PrintResultEntity printResultEntity = message.PrintResultEntityDeserializeObject();
                    // Replies without taskStatus are treated as rendered, and only rendered tasks
                    // are processed.
                    if (!message.Contains("taskStatus"))
                    {
                        //老版
                        printResultEntity.TaskStatus = "rendered";
                    }
                    if (printResultEntity != null && printResultEntity.PrintStatus != null & printResultEntity.PrintStatus.Count > 0 && printResultEntity.TaskStatus == "rendered")
                    {
                        foreach (PrintStatus item in printResultEntity.PrintStatus)
                        {
                            if (item != null)
                            {
                                string msg = item.Msg;
                                // A success raises PrintCount for each queued order whose number
                                // equals the DocumentID and writes the print state through
                                // CaiNiaodao.
                                if (item.Status == "success")
                                {
                                    if (param.UpdateOrderList != null && param.UpdateOrderList.Count > 0)
                                    {
                                        foreach (Bill_orders orderitem in param.UpdateOrderList)
                                        {
                                            if (orderitem.Logisticsno == item.DocumentID)
                                            {
                                                orderitem.PrintCount = orderitem.PrintCount + 1;
                                                CaiNiaodao.UpdatePrintState(sysId, orderitem.Id, orderitem.Islogisticsprinted, orderitem.PrintCount, 0);
                                                CommonUtil.Log.WriteLog("订单编号" + orderitem.Ordercode + "，运单号" + orderitem.Logisticsno + " 打印成功，打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                            }
                                        }
                                    }
                                }
                                else if (item.Status == "canceled" || item.Status == "failed")
                                {
                                    CommonUtil.Log.WriteLog("运单号" + item.DocumentID + "打印出错，原因:" + msg);
                                    // A canceled or failed document removes its records from
                                    // PrintSaveList. The loop runs backwards so RemoveAt does not
                                    // skip entries, and isRun is set false.
                                    for (int i = param.PrintSaveList.Count - 1; i >= 0; i--)
                                    {
                                        if (param.PrintSaveList[i].BillOrder.Logisticsno == item.DocumentID)
                                        {
                                            param.PrintSaveList.RemoveAt(i);
                                        }
                                    }
                                    isRun = false;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    isRun = false;
                    CommonUtil.Log.WriteLog("处理第二次回调结果报错，原因：" + ex.ToString());
                    CommonUtil.Log.WriteLog("返回字符串解析出错，取消打印，返回字符串:" + message);
                }
            }
            return true;
        }

        /// <summary>
        /// DYZJ version of onCNMessage with three differences. A failed printer-setup reply still
        /// returns true and leaves isRun unchanged. The preview URL arrives in a printStatus reply
        /// and returns before any status is processed. There is no taskStatus filter.
        /// </summary>
        internal static bool onDYMessage(string message, GetParameterBeforePrint param, int sysId, ref bool isRun)
        {
            CommonUtil.Log.WriteLog("抖音回调结果" + message);
            if (!message.Contains("printStatus"))
            {
                try
                {
                    PrintSubmitResultEntity submitResultEntity = message.PrintEntityDeserializeObject();
                    if (submitResultEntity != null && submitResultEntity.Status == "success")
                    {
                        try
                        {
                            if (message.Contains("setPrinterConfig"))
                            {
                                return true;
                            }
                            return false;
                        }
                        catch (Exception ex)
                        {
                            isRun = false;
                            CommonUtil.Log.WriteLog("处理回调结果报错，原因：" + ex.ToString());
                            CommonUtil.Log.WriteLog("处理回调结果报错，取消打印，返回字符串:" + message);
                        }
                    }
                    else
                    {
                        string errInfo = string.Empty;
                        if (message.Contains("setPrinterConfig"))
                        {
                            return true;
                        }
                        if (submitResultEntity != null && !string.IsNullOrEmpty(submitResultEntity.Msg))
                        {
                            CommonUtil.Log.WriteLog(submitResultEntity.Msg);
                            errInfo = errInfo + "，原因：" + Encoding.UTF8.GetString(Encoding.Default.GetBytes(submitResultEntity.Msg));
                        }
                        isRun = false;
                        CommonUtil.Log.WriteLog(errInfo);
                    }
                }
                catch (Exception ex)
                {
                    isRun = false;
                    CommonUtil.Log.WriteLog("处理第一次回调结果报错，原因：" + ex.ToString());
                    CommonUtil.Log.WriteLog("返回字符串解析出错，取消打印，返回字符串:" + message);
                }
            }
            else
            {
                try
                {
                    PrintResultEntity printResultEntity = message.PrintResultEntityDeserializeObject();
                    // A preview reply opens its URL in the default browser and returns true at
                    // once.
                    if (message.Contains("previewURL"))
                    {
                        string previewURL = string.Empty;
                        JObject obj = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(message);
                        if (obj != null)
                        {
                            JValue jlist = (JValue)obj["previewURL"];
                            if (jlist != null)
                            {
                                previewURL = DataConvert.ToString(jlist.Value);
                            }
                        }
                        CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser(previewURL);
                        return true;
                    }
                    if (printResultEntity != null && printResultEntity.PrintStatus != null & printResultEntity.PrintStatus.Count > 0)
                    {
                        foreach (PrintStatus item in printResultEntity.PrintStatus)
                        {
                            if (item != null)
                            {
                                string msg = item.Msg;
                                if (item.Status == "success")
                                {
                                    if (param.UpdateOrderList != null && param.UpdateOrderList.Count > 0)
                                    {
                                        foreach (Bill_orders orderitem in param.UpdateOrderList)
                                        {
                                            if (orderitem.Logisticsno == item.DocumentID)
                                            {
                                                orderitem.PrintCount = orderitem.PrintCount + 1;
                                                CaiNiaodao.UpdatePrintState(sysId, orderitem.Id, orderitem.Islogisticsprinted, orderitem.PrintCount, 0);
                                                CommonUtil.Log.WriteLog("订单编号" + orderitem.Ordercode + "，运单号" + orderitem.Logisticsno + " 打印成功，打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                                            }
                                        }
                                    }
                                }
                                else if (item.Status == "canceled" || item.Status == "failed")
                                {
                                    CommonUtil.Log.WriteLog("运单号" + item.DocumentID + "打印出错，原因:" + msg);
                                    for (int i = param.PrintSaveList.Count - 1; i >= 0; i--)
                                    {
                                        if (param.PrintSaveList[i].BillOrder.Logisticsno == item.DocumentID)
                                        {
                                            param.PrintSaveList.RemoveAt(i);
                                        }
                                    }
                                    isRun = false;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    isRun = false;
                    CommonUtil.Log.WriteLog("处理第二次回调结果报错，原因：" + ex.ToString());
                    CommonUtil.Log.WriteLog("返回字符串解析出错，取消打印，返回字符串:" + message);
                }
            }
            return true;
        }
        #endregion


        /// <summary>
        /// Cancels one number using the credentials it was taken with. Returns an empty string on
        /// success and an error text when the cancel fails; an exception returns its message.
        /// </summary>
        public string CancelDYWaybill(string waybillCode, int logisticsCompanyId, int shopId,int printShopId)
        {
            string returnMessage = string.Empty;
            string updatePrintedShareInfo = string.Empty;
            try
            {
                int sysId = 50;
                string authorityCode = string.Empty;
                // printShopId is the stored PrintedShopId. It is tried first as a local shop id,
                // then as a system-50 Appkey, then through the share record for this number, and
                // last through the server token.
                Sys_shop shopInfo = ShopData.GetShopById(printShopId);
                if (shopInfo == null)
                {
                    shopInfo = ShopData.GetShopsBySys(new int[] { 50 }).FirstOrDefault(p => p.Appkey == DataConvert.ToString(printShopId));
                    if (shopInfo == null)
                    {
                        DZMDShareInfo shareInfo = Jalrero.OrderCommon.Common.GetResponse.GetShareByWaybillCode(waybillCode);
                        if (shareInfo != null)
                        {
                            //可能存在以前的打印内容是他人分享过来的情况
                            sysId = shareInfo.SysId;
                            // A number taken through sharing uses the share's system and token,
                            // and a recovery record is prepared with the share id and the current
                            // time.
                            authorityCode = shareInfo.Token;
                            updatePrintedShareInfo = "{\"ShareId\":\"" + shareInfo.Id +
                            "\",\"SharePrintList\":[{\"Code\":\"" + waybillCode +
                            "\",\"RecoverTime\":\""+ DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") +
                            "\"}]}";
                        }
                        else
                        {
                            string ChooseShopInfo = GetResponse.GetServerToken(DataConvert.ToString(printShopId), 50);
                            if (!string.IsNullOrEmpty(ChooseShopInfo))
                            {
                                JObject obj = (JObject)Newtonsoft.Json.JsonConvert.DeserializeObject(ChooseShopInfo);
                                if (obj != null && obj["Id"] != null && obj["Access_token"] != null && obj["Expiretime"] != null && obj["Refresh_token"] != null && obj["Remark1"] != null)
                                {
                                    // A server token is treated as system 50.
                                    sysId = 50;
                                    authorityCode = obj["Access_token"].ToString().Replace("\"", "");
                                }
                            }
                        }
                    }
                    else
                    {
                        sysId = shopInfo.Sysid;
                        authorityCode = shopInfo.Authcode;
                    }
                }
                else
                {
                    sysId = shopInfo.Sysid;
                    authorityCode = shopInfo.Authcode;
                }
                if (string.IsNullOrEmpty(authorityCode))
                {
                    returnMessage = "运单号：" + waybillCode + "未获取到取号店铺信息";
                    CommonUtil.Log.WriteLog("运单号：" + waybillCode + "未获取到取号店铺信息。printShopId:"+ printShopId);
                    return returnMessage;
                }
                //非抖音运单不允许取消
                if (sysId != 50)
                {
                    // Numbers from shops of another system are refused before any call is made.
                    returnMessage = "运单号：" + waybillCode + "打印的不是抖音电子面单，不可取消";
                    return returnMessage;
                }

                LogisticsCancelOrderRequest request = new LogisticsCancelOrderRequest
                {
                    logistics_code = MELLEDORLogisticsCompanyGetter.GetLogisticsCompany(logisticsCompanyId),
                    track_no = waybillCode
                };

                // A nonzero shopId adds that shop's Appkey as user_id.
                if (shopId != 0)
                {
                    Sys_shop shopInfoDY = ShopData.GetShopById(shopId);
                    request.user_id = DataConvert.ToInt(shopInfoDY.Appkey);
                }
                CommonUtil.Log.WriteLog("取消电子面单请求参数：{\"logistics_code\":\"" + request.logistics_code + "\",\"track_no\":\"" + request.track_no + "\",\"user_id\":" + request.user_id + "}");
                LogisticsCancelOrderResponse response = ToolServer.MELLEDOR.Order.LogisticsCancelOrder(request, authorityCode);
                if (response == null || response.Data == null || response.Data.DetailCancelResult == null || !response.Data.DetailCancelResult.Success)
                {
                    if (response != null)
                    {
                        returnMessage = "取消电子面单：" + waybillCode + "失败，原因：" + response.message;
                        CommonUtil.Log.WriteLog("取消电子面单失败，返回结果：" + response.Body);
                    }
                }
                else
                {
                    // Only numbers taken through sharing report the recovery, and only after a
                    // successful cancel.
                    if (!string.IsNullOrEmpty(updatePrintedShareInfo))
                    {
                        GetResponse.RecoverUpload(updatePrintedShareInfo);
                    }
                    CommonUtil.Log.WriteLog("取消电子面单成功，返回结果：" + response.Body);
                }
            }
            catch (Exception ex)
            {
                returnMessage = ex.Message;
            }
            return returnMessage;
        }
    }

}
