/*
 * Holds one bill_MallMaskShop record, linking a shop id to a mall mask id and name plus two free
 * custom strings and a modify time. All values sit in one EntityCustom store keyed by column name:
 * getters convert through DataConvert, and setters write the value as given. The static helpers
 * clone a record, join one named field over a list through ValuesConnectUtil, and map DataTable
 * rows to records column by column.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.DDDDOrderPrint.DbEntity
{
    public class Bill_MallMaskShop : BaseEntity
    {
        /// <summary>
        /// Single store behind all properties, created for table "bill_MallMaskShop". The property
        /// keys must match the column names of any DataTable loaded through
        /// TransDataTableToEntityList.
        /// </summary>
        private EntityCustom entityCus;
        public Bill_MallMaskShop()
        {
            entityCus = new EntityCustom("bill_MallMaskShop");
        }


        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

        /// <summary>
        /// 自增id
        ///</summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// 店铺id
        ///</summary>
        public int ShopId
        {
            get { return DataConvert.ToInt(entityCus["shopId"]); }
            set { entityCus["shopId"] = value; }
        }
        /// <summary>
        /// mallMaskId
        ///</summary>
        public string MallMaskId
        {
            // MallMaskId is stored and read as a string, not an int like ShopId.
            get { return DataConvert.ToString(entityCus["mallMaskId"]); }
            set { entityCus["mallMaskId"] = value; }
        }
        /// <summary>
        /// mallMaskName
        ///</summary>
        public string MallMaskName
        {
            get { return DataConvert.ToString(entityCus["mallMaskName"]); }
            set { entityCus["mallMaskName"] = value; }
        }
        /// <summary>
        /// 修改日期
        ///</summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }
        /// <summary>
        /// 自定义1
        ///</summary>
        public string Custom1
        {
            // Custom1 and Custom2 are plain string columns; nothing in this class gives them a
            // fixed meaning.
            get { return DataConvert.ToString(entityCus["custom1"]); }
            set { entityCus["custom1"] = value; }
        }
        /// <summary>
        /// 自定义2
        ///</summary>
        public string Custom2
        {
            get { return DataConvert.ToString(entityCus["custom2"]); }
            set { entityCus["custom2"] = value; }
        }
        #region 实体克隆
        public Bill_MallMaskShop Clone()
        {
            Bill_MallMaskShop newEntity = new Bill_MallMaskShop();
            // Replaces the constructor's fresh store with a clone of this one, so the new record
            // does not reuse this record's store object.
            newEntity.entityCus = entityCus.Clone();
            return newEntity;
        }
        #endregion

        #region 静态方法
        public static string ConnectValuesWithChar(IList<Bill_MallMaskShop> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                // A null or empty list gives null, so a caller building a query from the result
                // must handle null.
                return null;
            }

            IList<EntityCustom> w = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                // Keeps list order when handing the stores to ValuesConnectUtil.
                w.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(w, fieldName, connectChar, wrapCharType, trim);
        }
        public static string ConnectValuesWithChar(IList<Bill_MallMaskShop> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma separator by default.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        //DataTable转换成IList<T>
        public static IList<Bill_MallMaskShop> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_MallMaskShop> list = new List<Bill_MallMaskShop>();
            Bill_MallMaskShop t = null;
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                // A fresh record for each DataTable row, so every entry in the returned list is a
                // separate object.
                t = new Bill_MallMaskShop();
                foreach (DataColumn column in dt.Columns)
                {
                    // Copies every column under its own name, including columns no property reads.
                    t.EntityCustom.SetValue(column.ColumnName, dt.Rows[j][column]);
                }
                list.Add(t);
            }
            return list;
        }
        #endregion
    }

}
