/*
 * Holds one bill_exportField record, and every typed property reads and writes a private
 * EntityCustom under its own lowercase key through DataConvert. Rows come in through
 * TransDataTableToEntityList, Clone builds a copy on a cloned EntityCustom, and
 * ConnectValuesWithChar joins a chosen field of a list through ValuesConnectUtil.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Odbc;

namespace jalrero.CaiGouDan.DbEntity
{
	/// <summary>
	/// 对象Bill_exportField
	/// </summary>
	public class Bill_exportField : BaseEntity
	{	

		/// <summary>
		/// The constructor sets this to a new EntityCustom and Clone sets it to a cloned one; every
		/// property below reads and writes only through it.
		/// </summary>
		private EntityCustom entityCus= null;

		/// <summary>
		/// 默认构造器
		/// </summary>
		public Bill_exportField() : base()
		{
			this.entityCus = new EntityCustom("bill_exportField");
		}

		/// <summary>
		/// 取得实体自定义包裹对象
		/// </summary>
		public override EntityCustom EntityCustom
		{
			get
			{
				return entityCus;
			}
		}

		public int Id
		{
			get{ return DataConvert.ToInt(entityCus["id"]); }
			set{ entityCus["id"] = value; }
		}

		public string Fieldname
		{
			get{ return DataConvert.ToString(entityCus["fieldname"]); }
			set{ entityCus["fieldname"] = value; }
		}

		public string Fieldcode
		{
			get{ return DataConvert.ToString(entityCus["fieldcode"]); }
			set{ entityCus["fieldcode"] = value; }
		}

		/// <summary>
		/// The setter stores the bool as assigned, but DataConvert.ToBoolean runs on each read.
		/// Values loaded from a DataTable therefore go through that conversion rather than a direct
		/// cast.
		/// </summary>
		public bool Canexport
		{
			get{ return DataConvert.ToBoolean(entityCus["canexport"]); }
			set{ entityCus["canexport"] = value; }
		}

		public int Sortindex
		{
			get{ return DataConvert.ToInt(entityCus["sortindex"]); }
			set{ entityCus["sortindex"] = value; }
		}

		public DateTime Modifytime
		{
			get{ return DataConvert.ToDateTime(entityCus["modifytime"]); }
			set{ entityCus["modifytime"] = value; }
		}

		/// <summary>
		/// 克隆出新对象
		/// </summary>
		/// <returns></returns>
		public Bill_exportField Clone()
		{
			Bill_exportField tarEntity = new Bill_exportField();
			// Swaps the constructor's fresh EntityCustom for whatever EntityCustom.Clone returns
			// for this record.
			tarEntity.entityCus = this.entityCus.Clone();

			return tarEntity;
		}

		/// <summary>
		/// 把对象列表中的指定字段的值连接成字符串，如果对象列表为空，则返回NULL
		/// </summary>
		/// <param name="list">对象列表</param>
		/// <param name="fieldName">指定字段的名称</param>
		/// <param name="connectChar">连接字符</param>
		/// <param name="wrapCharType">包裹字符枚举类型 单引号、双引号、中括号、反斜杠、花括号</param>
		/// <param name="trim">是否取出左右空格</param>
		/// <returns>字段的值连接成字符串</returns>
		public static string ConnectValuesWithChar(IList<Bill_exportField> list, string fieldName,char connectChar,WrapCharType wrapCharType,bool trim)
		{
			// Null or empty input returns null, not an empty string. A null list element throws
			// NullReferenceException when its EntityCustom is read below.
			if(list==null||list.Count<=0)return null;

			IList<EntityCustom> listEdit = new List<EntityCustom>();

			for(int i=0; i<list.Count; i++)
			{
				listEdit.Add((list[i] as Bill_exportField).EntityCustom);
			}

			return ValuesConnectUtil.ConnectValuesWithChar(listEdit,fieldName,connectChar,wrapCharType,trim);
		}

		/// <summary>
		/// 把对象列表中的指定字段的值连接成字符串，如果对象列表为空，则返回NULL
		/// 连接字符为逗号
		/// </summary>
		/// <param name="list">对象列表</param>
		/// <param name="fieldName">指定字段的名称</param>
		/// <param name="wrapCharType">包裹字符枚举类型 单引号、双引号、中括号、反斜杠、花括号</param>
		/// <param name="trim">是否取出左右空格</param>
		/// <returns>字段的值连接成字符串</returns>
		public static string ConnectValuesWithChar(IList<Bill_exportField> list,string fieldName,WrapCharType wrapCharType,bool trim)
		{
			// Delegates with ',' as the separator. fieldName must still be a stored key such as
			// "fieldcode", not the property name Fieldcode.
			return ConnectValuesWithChar(list,fieldName,',',wrapCharType,trim);
		}

		/// <summary>
		///  把DataTable数据转换成对象集合列表
		/// </summary>
		/// <param name="dt">DataTable类型的数据源</param>
		/// <returns>对象集合列表(IList)</returns>
		public static IList<Bill_exportField> TransDataTableToEntityList(DataTable dt)
		{
			IList<Bill_exportField> list = new List<Bill_exportField>();
			
			Bill_exportField tarEntity = null;
			for(int i=0; i<dt.Rows.Count; i++)
			{
				tarEntity = new Bill_exportField();

				foreach(DataColumn dc in dt.Columns)
				{
					// Each column is stored under its ColumnName; a table with zero rows gives an
					// empty list rather than null.
					tarEntity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}

				list.Add(tarEntity);
			}

			return list;
		}
	} 
}
