/*
 * Builds the rows for a batch edit of items' sale type and writes a chosen sale type back.
 * GetViewEntityList reads the items for the given IDs through the DAO and shows each item's stored
 * sale-type name as its current value. Save puts the same sale type and name on each row's item
 * ID, adds a price rise unless the name is the fixed-price name, and sends the batch to the DAO in
 * one update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    ///  批量宝贝修改--一口价服务逻辑
    /// </summary>
    public class SellTypeTaobaoService : CommonBaseService, ISellTypeTaobaoService
    {
        #region  常量和变量
        /// <summary>
        ///  一口价接口
        /// </summary>
        private ISellTypeTaobaoDao _sellTypeTaobaoDao = null;
        #endregion


        #region 实例化
        /// <summary>
        /// 实例化
        /// </summary>
        /// <param name="sellTypeTaobaoDao">操作数据层</param>
        public SellTypeTaobaoService(ISellTypeTaobaoDao sellTypeTaobaoDao)
        {
            _sellTypeTaobaoDao = sellTypeTaobaoDao;
            // The field is set first, so the base class is given the same instance that both
            // methods use.
            RegisterDao(_sellTypeTaobaoDao);
        }




        #endregion


        #region 公共方法
        /// <summary>
        /// 一口价批量编辑-填充ViewEntityList
        /// </summary>      
        /// <param name="itemIds">主库ID集合</param>
        /// <returns>页面实体集合</returns>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {

            //获取数据库数据
            IList<Sp_item> itemList = _sellTypeTaobaoDao.GetItemList(itemIds);


            //页面实体
            BatchItemViewEntity viewEntity = null;

            //声明页面集合
            IList<BatchItemViewEntity> batchItemViewList = new List<BatchItemViewEntity>();

            //级数转化 实体赋值
            if (itemList == null || itemList.Count <= 0)
            {
                // A null or empty DAO result gives an empty list rather than null.
                return batchItemViewList;
            }

            //循环数据库数据-转化为页面集合
            foreach (var item in itemList)
            {
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = item.Id;
                viewEntity.ItemName = item.Name;
                // The stored name is shown as it is, with no lookup against enum items.
                viewEntity.CurrentValue = item.Selltypename;
                viewEntity.EditedValue = string.Empty;
                // Every row starts with an empty edited value and state None.
                viewEntity.EditState = EditStateEnum.None;

                batchItemViewList.Add(viewEntity);

            }
            return batchItemViewList;
        }

        /// <summary>
        /// 一口价批量编辑-提交页面数据
        /// </summary>
        /// <param name="list">视图集合</param>
        /// <param name="sellType">销售方式</param>
        public void Save(IList<BatchItemViewEntity> list, string sellType, string sellTypeName, double priceRise)
        {
            //宝贝
            Sp_item item = null;
            IList<Sp_item> itemList = new List<Sp_item>();

            //空验证
            if (list == null || list.Count <= 0)
            {
                // Null or empty input returns before any DAO call, so nothing is written.
                return;
            }

            //封装实体
            foreach (var model in list)
            {
                item = new Sp_item();
                item.Id = model.ItemId;
                // All items receive the same sellType and sellTypeName; from each row only ItemId
                // is read.
                item.Selltype = sellType;
                item.Selltypename = sellTypeName;

                // This is an exact, case-sensitive match on the name, not on sellType. For
                // example, priceRise 2.5 with any other name gives Pricerise 2.5m through
                // DataConvert.ToDecimal. With "一口价", Pricerise is not assigned on the new Sp_item.
                if (!sellTypeName.Equals("一口价"))
                {
                    item.Pricerise = DataConvert.ToDecimal(priceRise);
                }

                itemList.Add(item);
            }


            // Only Id, Selltype, Selltypename and, in some cases, Pricerise are set before the
            // list goes to the DAO in one call.
            _sellTypeTaobaoDao.UpdateItemList(itemList);

        }
        #endregion
    }
}
