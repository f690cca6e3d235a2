// Renrafen.ToolBox.DbEntity.Sys_shop: entity of table sys_shop, written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.DbEntity
{
    /// <summary>
    /// 网店
    /// </summary>
    public class Sys_shop : BaseEntity
    {
        private EntityCustom entityCus = null;

        #region 构造函数
        public Sys_shop()
        {
            //指定对应数据库的表名
            entityCus = new EntityCustom("sys_shop");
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
        /// 属性:Appkey(获取/设置)
        /// </summary>
        public string Appkey
        {
            get { return DataConvert.ToString(entityCus["appkey"]); }
            set { entityCus["appkey"] = value; }
        }

        /// <summary>
        /// 属性:Appsecret(获取/设置)
        /// </summary>
        public string Appsecret
        {
            get { return DataConvert.ToString(entityCus["appsecret"]); }
            set { entityCus["appsecret"] = value; }
        }

        /// <summary>
        /// 属性:Assignstate(获取/设置)
        /// </summary>
        public int Assignstate
        {
            get { return DataConvert.ToInt(entityCus["assignstate"]); }
            set { entityCus["assignstate"] = value; }
        }

        /// <summary>
        /// 属性:Authcode(获取/设置)
        /// </summary>
        public string Authcode
        {
            get { return DataConvert.ToString(entityCus["authcode"]); }
            set { entityCus["authcode"] = value; }
        }

        /// <summary>
        /// 属性:Autologin(获取/设置)
        /// </summary>
        public bool Autologin
        {
            get { return DataConvert.ToBoolean(entityCus["autologin"]); }
            set { entityCus["autologin"] = value; }
        }

        /// <summary>
        /// 属性:Awssecret(获取/设置)
        /// </summary>
        public string Awssecret
        {
            get { return DataConvert.ToString(entityCus["awssecret"]); }
            set { entityCus["awssecret"] = value; }
        }

        /// <summary>
        /// 属性:Credit(获取/设置)
        /// </summary>
        public int Credit
        {
            get { return DataConvert.ToInt(entityCus["credit"]); }
            set { entityCus["credit"] = value; }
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
        /// 属性:Goodeval(获取/设置)
        /// </summary>
        public int Goodeval
        {
            get { return DataConvert.ToInt(entityCus["goodeval"]); }
            set { entityCus["goodeval"] = value; }
        }

        /// <summary>
        /// 属性:Isdefault(获取/设置)
        /// </summary>
        public bool Isdefault
        {
            get { return DataConvert.ToBoolean(entityCus["isdefault"]); }
            set { entityCus["isdefault"] = value; }
        }

        /// <summary>
        /// 属性:Isdelete(获取/设置)
        /// </summary>
        public int Isdelete
        {
            get { return DataConvert.ToInt(entityCus["isdelete"]); }
            set { entityCus["isdelete"] = value; }
        }

        /// <summary>
        /// 属性:Istmall(获取/设置)
        /// </summary>
        public int Istmall
        {
            get { return DataConvert.ToInt(entityCus["istmall"]); }
            set { entityCus["istmall"] = value; }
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
        /// 属性:Name(获取/设置)
        /// </summary>
        public string Name
        {
            get { return DataConvert.ToString(entityCus["name"]); }
            set { entityCus["name"] = value; }
        }

        /// <summary>
        /// 属性:OrderDeadLine(获取/设置)
        /// </summary>
        public DateTime OrderDeadLine
        {
            get { return DataConvert.ToDateTime(entityCus["orderdeadline"]); }
            set { entityCus["orderdeadline"] = value; }
        }

        /// <summary>
        /// 属性:OrderState(获取/设置)
        /// </summary>
        public int OrderState
        {
            get { return DataConvert.ToInt(entityCus["orderstate"]); }
            set { entityCus["orderstate"] = value; }
        }

        /// <summary>
        /// 属性:OrderVer(获取/设置)
        /// </summary>
        public string OrderVer
        {
            get { return DataConvert.ToString(entityCus["orderver"]); }
            set { entityCus["orderver"] = value; }
        }

        /// <summary>
        /// 属性:OrderVerNum(获取/设置)
        /// </summary>
        public int OrderVerNum
        {
            get { return DataConvert.ToInt(entityCus["ordervernum"]); }
            set { entityCus["ordervernum"] = value; }
        }

        /// <summary>
        /// 属性:Password(获取/设置)
        /// </summary>
        public string Password
        {
            get { return DataConvert.ToString(entityCus["password"]); }
            set { entityCus["password"] = value; }
        }

        /// <summary>
        /// 属性:Processid(获取/设置)
        /// </summary>
        public int Processid
        {
            get { return DataConvert.ToInt(entityCus["processid"]); }
            set { entityCus["processid"] = value; }
        }

        /// <summary>
        /// 属性:Processname(获取/设置)
        /// </summary>
        public string Processname
        {
            get { return DataConvert.ToString(entityCus["processname"]); }
            set { entityCus["processname"] = value; }
        }

        /// <summary>
        /// 属性:R2_expires_in(获取/设置)
        /// </summary>
        public DateTime R2_expires_in
        {
            get { return DataConvert.ToDateTime(entityCus["r2_expires_in"]); }
            set { entityCus["r2_expires_in"] = value; }
        }

        /// <summary>
        /// 属性:Remark(获取/设置)
        /// </summary>
        public string Remark
        {
            get { return DataConvert.ToString(entityCus["remark"]); }
            set { entityCus["remark"] = value; }
        }

        /// <summary>
        /// 属性:Shopshowurl(获取/设置)
        /// </summary>
        public string Shopshowurl
        {
            get { return DataConvert.ToString(entityCus["shopshowurl"]); }
            set { entityCus["shopshowurl"] = value; }
        }

        /// <summary>
        /// 属性:Sszgusername(获取/设置)
        /// </summary>
        public string Sszgusername
        {
            get { return DataConvert.ToString(entityCus["sszgusername"]); }
            set { entityCus["sszgusername"] = value; }
        }

        /// <summary>
        /// 属性:Sysid(获取/设置)
        /// </summary>
        public int Sysid
        {
            get { return DataConvert.ToInt(entityCus["sysid"]); }
            set { entityCus["sysid"] = value; }
        }

        /// <summary>
        /// 属性:Totaleval(获取/设置)
        /// </summary>
        public int Totaleval
        {
            get { return DataConvert.ToInt(entityCus["totaleval"]); }
            set { entityCus["totaleval"] = value; }
        }

        /// <summary>
        /// 属性:Totalitem(获取/设置)
        /// </summary>
        public int Totalitem
        {
            get { return DataConvert.ToInt(entityCus["totalitem"]); }
            set { entityCus["totalitem"] = value; }
        }

        /// <summary>
        /// 属性:Useapi(获取/设置)
        /// </summary>
        public bool Useapi
        {
            get { return DataConvert.ToBoolean(entityCus["useapi"]); }
            set { entityCus["useapi"] = value; }
        }

        /// <summary>
        /// 属性:UserId(获取/设置)
        /// </summary>
        public long UserId
        {
            get { return DataConvert.ToLong(entityCus["userid"]); }
            set { entityCus["userid"] = value; }
        }

        /// <summary>
        /// 属性:Username(获取/设置)
        /// </summary>
        public string Username
        {
            get { return DataConvert.ToString(entityCus["username"]); }
            set { entityCus["username"] = value; }
        }

        /// <summary>
        /// 属性:W2_expires_in(获取/设置)
        /// </summary>
        public DateTime W2_expires_in
        {
            get { return DataConvert.ToDateTime(entityCus["w2_expires_in"]); }
            set { entityCus["w2_expires_in"] = value; }
        }

        #endregion

        #region 仅重载基类方法:克隆
        /// <summary>
        /// 仅重载基类方法:克隆(对象)
        /// </summary>
        public new Sys_shop Clone()
        {
            return new Sys_shop() { entityCus = this.entityCus.Clone() };
        }
        #endregion

        #region 静态方法
        /// <summary>
        /// 根据实体类列表作业条件(实体类列表,获取某字段值,逗号间隔字符串)
        /// </summary>
        public static string ConnectValuesWithChar(IList<Sys_shop> list, string fieldName, char connectChar,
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

        public static string ConnectValuesWithChar(IList<Sys_shop> list, string fieldName,
                                                 WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// DataTable(数据表)转换为List(实体类列表)
        /// </summary>
        public static IList<Sys_shop> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_shop> list = new List<Sys_shop>();
            Sys_shop temp_entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                temp_entity = new Sys_shop();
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
