// Renrafen.Tool.ComModule.Download.Dao: the daos of the Taobao and Paipai detail downloads (IDownloadDetailTaobaoDao, which the JD detail download uses too, and IDownloadDetailPaipaiDao), which no part holds: a downloaded item is saved as the 1688 download saves its items, with its shop categories; the items waiting for download as that dao keeps them.
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Download.IDao;
using Renrafen.Tool.ComModule.Download.ViewEntity;

namespace Renrafen.Tool.ComModule.Download.Dao
{
    /// <summary>
    /// 淘宝（及京东）商品详情的保存
    /// </summary>
    public class DownloadDetailTaobaoDao : DownloadDetailIxvonexDao, IDownloadDetailTaobaoDao
    {
        public void SaveItemDetail(ItemDetailTaobaoViewEntity itemDetailTaobaoViewEntity)
        {
            ItemDetailTaobaoViewEntity e = itemDetailTaobaoViewEntity;
            if (e == null || e.SpItem == null)
            {
                return;
            }
            SaveDownloadResult(e.SpItem, e.SpSysSort, e.SpItemContent, e.SpPicturesList, e.SpPropertyList, e.SpSellPropertyList);
            if (e.SpItem.Id > 0 && e.SpShopSortList != null)
            {
                foreach (Sp_shopSort shopSort in e.SpShopSortList)
                {
                    shopSort.Itemid = e.SpItem.Id;
                    shopSort.Modifytime = DateTime.Now;
                    Session.Insert(shopSort);
                }
            }
        }
    }

    /// <summary>
    /// 拍拍商品详情的保存：商品各表及其自定义属性（名称、值）
    /// </summary>
    public class DownloadDetailPaipaiDao : DownloadDetailTaobaoDao, IDownloadDetailPaipaiDao
    {
        public void SaveItemDetail(ItemDetailPaipaiViewEntity itemDetailPaipaiViewEntity, Dictionary<string, string> dic)
        {
            SaveItemDetail(itemDetailPaipaiViewEntity);
            if (itemDetailPaipaiViewEntity == null || itemDetailPaipaiViewEntity.SpItem == null || itemDetailPaipaiViewEntity.SpItem.Id <= 0 || dic == null)
            {
                return;
            }
            foreach (KeyValuePair<string, string> property in dic)
            {
                Session.Insert(new Sp_customPropertyValue { Itemid = itemDetailPaipaiViewEntity.SpItem.Id, Custompropertyname = property.Key, Custompropertyvalue = property.Value, Modifytime = DateTime.Now });
            }
        }
    }
}
