/*
 * Gathers the Taobao service wrappers behind one object and adds a few calls of its own. The
 * constructor stores each wrapper in a field. Each property returns that same field or replaces
 * it, so callers reach the item, picture, trade, logistics and other services through this single
 * instance. UserSellerGet and GetSellercatsList get a client from the factory and send their
 * request through ExecuteWithRetry. UpdateYCHLog forwards a log record and absorbs any failure.
 * TaobaoTime derives an adjusted clock from an offset kept on DefaultIxvonexClient.
 */
using System;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Service.ToolServer.Taobao;
using Ixvonex.Api;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Business.Service;
namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class APITaobao : IAPITaobao
    {
        /// <summary>
        /// Every field starts as null and the constructor overwrites it, so a field stays null only
        /// if a null argument is passed or a setter later assigns null.
        /// </summary>
        private IAPITaobaoWuliu _aPITaobaoWuliu = null;
        private IAPITaobaoItem _aPITaobaoItem = null;
        private IAPITaobaoPicture _aPITaobaoPicture = null;
        private IAPITaobaoTrade _aPITaobaoTrade = null;
        private IAPITaobaoProduct _aPITaobaoProduct = null;
        private IAPITaobaoFenxiao _aPITaobaoFenxiao = null;
        private IAPITaobaoTmc _aPITaobaoTmc = null;
        private IAPITaobaoMa _aPITaobaoMa = null;
        private IAPITaobaoWuliuNew _aPITaobaoWuliuNew = null;
        private IAPITmallItemSizeMapping _aPITmallSizeMapping = null;
        private IAPITaobaoSecurity _aPITaobaoSecurity = null;

        /// <summary>
        /// No argument is checked for null, so whatever the caller or container supplies is exactly
        /// what the properties return later.
        /// </summary>
        public APITaobao(IAPITaobaoItem aPITaobaoItem, IAPITaobaoPicture aPITaobaoPicture, IAPITaobaoTrade aPITaobaoTrade, IAPITaobaoProduct aPITaobaoProduct,
            IAPITaobaoFenxiao aPITaobaoFenxiao, IAPITaobaoTmc aPITaobaoTmc, IAPITaobaoWuliu aPITaobaoWuliu, IAPITaobaoMa aPITaobaoMa, IAPITaobaoWuliuNew aPITaobaoWuliuNew,
            IAPITmallItemSizeMapping aPITmallSizeMapping, IAPITaobaoSecurity aPITaobaoSecurity)
        {
            _aPITaobaoWuliu = aPITaobaoWuliu;
            _aPITaobaoItem = aPITaobaoItem;
            _aPITaobaoPicture = aPITaobaoPicture;
            _aPITaobaoTrade = aPITaobaoTrade;
            _aPITaobaoProduct = aPITaobaoProduct;
            _aPITaobaoFenxiao = aPITaobaoFenxiao;
            _aPITaobaoTmc = aPITaobaoTmc;
            _aPITaobaoMa = aPITaobaoMa;
            _aPITaobaoWuliuNew = aPITaobaoWuliuNew;
            _aPITmallSizeMapping = aPITmallSizeMapping;
            _aPITaobaoSecurity = aPITaobaoSecurity;
        }
        /// <summary>
        /// 淘宝分销
        /// </summary>
        public IAPITaobaoFenxiao Fenxiao
        {
            get
            {
                return _aPITaobaoFenxiao;
            }
            // All members read this field, so a setter replaces the wrapper for every later user
            // of this instance, not just the caller that set it.
            set
            {
                _aPITaobaoFenxiao = value;
            }
        }
        /// <summary>
        /// 淘宝商品服务
        /// </summary>
        public IAPITaobaoItem Item
        {
            get
            {
                return _aPITaobaoItem;
            }
            set
            {
                _aPITaobaoItem = value;
            }
        }
        /// <summary>
        /// 淘宝图片服务
        /// </summary>
        public IAPITaobaoPicture Picture
        {
            get
            {
                return _aPITaobaoPicture;
            }
            set
            {
                _aPITaobaoPicture = value;
            }
        }
        /// <summary>
        /// 淘宝订单
        /// </summary>
        public IAPITaobaoTrade Trade
        {
            get
            {
                return _aPITaobaoTrade;
            }
            set
            {
                _aPITaobaoTrade = value;
            }
        }
        /// <summary>
        /// 淘宝物流
        /// </summary>
        public IAPITaobaoWuliu Wuliu
        {
            get
            {
                return _aPITaobaoWuliu;
            }
            set
            {
                _aPITaobaoWuliu = value;
            }
        }

        /// <summary>
        /// 淘宝产品dao
        /// </summary>
        public IAPITaobaoProduct Product
        {
            get
            {
                return _aPITaobaoProduct;
            }
            set
            {
                _aPITaobaoProduct = value;
            }
        }
        /// <summary>
        /// 淘宝TMC
        /// </summary>
        public IAPITaobaoTmc Tmc
        {
            get
            {
                return _aPITaobaoTmc;
            }
            set
            {
                _aPITaobaoTmc = value;
            }
        }


        public IAPITaobaoWuliuNew WuliuNew
        {
            get
            {
                return _aPITaobaoWuliuNew;
            }
            set
            {
                _aPITaobaoWuliuNew = value;
            }
        }

        public IAPITmallItemSizeMapping TmallItemSizeMapping
        {
            get
            {
                return _aPITmallSizeMapping;
            }
            set
            {
                _aPITmallSizeMapping = value;
            }
        }

        #region 验真宝

        public IAPITaobaoMa Ma
        {
            get { return _aPITaobaoMa; }
            set { _aPITaobaoMa = value; }
        }

        #endregion


        public IAPITaobaoSecurity Security
        {
            get
            {
                return _aPITaobaoSecurity;
            }
            set
            {
                _aPITaobaoSecurity = value;
            }
        }

        /// <summary>
        /// 获取MemberName
        /// </summary>
        /// <returns></returns>
        public Top.Api.Response.UserSellerGetResponse UserSellerGet(Top.Api.Request.UserSellerGetRequest request, int shopId)
        {
            // If the app key configured for shopId equals either listed key, no request is sent.
            // The method returns an error response instead, so callers must inspect ErrCode and
            // ErrMsg rather than expect an exception.
            if (TaobaoAppInfo.GetTBAppKey(shopId) == "APP_KEY_PLACEHOLDER_1" || TaobaoAppInfo.GetTBAppKey(shopId) == "APP_KEY_PLACEHOLDER_2")
            {
                // The response is set up through the base TopResponse type, and the cast back on
                // return succeeds because the object was created as a UserSellerGetResponse.
                Top.Api.TopResponse error = new Top.Api.Response.UserSellerGetResponse();
                // The message says the current app key has no permission, and "00" is the only
                // code this path sets.
                error.ErrCode = "00";
                error.ErrMsg = "当前appkey没有权限";
                return (Top.Api.Response.UserSellerGetResponse)error;
            }

            // The client comes from the factory keyed by the caller's shopId, so the request runs
            // on that shop's client.
            DefaultTopClientExtend topClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
            return topClient.ExecuteWithRetry<Top.Api.Response.UserSellerGetResponse>(request);
        }

        /// <summary>
        /// 获取客户后台店铺列表分类
        /// </summary>
        /// <param name="sellerNickName"></param>
        /// <returns></returns>
        public Top.Api.Response.SellercatsListGetResponse GetSellercatsList(string sellerNickName)
        {
            // Only the seller nick is set on the request; every other request field keeps its
            // default.
            Top.Api.Request.SellercatsListGetRequest request = new Top.Api.Request.SellercatsListGetRequest();
            request.Nick = sellerNickName;

            // This call always uses the client for shop id 0, whichever shop the caller is working
            // with.
            DefaultTopClientExtend topClient = DefaultTopClientExtendFactory.GetTopClient(0);

            return topClient.ExecuteWithRetry<Top.Api.Response.SellercatsListGetResponse>(request);
        }

        /// <summary>
        /// 回传御城河
        /// </summary>
        /// <param name="sysLog"></param>
        public void UpdateYCHLog(Sys_sysLog sysLog)
        {
            try
            {
                // The record is handed to YCHLogService as is, with no change here.
                YCHLogService.UpdateLog(sysLog);
            }
            catch (Exception ex)
            {
                // Any exception is logged with its full text and then swallowed, so a failed
                // upload never interrupts the caller, and the caller gets no sign that it failed.
                CommonUtil.Log.WriteLog("回传御城河信息失败，" + ex);
            }
        }

        /// <summary>
        /// 获取当前的淘宝系统时间
        /// </summary>
        public DateTime TaobaoTime
        {
            get
            {
                // Local time is both the starting value and the fallback returned when the
                // adjustment fails.
                DateTime dt = DateTime.Now;
                try
                {
                    // Local time minus the stored offset: for example, a local time of 10:00:05
                    // with a TIME_SPAN of 5 seconds gives 10:00:00. If reading the offset or
                    // subtracting it throws, only the exception message is logged and local time
                    // is returned.
                    dt = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    CommonUtil.Log.WriteLog(ex.Message);
                    dt = DateTime.Now;
                }
                return dt;
            }
        }
    }
}
