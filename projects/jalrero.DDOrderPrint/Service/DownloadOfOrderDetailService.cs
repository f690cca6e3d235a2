/*
 * Relays order-detail downloads for one platform to a base download service and forwards that
 * service's events to its own subscribers. Each read of the DownloadBaseService property resolves
 * a service by the platform enum's name and attaches the two relay handlers. DownloadOrderDetail,
 * GetOrderTotalResults and Stop all go through that property. Progress and end notifications
 * travel from the base service through the private handlers to FireProgressChanged and
 * FireDownloadEnded, which invoke whatever delegates were added through the synchronized event
 * accessors. GetShop builds the shop drop-down list with a leading entry for all shops.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using jalrero.DDOrderPrint.IService;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using jalrero.DDOrderPrint.DbEntity.ViewEntity;
using jalrero.DDOrderPrint.DbEntity.Enum;
using System.Windows.Forms;

namespace jalrero.DDOrderPrint.Service
{
    public class DownloadOfOrderDetailService : IDownloadOfOrderDetailService
    {

        /// <summary>
        /// Set from the condition entity on every download or count request, before the base
        /// service is called.
        /// </summary>
        private int shopId;
        private IDownloadBaseService _downloadBaseService;

        #region IDownloadOfOrderDetailService 成员

        /// <summary>
        /// 获取网店下拉选项
        /// </summary>
        public IList<BeanWithImg> GetShop()
        {
            // Only shops of the single platform in the array are fetched, so the list holds shops
            // for that platform alone.
            IList<BeanWithImg> listShop = ToolServer.ShopData.GetShopBeanImgsBySys(new int[]{(int)SysEnum.DangDia});
            // Inserted at index 0 so the all-shops choice comes first; its value "0" is the id
            // callers see when no single shop is chosen.
            listShop.Insert(0, new BeanWithImg { Img = null, Name = "全部网店", Value = "0" });
            return listShop;
        }

        public Sys_shop GetShop(int shopId)
        {
            return ToolServer.ShopData.GetShopById(shopId);
        }


        /// <summary>
        /// 下载与网店相关的订单详情信息
        /// </summary>
        /// <param name="orderConditionEntity"></param>
        public DownloadMessage DownloadOrderDetail(OrderConditionEntity orderConditionEntity)
        {
            shopId = orderConditionEntity.ShopId;
            // Reading DownloadBaseService resolves the service and wires its events before
            // Download runs, so progress reaches this class's subscribers.
            return DownloadBaseService.Download(orderConditionEntity);
        }

        public DownloadMessage GetOrderTotalResults(OrderConditionEntity orderConditionEntity)
        {
            shopId = orderConditionEntity.ShopId;
            return DownloadBaseService.GetOrderTotalResults(orderConditionEntity);
        }

        /// <summary>
        /// 下载基础服务
        /// </summary>
        public IDownloadBaseService DownloadBaseService
        {
            get
            {
                // The service is looked up by the string name of the platform enum value and
                // replaces whatever was stored, including a value given through the setter.
                _downloadBaseService = ObjectGetter.GetServiceByName<IDownloadBaseService>(DownloadOrderSysTypeEnum.DangDia.ToString());
                _downloadBaseService.ProgressChanged += new DownloadDetailProgressChanged(_downloadBaseService_ProgressChanged);
                _downloadBaseService.DownloadEnded += new DownloadOrderEnded(_downloadBaseService_DownloadEnded);
                return _downloadBaseService;
            }
            set { _downloadBaseService = value; }
        }

        #endregion

        #region 事件

        /// <summary>
        /// Forwards the base service's end notification with its success and failure counts
        /// unchanged.
        /// </summary>
        void _downloadBaseService_DownloadEnded(int successCount, int failCount)
        {
            FireDownloadEnded(successCount, failCount);
        }

        /// <summary>
        /// Forwards each progress update from the base service with the same arguments.
        /// </summary>
        void _downloadBaseService_ProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            FireProgressChanged(downloadedCount, sucCount, downloadProgressInfo);
        }

        private DownloadDetailProgressChanged _progressChanged;
        public event DownloadDetailProgressChanged ProgressChanged
        {
            // The Synchronized attribute locks on the instance, so adds and removes from different
            // threads do not lose delegates.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _progressChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _progressChanged -= value; }
        }

        private void FireProgressChanged(int downloadedCount, int sucCount, string downloadProgressInfo)
        {
            // With no subscribers the delegate is null and the notification is dropped.
            if (_progressChanged != null)
            {
                _progressChanged(downloadedCount, sucCount, downloadProgressInfo);
            }
        }

        private DownloadOrderEnded _downloadEnded;
        public event DownloadOrderEnded DownloadEnded
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _downloadEnded += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _downloadEnded -= value; }
        }

        private void FireDownloadEnded(int successCount, int failCount)
        {
            if (_downloadEnded != null)
            {
                _downloadEnded(successCount, failCount);
            }
        }

        #endregion
        


        #region IDownloadOfOrderDetailService 成员


        public void Stop()
        {
            // Goes through the property like the other calls, so the service is resolved again and
            // its handlers are attached before Stop is called.
            DownloadBaseService.Stop();
        }

        #endregion

     
    }
}
