/*
 * Represents one column definition, with its name, code, width and modify time, kept in a keyed
 * EntityCustom store. The typed properties read the store through DataConvert and write to it
 * directly. The static helpers convert DataTable rows into a list of these definitions, or pass
 * the list's stores to ValuesConnectUtil so one field can be joined into a string.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using Renrafen.CommonUtil;


namespace jalrero.PDDOrderPrint.DbEntity
{
    public class Bill_column : BaseEntity    
    {
        #region Members

        EntityCustom entityCus;
        public Bill_column()
        {
            // The store name is given in lower case. Every property on this instance reads and
            // writes this one store.
            entityCus = new EntityCustom("bill_column");
        }

        #endregion

        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        #region Methods

        /// <summary>
        /// get or set id.
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// get or set width.<br />
        /// 宽度
        /// </summary>
        public int Width
        {
            // The width is stored as an int with no range check, so zero or negative widths pass
            // through unchanged.
            get { return DataConvert.ToInt(entityCus["width"]); }
            set { entityCus["width"] = value; }
        }
        /// <summary>
        /// get or set columnname.
        /// </summary>
        public string Columnname
        {
            get { return DataConvert.ToString(entityCus["columnname"]); }
            set { entityCus["columnname"] = value; }
        }
        /// <summary>
        /// get or set columncode.<br />
        /// 编码 物流公司(物流公司编码)   物流编码(物流编码)   订单号(订单编号)   产品代码(产品编码)   收方企业邮政编码(收件人邮编)  收件方单位(收件人单位) 收方姓名(收件人姓名)  收方手机号码(收件人手机号码)  收方详细地址(收件人详细地址)   重量(货物重量)  体积  揽件时间(发货时间)  订单类型(订单类型)  备注(产品名称)  产品数量(产品数量)  运输方式 固定值为“快递” 
        /// </summary>
        public string Columncode
        {
            // Free text. The doc lists the codes it may carry, but nothing here checks the value
            // against that list.
            get { return DataConvert.ToString(entityCus["columncode"]); }
            set { entityCus["columncode"] = value; }
        }
        /// <summary>
        /// get or set modifytime.
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// Replaces the store made by the new instance's constructor with entityCus.Clone().
        /// </summary>
        public Bill_column Clone()
        {
            Bill_column bill_column = new Bill_column();
            bill_column.entityCus = entityCus.Clone();
            return bill_column;
        }

        /// <summary>
        /// Returns null for a null or empty list. For any other list it collects each item's store
        /// in order and hands the joining to ValuesConnectUtil.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_column> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> listvo = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                listvo.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(listvo, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_column> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Uses ',' as the default separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// A table with 4 rows gives 4 Bill_column objects, each filled with every column of its
        /// own row. A table with no rows gives an empty list.
        /// </summary>
        public static IList<Bill_column> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_column> entityList = new List<Bill_column>();
            Bill_column entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_column();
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
