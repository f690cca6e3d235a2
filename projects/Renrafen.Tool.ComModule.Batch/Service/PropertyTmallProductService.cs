/*
 * Turns the sort rows the DAO returns for a list of item ids into one view entity per sort id.
 * Each entity carries the sort's display name, its keys and every item id in that sort. The other
 * methods pass their arguments straight to the DAO and return its result. The constructor stores
 * the DAO and registers it with the base service.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    public class PropertyTmallProductService : CommonBaseService, IPropertyTmallProductService
    {
        IPropertyTmallProductDao _propertyTmallProductDao;

        public PropertyTmallProductService(IPropertyTmallProductDao PropertyTmallProductDao)
        {
            _propertyTmallProductDao = PropertyTmallProductDao;

            RegisterDao(_propertyTmallProductDao);
        }

        public IList<Property_ListTmallProductViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            IList<Sp_sysSort> sysSortList = _propertyTmallProductDao.GetSpSysSortList(itemIdList);
            // A null or empty DAO result gives null rather than an empty list, so callers must
            // check for null.
            if (sysSortList == null || sysSortList.Count <= 0)
            {
                return null;
            }

            Dictionary<int, Property_ListTmallProductViewEntity> EntityDict = new Dictionary<int, Property_ListTmallProductViewEntity>();
            Property_ListTmallProductViewEntity viewEntity = null;
            string sortName = null;

            foreach (Sp_sysSort item in sysSortList)
            {
                // This lookup runs for every row, but its result is used only when a sort id is
                // met for the first time, where it supplies SortKeys.
                Sys_sysSort baseSortEntity = Renrafen.ToolBox.Tool.ToolServer.ProductData.GetSortById(item.Syssortid);

                //通过syssortid检查是否已存在
                if (EntityDict.ContainsKey(item.Syssortid))
                {
                    viewEntity = EntityDict[item.Syssortid];
                    viewEntity.ItemIdList.Add(item.Itemid);
                }
                else
                {   //不存在，创建新实体
                    viewEntity = new Property_ListTmallProductViewEntity();
                    viewEntity.SortId = item.Syssortid;

                    // With path "A" and name "B" the name becomes "A>B". With a null or empty path
                    // it is just "B".
                    if (string.IsNullOrEmpty(item.Syssortpath))
                    {
                        sortName = item.Syssortname;
                    }
                    else
                    {
                        sortName = item.Syssortpath + ">" + item.Syssortname;
                    }
                    viewEntity.SortName = sortName;
                    viewEntity.ItemIdList = new List<int>();
                    viewEntity.ItemIdList.Add(item.Itemid);
                    viewEntity.SortKeys = baseSortEntity.Keys;
                    // Later rows with the same sort id take the branch above and add their item id
                    // here, so each sort id yields exactly one entity.
                    EntityDict[item.Syssortid] = viewEntity;
                }
            }

            IList<Property_ListTmallProductViewEntity> viewEntityList = new List<Property_ListTmallProductViewEntity>();
            // Dictionary enumeration order is not specified, so the output need not follow the
            // order of the DAO rows.
            foreach (Property_ListTmallProductViewEntity item in EntityDict.Values)
            {
                viewEntityList.Add(item);
            }


            return viewEntityList;
        }
        public IList<string> GetItemNames(IList<int> itemIdList)
        {
            return _propertyTmallProductDao.GetItemNames(itemIdList);
        }

        public int GetShopIdByItemId(int itemId)
        {
            return _propertyTmallProductDao.GetShopIdByItemId(itemId);
        }

        public int GetItemIdByCpitemId(int cpId)
        {
            return _propertyTmallProductDao.GetItemIdByCpitemId(cpId);
        }

        public IList<Cp_item> GetCpItemById(IList<int> idList)
        {
            return _propertyTmallProductDao.GetCpItemById(idList);
        }

        public void UpdateCpItem(IList<Cp_item> items)
        {
            _propertyTmallProductDao.UpdateCpItem(items);
        }
    }
}
