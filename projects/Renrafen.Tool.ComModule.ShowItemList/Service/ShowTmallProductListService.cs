/*
 * Exposes queries and updates for task items, products, item properties and list view rows as a
 * thin service layer. Each public method passes its arguments unchanged to the single DAO given to
 * the constructor. It returns that DAO's result as is and adds no checks, caching or conversion of
 * its own. The DAO is registered with the base service right after being stored, so the base class
 * has it before any method is called.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Renrafen.Tool.ComModule.ShowItemList.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.Service
{
    /// <summary>
    /// 显示淘宝产品列表服务
    /// </summary>
    public class ShowTmallProductListService : CommonBaseService, IShowTmallProductListService
    {
        /// <summary>
        /// Sole data source, and every method below delegates to it, so all behaviour of this
        /// service comes from the DAO supplied here.
        /// </summary>
        private IShowTmallProductListDao _showTmallProductListDao = null;

        /// <summary>
        /// 显示淘宝产品列表服务
        /// </summary>
        /// <param name="showTmallProductListDao"></param>
        public ShowTmallProductListService(IShowTmallProductListDao showTmallProductListDao)
        {
            _showTmallProductListDao = showTmallProductListDao;
            // Registers the same instance that was just stored, so the field and CommonBaseService
            // refer to one DAO.
            RegisterDao(_showTmallProductListDao);
        }

        /// <summary>
        /// 获得资源商品数据集
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<Sp_item> GetItemList(int taskId)
        {
            // Returns the resource items for one task id straight from the DAO; an unknown or
            // empty task yields whatever the DAO returns.
            return _showTmallProductListDao.GetItemList(taskId);
        }

        /// <summary>
        /// 获取单个资源商品
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Sp_item GetSpItemById(Int32 id)
        {
            // Single lookup by id, and the DAO's result is returned unchanged, including when no
            // record matches.
            return _showTmallProductListDao.GetSpItemById(id);
        }

        /// <summary>
        /// 更新数据库中指定资源商品的数据
        /// </summary>
        /// <param name="item"></param>
        public void ModifySpItem(Sp_item item)
        {
            // Writes the given item back through the DAO, with no validation at this layer before
            // the update.
            _showTmallProductListDao.ModifySpItem(item);
        }

        /// <summary>
        /// 获得产品商品数据集
        /// </summary>
        /// <returns></returns>
        public IList<Cp_item> GetCpItemList(int taskId)
        {
            // Same task id key as GetItemList, but returns Cp_item products rather than Sp_item
            // resource items.
            return _showTmallProductListDao.GetCpItemList(taskId);
        }

        /// <summary>
        /// 获得失败的转换的产品商品数据集
        /// </summary>
        /// <param name="taskId"></param>
        /// <returns></returns>
        public IList<Cp_item> GetFailCpItemList(int taskId)
        {
            // Takes the same task id as GetCpItemList; which products count as failed is decided
            // by the DAO query.
            return _showTmallProductListDao.GetFailCpItemList(taskId);
        }

        /// <summary>
        /// 获得商品属性数据集
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public IList<Sp_property> GetPropertyList(int itemId)
        {
            // Keyed by item id rather than task id, unlike the list methods above.
            return _showTmallProductListDao.GetPropertyList(itemId);
        }

        /// <summary>
        /// 获得商品属性性质计数集
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        public Sp_sysSort GetEntityByItemId(int itemId)
        {
            // Returns a single Sp_sysSort entity for the item exactly as the DAO supplies it.
            return _showTmallProductListDao.GetEntityByItemId(itemId);
        }

        /// <summary>
        /// 删除特定商品中的特定属性
        /// </summary>
        /// <param name="id"></param>
        public void DeleteItemProperty(int id)
        {
            // The id is handed straight to the DAO's delete without any lookup or check here.
            _showTmallProductListDao.DeleteItemProperty(id);
        }

        /// <summary>
        /// 删除淘宝待销售商品
        /// </summary>
        public void DeleteTmallProduct(int taskId)
        {
            // Works per task id rather than per product; how much is removed is decided by the
            // DAO.
            _showTmallProductListDao.DeleteTmallProduct(taskId);
        }

        /// <summary>
        /// 获取商品列表视图
        /// </summary>
        /// <param name="spTask"></param>
        /// <returns></returns>
        public IList<ShowTmallProductListViewEntity> GetShowTmallProductListViewEntityList(Sp_task spTask, int completeState)
        {
            // Both the task entity and completeState are forwarded untouched, and the DAO builds
            // the view rows.
            return _showTmallProductListDao.GetShowTmallProductListViewEntityList(spTask, completeState);
        }

        /// <summary>
        /// 刷新淘宝虚拟类商品列表视图
        /// </summary>
        /// <param name="cpItemList"></param>
        public IList<ShowTmallProductListViewEntity> RefreshShowTmallProductList(IList<Cp_item> cpItemList)
        {
            // Turns an already loaded product list into view rows, with no task lookup at this
            // layer.
            return _showTmallProductListDao.RefreshShowTmallProductList(cpItemList);
        }


        /// <summary>
        /// 删除选中产品
        /// </summary>
        /// <param name="IdList"></param>
        public void OnDeleteProduct(IList<int> IdList)
        {
            // Passes the whole id list in one call instead of deleting one product at a time.
            _showTmallProductListDao.OnDeleteProduct(IdList);
        }


        /// <summary>
        /// 获得选中产品的产品列表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public IList<Cp_item> GetCpItemListByIdList(IList<int> ids)
        {
            // Loads the products for a set of selected ids, forwarded as a single list.
            return _showTmallProductListDao.GetCpItemListByIdList(ids);
        }

        /// <summary>
        /// 获取失败商品列表视图
        /// </summary>
        /// <param name="spTask"></param>
        /// <param name="uploadState"></param>
        /// <returns></returns>
        public IList<ShowTmallProductListViewEntity> GetTmallProductFailListViewEntityList(Sp_task spTask, int uploadState)
        {
            // Counterpart of GetShowTmallProductListViewEntityList that takes an upload state
            // instead of a completion state.
            return _showTmallProductListDao.GetTmallProductFailListViewEntityList(spTask, uploadState);
        }

        /// <summary>
        /// 重新添加到产品列表中
        /// </summary>
        /// <param name="cpItem"></param>
        public void AddToProduct(Cp_item cpItem)
        {
            // Hands a single product to the DAO to add back, passed exactly as given.
            _showTmallProductListDao.AddToProduct(cpItem);
        }

    }
}
