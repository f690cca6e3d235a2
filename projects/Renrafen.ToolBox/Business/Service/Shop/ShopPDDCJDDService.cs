/*
 * Validates a shop before it is added. Base-class checks run first, then a paid-subscription
 * lookup that sets the shop's deadline, state and version. If the shop has an AppKey, a probe
 * order-list call then tests the authorization code. Paid orders are sorted by pay time and their
 * durations are chained into one deadline; the latest order's SKU picks the version. The probe
 * client is built with a password derived from the minutes elapsed in the current TaobaoTime day.
 */
using Renrafen.ApiClient.Response;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.DataUtil.Request.TaobaoService;
using Renrafen.DataUtil.Response.Domain;
using Renrafen.DataUtil.Response.TaobaoService;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.Service.ToolServer.PDD;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    class ShopPDDCJDDService : ShopService, IShopPDDCJDDService
    {
        public ShopPDDCJDDService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {

        }

        /// <summary>
        /// 添加店铺时的校验
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public string CheckShop(ShopViewEntity shop)
        {
            string error = CheckDefault(shop);
            if (!string.IsNullOrEmpty(error))
            {
                return error;
            }

            error = CheckPDDShop(shop);

            object ctrl = null;
            // The generic error is stored only when no field-specific error is already on the
            // shop.
            if (!string.IsNullOrEmpty(error) && string.IsNullOrEmpty(shop.GetError(out ctrl)))
            {
                shop.SetErrInfo(error, null);

            }
            return error;
        }

        /// <summary>
        /// 校验拼多多店铺订购信息和授权码
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private string CheckPDDShop(ShopViewEntity shop)
        {
            string error = string.Empty;
            
            // CehckPDDApp never assigns its error and only logs exceptions, so it returns an empty
            // string and the authorization check depends only on AppKey.
            error = CehckPDDApp(shop);
            object ctrl = null;
            if (!string.IsNullOrEmpty(error) && string.IsNullOrEmpty(shop.GetError(out ctrl)))
            {
                shop.SetErrInfo(error, null);
            }
            // A shop with an empty AppKey skips the authorization probe.
            if(string.IsNullOrEmpty(error)&& !string.IsNullOrEmpty(shop.AppKey))
            {
                return CheckAuthCodeRigth(shop);
            }
            
            return error;
        }

        /// <summary>
        /// 校验授权码是否正确
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private string CheckAuthCodeRigth(ShopViewEntity shop)
        {
            OBLALIA.Request.fds.FdsOrderListGetRequest request = new OBLALIA.Request.fds.FdsOrderListGetRequest();

            // Asks for one order updated in the last 20 minutes, with timestamps in milliseconds.
            // Only whether the call is accepted matters, not the data it returns.
            string start_updated_time = this.ConvertDateTimeInt(DateTime.Now.AddMinutes(-20));
            string end_updated_time = this.ConvertDateTimeInt(DateTime.Now); 			
			string param = "{\"start_updated_time\":\"" + start_updated_time + "\",\"end_updated_time\":\""+ end_updated_time +"\",\"page_size\":1,\"page\":1}";	
			request.param_fds_order_list_get_request = param;	



            // The shop's AppKey is passed as the token, together with the time-derived password
            // from GetSszgpassword.
            DefaultPDDClientExtend client = new DefaultPDDClientExtend(PddAppInfo.TransRequestUrl, "YOUR_PDD_CLIENT_ID", "YOUR_PDD_CLIENT_SECRET", shop.AppKey, this.GetSszgpassword());
            OBLALIA.Response.fds.FdsOrderListGetResponse response = client.ExecuteWithRetryTime(request);



            // No response is reported to the user as a wrong or expired authorization code.
            if (response == null)
            {
                Log.WriteLog("response为空;");
                return "授权码错误或已过期，请重新获取新的授权码！";
            }
            else if (response.errorResponse != null)
            { 
                Log.WriteLog(shop.ShopName+"原因:"+response.errorResponse.error_msg);
                //如果授权已被取消或已过期不能授权
                if(response.errorResponse.error_msg.IndexOf("授权已被取消") >= 0 || response.errorResponse.error_msg.IndexOf("已过期") >= 0)
                {
                    if(shop.ShopId != 0)
                    {
                        return "";	
                    }
                    
                }
                
                return "授权码错误或已过期，请重新获取新的授权码！(" + response.errorResponse.error_msg + ")";
            }
            return "";
        }

        /// <summary>
        /// 获取密码
        /// </summary>
        /// <returns></returns>
       private string GetSszgpassword()
        {
            // The key plus the minutes since midnight of the TaobaoTime day. At 10:30:00 this
            // appends "630"; at 10:30:30 it appends "630.5".
            string SzggKey =   "YOUR_TRANS_PASSWORD_KEY";
            string currTime = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime curr = DateTime.Parse(currTime);
            TimeSpan timeSpan = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(curr);
            return SzggKey + timeSpan.TotalMinutes.ToString();
        }

        private string ConvertDateTimeInt(System.DateTime time)
        {
            // Converts to UTC, then counts milliseconds since the epoch. One second after the
            // epoch gives "1000".
            System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            TimeSpan toNow = time.ToUniversalTime().Subtract(startTime);
            return Convert.ToInt64(toNow.TotalMilliseconds).ToString();
            
        }

        private string CehckPDDApp(ShopViewEntity shop)
        {
            string error = string.Empty;
            try
            {
                // A UserId that converts to 0 skips the lookup: the state is set to 1 and the
                // version is left unchanged.
                if(DataConvert.ToLong(shop.UserId) == 0)
                {
                    shop.OrderState = 1;  //拼多多不取消授权就一直是授权状态
                }
                else
                {
                    APINewPDDOrderService client = new APINewPDDOrderService();

                    OBLALIA.Request.PddVasOrderSearchRequest request = new OBLALIA.Request.PddVasOrderSearchRequest();
                    // Only the first page of up to 20 orders with status "1" is read, so any
                    // orders beyond it are ignored.
                    request.MallId = shop.UserId.ToString();
                    request.Page = 1;
                    request.PageSize = 20;
                    request.OrderStatus = "1";

                    OBLALIA.Response.PddVasOrderSearchResponse resopnse = client.PddVasOrderSearch(request, 0);
                    if(resopnse!= null && resopnse.Response != null && resopnse.Response.Orders != null && resopnse.Response.Orders.Count > 0)
                    {
                        string skuids = Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "PddOrderVersion", "");
                        Dictionary<DateTime, PDDOrderEntity> orderTimeDetail = new Dictionary<DateTime, PDDOrderEntity>();
                        IList<DateTime> orderTime = new List<DateTime>();

                        foreach (OBLALIA.Response.VasOrders order in resopnse.Response.Orders)
                        {
                            // Only orders with PayStatus 1 count toward the deadline.
                            if (order.PayStatus == 1)  //已支付的订单
                            {
                                PDDOrderEntity entity = new PDDOrderEntity();
                                entity.StartTime = StampToDateTime(order.Pay_time);
                                entity.TimeLength = DataConvert.ToInt(order.TimeLength);
                                entity.SkuId = order.SkuId;
                                // Orders are keyed by start time. Two orders with the same pay
                                // time keep only the later one's details, but the time appears
                                // twice in the list, so that entry's length is added twice.
                                orderTimeDetail[entity.StartTime] = entity;
                                orderTime.Add(entity.StartTime);
                            }
                        }
                        // Sorted ascending so that the durations are chained in pay order.
                        orderTime = orderByStartTime(orderTime);
                        DateTime deadline = DateTime.MinValue;
                        string _versionName = String.Empty;
                        for (int j = 0; j < orderTime.Count; j++)
                        {
                            // An order paid after the current deadline starts a new period; an
                            // earlier one extends the current deadline. Example: 30 days (2592000
                            // s) paid at day 0, then 30 days paid at day 10, gives day 60. If the
                            // second is paid at day 40 instead, the result is day 70.
                            if (orderTimeDetail[orderTime[j]].StartTime > deadline)
                            {
                                deadline = orderTimeDetail[orderTime[j]].StartTime.AddSeconds(orderTimeDetail[orderTime[j]].TimeLength);
                            }
                            else
                            {
                                deadline = deadline.AddSeconds(orderTimeDetail[orderTime[j]].TimeLength);
                            }
                            if (j == orderTime.Count-1)
                            {
                                // Substring test of the latest order's SkuId against the
                                // configured string. A match gives the advanced version name;
                                // anything else gives the standard one.
                                if(skuids.Contains(orderTimeDetail[orderTime[j]].SkuId))
                                {
                                    _versionName = "高级版";
                                }
                                else
                                {
                                    _versionName = "标准版";
                                }
                            }

                        }
                        // With no paid orders, the deadline stays DateTime.MinValue, the version
                        // becomes an empty string, and the state falls to 2.
                        shop.OrderDeadLine = deadline;

                        // Three days or fewer left, or a deadline already past, gives state 2.
                        // Otherwise a future deadline gives 1.
                        if ((shop.OrderDeadLine - NowTime).TotalDays <= 3)
                        {
                            shop.OrderState = 2;
                        }
                        else
                        {
                            if (shop.OrderDeadLine > NowTime)
                            {
                                shop.OrderState = 1;
                            }
                            else
                            {
                                shop.OrderState = 0;
                            }
                        }
                        shop.OrderVer = _versionName;
                    }
                    else
                    {
                        // No orders returned: the shop is treated as authorized, and an empty
                        // version defaults to standard.
                        shop.OrderState = 1;
                        if(string.IsNullOrEmpty(shop.OrderVer))
                        {
                            shop.OrderVer = "标准版";
                        }  
                    }
                }
                
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. Fields already assigned before the failure
                // keep their values.
                Log.WriteLog(ex.Message);
            }
            return error;
        }

        /// <summary>
        /// Queries the mall's users. It subscribes, with 90 history days, when the query has no
        /// error and either finds no users (or a total of zero) or finds a first user with status
        /// 0. A failed subscription is only logged.
        /// </summary>
        private void PmcUserPermitRequest(string mallId,string session ,string refreshSession ,string username)
        {
            bool isRequestRdsSub = false;

            APINewPDDOrderService client = new APINewPDDOrderService();

            OBLALIA.Request.PddDdyPdpUsersGetRequest request = new OBLALIA.Request.PddDdyPdpUsersGetRequest();
            request.OwnerId = mallId;
            OBLALIA.Response.PddDdyPdpUsersGetResponse response = client.PddDdyPdpUsersGet(request, 0);
            if (response != null && response.errorResponse == null && response.Response != null && (!(response.Response.PdpUser != null && response.Response.PdpUser.Count > 0 && response.Response.TotalResults != 0) || (response.Response.PdpUser != null && response.Response.PdpUser.Count > 0 && response.Response.PdpUser[0].Status == 0)))
            {  //成功获取用户是否订阅
                isRequestRdsSub = true;
            }

            if (isRequestRdsSub)
            {
                OBLALIA.Request.PddDdyPdpUserAddRequest addRequest = new OBLALIA.Request.PddDdyPdpUserAddRequest();
                addRequest.HistoryDays = 90;
                addRequest.RdsId = "YOUR_RDS_ID";

                OBLALIA.Response.PddDdyPdpUserAddResponse addresponse = client.PddPmcUserPermit(addRequest, session, refreshSession, username);
                if (addresponse != null)
                {
                    if (addresponse.errorResponse != null)
                    {
                        Log.WriteLog("拼多多订单消息订阅失败：" + addresponse.errorResponse.error_msg);
                    }
                }



            }
        }

        /// <summary>
        /// 过期时间排序
        /// </summary>
        /// <param name="dateTimeList"></param>
        /// <returns></returns>
        public IList<DateTime> orderByStartTime(IList<DateTime> dateTimeList)
        {
            // Sorts the list in place, ascending, and returns the same list. Each item is swapped
            // with any earlier, larger one. Example: [3,1,2] becomes [1,3,2], then [1,2,3].
            for(int i=0; i < dateTimeList.Count; i++)
            {
                for(int j = 0; j < i; j++)
                {
                    if(dateTimeList[i] < dateTimeList[j])
                    {
                        DateTime k = dateTimeList[i];
                        dateTimeList[i] = dateTimeList[j];
                        dateTimeList[j] = k;
                    }
                }
            }
            return dateTimeList;
        }

        
        private DateTime StampToDateTime(string time)
        {
            // Keeps the first 10 characters as seconds, so a 13-digit millisecond stamp is cut to
            // seconds. A shorter string throws, and CehckPDDApp catches it.
            time = time.Substring(0,10);
            double ticks = Convert.ToInt64(time);
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            // The epoch value has no kind, so ToLocalTime treats it as UTC.
            dt = dt.AddSeconds(ticks).ToLocalTime();
            return dt;
        }

        private string LoginDomainName
        {
            get
            {
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }
        /// <summary>
        /// Local time minus DefaultIxvonexClient.TIME_SPAN, falling back to plain local time (and
        /// logging) if reading it throws.
        /// </summary>
        private DateTime NowTime
        {
            get
            {
                var dtnow = DateTime.Now;
                try
                {
                    dtnow = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    dtnow = DateTime.Now;
                }
                return dtnow;
            }
        }
        private string PDDServiceCode
        {
            get
            {
                return "ORDER_PDD";
            }
        }

    }
}
