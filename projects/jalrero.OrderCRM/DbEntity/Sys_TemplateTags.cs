/*
 * Holds one record as typed properties over an EntityCustom created with the name
 * "sys_templatetags". It pairs an int templateCode and its templateName with a tagname and
 * tagcode, plus id and modifytime. Getters convert through DataConvert, and setters write the
 * value under the same key. Clone gives an instance holding entityCus.Clone(); the static helpers
 * collect stores for ValuesConnectUtil or make one instance per DataTable row.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.DbEntity
{
    public class Sys_TemplateTags : BaseEntity
    {
        #region //实体类自定义部分

        #region //接口继承

        //定义此实体的EntityCustom字段
        private EntityCustom entityCus = null;
        //构造方法中初始化EntityCustom
        public Sys_TemplateTags()
        {
            entityCus = new EntityCustom("sys_templatetags");
        }
        //重写基类的EntityCustom方法
        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }
        #endregion
        #endregion

        #region //实体属性定义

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
        /// An int code, while TagCode below is a string, so the two cannot be swapped without
        /// conversion.
        /// </summary>
        public int TemplateCode
        {
            get
            {
                return DataConvert.ToInt(entityCus["templateCode"]);
            }
            set
            {
                entityCus["templateCode"] = value;
            }
        }
        public string TemplateName
        {
            get
            {
                return DataConvert.ToString(entityCus["templateName"]);
            }
            set
            {
                entityCus["templateName"] = value;
            }
        }
        /// <summary>
        /// TagName and TagCode use lowercase keys, while TemplateCode and TemplateName use camel
        /// case.
        /// </summary>
        public string TagName
        {
            get
            {
                return DataConvert.ToString(entityCus["tagname"]);
            }
            set
            {
                entityCus["tagname"] = value;
            }
        }
        public string TagCode
        {
            get
            {
                return DataConvert.ToString(entityCus["tagcode"]);
            }
            set
            {
                entityCus["tagcode"] = value;
            }
        }
        public DateTime ModifyTime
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
        #endregion

        #region //实体类基本方法

        public Sys_TemplateTags Clone()
        {
            Sys_TemplateTags obj = new Sys_TemplateTags();
            // The copy's constructor-made store is replaced by a clone of this instance's store.
            obj.entityCus = this.entityCus.Clone();
            return obj;
        }

        #endregion
        #region //实体类额外处理方法

        public static string ConnectValuesWithChar(IList<Sys_TemplateTags> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null, and ValuesConnectUtil is not called.
            if (list != null && list.Count > 0)
            {
                IList<EntityCustom> list1 = new List<EntityCustom>();
                for (int i = 0; i < list.Count; i++)
                {
                    // Only each item's store is passed on; the typed properties play no part in
                    // the join.
                    list1.Add(list[i].EntityCustom);
                }
                return ValuesConnectUtil.ConnectValuesWithChar(list1, fieldName, connectChar, wrapCharType, trim);
            }
            return null;
        }
        public static string ConnectValuesWithChar(IList<Sys_TemplateTags> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Delegates with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        public static IList<Sys_TemplateTags> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Sys_TemplateTags> list = new List<Sys_TemplateTags>();
            Sys_TemplateTags model = null;
            // One instance per row in table order; an empty table yields an empty list and a null
            // table throws.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                model = new Sys_TemplateTags();
                foreach (System.Data.DataColumn column in dt.Columns)
                {
                    // Every column is copied under its exact name, whether or not a property reads
                    // that key.
                    model.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }
                list.Add(model);
            }
            return list;
        }

        #endregion
    }
}
