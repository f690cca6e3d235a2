// Bill_product: the products of order entry (bill_product: name, sale property, place, merchant code, price, number, payment, adjustment),
// which no part of this tool holds; after the WeldeNo tool's (projects/jalrero.WeldeNo/DbEntity/Bill_product.cs), with the members this tool uses.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using Renrafen.CommonUtil;

namespace jalrero.OrderSaleCount.DbEntity
{
#region >>>Bill_product entity class -- 订单录入商品<<<
	/// <summary>
	/// Bill_product entity class. [订单录入商品]
	/// </summary>
	[Serializable]
	public class Bill_product : BaseEntity
	{
		#region >> Constructor
		/// <summary>
		/// All properties share this one keyed store, replaced whole by Clone.
		/// </summary>
		private EntityCustom entityCus;

		public Bill_product()
		{
			// The name passed here ties the entity to its store; property keys must equal column
			// names.
			entityCus = new EntityCustom("bill_product");
		}

		#endregion

        #region >> CustomObject

        public override EntityCustom EntityCustom
        {
            get
            {
                return entityCus;
            }
        }

        #endregion

        #region >> Fields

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
        public string Position
		{
			get{ return DataConvert.ToString(entityCus["position"]); }
            set{ entityCus["position"] = value; }
		}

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

		#endregion 
	}
#endregion

}
