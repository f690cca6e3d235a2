// Renrafen.ToolBox.DbEntity.Sys_msg: entity of table sys_msg, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 消息
    /// </summary>
    public class Sys_msg : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sys_msg()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sys_msg");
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
        /// 属性:Content(获取/设置)
        /// </summary>
        public string Content
        {
            get { return DataConvert.ToString(entityCus["content"]); }
            set { entityCus["content"] = value; }
        }

        /// <summary>
        /// 属性:Crtdate(获取/设置)
        /// </summary>
        public DateTime Crtdate
        {
            get { return DataConvert.ToDateTime(entityCus["crtdate"]); }
            set { entityCus["crtdate"] = value; }
        }

        /// <summary>
        /// 属性:Isdo(获取/设置)
        /// </summary>
        public int Isdo
        {
            get { return DataConvert.ToInt(entityCus["isdo"]); }
            set { entityCus["isdo"] = value; }
        }

        /// <summary>
        /// 属性:Isread(获取/设置)
        /// </summary>
        public int Isread
        {
            get { return DataConvert.ToInt(entityCus["isread"]); }
            set { entityCus["isread"] = value; }
        }

        /// <summary>
        /// 属性:Isreaddel(获取/设置)
        /// </summary>
        public int Isreaddel
        {
            get { return DataConvert.ToInt(entityCus["isreaddel"]); }
            set { entityCus["isreaddel"] = value; }
        }

        /// <summary>
        /// 属性:Issenddel(获取/设置)
        /// </summary>
        public int Issenddel
        {
            get { return DataConvert.ToInt(entityCus["issenddel"]); }
            set { entityCus["issenddel"] = value; }
        }

        /// <summary>
        /// 属性:Receiver(获取/设置)
        /// </summary>
        public string Receiver
        {
            get { return DataConvert.ToString(entityCus["receiver"]); }
            set { entityCus["receiver"] = value; }
        }

        /// <summary>
        /// 属性:Reid(获取/设置)
        /// </summary>
        public int Reid
        {
            get { return DataConvert.ToInt(entityCus["reid"]); }
            set { entityCus["reid"] = value; }
        }

        /// <summary>
        /// 属性:Sender(获取/设置)
        /// </summary>
        public string Sender
        {
            get { return DataConvert.ToString(entityCus["sender"]); }
            set { entityCus["sender"] = value; }
        }

        /// <summary>
        /// 属性:Sendername(获取/设置)
        /// </summary>
        public string Sendername
        {
            get { return DataConvert.ToString(entityCus["sendername"]); }
            set { entityCus["sendername"] = value; }
        }

        /// <summary>
        /// 属性:Title(获取/设置)
        /// </summary>
        public string Title
        {
            get { return DataConvert.ToString(entityCus["title"]); }
            set { entityCus["title"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Sys_msg Clone()
        {
            return new Sys_msg() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_msg> list, string fieldName, char connectChar,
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

        public static string ConnectValuesWithChar(IList<Sys_msg> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_msg> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_msg> list = new List<Sys_msg>();
            Sys_msg temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Sys_msg();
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
