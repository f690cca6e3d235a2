/*
 * Maps a bill_exportField record, a field name, code, export flag, sort index and modify time,
 * onto typed properties backed by one EntityCustom keyed by column name, with DataConvert
 * converting values on read and setters storing raw values. TransDataTableToEntityList fills one
 * entity per DataTable row from its columns, Clone copies the store into a new entity, and
 * ConnectValuesWithChar joins one field across a list through ValuesConnectUtil.
 */
using System;
using Renrafen.CommonUtil;
using System.Data;
using System.Collections.Generic;

namespace jalrero.DDDDOrderPrint.DbEntity
{
	public class Bill_exportField:BaseEntity
	{
	    /// <summary>
	    /// The single backing store for every property; the constructor creates it and Clone
	    /// replaces it with a copy.
	    /// </summary>
	    private EntityCustom entityCus=null;
	    public Bill_exportField()
		{
		    entityCus=new EntityCustom("bill_exportField");
		}
	    public override EntityCustom EntityCustom
	    {
	        get { return entityCus; }
	    }
			
        /// <summary>
		/// id
		/// </summary>
		/// <returns></returns>
	    public int Id
	    {
	        get { return DataConvert.ToInt(entityCus["id"]); }
	        set { entityCus["id"] = value; }
	    }
		
        /// <summary>
		/// fieldname字段名
		/// </summary>
		/// <returns></returns>
	    public string Fieldname
	    {
	        get { return DataConvert.ToString(entityCus["fieldname"]); }
	        set { entityCus["fieldname"] = value; }
	    }
		
        /// <summary>
		/// fieldcode字段名称
		/// </summary>
		/// <returns></returns>
	    public string Fieldcode
	    {
	        get { return DataConvert.ToString(entityCus["fieldcode"]); }
	        set { entityCus["fieldcode"] = value; }
	    }
		
        /// <summary>
		/// canexport是否导出
		/// </summary>
		/// <returns></returns>
	    public bool Canexport
	    {
	        // Read through DataConvert.ToBoolean, so whether a stored value counts as true depends
	        // on that conversion, not on the raw cell.
	        get { return DataConvert.ToBoolean(entityCus["canexport"]); }
	        set { entityCus["canexport"] = value; }
	    }
		
        /// <summary>
		/// sortindex
		/// </summary>
		/// <returns></returns>
	    public int Sortindex
	    {
	        // Stored as a plain int; nothing in this class orders entities by it.
	        get { return DataConvert.ToInt(entityCus["sortindex"]); }
	        set { entityCus["sortindex"] = value; }
	    }
		
        /// <summary>
		/// modifytime修改时间
		/// </summary>
		/// <returns></returns>
	    public DateTime Modifytime
	    {
	        get { return DataConvert.ToDateTime(entityCus["modifytime"]); }
	        set { entityCus["modifytime"] = value; }
	    }
		
		/// <summary>
		/// The new entity's own store from the constructor is replaced by a copy of this one's, so
		/// both entities read the same values afterwards.
		/// </summary>
		public Bill_exportField Clone()
		{
		    Bill_exportField newEntity = new Bill_exportField();
		    newEntity.entityCus = this.entityCus.Clone();
		    return newEntity;
		}
		
		public static string ConnectValuesWithChar(IList<Bill_exportField> list, string fieldName,char connectChar, WrapCharType wrapCharType,bool trim)
		{
            // A null or empty list yields null rather than an empty string, before
            // ValuesConnectUtil is called.
            if (list == null || list.Count <= 0)
                return null;
		    IList<EntityCustom> arr=new List<EntityCustom>();
            for (int i = 0; i < list.Count; i++)
            {
                arr.Add(list[i].EntityCustom);
            }

		    return ValuesConnectUtil.ConnectValuesWithChar(arr, fieldName, connectChar, wrapCharType,trim);
		}
		/// <summary>
		/// Defaults the separator to a comma and forwards everything else unchanged.
		/// </summary>
		public static string ConnectValuesWithChar(IList<Bill_exportField> list, string fieldName, WrapCharType wrapCharType,bool trim)
		{
			return ConnectValuesWithChar(list, fieldName,',',wrapCharType,trim);
		}

	    /// <summary>
	    /// One entity per row; every column is copied under its own name, so property keys must
	    /// match column names exactly, e.g. a "canexport" column feeds Canexport.
	    /// </summary>
	    public static IList<Bill_exportField> TransDataTableToEntityList(DataTable dt)
	    {
	        IList<Bill_exportField> enttiyArr=new List<Bill_exportField>();
            Bill_exportField entity=null;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                entity=new Bill_exportField();

                foreach (DataColumn cl in dt.Columns)
                {
                    entity.EntityCustom.SetValue(cl.ColumnName, dt.Rows[i][cl]);
                }

                enttiyArr.Add(entity);
            }
            return enttiyArr;
	    }
	}
}
