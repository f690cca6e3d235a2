// Renrafen.Tool.ComModule.Batch.Dao: the daos behind this module's services that no part holds, written from their interfaces and the services that call them (the same reads and writes as the part's own ShipFastPaipaiDao, PayTypeTaobaoDao and PropertyTmallItemDao).
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Dao
{
    /// <summary>
    /// 读取所选宝贝、在一个事务里写回改过的宝贝（只写改过的列）
    /// </summary>
    public class SpItemListDao : CommonBaseDao
    {
        public IList<Sp_item> GetItemList(IList<int> itemIds)
        {
            IList<Sp_item> list = new List<Sp_item>();
            if (itemIds == null || itemIds.Count <= 0)
                return list;

            Session session = Session;
            foreach (int itemId in itemIds)
            {
                Sp_item item = session.GetEntityByKey<Sp_item>(itemId);
                if (item == null || item.Id <= 0)
                    continue;
                list.Add(item);
            }
            return list;
        }

        public IList<Sp_item> GetSpItemList(IList<int> itemIdList)
        {
            return GetItemList(itemIdList);
        }

        public void UpdateItemList(IList<Sp_item> list)
        {
            if (list == null || list.Count <= 0)
                return;

            InTransaction(Session, session =>
            {
                foreach (Sp_item item in list)
                {
                    session.UpdateByKey<Sp_item>(item);
                }
            });
        }

        /// <summary>
        /// 在一个事务里执行：出错时记日志、回滚并抛出，不留下一半的修改
        /// </summary>
        internal static void InTransaction(Session session, Action<Session> work)
        {
            try
            {
                session.BeginTransaction();
                work(session);
                session.Commit();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                session.Rollback();
                throw ex;
            }
        }

        public void SaveChange(IList<Sp_item> sp_itemList)
        {
            UpdateItemList(sp_itemList);
        }

        /// <summary>
        /// 宝贝的销售属性（颜色、尺寸的价格和数量）
        /// </summary>
        public IList<Sp_sellProperty> GetSellPropertyList(int itemId)
        {
            return Session.GetEntityListByWhere<Sp_sellProperty>("itemId={0}", itemId);
        }

        public void UpdateSellPropertyList(IList<Sp_sellProperty> list)
        {
            Session session = Session;
            foreach (Sp_sellProperty sellProperty in list)
            {
                session.UpdateByKey<Sp_sellProperty>(sellProperty);
            }
        }

        /// <summary>
        /// 同一个值写入所选宝贝的一列
        /// </summary>
        protected void SaveValue(IList<int> itemIds, Action<Sp_item> setValue)
        {
            if (itemIds == null || itemIds.Count == 0)
                return;

            IList<Sp_item> list = new List<Sp_item>();
            foreach (int itemId in itemIds)
            {
                Sp_item item = new Sp_item();
                item.Id = itemId;
                setValue(item);
                list.Add(item);
            }
            UpdateItemList(list);
        }
    }

    public class NameTaobaoDao : SpItemListDao, INameTaobaoDao { }

    public class PriceTaobaoDao : SpItemListDao, IPriceTaobaoDao { }

    public class NumsTaobaoDao : SpItemListDao, INumsTaobaoDao { }

    public class AuctionPointTaobaoDao : SpItemListDao, IAuctionPointTaobaoDao { }

    public class NewOrOldTaobaoDao : SpItemListDao, INewOrOldTaobaoDao { }

    public class SellTypeTaobaoDao : SpItemListDao, ISellTypeTaobaoDao { }

    public class ShipEMSTaobaoDao : SpItemListDao, IShipEMSTaobaoDao { }

    public class PriceRisePaipaiDao : SpItemListDao, IPriceRisePaipaiDao { }

    public class OnSellPaipaiDao : SpItemListDao, IOnSellPaipaiDao { }

    /// <summary>
    /// 折扣（0/1）
    /// </summary>
    public class DiscountPaipaiDao : SpItemListDao, IDiscountPaipaiDao
    {
        public void Save(IList<int> itemIds, string editValue)
        {
            SaveValue(itemIds, item => item.Discount = DataConvert.ToString(DataConvert.ToInt(editValue)));
        }
    }

    /// <summary>
    /// 是否退货（0/1）
    /// </summary>
    public class ReturnTaobaoDao : SpItemListDao, IReturnTaobaoDao
    {
        public void Save(IList<int> itemIds, string editValue)
        {
            SaveValue(itemIds, item => item.Isreturn = DataConvert.ToString(DataConvert.ToInt(editValue)));
        }
    }

    /// <summary>
    /// 是否推荐（服务传来 "true"/"false"）
    /// </summary>
    public class RmdPaipaiDao : SpItemListDao, IRmdPaipaiDao
    {
        public void Save(IList<int> itemIds, string editValue)
        {
            SaveValue(itemIds, item => item.Isrmd = editValue == "true" ? "1" : "0");
        }
    }

    /// <summary>
    /// 是否有发票（0/1）
    /// </summary>
    public class TicketTaobaoDao : SpItemListDao, ITicketTaobaoDao
    {
        public void Save(IList<int> itemIds, string editValue)
        {
            SaveValue(itemIds, item => item.Isticket = DataConvert.ToString(DataConvert.ToInt(editValue)));
        }
    }

    /// <summary>
    /// 是否虚拟商品（0/1）
    /// </summary>
    public class XnspPaipaiDao : SpItemListDao, IXnspPaipaiDao
    {
        public void Save(IList<int> itemIds, string editValue)
        {
            SaveValue(itemIds, item => item.Isvirtual = DataConvert.ToString(DataConvert.ToInt(editValue)));
        }
    }

    /// <summary>
    /// 宝贝的系统类目（每个宝贝一行 sp_sysSort）
    /// </summary>
    public class SysSortPaipaiDao : SpItemListDao, ISysSortPaipaiDao
    {
        public IList<Sp_sysSort> GetSpSysSortList(IList<int> itemIdList)
        {
            IList<Sp_sysSort> list = new List<Sp_sysSort>();
            if (itemIdList == null || itemIdList.Count <= 0)
                return list;

            Session session = Session;
            foreach (int itemId in itemIdList)
            {
                Sp_sysSort sort = session.GetFristEntityByWhere<Sp_sysSort>("itemId={0}", itemId);
                if (sort != null)
                    list.Add(sort);
            }
            return list;
        }

        public void SaveChange(IList<Sp_sysSort> spSysSortList)
        {
            if (spSysSortList == null || spSysSortList.Count <= 0)
                return;

            InTransaction(Session, session =>
            {
                foreach (Sp_sysSort sort in spSysSortList)
                {
                    session.DeleteByWhere<Sp_sysSort>("itemId={0}", sort.Itemid);
                    session.Insert<Sp_sysSort>(sort);
                    Sp_item item = new Sp_item();
                    item.Id = sort.Itemid;
                    item.Syssortid = sort.Syssortid;
                    item.Syssortname = sort.Syssortname;
                    session.UpdateByKey<Sp_item>(item);
                }
            });
        }
    }

    /// <summary>
    /// 天猫产品属性：与天猫宝贝属性同样的读取，产品逐个写回
    /// </summary>
    public class PropertyTmallProductDao : PropertyTmallItemDao, IPropertyTmallProductDao
    {
        public void UpdateCpItem(IList<Cp_item> items)
        {
            if (items == null)
                return;
            foreach (Cp_item item in items)
            {
                UpdateCpItem(item);
            }
        }
    }

    /// <summary>
    /// 拍拍属性：与天猫宝贝属性同样的读取，宝贝的（非销售）属性整体换成新的
    /// </summary>
    public class PropertyPaipaiDao : PropertyTmallItemDao, IPropertyPaipaiDao
    {
        public void SaveSpProperty(int itemId, IList<Sp_property> propertyValueList)
        {
            SpItemListDao.InTransaction(Session, session =>
            {
                session.DeleteByWhere<Sp_property>("itemId={0} and isSellPro=0", itemId);
                foreach (Sp_property property in propertyValueList)
                {
                    property.Itemid = itemId;
                    property.Issellpro = 0;
                    property.Modifytime = DateTime.Now;
                    session.Insert<Sp_property>(property);
                }
            });
        }
    }
}
