/*
 * Wraps two calls to the PQD platform for a given local shop: updating a shipping number and
 * fetching orders. Each public method looks the shop up through a lazily created shop-settings DAO
 * and decrypts the shop's stored authorization code into the request's store ID. It then sends the
 * request up to three times until a non-null response arrives. If the response body reports a
 * token that cannot be found, PQDBaseDataService.ReGetAuthCode is asked to re-authorize, and only
 * a failed re-authorization replaces the response with a Code "0" failure. A private
 * Unix-timestamp helper and a clock property corrected by the Ixvonex client offset complete the
 * class.
 */
using System;
using System.Linq;
using Ixvonex.Api;
using PQDSDK;
using Renrafen.ApiClient;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.ToolServer.PQD;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IDao.ToolServer;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PQD
{
    /// <summary>
    /// 拼趣多订单API服务
    /// </summary>
    class APIPQDOrderService : IAPIPQDOrderService, IServiceBase
    {
        #region 公共方法与变量
        /// <summary>
        /// Shared by all instances and created on first use by GetShopById.
        /// </summary>
        static IShopSetDao _shopSetDao;
        static IShopDataDao _shopDataDao;

        /// <summary>
        /// 根据ID获取当前店铺
        /// </summary>
        static Sys_shop GetShopById(int shopId)
        {
            // The DAO is fetched from ObjectGetter only on the first lookup and reused afterwards.
            if (_shopSetDao == null)
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            return _shopSetDao.GetShopById(shopId);
        }
        #endregion

        /// <summary>
        /// 修改物流单号
        /// </summary>
        public SendGoodResponse SendGood(SendGoodRequest request, int shopId)
        {
            var sysShop = GetShopById(shopId);// 获取店铺信息
            // When no shop is found, the branch below always ends in a failure response with Code
            // "0", so the decryption after it only runs for an existing shop.
            if (sysShop == null)
            {
                bool flag = sysShop != null && PQDBaseDataService.ReGetAuthCode(sysShop);// 重新更新授权
                if (!flag)
                {
                    return new SendGoodResponse { Code = "0", Msg = "获取店铺信息失败，并且编辑店铺失败！" };
                }
            }

            // 商家ID
            request.Store_Id = RijndaelCrypt.DecryptTo(sysShop.Authcode);

            // 如果出现异常重试3次
            int num = 0;
            SendGoodResponse response = null;
            // At most three attempts, with a 3-second pause before the second and third; if every
            // call returns null, the caller waits about 6 seconds and gets null back.
            while (num < 3)
            {
                if (num != 0)
                {
                    System.Threading.Thread.Sleep(3000);
                }
                num++;
                response = request.SendGood();
                if (response != null)
                {
                    break;
                }
            }

            #region  token 过期处理

            // If re-authorization succeeds, the response carrying the token message is returned as
            // is; the shipping request is not resent here.
            if (response != null && response.Body.Contains("找不到token"))
            {
                bool flag = PQDBaseDataService.ReGetAuthCode(sysShop);// 重新更新授权
                if (!flag)
                {
                    return new SendGoodResponse { Code = "0", Msg = "当前拼趣多店铺授权已过期，并且编辑店铺失败！" };
                }
            }
            #endregion

            return response;
        }

        /// <summary>
        /// 获取订单
        /// </summary>
        public OrderGetResponse OrderGet(OrderGetRequest request, int shopId)
        {
            var sysShop = GetShopById(shopId);// 获取店铺信息
            if (sysShop == null)
            {
                bool flag = sysShop != null && PQDBaseDataService.ReGetAuthCode(sysShop);// 重新更新授权
                if (!flag)
                {
                    return new OrderGetResponse { Code = "0", Msg = "获取店铺信息失败，并且编辑店铺失败！" };
                }
            }
            // Same shop lookup, store-ID decryption, retry loop and token handling as SendGood,
            // with GetOrder as the platform call.
            request.Store_Id = RijndaelCrypt.DecryptTo(sysShop.Authcode);

            int num = 0;
            OrderGetResponse response = null;
            while (num < 3)
            {
                if (num != 0)
                {
                    System.Threading.Thread.Sleep(3000);
                }
                num++;
                response = request.GetOrder();
                if (response != null)
                {
                    break;
                }
            }

            #region  token 过期处理

            if (response != null && response.Body.Contains("找不到token"))
            {
                bool flag = PQDBaseDataService.ReGetAuthCode(sysShop);// 重新更新授权
                if (!flag)
                {
                    return new OrderGetResponse { Code = "0", Msg = "当前拼趣多店铺授权已过期，并且编辑店铺失败！" };
                }
            }
            #endregion

            return response;
        }

        /// <summary>
        /// DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="time"> DateTime时间格式</param>
        /// <returns>Unix时间戳格式</returns>
        private string DateTimeToStamp(DateTime time)
        {
            // The 1970-01-01 epoch is treated as UTC and shifted to local time, so the time
            // argument is expected in local time; in UTC+8, a local time of 1970-01-01 08:01:40
            // yields "100".
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            return Convert.ToInt64((time - startTime).TotalSeconds).ToString();
        }

        #region 获取时间
        /// <summary>
        /// 获取淘宝目前标准时间
        /// </summary>
        /// <returns></returns>
        public DateTime TaobaoTime
        {
            get
            {
                DateTime now = DateTime.Now;
                try
                {
                    // Subtracts the offset held in DefaultIxvonexClient.TIME_SPAN; if reading it
                    // throws, the error is logged and plain local time is used.
                    now = DateTime.Now - DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    now = DateTime.Now;
                }
                return now;
            }
        }
        #endregion
    }
}
