using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.RefreshItemList.ViewEntity;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.RefreshItemList.IService
{
    /// <summary>
    /// 接口名：IRefreshItemListService
    /// 作用：商品列表刷新服务接口
    /// </summary>
    interface IRefreshItemListService : ICommonServiceBase
    {
        /// <summary>
        /// 获取相应平台的商品刷新服务类实例
        /// <seealso cref="Renrafen.Tool.ComModule.RefreshItemList.IService.IRefreshItemListService.GetDownloadItemListService(int sysId)"/>
        /// </summary>
        IDownloadItemListService GetDownloadItemListService(int sysId);
        /// <summary>
        /// 根据店铺ID获取SYS_SHOP对象实例
        /// <seealso cref="Renrafen.Tool.ComModule.RefreshItemList.IService.IRefreshItemListService.GetShopById(int shopId)"/>
        /// </summary>
        Sys_shop GetShopById(int shopId);
        /// <summary>
        /// 根据任务ID获取Sp_task对象实例
        /// <seealso cref="Renrafen.Tool.ComModule.RefreshItemList.IService.IRefreshItemListService.GetTaskById(int taskId)"/>
        /// </summary>
        Sp_task GetTaskById(int taskId);
    }
}
