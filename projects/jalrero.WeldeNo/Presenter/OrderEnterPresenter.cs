/*
 * Backs the order entry and import screens. It opens the entry, import, district and field-mapping
 * dialogs with itself as presenter, and passes their reads and writes of orders, products and
 * field mappings to the order-entry and field-mapping services. Product ids picked in the dialogs
 * become order products copied from the stored product records. These are either inserted directly
 * or grouped under their order code for a later combined insert. Before orders are inserted,
 * InsertBillOrderAndProduct tries to complete each order's receiver district text from the
 * district tables so it names three levels, then trims it.
 */
using System.Collections.Generic;
using System.Data;
using jalrero.WeldeNo.DbEntity;
using jalrero.WeldeNo.IPresenter;
using Renrafen.CommonUtil;
using System;
using jalrero.WeldeNo.View;
using System.Windows.Forms;
using jalrero.WeldeNo.IService;
using jalrero.OrderCommon.Utils.View;
using jalrero.WeldeNo.Common;
using jalrero.WeldeNo.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.WeldeNo.Presenter
{
    public class OrderEnterPresenter : IOrderEnterPresenter
    {
        /// <summary>
        /// Handles every order, product, district and field-reset call made here.
        /// </summary>
        private IOrderEnterService _orderEnterService;
        private IOrderListPresenter _orderListPresenter;
        /// <summary>
        /// Used only by GetList and Save, for the field-mapping table.
        /// </summary>
        private IFieldUpOnService _fieldUpOnService;

        public IOrderListPresenter OrderListPresenter
        {
            get
            {
                if (_orderListPresenter == null)
                {
                    // Fetched from ObjectGetter on first use and cached, so every dialog opened
                    // here gets the same instance.
                    _orderListPresenter = ObjectGetter.GetPresenter<IOrderListPresenter>();
                }
                return _orderListPresenter;
            }
        }

        /// <summary>
        /// 外部构造器
        /// </summary>
        /// <param name="orderEnterService"></param>
        /// <param name="fieldUpOnService"> </param>
        public OrderEnterPresenter(IOrderEnterService orderEnterService, IFieldUpOnService fieldUpOnService)
        {
            _orderEnterService = orderEnterService;
            _fieldUpOnService = fieldUpOnService;
        }


        /// <summary>
        /// 插入表Bill_Order
        /// </summary>
        /// <param name="orderList"></param>
        public void InsertBillOrder(IList<Bill_order> orderList)
        {
            _orderEnterService.InsertBillOrder(orderList);
        }

        /// <summary>
        /// 插入表InsertBillOrderProductList
        /// </summary>
        /// <param name="orderproductList"></param>
        public void InsertBillOrderProductList(IList<Bill_orderProduct> orderproductList)
        {
            _orderEnterService.InsertBillOrderProductList(orderproductList);
        }
        /// <summary>
        /// 录单界面选择商品后返回商品数据
        /// </summary>
        /// <param name="code">商品编码,</param>
        /// <returns></returns>
        public DataTable getDataTableFromProduct(string code)
        {
            return _orderEnterService.getDataTableFromProduct(code);
        }

        public DataTable getDataTableFromProductById(IList<int> id)
        {
            return _orderEnterService.getDataTableFromProductById(id);
        }


        /// <summary>
        /// 返回商品列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_product> getListFromProduct()
        {
            return _orderEnterService.getListFromProduct();
        }
        /// <summary>
        /// 填充表Bill_Product的第三方相关信息
        /// </summary>
        /// <param name="productList"></param>
        /// <returns></returns>
        public IList<Bill_product> InsertBillProduct(IList<Bill_product> productList)
        {
            return _orderEnterService.InsertBillProduct(productList);
        }

        public bool showEnterView()
        {
            // A new entry view is built per call. Only DialogResult.OK counts as success; any
            // other close returns false.
            if (new OrderEnterView() { Presenter = this }.ShowDialog() == DialogResult.OK) return true;
            return false;
        }
        /// <summary>
        /// 展示订单导入界面
        /// 将导入界面的数据插入数据
        /// </summary>
        /// <returns></returns>
        public bool showImportView()
        {
            // Same pattern as showEnterView, with a fresh import view each time.
            if (new OrderImportView() { Presenter = this }.ShowDialog() == DialogResult.OK) return true;
            return false;
        }

        /// <summary>
        /// 根据订单市名自动插入地区
        /// </summary>
        public string SettingLocationCity(out int distinctId)
        {
            // The province list is loaded with GetProvince(1), and the order list presenter is
            // given SetSysId(true) before it: choosing a province asks it for the cities.
            DistinctSettingView distinctSettingView = new DistinctSettingView();
            distinctSettingView.OrderListPresenter = OrderListPresenter;
            OrderListPresenter.SetSysId(true);
            distinctSettingView.LoadProvince(_orderEnterService.GetProvince(1));
            distinctSettingView.OrderListPresenter = OrderListPresenter;

            // On OK the chosen district id and city text are read from the view's fields. On any
            // other result the out id is 0 and the returned text is empty.
            if (distinctSettingView.ShowDialog() == DialogResult.OK)
            {
                distinctId = distinctSettingView._distinctId;
                return distinctSettingView._locationCity;
            }
            distinctId = 0;
            return "";
        }

        #region (根据订单号将商品添加到指定订单)
        /// <summary>
        /// 根据订单号将商品添加到指定订单
        /// </summary>
        /// <param name="Ordercode">订单号</param>
        /// <param name="addProductToBillProductList">要添加商品Id集合</param>
        public void saveProductToBillProduct(string Ordercode, IList<int> addProductToBillProductList)
        {
            // One order product is built per product id and inserted in a single call. Totalprice
            // is taken from Payment, as in getProductToBillDic.
            IList<Bill_orderProduct> sysorderProductList = new List<Bill_orderProduct>();
            // Each id costs one product lookup, and an empty id list still reaches the service as
            // one insert of an empty list.
            foreach (int item in addProductToBillProductList)
            {
                Bill_product billproduct = _orderEnterService.getBillProductById(item);
                Bill_orderProduct sysProduct = new Bill_orderProduct();
                sysProduct.Adjustfee = billproduct.Adjustfee;
                sysProduct.Ordercode = Ordercode;
                sysProduct.Nums = billproduct.Nums;
                sysProduct.Outercode = billproduct.Outercode;
                sysProduct.Price = billproduct.Price;
                sysProduct.Totalprice = billproduct.Payment;
                sysProduct.Productname = billproduct.Productname;
                sysProduct.Productsellproperty = billproduct.Sellproperty;

                sysorderProductList.Add(sysProduct);
            }
            _orderEnterService.InsertBillOrderProductList(sysorderProductList);
        }
        #endregion

        /// <summary>
        /// 根据订单号生成订单商品字典
        /// </summary>
        /// <param name="Ordercode"></param>
        /// <param name="addProductToBillProductList"></param>
        public Dictionary<string, IList<Bill_orderProduct>> getProductToBillDic(string Ordercode, IList<int> addProductToBillProductList)
        {
            Dictionary<string, IList<Bill_orderProduct>> orderProductDic = new Dictionary<string, IList<Bill_orderProduct>>();

            // Every product is filed under the same Ordercode key, so the result holds at most one
            // entry. Three ids give one key mapped to a list of three, and an empty id list gives
            // an empty dictionary.
            foreach (int item in addProductToBillProductList)
            {
                Bill_product billproduct = _orderEnterService.getBillProductById(item);
                Bill_orderProduct sysProduct = new Bill_orderProduct();
                sysProduct.Adjustfee = billproduct.Adjustfee;
                sysProduct.Ordercode = Ordercode;
                sysProduct.Nums = billproduct.Nums;
                sysProduct.Outercode = billproduct.Outercode;
                sysProduct.Price = billproduct.Price;
                sysProduct.Productname = billproduct.Productname;
                sysProduct.Productsellproperty = billproduct.Sellproperty;
                // Totalprice comes from Payment; unlike saveProductToBillProduct, the
                // third-party fields are copied as well.
                sysProduct.Totalprice = billproduct.Payment;

                // These three fields are copied only in this method, so order products built
                // through the dictionary keep their third-party system code, shop id and outer
                // code or url.
                sysProduct.ThirdPartySysCode = billproduct.ThirdPartySysCode;
                sysProduct.ThirdPartyShopID = billproduct.ThirdPartyShopID;
                sysProduct.ThirdPartyOuterCodeOrUrl = billproduct.ThirdPartyOuterCodeOrUrl;
                if (orderProductDic.ContainsKey(Ordercode))
                {
                    orderProductDic[Ordercode].Add(sysProduct);
                }
                else
                {
                    IList<Bill_orderProduct> list = new List<Bill_orderProduct>();
                    list.Add(sysProduct);
                    orderProductDic.Add(Ordercode, list);
                }
            }
            return orderProductDic;
        }
        /// <summary>
        /// 添加订单和订单商品
        /// </summary>
        /// <param name="billOrderDic">订单列表</param>
        /// <param name="billProductDic">订单商品列表</param>
        public void InsertBillOrderAndProduct(Dictionary<string, Bill_order> billOrderDic, Dictionary<string, IList<Bill_orderProduct>> billProductDic)
        {
            // The text is only rewritten when the order's district is at level 4 or 5 and the
            // trimmed Receiverdistrict does not split on single spaces into exactly three parts.
            // For example, 'P C' gives two parts and is completed, while 'P C D' is left as is.
            foreach (var orderItem in billOrderDic.Keys)
            {
                //如果收货市区县不为空，而地区ID不为空，则根据地区ID确定收货市区县
                Sys_sysDistrict local = ToolServer.BaseData.GetDistrictById(billOrderDic[orderItem].Receiverdistrictid);
                if (local != null && local.Levels == 4 && billOrderDic[orderItem].Receiverdistrict.Trim().Split(' ').Length != 3)
                {
                    //一直到市级别的，需要匹配区名称
                    IList<Sys_sysDistrict> listDistrict = ToolServer.BaseData.GetDistrictByParentId(1, local.Id);
                    // The name search below runs only when GetDistrictByParentId with first
                    // argument 1 finds no children under the level-4 district.
                    if (listDistrict == null || listDistrict.Count == 0)
                    {
                        //根据省市区查询(如果根据最小区域查询不到区级别)
                        string cityId = "";

                        // The name lookup is tried as stored, then once more with every 市 removed,
                        // and the first match's Districtcode becomes the city id.
                        IList<Sys_sysDistrict> cityNameList = ToolServer.BaseData.GetDistrictListByName(26, local.District);

                        if (cityNameList == null || cityNameList.Count == 0)
                        {
                            cityNameList = ToolServer.BaseData.GetDistrictListByName(26, local.District.Replace("市", ""));

                        }
                        if (cityNameList != null && cityNameList.Count > 0)
                        {
                            cityId = cityNameList[0].Districtcode;
                        }
                        // An empty city id, meaning neither name lookup matched, ends the attempt
                        // with the text unchanged.
                        if (!string.IsNullOrEmpty(cityId))
                        {
                            IList<Sys_sysDistrict> areaNameList = ToolServer.BaseData.GetDistrictByParentId(26, DataConvert.ToInt(cityId));
                            if (areaNameList != null)
                            {
                                // The first child district whose name occurs anywhere in the
                                // street address is appended after a space. Later matches are
                                // ignored, and no match leaves the text unchanged.
                                foreach (var item in areaNameList)
                                {
                                    if (billOrderDic[orderItem].Receiverstreetaddress.IndexOf(item.District) >= 0)
                                    {
                                        billOrderDic[orderItem].Receiverdistrict = billOrderDic[orderItem].Receiverdistrict + " " + item.District;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else if (local != null && local.Levels == 5 && billOrderDic[orderItem].Receiverdistrict.Trim().Split(' ').Length != 3)
                {
                    // Same two-step name lookup as above. Only a first match at level 3 is used,
                    // and its parent and grandparent, fetched by code, supply the city and
                    // province.
                    IList<Sys_sysDistrict> areaList = ToolServer.BaseData.GetDistrictListByName(26, local.District);
                    Sys_sysDistrict area = null;
                    if (areaList == null || areaList.Count == 0)
                    {
                        areaList = ToolServer.BaseData.GetDistrictListByName(26, local.District.Replace("市", ""));
                    }
                    if (areaList != null && areaList.Count > 0)
                    {
                        area = areaList[0];
                    }
                    if (area != null && area.Levels == 3)
                    {
                        // Parentid goes through DataConvert.ToString because this lookup takes a
                        // code string.
                        Sys_sysDistrict city = ToolServer.BaseData.GetDistrictByCode(26, DataConvert.ToString(area.Parentid));
                        if (city != null)
                        {
                            Sys_sysDistrict pro = ToolServer.BaseData.GetDistrictByCode(26, DataConvert.ToString(city.Parentid));
                            if (pro != null)
                            {
                                // The whole text is replaced with 'province city area'; if either
                                // parent lookup returns null, the original text stays.
                                billOrderDic[orderItem].Receiverdistrict = pro.District + " " + city.District + " " + area.District;
                            }
                        }
                    }
                }
            }
            // Trimming runs over every order after the rewrite. This strips the leading space left
            // when a district is appended to an empty text, so '' + ' ' + 'D' becomes 'D'.
            foreach (var item in billOrderDic.Keys)
            {
                billOrderDic[item].Receiverdistrict = billOrderDic[item].Receiverdistrict.Trim();
            }
            // Orders and their products go to the service in one call, after every district text
            // has been adjusted.
            _orderEnterService.InsertBillOrderAndProduct(billOrderDic, billProductDic);
        }

        /// <summary>
        /// 删除临时表中的数据
        /// </summary>
        /// <param name="productName"></param>
        public void DeleteBillProduct(string productName)
        {
            _orderEnterService.DeleteBillProduct(productName);
        }

        /// <summary>
        /// 获取字段字典表数据
        /// </summary>
        /// <returns></returns>
        public IList<Bill_fieldUpOn> GetList()
        {
            return _fieldUpOnService.GetList();
        }

        /// <summary>
        /// 插入更新字段对应字典表
        /// </summary>
        /// <param name="field"></param>
        public void Save(Bill_fieldUpOn field)
        {
            _fieldUpOnService.Save(field);
        }

        /// <summary>
        /// 绑定字段对照界面 
        /// </summary>
        /// <param name="fieldList"></param>
        /// <param name="cellsNameList"> </param>
        public void ShowFieldUpOnView(IList<Bill_fieldUpOn> fieldList, IList<Bean> cellsNameList)
        {
            FieldUpOnView fieldUpOnView = new FieldUpOnView();
            fieldUpOnView.Presenter = this;
            // TopMost and TopLevel keep the mapping dialog above other windows, and InitalView
            // fills it before the modal ShowDialog.
            fieldUpOnView.TopMost = true;
            fieldUpOnView.TopLevel = true;
            fieldUpOnView.InitalView(fieldList,cellsNameList);
            fieldUpOnView.ShowDialog();
        }

        public bool ResetFieldUpOn()
        {
            return _orderEnterService.ResetFieldUpOn();
        }

        /// <summary>
        /// 获取商品列表
        /// </summary>
        /// <returns></returns>
        public IList<Bean> GetProduct()
        {
          return  _orderEnterService.GetProduct();
        }

        /// <summary>
        /// 更新Bill_Product的数据
        /// </summary>
        /// <param name="id"></param>
        /// <param name="fieldName"></param>
        /// <param name="editValue"></param>
        public void UpdateBillProduct(string id, string fieldName, string editValue)
        {
            _orderEnterService.UpdateBillProduct(id, fieldName, editValue);
        }
    }
}
