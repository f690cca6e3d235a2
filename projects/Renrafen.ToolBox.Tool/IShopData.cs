using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 网店数据接口（由外壳程序 Renrafen.ToolBox.Presenter.ToolServer.ShopData 实现，经 ToolServer.ShopData 取得）
    /// </summary>
    public interface IShopData
    {
        /// <summary>
        /// 编辑网店
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <param name="editReason">编辑原因</param>
        void EditShop(int shopId, string editReason);

        /// <summary>
        /// 新增网店
        /// </summary>
        /// <returns>回值：true表示成功新增了网店，false表示取消了本操作</returns>
        bool AddNewShop();

        /// <summary>
        /// 选择网店类目
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <param name="defaultShopIds">默认商品类目集合</param>
        /// <returns>类目集合</returns>
        IList<int> SelectShopSorts(int shopId, IList<int> defaultShopIds);

        /// <summary>
        /// 获取所有网店集合
        /// </summary>
        /// <returns>网店集合</returns>
        IList<Sys_shop> GetShops();

        /// <summary>
        /// 根据网店标识获取网店实体
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>网店实体</returns>
        Sys_shop GetShopById(int shopId);

        /// <summary>
        /// 根据网店标识获取根下级类目集合
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>类目集合</returns>
        IList<Sys_shopSort> GetShopSortsByShopId(int shopId);

        /// <summary>
        /// 根据父类目标识获取下级类目集合
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <param name="parentSortId">父类目标识</param>
        /// <returns>类目集合</returns>
        IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId);

        /// <summary>
        /// 根据类目标识获取类目实体
        /// </summary>
        /// <param name="shopSortId">类目标识</param>
        /// <returns>类目实体</returns>
        Sys_shopSort GetShopSortById(int shopSortId);

        /// <summary>
        /// 根据网店标识获取物流公司集合
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>物流公司集合</returns>
        IList<Sys_shopShip> GetShopShipsByShopId(int shopId);

        /// <summary>
        /// 根据物流公司标识获取物流公司实体
        /// </summary>
        /// <param name="shopShipId">物流公司标识</param>
        /// <returns>物流公司实体</returns>
        Sys_shopShip GetShopShipById(int shopShipId);

        /// <summary>
        /// 获取图片类目
        /// </summary>
        /// <param name="pictureCategoryId">图片类目标识</param>
        /// <returns>图片类目</returns>
        Sys_pictureCategory GetPictureCategory(int pictureCategoryId);

        /// <summary>
        /// 获取图片类目列表
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>图片类目集合</returns>
        IList<Sys_pictureCategory> GetPictureCategoryList(int shopId);

        /// <summary>
        /// 获取当前程序数据中的网店集合
        /// </summary>
        /// <returns>网店集合</returns>
        IList<BeanWithImg> GetShopBeanImgs();

        /// <summary>
        /// 根据系统集合创建新的网店
        /// </summary>
        /// <param name="sysIds">系统标识集合</param>
        /// <returns>回值：true表示成功新增了网店，false表示取消了本操作</returns>
        bool AddNewShopBySys(params int[] sysIds);

        /// <summary>
        /// 根据系统集合获取网店主要资料集合
        /// </summary>
        /// <param name="sysIds"></param>
        /// <returns></returns>
        IList<Sys_shop> GetShopsBySys(params int[] sysIds);

        /// <summary>
        /// 获取当前程序数据中的网店集合
        /// </summary>
        /// <returns>网店集合</returns>
        IList<BeanWithImg> GetShopBeanImgsBySys(params int[] sysIds);

        /// <summary>
        /// 获取网店品牌列表
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>品牌集合</returns>
        IList<Cp_Brand> GetBrandList(int shopId);

        /// <summary>
        /// 获取网店售后服务物流公司列表
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>售后服务物流公司集合</returns>
        IList<Sys_ShopAfterSaleShip> GetAfterSaleShipList(int shopId);

        /// <summary>
        /// 刷新网店基础数据
        /// </summary>
        /// <param name="shopId">网店标识</param>
        void RefreshShopBaseData(int shopId);

        /// <summary>
        /// 刷新商家分类尺码与系统尺码对照表
        /// </summary>
        /// <param name="shopId">网店标识</param>
        void RefreshSizeMapping(int shopId);

        /// <summary>
        /// 刷新网店物流公司列表
        /// </summary>
        /// <param name="shopId">网店标识</param>
        void RefreshShopShip(int shopId);

        /// <summary>
        /// 刷新网店类目列表，也刷新公有类目
        /// </summary>
        /// <param name="shopId">网店标识</param>
        void RefreshShopSort(int shopId);

        /// <summary>
        /// 刷新图片类目
        /// </summary>
        /// <param name="shopId">网店标识</param>
        void RefreshPictureCategory(int shopId);

        /// <summary>
        /// 刷新网络授权码
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>true表示刷新授权码成功，false表示刷新授权码失败</returns>
        bool RefreshTaobaoSession(int shopId);

        /// <summary>
        /// 根据网店标识获取尺码对应表模板集合
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <returns>尺码对应表集合</returns>
        IList<Sys_sizeMappingTemplate> GetSizeMappingTemplateList(int shopId);

        /// <summary>
        /// 根据尺码对应表模板标识获取尺码对应表模板
        /// </summary>
        /// <param name="id">尺码对应表模板标识</param>
        /// <returns>尺码对应表实体</returns>
        Sys_sizeMappingTemplate GetSizeMappingTemplateById(int id);

        /// <summary>
        /// 根据网店标识和模板标识获取尺码对应表模板
        /// </summary>
        /// <param name="shopId">网店标识</param>
        /// <param name="templateId">尺码对应表模板标识</param>
        /// <returns>尺码对应表实体</returns>
        Sys_sizeMappingTemplate GetSizeMappingTemplateByShopIdAndTempId(int shopId, int templateId);

        /// <summary>
        /// 新增日志
        /// </summary>
        /// <param name="sysSysLog">日志实体</param>
        void AddNewLog(Sys_sysLog sysSysLog);

        /// <summary>
        /// 刷新拼多多shop实体的数据，包括拼多多网店主要资料和物流公司
        /// </summary>
        /// <param name="shop">网店实体</param>
        /// <returns>true表示刷新成功，false表示刷新失败</returns>
        bool RefreshPDDShop(Sys_shop shop);

        /// <summary>
        /// 插入或修改网店
        /// </summary>
        /// <param name="shop">网店实体</param>
        void InsertOrUpdateShop(Sys_shop shop);
    }
}
