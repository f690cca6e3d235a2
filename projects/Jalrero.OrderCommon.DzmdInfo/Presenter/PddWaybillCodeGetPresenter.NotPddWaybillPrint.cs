/*
 * Gets waybill numbers for orders through the platform's electronic waybill API and records them
 * locally. The public batch entry takes order groups keyed by print number and checks once for a
 * subscribed branch, a shipping address and an available count. It then calls Excute with the
 * params overload. That overload wraps every group in a PddWaybillPrintEntity, hands them all to
 * one background thread, and blocks on the handles in _waits until the thread signals. The thread
 * stores a template URL in user config and sends groups in batches of ten to the number-fetching
 * methods. PddNewWaybillGet separately requests a replacement number for one order and updates its
 * split and number-count records.
 */
using System;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Jalrero.OrderCommon.DzmdInfo.IPresenter;
using Jalrero.OrderCommon.DzmdInfo.View;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.Common.Builder;
using Renrafen.Tool.File.DB;
using System.Threading;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.DzmdInfo.Common.Builder;
using DevExpress.XtraEditors;
using Renrafen.Tool.DBLite;
using Jalrero.OrderCommon.Common;
using System.Data.Common;
using System.Windows.Forms;
using Jalrero.OrderCommon.DzmdInfo.Common;
using Jalrero.OrderCommon.DzmdInfo.Common.Enum;
using Jalrero.OrderCommon.DzmdInfo.Common.ViewEntity;
using Jalrero.OrderCommon.DzmdInfo.Common.PDFClass;
using Renrafen.Tool.File.BaseUtil.CsvUtil;
using Jalrero.OrderCommon.DzmdInfo.Common.Delegate;
using Jalrero.OrderCommon.Common.Util;
using Renrafen.Tool.File.BaseUtil.TxtUtil;
using Jalrero.OrderCommon.DzmdInfo.IService;
using Jalrero.OrderCommon.Common.Helper;
using Newtonsoft.Json;
using static Renrafen.ToolBox.Tool.ToolServer;
using BSSDK.Response;
using Renrafen.ToolBox.Common.Helper;
using Newtonsoft.Json.Linq;
using OBLALIA.Response;
using OBLALIA.Request;
using OBLALIA.Entry;

namespace Jalrero.OrderCommon.DzmdInfo.Presenter
{
    public partial class PddWaybillCodeGetPresenter : IPddWaybillCodeGetPresenter
    {
        /// <summary>
        /// Requests a replacement number for an order that already has one, and returns the same
        /// order object on every path. Problems are appended to order.ErrorMsg or shown in a
        /// message box rather than thrown. The trading id sent with the request is derived from
        /// earlier split records or from the stored number list. On success a new split record
        /// carries the next index, so the following call builds a different id.
        /// </summary>
        public Bill_orders PddNewWaybillGet(Bill_orders order, int sysId)
        {
            // Kept before the request so the number-count record below can join the old and
            // current numbers, or keep the old one alone when they are equal.
            string oldLogistcisNOStr = order.Logisticsno;

            string logisticsNo = string.Empty;

            string errorMsg = string.Empty;

            // With no company id there is no company code to request with, so the order goes back
            // with an error and nothing is requested or saved.
            if (order.Logisticscompanyid == 0)
            {
                order.ErrorMsg += "当前订单快递公司信息不全，请重新预览后再进行换货操作";
                return order;
            }

            string cpCode = PddLogisticsCompanyGetter.GetLogisticsCompany(order.Logisticscompanyid);

            //用于循环获取下一单号

            int index = 0;

            // index counts earlier requests for this order. Example: split records with PrintIndex
            // 1 and 2 give index 3, so the trading id ends in T0004 and the new record gets
            // PrintIndex 4.
            IList<Bill_SplitRecord> split = _splitRecordService.GetSplitRecordList(order.Ordercode, "PDD");

            if (split != null && split.Count > 0)
            {
                foreach (Bill_SplitRecord item in split)
                {
                    index += item.PrintIndex;
                }
            }
            else
            {
                // Without split records the stored comma list is used instead: "A,B,C" gives 3 + 5
                // = 8 and a suffix of T0009. A single number with no comma, or no record at all,
                // leaves index 0 and the suffix T0001.
                Bill_LogisticsNoCounts counts = _service.GetLogisticsNoCount(order.Ordercode, sysId);

                if (counts != null && counts.LogisticsNo.Contains(","))
                {
                    index = counts.LogisticsNo.Split(',').Length + 5;
                }
            }

            string tradingId = string.Empty;

            // index + 1 is appended after a fixed "T000", so order "X" with index 0 gives "XT0001"
            // and index 10 gives "XT00011".
            tradingId = order.Ordercode + "T000" + (index + 1).ToString();


            Dictionary<int, PddWaybillDelivery> delivery = null;

            try
            {
                // Any message filled in here ends the method before a number is requested. An
                // exception is only logged, so delivery may still be null when the request below
                // runs.
                delivery = GetWaybillDelivery(order.Logisticscompanyid, order.Shopid, ref errorMsg, true, 1, null);

                if (!string.IsNullOrEmpty(errorMsg))
                {
                    // A "not opened" message lets the user open the platform's logistics page in
                    // the browser; other messages are shown as they are.
                    if (errorMsg.Contains("未开通"))
                    {
                        if (XtraMessageBox.Show("当前选中店铺未开通此快递，请重新选择店铺", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                        {
                            Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser("https://mms.pinduoduo.com/logistics/open");
                        }
                    }
                    else
                    {
                        XtraMessageBox.Show(errorMsg, "提示");
                    }
                    return order;
                }
            }
            catch
            {
                Renrafen.CommonUtil.Log.WriteLog("账号检测错误");
            }

            Bill_orders result = null;

            try
            {
                // An exception here adds an error to the order and returns it, so no split
                // record, count record or relation upload is written.
                result = PddWaybillGet(order, delivery, tradingId, sysId, true);

                // 获取单次的再加一个错误描述
                result.ErrorMsg += errorMsg;

                this.PrintCommonPresenter.GetBill(order, result, 0);
            }
            catch
            {
                Renrafen.CommonUtil.Log.WriteLog("账号获取错误");
                order.ErrorMsg += "获取单号失败，请重试";
                return order;
            }


            // This upload runs whenever the request did not throw, even when result carries an
            // error message; only the split and count records below require an empty ErrorMsg.
            this.PrintCommonPresenter.UploadRelationLogistics(sysId, order.Shopid, order.Ordercode, order.Logisticscompanyid, order.Logisticsno);

            if (result != null && string.IsNullOrEmpty(result.ErrorMsg))
            {
                int index1 = index + 1;

                // The record is looked up by order code and the number now on the order. When one
                // exists it is left unchanged, so a repeated number neither adds a record nor
                // raises the index used next time.
                Bill_SplitRecord record = _splitRecordService.GetSplitRecord(order.Ordercode, order.Logisticsno, "PDD");

                if (record == null)
                {
                    record = new Bill_SplitRecord();

                    record.OrderCode = order.Ordercode;
                    record.WaybillCode = order.Logisticsno;
                    record.PrintType = "PDD";
                    record.IsSplitPrinted = 1;
                    record.PrintIndex = index1;
                    record.CreateTime = DateTime.Now;

                    _splitRecordService.InsertOrUpdate(record);
                }


                this.PrintCommonPresenter.SaveWaybillCountRecord(result, sysId, "拼多多电子面单接口", 1);

                // The count record keeps the order's numbers as a comma list. Example: no record,
                // old "A" and new "B" give "A,B"; an existing "A,B" plus "C" gives "A,B,C"; an
                // empty list keeps "A" alone when the number did not change.
                Bill_LogisticsNoCounts counts = _service.GetLogisticsNoCount(order.Ordercode, sysId);

                if (counts != null)
                {

                    if (string.IsNullOrEmpty(counts.LogisticsNo))
                    {
                        if (oldLogistcisNOStr == order.Logisticsno)
                        {
                            counts.LogisticsNo = oldLogistcisNOStr;
                        }
                        else
                        {
                            counts.LogisticsNo = oldLogistcisNOStr + "," + order.Logisticsno;
                        }

                        counts.Modifytime = DateTime.Now;
                    }
                    else
                    {
                        counts.LogisticsNo = counts.LogisticsNo + "," + order.Logisticsno;
                        counts.Modifytime = DateTime.Now;
                    }
                }
                else
                {
                    counts = new Bill_LogisticsNoCounts();
                    counts.ShopId = order.Shopid;
                    counts.OrderCode = order.Ordercode;
                    counts.LogisticsNo = oldLogistcisNOStr + "," + order.Logisticsno;
                    counts.Modifytime = DateTime.Now;
                    counts.ShopName = "拼多多";
                }

                _service.InsertOrUpdateLogisticNoCount(counts, sysId);
            }

            // Runs on every path that reaches the end, including a response that carried an error
            // message.
            _tempDZMDShareUseLogService.UploadShare();


            return order;
        }

        public void showNotPddSetView()
        {
            PddDZMDAccountView.ShowDialog();
        }

        /// <summary>
        /// 打印（没有开通电子面单）
        /// </summary>
        /// <param name="dicPrintNoAndOrderList">需要打印的订单列表</param>
        public void NotPddWaybillPrint(Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList, bool isCaiNiaoTool, int sysId, bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            //取物流公司，用于获取订单信息

            int logisticscompanyid = 0;

            string errorMessage = string.Empty;

            // The id is overwritten on each pass, so the first order of the last non-empty group
            // decides the company that the check below uses for all groups; an empty dictionary
            // leaves 0.
            foreach (string item in dicPrintNoAndOrderList.Keys)
            {
                IList<Bill_orders> orderList = dicPrintNoAndOrderList[item];

                if (orderList != null && orderList.Count > 0)
                {
                    Bill_orders order = orderList[0];

                    if (order != null)
                    {
                        logisticscompanyid = order.Logisticscompanyid;
                    }
                }
            }

            // The check reports problems only through errorMessage, and an empty message is the
            // only signal to continue. The returned delivery is then carried by every group.
            PddWaybillDelivery pddWaybillDelivery = NotPddWaybillPrintCheck(logisticscompanyid, ref errorMessage);

            if (string.IsNullOrEmpty(errorMessage))
            {

                // The params overload reads these values by position, 0 to 5, so the argument
                // order here must stay in step with it.
                ExcuteUseProgessBar.Excute("获取单号", NotPddWaybillPrint, dicPrintNoAndOrderList, isCaiNiaoTool, sysId, isSplit, isPrintDic, pddWaybillDelivery);

                // Only these three system ids upload the numbers afterwards; any other id skips
                // the call.
                switch (sysId)
                {
                    case 50:
                    case 63:
                    case 26:
                        {
                            PrintCommonPresenter.UpLogisticsNos(null);

                            break;
                        }
                }
            }
            else
            {
                // A "not opened" message offers the logistics page in the browser; anything else
                // is shown as it is.
                if (errorMessage.Contains("未开通"))
                {
                    if (XtraMessageBox.Show("您当前未开通此快递，请先开通！", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        Renrafen.CommonUtil.UrlUtil.OpenUrlUseDefaultBrowser("https://wb.pinduoduo.com/logistics/open");
                    }
                }
                else
                {
                    XtraMessageBox.Show(errorMessage, "提示");
                }
            }
        }


        /// <summary>
        /// Unpacks the positional values and builds one entity per key, all sharing the same flags,
        /// delivery and system id. It starts a single background thread with them under one
        /// ManualResetEvent and blocks on _waits until that thread finishes. The returned empty
        /// string carries no result.
        /// </summary>
        private string NotPddWaybillPrint(params object[] parms)
        {
            Dictionary<string, IList<Bill_orders>> dicPrintNoAndOrderList = parms[0] as Dictionary<string, IList<Bill_orders>>;

            bool isCaiNiaoTool = DataConvert.ToBoolean(parms[1]);

            int sysId = DataConvert.ToInt(parms[2]);

            bool isSplit = DataConvert.ToBoolean(parms[3]);

            Dictionary<string, bool> isPrintDic = parms[4] as Dictionary<string, bool>;

            // _waits is replaced on each call so that handles from an earlier run are not waited
            // on again.
            _waits = new List<EventWaitHandle>();

            PddWaybillDelivery pddWaybillDelivery = parms[5] as PddWaybillDelivery;

            IList<PddWaybillPrintEntity> allPrintEntities = new List<PddWaybillPrintEntity>();

            PddWaybillPrintEntity printEntity = null;


            // Keys are copied into a list for index access. The list has as many entries as the
            // loop runs, so item is set on every pass, and only an empty key leaves an empty order
            // list.
            List<string> keys = new List<string>(dicPrintNoAndOrderList.Keys);

            for (int i = 0; i < dicPrintNoAndOrderList.Keys.Count; i++)
            {
                string item = string.Empty;
                if (keys.Count > 0)
                {
                    item = keys[i];
                }

                IList<Bill_orders> orderList = new List<Bill_orders>();

                if (!string.IsNullOrEmpty(item))
                {
                    orderList = dicPrintNoAndOrderList[item];
                }

                printEntity = new PddWaybillPrintEntity();

                printEntity.isCaiNiaoTool = isCaiNiaoTool;
                printEntity.OrderList = orderList;
                printEntity.SysId = sysId;
                printEntity.IsSplit = isSplit;
                printEntity.isPrintDic = isPrintDic;
                printEntity.pddDelivery = pddWaybillDelivery;

                allPrintEntities.Add(printEntity);
            }

            // With no groups no thread starts and _waits stays empty, so the wait below is
            // skipped.
            if (allPrintEntities.Count > 0)
            {
                Dictionary<EventWaitHandle, IList<PddWaybillPrintEntity>> threadpara = new Dictionary<EventWaitHandle, IList<PddWaybillPrintEntity>>();

                ManualResetEvent wait0 = new ManualResetEvent(false);

                _waits.Add(wait0);

                threadpara.Add(wait0, allPrintEntities);

                // The Thread constructor takes a one-object delegate, and among the overloads only
                // NotPddWaybillPrint(object) fits it, so that method is the thread body and
                // receives threadpara.
                new Thread(NotPddWaybillPrint) { IsBackground = true }.Start(threadpara);
            }

            if (_waits.Count > 0)
            {
                PrintCommonPresenter.WaitAllThreadListClose(_waits);
            }


            return "";
        }

        /// <summary>
        /// 打印
        /// </summary>
        public void NotPddWaybillPrint(object item)
        {
            Dictionary<EventWaitHandle, IList<PddWaybillPrintEntity>> printEntitys = item as Dictionary<EventWaitHandle, IList<PddWaybillPrintEntity>>;

            if (!(item is Dictionary<EventWaitHandle, IList<PddWaybillPrintEntity>>))
            {
                this.NotPddWaybillPrint(item, false, null);
            }

            foreach (KeyValuePair<EventWaitHandle, IList<PddWaybillPrintEntity>> thread in printEntitys)
            {
                IList<PddWaybillPrintEntity> entitys = thread.Value;

                if (entitys != null && entitys.Count > 0)
                {
                    this.NotPddWaybillPrint(item, entitys[0].IsSplit, entitys[0].isPrintDic);
                }
                else
                {
                    this.NotPddWaybillPrint(item, false, null);
                }
            }
        }

        /// <summary>
        /// For each wait handle it saves a template URL, requests numbers in batches of up to ten
        /// groups, then sets the handle so the waiting call can return.
        /// </summary>
        public void NotPddWaybillPrint(object item, bool isSplit, Dictionary<string, bool> isPrintDic)
        {
            if (isSplit)
            {
                this.reSetordercodeAndNumDic();
            }

            Dictionary<EventWaitHandle, IList<PddWaybillPrintEntity>> thread = item as Dictionary<EventWaitHandle, IList<PddWaybillPrintEntity>>;
            foreach (KeyValuePair<EventWaitHandle, IList<PddWaybillPrintEntity>> kv in thread)
            {
                // 分别用于批量获取单号与每次循环，用来进行是否到第十一次批量获取
                int outIndex = 0;
                int inner = 0;

                IList<IList<Bill_orders>> orderListByTenPd = new List<IList<Bill_orders>>();

                IList<PddWaybillPrintEntity> printEntitys = kv.Value;

                foreach (PddWaybillPrintEntity printEntity in printEntitys)
                {
                    int sysTemplateId = 0;
                    // Only the first entity is looked at here because the loop breaks, so its
                    // company and template decide the URL for the whole batch. The template is
                    // found by print template name, else by using the company id as a template id;
                    // without one, sysTemplateId stays 0.
                    Sys_shipTemplate template = _caiNiaoPrintSetService.GetTemplateByName(printEntity.OrderList[0].Logisticsprinttmpname);
                    if (template == null)
                    {
                        template = _caiNiaoPrintSetService.GetTemplateById(printEntity.OrderList[0].Logisticscompanyid);
                    }
                    if (template != null)
                    {
                        sysTemplateId = template.Id;
                    }

                    string logistciCompanyCode = PddLogisticsCompanyGetter.GetLogisticsCompany(printEntity.OrderList[0].Logisticscompanyid);
                    // The page type comes from user config keyed by template id and defaults to
                    // "secondPage". The URL is stored under company code and page type, e.g.
                    // "YUNDA_secondPage_pddTempalteUrlValue".
                    string pageType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", sysTemplateId + "CaiNiaoPrintPageValue", "secondPage");
                    string templateUrl = string.Empty;
                    templateUrl = NotPddWaybillTemplateUrlGet(logistciCompanyCode, pageType);
                    Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTempalteUrl", logistciCompanyCode + "_" + pageType + "_pddTempalteUrlValue", templateUrl);
                    break;
                }



                foreach (PddWaybillPrintEntity printEntity in printEntitys)
                {
                    outIndex++;

                    IList<Bill_orders> result = printEntity.OrderList;

                    Bill_orders report = new Bill_orders();

                    if (result != null && result.Count > 0)
                    {
                        report = result[0];
                    }

                    // Groups are batched when IsPackage is 0 or when splitting. Without splitting,
                    // IsPackage 1 only refreshes the template URL, and any other value is neither
                    // batched nor handled.
                    if (report.IsPackage == 0 || isSplit)
                    {
                        // inner counts only batched groups while outIndex counts every entity, so
                        // the tenth batched group triggers a send. Example: 23 batched groups go
                        // out as 10, 10 and 3.
                        inner++;

                        orderListByTenPd.Add(result);

                        // A full batch goes out at every tenth group. The remainder is sent when
                        // the last entity is reached, or after the loop if that last entity does
                        // not go into a batch.
                        if (inner % 10 == 0)
                        {
                            if (orderListByTenPd.Count > 0)
                            {
                                if (isSplit)
                                {
                                    // Each batch uses the delivery, system id and selections of
                                    // the entity that closed it. All entities were built from the
                                    // same arguments, so these values are the same for every
                                    // batch.
                                    NotPddWaybillGetBySplit(orderListByTenPd, printEntity.pddDelivery, printEntity.SysId, printEntity.isPrintDic);
                                }
                                else
                                {
                                    NotPddWaybillGet(orderListByTenPd, printEntity.pddDelivery, printEntity.SysId);
                                }
                                orderListByTenPd.Clear();
                            }
                        }
                        else if (outIndex == printEntitys.Count && orderListByTenPd.Count > 0)
                        {
                            if (isSplit)
                            {
                                NotPddWaybillGetBySplit(orderListByTenPd, printEntity.pddDelivery, printEntity.SysId, printEntity.isPrintDic);
                            }
                            else
                            {
                                NotPddWaybillGet(orderListByTenPd, printEntity.pddDelivery, printEntity.SysId);
                            }
                            orderListByTenPd.Clear();
                        }
                    }
                    else if (report.IsPackage == 1)
                    {
                        // No number is requested here. The URL comes from PddWaybillTemplateUrlGet
                        // and is saved under one fixed key, not under company code and page type
                        // as above.
                        string logistciCompanyCode = PddLogisticsCompanyGetter.GetLogisticsCompany(report.Logisticscompanyid);

                        int sysTemplateId = 0;
                        Sys_shipTemplate template = _caiNiaoPrintSetService.GetTemplateByName(report.Logisticsprinttmpname);
                        if (template == null)
                        {
                            template = _caiNiaoPrintSetService.GetTemplateById(report.Logisticscompanyid);
                        }
                        if (template != null)
                        {
                            sysTemplateId = template.Id;
                        }

                        string pageType = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", sysTemplateId + "CaiNiaoPrintPageValue", "secondPage");

                        string templateUrl = string.Empty;

                        templateUrl = PddWaybillTemplateUrlGet(logistciCompanyCode, pageType);


                        Renrafen.ToolBox.Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "pddTempalteUrl", "pddTempalteUrlValue", templateUrl);

                    }
                }
                if (orderListByTenPd.Count > 0)
                {
                    // Batch values are taken from the last entity, which carries the same shared
                    // values as the others.
                    PddWaybillPrintEntity lastEntity = printEntitys[printEntitys.Count - 1];
                    if (isSplit)
                    {
                        NotPddWaybillGetBySplit(orderListByTenPd, lastEntity.pddDelivery, lastEntity.SysId, lastEntity.isPrintDic);
                    }
                    else
                    {
                        NotPddWaybillGet(orderListByTenPd, lastEntity.pddDelivery, lastEntity.SysId);
                    }
                    orderListByTenPd.Clear();
                }
                // Setting the handle releases the wait in the params overload.
                kv.Key.Set();

                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// 获取模板地址
        /// </summary>
        public string NotPddWaybillTemplateUrlGet(string cpCode, string pageType)
        {

            // Uses the saved account tokens to list standard templates for the company code. With
            // no response data, no data entries or no templates, the method returns an empty
            // string.
            string token = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "token", "");
            string refreshToken = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "refreshToken", "");


            OBLALIA.Request.dzmd.PddCloudprintStdtemplatesGetRequest request = new OBLALIA.Request.dzmd.PddCloudprintStdtemplatesGetRequest();

            request.WpCode = cpCode;
            var response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.PddCloudprintStdtemplatesGet(request, token, refreshToken);


            string templateUrl = string.Empty;

            //优先使用模板
            if (response != null && response.pdd_cloudprint_stdtemplates_get_response != null && response.pdd_cloudprint_stdtemplates_get_response.Result != null && response.pdd_cloudprint_stdtemplates_get_response.Result.Datas != null)
            {
                IList<OBLALIA.Response.dzmd.pdd_cloudprint_stdtemplates_get_response_Data> datas = response.pdd_cloudprint_stdtemplates_get_response.Result.Datas;

                if (datas.Count > 0)
                {
                    // Only the first data entry's templates are considered.
                    IList<OBLALIA.Response.dzmd.standard_template> standard_templates = datas[0].standard_templates;

                    if (standard_templates != null && standard_templates.Count > 0)
                    {
                        foreach (OBLALIA.Response.dzmd.standard_template item in standard_templates)
                        {
                            //打印要求选择二面单标准电子面单、并且用户选择"使用已发货订单打印电子面单"时，可使用PDD标准电子面单模板优先。（第一面不建议开启，因为圆通韵达百世均支持热敏纸打印，属于第一面单）
                            if (pageType == "firstPage")
                            {
                                // On the first page, type 8 is chosen only for YUNDA with the
                                // YdFirstDzPrint setting "true". Every other company takes the
                                // first type 3 template, and SZKKE also accepts type 8, so for
                                // SZKKE whichever of 3 or 8 comes first wins.
                                if (cpCode != "YZXB" && cpCode == "YUNDA" && Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "YdFirstDzPrint", "YdFirstDzPrintValue", "false") == "true")
                                {
                                    if (item.standard_waybill_type == "8")
                                    {
                                        templateUrl = item.standard_template_url;

                                        break;
                                    }
                                }
                                else
                                {
                                    if (item.standard_waybill_type == "3")
                                    {
                                        templateUrl = item.standard_template_url;

                                        break;
                                    }
                                    else if (cpCode == "SZKKE" && item.standard_waybill_type == "8")//达不达的一面只有面单
                                    {
                                        templateUrl = item.standard_template_url;

                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Any page type other than "firstPage" takes the first type 1
                                // template.
                                if (item.standard_waybill_type == "1")
                                {

                                    templateUrl = item.standard_template_url;

                                    break;
                                }
                            }
                        }

                        // When no template matches these rules, the first template's URL is used.
                        if (string.IsNullOrEmpty(templateUrl))
                        {
                            templateUrl = standard_templates[0].standard_template_url;
                        }
                    }
                }
            }


            return templateUrl;

        }

        /// <summary>
        /// 检查 拼多多 未开启电子面单的物流公司是否配置正确的信息，
        /// </summary>
        /// <param name="logisticscompanyid">物流公司编号</param>
        /// <returns>结果</returns>
        public PddWaybillDelivery NotPddWaybillPrintCheck(int logisticscompanyid, ref string errorMessage)
        {
            // Returns the shipping address and count to print with, and sets errorMessage only
            // when printing cannot go ahead. Every null return comes with a message.
            string token = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "token", "");
            string refreshToken = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("PDD", "PDDDzmdAccount", "refreshToken", "");

            bool isPddHasPdp = false;

            PddWaybillDelivery pddWaybillDelivery = null;

            string cpcode = PddLogisticsCompanyGetter.GetLogisticsCompany(logisticscompanyid);

            OBLALIA.Request.dzmd.PddWaybillSearchRequest request = new OBLALIA.Request.dzmd.PddWaybillSearchRequest();

            request.WpCode = cpcode;

            OBLALIA.Response.dzmd.PddWaybillSearchResponse response = Renrafen.ToolBox.Tool.ToolServer.PDD.NewOrder.PddWaybillSearch(request, token, refreshToken);

            // No subscription for the company code yields a message containing "未开通", which the
            // caller uses to offer the logistics page.
            if (response != null && response.Response != null && response.Response.waybill_apply_subscription_cols != null && response.Response.waybill_apply_subscription_cols.Count > 0)
            {
                isPddHasPdp = true;
            }
            if (!isPddHasPdp)
            {
                errorMessage = "未开通此电子面单，请找网点开通！";
                return pddWaybillDelivery;
            }

            string quantity = string.Empty;//快递单数
            bool isQueryDeliveryAddress = false;//true代表需要查询是否有这条地址
            IList<OBLALIA.Response.dzmd.waybill_apply_subscription_col> waybillApplySubscriptionCols = response.Response.waybill_apply_subscription_cols;

            IList<OBLALIA.Response.dzmd.branch_account_col> branchAccountCols = null;

            // The saved address is read per company id; e.g. id 5 reads key
            // "5_NotPddShopSaveSendGoodsAddress". An empty value takes the first address of the
            // first usable branch instead.
            string logisticsbranchaccountWabillcounts = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "NotPddShopSendGoodsAddress", logisticscompanyid.ToString() + "_NotPddShopSaveSendGoodsAddress", "");

            if (waybillApplySubscriptionCols != null && waybillApplySubscriptionCols.Count > 0)
            {
                // Only the first subscription's branches are used, and its wp_type decides the
                // rules below.
                branchAccountCols = waybillApplySubscriptionCols[0].branch_account_cols;
            }

            if (branchAccountCols != null && branchAccountCols.Count > 0)
            {
                foreach (OBLALIA.Response.dzmd.branch_account_col branchAccountCol in branchAccountCols)
                {
                    // For wp_type "1", a branch with no quantity or quantity "0" is skipped.
                    if (waybillApplySubscriptionCols[0].wp_type == "1")
                    {
                        if (string.IsNullOrEmpty(branchAccountCol.quantity) || branchAccountCol.quantity == "0")
                        {
                            continue;
                        }
                    }

                    if (!string.IsNullOrEmpty(logisticsbranchaccountWabillcounts))
                    {
                        isQueryDeliveryAddress = true;//用来判断是否将其他发货地址找到。
                        foreach (OBLALIA.Response.dzmd.shipp_address_col shippAddressCol in branchAccountCol.branch_account_cols)
                        {
                            // The match joins province, city, district and detail with no
                            // separator and compares the whole string exactly, e.g.
                            // "A"+"B"+"C"+"D" must equal the saved "ABCD". A branch with no match
                            // is skipped.
                            if ((shippAddressCol.province + shippAddressCol.city + shippAddressCol.district + shippAddressCol.detail) == logisticsbranchaccountWabillcounts)
                            {
                                pddWaybillDelivery = new PddWaybillDelivery();

                                pddWaybillDelivery.pdd_city = shippAddressCol.city;
                                pddWaybillDelivery.pdd_province = shippAddressCol.province;
                                pddWaybillDelivery.pdd_district = shippAddressCol.district;
                                pddWaybillDelivery.pdd_streetaddress = shippAddressCol.detail;
                                isQueryDeliveryAddress = false;//用来判断是否将其他发货地址找到。
                                break;
                            }
                        }

                        if (isQueryDeliveryAddress)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        pddWaybillDelivery = new PddWaybillDelivery();
                        pddWaybillDelivery.pdd_city = branchAccountCol.branch_account_cols[0].city;
                        pddWaybillDelivery.pdd_province = branchAccountCol.branch_account_cols[0].province;
                        pddWaybillDelivery.pdd_district = branchAccountCol.branch_account_cols[0].district;
                        pddWaybillDelivery.pdd_streetaddress = branchAccountCol.branch_account_cols[0].detail;
                    }

                    // quantity is set only after pddWaybillDelivery has been filled, so a
                    // non-empty quantity below means a delivery object exists. The first
                    // qualifying branch ends the search.
                    quantity = branchAccountCol.quantity;
                    break;
                }
            }

            // If no branch matched the saved address, pddWaybillDelivery is still null here and
            // an error message is returned.
            if (waybillApplySubscriptionCols[0].wp_type == "1")
            {
                if (!string.IsNullOrEmpty(quantity))
                {
                    pddWaybillDelivery.count = DataConvert.ToInt(quantity);
                }

                // For wp_type "1", an empty or zero quantity is an error, returned together with
                // whatever delivery was found.
                if (string.IsNullOrEmpty(quantity) || quantity == "0")
                {
                    errorMessage = "可用电子面单数为0，若后台确认没有单号，请找网点充值！\n若后台确认有充值单号，确认后点击“切换网点”按钮，切换到已有单号的地址后打印。";
                    return pddWaybillDelivery;
                }
            }
            else
            {
                if (pddWaybillDelivery == null)
                {
                    errorMessage = "未找到可用的发货地址，请点击“切换网点”按钮重新选择发货地址后打印。";
                    return pddWaybillDelivery;
                }
                // Other wp_type values ignore branch quantity and set count to 100000.
                pddWaybillDelivery.count = 100000;
            }

            return pddWaybillDelivery;
        }

        /// <summary>
        ///  拼多多未开通电子面单方式获取快递单物流
        /// </summary>
        /// <param name="orderList"></param>
        public void NotPddWaybillGet(IList<IList<Bill_orders>> orderList, PddWaybillDelivery pddWaybillDelivery, int sysId)
        {
            // Each group gets one request: its order codes are joined with commas, e.g. "A" and
            // "B" give "A,B", and sent with the first order to the five-argument NotPddWaybillGet.
            foreach (var item in orderList)
            {
                string logisticsNo = string.Empty;

                Bill_orders report = new Bill_orders();

                foreach (Bill_orders result in item)
                {
                    report = item[0];
                    logisticsNo += result.Ordercode + ",";
                }

                if (!string.IsNullOrEmpty(logisticsNo))
                {
                    logisticsNo = logisticsNo.Trim(',');
                }
                Bill_orders result1 = NotPddWaybillGet(report, pddWaybillDelivery, logisticsNo, sysId, false);

                // The loop starts at 1, so only the second and later orders of a group go through
                // GetBill with the response and shop id and are saved through
                // UpdateOrderLogisticNo here. A single-order group skips this.
                if (item.Count > 1)
                {
                    for (int i = 1; i < item.Count; i++)
                    {
                        this.PrintCommonPresenter.GetBill(item[i], result1, _pddShopId);

                        //更新物流信息
                        IList<Bill_orders> orderL = new List<Bill_orders>();
                        orderL.Add(item[i]);
                        _service.UpdateOrderLogisticNo(sysId, orderL);
                    }
                }
            }
        }
    }
}
