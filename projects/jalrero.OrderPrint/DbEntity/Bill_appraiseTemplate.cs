/*
 * Wraps one record of the bill_appraiseTemplate set in a typed object. Every property reads and
 * writes a named slot of the single EntityCustom created in the constructor, and each read passes
 * the value through DataConvert. The static helpers work over lists of these objects by unwrapping
 * each one to its EntityCustom. One joins a single field's values into a string, and the other
 * builds new objects from the rows of a DataTable.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace jalrero.OrderPrint.DbEntity
{

    public class Bill_appraiseTemplate : BaseEntity
    {
        /// <summary>
        /// Holds every field value of this record. It is not readonly because Clone assigns a
        /// copied EntityCustom to it on the new object after that object's constructor has run.
        /// </summary>
        EntityCustom entityCus;
        public Bill_appraiseTemplate()
        {
            this.entityCus = new EntityCustom("bill_appraiseTemplate");
        }

        /// <summary>
        /// Returns the same instance the properties read and write, so code handed this
        /// EntityCustom works on the live record rather than a separate copy.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return this.entityCus;
            }
        }
        #region 字段


        public int Id
        {
            set { this.entityCus["id"] = value; }
            get { return DataConvert.ToInt(this.entityCus["id"]); }
        }
        /// <summary>
        /// Stored as a plain int; this class enforces no range of levels.
        /// </summary>
        public int Appraiselevel
        {
            set { this.entityCus["appraiselevel"] = value; }
            get { return DataConvert.ToInt(this.entityCus["appraiselevel"]); }
        }
        public string Appraisecontent
        {
            set { this.entityCus["appraisecontent"] = value; }
            get { return DataConvert.ToString(this.entityCus["appraisecontent"]); }
        }
        public bool IsDefault
        {
            set { this.entityCus["isdefault"] = value; }
            get { return DataConvert.ToBoolean(this.entityCus["isdefault"]); }
        }
        public DateTime Modifytime
        {
            set { this.entityCus["modifytime"] = value; }
            get { return DataConvert.ToDateTime(this.entityCus["modifytime"]); }
        }
        #endregion


        #region 方法
        /// <summary>
        /// 克隆方法，创建当前记录的一个副本
        /// </summary>
        public Bill_appraiseTemplate Clone()
        {
            Bill_appraiseTemplate clone = new Bill_appraiseTemplate();
            // The EntityCustom made by the new object's constructor is thrown away here. How far
            // the copy is separated from the original depends on EntityCustom.Clone.
            clone.entityCus = this.entityCus.Clone();
            return clone;
        }

        public static string ConnectValuesWithChar(IList<Bill_appraiseTemplate> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            if (list == null || list.Count <= 0)
            {
                return null;
            }

            IList<EntityCustom> entityCusList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                entityCusList.Add(list[i].EntityCustom);
            }

            return ValuesConnectUtil.ConnectValuesWithChar(entityCusList, fieldName, connectChar, wrapCharType, trim);
        }

        public static string ConnectValuesWithChar(IList<Bill_appraiseTemplate> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        }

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
