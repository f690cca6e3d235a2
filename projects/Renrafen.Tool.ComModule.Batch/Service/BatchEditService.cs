// Renrafen.Tool.ComModule.Batch.Service.BatchEditService: what the module's written batch edit services (title, price, stock; no part holds them) share: the chosen items as rows with their current value, and the edited rows with the items that pass the value's check.
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 批量修改Service基类
    /// </summary>
    public class BatchEditService : CommonBaseService
    {
        /// <summary>
        /// 每个宝贝一行，带当前值
        /// </summary>
        protected static IList<BatchItemViewEntity> GetViewEntityList(IList<Sp_item> sp_itemList, Func<Sp_item, string> currentValue)
        {
            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
            foreach (Sp_item sp_item in sp_itemList)
            {
                BatchItemViewEntity viewEntity = new BatchItemViewEntity();
                viewEntity.ItemId = sp_item.Id;
                viewEntity.ItemName = sp_item.Name;
                viewEntity.ShopId = sp_item.Shopid;
                viewEntity.CurrentValue = currentValue(sp_item);
                viewEntity.EditedValue = string.Empty;
                viewEntity.EditState = EditStateEnum.None;
                viewEntityList.Add(viewEntity);
            }
            return viewEntityList;
        }

        /// <summary>
        /// 每个宝贝一行预览；新值通过检查的宝贝另有一条待保存的记录（只有改过的列）。errorInfo 为最后一个出错行的信息
        /// </summary>
        protected static IList<BatchItemViewEntity> GetEditedList(IList<BatchItemViewEntity> sourceList, Func<string, string> editedValue, Func<string, string> checkValue, Action<Sp_item, string> setValue, out string errorInfo, out IList<Sp_item> sp_itemList)
        {
            IList<BatchItemViewEntity> targetList = new List<BatchItemViewEntity>();
            sp_itemList = new List<Sp_item>();
            errorInfo = string.Empty;
            foreach (BatchItemViewEntity source in sourceList)
            {
                BatchItemViewEntity target = new BatchItemViewEntity();
                target.ItemId = source.ItemId;
                target.ItemName = source.ItemName;
                target.ShopId = source.ShopId;
                target.CurrentValue = source.CurrentValue;
                target.EditedValue = editedValue(source.CurrentValue ?? string.Empty);
                string error = checkValue(target.EditedValue);
                if (string.IsNullOrEmpty(error))
                {
                    target.EditState = EditStateEnum.Success;
                    Sp_item sp_item = new Sp_item();
                    sp_item.Id = target.ItemId;
                    setValue(sp_item, target.EditedValue);
                    sp_itemList.Add(sp_item);
                }
                else
                {
                    target.EditState = EditStateEnum.Fail;
                    errorInfo = error;
                }
                targetList.Add(target);
            }
            return targetList;
        }

        protected static IList<BatchItemViewEntity> GetFailedList(IList<BatchItemViewEntity> targetList)
        {
            IList<BatchItemViewEntity> failedList = new List<BatchItemViewEntity>();
            foreach (BatchItemViewEntity target in targetList)
            {
                if (target.EditState == EditStateEnum.Fail)
                {
                    failedList.Add(target);
                }
            }
            return failedList;
        }
    }
}
