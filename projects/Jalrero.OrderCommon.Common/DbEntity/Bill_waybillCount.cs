/*
 * Wraps one bill_waybillCount record as typed properties over a single EntityCustom store. Each
 * setter writes under a fixed key, and each getter reads that key back through DataConvert, so the
 * store is the entity's only state. TransDataTableToEntityList fills new entities from DataTable
 * rows, one column at a time. Clone copies the store into a fresh instance. The
 * ConnectValuesWithChar overloads gather the stores of a list and hand them to ValuesConnectUtil
 * to join one field's values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renrafen.CommonUtil;

namespace Jalrero.OrderCommon.Common.DbEntity
{
    public class Bill_waybillCount : BaseEntity
	{
		/// <summary>
		/// Holds every property value. Clone swaps in a copied store, so data kept anywhere else in
		/// the class would not be cloned.
		/// </summary>
		private EntityCustom entityCus;
		
		public Bill_waybillCount()
		{
			// The name passed here belongs to the store. Every property of this entity reads and
			// writes keys inside this one object.
			this.entityCus = new EntityCustom("bill_waybillCount");
		}

		public override EntityCustom EntityCustom
		{
			get{return this.entityCus;}
		}

		/// <summary>
		/// 主键 Id : int
		/// </summary>
		public int Id
		{
			get{ return DataConvert.ToInt(this.entityCus["id"]);} 
			set{this.entityCus["id"] = value;}
		}

		/// <summary>
		/// 物流详情=orderCode : string
		/// </summary>
		public string OrderCode
		{
			get{ return DataConvert.ToString(this.entityCus["orderCode"]);} 
			set{this.entityCus["orderCode"] = value;}
		}

		/// <summary>
		/// 物流单号=logiscticsNo : string
		/// </summary>
		public string LogiscticsNo
		{
			get{ return DataConvert.ToString(this.entityCus["logiscticsNo"]);} 
			set{this.entityCus["logiscticsNo"] = value;}
		}

		/// <summary>
		/// 物流公司id=shipCompanyId : int
		/// </summary>
		public int ShipCompanyId
		{
			get{ return DataConvert.ToInt(this.entityCus["shipCompanyId"]);} 
			set{this.entityCus["shipCompanyId"] = value;}
		}

		/// <summary>
		/// 物流公司名称 : string
		/// </summary>
		public string ShipCompanyName
		{
			get{ return DataConvert.ToString(this.entityCus["shipCompanyName"]);} 
			set{this.entityCus["shipCompanyName"] = value;}
		}

		/// <summary>
		/// 账号id=sysId : int
		/// </summary>
		public int SysId
		{
			get{ return DataConvert.ToInt(this.entityCus["sysId"]);} 
			set{this.entityCus["sysId"] = value;}
		}

		/// <summary>
		/// 操作类型=operationType : int
		/// </summary>
		public int OperationType
		{
			get{ return DataConvert.ToInt(this.entityCus["operationType"]);} 
			set{this.entityCus["operationType"] = value;}
		}

		/// <summary>
		/// 操作时间=operationTime : string
		/// </summary>
		public string OperationTime
		{
			// Times here are plain strings, unlike the DateTime Modifytime of the template
			// entities. Any parsing or formatting happens outside this class.
			get{ return DataConvert.ToString(this.entityCus["operationTime"]);} 
			set{this.entityCus["operationTime"] = value;}
		}

		/// <summary>
		/// 来源=sourceFrom : string
		/// </summary>
		public string SourceFrom
		{
			get{ return DataConvert.ToString(this.entityCus["sourceFrom"]);} 
			set{this.entityCus["sourceFrom"] = value;}
		}

		/// <summary>
		/// 创建时间=createTime : string
		/// </summary>
		public string CreateTime
		{
			get{ return DataConvert.ToString(this.entityCus["createTime"]);} 
			set{this.entityCus["createTime"] = value;}
		}

		/// <summary>
		/// 修改时间=modifyTime : string
		/// </summary>
		public string ModifyTime
		{
			get{ return DataConvert.ToString(this.entityCus["modifyTime"]);} 
			set{this.entityCus["modifyTime"] = value;}
		}

		/// <summary>
		/// 克隆
		/// </summary>
		/// <returns>Bill_waybillCount</returns>
		public Bill_waybillCount Clone()
		{
			// The object initializer runs after the constructor, so the store the constructor made
			// is thrown away and replaced by the clone. The initializer may set the private field
			// because it sits inside the class.
			return new Bill_waybillCount{entityCus=this.entityCus.Clone()};;
		}

		/// <summary>
		/// 把集合中实体类的EntityCustom特定的某个字段(或属性)以指定的连接符号连接成字符串 ，指定的连接符号如果是单引号，则自动转义为两个单引号
		/// </summary>
		public static string ConnectValuesWithChar(IList<Bill_waybillCount> list, string fieldName , char connectChar, WrapCharType wrapCharType, bool trim)
		{
			// A null or empty list returns null rather than an empty string, and it does so before
			// any store is gathered.
			if(list == null || (list.Count < 1)){return null;}

			IList<EntityCustom> listCus = new List<EntityCustom>();
			for (int i = 0; i < list.Count; i++)
			{
				// Stores are gathered in list order, so the joined values follow that order. A
				// null element throws NullReferenceException here.
				listCus.Add(list[i].EntityCustom);
			}

			return ValuesConnectUtil.ConnectValuesWithChar(listCus, fieldName , connectChar, wrapCharType, trim);
		}

		/// <summary>
		/// 把集合中实体类的EntityCustom特定的某个字段(或属性)以逗号连接成字符串
		/// </summary>
		public static string ConnectValuesWithChar(IList<Bill_waybillCount> list, string fieldName , WrapCharType wrapCharType, bool trim)
		{
			// This is the comma form of the overload above, with the same null result for a null
			// or empty list.
			return ConnectValuesWithChar(list, fieldName , ',', wrapCharType, trim);
		}

		/// <summary>
		/// 把DataTable转化为实体类列表
		/// </summary>
		public static IList<Bill_waybillCount> TransDataTableToEntityList(DataTable dt)
		{
			IList<Bill_waybillCount> list = new List<Bill_waybillCount>();
			Bill_waybillCount ent = null;
			// An empty table yields an empty list, not null. A null dt throws when dt.Rows is
			// read.
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				ent = new Bill_waybillCount();
				foreach (DataColumn dc in dt.Columns)
				{
					// Every column goes to SetValue as the raw cell object, DBNull included, and
					// is converted only when a property reads it. For example, 2 rows with columns
					// id and orderCode give 2 separate entities, each with both keys set.
					ent.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}
				list.Add(ent);
			}
			return list;
		}
	}
}
