/*
 * Sends goods and fetches orders for a shop through request objects that carry their own
 * credentials and perform the call themselves. Each method loads the shop by id, copies its
 * account name and decrypted password onto the request, and stamps it with Unix seconds taken from
 * an offset-adjusted clock before invoking the request. The shop DAO is looked up on first use and
 * kept in a static field shared by all instances.
 */
using System;
using Renrafen.ToolBox.Business.IService.ToolServer.FCC;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Model.ToolServer.TaoBao;
using FCCSDK;
namespace Renrafen.ToolBox.Business.Service.ToolServer.FCC
{
    class APIFCCOrderService : IAPIFCCOrderService, IServiceBase
    {
        #region Fields

        private static IShopSetDao _shopSetDao;

        #endregion
        #region Methods

        /// <summary>
        /// 根据店铺Id获取店铺
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        private static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }
        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="request"></param>
        public SendGoodResponse SendGood(SendGoodRequest request,int shopId)
        {
            // The shop must exist for this id; its fields are read without a null check.
            Sys_shop shop = GetShopById(shopId);
            request.Username = shop.Sszgusername;
            // Unlike the login requests in the base-data services, the password goes onto this
            // request only Rijndael-decrypted, with no MD5Crypt step.
            request.Password = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Password);
            request.TimeStamp = DateTimeToStamp(this.TaobaoTime);
            return request.SendGood();
        }
        /// <summary>
        /// 获取订单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public OrderGetResponse OrderGet(OrderGetRequest request, int shopId)
        {
            Sys_shop shop = GetShopById(shopId);
            request.Username = shop.Sszgusername;
            // OrderGetRequest takes the password in Userpwd rather than Password.
            request.Userpwd = Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Password);
            request.TimeStamp = DateTimeToStamp(this.TaobaoTime);
            return request.GetOrder();
        }
        private string DateTimeToStamp(DateTime time)
        {
            // The epoch is passed through ToLocalTime, so subtracting it from a local time yields
            // seconds since the Unix epoch. In UTC+8 the start is 1970-01-01 08:00 local, and
            // 08:01:00 that day gives "60". Convert.ToInt64 rounds any fractional seconds.
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));

            return Convert.ToInt64((time - dtStart).TotalSeconds).ToString();
        }
        /// <summary>
        /// 获取淘宝时间
        /// </summary>
        /// <returns></returns>
        public DateTime TaobaoTime
        {
            get
            {
                DateTime _time = DateTime.Now;
                try
                {
                    // Adjusts the local clock by the offset kept by the Ixvonex client. If that
                    // throws, the local time is used unchanged.
                    _time = DateTime.Now - global::Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                    _time = DateTime.Now;
                }
                return _time;
            }
        }
        #endregion
    }
}
