/*
 * Holds one record as typed properties over an EntityCustom created with the name
 * "sys_memberGrade", keyed by id, gradeCode, gradeName, payCount and payAccount. Getters convert
 * the stored value through DataConvert to int, string or decimal, and setters write it back under
 * the same key. Clone yields an instance holding entityCus.Clone(), and the static helpers either
 * hand every item's store to ValuesConnectUtil or build one instance per DataTable row.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderCRM.DbEntity
{
    public class Sys_MemberGrade : BaseEntity
    {
        #region //实体类自定义部分

        #region //接口继承

        //定义此实体的EntityCustom字段
        private EntityCustom entityCus = null;
        //构造方法中初始化EntityCustom
        public Sys_MemberGrade()
        {
            entityCus = new EntityCustom("sys_memberGrade");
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
        public int GradeCode
        {
            get
            {
                return DataConvert.ToInt(entityCus["gradeCode"]);
            }
            set
            {
                entityCus["gradeCode"] = value;
            }
        }
        public string GradeName
        {
            get
            {
                return DataConvert.ToString(entityCus["gradeName"]);
            }
            set
            {
                entityCus["gradeName"] = value;
            }
        }
        public int PayCount
        {
            get
            {
                return DataConvert.ToInt(entityCus["payCount"]);
            }
            set
            {
                entityCus["payCount"] = value;
            }
        }
        /// <summary>
        /// Read through DataConvert.ToDecimal, so fractional amounts survive, unlike PayCount,
        /// which goes through ToInt.
        /// </summary>
        public decimal PayAccount
        {
            get
            {
                return DataConvert.ToDecimal(entityCus["payAccount"]);
            }
            set
            {
                entityCus["payAccount"] = value;
            }
        }
        #endregion

        #region //实体类基本方法

        public Sys_MemberGrade Clone()
        {
            Sys_MemberGrade obj = new Sys_MemberGrade();
            // The constructor's store is discarded; the copy keeps only the cloned one.
            obj.entityCus = this.entityCus.Clone();
            return obj;
        }

        #endregion
        #region //实体类额外处理方法

        public static string ConnectValuesWithChar(IList<Sys_MemberGrade> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list gives null, not an empty string.
            if (list != null && list.Count > 0)
            {
                IList<EntityCustom> list1 = new List<EntityCustom>();
                for (int i = 0; i < list.Count; i++)
                {
                    list1.Add(list[i].EntityCustom);
                }
                return ValuesConnectUtil.ConnectValuesWithChar(list1, fieldName, connectChar, wrapCharType, trim);
            }
            return null;
        }
        public static string ConnectValuesWithChar(IList<Sys_MemberGrade> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Delegates to the overload above with ',' as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }
        public static IList<Sys_MemberGrade> TransDataTableToEntityList(System.Data.DataTable dt)
        {
            IList<Sys_MemberGrade> list = new List<Sys_MemberGrade>();
            Sys_MemberGrade model = null;
            // Each row gets a new instance; reusing one model across rows would leave every list
            // entry pointing at the same object.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                model = new Sys_MemberGrade();
                foreach (System.Data.DataColumn column in dt.Columns)
                {
                    // Every column is copied under its exact column name, including columns that
                    // no property reads.
                    model.EntityCustom.SetValue(column.ColumnName, dt.Rows[i][column]);
                }
                list.Add(model);
            }
            return list;
        }

        #endregion
    }
}
