/*
 * Handles entering orders by hand or by import. showEnterView and showImportView open modal forms,
 * which call back into this presenter to save orders, products and order product lines through the
 * order enter service; each method reports whether its form closed with OK. SettingLocationCity
 * opens a district picker seeded with provinces and returns the chosen city and id. Two helpers
 * turn a list of product ids into order product lines for one order code. One saves the lines at
 * once; the other returns them grouped for a later combined insert of orders and lines.
 */
using System.Collections.Generic;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.IPresenter;
using System.Data;
using jalrero.OrderSaleQuery.DbEntity;
using jalrero.OrderSaleQuery.View;
using System.Windows.Forms;
using jalrero.Common;
using System.Collections;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleQuery.IView;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class OrderEnterPresenter : IOrderEnterPresenter
    {
        IOrderEnterService _orderEnterService;

        private IOrderListPresenter _orderListPresenter;

        public IOrderListPresenter OrderListPresenter
        {
            get {
                if (_orderListPresenter == null)
                {
                    // Resolved from the object getter on first use and handed to the district
                    // picker.
                    _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresenter; 
            }
        }
        public OrderEnterPresenter(IOrderEnterService orderEnterService)
        {
            _orderEnterService = orderEnterService;
        }

        /// <summary>
        /// 保存订单
        /// </summary>
        /// <param name="orderList">订单列表</param>
        public void InsertBillOrder(IList<Bill_order> orderList)
        {
            _orderEnterService.InsertBillOrder(orderList);
        }

        /// <summary>
        /// 保存订单货品
        /// </summary>
        /// <param name="orderproductList">订单货品</param>
        public void InsertBillOrderProductList(IList<Bill_orderProduct> orderproductList)
        {
            _orderEnterService.InsertBillOrderProductList(orderproductList);
        }

        /// <summary>
        /// 获取货品数据集
        /// </summary>
        /// <returns></returns>
        public DataTable getDataTableFromProduct()
        {
            return _orderEnterService.getDataTableFromProduct();
        }

        /// <summary>
        /// 获取货品列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_product> getListFromProduct()
        {
            return _orderEnterService.getListFromProduct();
        }

        /// <summary>
        /// 保存订单货品关系
        /// </summary>
        /// <param name="productList"></param>
        /// <returns></returns>
        public IList<Bill_product> InsertBillProduct(IList<Bill_product> productList)
        {
            return _orderEnterService.InsertBillProduct(productList);
        }

        public bool showEnterView()
        {
            OrderEnterView frm = new OrderEnterView();
            frm.Presenter = this;
            // True only for OK; any other close result, including cancel, gives false.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        public bool showImportView()
        {
            OrderImportView frm = new OrderImportView();
            frm.Presenter = this;
            if (frm.ShowDialog() == DialogResult.OK)
            {
                return true;
            }
            return false;
        }

        public string SettingLocationCity(out int distinctId)
        {
            DistinctSettingView distinctSettingView = new DistinctSettingView();

            distinctSettingView.OrderListPresenter = OrderListPresenter;
            // Provinces come from GetProvince with argument 1 and are loaded before the dialog
            // opens.
            distinctSettingView.LoadProvince(_orderEnterService.GetProvince(1));

            distinctSettingView.OrderListPresenter = OrderListPresenter;

            DialogResult dialogResult = distinctSettingView.ShowDialog();
            if (dialogResult == DialogResult.OK)
            {
                // The chosen district id and city are read from the dialog's fields only on OK;
                // otherwise the caller gets 0 and an empty string.
                distinctId = distinctSettingView._distinctId;
                return distinctSettingView._locationCity;
            }
            distinctId = 0;
            return "";
        }
        public void saveProductToBillProduct(string Ordercode, IList<int> addProductToBillProductList)
        {
            // Every line gets the same Ordercode. With ids [3, 7], two lines are built from
            // products 3 and 7 and saved in one service call, and an empty id list saves an empty
            // list.
            IList<Bill_orderProduct> list = new List<Bill_orderProduct>();
            foreach(int id in addProductToBillProductList)
            {
                // Each id is looked up separately, and the product's fields are copied over, with
                // Sellproperty going into Productsellproperty.
                Bill_product Product = _orderEnterService.getBillProductById(id);
                Bill_orderProduct orderProduct = new Bill_orderProduct();
                orderProduct.Adjustfee = Product.Adjustfee;
                orderProduct.Ordercode = Ordercode;
                orderProduct.Nums = Product.Nums;
                orderProduct.Outercode = Product.Outercode;
                orderProduct.Price = Product.Price;
                // Total price is the product payment, the same as in getProductToBillDic.
                orderProduct.Totalprice = Product.Payment;
                orderProduct.Productname = Product.Productname;
                orderProduct.Productsellproperty = Product.Sellproperty;
                list.Add(orderProduct);
            }
            _orderEnterService.InsertBillOrderProductList(list);
        }

        public Dictionary<string , IList<Bill_orderProduct>> getProductToBillDic(string Ordercode, IList<int> addProductToBillProductList)
        {
            // Builds the same lines as saveProductToBillProduct but returns them instead of
            // saving, keyed by order code for InsertBillOrderAndProduct.
            Dictionary<string, IList<Bill_orderProduct>> dataDic = new Dictionary<string, IList<Bill_orderProduct>>();

            foreach(int id in addProductToBillProductList)
            {
                Bill_product Product = _orderEnterService.getBillProductById(id);
                Bill_orderProduct orderProduct = new Bill_orderProduct();
                orderProduct.Adjustfee = Product.Adjustfee;
                orderProduct.Ordercode = Ordercode;
                orderProduct.Nums = Product.Nums;
                orderProduct.Outercode = Product.Outercode;
                orderProduct.Price = Product.Price;
                orderProduct.Productname = Product.Productname;
                orderProduct.Productsellproperty = Product.Sellproperty;
                // 总价 = payment
                orderProduct.Totalprice = Product.Payment;

                //根据ordercode存储商品列表

                if (dataDic.ContainsKey(Ordercode))
                {
                    dataDic[Ordercode].Add(orderProduct);
                }
                else
                { 
                    IList<Bill_orderProduct> list = new List<Bill_orderProduct>();
                    list.Add(orderProduct);
                    dataDic.Add(Ordercode, list);
                }
            }

            return dataDic;
        }

        public void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic)
        {
            // Both dictionaries are keyed by string and go to the service together in one call.
            _orderEnterService.InsertBillOrderAndProduct(billOrderDic, billProductDic);
        }
    }
}
