/*
 * Loads items into grid rows, validates a typed shipping value, and writes values back through an
 * injected DAO that the constructor registers with the base service. GetViewEntityList fills each
 * row's current value from the stored field and leaves its edited value empty. IsRightForShipEMS
 * screens user text in four steps, stopping at the first failure. There are two Save overloads.
 * One applies a single value to every row, and the other applies each row's own edited value. Both
 * send items that carry only Id and Shipems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.Batch.IDao;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using System.Text.RegularExpressions;

namespace Renrafen.Tool.ComModule.Batch.Service
{
    public class ShipEMSTaobaoService :CommonBaseService,IShipEMSTaobaoService
    {
        #region Fields...
        private IShipEMSTaobaoDao _shipEMSTaobaoDao = null;
        #endregion

        #region Constructor...
        public ShipEMSTaobaoService(IShipEMSTaobaoDao shipEMSTaobaoDao)
        {
            this._shipEMSTaobaoDao = shipEMSTaobaoDao;
                this.RegisterDao(this._shipEMSTaobaoDao);
        }
        #endregion

        #region IShipEMSTaobaoService...
        public IList<BatchItemViewEntity> GetViewEntityList(IList<int> itemIds)
        {
            IList<Sp_item> items = this._shipEMSTaobaoDao.GetItemList(itemIds);
            BatchItemViewEntity viewEntity = null;
            IList<BatchItemViewEntity> viewEntities = new List<BatchItemViewEntity>();
            // A null or empty result from the DAO gives an empty list, never null.
            if (items != null && items.Count > 0)
            {                
                foreach (Sp_item item in items)
                {
                    viewEntity = new BatchItemViewEntity();
                    viewEntity.ItemId = item.Id;
                    viewEntity.ItemName = item.Name;
                    viewEntity.CurrentValue = DataConvert.ToString(item.Shipems);
                    viewEntity.EditedValue = string.Empty;
                    viewEntity.EditState = EditStateEnum.None;
                    viewEntities.Add(viewEntity);
                }       
            }

            return viewEntities;      
        }

        /// <summary>
        /// shipEMS must be non-null because Trim is called on it. Each check works on the trimmed
        /// text, so surrounding spaces are ignored.
        /// </summary>
        public bool IsRightForShipEMS(string shipEMS)  
        {
            //1.是否有不规范的字符
            string validateTmpl1 = "^\\-?[0-9]*\\.?[0-9]*$";
            // This pattern allows an optional minus sign, digits and one dot. An empty string also
            // matches this pattern.
            bool isValid = Regex.IsMatch(shipEMS.Trim(), validateTmpl1);
            if (!isValid)
            {
                return false;
            }

            //2.不能有全角的数字
            foreach (char c in shipEMS.Trim().ToCharArray())
            {
                // This check rejects any character strictly between U+FF00 and U+FF5F, which is
                // the Unicode full-width form block.
                if (c > 0xFF00 && c < 0xFF5F)
                {
                    return false;
                }
            }

            //3.price范围0.01-999999
            double priceTmp = DataConvert.ToDouble(shipEMS.Trim());
            // This range check also rejects any negative value or zero that passed the first
            // pattern.
            if (priceTmp < 0.01 || priceTmp > 999999)
            {
                return false;
            }

            //4.最多有两位小数
            string validateTmpl2 = "^(((0|[1-9]\\d{0,})\\.\\d{1,2})|([1-9]*[1-9][0-9]*))$";
            // The value must be either an integer without a leading zero or a number with one or
            // two decimal places. For example, "12.5" passes, while "12.345", "012" and "5." fail.
            isValid = Regex.IsMatch(shipEMS.Trim(), validateTmpl2);
            if (!isValid)
            {
                return false;
            }

            return true;
        }

        public void Save(IList<BatchItemViewEntity> list, double shipEMS)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Sp_item item = null;
            IList<Sp_item> items = new List<Sp_item>();
            foreach (BatchItemViewEntity info in list)
            {
                item = new Sp_item();
                item.Id = info.ItemId;
                // Every row gets the same value, converted once per row from the double argument.
                item.Shipems = DataConvert.ToDecimal(shipEMS);
                items.Add(item);
            }

            this._shipEMSTaobaoDao.UpdateItemList(items);
        }
        public void Save(IList<BatchItemViewEntity> list)
        {
            if (list == null || list.Count <= 0)
            {
                return;
            }
            Sp_item item = null;
            IList<Sp_item> items = new List<Sp_item>();
            foreach (BatchItemViewEntity info in list)
            {
                item = new Sp_item();
                item.Id = info.ItemId;
                // Each row's EditedValue string is converted on its own, so callers should
                // validate these strings first.
                item.Shipems = DataConvert.ToDecimal(info.EditedValue);
                items.Add(item);
            }

            this._shipEMSTaobaoDao.UpdateItemList(items);
        }
        #endregion
    }
}
