/*
 * Validates an FCC shop using only the inherited default checks, and keeps helpers for the
 * configured login domain, the adjusted current time and a fixed service code.
 */
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Request.Shop;
using Renrafen.ApiClient.Response.Shop;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.Service.Cache;
using Renrafen.ToolBox.Business.Service.ToolServer.MELLEDOR;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Model;
using Renrafen.ToolBox.Service;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.ViewEntity;
using System;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    /// 店铺服务
    /// </summary>
    class ShopFCCService : ShopService, IShopFCCService
    {
        public ShopFCCService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {

        }
        #region 店铺管理
        /// <summary>
        /// 店铺校验
        /// </summary>
        /// <param name="shop">要校验的店铺</param>
        /// <returns></returns>
        public string CheckShop(ShopViewEntity shop)
        {
            // CheckDefault's result is returned unchanged: an error string, or empty when the shop
            // passes.
            string err = CheckDefault(shop);
            if (!string.IsNullOrEmpty(err))
            {
                return err;
            }
            return err;
        }
        #endregion

        private string LoginDomainName
        {
            get
            {
                // Looked up through AppConfig.GetConfig each time it is read; nothing is cached
                // here.
                return AppConfig.GetConfig("AppConfig", "Domain", "Login");
            }
        }

        /// <summary>
        /// Local time minus the Ixvonex client's TIME_SPAN, or plain local time if reading it
        /// throws.
        /// </summary>
        private DateTime NowTime
        {
            get
            {
                DateTime time = DateTime.Now;
                try
                {
                    // TIME_SPAN is subtracted, so a positive span moves the result earlier than
                    // local time; any exception while reading it leaves plain local time.
                    time = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    time = DateTime.Now;
                }
                return time;
            }
        }

        private string FCCServiceCode
        {
            // Fixed string returned on every read; nothing in the class derives it.
            get { return "ORDER_FCC"; }
        }

    }
}
