/*
 * Reads item-package data for export from the tool database selected by ToolCode through the
 * inherited Session property. The list queries join sp_item with its sort, content and wireless
 * description tables, turn rows into Sp_item entities, filter them by id when a list is given, and
 * copy each into a ProductItem. Single-item helpers read pictures, properties, sell properties,
 * food-safety and linked records. Category keys and system properties come from
 * ToolServer.ProductData instead of Session. UpdateItemContent is the one method that writes.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using Renrafen.Tool.ComModule.Export.IDao;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;

namespace Renrafen.Tool.ComModule.Export.Dao
{
    /// <summary>
    /// 导出宝贝包到淘宝数据访问类
    /// </summary>
    public class ExportPackageDao : CommonBaseDao, IExportPackageDao
    {
        /// <summary>
        /// 修改宝贝描述
        /// </summary>
        /// <param name="itemId">宝贝主键</param>
        /// <param name="itemContent">html描述</param>
        public void UpdateItemContent(int itemId, string itemContent)
        {
            try
            {
                // The entity is new, with only Content and Modifydate assigned, and the where
                // clause picks the rows to update by itemId.
                Sp_itemContent itemContentInfo = new Sp_itemContent();
                itemContentInfo.Content = itemContent;
                itemContentInfo.Modifydate = DateTime.Now;
                this.Session.UpdateByWhere(itemContentInfo, "itemId={0}", itemId);
            }
            catch (System.Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 获得宝贝包信息，从宝贝发布包表取
        /// </summary>
        /// <param name="sysId">所属官方账户</param>
        /// <param name="renrafenUserName">用户账户</param>
        /// <returns>产品包信息列表</returns>
        public List<ProductItem> GetProductList(int sysId, string renrafenUserName)
        {
            // The Session is read once into a local because every read of this.Session creates a
            // new one.
            Session session = this.Session;
            List<ProductItem> list = new List<ProductItem>();
            // The aliases newsysSortId, content and wireless_desc must match the names that
            // GetProductItemList reads from EntityCustom. Both joins are left joins, so an item
            // without a sort or content row still appears with empty values. An item with several
            // matching sort or content rows appears once per combination. Only rows with del=0 for
            // this sysId are read, sorted by showurl.
            string sql = "select p.*,s.sysSortId as newsysSortId,c.content,c.wireless_desc from sp_item p left join sp_sysSort s on s.itemId=p.id left join sp_itemContent c on p.id=c.itemId where p.del=0 and p.sysId={0} order by p.showurl asc";
            DataTable dtProduct = session.GetDataTable(sql, sysId);
            IList<Sp_item> productList = Sp_item.TransDataTableToEntityList(dtProduct);
            list = this.GetProductItemList(productList);
            return list;
        }
        /// <summary>
        /// 获得宝贝包信息，从宝贝发布包表取
        /// </summary>
        /// <param name="sysId">所属官方账户</param>
        /// <param name="renrafenUserName">用户账户</param>
        /// <param name="itemsIdList">宝贝id列表，批量导出用</param>
        /// <returns>产品包信息列表</returns>
        public List<ProductItem> GetProductList(int sysId, string renrafenUserName, IList<int> itemsIdList)
        {
            Session session = this.Session;
            List<ProductItem> list = new List<ProductItem>();
            // This overload reads the content table's wirelessdesc column and renames it
            // wireless_desc, so the mapper finds it under the same key as in the other overload.
            string sql = "select p.*,s.sysSortId as newsysSortId,c.content,c.wirelessdesc as wireless_desc from sp_item p left join sp_sysSort s on s.itemId=p.id left join sp_itemContent c on p.id=c.itemId  where p.del=0 and p.sysId={0} order by p.showurl asc";
            DataTable dtProduct = session.GetDataTable(sql, sysId);
            IList<Sp_item> productList = Sp_item.TransDataTableToEntityList(dtProduct);
            IList<Sp_item> listItem = new List<Sp_item>();
            // Each id in itemsIdList is checked against each loaded item. Result order follows the
            // showurl order of the query, not the order of itemsIdList. Example: items loaded as
            // ids 7, 3, 9 with itemsIdList 9, 3 give 3 then 9. An id listed twice adds its item
            // twice. An id with no matching row adds nothing.
            for (int i = 0; i < productList.Count; i++)
            {
                for (int j = 0; j < itemsIdList.Count; j++)
                {
                    if (productList[i].Id == itemsIdList[j])
                    {
                        listItem.Add(productList[i]);
                    }
                }
            }
            list = this.GetProductItemList(listItem);
            return list;
        }
        /// <summary>
        /// 获得宝贝包信息，从宝贝发布包表取
        /// </summary>
        /// <param name="sysId">所属官方账户</param>
        /// <param name="renrafenUserName">用户账户</param>
        /// <param name="itemsIdList">宝贝id列表，批量导出用</param>
        /// <returns>产品包信息列表</returns>
        public List<ProductItem> GetWirelessProductList(int sysId, string renrafenUserName, IList<int> itemsIdList)
        {
            Session session = this.Session;
            List<ProductItem> list = new List<ProductItem>();
            // The wireless description comes from sp_wirelessDesc, which is joined through
            // c.itemId. An item with no sp_itemContent row therefore also gets no wireless
            // description.
            string sql = "select p.*,s.sysSortId as newsysSortId,c.content,d.wireless_desc from sp_item p left join sp_sysSort s on s.itemId=p.id left join sp_itemContent c on p.id=c.itemId left join sp_wirelessDesc d on c.itemId=d.itemId where p.del=0 and p.sysId={0} order by p.showurl asc";
            DataTable dtProduct = session.GetDataTable(sql, sysId);
            IList<Sp_item> productList = Sp_item.TransDataTableToEntityList(dtProduct);
            IList<Sp_item> listItem = new List<Sp_item>();
            for (int i = 0; i < productList.Count; i++)
            {
                for (int j = 0; j < itemsIdList.Count; j++)
                {
                    if (productList[i].Id == itemsIdList[j])
                    {
                        listItem.Add(productList[i]);
                    }
                }
            }
            // The wireless mapper differs from GetProductItemList: it fills ActualShipTpl and
            // leaves BarCode unset.
            list = this.GetWirelessProductItemList(listItem);
            return list;
        }
        /// <summary>
        /// 获得无线宝贝信息
        /// </summary>
        private List<ProductItem> GetWirelessProductItemList(IList<Sp_item> listItem)
        {
            List<ProductItem> list = new List<ProductItem>();
            for (int i = 0; i < listItem.Count; i++)
            {
                Sp_item item = listItem[i];
                ProductItem productItem = new ProductItem();
                // These three values are not sp_item columns. They come from the extra columns of
                // the query, kept in EntityCustom under the SQL aliases. Renaming an alias in the
                // query without changing it here leaves these fields empty.
                productItem.Content = item.EntityCustom.GetString("content");
                productItem.SysSortId = item.EntityCustom.GetInt("newsysSortId");
                productItem.Wirelessdesc = item.EntityCustom.GetString("wireless_desc");
                productItem.City = item.City;
                productItem.CityName = item.Cityname;
                productItem.Code = item.Code;
                productItem.CrtDate = item.Crtdate;
                productItem.SellType = item.Selltype;
                productItem.SellTypeName = item.Selltypename;
                productItem.ShipEMS = item.Shipems;
                productItem.ShipFast = item.Shipfast;
                productItem.ShipSlow = item.Shipslow;
                productItem.ShipTplId = item.Shiptplid;
                productItem.ShipWay = item.Shipway;
                productItem.ShipWayName = item.Shipwayname;
                productItem.ShopId = item.Shopid;
                productItem.ShopSortIds = item.Shopsortids;
                productItem.ShopSortNames = item.Shopsortnames;
                productItem.ShowUrl = item.Showurl;
                // The Sszgusername column supplies RenrafenUserName.
                productItem.RenrafenUserName = item.Sszgusername;
                productItem.State = item.State;
                productItem.SynchState = item.Synchstate;
                productItem.SysId = item.Sysid;
                productItem.Del = item.Del;
                productItem.DetailUrl = item.Detailurl;
                productItem.Discount = item.Discount;
                productItem.Id = item.Id;
                productItem.IsAutoPub = item.Isautopub;
                productItem.IsRepair = item.Isrepair;
                productItem.IsReturn = item.Isreturn;
                productItem.IsRmd = item.Isrmd;
                productItem.IsTicket = item.Isticket;
                productItem.IsVirtual = item.Isvirtual;
                productItem.KcItemId = item.Kcitemid;
                productItem.KcItemName = item.Kcitemname;
                productItem.LimitNums = item.Limitnums;
                productItem.ModifyDate = item.Modifydate;
                productItem.Name = item.Name;
                productItem.NewOrOld = item.Neworold;
                productItem.Nums = item.Nums;
                productItem.OnlineKey = item.Onlinekey;
                productItem.OnSell = item.Onsell;
                productItem.OnSellDate = item.Onselldate;
                productItem.OnSellHour = item.Onsellhour;
                productItem.OnSellMin = item.Onsellmin;
                productItem.OperateTypes = item.Operatetypes;
                productItem.PayType = item.Paytype;
                productItem.Photo = item.Photo;
                productItem.PhotoModified = item.Photomodified;
                productItem.Price = item.Price;
                productItem.PriceRise = item.Pricerise;
                productItem.Province = item.Province;
                productItem.ProvinceName = item.Provincename;
                productItem.RepairName = item.Repairname;
                productItem.TicketName = item.Ticketname;
                productItem.UseShipTpl = item.Useshiptpl;
                productItem.validDate = item.Validdate;
                // Substock and Weight are converted to strings because ProductItem keeps them as
                // text.
                productItem.SubStock = DataConvert.ToString(item.Substock);
                productItem.ItemSize = item.Size;
                productItem.ItemWeight = DataConvert.ToString(item.Weight);
                productItem.SellPoint = item.SellPoint;
                // ActualShipTpl holds the same template id as ShipTplId, converted to a string.
                productItem.ActualShipTpl = DataConvert.ToString(item.Shiptplid);
                list.Add(productItem);
            }
            return list;
        }
        /// <summary>
        /// 获得产品基本信息
        /// </summary>
        private List<ProductItem> GetProductItemList(IList<Sp_item> listItem)
        {
            List<ProductItem> list = new List<ProductItem>();
            for (int i = 0; i < listItem.Count; i++)
            {
                Sp_item item = listItem[i];
                ProductItem productItem = new ProductItem();
                // Same keys as the wireless mapper, so these values depend on the aliases in both
                // GetProductList queries.
                productItem.Content = item.EntityCustom.GetString("content");
                productItem.SysSortId = item.EntityCustom.GetInt("newsysSortId");
                productItem.Wirelessdesc = item.EntityCustom.GetString("wireless_desc");
                productItem.City = item.City;
                productItem.CityName = item.Cityname;
                productItem.Code = item.Code;
                productItem.CrtDate = item.Crtdate;
                productItem.SellType = item.Selltype;
                productItem.SellTypeName = item.Selltypename;
                productItem.ShipEMS = item.Shipems;
                productItem.ShipFast = item.Shipfast;
                productItem.ShipSlow = item.Shipslow;
                productItem.ShipTplId = item.Shiptplid;
                productItem.ShipWay = item.Shipway;
                productItem.ShipWayName = item.Shipwayname;
                productItem.ShopId = item.Shopid;
                productItem.ShopSortIds = item.Shopsortids;
                productItem.ShopSortNames = item.Shopsortnames;
                productItem.ShowUrl = item.Showurl;
                productItem.RenrafenUserName = item.Sszgusername;
                productItem.State = item.State;
                productItem.SynchState = item.Synchstate;
                productItem.SysId = item.Sysid;
                productItem.Del = item.Del;
                productItem.DetailUrl = item.Detailurl;
                productItem.Discount = item.Discount;
                productItem.Id = item.Id;
                productItem.IsAutoPub = item.Isautopub;
                productItem.IsRepair = item.Isrepair;
                productItem.IsReturn = item.Isreturn;
                productItem.IsRmd = item.Isrmd;
                productItem.IsTicket = item.Isticket;
                productItem.IsVirtual = item.Isvirtual;
                productItem.KcItemId = item.Kcitemid;
                productItem.KcItemName = item.Kcitemname;
                productItem.LimitNums = item.Limitnums;
                productItem.ModifyDate = item.Modifydate;
                productItem.Name = item.Name;
                productItem.NewOrOld = item.Neworold;
                productItem.Nums = item.Nums;
                productItem.OnlineKey = item.Onlinekey;
                productItem.OnSell = item.Onsell;
                productItem.OnSellDate = item.Onselldate;
                productItem.OnSellHour = item.Onsellhour;
                productItem.OnSellMin = item.Onsellmin;
                productItem.OperateTypes = item.Operatetypes;
                productItem.PayType = item.Paytype;
                productItem.Photo = item.Photo;
                productItem.PhotoModified = item.Photomodified;
                productItem.Price = item.Price;
                productItem.PriceRise = item.Pricerise;
                productItem.Province = item.Province;
                productItem.ProvinceName = item.Provincename;
                productItem.RepairName = item.Repairname;
                productItem.TicketName = item.Ticketname;
                productItem.UseShipTpl = item.Useshiptpl;
                productItem.validDate = item.Validdate;
                productItem.SubStock = DataConvert.ToString(item.Substock);
                productItem.ItemSize = item.Size;
                productItem.ItemWeight = DataConvert.ToString(item.Weight);
                // BarCode is copied only by this mapper.
                productItem.BarCode = item.Barcode;
                productItem.SellPoint = item.SellPoint;
                list.Add(productItem);
            }
            return list;
        }
        /// <summary>
        /// 根据淘宝类目Id获得淘宝类目的key
        /// </summary>
        public string GetSortKeyBySortId(int sysId, int sysSortId)
        {
            string strSortKey = string.Empty;
            Sys_sysSort sysSort = new Sys_sysSort();
            // The category is looked up by id through ToolServer.ProductData, not through this
            // tool's Session, so sysId does not affect the result.
            sysSort = ToolServer.ProductData.GetSortById(sysSortId);
            // A missing category gives an empty string rather than null, so callers can test with
            // string.IsNullOrEmpty.
            if (sysSort == null)
            {
                return string.Empty;
            }
            else
            {
                return strSortKey = sysSort.Keys;
            }
        }
        /// <summary>
        /// 读取宝贝的图片
        /// </summary>
        public IList<Sp_pictures> GetPhotos(int itemId)
        {
            // Pictures come back sorted by picIndex, so the first entry is the lowest index.
            return this.Session.GetEntityListByWhere<Sp_pictures>("itemid={0} order by picIndex asc", itemId);
        }
        /// <summary>
        /// 读取该宝贝的自定义属性
        /// </summary>
        public IList<Sp_property> GetPropertyByPrdIdAndSysId(int itemId, int sysId)
        {
            // Both itemId and sysId must match, so properties stored under another account are
            // left out.
            return this.Session.GetEntityListByWhere<Sp_property>("itemId={0} and sysId={1}", itemId, sysId);
        }
        /// <summary>
        /// 获得宝贝销售属性
        /// </summary>
        /// <param name="itemId">宝贝主键</param>
        /// <param name="sysId">所属官方账户id</param>
        public IList<Sp_sellProperty> GetSellProperty(int itemId, int sysId)
        {
            // Sell properties are filtered the same way as GetPropertyByPrdIdAndSysId: by item and
            // by account.
            return this.Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0} and sysId={1}", itemId, sysId);
        }
        public IList<Sp_property> GetPropertyByItemIdAndPropertyId(int itemId, int propertyId)
        {
            // Only the rows of one property of one item are returned. The account is not checked
            // here.
            return this.Session.GetEntityListByWhere<Sp_property>("itemId={0} and propertyId={1}", itemId, propertyId);
        }
        public IList<Sp_property> GetPropertyListByItemId(int itemId)
        {
            IList<Sp_property> list = this.Session.GetEntityListByWhere<Sp_property>("itemId={0}", itemId);
            // A null result from the query becomes an empty list, so the loop and callers never
            // see null.
            if (list == null)
            {
                list = new List<Sp_property>();
            }
            foreach (Sp_property item in list)
            {
                // Each row gets its system property definition from ToolServer.ProductData by
                // Propertyid. That is one lookup per row.
                item.SysProperty = ToolServer.ProductData.GetPropertyById(item.Propertyid);
            }
            return list;
        }
        /// <summary>
        /// 获得属性的所有上级
        /// </summary>
        public IList<Sys_sysProperty> GetPropertyAllTopLevelProperty(string propertyId)
        {
            // Results run from the given property upward, and the given property itself comes
            // first. Example: property 5 with Parentid 3, and property 3 with Parentid 0, gives
            // [5, 3].
            IList<Sys_sysProperty> list = new List<Sys_sysProperty>();
            while (true)
            {
                // The lookup fetches the property with this id, not its parent. On the first pass
                // that is the starting property.
                Sys_sysProperty parentProperty = this.GetParentPropertyEntity(propertyId);
                if (parentProperty != null)
                {
                    list.Add(parentProperty);
                    // A Parentid of 0 marks the top level. The top property is added before the
                    // loop stops.
                    if (parentProperty.Parentid == 0)
                    {
                        break;
                    }
                    else
                    {
                        // The next pass fetches the parent. The id is converted to a string
                        // because GetParentPropertyEntity takes a string.
                        propertyId = DataConvert.ToString(parentProperty.Parentid);
                    }
                }
                else
                {
                    // A missing property ends the walk. The list keeps what was found so far and
                    // may be empty.
                    break;
                }
            }
            return list;
        }
        /// <summary>
        /// 获得父级属性
        /// </summary>
        private Sys_sysProperty GetParentPropertyEntity(string propertyId)
        {
            // The string id is converted back to an int for
            // ToolServer.ProductData.GetPropertyById.
            return ToolServer.ProductData.GetPropertyById(DataConvert.ToInt(propertyId));
        }
        /// <summary>
        /// 读取一条食品安全信息
        /// </summary>
        public Sp_foodSecurity GetFoodSecurityByItemId(string id)
        {
            // Only the first matching row is returned, even if several rows share the itemId.
            return this.Session.GetFristEntityByWhere<Sp_foodSecurity>("itemId={0}", id);
        }
        /// <summary>
        ///  获得宝贝关联的阿里巴巴信息
        /// </summary>
        public Sp_ixvonexItem GetSpIxvonexItemByItemId(string itemId)
        {
            // As with food security, only the first row for the item is returned.
            return this.Session.GetFristEntityByWhere<Sp_ixvonexItem>("itemId={0}", itemId);
        }
        public IList<Sp_customPropertyValue> GetSpCustomPropertyValueList(int itemId, int sysId)
        {
            // Custom property values are filtered by both item and account, like the other
            // per-account property reads.
            return this.Session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0} and sysId={1}", itemId, sysId);
        }
    }
}
