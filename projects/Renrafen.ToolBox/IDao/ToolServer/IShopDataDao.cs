/*
 * Declares data access for shops and their per-shop data: categories, ship-from places, after-sale
 * ship entries, brands, picture categories, size-mapping templates and book sales catalogs, plus a
 * log write. Reads are keyed by shop id or by a row id. Each bulk Save method takes a whole list
 * together with the shopId it belongs to.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IDao.ToolServer
{
    internal interface IShopDataDao : IDaoBase
    {
        IList<Sys_shop> GetShopsBySysId(int sysId);

        IList<Sys_shop> GetShops();

        void InsertOrUpdateShop(Sys_shop shop);

        Sys_shop GetShopById(int shopId);

        //根据店铺获取店铺类目
        IList<Sys_shopSort> GetShopSortsByShopId(int shopId);

        /// <summary>
        /// Filters a shop's sorts by parentSortId, so a caller can walk the tree one parent at a
        /// time.
        /// </summary>
        IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId);

        //保存用户类目到系统类目
        void SaveUserSortToSysSort(IList<User_sort> userSortList);



        Sys_shopSort GetShopSortById(int shopSortId);

        //根据店铺获取发货地
        IList<Sys_shopShip> GetShopShipsByShopId(int shopId);

        #region 获取店铺品牌
        IList<Cp_Brand> GetBrandList(int shopId);
        #endregion

        IList<Sys_ShopAfterSaleShip> GetAfterSaleShipList(int shopId);

        //根据ID获取发货地
        Sys_shopShip GetShopShipById(int shopShipId);

        Sys_pictureCategory GetPictureCategory(int pictureCategoryId);

        IList<Sys_pictureCategory> GetPictureCategoryList(int shopId);

        void SavePictureCategory(IList<Sys_pictureCategory> listPicDirectory,int shopId);

        void SaveBrand(IList<Cp_Brand> listBrand, int shopId);

        void SaveBookSalescatalog(IList<Sn_bookSalescatalog> listBookSalescatalog, int shopId);

        void UpdateShopInfo(Sys_shop shop);

        void SaveSizeMappingTemplate(IList<Sys_sizeMappingTemplate> listSizeMappingTemplate,int shopId);

        void SaveShopAfterSaleShip(IList<Sys_ShopAfterSaleShip> listShopAfterSaleShip,int shopId);

        void SaveShopShip(IList<Sys_shopShip> listShopShip,int shopId);

        void SaveShopSort(IList<Sys_shopSort> listShopSort, int shopId);

        void SaveUserSort(IList<User_sort> listUserShop, int shopId);

        IList<Sys_sizeMappingTemplate> GetSizeMappingTemplateList(int shopId);

        Sys_sizeMappingTemplate GetSizeMappingTemplateById(int id);

        /// <summary>
        /// Looks up by shop and template id together, unlike GetSizeMappingTemplateById, which
        /// takes one id.
        /// </summary>
        Sys_sizeMappingTemplate GetSizeMappingTemplateByShopIdAndTempId(int shopId,int templateId);

        void AddNewLog(Sys_sysLog sysSysLog);
    }
}
