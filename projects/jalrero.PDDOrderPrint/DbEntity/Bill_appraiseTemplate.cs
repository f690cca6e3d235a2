/*
 * Holds one stored appraisal template, with its star level, content, default flag and modify time,
 * inside a keyed EntityCustom store. Each property converts the stored value with DataConvert on
 * read and writes the raw value back on set. Static helpers turn DataTable rows into a list of
 * these templates, or hand the list's stores to ValuesConnectUtil to join one field.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Collections;
using Renrafen.CommonUtil;


namespace jalrero.PDDOrderPrint.DbEntity
{
    public class Bill_appraiseTemplate : BaseEntity    
    {
        #region Members

        EntityCustom entityCus;
        public Bill_appraiseTemplate()
        {
            entityCus = new EntityCustom("bill_appraiseTemplate");
        }

        #endregion

        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        #region Methods

        /// <summary>
        /// get or set id.
        /// </summary>
        public int Id
        {
            get { return DataConvert.ToInt(entityCus["id"]); }
            set { entityCus["id"] = value; }
        }
        /// <summary>
        /// get or set appraiseLevel.<br />
        /// 服务评分星级 1-5 之间的整数
        /// </summary>
        public int Appraiselevel
        {
            // The setter stores any int it is given, so keeping the level within 1 to 5 is up to
            // the caller.
            get { return DataConvert.ToInt(entityCus["appraiselevel"]); }
            set { entityCus["appraiselevel"] = value; }
        }
        /// <summary>
        /// get or set appraiseContent.<br />
        /// 评价内容
        /// </summary>
        public string Appraisecontent
        {
            get { return DataConvert.ToString(entityCus["appraisecontent"]); }
            set { entityCus["appraisecontent"] = value; }
        }
        /// <summary>
        /// get or set isDefault.
        /// </summary>
        public bool IsDefault
        {
            // Reads and writes the all-lower-case key "isdefault", not the spelling shown in the
            // doc above.
            get { return DataConvert.ToBoolean(entityCus["isdefault"]); }
            set { entityCus["isdefault"] = value; }
        }
        /// <summary>
        /// get or set modifytime.
        /// </summary>
        public DateTime Modifytime
        {
            get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
            set { entityCus["modifytime"] = value; }
        }

        /// <summary>
        /// The copy gets entityCus.Clone() in place of the store its constructor made, so setting
        /// properties on the copy writes into that cloned store.
        /// </summary>
        public Bill_appraiseTemplate Clone()
        {
            Bill_appraiseTemplate bill_appraiseTemplate = new Bill_appraiseTemplate();
            bill_appraiseTemplate.entityCus = entityCus.Clone();
            return bill_appraiseTemplate;
        }

        /// <summary>
        /// A null or empty list returns null rather than an empty string. Otherwise each template's
        /// store is passed on to ValuesConnectUtil in list order, and a null element throws when
        /// its EntityCustom is read.
        /// </summary>
        public static string ConnectValuesWithChar(IList<Bill_appraiseTemplate> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }
            IList<EntityCustom> listvo = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                listvo.Add(list[i].EntityCustom);
            }
            return ValuesConnectUtil.ConnectValuesWithChar(listvo, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_appraiseTemplate> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Comma-separated form of the overload above; the other arguments pass through as
            // given.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

        /// <summary>
        /// Creates one new template per row, in row order, and puts each column's value in under
        /// its column name. A table with zero rows returns an empty list, and a null dt throws on
        /// dt.Rows.
        /// </summary>
        public static IList<Bill_appraiseTemplate> TransDataTableToEntityList(DataTable dt)
        {
            IList<Bill_appraiseTemplate> entityList = new List<Bill_appraiseTemplate>();
            Bill_appraiseTemplate entity = null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Bill_appraiseTemplate();
                foreach (DataColumn dc in dt.Columns)
                {
                    entity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
                }
                entityList.Add(entity);
            }
            return entityList;
        }
        #endregion
    }
}
