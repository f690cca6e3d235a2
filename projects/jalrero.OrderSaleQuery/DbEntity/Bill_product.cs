// Bill_product of the order query tool: the goods that order entry (OrderEnterDao/OrderEnterPresenter, ChooseProductView) picks an order's
// lines from, table bill_product; no part of this tool holds it (written after the WeldeNo tool's, part 256), with the columns its callers read.
using Renrafen.CommonUtil;

namespace jalrero.OrderSaleQuery.DbEntity
{
    /// <summary>
    /// 商品库中的商品（手工录入订单时选择）
    /// </summary>
    public class Bill_product : BaseEntity
    {
        private readonly EntityCustom entityCus = new EntityCustom("bill_product");

        public override EntityCustom EntityCustom { get { return entityCus; } }

        public int Id { get { return DataConvert.ToInt(entityCus["id"]); } set { entityCus["id"] = value; } }
        public string Productname { get { return DataConvert.ToString(entityCus["productName"]); } set { entityCus["productName"] = value; } }
        public string Position { get { return DataConvert.ToString(entityCus["position"]); } set { entityCus["position"] = value; } }
        public decimal Price { get { return DataConvert.ToDecimal(entityCus["price"]); } set { entityCus["price"] = value; } }
        public string Sellproperty { get { return DataConvert.ToString(entityCus["sellProperty"]); } set { entityCus["sellProperty"] = value; } }
        public string Outercode { get { return DataConvert.ToString(entityCus["outerCode"]); } set { entityCus["outerCode"] = value; } }
        public int Nums { get { return DataConvert.ToInt(entityCus["nums"]); } set { entityCus["nums"] = value; } }
        public decimal Adjustfee { get { return DataConvert.ToDecimal(entityCus["adjustfee"]); } set { entityCus["adjustfee"] = value; } }
        public decimal Payment { get { return DataConvert.ToDecimal(entityCus["payment"]); } set { entityCus["payment"] = value; } }
    }
}
