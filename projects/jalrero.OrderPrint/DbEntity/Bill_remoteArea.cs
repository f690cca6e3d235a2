/*
 * Maps one row of the Bill_remoteArea table: a province, city and district with their ids and
 * names, plus a special address and timestamps. Properties keep their values in a private
 * EntityCustom under camelCase keys and convert them through DataConvert on read.
 * TransDataTableToEntityList fills entities column by column from a DataTable.
 * ConnectValuesWithChar joins one field across a list, and Clone returns an entity over a copied
 * store.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;

namespace jalrero.OrderPrint.DbEntity
{
    /// <summary>
    /// 偏远地区(实体类)
    /// </summary>
    public class Bill_remoteArea : BaseEntity
    {
        /// <summary>
        /// All column values live here. The constructor names the table and Clone swaps in a copy.
        /// </summary>
        private EntityCustom entityCus = null;

        #region 构造函数
        public Bill_remoteArea()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("Bill_remoteArea");
        }
        #endregion

        #region 重载:基类的抽象方法
        public override EntityCustom EntityCustom { get { return entityCus; } }
        #endregion

        #region 属性(字段)
        /// <summary>
        /// 属性:自增ID(获取/设置)
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 属性:省ID(获取/设置)
        /// </summary>
        public string ProvinceId
        {
            // Region ids are stored and returned as strings, not ints, so callers compare them as
            // text. This property reads the slot keyed provinceId, and TransDataTableToEntityList
            // stores columns under their own names, so it sees a loaded value only when a column
            // name matches that key.
            get { return DataConvert.ToString(entityCus["provinceId"]); }
            set { entityCus["provinceId"] = value; }
        }

        /// <summary>
        /// 属性:省名(获取/设置)
        /// </summary>
        public string ProvinceName
        {
            get { return DataConvert.ToString(entityCus["provinceName"]); }
            set { entityCus["provinceName"] = value; }
        }

        /// <summary>
        /// 属性:市ID(获取/设置)
        /// </summary>
        public string CityId
        {
            get { return DataConvert.ToString(entityCus["cityId"]); }
            set { entityCus["cityId"] = value; }
        }

        /// <summary>
        /// 属性:市名(获取/设置)
        /// </summary>
        public string CityName
        {
            get { return DataConvert.ToString(entityCus["cityName"]); }
            set { entityCus["cityName"] = value; }
        }

        /// <summary>
        /// 属性:区/县ID(获取/设置)
        /// </summary>
        public string DistrictId
        {
            get { return DataConvert.ToString(entityCus["districtId"]); }
            set { entityCus["districtId"] = value; }
        }

        /// <summary>
        /// 属性:区/县名(获取/设置)
        /// </summary>
        public string DistrictName
        {
            get { return DataConvert.ToString(entityCus["districtName"]); }
            set { entityCus["districtName"] = value; }
        }

        /// <summary>
        /// 属性:创建时间(获取/设置)
        /// </summary>
        public DateTime CreateTime
        {
            // CreateTime and ModifyTime are only stored here; nothing in this class sets them
            // automatically.
            get { return DataConvert.ToDateTime(entityCus["createTime"]); }
            set { entityCus["createTime"] = value; }
        }

        /// <summary>
        /// 属性:修改时间(获取/设置)
        /// </summary>
        public DateTime ModifyTime
        {
            get { return DataConvert.ToDateTime(entityCus["modifyTime"]); }
            set { entityCus["modifyTime"] = value; }
        }

        /// <summary>
        /// 属性:特殊地址(获取/设置)
        /// </summary>
        public string SpecialAddress
        {
            // Free text kept next to the structured province, city and district fields; no link
            // between them is enforced here.
            get { return DataConvert.ToString(entityCus["specialAddress"]); }
            set { entityCus["specialAddress"] = value; }
        }
        #endregion


        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Bill_remoteArea Clone()
        {
            // Declared with new, so it hides BaseEntity's Clone. The initializer runs after the
            // constructor and replaces the fresh store with the copied one.
            return new Bill_remoteArea() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_remoteArea> list, string fieldName, char connectChar,
                                                 WrapCharType wrapCharType, bool trim)
        {
            // Returns null, not an empty string, for a null or empty list.
            if (list == null || list.Count <= 0) { return null; }

            // Gathers each entity's store in list order, because the shared utility works on
            // EntityCustom values.
            IList<EntityCustom> list_ec = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                list_ec.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(list_ec, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_remoteArea> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            // Comma overload: forwards everything to the full version with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Bill_remoteArea> TransDataTableToEntityList(DataTable dt)
        {
            // A table with no rows gives an empty list; a null table throws on dt.Rows.
            IList<Bill_remoteArea> list = new List<Bill_remoteArea>();
            Bill_remoteArea temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Bill_remoteArea();
                foreach (DataColumn temp_column in dt.Columns)
                {
                    // Every column is copied into the new store under its own name, including
                    // columns that no property reads.
                    temp_entity.EntityCustom.SetValue(temp_column.ColumnName, dt.Rows[i][temp_column]);
                }
                list.Add(temp_entity);
            }
            return list;
        }
        #endregion
    }
}
