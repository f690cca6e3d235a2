/*
 * Maps one bill_itemShortName record onto typed properties over one EntityCustom. The record holds
 * an item name and a short name, together with a code, an online key, a shop id, a weight and a
 * modify time. Values go in raw through the setters and come out through DataConvert.
 * TransDataTableToEntityList turns a whole result table into a list, and ConnectValuesWithChar
 * turns a chosen field across such a list into one delimited string.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.DbEntity
{

    public class Bill_itemShortName : BaseEntity
    {
        EntityCustom entityCus;
        public Bill_itemShortName()
        {
            this.entityCus = new EntityCustom("bill_itemShortName");
        }

        public override EntityCustom EntityCustom
        {
            get
            {
                return this.entityCus;
            }
        }
        #region 字段


        public int Id
        {
            set { this.entityCus["id"] = value; }
            get { return DataConvert.ToInt(this.entityCus["id"]); }
        }
        public string Itemname
        {
            set { this.entityCus["itemname"] = value; }
            get { return DataConvert.ToString(this.entityCus["itemname"]); }
        }
        public string Itemshortname
        {
            set { this.entityCus["itemshortname"] = value; }
            get { return DataConvert.ToString(this.entityCus["itemshortname"]); }
        }
        public string Code
        {
            set { this.entityCus["code"] = value; }
            get { return DataConvert.ToString(this.entityCus["code"]); }
        }
        public string Onlinekey
        {
            set { this.entityCus["onlinekey"] = value; }
            get { return DataConvert.ToString(this.entityCus["onlinekey"]); }
        }
        public DateTime Modifytime
        {
            set { this.entityCus["modifytime"] = value; }
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
        }
        /// <summary>
        /// Declared after Modifytime, but since every value is addressed by key, property order has
        /// no effect on storage or loading.
        /// </summary>
        public int Shopid
        {
            set { this.entityCus["shopid"] = value; }
            get { return DataConvert.ToInt(this.entityCus["shopid"]); }
        }
        /// <summary>
        /// Weight is a string here, not a number, so only DataConvert.ToString is applied and this
        /// class does no numeric parsing or unit handling.
        /// </summary>
        public string Weight
        {
            set { this.entityCus["weight"] = value; }
            get { return DataConvert.ToString(this.entityCus["weight"]); }
        }
        #endregion


        #region 方法
        /// <summary>
        /// 克隆方法，创建当前记录的一个副本
        /// </summary>
        public Bill_itemShortName Clone()
        {
            Bill_itemShortName clone = new Bill_itemShortName();
            clone.entityCus = this.entityCus.Clone();
            return clone;
        }

        /// <summary>
        /// Returns null for a null or zero-length list, so a caller that concatenates the result
        /// has to handle that null. With four items and connectChar '|', the four EntityCustom
        /// objects go to ValuesConnectUtil in list order.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_itemShortName> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_itemShortName> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Rows are read by index and columns by DataColumn. A table column named 'shopid'
        /// therefore fills the slot the Shopid property reads, provided EntityCustom matches the
        /// names.
        /// </summary>
        public static IList<Bill_itemShortName> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_itemShortName> entityList = new List<Bill_itemShortName>();
            Bill_itemShortName entity = null;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_itemShortName();
                foreach (DataColumn dc in dt.Columns)
                {
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }

                entityList.Add(entity);
            }
            return entityList;
        }
        #endregion

    }
}
