using System.Collections.Generic;

namespace Renrafen.ToolBox.IService.ToolServer
{
    using Renrafen.ToolBox.Common;
    using Renrafen.ToolBox.DbEntity;
    /// <summary>
    /// 店铺数据服务接口
    /// </summary>
    interface IShopDataService : IServiceBase
    {
        #region 基础数据
        /// <summary>
        /// 获取店铺列表
        /// </summary>
        /// <returns></returns>
        IList<Sys_shop> GetShops();

        /// <summary>
        /// 通过店铺Id获取店铺
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        Sys_shop GetShopById(int shopId);

        /// <summary>
        /// 通过店铺id获取店铺分类列表
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        IList<Sys_shopSort> GetShopSortsByShopId(int shopId);

        /// <summary>
        /// Returns the child sorts of parentSortId within one shop.
        /// </summary>
        IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId);

        /// <summary>
        /// Returns one shop sort by its own id.
        /// </summary>
        Sys_shopSort GetShopSortById(int shopSortId);
        /// <summary>
        /// 通过店铺ID获取店铺物流
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        IList<Sys_shopShip> GetShopShipsByShopId(int shopId);

        /// <summary>
        /// Returns one shop carrier entry by its own id.
        /// </summary>
        Sys_shopShip GetShopShipById(int shopShipId);
        /// <summary>
        /// 通过店铺分类图片Id获取店铺分类图片
        /// </summary>
        /// <param name="pictureCategoryId">店铺分类图片Id</param>
        /// <returns></returns>
        Sys_pictureCategory GetPictureCategory(int pictureCategoryId);

        /// <summary>
        /// 通过店铺Id获取店铺分类图片列表
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        /// <returns></returns>
        IList<Sys_pictureCategory> GetPictureCategoryList(int shopId);

        /// <summary>
        /// 获取品牌列表
        /// </summary>
        /// <returns></returns>
        IList<Cp_Brand> GetBrandList(int shopId);

        /// <summary>
        /// Returns the after-sale carriers set up for the shop.
        /// </summary>
        IList<Sys_ShopAfterSaleShip> GetAfterSaleShipList(int shopId);
        #endregion

        #region 更新基础数据
        /// <summary>
        /// 刷新店铺基础数据(物流公司 材质 颜色别名等等)
        /// </summary>
        /// <param name="shopId">店铺Id</param>
        void RefreshShopBaseData(int shopId);

        /// <summary>
        /// 刷新尺码对照
        /// </summary>
        /// <param name="shopId"></param>
        void RefreshSizeMapping(int shopId);

        /// <summary>
        /// 刷新物流
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        void RefreshShopShip(int shopId);

        /// <summary>
        /// 更新分类
        /// </summary>
        /// <param name="shopId"></param>
        void RefreshShopSort(int shopId);

        /// <summary>
        /// 刷新分类图片
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        void RefreshPictureCategory(int shopId);

        /// <summary>
        /// 刷新淘宝店铺令牌
        /// </summary>
        /// <param name="shopId">店铺ID</param>
        bool RefreshTaobaoSession(int shopId);

        /// <summary>
        /// 获取尺码对照列表
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        IList<Sys_sizeMappingTemplate> GetSizeMappingTemplateList(int shopId);

        /// <summary>
        /// 获取尺码对照模版
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        Sys_sizeMappingTemplate GetSizeMappingTemplateById(int id);

        /// <summary>
        /// Returns the shop's template only when templateId belongs to that shop.
        /// </summary>
        Sys_sizeMappingTemplate GetSizeMappingTemplateByShopIdAndTempId(int shopId, int templateId);

        /// <summary>
        /// Writes one system log entry.
        /// </summary>
        void AddNewLog(Sys_sysLog sysSysLog);
        /// <summary>
        /// Refreshes the stored PDD shop data and returns whether it succeeded.
        /// </summary>
        bool RefreshPDDShop(Sys_shop shop);
        /// <summary>
        /// Inserts the shop when it is new and updates it when it already exists.
        /// </summary>
        void InsertOrUpdateShop(Sys_shop shop); 
        #endregion
    }
}
