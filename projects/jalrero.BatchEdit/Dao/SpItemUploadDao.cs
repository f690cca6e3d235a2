/*
 * Reads an item and its related records, such as custom properties, food security, content,
 * pictures, properties, sell properties and system sort, by item id for upload, and writes item
 * updates back by key. Each call reads Session anew, so every query runs on its own session.
 * Callers must handle empty results per method. Some return null, some return a blank entity, and
 * some return an empty list.
 */
using System.Collections.Generic;
using jalrero.BatchEdit.IDao;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.DataUtil;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.ToolBox.Tool.ToolExtend;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool.ToolClient;
using jalrero.BatchEdit.Common;

namespace jalrero.BatchEdit.Dao
{
    public class SpItemUploadDao : CommonBaseDao, ISpItemUploadDao, IDaoBase
    {
        #region     获取商品信息相关信息
        #region     获取商品信息
        /// <summary>
        /// 通过商品表ID获取商品信息
        /// </summary>
        /// <param name="SpItemId"></param>
        /// <returns></returns>
        public Sp_item GetSpItemById(int SpItemId)
        {
            // The lookup goes by primary key.
            return Session.GetEntityByKey<Sp_item>(SpItemId);
        }
        
        /// <summary>
        /// 通过商品唯一标识与任务ID获取商品信息
        /// </summary>
        /// <param name="onlineKey"></param>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public Sp_item GetSpItemByOnlineKey(string onlineKey, int taskId)
        {
            // Only the first row matching both task id and online key is returned.
            return Session.GetFristEntityByWhere<Sp_item>("taskId={0} and onlineKey={1}", taskId, onlineKey);
        }

        /// <summary>
        /// 更新商品信息
        /// </summary>
        /// <param name="item"></param>
        public void UpdateSpItem(Sp_item item)
        {
            // A null item is ignored, so no update is attempted.
            if (item == null) {
                return;
            }
            Session.UpdateByKey<Sp_item>(item);
        }
        #endregion

        #region   =====对应商品的相关信息======
        /// <summary>
        /// 通过商品ID取得相关的自定义属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_customPropertyValue> GetCustomProListByItemId(int itemId)
        {
            // The result is null when the item has no custom property ids, but it is an empty list
            // when ids exist and none has values.
            IList<Sp_customPropertyValue> customPropertyValueList = new List<Sp_customPropertyValue>();
            IList<int> customPropertyids = Session.GetIdListByWhere<Sp_customProperty>("itemid={0}",itemId);
            if (customPropertyids == null || customPropertyids.Count == 0) {
                return null;
            }
            foreach (int customPropertyid in customPropertyids)
            {
                // One query runs per custom property id, and its rows are appended in the order
                // the ids came back. The three trailing names are passed to the query along with
                // the condition.
                IList<Sp_customPropertyValue> customPropertyValueListTmp = 
                    Session.GetEntityListByWhere<Sp_customPropertyValue>("itemid={0} and customPropertyId={1} ",
                    new object[]{itemId,customPropertyid},"Custompropertyname","Custompropertyvalue","PicFile");
                if (customPropertyValueListTmp != null && customPropertyValueListTmp.Count > 0)
                {
                    foreach (Sp_customPropertyValue item in customPropertyValueListTmp)
                    {
                        customPropertyValueList.Add(item);
                    }
                }
            }
            return customPropertyValueList;

        }

        /// <summary>
        /// 通过商品ID取得商品的食品安全信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_foodSecurity GetFoodSecurityByItemId(int itemId)
        {
            // Item id 0 returns null without querying.
            if (itemId == 0)
            {
                return null;
            }
            Sp_foodSecurity Sp_foodSecurity = Session.GetFristEntityByWhere<Sp_foodSecurity>("itemId={0}", itemId);
            return Sp_foodSecurity;
        }
        /// <summary>
        /// 通过商品ID取得商品的文字说明信息
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_itemContent GetItemContentByItemId(int itemId)
        {
            // Item id 0 returns a blank Sp_itemContent instead of null. Otherwise the query result
            // replaces it.
            Sp_itemContent Sp_itemContent = new Sp_itemContent();
            if (itemId != 0)
            {
                Sp_itemContent = Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);
            }
            return Sp_itemContent;
        }
        /// <summary>
        /// 通过商品ID取得商品的图片列表
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_pictures> GetSpPicListByItemId(int itemId)
        {
            IList<Sp_pictures> SpPicturesList = null;
            // Pictures are sorted by picIndex and then by id, so ties keep insertion-id order. A
            // null result becomes an empty list so callers can iterate it.
            SpPicturesList = Session.GetEntityListByWhere<Sp_pictures>("itemId={0} order by picIndex asc,id asc", itemId);
            if (SpPicturesList == null) {
                SpPicturesList = new List<Sp_pictures>();
            }
            return SpPicturesList;
        }
        /// <summary>
        /// 通过商品ID取得商品的属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetPropertyListByItemId(int itemId)
        {
            IList<Sp_property> propertyList = new List<Sp_property>();
            // An item id of 0 or below yields an empty list. Otherwise each row gets its
            // SysProperty filled by one ProductData lookup per property.
            if (itemId > 0)
            {
                propertyList = Session.GetEntityListByWhere<Sp_property>("itemId={0}",itemId);
                if (propertyList == null) {
                    propertyList = new List<Sp_property>();
                }
                foreach (Sp_property item in propertyList)
                {
                    item.SysProperty = ProductData.GetPropertyById(item.Propertyid);
                }
            }
            return propertyList;
        }

        /// <summary>
        /// 获取商品自定义属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetPropertyListByItemIdAndProId(int itemId, int propertyId)
        {
            IList<Sp_property> propertyList = new List<Sp_property>();
            // The query runs only when both ids are positive, and it returns an empty list
            // otherwise. The query result itself is returned without a null check.
            if (propertyId > 0 && itemId > 0)
            {
                propertyList = Session.GetEntityListByWhere<Sp_property>("itemId={0} and propertyId={1}", itemId, propertyId);
            }
            return propertyList;
        }
        /// <summary>
        /// 通过商品ID取得商品的销售属性
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_sellProperty> GetSellProListByItemId(int itemId)
        {
            // There is no id guard and no null replacement here. The query result is returned as
            // it is.
            return Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
        }

        /// <summary>
        /// 通过商品ID取得商品的系统分类
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetSysSortByItemId(int itemId)
        {
            // Item id 0 returns a blank Sp_sysSort. Otherwise the first matching row replaces it.
            Sp_sysSort Sp_sysSort = new Sp_sysSort();
            if (itemId != 0)
            {
                Sp_sysSort = Session.GetFristEntityByWhere<Sp_sysSort>("itemid={0}", itemId);
            }
            return Sp_sysSort;
        }
        #endregion
        #endregion

    }
}
