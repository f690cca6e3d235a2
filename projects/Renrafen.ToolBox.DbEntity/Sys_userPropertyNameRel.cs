// Renrafen.ToolBox.DbEntity.Sys_userPropertyNameRel: entity of table sys_userPropertyNameRel, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 属性名对应
    /// </summary>
    public class Sys_userPropertyNameRel : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sys_userPropertyNameRel()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sys_userPropertyNameRel");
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
        /// 属性:Checkstate(获取/设置)
        /// </summary>
        public int Checkstate
        {
            get { return DataConvert.ToInt(entityCus["checkstate"]); }
            set { entityCus["checkstate"] = value; }
        }

        /// <summary>
        /// 属性:Del(获取/设置)
        /// </summary>
        public int Del
        {
            get { return DataConvert.ToInt(entityCus["del"]); }
            set { entityCus["del"] = value; }
        }

        /// <summary>
        /// 属性:Isupload(获取/设置)
        /// </summary>
        public int Isupload
        {
            get { return DataConvert.ToInt(entityCus["isupload"]); }
            set { entityCus["isupload"] = value; }
        }

        /// <summary>
        /// 属性:Modifytime(获取/设置)
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// 属性:Proname1(获取/设置)
        /// </summary>
        public string Proname1
        {
            get { return DataConvert.ToString(entityCus["proname1"]); }
            set { entityCus["proname1"] = value; }
        }

        /// <summary>
        /// 属性:Proname2(获取/设置)
        /// </summary>
        public string Proname2
        {
            get { return DataConvert.ToString(entityCus["proname2"]); }
            set { entityCus["proname2"] = value; }
        }

        /// <summary>
        /// 属性:Uploaduser(获取/设置)
        /// </summary>
        public string Uploaduser
        {
            get { return DataConvert.ToString(entityCus["uploaduser"]); }
            set { entityCus["uploaduser"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Sys_userPropertyNameRel Clone()
        {
            return new Sys_userPropertyNameRel() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_userPropertyNameRel> list, string fieldName, char connectChar,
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

        public static string ConnectValuesWithChar(IList<Sys_userPropertyNameRel> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_userPropertyNameRel> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_userPropertyNameRel> list = new List<Sys_userPropertyNameRel>();
            Sys_userPropertyNameRel temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Sys_userPropertyNameRel();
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
