/*
 * Backs the item-list refresh feature with service-layer lookups. The constructor receives the
 * data access object, copies this service's tool code onto it and registers it with the base
 * service. Shop and task lookups then pass straight through to that object. A separate method
 * picks a per-platform download service from a numeric system id, resolves it by enum name through
 * the object getter, and stamps it with the same tool code before returning it.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.RefreshItemList.Dao;
using Renrafen.Tool.ComModule.RefreshItemList.IDao;
using Renrafen.Tool.ComModule.RefreshItemList.IService;
using Renrafen.Tool.ComModule.RefreshItemList.Register;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.RefreshItemList.Service
{
    /// <summary>
    /// 刷新商品资料服务类
    /// </summary>
    internal class RefreshItemListService : CommonBaseService, IRefreshItemListService
    {
        #region 字段属性

        /// <summary>
        /// Set once in the constructor; every lookup method below reads through this reference.
        /// </summary>
        private IRefreshItemListDao _refreshItemlistDao = null;

        #endregion

        #region 构始化

        /// <summary>
        /// 构始化
        /// </summary>
        /// <param name="refreshItemListDao"></param>
        public RefreshItemListService(IRefreshItemListDao refreshItemListDao)
        {
            // The tool code is copied before registration, so the object already carries it when
            // it is handed to the base service.
            _refreshItemlistDao = refreshItemListDao;

            //服务层接口和持久化层接口，使用相同的工具编码
            _refreshItemlistDao.ToolCode = ToolCode;
            RegisterDao(_refreshItemlistDao);
        }

        #endregion

        /// <summary>
        /// 根据系统标识获取下载商品资料服务类
        /// </summary>
        public IDownloadItemListService GetDownloadItemListService(int sysId)
        {
            // Stays null for any system id other than 1, 2, 7 or 9. The method then returns null,
            // so callers must check the result.
            IDownloadItemListService downloadItemListService = null;
            if (sysId == 1)//淘宝
            {
                // The enum member's name string is the lookup key. For example, sysId 1 resolves
                // the service registered under the name of DownloadItemList_Taobao.
                downloadItemListService = ObjectGetter.GetServiceByName<IDownloadItemListService>(
                    DownloadItemListEnum.DownloadItemList_Taobao.ToString());
            }
            else if (sysId == 2)//拍拍网
            {
                downloadItemListService = ObjectGetter.GetServiceByName<IDownloadItemListService>(
                    DownloadItemListEnum.DownloadItemList_Paipai.ToString());
            }
            else if (sysId == 7)//阿里巴巴
            {
                downloadItemListService = ObjectGetter.GetServiceByName<IDownloadItemListService>(
                    DownloadItemListEnum.DownloadItemList_Ixvonex.ToString());
            }
            else if (sysId == 9)//京东
            {
                downloadItemListService = ObjectGetter.GetServiceByName<IDownloadItemListService>(
                    DownloadItemListEnum.DownloadItemList_Jingdong.ToString());
            }

            // Guards the unknown-id case, where there is no service to stamp with the tool code.
            if (downloadItemListService != null)
            {
                downloadItemListService.ToolCode = ToolCode;
            }

            return downloadItemListService;
        }

        /// <summary>
        /// 获取指定网店
        /// </summary>
        public Sys_shop GetShopById(int shopId)
        {
            // Returns whatever the data access object returns, with no null handling at this
            // layer.
            Sys_shop sysShop = _refreshItemlistDao.GetSysShopById(shopId);

            return sysShop;
        }

        /// <summary>
        /// 根据执行表标识获取执行表实体
        /// </summary>
        public Sp_task GetTaskById(int taskId)
        {
            return _refreshItemlistDao.GetTaskById(taskId);
        }
    }
}
