/*
 * Entity for the sys_smsSendBatch table. Its column values live in an EntityCustom keyed by column
 * name rather than in fields. Each property writes its value under its column key and reads it
 * back through DataConvert. The static helpers either hand these EntityCustom objects to shared
 * utilities or fill them from a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.SmsTmp.DbEntity
{
    public class Sys_SmsSendBatch : BaseEntity
    {
        /// <summary>
        /// Holds every column value. The constructor creates it for each instance, and Clone
        /// replaces it on the copy.
        /// </summary>
        EntityCustom entityCus = null;
        /// <summary>
        /// 默认自动产生entity构造函数
        /// </summary>
        public Sys_SmsSendBatch()
            : base()
        {
            entityCus = new EntityCustom("sys_smsSendBatch");
        }

        /// <summary>
        /// 获取一自定义对象的引用
        /// </summary>
        /// <returns>对象引用</returns>
        public override EntityCustom EntityCustom
        {
            get { return entityCus; }
        }

	    public int Id
        {
            set
            {
                entityCus["id"] = value;
            }
            get
            {             
                return DataConvert.ToInt(entityCus["id"]);           
            }
        }

	    public string SendBatchNo
        {
            set
            {
                entityCus["sendbatchNo"] = value;
            }
            get
            {             
                return DataConvert.ToString(entityCus["sendbatchNo"]);           
            }
        }

	    public int TemplateType
        {
            set
            {
                entityCus["templateType"] = value;
            }
            get
            {             
                return DataConvert.ToInt(entityCus["templateType"]);           
            }
        }

	    public DateTime ModifyTime
        {
            set
            {
                entityCus["modifytime"] = value;
            }
            get
            {             
                return DataConvert.ToDateTime(entityCus["modifytime"]);           
            }
        }


        #region [复制自身]
        /// <summary>
        /// 复制自身
        /// </summary>
        /// <returns></returns>
        public Sys_SmsSendBatch Clone()
        {
            Sys_SmsSendBatch obj = new Sys_SmsSendBatch();
            // Replaces the EntityCustom built by the constructor with the clone of this
            // instance's, so the copy's values come from that clone.
            obj.entityCus = this.entityCus.Clone();

            return obj;
        }
        #endregion

        #region [批量连接列]
        /// <summary>
        /// 以特定字符连接连表对象的某列值，不会检测空
        /// </summary>
        /// <param name="list">对象列表</param>
        /// <param name="fieldName">字段名列表</param>
        /// <param name="connectChar">字符</param>
        /// <param name="wrapCharType">包装类型</param>
        /// <param name="trim">是否trim每个数据</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_SmsSendBatch> list, string fieldName, char connectChar, WrapCharType wrapCharType, bool trim)
        {
            // A null or empty list returns null, not an empty string.
            if (list == null || list.Count == 0) return null;

            IList<EntityCustom> conditionList = new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
	        {
                // Only each entity's EntityCustom is passed on, so the join runs over the stored
                // column values named by fieldName.
                conditionList.Add(list[i].EntityCustom);
        	}
            
            return ValuesConnectUtil.ConnectValuesWithChar(conditionList, fieldName, connectChar, wrapCharType, trim);
        }

        /// <summary>
        /// 以特定字符连接连表对象的某列值，会检测空，并忽略
        /// </summary>
        /// <param name="list">对象列表</param>
        /// <param name="fieldName">字段名列表</param>
        /// <param name="wrapCharType">包装类型</param>
        /// <param name="trim">是否trim每个数据</param>
        /// <returns></returns>
        public static string ConnectValuesWithChar(IList<Sys_SmsSendBatch> list, string fieldName, WrapCharType wrapCharType, bool trim)
        {
            // Same as the overload above, with a comma as the separator.
            return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
        } 
        #endregion

        #region [将DataTable转化为Entity]
        /// <summary>
        /// 将DataTable转化为Entity
        /// </summary>
        /// <param name="dt">DataTable</param>
        /// <returns>Entity</returns>
        public static IList<Sys_SmsSendBatch> TransDataTableToEntityList(DataTable dt)
        {
            IList<Sys_SmsSendBatch> entityList = new List<Sys_SmsSendBatch>();
            Sys_SmsSendBatch entity = null;

            // dt must not be null. A table with no rows gives an empty list.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity = new Sys_SmsSendBatch();
                foreach (DataColumn col in dt.Columns)
                {
                    // Every column is copied under its DataTable column name. The typed properties
                    // therefore see a value only when that name equals one of their keys, such as
                    // "sendbatchNo".
                    entity.EntityCustom.SetValue(col.ColumnName, dt.Rows[i][col]);
                }
                entityList.Add(entity);
            }
            return entityList;
        }
        #endregion
    }
}
