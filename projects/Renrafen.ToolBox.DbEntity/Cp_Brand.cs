// Renrafen.ToolBox.DbEntity.Cp_Brand: entity of table cp_Brand, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 网店品牌
    /// </summary>
    public class Cp_Brand : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Cp_Brand()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("cp_Brand");
        }
        #endregion

        #region 重载:基类的抽象方法
        public override EntityCustom EntityCustom { get { return entityCus; } }
        #endregion

        #region 属性(字段)
        /// <summary>
        /// 属性:Id(获取/设置)
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }

        /// <summary>
        /// 属性:BrandCode(获取/设置)
        /// </summary>
        public string BrandCode
        {
            get { return DataConvert.ToString(entityCus["brandcode"]); }
            set { entityCus["brandcode"] = value; }
        }

        /// <summary>
        /// 属性:CategoryCode(获取/设置)
        /// </summary>
        public string CategoryCode
        {
            get { return DataConvert.ToString(entityCus["categorycode"]); }
            set { entityCus["categorycode"] = value; }
        }

        /// <summary>
        /// 属性:Modifydate(获取/设置)
        /// </summary>
        public DateTime Modifydate
        {
            get { return DataConvert.ToDateTime(entityCus["modifydate"]); }
            set { entityCus["modifydate"] = value; }
        }

        /// <summary>
        /// 属性:Pid(获取/设置)
        /// </summary>
        public int Pid
        {
            get { return DataConvert.ToInt(entityCus["pid"]); }
            set { entityCus["pid"] = value; }
        }

        /// <summary>
        /// 属性:Pname(获取/设置)
        /// </summary>
        public string Pname
        {
            get { return DataConvert.ToString(entityCus["pname"]); }
            set { entityCus["pname"] = value; }
        }

        /// <summary>
        /// 属性:Shopid(获取/设置)
        /// </summary>
        public int Shopid
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// 属性:Vid(获取/设置)
        /// </summary>
        public int Vid
        {
            get { return DataConvert.ToInt(entityCus["vid"]); }
            set { entityCus["vid"] = value; }
        }

        /// <summary>
        /// 属性:Vname(获取/设置)
        /// </summary>
        public string Vname
        {
            get { return DataConvert.ToString(entityCus["vname"]); }
            set { entityCus["vname"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Cp_Brand Clone()
        {
            return new Cp_Brand() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Cp_Brand> list, string fieldName, char connectChar,
                                                 WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0) { return null; }

            IList<EntityCustom> list_ec = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                list_ec.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(list_ec, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Cp_Brand> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Cp_Brand> TransDataTableToEntityList(DataTable dt)
        {
            IList<Cp_Brand> list = new List<Cp_Brand>();
            Cp_Brand temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Cp_Brand();
                foreach (DataColumn temp_column in dt.Columns)
                {
                    temp_entity.EntityCustom.SetValue(temp_column.ColumnName, dt.Rows[i][temp_column]);
                }
                list.Add(temp_entity);
            }
            return list;
        }
        #endregion

    }
}
