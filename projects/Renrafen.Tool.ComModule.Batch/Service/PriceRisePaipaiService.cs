/*
 * Reads and bulk-updates the price-rise amount of items through the price-rise DAO.
 * GetViewEntityList turns the loaded items into display rows that show the current amount.
 * IsRightForPriceRise checks that a typed amount is a positive number. The two Save overloads
 * build minimal Sp_item objects carrying only Id and Pricerise, and send them to the DAO in one
 * call. One overload applies a single amount to every row; the other takes each row's EditedValue.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text.RegularExpressions;
using System.Data.SqlClient;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 加价幅度
    /// </summary>
    public class PriceRisePaipaiService : CommonBaseService, IPriceRisePaipaiService
    {
        #region 变量

        /// <summary>
        /// Set once in the constructor and registered with the base service. It is used for both
        /// loading and updating.
        /// </summary>
        IPriceRisePaipaiDao _priceRisePaipaiDao = null;

        #endregion

        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        public PriceRisePaipaiService(IPriceRisePaipaiDao priceRisePaipaiDao)
        {
            _priceRisePaipaiDao = priceRisePaipaiDao;
            RegisterDao(_priceRisePaipaiDao);
        }

        #endregion

        #region 公有方法

        /// <summary>
        /// 获取ViewEntity集合
        /// </summary>
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
            // Returns an empty list when there are no ids, so the DAO is not called.
            if (itemIds == null || itemIds.Count <= 0)
            {
                return viewEntityList;
            }

            IList<Sp_item> sp_itemList = _priceRisePaipaiDao.GetItemList(itemIds);
            if (sp_itemList == null || sp_itemList.Count <= 0)
            {
                return viewEntityList;
            }

            BatchItemViewEntity viewEntity = null;
            foreach (Sp_item sp_item in sp_itemList)
            {
                viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = sp_item.Id;
                viewEntity.ItemName = sp_item.Name;
                // The current amount is shown as text. EditedValue and EditState start empty and
                // None for the caller to fill in.
                viewEntity.CurrentValue = DataConvert.ToString(sp_item.Pricerise);
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;

                viewEntityList.Add(viewEntity);
            }

            return viewEntityList;
        }

        /// <summary>
        /// 判断加价幅度是否正确
        /// </summary>
        public bool IsRightForPriceRise(string priceRise)
        {
            bool isRight = true;
            // Accepts an optional leading minus, digits, an optional point and more digits. For
            // example, "1.5" and "-2" match and "abc" does not. Regex.IsMatch throws if the input
            // is null.
            string strRegex = "^\\-?[0-9]*\\.?[0-9]*$";
            isRight = Regex.IsMatch(priceRise, strRegex);
            if(!isRight)
            {
                return isRight;
            }

            // A value that matches the pattern but is zero or negative is rejected. For example,
            // "-2" passes the pattern but fails here.
            if(DataConvert.ToDouble(priceRise) <= 0)
            {
                isRight = false;
            }

            return isRight;
        }

        /// <summary>
        /// 批量修改加价金额
        /// </summary>
        public void Save(IList<BatchItemViewEntity> list, double priceRise)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            Sp_item sp_item = null;

            IList<Sp_item> sp_itemList = new List<Sp_item>();
            foreach (var item in list)
            {
                sp_item = new Sp_item();

                sp_item.Id = item.ItemId;
                // Every row receives the same converted amount.
                sp_item.Pricerise = DataConvert.ToDecimal(priceRise);

                sp_itemList.Add(sp_item);
            }

            _priceRisePaipaiDao.UpdateItemList(sp_itemList);
        }

        /// <summary>
        /// 批量修改可变加价金额
        /// </summary>
        public void Save(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }

            Sp_item sp_item = null;

            IList<Sp_item> sp_itemList = new List<Sp_item>();
            foreach (var item in list)
            {
                sp_item = new Sp_item();

                sp_item.Id = item.ItemId;
                // Convert.ToDecimal throws FormatException on non-numeric text. If that happens,
                // the loop stops before the DAO call and nothing is saved.
                sp_item.Pricerise = Convert.ToDecimal(item.EditedValue);

                sp_itemList.Add(sp_item);
            }

            _priceRisePaipaiDao.UpdateItemList(sp_itemList);
        }

        #endregion
    }
}
