// Renrafen.ToolBox.DbEntity.Sn_bookSalescatalog: entity of table sn_bookSalescatalog, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 图书销售目录
    /// </summary>
    public class Sn_bookSalescatalog : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sn_bookSalescatalog()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sn_bookSalescatalog");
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
        /// 属性:Grade(获取/设置)
        /// </summary>
        public int Grade
        {
            get { return DataConvert.ToInt(entityCus["grade"]); }
            set { entityCus["grade"] = value; }
        }

        /// <summary>
        /// 属性:HeirarchyDesc(获取/设置)
        /// </summary>
        public string HeirarchyDesc
        {
            get { return DataConvert.ToString(entityCus["heirarchydesc"]); }
            set { entityCus["heirarchydesc"] = value; }
        }

        /// <summary>
        /// 属性:IsBottom(获取/设置)
        /// </summary>
        public bool IsBottom
        {
            get { return DataConvert.ToBoolean(entityCus["isbottom"]); }
            set { entityCus["isbottom"] = value; }
        }

        /// <summary>
        /// 属性:ParentCatalogCode(获取/设置)
        /// </summary>
        public string ParentCatalogCode
        {
            get { return DataConvert.ToString(entityCus["parentcatalogcode"]); }
            set { entityCus["parentcatalogcode"] = value; }
        }

        /// <summary>
        /// 属性:SalesCatalogCode(获取/设置)
        /// </summary>
        public string SalesCatalogCode
        {
            get { return DataConvert.ToString(entityCus["salescatalogcode"]); }
            set { entityCus["salescatalogcode"] = value; }
        }

        /// <summary>
        /// 属性:SalesCatalogName(获取/设置)
        /// </summary>
        public string SalesCatalogName
        {
            get { return DataConvert.ToString(entityCus["salescatalogname"]); }
            set { entityCus["salescatalogname"] = value; }
        }

        /// <summary>
        /// 属性:ShopId(获取/设置)
        /// </summary>
        public int ShopId
        {
            get { return DataConvert.ToInt(entityCus["shopid"]); }
            set { entityCus["shopid"] = value; }
        }

        /// <summary>
        /// 属性:SysId(获取/设置)
        /// </summary>
        public int SysId
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Sn_bookSalescatalog Clone()
        {
            return new Sn_bookSalescatalog() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sn_bookSalescatalog> list, string fieldName, char connectChar,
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

        public static string ConnectValuesWithChar(IList<Sn_bookSalescatalog> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sn_bookSalescatalog> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sn_bookSalescatalog> list = new List<Sn_bookSalescatalog>();
            Sn_bookSalescatalog temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Sn_bookSalescatalog();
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
