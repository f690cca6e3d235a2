/*
 * Builds and applies batch listing-state changes (for sale, in store, timed sale) for a set of
 * items. GetSourceViewEntityList loads the items through the DAO and shows each one's current
 * state as text from the "sjsj" enumeration. GetPreviewResult and SaveChange both run TrySave.
 * TrySave turns the user's choice into one row per source item, with an edited value and a Success
 * or Fail state, and builds an Sp_item for each row that passes. A preview discards those Sp_item
 * objects, while SaveChange hands them to the DAO. State codes 1, 2 and 3 map to ForSale, InStore
 * and SaleOnTime.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    /// <summary>
    /// 上下架批量操作
    /// </summary>
    public class OnSellPaipaiService : CommonBaseService, IOnSellPaipaiService
    {
        #region 变量

        /// <summary>
        /// Set once in the constructor and registered with the base service. Every read and write
        /// in this class goes through it.
        /// </summary>
        private IOnSellPaipaiDao _onSellPaipaiDao = null;

        #endregion

        #region 构造

        /// <summary>
        /// 构造
        /// </summary>
        public OnSellPaipaiService(IOnSellPaipaiDao onSellPaipaiDao)
        {
            _onSellPaipaiDao = onSellPaipaiDao;
            // Registers the DAO with the base service so the base class can manage it alongside
            // its own work.
            RegisterDao(_onSellPaipaiDao);
        }

        #endregion

        #region 公有方法

        /// <summary>
        /// 初始化导入的列
        /// </summary>
        public IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList)
        {
            IList<Sp_item> sp_itemList = _onSellPaipaiDao.GetSpItemList(itemIdList);

            #region 去除定时上架下拉选项

            // Enumeration items for the state menu, fetched on each call. The list is trimmed just
            // below before it is used for display lookups.
            IList<Sys_sysEnumItem> enumItems = BaseData.GetEnumItemByCode(2, "sjsj");

            // If any loaded item has a State other than 2, menu entries whose name contains "定时"
            // are removed as the loop meets them. An item whose Onsell code matched a removed
            // entry then falls to the empty CurrentValue branch below.
            foreach (Sp_item sp in sp_itemList)
            {
                if (sp.State != 2)
                {
                    for (int i = 0; i < enumItems.Count; i++)
                    {
                        if (enumItems[i] != null && !string.IsNullOrEmpty(enumItems[i].Enumitemname)
                            && enumItems[i].Enumitemname.IndexOf("定时") >= 0)
                        {
                            enumItems.Remove(enumItems[i]);
                        }
                    }
                }
            }
            
            #endregion

            IList<BatchItemViewEntity> viewEntityList = new List<BatchItemViewEntity>();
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

                // GetEnumItemName rebuilds the code-to-name dictionary from the trimmed list on
                // each call. It keys on the parsed Value, so the item's Onsell text is parsed to
                // int for the lookup.
                if (GetEnumItemName(enumItems).ContainsKey(DataConvert.ToInt(sp_item.Onsell)))
                {
                    if (GetOnSellTypeEnum(DataConvert.ToInt(sp_item.Onsell.Trim())) == OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime)
                    {
                        // A timed sale keeps its date in Onselldate and its time as text in
                        // Onsellhour and Onsellmin. These are joined into one DateTime. For
                        // example, hour "9" and minute "5" render as "name(yyyy-MM-dd 09:05)". The
                        // DateTime constructor throws if the hour is outside 0–23 or the minute is
                        // outside 0–59.
                        DateTime dateTime = new DateTime(sp_item.Onselldate.Year, sp_item.Onselldate.Month, sp_item.Onselldate.Day, DataConvert.ToInt(sp_item.Onsellhour.Trim()), DataConvert.ToInt(sp_item.Onsellmin.Trim()), 0);

                        viewEntity.CurrentValue = GetEnumItemName(enumItems)[DataConvert.ToInt(sp_item.Onsell)] + "(" + dateTime.ToString("yyyy-MM-dd HH:mm") + ")";
                    }
                    else
                    {
                        viewEntity.CurrentValue = GetEnumItemName(enumItems)[DataConvert.ToInt(sp_item.Onsell.Trim())];
                    }
                }
                else
                {
                    // Codes with no matching menu entry show as blank rather than raising a lookup
                    // error.
                    viewEntity.CurrentValue = string.Empty;
                }

                viewEntity.EditedValue = string.Empty;
                // Rows start unedited. TrySave later builds fresh rows carrying the edited value
                // and a Success or Fail state.
                viewEntity.EditState = EditStateEnum.None;
                viewEntityList.Add(viewEntity);
            }

            return viewEntityList;
         }

        /// <summary>
        /// Convert to OnSellTypeEnum
        /// </summary>
        private OnSellPaipaiViewEntity.OnSellTypeEnum GetOnSellTypeEnum(int value)
        {
            // Maps the stored numeric code to the view enum. For example, "3" parsed to 3 gives
            // SaleOnTime. Any code other than 1, 2 or 3 gives None, which CheckUserOpt rejects.
            switch (value)
            {
                case 1:
                    return OnSellPaipaiViewEntity.OnSellTypeEnum.ForSale;
                case 2:
                    return OnSellPaipaiViewEntity.OnSellTypeEnum.InStore;
                case 3:
                    return OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime;
                default:
                    return OnSellPaipaiViewEntity.OnSellTypeEnum.None;
            }
        }

        /// <summary>
        /// 获取上下架数据集合
        /// </summary>
        private Dictionary<int, string> GetEnumItemName(IList<Sys_sysEnumItem> onSellList)
        {
            string enumItemName = string.Empty;
            Dictionary<int, string> dic = new Dictionary<int, string>();
            foreach (Sys_sysEnumItem sys in onSellList)
            {
                // Keys are the trimmed Value text parsed to int. Assigning through the indexer
                // means a repeated value keeps the name of the last item with that value.
                dic[DataConvert.ToInt(sys.Value.Trim())] = sys.Enumitemname;
            }

            return dic;
        }

        /// <summary>
        /// 检测用户选择的准确性
        /// </summary>
        public string CheckUserOpt(OnSellPaipaiViewEntity viewEntity)
        {
            // Returns an empty string when the choice is acceptable and a user-facing message
            // otherwise. TrySave treats an empty string as success.
            string errorMsg = string.Empty;
            if (viewEntity == null || string.IsNullOrEmpty(viewEntity.OnSell) || viewEntity.OnSellType == OnSellPaipaiViewEntity.OnSellTypeEnum.None)
            {
                errorMsg = "请选择上架类型"; return errorMsg;
            }

            switch (viewEntity.OnSellType)
            {
                case OnSellPaipaiViewEntity.OnSellTypeEnum.None:
                default:
                    errorMsg = "请选择上架类型";
                    break;
                case OnSellPaipaiViewEntity.OnSellTypeEnum.ForSale:
                case OnSellPaipaiViewEntity.OnSellTypeEnum.InStore:
                    errorMsg = string.Empty;
                    break;
                case OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime:

                    DateTime date = viewEntity.Date;
                    int hour = DataConvert.ToInt(viewEntity.Hour);
                    int min = DataConvert.ToInt(viewEntity.Minute);
                    // Builds the chosen moment from Date's day plus the selected Hour and Minute.
                    // A non-empty result here depends on the constructor accepting those parts.
                    DateTime defineDateTime = new DateTime(date.Year, date.Month, date.Day, hour, min, 0);

                    // The timed-sale window runs from 10 minutes to 20 days from now. For example,
                    // at 10:00 a choice of 10:05 fails and 10:15 passes. The message prints the
                    // upper bound as a date only.
                    DateTime maxDateTime = DateTime.Now.AddDays(20);
                    DateTime minDateTime = DateTime.Now.AddMinutes(10);

                    if (!(defineDateTime >= minDateTime && defineDateTime <= maxDateTime))
                    {
                        errorMsg = "定时上架时间必须大于" + minDateTime.ToString("yyyy-MM-dd HH:mm") + ",小于" + maxDateTime.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        errorMsg = string.Empty;
                    }

                    break;
            }

            return errorMsg;
        }

        /// <summary>
        /// 获取预览结果
        /// </summary>
        public void GetPreviewResult(OnSellPaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo)
        {
            targetViewEntityList = null;
            errorInfo = string.Empty;
            IList<Sp_item> sp_itemList = null;
            // The Sp_item list built by TrySave is dropped here, so a preview computes rows and
            // errors but persists nothing.
            TrySave(viewEntity, out targetViewEntityList, out errorInfo, out sp_itemList);
        }

        /// <summary>
        /// 保存
        /// </summary>
        public void SaveChange(OnSellPaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> failedBatchItemViewEntityList)
        {
            // Created before any checks, so callers always receive a list, even when the view
            // entity is null.
            failedBatchItemViewEntityList = new List<BatchItemViewEntity>();

            //validate
            string errorInfo = string.Empty;
            IList<BatchItemViewEntity> viewEntityList = null;
            IList<Sp_item> sp_itemList = null;
            if (viewEntity == null)
            {
                return;
            }

            TrySave(viewEntity, out viewEntityList, out errorInfo, out sp_itemList);
            if (viewEntityList == null || viewEntityList.Count <= 0)
            {
                return;
            }

            // Collects the rows that failed. TrySave adds only the passing rows to sp_itemList, so
            // failed rows are reported and not written.
            foreach (BatchItemViewEntity viewEntityTemp in viewEntityList)
            {
                if (viewEntityTemp.EditState == EditStateEnum.Fail)
                {
                    failedBatchItemViewEntityList.Add(viewEntityTemp);
                }
            }

            // Writes the passing items in one call. If every row failed, the list passed here is
            // empty.
            _onSellPaipaiDao.SaveChange(sp_itemList);
        }

        #endregion

        /// <summary>
        /// Produces one result row per source row, in source order. Each row's edited text is the
        /// chosen state's name; timed sales append the row's scheduled time. A row that passes
        /// validation gets Success and a new Sp_item holding the new state. A row that fails gets
        /// Fail, and errorInfo keeps the message of the last failure.
        /// </summary>
        private void TrySave(OnSellPaipaiViewEntity viewEntity, out IList<BatchItemViewEntity> targetViewEntityList, out string errorInfo, out IList<Sp_item> sp_itemList)
        {
            IList<Sys_sysEnumItem> enumItems = BaseData.GetEnumItemByCode(2, "sjsj");

            targetViewEntityList = new List<BatchItemViewEntity>();
            errorInfo = string.Empty;
            sp_itemList = new List<Sp_item>();

            string enumItemName = string.Empty;
            BatchItemViewEntity target = null;
            Sp_item sp_item = null;

            string checkResult = string.Empty;
            // GetEditedValue copies Date. It copies Hour and Minute only for the NewDate change
            // type with EditHourAndMinute set; otherwise they keep the new instance's defaults.
            OnSellPaipaiViewEntity editedValue = GetEditedValue(viewEntity, enumItems);
            // Start time for the first row: the chosen date plus the edited hours and minutes.
            DateTime target1 = (editedValue.Date).AddHours(DataConvert.ToDouble(editedValue.Hour)).AddMinutes(DataConvert.ToDouble(editedValue.Minute));

            int rowIndex = 0;

            foreach (BatchItemViewEntity vEntity in viewEntity.SourceViewEntityList)
            {
                rowIndex++;

                target = new BatchItemViewEntity();
                target.ItemId = vEntity.ItemId;
                target.ItemName = vEntity.ItemName;
                target.CurrentValue = vEntity.CurrentValue;

                // The chosen OnSell code must be a value in the enumeration list, or the
                // dictionary indexer throws.
                enumItemName = GetEnumItemName(enumItems)[DataConvert.ToInt(viewEntity.OnSell.Trim())];
                if (viewEntity.OnSellType == OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime)
                {
                    StringBuilder sb = new StringBuilder();
                    if (viewEntity.Interval)
                    {
                        // With intervals on, each row after the first moves the shared time
                        // forward by IntervalNum units, so row n lands at start + (n−1) ×
                        // interval. For example, a 09:00 start with a 30-minute interval gives
                        // 09:00, 09:30 and 10:00 for three rows.
                        if (rowIndex > 1)
                        {
                            switch (viewEntity.IntervalType)
                            {
                                case OnSellPaipaiViewEntity.IntervalTypeEnum.Day:
                                    target1 = target1.AddDays(DataConvert.ToDouble(viewEntity.IntervalNum));
                                    break;
                                case OnSellPaipaiViewEntity.IntervalTypeEnum.Hour:
                                    target1 = target1.AddHours(DataConvert.ToDouble(viewEntity.IntervalNum));
                                    break;
                                case OnSellPaipaiViewEntity.IntervalTypeEnum.Minute:
                                    target1 = target1.AddMinutes(DataConvert.ToDouble(viewEntity.IntervalNum));
                                    break;
                            }
                        }
                        
                    }

                    sb.Append(GetEnumItemName(enumItems)[DataConvert.ToInt(viewEntity.OnSell.Trim())]);
                    sb.Append("(");
                    sb.Append(target1.ToString("yyyy-MM-dd HH:mm"));
                    sb.Append(")");
                    enumItemName = sb.ToString();
                }

                target.EditedValue = enumItemName;

                //check userOpt
                checkResult = CheckUserOpt(viewEntity);
                if (string.IsNullOrEmpty(checkResult) && viewEntity.OnSellType == OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime)
                {
                    DateTime rowMaxDateTime = DateTime.Now.AddDays(20);
                    DateTime rowMinDateTime = DateTime.Now.AddMinutes(10);
                    if (target1 < rowMinDateTime || target1 > rowMaxDateTime)
                    {
                        checkResult = "定时上架时间必须大于" + rowMinDateTime.ToString("yyyy-MM-dd HH:mm") + ",小于" + rowMaxDateTime.ToString("yyyy-MM-dd");
                    }
                }
                if(string.IsNullOrEmpty(checkResult))
                {
                    target.EditState = EditStateEnum.Success;

                    sp_item = new Sp_item();
                    sp_item.Id = vEntity.ItemId;
                    sp_item.Name = vEntity.ItemName;
                    // Only Id, Name and the state code are set, plus the schedule fields for timed
                    // sales. Other Sp_item fields stay at their defaults when handed to the DAO.
                    sp_item.Onsell = viewEntity.OnSell;

                    if (viewEntity.OnSellType == OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime)
                    {
                        sp_item.Onselldate = target1.Date;

                        // Hour and minute are stored as unpadded text, for example "9" rather than
                        // "09". GetSourceViewEntityList parses them back with DataConvert.ToInt.
                        sp_item.Onsellhour = target1.Hour.ToString();
                        sp_item.Onsellmin = target1.Minute.ToString();
                    }

                    sp_itemList.Add(sp_item);
                }
                else
                {
                    target.EditState = EditStateEnum.Fail;
                    errorInfo = checkResult;
                }

                targetViewEntityList.Add(target);
            }
        }

        /// <summary>
        /// Returns a new entity holding only the date and time parts TrySave needs. The outer
        /// switch lists the four known state types; any other value returns an entity with just
        /// Date set.
        /// </summary>
        private OnSellPaipaiViewEntity GetEditedValue(OnSellPaipaiViewEntity viewEntity, IList<Sys_sysEnumItem> onSellList)
        {
            OnSellPaipaiViewEntity target = new OnSellPaipaiViewEntity();
            target.Date = viewEntity.Date;

            switch(viewEntity.OnSellType)
            {
                case OnSellPaipaiViewEntity.OnSellTypeEnum.None:
                case OnSellPaipaiViewEntity.OnSellTypeEnum.ForSale:
                case OnSellPaipaiViewEntity.OnSellTypeEnum.InStore:
                case OnSellPaipaiViewEntity.OnSellTypeEnum.SaleOnTime:
                    switch (viewEntity.ChangeType)
                    {
                        case OnSellPaipaiViewEntity.ChangeTypeEnum.None:

                            break;
                        // Only the NewDate change type carries hour and minute. Interval settings
                        // are copied only when intervals are enabled as well.
                        case OnSellPaipaiViewEntity.ChangeTypeEnum.NewDate:

                            if (viewEntity.EditHourAndMinute)
                            {
                                target.Hour = viewEntity.Hour;
                                target.Minute = viewEntity.Minute;
                                if (viewEntity.Interval)
                                {
                                    target.IntervalType = viewEntity.IntervalType;
                                    target.IntervalNum = viewEntity.IntervalNum;
                                }
                            }

                            break;
                        case OnSellPaipaiViewEntity.ChangeTypeEnum.Formula:

                            break;
                    }
                    break;
            }


            return target;
        }
    }
}
