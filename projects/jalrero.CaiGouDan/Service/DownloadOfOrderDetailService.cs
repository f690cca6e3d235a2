/*
 * Relays order-detail downloads to a download service that is looked up by name on first use, and
 * republishes that service's progress and completion events as this class's own ProgressChanged
 * and DownloadEnded. DownloadOrderDetail and GetOrderTotalResults each store the condition's shop
 * id in shopId before delegating, and Stop delegates the same way. Every delegation goes through
 * the DownloadBaseService property, so whichever call comes first triggers the lookup and the
 * event subscription. GetShop offers the shop list with an added all-shops entry, and a lookup by
 * id.
 */
using System;
using System.Collections.Generic;
using jalrero.CaiGouDan.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.CaiGouDan.DbEntity.ViewEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.CaiGouDan.Service
{
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService, ICommonServiceBase, IServiceBase
    {
        private int shopId = 0;
        private IDownloadBaseService _downloadBaseService;

        public event DownloadDetailProgressChanged ProgressChanged;

        public event DownloadOrderEnded DownloadEnded;

        /// <summary>
        /// 取得所有淘宝店铺
        /// </summary>
        /// <returns>淘宝店铺名称集合</returns>
        public IList<Renrafen.CommonUtil.BeanWithImg> GetShop()
        {
            // The shop list comes from the shop data for system id 11. A first entry named 全部网店,
            // with Value "0" and no image, is then inserted, so the returned list always starts
            // with that entry.
            IList<Renrafen.CommonUtil.BeanWithImg> lisySysShopEntities = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopBeanImgsBySys(new int[] { 11 });
            lisySysShopEntities.Insert(0, new Renrafen.CommonUtil.BeanWithImg() { Img = null, Name = "全部网店", Value = "0" });
            return lisySysShopEntities;
        }

        /// <summary>
        /// 获取网店
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public Sys_shop GetShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }

        /// <summary>
        /// 下载订单详细
        /// </summary>
        /// <param name="orderConditionEntity">查询条件</param>
        /// <returns>true：success,false:fail</returns>
        public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            // The result of the underlying Download is returned as is. shopId is overwritten on
            // each call, so it holds the shop of the latest request.
            shopId = orderConditionEntity.ShopId;

            return this.DownloadBaseService.Download(orderConditionEntity);
        }

        /// <summary>
        /// 获取总订单数
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        /// <returns></returns>
        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            shopId = orderConditionEntity.ShopId;
            return this.DownloadBaseService.GetOrderTotalResults(orderConditionEntity);
        }

        public void Stop()
        {
            // If no service has been resolved yet, reading the property here resolves and
            // subscribes one before stopping it.
            this.DownloadBaseService.Stop();
        }



        /// <summary>
        /// 注入得到淘宝订单下载的基础服务
        /// </summary>
        public IDownloadBaseService DownloadBaseService
        {
            get
            {
                // The service is fetched once and both handlers are subscribed once, so
                // repeated reads return the same instance. A value assigned through the setter
                // is kept.
                if (_downloadBaseService == null)
                {
                    // The lookup key is the name of the enum member 淘宝, since ToString on an enum
                    // value gives the member name.
                    _downloadBaseService = Renrafen.ToolBox.Common.ObjectGetter
                        .GetServiceByName<IDownloadBaseService>(jalrero.CaiGouDan.DbEntity.Enum.DownloadOrderSysTypeEnum.淘宝.ToString());
                    this._downloadBaseService.ProgressChanged += new DownloadDetailProgressChanged(_downloadBaseService_ProgressChanged);
                    this._downloadBaseService.DownloadEnded += new DownloadOrderEnded(_downloadBaseService_DownloadEnded);
                }
                return _downloadBaseService;
            }
            set
            {
                // Unsubscribing from the old service first keeps it from still calling into this
                // class after replacement. A new delegate for the same instance method compares
                // equal, so -= removes the earlier subscription. Assigning null leaves no service,
                // and the next read of the getter looks one up again.
                if (_downloadBaseService != null)
                {
                    this._downloadBaseService.ProgressChanged -= new DownloadDetailProgressChanged(_downloadBaseService_ProgressChanged);
                    this._downloadBaseService.DownloadEnded -= new DownloadOrderEnded(_downloadBaseService_DownloadEnded);
                }
                _downloadBaseService = value;
                if (_downloadBaseService != null)
                {
                    this._downloadBaseService.ProgressChanged += new DownloadDetailProgressChanged(_downloadBaseService_ProgressChanged);
                    this._downloadBaseService.DownloadEnded += new DownloadOrderEnded(_downloadBaseService_DownloadEnded);
                }
            }
        }

        /// <summary>
        /// Both handlers pass their arguments unchanged to this class's own events.
        /// </summary>
        void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            FireDownloadEnded(successCount, failCount);
        }
        void _downloadBaseService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            FireProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }

        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // The event is null when nothing has subscribed, so the check avoids a
            // NullReferenceException and the notification is simply dropped.
            if (null != ProgressChanged)
            {
                ProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (null != DownloadEnded)
            {
                DownloadEnded(successCount, failCount);
            }
        }

        #region ICommonServiceBase 成员

        public string ToolCode { get; set; }

        #endregion

    }
}
