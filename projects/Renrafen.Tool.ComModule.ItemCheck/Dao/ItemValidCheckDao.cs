/*
 * Reads the records that belong to one item id through the inherited Session, and writes a check
 * result back onto the item row. Most single-row getters return a newly built empty entity when
 * nothing matches, and the list getters return an empty list, so callers can read fields without
 * null checks. GetItemFoodSecurity is the one getter that passes the session result straight
 * through. UpdateCheckResult is the only write: it stamps the modify date, stores the message and
 * sets the Integrity flag from it. GetItemIdListByTaskId supplies the id lists that the check
 * service works through.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Renrafen.Tool.ComModule.ItemCheck.IDao;

using Renrafen.ToolBox.Common;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;


namespace Renrafen.Tool.ComModule.ItemCheck.Dao
{
    /// <summary>
    /// 商品验证检测操作类
    /// </summary>
    class ItemValidCheckDao : CommonBaseDao, IItemValidCheckDao
    {
        /// <summary>
        /// 依据商品ID获得商品实体类
        /// </summary>
        /// <param name="itemId">商品ID</param>
        /// <returns>商品实体类</returns>
        public Sp_item GetItem(int itemId)
        {
            Sp_item item = null;
            // itemId is passed as the {0} argument of the where clause, and only the first
            // matching row is used.
            item= Session.GetFristEntityByWhere<Sp_item>("id={0}",itemId);

            // A blank Sp_item is returned instead of null, so fields such as Shopid and Sysid read
            // as a new entity's defaults, and callers cannot tell a missing item from an empty
            // one.
            if (item == null)
            {
                item = new Sp_item();
            }
            return item;

        }

        public Sp_jdItem GetSpjdItem(int id)
        {
            Sp_jdItem item = null;
            // The match is on the itemId column, so the id argument is an item id and not this
            // table's own key.
            item = Session.GetFristEntityByWhere<Sp_jdItem>("itemId={0}", id);

            if (item == null)
            {
                item = new Sp_jdItem();
            }
            return item;
        }

        public Sp_itemContent GetItemContent(int itemId)
        {
            Sp_itemContent itemContent = null;
            itemContent = Session.GetFristEntityByWhere<Sp_itemContent>("itemId={0}", itemId);


            if (itemContent == null)
            {
                itemContent = new Sp_itemContent();
            }
            return itemContent;

        }

        public Sp_foodSecurity GetItemFoodSecurity(int itemId)
        {
           // Nothing is substituted here, so a missing row reaches the caller however the session
           // reports it.
           return  this.Session.GetFristEntityByWhere<Sp_foodSecurity>("itemId={0}", itemId);
        }

        public IList<Sp_pictures> GetItemPictures(int itemId)
        {
            IList<Sp_pictures> sp_pictures = null;
            // An empty list stands in for null, so callers can enumerate the result directly.
            sp_pictures = Session.GetEntityListByWhere<Sp_pictures>("itemId={0}", itemId);

            if (sp_pictures == null)
            {
                sp_pictures = new List<Sp_pictures>();
            }
            return sp_pictures;
        }

        public Sp_sysSort GetItemSysSort(Int32 itemId)
        {
            Sp_sysSort sp_sysSort = null;
            sp_sysSort = Session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);

            if (sp_sysSort == null)
            {
                sp_sysSort = new Sp_sysSort();
            }
            return sp_sysSort;
         
         
        }

        public IList<Sp_property> GetItemProperties(int itemId)
        {
            IList<Sp_property> sp_property = null;
            sp_property = Session.GetEntityListByWhere<Sp_property>("itemId={0}", itemId);

            if (sp_property == null)
            {
                sp_property = new List<Sp_property>();
            }
            return sp_property;
        }
        public IList<Sp_property> GetItemProperties(int itemId,int  propertyId)
        {
            IList<Sp_property> sp_property = null;
            // The where clause does not rule out more than one row for the pair, so the result
            // stays a list even though it is narrowed to one propertyId.
            sp_property = Session.GetEntityListByWhere<Sp_property>("itemId={0} and propertyId={1}", itemId,propertyId);

            if (sp_property == null)
            {
                sp_property = new List<Sp_property>();
            }
            return sp_property;
        }


        public DataTable GetItemPropertiesDt(int itemId)
        {
            DataTable sp_property = null;
            // Every column of sp_property comes back as a DataTable for callers that work with
            // rows rather than entities, and an empty table stands in for null.
            sp_property = this.Session.GetDataTable<Sp_property>("select * from sp_property where itemId ={0}", itemId);
            if (sp_property != null)
            {
                return sp_property;
            }

            return new DataTable();
        }

        public IList<Sp_sellProperty> GetItemSellProperties(int itemId)
        {
            IList<Sp_sellProperty> sp_sellProperty = null;
            sp_sellProperty = Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);

            if (sp_sellProperty == null)
            {
                sp_sellProperty = new List<Sp_sellProperty>();
            }
            return sp_sellProperty;
        }


        public IList<Sp_customProperty> GetItemCustomProperties(int itemId)
        {
            IList<Sp_customProperty> sp_customProperty = null;
            sp_customProperty = Session.GetEntityListByWhere<Sp_customProperty>("itemId={0}", itemId);

            if (sp_customProperty == null)
            {
                sp_customProperty = new List<Sp_customProperty>();
            }
            return sp_customProperty;
        }

        public IList<Sp_customPropertyValue> GetItemCustomPropertyValues(int itemId)
        {
            IList<Sp_customPropertyValue> sp_customPropertyValues = null;
            sp_customPropertyValues = Session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0}", itemId);

            if (sp_customPropertyValues == null)
            {
                sp_customPropertyValues = new List<Sp_customPropertyValue>();
            }
            return sp_customPropertyValues;
        }

        public IList<Sp_customPropertyValue> GetItemCustomPropertyValues(int itemId,int customPropertyId)
        {
            IList<Sp_customPropertyValue> sp_customPropertyValues = null;
            // Narrows the same lookup to one Custompropertyid, with the same empty-list fallback.
            sp_customPropertyValues = Session.GetEntityListByWhere<Sp_customPropertyValue>("itemId={0} and Custompropertyid={1}", itemId,customPropertyId);

            if (sp_customPropertyValues == null)
            {
                sp_customPropertyValues = new List<Sp_customPropertyValue>();
            }
            return sp_customPropertyValues;
        }

        public Sp_ixvonexItem GetSpIxvonexItemByItemId(int itemId)
        {
            Sp_ixvonexItem item= Session.GetFristEntityByWhere<Sp_ixvonexItem>("itemid={0}",itemId);
            if (item == null)
            {
                item = new Sp_ixvonexItem();
            }
            return item;
        }

        public void UpdateCheckResult(Int32 itemId, string checkMsg)
        {
            DataUtil.Session session = this.Session;
            // The row is loaded by primary key, so an item removed after its id list was built is
            // skipped without error.
            Sp_item entity =session.GetEntityByKey<Sp_item>(itemId);
            if (entity == null)
            {
                return;
            }
            entity.Modifydate = DateTime.Now;
            entity.Modifyinfo = checkMsg;
            // Integrity is 1 only when the check produced no message (null or empty) and 0
            // otherwise. For example, checkMsg "" gives 1 and any text gives 0.
            entity.Integrity = string.IsNullOrEmpty(checkMsg) ? 1 : 0;
            session.UpdateByKey<Sp_item>(entity);
        }

        public IList<Int32> GetItemIdListByTaskId(Int32 taskId)
        {
            DataUtil.Session session = this.Session;
            Sp_item item = new Sp_item();
            // Only rows with del=0 are returned, so items marked deleted in the task are never
            // handed to the checker.
            return session.GetIdListByWhere<Sp_item>("taskId={0} and del=0", taskId);


        }
    }
}
