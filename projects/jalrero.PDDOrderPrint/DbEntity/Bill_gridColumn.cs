/*
 * Represents one column placed in a layout: the layout's name and code, the column's name and
 * code, its order and its modify time, all in a keyed EntityCustom store read through DataConvert.
 * Each row carries the same gridname and gridcode keys as Bill_grid. The static helpers load these
 * columns from DataTable rows, or join one field over a list with ValuesConnectUtil.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using Renrafen.CommonUtil;


namespace jalrero.PDDOrderPrint.DbEntity
{
    public class Bill_gridColumn : BaseEntity    
    {
        #region Members

        EntityCustom entityCus;
        public Bill_gridColumn()
        {
            entityCus = new EntityCustom("bill_gridColumn");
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
        /// get or set gridname.<br />
        /// 布局名称
        /// </summary>
        public string Gridname
        {
            // Copied onto each column row as a plain string, so changing it here affects only this
            // row.
            get { return DataConvert.ToString(entityCus["gridname"]); }
            set { entityCus["gridname"] = value; }
        }
        /// <summary>
        /// get or set gridcode.<br />
        /// 布局编码
        /// </summary>
        public string Gridcode
        {
            get { return DataConvert.ToString(entityCus["gridcode"]); }
            set { entityCus["gridcode"] = value; }
        }
        /// <summary>
        /// get or set columnname.<br />
        /// 栏名称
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
            // Free text. The doc lists the expected codes, but the setter accepts any string.
            get { return DataConvert.ToString(entityCus["columncode"]); }
            set { entityCus["columncode"] = value; }
        }
        /// <summary>
        /// get or set sortindex.<br />
        /// 排序 从小到大排序  从上到下排序
        /// </summary>
        public int Sortindex
        {
            // Lower values go higher in the list, so columns with 2, 0, 1 are shown in the order
            // 0, 1, 2. Nothing in this class applies the sort.
            get { return DataConvert.ToInt(entityCus["sortindex"]); }
            set { entityCus["sortindex"] = value; }
        }
        /// <summary>
        /// get or set modifytime.<br />
        /// 更新时间
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// The store made by the copy's constructor is replaced with entityCus.Clone().
        /// </summary>
        public Bill_gridColumn Clone()
        {
            Bill_gridColumn bill_gridColumn = new Bill_gridColumn();
            bill_gridColumn.entityCus = entityCus.Clone();
            return bill_gridColumn;
        }

        /// <summary>
        /// Returns null for a null or empty list. Otherwise it collects each column's store in list
        /// order and delegates the joining to ValuesConnectUtil.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_gridColumn> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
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

        public static string ConnectValuesWithChar(IList<Bill_gridColumn> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Fixes ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// A table with 5 rows gives 5 column entities in the same order, each holding every column
        /// of its row under the column's name. An empty table returns an empty list.
        /// </summary>
        public static IList<Bill_gridColumn> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_gridColumn> entityList = new List<Bill_gridColumn>();
            Bill_gridColumn entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_gridColumn();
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
