/*
 * Wraps one sys_ShopDefault record in typed properties over a private EntityCustom. Each property
 * converts through DataConvert on read and stores the raw value under its key on write. Clone,
 * TransDataTableToEntityList and ConnectValuesWithChar work as in the other EntityCustom entities:
 * they copy the store, fill it from DataTable columns, and join one stored field across a list
 * through ValuesConnectUtil.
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
	/// 对象Sys_ShopDefault
	/// </summary>
	public class Sys_ShopDefault : BaseEntity
	{	

		/// <summary>
		/// All property values live here; the constructor and Clone are the only code that assigns
		/// it.
		/// </summary>
		private EntityCustom entityCus= null;

		/// <summary>
		/// 默认构造器
		/// </summary>
		public Sys_ShopDefault() : base()
		{
			this.entityCus = new EntityCustom("sys_ShopDefault");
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

		public int Shopid
		{
			get{ return DataConvert.ToInt(entityCus["shopid"]); }
			set{ entityCus["shopid"] = value; }
		}

		public string Shopname
		{
			get{ return DataConvert.ToString(entityCus["shopname"]); }
			set{ entityCus["shopname"] = value; }
		}

		/// <summary>
		/// Unlike the lowercase keys around it, this key is camelCase "deliveryAddressId", and the
		/// property name itself starts in lowercase. A DataTable column or a fieldName must match
		/// that key to reach it.
		/// </summary>
		public int  deliveryAddressId
		{
			get{ return DataConvert.ToInt(entityCus["deliveryAddressId"]); }
			set{ entityCus["deliveryAddressId"] = value; }
		}

		public string Peopleinfo
		{
			get{ return DataConvert.ToString(entityCus["peopleinfo"]); }
			set{ entityCus["peopleinfo"] = value; }
		}

		public string Remark
		{
			get{ return DataConvert.ToString(entityCus["remark"]); }
			set{ entityCus["remark"] = value; }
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
		public Sys_ShopDefault Clone()
		{
			Sys_ShopDefault tarEntity = new Sys_ShopDefault();
			// Replaces the constructor's new EntityCustom with this.entityCus.Clone(); the same
			// class may read that field from another instance.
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
		public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list, string fieldName,char connectChar,WrapCharType wrapCharType,bool trim)
		{
			// Null or empty input returns null, not an empty string; a null element throws
			// NullReferenceException in the loop below.
			if(list==null||list.Count<=0)return null;

			IList<EntityCustom> listEdit = new List<EntityCustom>();

			for(int i=0; i<list.Count; i++)
			{
				listEdit.Add((list[i] as Sys_ShopDefault).EntityCustom);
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
		public static string ConnectValuesWithChar(IList<Sys_ShopDefault> list,string fieldName,WrapCharType wrapCharType,bool trim)
		{
			// Comma-separated variant; fieldName is a stored key such as "shopname", not the
			// property name Shopname.
			return ConnectValuesWithChar(list,fieldName,',',wrapCharType,trim);
		}

		/// <summary>
		///  把DataTable数据转换成对象集合列表
		/// </summary>
		/// <param name="dt">DataTable类型的数据源</param>
		/// <returns>对象集合列表(IList)</returns>
		public static IList<Sys_ShopDefault> TransDataTableToEntityList(DataTable dt)
		{
			IList<Sys_ShopDefault> list = new List<Sys_ShopDefault>();
			
			Sys_ShopDefault tarEntity = null;
			// A table with zero rows gives an empty list rather than null; each row becomes a new
			// instance with every column copied by ColumnName.
			for(int i=0; i<dt.Rows.Count; i++)
			{
				tarEntity = new Sys_ShopDefault();

				foreach(DataColumn dc in dt.Columns)
				{
					tarEntity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}

				list.Add(tarEntity);
			}

			return list;
		}
	} 
}
