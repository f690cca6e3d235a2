/*
 * Wraps one bill_LogisticsNoCount record in typed properties whose values all sit in a private
 * EntityCustom, each under the key its property spells out. Getters convert the stored object
 * through DataConvert on every read, and setters write the raw value back under the same key, so
 * the typed view and the EntityCustom handed to BaseEntity are the same data.
 * TransDataTableToEntityList fills new instances from DataTable rows, and ConnectValuesWithChar
 * joins one field across a list through ValuesConnectUtil.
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
	/// 对象Bill_LogisticsNoCount
	/// </summary>
	public class Bill_LogisticsNoCount : BaseEntity
	{	

		private EntityCustom entityCus= null;

		/// <summary>
		/// 默认构造器
		/// </summary>
		public Bill_LogisticsNoCount() : base()
		{
			this.entityCus = new EntityCustom("bill_LogisticsNoCount");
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

		/// <summary>
		/// id
		/// </summary>
		public int Id
		{
			get{ return DataConvert.ToInt(entityCus["id"]); }
			set{ entityCus["id"] = value; }
		}

		/// <summary>
		/// 店铺Id
		/// </summary>
		public int ShopId
		{
			get{ return DataConvert.ToInt(entityCus["shopId"]); }
			set{ entityCus["shopId"] = value; }
		}

		/// <summary>
		/// 店铺名称
		/// </summary>
		public string ShopName
		{
			get{ return DataConvert.ToString(entityCus["shopName"]); }
			set{ entityCus["shopName"] = value; }
		}

		/// <summary>
		/// 订单编号
		/// </summary>
		public string OrderCode
		{
			get{ return DataConvert.ToString(entityCus["orderCode"]); }
			set{ entityCus["orderCode"] = value; }
		}

		/// <summary>
		/// 物流单号
		/// </summary>
		public string LogisticsNo
		{
			get{ return DataConvert.ToString(entityCus["logisticsNo"]); }
			set{ entityCus["logisticsNo"] = value; }
		}

		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime Modifytime
		{
			get{ return DataConvert.ToDateTime(entityCus["modifytime"]); }
			set{ entityCus["modifytime"] = value; }
		}

		/// <summary>
		/// 克隆出新对象
		/// </summary>
		/// <returns></returns>
		public Bill_LogisticsNoCount Clone()
		{
			// The next line replaces the empty EntityCustom made by this constructor with
			// this.entityCus.Clone(). Writing another instance's private field is allowed because
			// both objects are Bill_LogisticsNoCount.
			Bill_LogisticsNoCount tarEntity = new Bill_LogisticsNoCount();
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
		public static string ConnectValuesWithChar(IList<Bill_LogisticsNoCount> list, string fieldName,char connectChar,WrapCharType wrapCharType,bool trim)
		{
			// A null or empty list yields null rather than an empty string, so check the result
			// before using it.
			if(list==null||list.Count<=0)return null;

			IList<EntityCustom> listEdit = new List<EntityCustom>();

			for(int i=0; i<list.Count; i++)
			{
				listEdit.Add((list[i] as Bill_LogisticsNoCount).EntityCustom);
			}

			// ValuesConnectUtil gets only the EntityCustom wrappers, so fieldName must be a stored
			// key such as "logisticsNo", as LogisticsNo writes it, and not a property name. A null
			// list element would already have thrown NullReferenceException in the loop above.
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
		public static string ConnectValuesWithChar(IList<Bill_LogisticsNoCount> list,string fieldName,WrapCharType wrapCharType,bool trim)
		{
			// Behaves like the five-argument overload with ',' as the separator, including
			// returning null for a null or empty list.
			return ConnectValuesWithChar(list,fieldName,',',wrapCharType,trim);
		}

		/// <summary>
		///  把DataTable数据转换成对象集合列表
		/// </summary>
		/// <param name="dt">DataTable类型的数据源</param>
		/// <returns>对象集合列表(IList)</returns>
		public static IList<Bill_LogisticsNoCount> TransDataTableToEntityList(DataTable dt)
		{
			IList<Bill_LogisticsNoCount> list = new List<Bill_LogisticsNoCount>();
			
			Bill_LogisticsNoCount tarEntity = null;
			// Zero rows give an empty list, not null, unlike ConnectValuesWithChar; a null dt
			// throws when Rows is read.
			for(int i=0; i<dt.Rows.Count; i++)
			{
				tarEntity = new Bill_LogisticsNoCount();

				foreach(DataColumn dc in dt.Columns)
				{
					// Each column is stored under its own ColumnName, so a property sees a value
					// only when its key lines up with a column name, such as a "shopId" column for
					// ShopId.
					tarEntity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}

				list.Add(tarEntity);
			}

			return list;
		}
	} 
}
