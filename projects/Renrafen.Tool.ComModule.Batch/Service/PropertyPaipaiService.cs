/*
 * Groups item ids by the sort rows the DAO returns for them, and saves one property value list
 * onto many items. The constructor stores the DAO and registers it with the base service.
 * GetSourceViewEntityList merges the DAO's rows into one view entity per sort id, each holding a
 * display name and the item ids under that sort. GetItemNames forwards straight to the DAO.
 * OnSaveChange writes the same property values once for each item id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    public class PropertyPaipaiService : CommonBaseService, IPropertyPaipaiService
    {
        /// <summary>
        /// The single data-access object that every method of this class delegates to.
        /// </summary>
        IPropertyPaipaiDao _propertyPaipaiDao = null;

        public PropertyPaipaiService(IPropertyPaipaiDao propertyPaipaiDao)
        {
            this._propertyPaipaiDao = propertyPaipaiDao;

            // Registers the same instance that was just stored, so the base service and this
            // class's methods share one DAO.
            RegisterDao(_propertyPaipaiDao);
        }

        /// <summary>
        /// 根据商品Id得到对应的准备上传拍拍分类属性集合
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<Property_ListPaipaiViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            // Each row carries an item id plus a sort id, name and path. A null or empty result
            // makes the method return null rather than an empty list.
            IList<Sp_sysSort> sortList = _propertyPaipaiDao.GetSpSysSortList(itemIdList);
            if (sortList == null || sortList.Count <= 0)
            {
                return null;
            }

            Dictionary<int, Property_ListPaipaiViewEntity> sortDic = new Dictionary<int, Property_ListPaipaiViewEntity>();
            Property_ListPaipaiViewEntity viewEntity = null;
            string sortName = null;
            foreach (Sp_sysSort sort in sortList)
            {
                // When a sort id has already been seen, only the row's item id is added. Name and
                // path from later rows are ignored, so the first row for a sort decides its
                // SortName. A repeated item id under the same sort is added twice.
                if (sortDic.ContainsKey(sort.Syssortid))
                {
                    viewEntity = sortDic[sort.Syssortid];
                    viewEntity.ItemIdList.Add(sort.Itemid);
                    continue;
                }

                viewEntity = new Property_ListPaipaiViewEntity();
                viewEntity.SortId = sort.Syssortid;

                // With path "A>B" and name "C", SortName becomes "A>B>C". With a null or empty
                // path, it is just "C".
                if (string.IsNullOrEmpty(sort.Syssortpath))
                {
                    sortName = sort.Syssortname;
                }
                else
                {
                    sortName = sort.Syssortpath + ">" + sort.Syssortname;
                }
                viewEntity.SortName = sortName;

                viewEntity.ItemIdList = new List<int>();
                viewEntity.ItemIdList.Add(sort.Itemid);

                sortDic[sort.Syssortid] = viewEntity;
            }

            // Copies the merged entities into a list. Their order follows Dictionary enumeration,
            // which the framework does not guarantee to match the input order.
            IList<Property_ListPaipaiViewEntity> resultList = new List<Property_ListPaipaiViewEntity>();
            foreach (Property_ListPaipaiViewEntity item in sortDic.Values)
            {
                resultList.Add(item);
            }

            return resultList;
        }

        /// <summary>
        /// 得到商品名称列表
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public IList<String> GetItemNames(IList<int> itemIdList)
        {
            // Passes the list straight to the DAO with no null or empty check, unlike the other
            // methods here.
            return _propertyPaipaiDao.GetItemNames(itemIdList);
        }

        /// <summary>
        /// 保存修改
        /// </summary>
        /// <param name="viewEntity"></param>
        public void OnSaveChange(PropertyPaipaiViewEntity viewEntity)
        {
            // Nothing is saved when the entity, its item id list or its property value list is
            // null or empty.
            if (viewEntity == null || viewEntity.ItemIdList == null
                || viewEntity.ItemIdList.Count <= 0 || viewEntity.PropertyValueList == null
                || viewEntity.PropertyValueList.Count <= 0)
            {
                return;
            }

            // Makes one DAO call per item id, each with the full property value list. If a call
            // throws, the loop stops and the items before it stay saved.
            foreach (int itemId in viewEntity.ItemIdList)
            {
                _propertyPaipaiDao.SaveSpProperty(itemId, viewEntity.PropertyValueList);
            }
        }
    }
}
