/*
 * Reads and updates item, picture, JD SKU picture, JD item and item-content records by item id
 * through the base class's Session. Every member reads Session anew, so each call gets its own
 * session, and ToolCode must be set before any call. GetProductList builds an id list for an IN
 * clause and loads matching rows that are not marked deleted, ordered by showurl. It then hands
 * them to GetProductItemList, which copies them field by field into ProductItem objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using System.Data;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.IDao;

namespace Renrafen.Tool.ComModule.ShowItemList.Dao
{
    /// <summary>
    /// 图片水印业务处理Dao
    /// </summary>
    class PictureWaterMarkDao:CommonBaseDao,IPictureWaterMarkDao
    {
        #region IPictureWaterMarkDao 成员

        public IList<Sp_pictures> GetSpPictureListByItemId(int itemId)
        {
            // Returns all picture rows whose itemid matches, not just one.
            return Session.GetEntityListByWhere<Sp_pictures>("itemid={0}", itemId);
        }

       

        public IList<Sp_jdSkuPic> GetSpjdSkuPicListByItemId(int itemId)
        {
            // Returns every JD SKU picture row for the item; callers change these and write them
            // back through UpdateSpJdSkuPic.
            return Session.GetEntityListByWhere<Sp_jdSkuPic>("itemId={0}",itemId);
        }

        public void UpdateSpJdSkuPic(Sp_jdSkuPic spJdSkuPic)
        {
            // The update is matched on the entity's key, so the key fields must still hold the
            // values that were loaded.
            Session.UpdateByKey<Sp_jdSkuPic>(spJdSkuPic);
        }

        public void UpdateSpPicture(Sp_pictures ent)
        {
            Session.UpdateByKey<Sp_pictures>(ent);
        }

        public Sp_jdItem GetSpJdItemByItemId(int itemId)
        {
            // Only the first matching JD item row is returned; what comes back when none matches
            // is up to the session method.
            return Session.GetFristEntityByWhere<Sp_jdItem>("itemId={0}", itemId);
        }

        public void UpdateSpJdItem(Sp_jdItem spjdItem)
        {
            Session.UpdateByKey<Sp_jdItem>(spjdItem);
        }

        public Sp_item GetSpItemById(int itemId)
        {
            // Only the id, photo, onlinekey and sysId columns are requested for this item.
            return Session.GetEntityByKey<Sp_item>(itemId,new string[]{"id","photo","onlinekey","sysId"});
        }

        public void UpdateSpItem(Sp_item spItem)
        {
            Session.UpdateByKey<Sp_item>(spItem);
        }

        public List<ProductItem> GetProductList(string renrafenUserName,List<int> itemsIdList)
        {
            // Reading Session here comes before the empty-list check, so ToolCode must be set even
            // when the id list is empty.
            Session session = Session;
            // A null or empty id list returns an empty list without running a query.
            if (itemsIdList == null || itemsIdList.Count <= 0) return new List<ProductItem>();

            // Ids are joined with a trailing comma, e.g. ids 3 and 7 give "3,7,", which TrimEnd
            // later turns into "3,7" for the IN clause.
            string where = string.Empty;
            foreach (int itemId in itemsIdList)
            {
                where = where + itemId.ToString() + ",";
            }

            List<ProductItem> list = new List<ProductItem>();
            // The left join keeps items that have no content row; for those the content column is
            // null. Only rows with del=0 are returned, ordered by showurl ascending.
            string strSql = "select p.*,c.content from sp_item p left join sp_itemContent c on p.id=c.itemId where p.del=0 and p.id in (" + where.TrimEnd(',') + ") order by p.showurl asc";
            DataTable objTable = session.GetDataTable(strSql, null);
            // The content column has no typed property on Sp_item, so it travels in the entity's
            // custom values and is read back in GetProductItemList.
            IList<Sp_item> objectList = Sp_item.TransDataTableToEntityList(objTable);
            list = GetProductItemList(objectList);
            return list;
        }

        /// <summary>
        /// Builds one ProductItem per entity in the same order as the input, so the showurl
        /// ordering from the query is kept.
        /// </summary>
        private List<ProductItem> GetProductItemList(IList<Sp_item> listItem)
        {
            List<ProductItem> list = new List<ProductItem>();
            for (int i = 0; i < listItem.Count; i++)
            {
                Sp_item entItem = listItem[i];
                ProductItem item = new ProductItem();
                // Content and sysSortId are read by column name from the custom values rather than
                // from typed properties.
                item.Content = entItem.EntityCustom.GetString("content");
                item.SysSortId = entItem.EntityCustom.GetInt("sysSortId");
                item.City = entItem.City;
                item.CityName = entItem.Cityname;
                item.Code = entItem.Code;
                item.CrtDate = entItem.Crtdate;
                item.SellType = entItem.Selltype;
                item.SellTypeName = entItem.Selltypename;
                item.ShipEMS = entItem.Shipems;
                item.ShipFast = entItem.Shipfast;
                item.ShipSlow = entItem.Shipslow;
                item.ShipTplId = entItem.Shiptplid;
                item.ShipWay = entItem.Shipway;
                item.ShipWayName = entItem.Shipwayname;
                item.ShopId = entItem.Shopid;
                item.ShopSortIds = entItem.Shopsortids;
                item.ShopSortNames = entItem.Shopsortnames;
                item.ShowUrl = entItem.Showurl;
                item.RenrafenUserName = entItem.Sszgusername;
                item.State = entItem.State;
                item.SynchState = entItem.Synchstate;
                item.SysId = entItem.Sysid;
                item.Del = entItem.Del;
                item.DetailUrl = entItem.Detailurl;
                item.Discount = entItem.Discount;
                item.Id = entItem.Id;
                item.IsAutoPub = entItem.Isautopub;
                item.IsRepair = entItem.Isrepair;
                item.IsReturn = entItem.Isreturn;
                item.IsRmd = entItem.Isrmd;
                item.IsTicket = entItem.Isticket;
                item.IsVirtual = entItem.Isvirtual;
                item.KcItemId = entItem.Kcitemid;
                item.KcItemName = entItem.Kcitemname;
                item.LimitNums = entItem.Limitnums;
                item.ModifyDate = entItem.Modifydate;
                item.Name = entItem.Name;
                item.NewOrOld = entItem.Neworold;
                item.Nums = entItem.Nums;
                item.OnlineKey = entItem.Onlinekey;
                item.OnSell = entItem.Onsell;
                item.OnSellDate = entItem.Onselldate;
                item.OnSellHour = entItem.Onsellhour;
                item.OnSellMin = entItem.Onsellmin;
                item.OperateTypes = entItem.Operatetypes;
                item.PayType = entItem.Paytype;
                item.Photo = entItem.Photo;
                item.PhotoModified = entItem.Photomodified;
                item.Price = entItem.Price;
                item.PriceRise = entItem.Pricerise;
                item.Province = entItem.Province;
                item.ProvinceName = entItem.Provincename;
                item.RepairName = entItem.Repairname;
                item.TicketName = entItem.Ticketname;
                item.UseShipTpl = entItem.Useshiptpl;
                item.validDate = entItem.Validdate;
                // Substock and weight are converted to strings with DataConvert.ToString, while
                // size is copied unchanged into ItemSize.
                item.SubStock = DataConvert.ToString(entItem.Substock);
                item.ItemSize = entItem.Size;
                item.ItemWeight = DataConvert.ToString(entItem.Weight);
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// 通过宝贝itemId返回对应的详情
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_itemContent GetSpItemContentByItemId(int itemId)
        {
            // Only the first content row for the item is returned, even if several match.
            Sp_itemContent entItemContnet=Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
            return entItemContnet;
        }
        /// <summary>
        /// 更新详细购物描述
        /// </summary>
        /// <param name="spItemContent"></param>
        public void UpdateSpItemContent(Sp_itemContent spItemContent)
        {
            // Writes the changed description back by key; the entity should come from
            // GetSpItemContentByItemId so its key is set.
            Session.UpdateByKey<Sp_itemContent>(spItemContent);
        }
        #endregion
    }
}
