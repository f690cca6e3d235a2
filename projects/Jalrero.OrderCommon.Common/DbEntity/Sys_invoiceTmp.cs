/*
 * Wraps one sys_invoiceTmp record as typed properties over a single EntityCustom store. Setters
 * write under fixed keys, and getters convert on every read through DataConvert, so the store
 * holds all state. TransDataTableToEntityList builds one entity per DataTable row by copying each
 * column under its name. Clone copies the store into a new instance. The ConnectValuesWithChar
 * overloads collect the stores of a list and pass them to ValuesConnectUtil to join one field's
 * values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class Sys_invoiceTmp : BaseEntity
	{
		/// <summary>
		/// Holds every property value. Clone replaces it with a copy, so state kept outside it
		/// would not be cloned.
		/// </summary>
		private EntityCustom entityCus;
		
		public Sys_invoiceTmp()
		{
			this.entityCus = new EntityCustom("sys_invoiceTmp");
		}

		public override EntityCustom EntityCustom
		{
			get{return this.entityCus;}
		}

		/// <summary>
		/// 自增ID : int
		/// </summary>
		public int Id
		{
			get{ return DataConvert.ToInt(this.entityCus["id"]);} 
			set{this.entityCus["id"] = value;}
		}

		/// <summary>
		/// 模板名称 : string
		/// </summary>
		public string Tmpname
		{
			get{ return DataConvert.ToString(this.entityCus["tmpname"]);} 
			set{this.entityCus["tmpname"] = value;}
		}

		/// <summary>
		/// 模板Code : string
		/// </summary>
		public string Tmpcode
		{
			get{ return DataConvert.ToString(this.entityCus["tmpcode"]);} 
			set{this.entityCus["tmpcode"] = value;}
		}

		/// <summary>
		/// 创建来源1:系统模板、0：非系统模板 : bool
		/// </summary>
		public bool Issystemtmp
		{
			// Setters store a CLR bool, while rows loaded from a DataTable keep the column's own
			// type. Both kinds of value go through the same ToBoolean conversion on read.
			get{ return DataConvert.ToBoolean(this.entityCus["issystemtmp"]);} 
			set{this.entityCus["issystemtmp"] = value;}
		}

		/// <summary>
		/// 是否可见(0：隐藏、1：可见) : bool
		/// </summary>
		public bool Show
		{
			get{ return DataConvert.ToBoolean(this.entityCus["show"]);} 
			set{this.entityCus["show"] = value;}
		}

		/// <summary>
		/// 基础模板ID : int
		/// </summary>
		public int Basetmpid
		{
			get{ return DataConvert.ToInt(this.entityCus["basetmpid"]);} 
			set{this.entityCus["basetmpid"] = value;}
		}

		/// <summary>
		/// 基础模板名称 : string
		/// </summary>
		public string Basetmpname
		{
			get{ return DataConvert.ToString(this.entityCus["basetmpname"]);} 
			set{this.entityCus["basetmpname"] = value;}
		}

		/// <summary>
		/// 删除 : int
		/// </summary>
		public int Del
		{
			get{ return DataConvert.ToInt(this.entityCus["del"]);} 
			set{this.entityCus["del"] = value;}
		}

		/// <summary>
		/// 修改时间 : DateTime
		/// </summary>
		public DateTime Modifytime
		{
			// The setter stores a DateTime. A loaded cell of another type, or DBNull, is left for
			// DataConvert.ToDateTime to interpret.
			get{ return DataConvert.ToDateTime(this.entityCus["modifytime"]);} 
			set{this.entityCus["modifytime"] = value;}
		}

		/// <summary>
		/// 克隆
		/// </summary>
		/// <returns>Sys_invoiceTmp</returns>
		public Sys_invoiceTmp Clone()
		{
			// The initializer runs after the constructor, so the store built there is replaced by
			// the cloned one.
			return new Sys_invoiceTmp{entityCus=this.entityCus.Clone()};;
		}

		/// <summary>
		/// 把集合中实体类的EntityCustom特定的某个字段(或属性)以指定的连接符号连接成字符串 ，指定的连接符号如果是单引号，则自动转义为两个单引号
		/// </summary>
		public static string ConnectValuesWithChar(IList<Sys_invoiceTmp> list, string fieldName , char connectChar, WrapCharType wrapCharType, bool trim)
		{
			// A null or empty list gives null, not an empty string. A null element in a non-empty
			// list throws when its EntityCustom is read.
			if(list == null || (list.Count < 1)){return null;}

			IList<EntityCustom> listCus = new List<EntityCustom>();
			for (int i = 0; i < list.Count; i++)
			{
				listCus.Add(list[i].EntityCustom);
			}

			return ValuesConnectUtil.ConnectValuesWithChar(listCus, fieldName , connectChar, wrapCharType, trim);
		}

		/// <summary>
		/// 把集合中实体类的EntityCustom特定的某个字段(或属性)以逗号连接成字符串
		/// </summary>
		public static string ConnectValuesWithChar(IList<Sys_invoiceTmp> list, string fieldName , WrapCharType wrapCharType, bool trim)
		{
			// This delegates with a comma as the separator and keeps the same null result.
			return ConnectValuesWithChar(list, fieldName , ',', wrapCharType, trim);
		}

		/// <summary>
		/// 把DataTable转化为实体类列表
		/// </summary>
		public static IList<Sys_invoiceTmp> TransDataTableToEntityList(DataTable dt)
		{
			IList<Sys_invoiceTmp> list = new List<Sys_invoiceTmp>();
			Sys_invoiceTmp ent = null;
			// An empty table returns an empty list. A null dt throws when dt.Rows is read.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				ent = new Sys_invoiceTmp();
				foreach (DataColumn dc in dt.Columns)
				{
					// Each cell is stored raw, DBNull included. A property sees the value only
					// when the column name matches its key, for example tmpname for Tmpname.
					ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}
				list.Add(ent);
			}
			return list;
		}
	}
}
