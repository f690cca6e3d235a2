/*
 * Internal data-access contract for an item's sub-pictures, SKU pictures, the item itself, its
 * Sp_jdItem row and its description content, each loaded by item id. It also builds a ProductItem
 * list from a user name and a list of item ids. Most getters are paired with an update method that
 * saves the edited entity back.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ShowItemList.IDao
{
    internal interface IPictureWaterMarkDao : ICommonDaoBase
    {
        //产品子图
        IList<Sp_pictures> GetSpPictureListByItemId(int itemId);
        // 宝贝SKU
        IList<Sp_jdSkuPic> GetSpjdSkuPicListByItemId(int itemId);
        void UpdateSpJdSkuPic(Sp_jdSkuPic spJdSkuPic);
        void UpdateSpPicture(Sp_pictures ent);

        /// <summary>
        /// 根据临时表ID 获取临时表数据
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        Sp_item GetSpItemById(int itemId);
        Sp_jdItem GetSpJdItemByItemId(int itemId);
        void UpdateSpJdItem(Sp_jdItem spjdItem);
        void UpdateSpItem(Sp_item spItem);
        List<ProductItem> GetProductList(string renrafenUserName, List<int> itemsIdList); 
        //宝贝描述
        Sp_itemContent GetSpItemContentByItemId(int itemId);

        void UpdateSpItemContent(Sp_itemContent spItemContent);

       
    }
}
