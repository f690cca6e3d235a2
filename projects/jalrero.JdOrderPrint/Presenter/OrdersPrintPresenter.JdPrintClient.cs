/*
 * Part of the order print presenter that handles JD waybill printing. It checks the local print
 * component by loading its DLL and opening and closing a connection. It decrypts orders per shop,
 * in blocks of at least twenty, while a progress bar runs. It fetches the standard template URL
 * for a ship template and stores it in user config rather than returning it. It also pulls the
 * printable waybill data for one order, with RepeatCallInterface making up to three attempts and
 * GetPullData writing the result into the order's EncryptedData. Most failures are logged and
 * turned into false or a message string instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.JdOrderPrint.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IPresenter;
using jalrero.JdOrderPrint.IService;
using jalrero.JdOrderPrint.View;
using BeltaRel;
using BeltaRel.domain;
using BeltaRel.domain.order;
using BeltaRel.domain.print;
using BeltaRel.request.print;
using BeltaRel.response.print;
using Newtonsoft.Json;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using static Renrafen.ToolBox.Tool.ToolServer;
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using System.Runtime.InteropServices;
using Jalrero.OrderCommon.Common;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.JdOrderPrint.Presenter
{
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
        /// <summary>
        /// InitPrinterManager and ClosePrinterManager below are the signatures CheckIsExit casts
        /// the exports initPrinterManager and closePrinterManager to through
        /// Marshal.GetDelegateForFunctionPointer. CheckIsExit treats a return value of 0 from
        /// either as success.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);

        //执行初始化操作
        public delegate Int32 InitPrinterManager(Char[] url);
        //执行释放操作
        public delegate Int32 ClosePrinterManager();

        #region 检查客户端是否安装

        /// <summary>
        /// Reports whether the local print component works. It returns true only when
        /// PrinterManager.dll loads from Tool\ORDERCOMMON under the application directory, both
        /// exports are found, and init and the close that follows each return 0 without close
        /// throwing. The library is freed on each path that returns after a successful load.
        /// </summary>
        public bool CheckIsExit()
        {
            // Starts as true and is only ever lowered, so one failed step makes the result false
            // even if later steps succeed.
            bool isExit = true;
            int iRet = -1;
            IntPtr hModule;
            try
            {
                hModule = LoadLibrary(AppConfig.CurrentDomainDirectory + "Tool\\ORDERCOMMON\\PrinterManager.dll");
            }
            catch (Exception ex)
            {
                // A system without the Windows loader (Mono off Windows) has no print component either: answered as when it is missing.
                if (ex is DllNotFoundException || ex is EntryPointNotFoundException)
                {
                    return false;
                }
                // Load failures other than a missing DLL or entry point are not read as absence;
                // they propagate to the caller.
                throw;
            }
            // LoadLibrary reports a DLL that cannot be loaded by returning a null handle rather
            // than throwing, and there is nothing to free in that case.
            if (hModule == IntPtr.Zero)
            {
                isExit = false;
                return isExit;
            }
            IntPtr intPtr = GetProcAddress(hModule, "initPrinterManager");
            if (intPtr == IntPtr.Zero)
            {
                isExit = false;
                FreeLibrary(hModule);
                return isExit;
            }
            InitPrinterManager _InitPrinterManager = (InitPrinterManager)Marshal.GetDelegateForFunctionPointer(intPtr, typeof(InitPrinterManager));
            // This local websocket endpoint is passed to init as a char array; init must return 0
            // for the check to succeed.
            String url = "ws://127.0.0.1:13528";
            iRet = _InitPrinterManager(url.ToCharArray());
            if (iRet != 0)
            {
                isExit = false;
            }

            // Close is still attempted after a failed init, so the connection is released either
            // way. iRet is reused and now holds close's result, while isExit already carries any
            // init failure.
            IntPtr intPtr1 = GetProcAddress(hModule, "closePrinterManager");
            if (intPtr1 == IntPtr.Zero)
            {
                isExit = false;
                FreeLibrary(hModule);
                return isExit;
            }
            ClosePrinterManager _ClosePrinterManager = (ClosePrinterManager)Marshal.GetDelegateForFunctionPointer(intPtr1, typeof(ClosePrinterManager));
            try
            {
                // A throw from close counts as failure instead of escaping, so the FreeLibrary
                // call below is still reached.
                iRet = _ClosePrinterManager();
            }
            catch (Exception)
            {
                isExit = false;
            }
            if (iRet != 0)
            {
                isExit = false;
            }

            FreeLibrary(hModule);
            return isExit;
        }

        #endregion

        #region 解密电子面单数据
        /// <summary>
        /// 按店铺批量调用电子面单数据解密接口获取解密数据
        /// </summary>
        /// <param name="orderlist"></param>
        /// <returns></returns>
        private IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist)
        {
            // IsError and errortips are written only by the local Excute function, which is handed
            // to the progress-bar helper together with orderlist. The check after that call sees
            // whatever Excute left in them.
            bool IsError = false;
            string errortips = string.Empty;
            ExcuteUseProgessBar.Excute("数据解密", new ExcuteDelegate(Excute), new object[] { orderlist });
            if (IsError)
            {
                // errortips holds whatever the last processed block reported.
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单!原因:" + errortips, "提示");
            }
            // The same list instance is returned after Excute removed the failed orders from it,
            // so the caller's list is changed in place.
            return orderlist;

            // Groups orders by Shopid, decrypts each shop's orders block by block, and then
            // removes every order still marked with IsDecrypt false. Example: shop 1 with 45
            // orders and shop 2 with 3 orders give blocks of 20, 20 and 5, then one block of 3,
            // which is four decrypt calls in all.
            object Excute(object[] obj)
            {
                IList<Bill_order> isFailOrderList = new List<Bill_order>();
                Dictionary<int, IList<Bill_order>> dictionaryList = new Dictionary<int, IList<Bill_order>>();
                foreach (Bill_order order in orderlist)
                {
                    if (!dictionaryList.ContainsKey(order.Shopid))
                    {
                        dictionaryList[order.Shopid] = new List<Bill_order>();
                    }
                    dictionaryList[order.Shopid].Add(order);
                }
                foreach (KeyValuePair<int, IList<Bill_order>> data in dictionaryList)
                {
                    //分组
                    IList<IList<Bill_order>> blockList = GetBlockList<Bill_order>(data.Value, 10);
                    foreach (IList<Bill_order> block in blockList)
                    {
                        IList<Bill_order> blockOrderList = block;
                        //电子面单数据解密
                        string tips = string.Empty;
                        // GetOrderListDecrypt receives the block by ref. The scan below checks
                        // whatever list it leaves in blockOrderList, so undecrypted orders are
                        // collected whatever the returned bool is.
                        bool result = GetOrderListDecrypt(ref blockOrderList, ref tips);
                        errortips = tips;
                        if (!result)
                        {
                            Log.WriteLog("解密失败!" + tips);
                        }
                        foreach (var blockOrder in blockOrderList)
                        {
                            // The Contains check keeps an order from being collected twice, so
                            // each failed order is removed only once below.
                            if (!blockOrder.IsDecrypt && !isFailOrderList.Contains(blockOrder))
                            {
                                isFailOrderList.Add(blockOrder);
                            }
                        }
                    }
                }
                //移除解密失败的数据
                foreach (var order in isFailOrderList)
                {
                    orderlist.Remove(order);
                }
                // IsError is raised only when at least one order was dropped. A false result from
                // GetOrderListDecrypt that leaves no order undecrypted is only logged.
                if (isFailOrderList.Count > 0)
                {
                    IsError = true;
                }
                return true;
            }
        }


        #endregion
        #region 格式转化 分组

        /// <summary>
        /// Splits list into consecutive blocks of blockSize, but any requested size below 20 is
        /// raised to 20, so the call with 10 above produces blocks of 20. When the list fits in one
        /// block, the input list itself is returned as the only block, not a copy; an empty list
        /// gives one empty block. Example with 45 items: blocks close at i = 19 and i = 39, and the
        /// last-index check at i = 44 adds the remaining 5, giving 20, 20 and 5.
        /// </summary>
        private IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            blockSize = blockSize < 20 ? 20 : blockSize;
            if (blockSize >= list.Count)
            {
                return new List<IList<T>> { list };
            }

            IList<IList<T>> result = new List<IList<T>>();
            List<T> blockList = new List<T>();
            for (int i = 0; i < list.Count; i++)
            {
                blockList.Add(list[i]);
                if ((i + 1) % blockSize == 0 && i > 0 && blockList.Count > 0)
                {
                    result.Add(blockList);
                    blockList = new List<T>();
                }
                // With exactly 40 items, the block closed at i = 39 leaves blockList empty, and
                // the Count check stops an empty trailing block from being added.
                if (i == list.Count - 1 && blockList.Count > 0)
                {
                    result.Add(blockList);
                }
            }
            return result;
        }

        #endregion

        #region

        /// <summary>
        /// Returns the print tool last saved in user config. When none is saved, it falls back to
        /// sszgtool if the CaiNiao print flag is exactly the string "true", and to pttool
        /// otherwise.
        /// </summary>
        public string GetToolName()
        {
            string toolName = ConfigData.GetUserConfig("AppConfig", "jdTool", "jdToolValue", "");
            if (string.IsNullOrEmpty(toolName))
            {
                if (ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintRecord", "IsCaiNiaoPrint", "") == "true") //面单打印
                {
                    return "sszgtool";
                }
                return "pttool";
            }
            else  //使用上一次设置的打印工具
            {
                return toolName;
            }
        }

        /// <summary>
        /// 检查打印控件是否存在
        /// </summary>
        /// <returns>true表示存在，false表示不存在</returns>
        public bool CheckIsExit(string toolName)
        {
            return CommonHelper.CheckIsExit(toolName);
        }
        /// <summary>
        /// 获取打印模板
        /// </summary>
        /// <param name="cpCode">物流公司ID</param>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        public string GetTemplate(string cpCode, int shopId, Sys_shipTemplate sys_shipTemplate)
        {
            // Returns string.Empty after storing the template URL. An error response returns its
            // ErrMsg, and a missing template or any exception returns a fixed failure text.
            var result = string.Empty;
            try
            {
                string printTemplate = string.Empty;
                //得到标准模板 打印类型（问题单：51485）
                string standardWaybillType = string.Empty;
                // The page choice is stored per ship template Id. Only an explicit firstPage
                // selects waybill type 6; any other value, including the secondPage default,
                // selects type 1.
                if (ConfigData.GetUserConfig("AppConfig", "CaiNiaoPrintPage", sys_shipTemplate.Id.ToString() + "CaiNiaoPrintPageValue", "secondPage") == "firstPage")
                {
                    standardWaybillType = "6";
                }
                else
                {
                    standardWaybillType = "1";
                }
                GetTemplateListRequest request = new GetTemplateListRequest();
                GetTemplateListReqDTO getTemplateListReqDTO = new GetTemplateListReqDTO();
                getTemplateListReqDTO.cpCode = cpCode;
                request.getTemplateListReqDTO = getTemplateListReqDTO;
                GetTemplateListResponse rsp = ToolServer.JD.Order.GetTemplateList(request, shopId);

                if (rsp == null || rsp.IsError)
                {
                    if (rsp != null)
                    {
                        result = rsp.ErrMsg;
                    }
                    return result;
                }
                Log.WriteLog("获取打印模板返回结果：" + rsp.Body);
                //物流公司得到模板参数
                List<StandardTemplate> listStandardTemplate = rsp.datas.sDatas;
                if (listStandardTemplate != null && listStandardTemplate.Count > 0)
                {
                    foreach (StandardTemplate standardTemplate in listStandardTemplate)
                    {
                        if (standardTemplate.cpCode == cpCode)
                        {
                            var list = standardTemplate.standardTemplates;
                            if (list != null && list.Count > 0)
                            {
                                foreach (var t in list)
                                {
                                    // Templates whose name contains 自定义 are skipped. The loop does
                                    // not stop at a match, so if several templates of the cp code
                                    // have the wanted type, the last one wins.
                                    if (!t.standardTemplateName.Contains("自定义") && t.standardWaybillType == standardWaybillType)
                                    {
                                        printTemplate = t.standardTemplateUrl;
                                    }
                                }
                            }
                        }
                    }
                }

                if (string.IsNullOrEmpty(printTemplate))
                {
                    return "获取打印模板失败";
                }
                //设置模板内容
                ConfigData.SetUserConfig("AppConfig", "JDPrintTemplate", sys_shipTemplate.Id.ToString() + "JDPrintTemplateValue", printTemplate);
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取打印模板报错，原因：" + ex);
                return "获取打印模板失败";
            }
            return string.Empty;
        }
        #endregion
        #region 获取打印数据与重试机制
        /// <summary>
        /// 京东物流 面单三要素（订单号:二维码:票面号）解密     
        /// 获取打印数据
        /// </summary>
        /// <param name="cpCode">物流公司ID</param>
        /// <param name="firstShopId">京东用户ID</param>
        /// <param name="shopId">当前店铺Id</param>
        /// <param name="order">订单</param>
        /// <returns></returns>
        public bool GetPullData(string cpCode, int firstShopId, int shopId, Bill_order order)
        {
            //京东物流商的getPrePrintData接口的物流参数，京东用的是快递公司自己的字段名称jdWayBillCode，非京东用的其他字段名称wayBillCode
            try
            {
                //获取物流参数
                List<WayBillInfo> wayBillInfos = new List<WayBillInfo>();
                WayBillInfo wayBillInfo = new WayBillInfo();
                //去掉预览时加的-号后缀（问题单32851）
                string timingCode = order.Logisticsno;
                if (order.Logisticsno.Contains("-"))
                {
                    timingCode = order.Logisticsno.Substring(0, order.Logisticsno.IndexOf('-'));
                }
                // cpCode is compared case-insensitively through ToUpper: JD fills jdWayBillCode,
                // and every other carrier fills wayBillCode.
                if (cpCode.ToUpper() == "JD")
                {
                    wayBillInfo.jdWayBillCode = timingCode;
                }
                else
                {
                    wayBillInfo.wayBillCode = timingCode;
                }
                wayBillInfos.Add(wayBillInfo);
                //获取用户在打印机的用户账号
                Dictionary<string, string> dic = new Dictionary<string, string>();
                if (cpCode.ToUpper() == "JD")
                {
                    // The merchant code is looked up under firstShopId, not shopId. If none is
                    // saved, an empty value is still sent as ewCustomerCode.
                    string printUserID = ConfigData.GetUserConfig("AppConfig", "MerchantCode", firstShopId.ToString(), "");
                    //商家编码
                    dic.Add("ewCustomerCode", printUserID);
                }
                else
                {
                    //新增其他快递参数 （eCommerceUserCode）电商用户账号 
                    Sys_shop shop = ToolServer.ShopData.GetShopById(shopId);
                    // When the shop is not found, no eCustomerCode parameter is added and the
                    // request goes out without it.
                    if(null != shop)
                    {
                        dic.Add("eCustomerCode", shop.UserId.ToString());
                    }
                }
                //拉取打印数据
                PullDataRequest request = new PullDataRequest();
                PullDataReqDTO pullDataReqDTO = new PullDataReqDTO();
                pullDataReqDTO.cpCode = cpCode;
                // A new GUID is made per GetPullData call, so all retries inside
                // RepeatCallInterface share one objectId, while separate calls differ.
                pullDataReqDTO.objectId = Guid.NewGuid().ToString();
                pullDataReqDTO.parameters = dic;//扩展字段，用于获取打印数据时传入特定参数
                pullDataReqDTO.wayBillInfos = wayBillInfos;
                request.pullDataReqDTO = pullDataReqDTO;
                Log.WriteLog("获取打印数据请求参数：" + "{\"cpCode\":\"" + pullDataReqDTO.cpCode + "\",\"objectId\":\"" + pullDataReqDTO.objectId + "\",\"parameters\":" + JsonConvert.SerializeObject(pullDataReqDTO.parameters) + ",\"wayBillInfos\":\"" + pullDataReqDTO.wayBillInfos + "\"}");
                //调用获取打印数据
                PullDataResponse rsp = RepeatCallInterface(request, shopId);
                if (rsp == null || rsp.IsError)
                {
                    if (rsp != null)
                    {
                        Log.WriteLog("获取打印数据为空，原因：" + rsp.ErrMsg);
                        Log.WriteLog("获取打印数据错误，返回结果：" + rsp.Body);
                    }
                    return false;
                }
                Log.WriteLog("获取打印数据成功，返回结果：" + rsp.Body);
                //取解密数据
                List<PrePrintDataInfo> listPerPrintData = rsp.prePrintDatas;
                // If several entries carry data, the last non-empty perPrintData overwrites the
                // earlier ones on the order.
                if (listPerPrintData != null && listPerPrintData.Count > 0)
                {
                    foreach (PrePrintDataInfo perPrintDataInfo in listPerPrintData)
                    {
                        if (!string.IsNullOrEmpty(perPrintDataInfo.perPrintData))
                        {
                            order.EncryptedData = perPrintDataInfo.perPrintData;//电子面单明文数据
                        }
                    }
                }

                // EncryptedData is assigned here but never cleared, so a value already on the
                // order from an earlier call lets this check pass even when the response carried
                // none.
                if (string.IsNullOrEmpty(order.EncryptedData))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("获取打印数据报错，原因：" + ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 重试两次 ，重试机制线程sleep（50）
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public PullDataResponse RepeatCallInterface(PullDataRequest request, int shopId)
        {
            //pullData重试机制
            //添加失败最多批量重试3(1+2)次，直接（请求pulldata获取；解密pulldata返回数据）为一个原子操作（问题单29101）
            PullDataResponse rsp = new PullDataResponse();
            // Makes up to three calls. The first non-null, non-error response ends the loop after
            // a 50 ms pause, while a null or error response waits 100 ms before the next try.
            // After three failures, the last response is returned, which may be null or an error,
            // so callers check both. Example: fail, fail, then success costs 100 + 100 + 50 ms of
            // sleep. The initial instance is always replaced, since the loop runs at least once.
            for (int i = 0; i < 3; i++)
            {
                // DoEvents processes pending window messages so the UI keeps responding during the
                // blocking calls and sleeps. It also lets other UI event handlers run in the
                // middle of this loop.
                Application.DoEvents();
                //调用获取打印数据
                rsp = ToolServer.JD.Order.PullData(request, shopId);
                if (rsp != null)
                {
                    if (!rsp.IsError)
                    {
                        System.Threading.Thread.Sleep(50);
                        break;
                    }
                    else
                    {
                        Log.WriteLog("获取打印数据错误，返回结果：" + rsp.Body);
                    }
                }
                System.Threading.Thread.Sleep(100);
            }
            return rsp;
        }
        #endregion

        #region show 提示界面
        /// <summary>
        /// 展示预览界面
        /// </summary>
        public void ShowJDPrintTips()
        {
            // Opens the JD print tips dialog modally; the call returns when the dialog is closed.
            JDPrintTipsView.ShowDialog();
        }
        #endregion
    }
}
