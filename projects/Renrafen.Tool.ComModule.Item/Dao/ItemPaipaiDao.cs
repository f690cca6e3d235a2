// Renrafen.Tool.ComModule.Item.Dao.ItemPaipaiDao: the Paipai item dao that DaoRegister names (IItemPaipaiDao), which no part holds; a Paipai item lives in the Tmall item's tables plus its custom properties (sp_customProperty, sp_customPropertyValue).
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IDao;
using Renrafen.Tool.ComModule.Item.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace Renrafen.Tool.ComModule.Item.Dao
{
    /// <summary>
    /// 拍拍商品Dao（天猫商品各表及自定义属性）
    /// </summary>
    class ItemPaipaiDao : ItemTmallDao, IItemPaipaiDao
    {
        string IItemPaipaiDao.GetContent(int itemId)
        {
            Sp_itemContent content = GetContent(itemId);
            return content == null ? null : content.Content;
        }

        public IList<Sp_customPropertyValue> GetSpCustomPropertyValueList(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0}", itemId);
        }

        public Sp_customProperty GetCustomPropertyForAllowPic(int itemId)
        {
            return Session.GetFristEntityByWhere<Sp_customProperty>("itemId={0} and allowPic=1", itemId);
        }

        public int CreateTestItem(ItemPaipaiTablesInfo info)
        {
            int itemId = base.CreateTestItem(ToTablesInfo(info));
            SaveCustomProperties(info, itemId);
            return itemId;
        }

        public new void DeleteTestItem(int testItemId)
        {
            base.DeleteTestItem(testItemId);
            DeleteCustomProperties(testItemId);
        }

        public void UpdateItem(ItemPaipaiTablesInfo info, int itemId)
        {
            base.UpdateItem(ToTablesInfo(info), itemId);
            if (info != null && itemId > 0)
            {
                DeleteCustomProperties(itemId);
                SaveCustomProperties(info, itemId);
            }
        }

        public string GetColorValueId(int itemId, string propertyValueName)
        {
            Sp_customPropertyValue value = Session.GetFristEntityByWhere<Sp_customPropertyValue>("itemId={0} and customPropertyValue={1}", itemId, propertyValueName);
            return value == null ? null : value.Custompropertyvalueid.ToString();
        }

        public IList<Sp_customPropertyValue> GetOldSizePropList(int spItemId)
        {
            return GetCustomPropertyValues(spItemId, false);
        }

        public IList<Sp_customPropertyValue> GetOldProductColor(int itemId)
        {
            return GetCustomPropertyValues(itemId, true);
        }

        /// <summary>
        /// 颜色为允许图片的自定义属性，尺码为其余的自定义属性
        /// </summary>
        private IList<Sp_customPropertyValue> GetCustomPropertyValues(int itemId, bool color)
        {
            Sp_customProperty allowPic = GetCustomPropertyForAllowPic(itemId);
            string colorName = allowPic == null ? null : allowPic.Custompropertyname;
            return GetSpCustomPropertyValueList(itemId).Where(v => (v.Custompropertyname == colorName) == color).ToList();
        }

        public void SaveChangeProductSellProperty(IList<Sp_customPropertyValue> newColorEntityList, IList<Sp_customPropertyValue> newSizeEntityList, int spItemId)
        {
            Session session = Session;
            session.DeleteByWhere<Sp_customPropertyValue>("itemId={0}", spItemId);
            foreach (Sp_customPropertyValue value in (newColorEntityList ?? new List<Sp_customPropertyValue>()).Concat(newSizeEntityList ?? new List<Sp_customPropertyValue>()))
            {
                value.Itemid = spItemId;
                value.Modifytime = DateTime.Now;
                session.Insert(value);
            }
        }

        public Sys_sysPropertyValue GetPropertyValueEntity(int sysId, int sortId, string name)
        {
            foreach (Sys_sysProperty property in ProductData.GetSellPropertyBySortId(sortId) ?? new List<Sys_sysProperty>())
            {
                Sys_sysPropertyValue value = (ProductData.GetPropertyValuesByPropertyId(property.Id) ?? new List<Sys_sysPropertyValue>())
                    .FirstOrDefault(v => v.Name == name && v.Sysid == sysId);
                if (value != null)
                {
                    return value;
                }
            }
            return null;
        }

        private static ItemTmallTablesInfo ToTablesInfo(ItemPaipaiTablesInfo info)
        {
            if (info == null)
            {
                return null;
            }
            return new ItemTmallTablesInfo
            {
                SpItem = info.SpItem,
                SpItemContent = info.SpItemContent,
                SpPicturesList = info.SpPicturesList,
                SpShopSortList = info.SpShopSortList,
                SpSysSort = info.SpSysSort,
                SpPropertyList = info.SpPropertyList,
                SpSellPropertyList = info.SellPropertyValueList == null ? null : info.SellPropertyValueList.Select(s => new Sp_sellProperty
                {
                    Sellproinfos = s.SellProInfos, Price = s.Price ?? 0, Nums = s.Nums ?? 0, Code = s.Code, Barcode = s.BarCode, Remark = s.Remark, Saleattr = s.SaleAttr
                }).ToList()
            };
        }

        private void SaveCustomProperties(ItemPaipaiTablesInfo info, int itemId)
        {
            if (info == null || itemId <= 0)
            {
                return;
            }
            Session session = Session;
            foreach (string name in info.CustomPropertyArray ?? new string[0])
            {
                session.Insert(new Sp_customProperty { Itemid = itemId, Custompropertyname = name, AllowPic = name == info.AllowPicProName ? 1 : 0, Modifytime = DateTime.Now });
            }
            foreach (PropertyItem value in info.CustomPropertyValueList ?? new List<PropertyItem>())
            {
                session.Insert(new Sp_customPropertyValue { Itemid = itemId, Custompropertyname = value.Name, Custompropertyvalue = value.Value, PicFile = value.PicFile, Modifytime = DateTime.Now });
            }
        }

        private void DeleteCustomProperties(int itemId)
        {
            Session.DeleteByWhere<Sp_customProperty>("itemId={0}", itemId);
            Session.DeleteByWhere<Sp_customPropertyValue>("itemId={0}", itemId);
        }
    }
}
