/*
 * Wraps one row of the bill_splitEncryptedData table as a typed entity. All of its properties read
 * from and write to a single EntityCustom key-value store. Each getter passes the stored value
 * through a DataConvert helper, and each setter writes the raw value back under its column key, so
 * the store alone holds the state. The static helpers do two jobs: they build a list of these
 * entities from a DataTable, and they hand a list's stores to ValuesConnectUtil to join one
 * field's values.
 */
using Renrafen.CommonUtil;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class Bill_SplitEncryptedDatas : BaseEntity
    {
        /// <summary>
        /// Backing store for every property; the constructor creates it and Clone replaces it, so
        /// no property keeps a field of its own.
        /// </summary>
        private EntityCustom entityCus;

        public Bill_SplitEncryptedDatas()
        {
            // Only the table name is given here; values arrive later through the setters, through
            // SetValue in TransDataTableToEntityList, or through Clone.
            this.entityCus = new EntityCustom("bill_splitEncryptedData");
        }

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
        /// Keyed by "logisticsNo", so a DataTable column with that name is what this property reads
        /// after TransDataTableToEntityList.
        /// </summary>
        public string LogisticsNo
        {
            get
            {
                return DataConvert.ToString(entityCus["logisticsNo"]);
            }
            set
            {
                entityCus["logisticsNo"] = value;
            }
        }

        /// <summary>
        /// Returned exactly as stored; nothing in this class decrypts it or checks it against
        /// Signature.
        /// </summary>
        public string EncryptedData
        {
            get
            {
                return DataConvert.ToString(entityCus["encryptedData"]);
            }
            set
            {
                entityCus["encryptedData"] = value;
            }
        }

        public string Signature
        {
            get
            {
                return DataConvert.ToString(entityCus["signature"]);
            }
            set
            {
                entityCus["signature"] = value;
            }
        }

        public string Ver
        {
            get
            {
                return DataConvert.ToString(entityCus["ver"]);
            }
            set
            {
                entityCus["ver"] = value;
            }
        }

        /// <summary>
        /// Set as a DateTime, but a loaded row may hold any database value, so each get converts it
        /// again through DataConvert.ToDateTime.
        /// </summary>
        public DateTime Modifytime
        {
            get
            {
                return DataConvert.ToDateTime(entityCus["modifytime"]);
            }
            set
            {
                entityCus["modifytime"] = value;
            }
        }

        public Bill_SplitEncryptedDatas Clone()
        {
            Bill_SplitEncryptedDatas newEntity = new Bill_SplitEncryptedDatas();
            // The blank store made by the constructor is discarded; the copy keeps whatever
            // EntityCustom.Clone returns for this entity's store.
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
        public static string ConnectValuesWithChar(IList<Bill_SplitEncryptedDatas> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null rather than an empty string, so callers must check
            // for null before using the result.
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            else
            {
                // Collects each entity's store in list order, because ValuesConnectUtil works on
                // EntityCustom objects, not on this type.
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
        public static string ConnectValuesWithChar(IList<Bill_SplitEncryptedDatas> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same as the full overload with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        public static IList<Bill_SplitEncryptedDatas> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_SplitEncryptedDatas> list = new List<Bill_SplitEncryptedDatas>();
            Bill_SplitEncryptedDatas tempEntity;
            // A table with zero rows yields an empty list, not null; a table with 3 rows and 5
            // columns yields 3 entities after 15 SetValue calls.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                tempEntity = new Bill_SplitEncryptedDatas();
                foreach (DataColumn dc in dt.Columns)
                {
                    // Copies every column by its name, including columns that no property here
                    // reads.
                    tempEntity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                list.Add(tempEntity);
            }
            return list;
        }
    }
}
