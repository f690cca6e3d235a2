/*
 * Represents one product on a refund bill as an entity backed by an EntityCustom store named
 * "bill_product". The typed properties convert stored objects with DataConvert on read and write
 * raw values under fixed keys. Clone builds a new entity around a cloned store.
 * TransDataTableToEntityList turns each DataTable row into one entity by copying cells under their
 * column names. ConnectValuesWithChar gathers each entity's store for ValuesConnectUtil to join a
 * named field.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Renrafen.CommonUtil;

namespace jalrero.WeldeNo.DbEntity
{
#region >>>Bill_product entity class -- 退款单商品<<<
	/// <summary>
	/// Bill_product entity class. [退款单商品]
	/// </summary>
	[Serializable]
	public class Bill_product : BaseEntity
	{
		#region >> Constructor
		/// <summary>
		/// This is the single store behind every property; replacing it, as Clone does on a new
		/// instance, changes what all properties return.
		/// </summary>
		private EntityCustom entityCus;

		public Bill_product()
		{
			entityCus = new EntityCustom("bill_product");
		}

		#endregion

        #region >> CustomObject

        /// <summary>
        /// The static helpers below use this override to reach the store.
        /// </summary>
        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        #endregion

        #region >> Fields
	
		/// <summary>
		/// The attribute tells the debugger to step over this accessor, as it does on every
		/// property here.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
        public int Id
		{
			get{ return DataConvert.ToInt(entityCus["id"]); }
            set{ entityCus["id"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Productname
		{
			get{ return DataConvert.ToString(entityCus["productname"]); }
            set{ entityCus["productname"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Sellproperty
		{
			get{ return DataConvert.ToString(entityCus["sellproperty"]); }
            set{ entityCus["sellproperty"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Billoutercode
		{
			get{ return DataConvert.ToString(entityCus["billoutercode"]); }
            set{ entityCus["billoutercode"] = value; }
		}

		/// <summary>
		/// Kept as free text; no format is checked here.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
        public string Position
		{
			get{ return DataConvert.ToString(entityCus["position"]); }
            set{ entityCus["position"] = value; }
		}

		/// <summary>
		/// Price, Nums, Payment and Adjustfee are stored side by side. This class does not derive
		/// Payment from Price and Nums, so each must be set explicitly.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
        public decimal Price
		{
			get{ return DataConvert.ToDecimal(entityCus["price"]); }
            set{ entityCus["price"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public int Nums
		{
			get{ return DataConvert.ToInt(entityCus["nums"]); }
            set{ entityCus["nums"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public decimal Payment
		{
			get{ return DataConvert.ToDecimal(entityCus["payment"]); }
            set{ entityCus["payment"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public decimal Adjustfee
		{
			get{ return DataConvert.ToDecimal(entityCus["adjustfee"]); }
            set{ entityCus["adjustfee"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string Outercode
		{
			get{ return DataConvert.ToString(entityCus["outercode"]); }
            set{ entityCus["outercode"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string ThirdPartySysCode
		{
			// The key uses mixed case unlike the all-lower-case keys above, so a loaded column
			// must match it exactly as written.
			get{ return DataConvert.ToString(entityCus["thirdPartySysCode"]); }
            set{ entityCus["thirdPartySysCode"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string ThirdPartyShopID
		{
			get{ return DataConvert.ToString(entityCus["thirdPartyShopID"]); }
            set{ entityCus["thirdPartyShopID"] = value; }
		}

		[System.Diagnostics.DebuggerNonUserCode]
        public string ThirdPartyOuterCodeOrUrl
		{
			get{ return DataConvert.ToString(entityCus["thirdPartyOuterCodeOrUrl"]); }
            set{ entityCus["thirdPartyOuterCodeOrUrl"] = value; }
		}

		#endregion 
	
		/// <summary>
		/// 克隆自身类
		/// </summary>
		public Bill_product Clone()
		{
			Bill_product result = new Bill_product();
            // The store created by the constructor is swapped for the clone of this one.
            result.entityCus = this.entityCus.Clone(); 
			return result;
		}

		#region >> 静态方法

		/// <summary>
		/// 连接实体集中某字段的值
		/// </summary>
		/// <param name="list">实体集合</param>
		/// <param name="fieldName">字段名称：如Book_Name，大小写敏感</param>
		/// <param name="connectChar"></param>
		/// <param name="wrapCharType">链接值时采用的包裹字符类型</param>
		/// <param name="trim">是否将字符串类型的值TrimEnd再进行连接</param>
		/// <returns>note: if list null or count <=0 return null</returns>
		public static string ConnectValuesWithChar(IList<Bill_product> list, string fieldName, char connectChar
				, WrapCharType wrapCharType, bool trim)
		{
			// Returns null for a null or empty list, so an empty selection never yields an empty
			// string.
			if (list == null || list.Count <= 0) return null;

            IList<EntityCustom> innerList = new List<EntityCustom>();
			for (int i = 0; i < list.Count; i++)
			{
				innerList.Add(list[i].EntityCustom);
			}

            return ValuesConnectUtil.ConnectValuesWithChar(innerList, fieldName, connectChar, wrapCharType, trim);
		}

		/// <summary>
		/// 连接实体集中某字段的值
		/// </summary>
		/// <param name="list">实体集合</param>
		/// <param name="fieldName">字段名称：如Book_Name，大小写敏感</param>
		/// <param name="wrapCharType">链接值时采用的包裹字符类型</param>
		/// <param name="trim">是否将字符串类型的值TrimEnd再进行连接</param>
		/// <returns></returns>
		public static string ConnectValuesWithChar(IList<Bill_product> list, string fieldName	, WrapCharType wrapCharType, bool trim)
		{
			// This overload adds only a comma separator.
			return ConnectValuesWithChar(list, fieldName, ',', wrapCharType, trim);
		}

		/// <summary>
		/// 转换DataTable到实体集中
		/// </summary>
		public static IList<Bill_product> TransDataTableToEntityList(DataTable dt)
		{
			// An empty table gives an empty list.
			IList<Bill_product> result = new List<Bill_product>();
			Bill_product retEntity = null;
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				retEntity = new Bill_product();

				foreach (DataColumn dc in dt.Columns)
				{
                    // Cells land under their column names. For example, a "billoutercode" column
                    // becomes readable through Billoutercode because that getter reads the same
                    // key.
                    retEntity.EntityCustom.SetValue(dc.ColumnName, dt.Rows[i][dc]);
				}

				result.Add(retEntity);
			}

			return result;
		}
		
		#endregion 
	}
#endregion

}
