/*
 * Builds the rows for a batch edit of items' new/used condition and writes a chosen condition
 * back. GetViewEntityList loads the items for the given IDs through the DAO. It turns each stored
 * condition code into its display name using the enum items fetched from the base data. Save puts
 * one condition on every row's item ID and hands the batch to the DAO. The two methods share only
 * the injected DAO and keep no other state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 批量宝贝修改--全新二手服务逻辑
    /// </summary>
    public class NewOrOldTaobaoService : CommonBaseService, INewOrOldTaobaoService
    {
        #region  常量和变量
        /// <summary>
        /// 全新二手接口
        /// </summary>
        private INewOrOldTaobaoDao _newOrOldTaobaoDao = null;
        #endregion



        #region 实例化

        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="newOrOldTaobaoDao">操作数据层</param>
        public NewOrOldTaobaoService(INewOrOldTaobaoDao newOrOldTaobaoDao)
        {
            // The DAO is kept for both GetViewEntityList and Save.
            _newOrOldTaobaoDao = newOrOldTaobaoDao;
            // The field is set first, so the base class is given the same instance that the
            // methods use.
            RegisterDao(_newOrOldTaobaoDao);
        }
        #endregion



        #region 公共方法

        /// <summary>
        /// 全新二手批量编辑-填充UI界面
        /// </summary>      
        /// <param name="itemIds">主库ID集合</param>
        /// <returns>页面实体集合</returns>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            //全新二手名称
            IList<Sys_sysEnumItem> sysEnumItemList = ToolServer.BaseData.GetEnumItemByCode(DataConvert.ToInt(SysEnum.Batch_Taobao), "xjcd");

            //实体赋值
            BatchItemViewEntity viewEntity = null;

            //获取数据库数据
            IList<Sp_item> itemList = _newOrOldTaobaoDao.GetItemList(itemIds);

            //声明视图集合
            IList<BatchItemViewEntity> batchItemViewList = new List<BatchItemViewEntity>();


            //级数转化
            if (null == itemList || itemList.Count <= 0)
            {
                // A null or empty DAO result gives an empty list rather than null.
                return batchItemViewList;
            }

            //循环数据库数据-转化为视图集合
            foreach (var item in itemList)
            {
                //实例化实体
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;

                // This stays empty when the enum list is empty or no entry matches, so the row
                // then shows a blank current value.
                string neworold = string.Empty;

                //循环全新二手名称集合
                if (null != sysEnumItemList && sysEnumItemList.Count > 0)
                {
                    // Both sides are trimmed before comparing, so a stored " 1" matches an enum
                    // value "1". The loop does not stop at a match, so if two entries share a
                    // trimmed value, the later entry's name wins.
                    foreach (var sysEnumItem in sysEnumItemList)
                    {
                        //赋ViewEntity实体当前值
                        if (item.Neworold.Trim().Equals(sysEnumItem.Value.Trim()))
                        {
                            neworold = sysEnumItem.Enumitemname;
                        }
                    }
                }

                // CurrentValue holds the display name, not the stored code.
                viewEntity.CurrentValue =  neworold;
                // Every row starts with an empty edited value and state None.
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;

                batchItemViewList.Add(viewEntity);

            }
            return batchItemViewList;
        }

        /// <summary>
        /// 全新二手批量编辑-提交页面数据
        /// </summary>
        /// <param name="list">视图集合</param>
        /// <param name="newOrOld">全新二手</param>
        public void Save(IList<BatchItemViewEntity> list, string newOrOld)
        {
            //宝贝
            Sp_item item = null;
            IList<Sp_item> itemList = new List<Sp_item>();

            //空验证
            if (null == list || list.Count <= 0)
            {
                // Null or empty input returns before any DAO call, so nothing is written.
                return;
            }

            //封装实体
            foreach (var model in list)
            {
                item = new Sp_item();
                item.Id = model.ItemId;
                // Every item gets the same newOrOld argument; from each row only ItemId is read,
                // and EditedValue is ignored.
                item.Neworold = newOrOld;
                itemList.Add(item);
            }
            // Each new Sp_item has only Id and Neworold set, and the whole list goes to the DAO in
            // one call.
            _newOrOldTaobaoDao.UpdateItemList(itemList);


        }
        #endregion
    }
}
