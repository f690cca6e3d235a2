// Renrafen.ToolBox.DbEntity.Sys_sysLog: entity of table sys_sysLog, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 系统日志
    /// </summary>
    public class Sys_sysLog : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sys_sysLog()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sys_sysLog");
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
        /// 属性:Ati(获取/设置)
        /// </summary>
        public string Ati
        {
            get { return DataConvert.ToString(entityCus["ati"]); }
            set { entityCus["ati"] = value; }
        }

        /// <summary>
        /// 属性:Createtime(获取/设置)
        /// </summary>
        public string Createtime
        {
            get { return DataConvert.ToString(entityCus["createtime"]); }
            set { entityCus["createtime"] = value; }
        }

        /// <summary>
        /// 属性:Loginmessage(获取/设置)
        /// </summary>
        public string Loginmessage
        {
            get { return DataConvert.ToString(entityCus["loginmessage"]); }
            set { entityCus["loginmessage"] = value; }
        }

        /// <summary>
        /// 属性:Loginresult(获取/设置)
        /// </summary>
        public int Loginresult
        {
            get { return DataConvert.ToInt(entityCus["loginresult"]); }
            set { entityCus["loginresult"] = value; }
        }

        /// <summary>
        /// 属性:Method(获取/设置)
        /// </summary>
        public string Method
        {
            get { return DataConvert.ToString(entityCus["method"]); }
            set { entityCus["method"] = value; }
        }

        /// <summary>
        /// 属性:Oparettion(获取/设置)
        /// </summary>
        public string Oparettion
        {
            get { return DataConvert.ToString(entityCus["oparettion"]); }
            set { entityCus["oparettion"] = value; }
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
        /// 属性:TouchFiles(获取/设置)
        /// </summary>
        public string TouchFiles
        {
            get { return DataConvert.ToString(entityCus["touchfiles"]); }
            set { entityCus["touchfiles"] = value; }
        }

        /// <summary>
        /// 属性:Tradeids(获取/设置)
        /// </summary>
        public string Tradeids
        {
            get { return DataConvert.ToString(entityCus["tradeids"]); }
            set { entityCus["tradeids"] = value; }
        }

        /// <summary>
        /// 属性:Url(获取/设置)
        /// </summary>
        public string Url
        {
            get { return DataConvert.ToString(entityCus["url"]); }
            set { entityCus["url"] = value; }
        }

        /// <summary>
        /// 属性:Userid(获取/设置)
        /// </summary>
        public string Userid
        {
            get { return DataConvert.ToString(entityCus["userid"]); }
            set { entityCus["userid"] = value; }
        }

        /// <summary>
        /// 属性:Userip(获取/设置)
        /// </summary>
        public string Userip
        {
            get { return DataConvert.ToString(entityCus["userip"]); }
            set { entityCus["userip"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Sys_sysLog Clone()
        {
            return new Sys_sysLog() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_sysLog> list, string fieldName, char connectChar,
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

        public static string ConnectValuesWithChar(IList<Sys_sysLog> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_sysLog> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_sysLog> list = new List<Sys_sysLog>();
            Sys_sysLog temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Sys_sysLog();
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
