/*
 * Supports the order-print presenter in four ways: it groups downloaded orders by shop into log
 * records, decrypts masked receiver fields of Ali C2M orders before printing, picks a decryption
 * scene from a courier company name, and sends a single order to the logistics print or preview
 * service. Decryption runs inside a progress-bar callback and calls the C2M API once per masked
 * order. It overwrites receiver fields in place and removes failed orders from the caller's own
 * list, then shows one warning after the callback. Single-order decryption wraps the list version.
 * Reprint and preview put one order, plus its converted Bill_orders form, into the dictionaries
 * the logistics service takes, each under key "1".
 */
using jalrero.AliC2MOrderPrint.Common;
using jalrero.AliC2MOrderPrint.DbEntity;
using jalrero.AliC2MOrderPrint.DbEntity.Request;
using jalrero.AliC2MOrderPrint.IPresenter;
using jalrero.AliC2MOrderPrint.IService;
using jalrero.AliC2MOrderPrint.View;
using DalreTro.Request.C2M;
using DalreTro.Response.C2M;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.Customer;
using Jalrero.OrderCommon.Common.DbEntity;
using Jalrero.OrderCommon.DeliveryTmp;
using Jalrero.OrderCommon.PrintInfo;
using Jalrero.OrderCommon.DzmdInfo;
using Jalrero.OrderCommon.LogisticsTmp;
using Jalrero.OrderCommon.SmsTmp.IPresenter;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Top.Api;
using Top.Api.Domain;
using DataConvert = Renrafen.CommonUtil.DataConvert;
using DevExpress.XtraEditors;
using jalrero.AliC2MOrderPrint.DbEntity.Request.C2M;
using jalrero.AliC2MOrderPrint.DbEntity.Enum;
using Ixvonex.Api;

namespace jalrero.AliC2MOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        ///  定义一个名为：WriteToConsoleCallback的函数，该函数可接受一个来自非托管代码的字符串
        /// </summary>
        /// <param name="str"></param>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);

        /// <summary>  
        /// 定义函数指针InitPrinterManager  
        /// </summary>  
        /// <param name="url">服务地址</param>  
        public delegate int InitPrinterManager(char[] url);

        /// <summary>  
        /// 定义函数指针ClosePrinterManager  
        /// </summary>  
        public delegate int ClosePrinterManager();

        /// <summary>
        /// Ignores the string keys of trades, flattens every non-empty list, regroups the orders by
        /// Shopid and writes one Sys_sysLog per shop. Example: {"a":[o1 (shop 3), o2 (shop 5)],
        /// "b":[o3 (shop 3)]} gives two logs, shop 3 with "code1,code3" and shop 5 with "code2".
        /// </summary>
        private void SaveLog(Dictionary<string, IList<Bill_order>> trades, string url)
        {
            #region 添加下载log日志
            //添加日志，按店铺分组添加到log
            Dictionary<int, IList<Bill_order>> shoptrades = new Dictionary<int, IList<Bill_order>>();
            foreach (string key in trades.Keys)
            {
                if (trades[key] != null && trades[key].Count > 0)
                {
                    foreach (Bill_order order in trades[key])
                    {
                        // The first order seen for a shop id creates that shop's list, and later
                        // orders are appended to it.
                        if (shoptrades.ContainsKey(order.Shopid))
                        {
                            shoptrades[order.Shopid].Add(order);
                        }
                        else
                        {
                            shoptrades.Add(order.Shopid, new List<Bill_order> { order });
                        }
                    }
                }
            }

            foreach (int key in shoptrades.Keys)
            {
                if (shoptrades[key] != null && shoptrades[key].Count > 0)
                {
                    Sys_sysLog log = new Sys_sysLog();
                    // The shop is looked up from the group's first order, since every order in the
                    // group shares that Shopid. Its Username and Id go into the log.
                    Sys_shop shop = ToolServer.ShopData.GetShopById(Convert.ToInt32(shoptrades[key][0].Shopid));
                    log.Userid = shop.Username;
                    log.Url = url;
                    log.Createtime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string tradeid = string.Empty;
                    foreach (Bill_order order in shoptrades[key])
                    {
                        tradeid += order.Ordercode + ",";
                    }
                    // Strips the comma left after the last code by the loop, so "A,B," becomes
                    // "A,B".
                    log.Tradeids = tradeid.Trim(new char[] { ',' });
                    log.Method = "order";
                    log.TouchFiles = "";
                    log.ShopId = shop.Id;
                    log.Ati = "jd";
                    ToolServer.ShopData.AddNewLog(log);
                }
            }
            #endregion
        }

        public void ShowJDShop()
        {
            ToolServer.ShopData.AddNewShopBySys(new int[] { 9 });
        }

        #region 阿里订单解密
        /// <summary>
        /// 阿里订单解密
        /// </summary>
        /// <param name="orderlist"></param>
        /// <param name="scene"></param>
        /// <returns></returns>
        public IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist, string scene)
        {
            // Both values are written inside the delegate below and read after Excute to decide
            // whether to warn the user.
            bool IsError = false;//解密异常判断
            string ErrorMsg = string.Empty;
            // Failed orders are gathered here and removed only after the foreach, because removing
            // them inside the loop would change orderlist while it is being enumerated.
            IList<Bill_order> RemoveList = new List<Bill_order>();//解密失败集合
            ExcuteUseProgessBar.Excute("数据解密", delegate (object[] obj)
            {
                foreach (var order in orderlist)
                {
                    //本身订单已有数据信息就不需要解密了
                    if (!string.IsNullOrEmpty(order.OAID) || !string.IsNullOrEmpty(order.CAID))
                    {
                        // Only orders with an OAID or CAID, and with at least one receiver field
                        // containing "*", get an API call. Every other order passes through
                        // untouched.
                        if (order.Receivername.Contains("*") || order.Receiverphone.Contains("*") || order.Receivermobile.Contains("*") ||
                            order.Receiverstreetaddress.Contains("*"))
                        {
                            var req = new ixvonexAscpTradeSellerViewDecyrptRecevierRequest();
                            // When both ids are present, only OAID is sent, and CAID is used only
                            // when OAID is empty.
                            if (!string.IsNullOrEmpty(order.OAID))
                            {
                                req.oaid = order.OAID;
                            }
                            else
                            {
                                req.caid = order.CAID;
                            }
                            req.orderId = order.Ordercode;
                            req.scene = scene;
                            // One remote call per masked order, routed by the order's Shopid.
                            var rsp = ToolServer.C2M.Order.AscpTradeSellerViewDecyrptRecevier(req, order.Shopid);
                            // A null response, missing or empty Responses, or a status code other
                            // than "200" counts as a failure. The order is queued for removal, and
                            // the message is logged only when a response exists.
                            if (rsp == null || rsp.Responses == null
                              || rsp.Status.Code !="200" || rsp.Responses.Count == 0)
                            {
                                if (rsp != null)
                                {
                                    Renrafen.CommonUtil.Log.WriteLog("解密失败!" + rsp.Status.Message);
                                }
                                RemoveList.Add(order);
                                continue;
                            }
                            var info = rsp.Responses[0].Result.ascpReceiverDecryptInfo;
                            // A null decrypt result skips the order without queuing it, so it
                            // stays in the list with its masked fields.
                            if (info == null) continue;
                            // The quota check runs before any field is copied, so a response
                            // reporting zero remaining calls is discarded even if it carries
                            // contact data.
                            if (info.remainInvokeDayCount == 0)
                            {
                                ErrorMsg = "当日解密次数已用完";
                                RemoveList.Add(order); continue;
                            }
                            order.Receivername = info.AscpTradeContact.name;
                            // Phone and mobile both get the same value: the mobile number when
                            // present, otherwise the phone number.
                            order.Receiverphone = string.IsNullOrEmpty(info.AscpTradeContact.mobile) ? info.AscpTradeContact.phone : info.AscpTradeContact.mobile;
                            order.Receivermobile = string.IsNullOrEmpty(info.AscpTradeContact.mobile) ? info.AscpTradeContact.phone : info.AscpTradeContact.mobile;
                            order.Receiverstreetaddress = info.AscpTradeContact.address;
                        }
                    }
                }
                // Orders are removed from the list that was passed in, so the caller's list is
                // filtered too. IsError becomes true only if at least one order was removed.
                if (RemoveList != null && RemoveList.Count > 0)
                {
                    foreach (var order in RemoveList)
                    {
                        orderlist.Remove(order);
                    }
                    IsError = true;
                }
                // The delegate's return value is not used by this method.
                return null;
            }, null);
            if (IsError)
            {
                // ErrorMsg is filled only in the daily-quota case, so for other failures the
                // reason after the colon is blank.
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单! 错误原因:" + ErrorMsg, "提示");
            }
            // Returns the same list instance that was passed in, after the removals.
            return orderlist;
        }

        /// <summary>
        /// 解密某个订单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="scene"></param>
        /// <returns></returns>
        public Bill_order GetOrderDecryptData(Bill_order order, string scene)
        {
            // If its decryption failed, the list comes back empty and this returns null.
            return GetOrderListDecryptData(new List<Bill_order>() { order }, scene).FirstOrDefault();
        }

        /// <summary>
        /// 获取解密场景
        /// </summary>
        /// <returns></returns>
        public string GetDecryptScene(string companyName)
        {
            //根据company得到解密的场景
            if (companyName.Contains("顺丰"))
            {
                // Branches are tested in order (SF, then the YTO group, then EMS, else
                // StandardPackage) by substring match, so the first hit wins. The enum's integer
                // value is returned as a string, e.g. a name containing "中通" yields YTO's number.
                return DataConvert.ToInt(DecryptSceneEnum.SF).ToString();
            }
            else if (companyName.Contains("圆通") || companyName.Contains("中通")
                || companyName.Contains("申通") || companyName.Contains("汇通")
                || companyName.Contains("韵达"))
            {
                return DataConvert.ToInt(DecryptSceneEnum.YTO).ToString();
            }
            else if (companyName.Contains("EMS") || companyName.Contains("邮政"))
            {
                return DataConvert.ToInt(DecryptSceneEnum.EMS).ToString();
            }
            else
            {
                return DataConvert.ToInt(DecryptSceneEnum.StandardPackage).ToString();
            }
        }
        #endregion
        #region 重打预览
        /// <summary>
        /// Wraps the order twice, as the raw Bill_order and as its GetConvertOrder result, each in
        /// a one-item list under key "1". These are passed with order.IsCaiNiaoPrint and a null
        /// second argument to LogisticsPrinted. The service may fill message by ref, but it is not
        /// read here.
        /// </summary>
        public void RepeatPrint(Bill_order order)
        {
            string message = string.Empty;
            //修改打印状态
            Dictionary<string, IList<Bill_order>> trades = new Dictionary<string, IList<Bill_order>>();
            IList<Bill_order> orders = new List<Bill_order>();
            orders.Add(order);
            trades.Add("1", orders);
            //下载模板信息
            Dictionary<string, IList<Bill_orders>> templatetrades = new Dictionary<string, IList<Bill_orders>>();
            IList<Bill_orders> orderstemp = new List<Bill_orders>();
            Bill_orders convertorder = GetConvertOrder(order);
            orderstemp.Add(convertorder);
            templatetrades.Add("1", orderstemp);
            _ordersPrintLogisticsSingleService.LogisticsPrinted(trades, null, order.IsCaiNiaoPrint, templatetrades, ref message);
        }

        /// <summary>
        /// Same setup as RepeatPrint, but calls LogisticsPrintedView instead of LogisticsPrinted.
        /// </summary>
        public void RepeatView(Bill_order order)
        {
            string message = string.Empty;
            //修改打印状态
            Dictionary<string, IList<Bill_order>> trades = new Dictionary<string, IList<Bill_order>>();
            IList<Bill_order> orders = new List<Bill_order>();
            orders.Add(order);
            trades.Add("1", orders);
            //下载模板信息
            Dictionary<string, IList<Bill_orders>> templatetrades = new Dictionary<string, IList<Bill_orders>>();
            IList<Bill_orders> orderstemp = new List<Bill_orders>();
            Bill_orders convertorder = GetConvertOrder(order);
            orderstemp.Add(convertorder);
            templatetrades.Add("1", orderstemp);
            _ordersPrintLogisticsSingleService.LogisticsPrintedView(trades, null, order.IsCaiNiaoPrint, templatetrades, ref message);
        }
        #endregion
    }
}
