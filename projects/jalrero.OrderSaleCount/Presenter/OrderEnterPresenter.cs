/*
 * Supports manual entry and file import of orders. It opens the entry and import dialogs, passes
 * order, product and order-product records to the service, and builds order lines from stored
 * products. Every dialog is created fresh on each call, and the entry and import methods report
 * success only when their dialog closes with OK. Location setting borrows the lazily resolved
 * order-list presenter for the district dialog. Two helpers turn a list of product ids into order
 * lines for one order code: one inserts the lines in a single call, the other returns them keyed
 * by the code.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleCount.Presenter
{
    public class OrderEnterPresenter : IOrderEnterPresenter
    {
        private IOrderEnterService _orderEnterService;
        private IOrderListPresenter _orderListPresenter;

        /// <summary>
        /// Resolved through ObjectGetter on first access and then reused for every district dialog.
        /// </summary>
        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresenter == null)
                {
                    _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresenter;
            }
        }

        public OrderEnterPresenter(IOrderEnterService orderEnterService)
        {
            _orderEnterService = orderEnterService;
        }

        public void InsertBillOrder(IList<Bill_order> orderList)
        {
            _orderEnterService.InsertBillOrder(orderList);
        }

        public void InsertBillOrderProductList(IList<Bill_orderProduct> orderproductList)
        {
            _orderEnterService.InsertBillOrderProductList(orderproductList);
        }

        public DataTable getDataTableFromProduct()
        {
            return _orderEnterService.getDataTableFromProduct();
        }

        public IList<Bill_product> getListFromProduct()
        {
            return _orderEnterService.getListFromProduct();
        }

        public IList<Bill_product> InsertBillProduct(IList<Bill_product> productList)
        {
            return _orderEnterService.InsertBillProduct(productList);
        }

        public bool showEnterView()
        {
            OrderEnterView orderEnterView = new OrderEnterView();
            orderEnterView.Presenter = this;
            // Returns true only for DialogResult.OK; cancelling or closing returns false.
            if (orderEnterView.ShowDialog() == DialogResult.OK)
                return true;
            else 
                return false;
        }

        public bool showImportView()
        {
            OrderImportView orderImportView = new OrderImportView();
            orderImportView.Presenter = this;
            if (orderImportView.ShowDialog() == DialogResult.OK)
                return true;
            else
                return false; 
        }

        public string SettingLocationCity(out int distinctId)
        {
            DistinctSettingView distinct = new DistinctSettingView();
            distinct.OrderListPresenter = OrderListPresenter;
            // Provinces are loaded into the dialog, and the order-list presenter's SetSysId(true)
            // is called, before the dialog is shown.
            distinct.LoadProvince(_orderEnterService.GetProvince(1));
            OrderListPresenter.SetSysId(true);
            distinct.OrderListPresenter = OrderListPresenter;
            DialogResult select = distinct.ShowDialog();
            // On OK the view's chosen district id and city name are returned; otherwise distinctId
            // is 0 and the city is an empty string.
            if (select == DialogResult.OK)
            {
                distinctId = distinct._distinctId;
                return distinct._locationCity;
            }
            else
            {
                distinctId = 0;
                return "";
            }
        }

        public void saveProductToBillProduct(string Ordercode, IList<int> addProductToBillProductList)
        {
            IList<Bill_orderProduct> billProductList=new List<Bill_orderProduct>();
            // Each id is looked up one at a time. The lines are collected and inserted in a single
            // call after the loop, so an empty id list leads to an insert of an empty list.
            foreach (int aaa in addProductToBillProductList)
            {
                Bill_product product=_orderEnterService.getBillProductById(aaa);
                Bill_orderProduct billProduct = new Bill_orderProduct();
                billProduct.Adjustfee = product.Adjustfee;
                billProduct.Ordercode = Ordercode;
                billProduct.Nums = product.Nums;
                billProduct.Outercode = product.Outercode;
                billProduct.Price = product.Price;
                // The line total is set from the product payment, as in getProductToBillDic.
                billProduct.Totalprice  = product.Payment;
                billProduct.Productname = product.Productname;
                billProduct.Productsellproperty=product.Sellproperty;
                billProductList.Add(billProduct);
            }
            _orderEnterService.InsertBillOrderProductList(billProductList);
        }

        public Dictionary<string, IList<Bill_orderProduct>> getProductToBillDic(string Ordercode, IList<int> addProductToBillProductList)
        {
            Dictionary<string, IList<Bill_orderProduct>> billProductDic = new Dictionary<string, IList<Bill_orderProduct>>();
            foreach (int aaa in addProductToBillProductList)
            {
                Bill_product product = _orderEnterService.getBillProductById(aaa);
                Bill_orderProduct billProduct = new Bill_orderProduct();
                billProduct.Adjustfee = product.Adjustfee;
                billProduct.Ordercode = Ordercode;
                billProduct.Nums = product.Nums;
                billProduct.Outercode = product.Outercode;
                billProduct.Price = product.Price;
                billProduct.Productname = product.Productname;
                billProduct.Productsellproperty = product.Sellproperty;
                billProduct.Totalprice = product.Payment;
                // Every line goes under the same Ordercode key, so the dictionary holds at most
                // one entry. For example, ids [3, 7] with code "A" give {"A": [line for 3, line
                // for 7]}, and an empty id list gives an empty dictionary.
                if (billProductDic.ContainsKey(Ordercode))
                {
                    billProductDic[Ordercode].Add(billProduct);
                }
                else
                {
                    IList<Bill_orderProduct> bbb = new List<Bill_orderProduct>();
                    bbb.Add(billProduct);
                    billProductDic.Add(Ordercode, bbb);
                }
                
            }
            return billProductDic;
        }

        public void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic)
        {
            // Both dictionaries are handed to the service in one call.
            _orderEnterService.InsertBillOrderAndProduct(billOrderDic, billProductDic);
        }
    }
}
