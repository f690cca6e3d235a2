/*
 * Wraps one row of the bill_SplitRecord table as a typed entity. The row ties an order code and a
 * package index to a print type, two print-state flags, a creation time and a waybill code. Every
 * property keeps its value in a single EntityCustom store under a column key. Getters convert the
 * stored value through DataConvert, and setters write the raw value back. The static helpers fill
 * a list of these entities from a DataTable and pass a list's stores to ValuesConnectUtil to join
 * one chosen field.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class Bill_SplitRecord : BaseEntity
    {
        /// <summary>
        /// Holds every column value; properties read and write through it, and Clone swaps it for a
        /// copy.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_SplitRecord()
        {
            // Binds the store to the bill_SplitRecord table name; no column value is set here.
            this.entityCus = new EntityCustom("bill_SplitRecord");
        }

        /// <summary>
        /// Hands the shared store to BaseEntity code and to the static helpers, which fill and read
        /// it directly.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return this.entityCus;
            }
        }

        public int Id
        {
            get
            {
                return DataConvert.ToInt(entityCus["id"]);
            }
            set
            {
                entityCus["id"] = value;
            }
        }

        /// <summary>
        /// 订单编号
        /// </summary>
        public string OrderCode
        {
            // Keyed as "orderCode"; a query must return a column of that name for this property to
            // see it after loading.
            get
            {
                return DataConvert.ToString(entityCus["orderCode"]);
            }
            set
            {
                entityCus["orderCode"] = value;
            }
        }

        /// <summary>
        /// 从0开始，包裹号
        /// </summary>
        public int PrintIndex
        {
            // Read through DataConvert.ToInt, so the value a loaded row stored is converted on
            // every get rather than once.
            get
            {
                return DataConvert.ToInt(entityCus["printIndex"]);
            }
            set
            {
                entityCus["printIndex"] = value;
            }
        }

        /// <summary>
        ///  快递类型
        /// </summary>
        public string PrintType
        {
            // Kept as a free string; nothing in this class limits which values it may hold.
            get
            {
                return DataConvert.ToString(entityCus["printType"]);
            }
            set
            {
                entityCus["printType"] = value;
            }
        }

        /// <summary>
        ///  是否打印总面单了，如果未打印总面单，在物流公司管理界面是不可编辑拆分单状态的物流公司的
        /// </summary>
        public int IsSplitPrinted
        {
            // Kept as an int rather than a bool, so callers compare numbers such as 0 and 1
            // instead of testing a flag.
            get
            {
                return DataConvert.ToInt(entityCus["isSplitPrinted"]);
            }
            set
            {
                entityCus["isSplitPrinted"] = value;
            }
        }

        /// <summary>
        ///  针对EMS拉单，标识打印了单号，但是没有拉单，防止打印重复
        ///  并且记录面单内容用来重新打印
        /// </summary>
        public int IsSinglePrinted
        {
            // Stored as an int as well, separate from IsSplitPrinted, so the two print states can
            // differ on the same record.
            get
            {
                return DataConvert.ToInt(entityCus["isSinglePrinted"]);
            }
            set
            {
                entityCus["isSinglePrinted"] = value;
            }
        }

        /// <summary>
        ///  创建时间(重要：因本地数据库缺失，新增本地冗余数据库，导致从云端获取本地数据丢失，冗余创建时间标记)
        /// </summary>
        public DateTime CreateTime
        {
            get
            {
                // Converted through DataConvert.ToDateTime on every read, so a value loaded from a
                // DataTable need not already be a DateTime.
                return DataConvert.ToDateTime(entityCus["createTime"]);
            }
            set
            {
                entityCus["createTime"] = value;
            }
        }

        /// <summary>
        /// 运单号
        /// </summary>
        public string WaybillCode
        {
            get
            {
                return DataConvert.ToString(entityCus["waybillCode"]);
            }
            // Written back under "waybillCode" without any check, so an empty or null code is
            // stored as given.
            set { entityCus["waybillCode"] = value; }

        }

        public Bill_SplitRecord Clone()
        {
            Bill_SplitRecord newEntity = new Bill_SplitRecord();
            // Replaces the constructor's fresh store with EntityCustom.Clone of this one, so the
            // copy holds what that Clone returns.
            newEntity.entityCus = this.entityCus.Clone();
            return newEntity;
        }

        /// <summary>
        /// 获得连接指定条件的符合条件的属性，返回连接好的字符串
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName">数据实体的列名,如果是顶部字段则就是列名，扩展字段，那么给的是内部的key-value的key</param>
        /// <param name="connectChar">连接符</param>
        /// <param name="wrapCharType">连接数据单边包裹的字符</param>
        /// <param name="trim">连接的值是否要去前后空格</param>
        public static string ConnectValuesWithChar(IList<Bill_SplitRecord> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // Both a null list and an empty list return null; only a list with at least one record
            // reaches ValuesConnectUtil.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            else
            {
                // Gathers the records' stores in the same order as the list, so the joined values
                // keep the caller's order.
                IList<EntityCustom> tempLit = new List<EntityCustom>();
                for (int i = 0; i < list.Count; i++)
                {
                    tempLit.Add(list[i].EntityCustom);
                }

                return ValuesConnectUtil.ConnectValuesWithChar(tempLit, fieldName, connectChar, wrapCharType, trim);
            }
        }
        /// <summary>
        /// 获得连接指定条件的符合条件的属性，返回连接好的字符串 (默认逗号连接)
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fieldName">数据实体的列名,如果是顶部字段则就是列名，扩展字段，那么给的是内部的key-value的key</param>
        /// <param name="wrapCharType">连接数据单边包裹的字符</param>
        /// <param name="trim">连接的值是否要去前后空格</param>
        public static string ConnectValuesWithChar(IList<Bill_SplitRecord> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Default-separator form; it forwards to the overload above with ','.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<Bill_SplitRecord> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_SplitRecord> list = new List<Bill_SplitRecord>();
            Bill_SplitRecord tempEntity;
            // Each row becomes one new record, so an empty table gives an empty list and a null
            // table throws when Rows is read.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                tempEntity = new Bill_SplitRecord();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Every column goes into the store under its own name, whether or not a
                    // property reads that key.
                    tempEntity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(tempEntity);
            }
            return list;
        }
    }
}
