/*
 * Keeps per-shop flags for automatic auth-code retrieval and clears them on a one-minute Windows
 * Forms timer that starts when the service is constructed. On each tick, while holding _lockObj,
 * it sets to false the flag of every shop id in _shopIdList that has an entry in
 * _shopAndShowAuthCodeDic, unless _isAuthing is set. Shop lookups use a lazily fetched static
 * IShopSetDao. ReGetAuthCode passes a shop to the PDD shop presenter's EditShop.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.IService.ToolServer.PDD;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IPresenter;
using ApiLogin = Renrafen.ApiClient.Request.Login;

namespace Renrafen.ToolBox.Business.Service.ToolServer.PDD
{
    class APIPDDOrderService : IAPIPDDOrderService, IServiceBase
    {
        /// <summary>
        /// Static, so every instance shares the one DAO fetched by GetShopById.
        /// </summary>
        static IShopSetDao _shopSetDao;
        private readonly object _lockObj = new object();
        private Dictionary<int, bool> _shopAndShowAuthCodeDic = new Dictionary<int, bool>(); //自动获取授权码控制器
        private List<int> _shopIdList = new List<int>(); //自动获取授权码控制器

        bool _isInitialed = false;
        bool _isAuthing = false;

        /// <summary>
        /// Enabled at creation, so ticks begin without a Start call; a Windows Forms timer raises
        /// Tick through the creating thread's message loop every 60 seconds.
        /// </summary>
        Timer _timer = new Timer() { Interval = 60000, Enabled = true };

        public APIPDDOrderService()
        {
            _timer.Tick += timer_Tick;
        }

        void timer_Tick(object sender, EventArgs e)
        {
            lock (_lockObj)
            {
                if (_shopAndShowAuthCodeDic != null
                    && _shopAndShowAuthCodeDic.Count > 0
                    && !_isAuthing)
                {
                    // Ids in _shopIdList that have no dictionary entry are skipped, so a tick
                    // never adds keys, it only resets existing flags.
                    for (int i = 0; i < _shopIdList.Count; i++)
                    {
                        if (_shopAndShowAuthCodeDic.ContainsKey(_shopIdList[i]))
                        {
                            _shopAndShowAuthCodeDic[_shopIdList[i]] = false;
                        }
                    }
                }
            }
        }


        static Sys_shop GetShopById(int shopId)
        {
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<IShopSetDao>();
            }
            return _shopSetDao.GetShopById(shopId);
        }

        /// <summary>
        /// 拼多多账号的服务名称
        /// </summary>
        private string PDDServiceCode
        {
            get
            {
                return "ORDER_PDD";
            }
        }

        /// <summary>
        /// 重新获取授权码
        /// </summary>
        /// <param name="shop"></param>
        private static bool ReGetAuthCode(Sys_shop shop)
        {
            // The bool from EditShop is returned unchanged.
            var presenter = ObjectGetter.GetPresenter<IShopPDDPresenter>();
            var success = presenter.EditShop(shop);
            return success;
        }
    }
}
