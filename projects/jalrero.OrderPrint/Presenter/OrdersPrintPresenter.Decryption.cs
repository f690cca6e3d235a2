/*
 * Decrypts the receiver data of orders through the Top OAID decrypt service, writes print logs
 * grouped by shop, and drives reprint and print preview of a single order, with helpers for region
 * lookup, phone-number splitting and list blocking. GetOrderListDecryptData groups orders by shop
 * and splits each group into blocks of 20. It then calls GetOrderListDecrypt for each block under
 * a progress bar and removes from the caller's list any order whose IsDecrypt flag is still false.
 * Decryption writes its results straight onto the Bill_order objects, so callers see the new
 * receiver fields through the same references they passed in.
 */
using DevExpress.XtraEditors;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Jalrero.OrderCommon.Common.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool.Supers;
using Renrafen.ToolBox.DbEntity;


namespace jalrero.OrderPrint.Presenter
{
    /// <summary>
    /// Description:物流打印的插件
    /// </summary>
    public partial class OrdersPrintPresenter : CommonBasePresenter, IOrdersPrintPresenter
    {
#region Delegate Declarations
        /// <summary>
        /// 接口返回的信息回调打印
        /// 行码动画打印委托
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall)]
        public delegate void WriteToConsoleCallback(IntPtr str);
#endregion
        #region 公共方法

        /// <summary>
        /// 获取省份集合
        /// </summary>
        /// <returns></returns>
        private BeltaRel.Response.Address.AreaListBeanVO[] GetProvinceData()
        {
            // Stays null when the area service returns no response, so callers must handle a null
            // array.
            BeltaRel.Response.Address.AreaListBeanVO[] cityAreas = null;
            BeltaRel.Request.Address.AreaProvinceGetRequest req = new BeltaRel.Request.Address.AreaProvinceGetRequest();
            var response = ToolServer.JD.Wuliu.AreaProvinceGet(req);
            if (response != null)
            {
                cityAreas = response.ProvinceAreas;
            }
            return cityAreas;
        }
        /// <summary>
        /// 获取市集合
        /// </summary>
        /// <param name="parentID"></param>
        /// <returns></returns>
        private BeltaRel.Response.Address.AreaListBeanVO[] GetCityData(long parentID)
        {
            // Follows the same null-on-no-response contract as GetProvinceData; parentID is sent
            // as the request's ParentId.
            BeltaRel.Response.Address.AreaListBeanVO[] cityAreas = null;
            BeltaRel.Request.Address.AreaCityGetRequest req = new BeltaRel.Request.Address.AreaCityGetRequest();
            req.ParentId = parentID;
            var response = ToolServer.JD.Wuliu.AreaCityGet(req);
            if (response != null)
            {
                cityAreas = response.CityAreas;
            }
            return cityAreas;
        }

        /// <summary>
        /// 订单打印日志记录
        /// </summary>
        /// <param name="trades"></param>
        /// <param name="url"></param>
        private void SaveLog(Dictionary<string, IList<Bill_order>> trades, string url)
        {
            // Orders from every key of trades are regrouped by Shopid so that one log entry is
            // written per shop, whatever key they came under; e.g. "a"->[o1 shop 3] and "b"->[o2
            // shop 3, o3 shop 5] give two entries, shop 3 with o1,o2 and shop 5 with o3.
            Dictionary<int, IList<Bill_order>> _temp = new Dictionary<int, IList<Bill_order>>();
            foreach (string key in trades.Keys)
            {
                // Null or empty lists under a key are skipped without error.
                if (trades[key] != null && trades[key].Count > 0)
                {
                    foreach (var order in trades[key])
                    {
                        if (_temp.ContainsKey(order.Shopid))
                        {
                            _temp[order.Shopid].Add(order);
                        }
                        else
                        {
                            _temp.Add(order.Shopid, new List<Bill_order>() { order });
                        }
                    }
                }
            }
            foreach (var item in _temp.Keys)
            {
                if (_temp[item] != null && _temp[item].Count > 0)
                {
                    Sys_sysLog log = new Sys_sysLog();
                    // The shop is looked up from the first order of the group; every order in a
                    // group shares that Shopid, so the lookup covers the whole group.
                    var shop = ToolServer.ShopData.GetShopById(_temp[item][0].Shopid);
                    log.Userid = shop.Username;
                    log.Url = url;
                    // The timestamp is stored as text in a fixed 24-hour format.
                    log.Createtime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    string tempSting = string.Empty;
                    foreach (var order in _temp[item])
                    {
                        // Codes are joined with a trailing comma, which Trim(',') then strips;
                        // e.g. A1 and B2 build "A1,B2," and are stored as "A1,B2".
                        tempSting = tempSting + order.Ordercode + ",";
                    }
                    log.Tradeids = tempSting.Trim(',');
                    log.Method = "order";
                    log.TouchFiles = "";
                    log.ShopId = shop.Id;
                    log.Oparettion = "打印订单";
                    log.Ati = "jd";
                    ToolServer.ShopData.AddNewLog(log);
                }
            }
        }



        #endregion

        #region IOrdersPrintPresenter 成员
        /// <summary>
        /// 打开商铺绑定
        /// </summary>
        public void ShowJDShop()
        {
           // Opens shop binding through the shared shop service, passing a fixed one-element
           // array.
           ToolServer.ShopData.AddNewShopBySys(new int[]{9});
        }

        /// <summary>
        /// 解密订单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="scene"></param>
        /// <param name="ErrorMsg"></param>
        /// <returns></returns>
        public bool GetOneOrderDecrypt(Bill_order order, string scene, ref string ErrorMsg)
        {
            // Wraps the single order in a list so it goes through the batch path; because the
            // Bill_order is changed in place, the caller's object carries the decrypted fields and
            // the IsDecrypt flag afterwards, and an order without an OAID returns true with no
            // service call.
            IList<Bill_order> orderlist = new List<Bill_order>();
            orderlist.Add(order);
            ErrorMsg = string.Empty;
            return GetOrderListDecrypt(ref orderlist, scene, ref ErrorMsg);
        }

        /// <summary>
        /// 解密订单
        /// </summary>
        /// <param name="order"></param>
        /// <param name="scene"></param>
        /// <returns></returns>
        private bool GetOrderListDecrypt(ref IList<Bill_order> order, string scene, ref string ErrorMsg)
        {
            // Returns true at once when there is nothing to query; otherwise returns true only
            // when the service answers without error and with at least one receiver, and ErrorMsg
            // is filled only for an error response.
            bool result = false;
            int shopId = 0;
            ErrorMsg = string.Empty;
            Top.Api.Request.TopOaidDecryptRequest req = new Top.Api.Request.TopOaidDecryptRequest();
            List<Top.Api.Request.TopOaidDecryptRequest.ReceiverQueryDomain> qlist = new List<Top.Api.Request.TopOaidDecryptRequest.ReceiverQueryDomain>();
            foreach (var item in order)
            {
                if (!string.IsNullOrEmpty(item.OAID))
                {
                    // Orders sharing an OAID produce a single query entry, but every one of them
                    // is still updated from the matching receiver below.
                    if (qlist.Find(a => a.Oaid == item.OAID) == null)
                    {
                        qlist.Add(new Top.Api.Request.TopOaidDecryptRequest.ReceiverQueryDomain
                        {
                            Oaid = item.OAID,
                            Tid = item.Ordercode,
                            Scene = scene
                        });
                    }
                    // Held false until a matching receiver comes back, so any OAID missing from
                    // the response leaves its order undecrypted, and GetOrderListDecryptData then
                    // filters it out.
                    item.IsDecrypt = false;
                }
                else
                {
                    // Orders without an OAID need no decryption and count as done.
                    item.IsDecrypt = true;
                }
                // shopId ends as the last order's Shopid and the whole request is sent for that
                // one shop, which is why GetOrderListDecryptData groups orders by shop before
                // calling here.
                shopId = item.Shopid;
            }
            req.QueryList_ = qlist;
            // An empty query list, e.g. when no order has an OAID, counts as success without a
            // service call.
            if (qlist.Count <= 0)
            {
                return true;
            }
            var resp = ToolServer.Taobao.Trade.TopOaidDecrypt(req,shopId);
            if (resp != null && !resp.IsError && resp.ReceiverList != null && resp.ReceiverList.Count > 0)
            {
                result = true;
                foreach (var item in order)
                {
                    foreach (var data in resp.ReceiverList)
                    {
                        // Every order is compared with every returned receiver; blocks of 20 keep
                        // this nested scan small.
                        if (!string.IsNullOrEmpty(item.OAID) && item.OAID == data.Oaid)
                        {
                            item.IsDecrypt = true;
                            item.Receivername = data.Name;
                            item.Receiverphone = data.Phone;
                            item.Receivermobile = data.Mobile;
                            // The street address is replaced only when a detail is returned, and
                            // then as Town followed by the detail; name, phone and mobile are
                            // overwritten even when empty.
                            if (!string.IsNullOrEmpty(data.AddressDetail))
                            {
                                item.Receiverstreetaddress = data.Town + data.AddressDetail;
                            }
                        }
                    }
                }
            }
            else if (resp != null)
            {
                // Reached for an error response or an empty receiver list; a null response skips
                // this branch and returns false with ErrorMsg left empty.
                Log.WriteLog(resp.SubErrMsg);
                // The quota-exceeded sub-error is turned into a fixed message asking the merchant
                // to request a higher quota with the main account; any other sub-error is passed
                // on unchanged.
                if (resp.SubErrMsg != null && resp.SubErrMsg.Contains("解密超过额度"))
                {
                    ErrorMsg = "解密超过额度，请商家用主账号登录申请提额：https://myseller.taobao.com/home.htm/merchant-intimity-console";
                }
                else
                {
                    ErrorMsg = resp.SubErrMsg;
                }
            }
            return result;
        }

        /// <summary>
        /// 获取解密后的订单数据
        /// </summary>
        /// <param name="orderlist">订单数据</param>
        /// <param name="scene">场景</param>
        /// <returns></returns>
        private IList<Bill_order> GetOrderListDecryptData(IList<Bill_order> orderlist, string scene)
        {
            // IsError is set inside the progress-bar callback and read once Excute has returned.
            bool IsError = false;
            ExcuteUseProgessBar.Excute("数据解密", obj =>
            {
                IList<Bill_order> errorList = new List<Bill_order>();
                // Orders are grouped by Shopid because each GetOrderListDecrypt call is sent for a
                // single shop.
                Dictionary<int, IList<Bill_order>> orderByShopLogin = new Dictionary<int, IList<Bill_order>>();
                foreach (var item in orderlist)
                {
                    if (!orderByShopLogin.ContainsKey(item.Shopid))
                    {
                        orderByShopLogin[item.Shopid] = new List<Bill_order>();
                    }
                    orderByShopLogin[item.Shopid].Add(item);
                }
                foreach (var kvp in orderByShopLogin)
                {
                    // Each shop's orders are decrypted in blocks of 20; e.g. 45 orders of one shop
                    // become three calls with 20, 20 and 5 orders.
                    foreach (var order in GetBlockList(kvp.Value, 20))
                    {
                        IList<Bill_order> billOrder = order;
                        string ErrorMsg = string.Empty;
                        // A failed call is only logged; the block's orders are still checked, so
                        // those with IsDecrypt still false go to errorList, while orders without
                        // an OAID were set true and pass.
                        if (!GetOrderListDecrypt(ref billOrder, scene, ref ErrorMsg))
                        {
                            Log.WriteLog("淘宝解密失败!"+ErrorMsg);
                        }
                        foreach (var item in billOrder)
                        {
                            if (!item.IsDecrypt && !errorList.Contains(item))
                            {
                                errorList.Add(item);
                            }
                        }
                    }
                }

                // Removal happens after all iteration over orderlist is done, and it changes the
                // caller's list in place, the same object that is returned.
                foreach (var item in errorList)
                {
                    orderlist.Remove(item);
                }
                if (errorList.Count > 0)
                {
                    IsError = true;
                }
                return true;
            }, orderlist);
            //解密失败的，过滤掉
            if (IsError)
            {
                XtraMessageBox.Show("部分订单数据解密失败,本次打印将会过滤这部分订单!", "提示");
            }
            try
            {
                // The as-cast gives null when orderlist is not a List<Bill_order>, and the
                // resulting exception only reaches the log in the catch. A mobile longer than 11
                // characters, such as an 11-digit number with an extension suffix, opens
                // VerifyShowView once for the whole batch.
                if ((orderlist as List<Bill_order>).Exists((Bill_order a) => { return a.Receivermobile != null && a.Receivermobile.Length > 11; }))
                {
                    using (VerifyShowView show = new VerifyShowView())
                    {
                        show.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("虚拟号提示错误!" + ex.Message);
            }
            return orderlist;
        }



        /// <summary>
        /// 判断号码是否为虚拟号
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private bool IsVirtualNumber(string number)
        {
            // True only for strings longer than 11 characters that contain no '*'; e.g. a
            // 12-character number containing '*' gives false.
            return (!string.IsNullOrEmpty(number) && number.Length > 11 && !number.Contains("*"));
        }

        /// <summary>
        /// 获取分机号
        /// </summary>
        /// <param name="Phone"></param>
        /// <returns></returns>
        private string GetExtNumber(string Phone)
        {
            StringBuilder sb = new StringBuilder();
            // Strings of 11 characters or fewer have no extension and give an empty string; e.g.
            // "13800000000-123#" gives "123".
            if (string.IsNullOrEmpty(Phone) || Phone.Length <= 11)
            {
                return string.Empty;
            }
            // Only characters after the first 11 are examined; each is kept only when
            // it is a digit from 0 to 9.
            var extstr = Phone.Substring(11, Phone.Length - 11);
            for (int i = 0; i < extstr.Length; i++)
            {
                char t = extstr[i];
                if (t >= '0' && t <= '9')
                {
                    sb.Append(t);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取虚拟号主机号
        /// </summary>
        /// <param name="Phone"></param>
        /// <returns></returns>
        private string GetHostNumber(string Phone)
        {
            if (string.IsNullOrEmpty(Phone) || Phone.Length <= 11)
            {
                return string.Empty;
            }
            // Only strings longer than 11 characters get a host part, so a plain 11-digit number
            // returns empty here; e.g. "13800000000-123" gives "13800000000".
            return Phone.Substring(0,11);
        }


        /// <summary>
        /// 将list分割成list集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <returns></returns>
        private IList<IList<T>> GetBlockList<T>(IList<T> list, int blockSize)
        {
            // Block sizes under 20 are raised to 20.
            blockSize = blockSize < 20 ? 20 : blockSize;
            // A list no longer than the block size is returned itself as the single block, not a
            // copy, and an empty list yields one empty block.
            if (blockSize >= list.Count)
            {
                return new List<IList<T>>() { list };
            }
            IList<IList<T>> result = new List<IList<T>>();
            List<T> singleResult = new List<T>();
            for (int i = 0; i < list.Count; i++)
            {
                singleResult.Add(list[i]);
                // Closes a block after every blockSize items; e.g. 45 items with size 20 close
                // blocks after indices 19 and 39.
                if ((i + 1) % blockSize == 0 && i > 0 && singleResult.Count > 0)
                {
                    result.Add(singleResult);
                    singleResult = new List<T>();
                }
                // The last item flushes the partial block, which gives the 5-item tail in that
                // example; when the count is an exact multiple, singleResult is empty here and
                // nothing more is added.
                if (i == list.Count - 1 && singleResult.Count > 0)
                {
                    result.Add(singleResult);
                }
            }
            return result;
        }

        /// <summary>
        /// 重打印
        /// </summary>
        public void RepeatPrint(Bill_order order)
        {
            // The order is placed under key "1" twice, once as itself and once as its
            // GetConvertOrder conversion, because LogisticsPrinted takes both dictionaries in
            // parallel.
            string listOrder = string.Empty;
            Dictionary<string, IList<Bill_order>> trades = new Dictionary<string, IList<Bill_order>>();
            IList<Bill_order> orders = new List<Bill_order>();
            orders.Add(order);
            trades.Add("1", orders);
            Dictionary<string, IList<Bill_orders>> dicBill_orders = new Dictionary<string, IList<Bill_orders>>();
            IList<Bill_orders> listBill_order = new List<Bill_orders>();
            Bill_orders ordersls = GetConvertOrder(order);
            listBill_order.Add(ordersls);
            dicBill_orders.Add("1", listBill_order);
            _ordersPrintLogisticsSingleService.LogisticsPrinted(trades, null, order.IsCaiNiaoPrint, dicBill_orders, ref listOrder);
        }
         
        /// <summary>
        /// 重打印
        /// </summary>
        public void RepeatView(Bill_order order)
        {
            // Builds the same pair of dictionaries as RepeatPrint but hands them to
            // LogisticsPrintedView instead of LogisticsPrinted.
            string listOrder = string.Empty;
            Dictionary<string, IList<Bill_order>> trades = new Dictionary<string, IList<Bill_order>>();
            IList<Bill_order> orders = new List<Bill_order>();
            orders.Add(order);
            trades.Add("1", orders);
            Dictionary<string, IList<Bill_orders>> dicBill_orders = new Dictionary<string, IList<Bill_orders>>();
            IList<Bill_orders> listBill_order = new List<Bill_orders>();
            Bill_orders ordersls = GetConvertOrder(order);
            listBill_order.Add(ordersls);
            dicBill_orders.Add("1", listBill_order);
            _ordersPrintLogisticsSingleService.LogisticsPrintedView(trades, null, order.IsCaiNiaoPrint, dicBill_orders, ref listOrder);
        }
        /// <summary>
        /// 获取选中的物流模板对象
        /// </summary>
        /// <returns></returns>
        public Sys_shipTemplate GetSelectShipId()
        {
            // Returns the template object currently held by ShipTmpAndLogisticNoPresenter, not an
            // id.
            return ShipTmpAndLogisticNoPresenter.ShipTemplate;
        }
        #endregion

        /// <summary>
        /// 预约核桃打印
        /// </summary>
        /// <param name="_billOrderList"></param>
        public void YCHlogisticsPrinted(Object _billOrderList)
        {

        }
    }

    //快递面单格式化实体类
    public class SmartCheckEntity
    {
        /// <summary>
        /// 订单数据
        /// </summary>
        public IList<Bill_order> billOrderList { get; set; }
        /// <summary>
        /// 巴枪OD检测结果
        /// </summary>
        public Dictionary<Bill_order, bool> DicList { get; set; }
        /// <summary>
        /// 巴枪OD查询结果
        /// </summary>
        public Dictionary<Bill_order, Top.Api.Domain.LogisticsPartner> DicInfo { get; set; }
        /// <summary>
        /// 巴枪OD检测结果原因
        /// </summary>
        public Dictionary<Bill_order, string> DicReason { get; set; }
        /// <summary>
        /// 错码数量
        /// </summary>
        public int wrongNums { get; set; }
    }
}
