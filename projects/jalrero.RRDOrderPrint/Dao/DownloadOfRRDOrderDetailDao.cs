/*
 * Turns one order fetched from the platform API into a stored Bill_order row plus its
 * Bill_orderProduct rows, and queues a summary of each newly created order for sending in the
 * background. SaveOrderDetail finds any stored order with the same order code and maps the header
 * fields and status codes through the private converters. It builds product lines from the first
 * non-empty source among goods, package children and refund records. It then normalizes the
 * consignee address and resolves a district id from base data. A stored order is updated and its
 * lines are replaced, while a new order is inserted and passed to PushOrder, which fills a list
 * guarded by _lockPush that StartPush drains on its own thread.
 */
using System;
using System.Collections.Generic;

using Renrafen.DataUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.RRDOrderPrint.IDao;
using jalrero.RRDOrderPrint.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using jalrero.RRDOrderPrint.Common;
using Jalrero.OrderCommon.Common;
using Rrd.Api.Object.Order;
using Order = Rrd.Api.Object.Order.Order;
using System.Collections;
using KD.Api.Response;
using System.Threading;

namespace jalrero.RRDOrderPrint.Dao
{
	/// <summary>
	/// The push list and push thread fields belong to each instance, while the lock that guards the
	/// list is static and shared by all instances.
	/// </summary>
	public class DownloadOfRRDOrderDetailDao : CommonBaseDao, IDownloadOfRRDDetailDao
	{
		#region 字典型变量
		private Dictionary<string,string> dicSourceId=new Dictionary<string, string>();
		/// <summary>
        /// 主图字典
        /// </summary>
        private Dictionary<long, string> dicPhoto = new Dictionary<long, string>();
		#endregion

		#region 线程变量
		/// <summary>
		/// 推送订单列表
		/// </summary>
		private IList<string> _pushOrderList;
		/// <summary>
		/// 订单推送线程 
		/// </summary>
		private Thread _pushOrderThread;
		/// <summary>
		/// 推送订单列表锁
		/// </summary>
		private static readonly object _lockPush = new object();
		#endregion

		#region  订单接口实现部分

		/// <summary>
		/// 明细售后时订单的状态值
		/// </summary>
		private const int RefundOrderState = 5;

		#region 保存订单详情
		/// <summary>
		/// 保存订单详情
		///  1.特别需主要审单状态 
		///  2.其次需要关注订单明细里的属性
		/// </summary>
		/// <param name="orderDetail"></param>
		/// <param name="shop"></param>
		/// <param name="isCover"></param>
		public void SaveOrderDetail(Order orderDetail, Sys_shop shop, bool isCover)
		{
			// Holds either the row already stored under the same order code or a new entity; which
			// one it is decides, at the end, between update-and-replace-lines and insert-and-push.
			Bill_order order = null;
			// Each of the three line sources below runs only while this list is still empty, so
			// the first source that yields items supplies all the lines.
			List<Bill_orderProduct> list_product = new List<Bill_orderProduct>();
			// A null API order returns before any database access.
			if (orderDetail == null)
				return;
			// Looking the order up by its code makes a repeated download overwrite the stored
			// order instead of adding a second row.
			order = Session.GetFristEntityByWhere<Bill_order>("orderCode= {0}", Renrafen.CommonUtil.DataConvert.ToString(orderDetail.Order_Sn));
			if (order == null)
			{
				order = new Bill_order();
				order.Isdelete = 0;
			}
			else
			{
				order.Id = order.Id;
			}
			order.Billtype = 0;
			order.Shopid = shop.Id;
			#region 订单赋值
			if (orderDetail != null)
			{
				order.Ordercode = orderDetail.Order_Sn;
				order.Logisticstype = 0;
				// Status is converted to text so OrderStateConvert can switch on string codes;
				// unknown codes fall back to the waiting-for-review state.
				order.State = OrderStateConvert(Renrafen.CommonUtil.DataConvert.ToString(orderDetail.Status));
				order.Payment = Renrafen.CommonUtil.DataConvert.ToDecimal(orderDetail.Amount);
				order.Tradetime = Renrafen.CommonUtil.DataConvert.ToDateTime(orderDetail.Created_At);
				order.Modifytime = DateTime.Now;
				order.Postfee = Renrafen.CommonUtil.DataConvert.ToDecimal(orderDetail.Shipment_Fee);
				order.Paytime = Renrafen.CommonUtil.DataConvert.ToDateTime(orderDetail.Pay_At);
				order.Deliverytime = Renrafen.CommonUtil.DataConvert.ToDateTime(orderDetail.Shipments_At);
				order.Buyernick = orderDetail.NickName;
				order.Orderremark = orderDetail.Remarks;
				order.Buyermessage = orderDetail.Memo;
				//订单折扣
				order.Discountfee = Renrafen.CommonUtil.DataConvert.ToDecimal(orderDetail.ParentOrderUmp);
			}
			#endregion
			#region 相关变量初始化
			// These accumulators feed the header's summary fields once all lines are built:
			// comma-joined names, outer codes and sell properties, total quantity and the sum of
			// line totals.
			string productSellPropertys = string.Empty;//销售属性汇总
			decimal totalPrice = 0;//明细金额总计
			string productName = string.Empty;//货品名称
			string outerCode = string.Empty;//外部编码
			int nums = 0;//货品数量
			#endregion

			// Goods are the primary source. When both goods and packages are present, only the
			// goods produce lines, because list_product is no longer empty when the package branch
			// is tested.
			if (orderDetail.OrderGoods != null && orderDetail.OrderGoods.Count > 0 && list_product.Count == 0)
			{
				foreach (OrderGoods od in orderDetail.OrderGoods)
				{
					Bill_orderProduct orderProduct = new Bill_orderProduct();

					orderProduct.Photo = od.Goods_Img;
					orderProduct.Modifytime = DateTime.Now;
					// Quantity is parsed as a decimal first and then converted to an int count, so
					// a quantity sent as decimal text is still read as a number.
					orderProduct.Nums = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.CommonUtil.DataConvert.ToDecimal(od.Quantity));
					orderProduct.Outercode = od.Product_Sn;
					orderProduct.Price = Renrafen.CommonUtil.DataConvert.ToDecimal(od.Price);
					orderProduct.Productonlinekey = Renrafen.CommonUtil.DataConvert.ToString(od.Goods_Id);
					// Unknown or null refund codes map to -1.
					orderProduct.Refundstate = OrderProductRefundStateConvert(od.Refund_Status);
					// A positive mapped state sets the whole order's refund state. A non-positive
					// one is normalized to -1, so every line without an active refund carries the
					// same value.
					if (orderProduct.Refundstate > 0)
					{
						order.Refundstate = (int)Jalrero.OrderCommon.Common.OrderRefundStateType.退款关闭;
					}
					else
					{
						orderProduct.Refundstate = -1;
					}
					// A line in one of the listed pending refund states moves the order to
					// RefundOrderState, overriding the status mapped from the API. Once the order
					// is in that state, later lines leave it there.
					if (order.State != RefundOrderState)
					{
						if (orderProduct.Refundstate == 0
					   || orderProduct.Refundstate == (int)Jalrero.OrderCommon.Common.OrderRefundStateType.买家申请退款
					   || orderProduct.Refundstate == (int)Jalrero.OrderCommon.Common.OrderRefundStateType.以退款待商家处理)
						{
							order.State = RefundOrderState;
						}
					}					
					string productSellProperty = od.Props;
					orderProduct.Productsellproperty = productSellProperty;
					orderProduct.Productname = od.Goods_Name;
					// The line total is unit price times quantity, for example 12.50 × 3 = 37.50.
					// The sum over all lines becomes order.Totalfee, while the API Amount goes to
					// Payment.
					decimal allPrice = orderProduct.Price * orderProduct.Nums;
					orderProduct.Totalprice = allPrice;
					//订单总金额累加
					totalPrice += allPrice;

					list_product.Add(orderProduct);
					// The length is checked before the name is appended, so the list can exceed
					// 400 characters by one product name plus a comma.
					if (productName.Length < 400)
					{
						productName += orderProduct.Productname + ",";
					}
					//  匹配货品简称
					if (!string.IsNullOrEmpty(orderProduct.Productonlinekey))
					{
						Bill_orderProduct prod = null;
						string str_where = "shortTitle is not null and Productonlinekey={0}";

						prod = Session.GetFristEntityByWhere<Bill_orderProduct>(str_where, orderProduct.Productonlinekey);
						if (prod != null)
						{
							orderProduct.Shorttitle = prod.Shorttitle;
						}
					}
					else
					{
						Bill_orderProduct prod = null;
						string str_where = "shortTitle is not null and productName={0}";
						prod = Session.GetFristEntityByWhere<Bill_orderProduct>(str_where, orderProduct.Productname);
						if (prod != null)
						{
							orderProduct.Shorttitle = prod.Shorttitle;
						}
					}
					// Separators are added even after empty codes; the leading and trailing commas
					// are trimmed when the header fields are built.
					outerCode += orderProduct.Outercode + ",";
					nums += orderProduct.Nums;
					productSellPropertys += orderProduct.Productsellproperty + ",";
				}
			}
			// Package children are used only when the goods produced no lines. The CollectFields
			// list of each package is flattened into lines that are handled the same way as goods.
			if (orderDetail.OrderPackage != null && orderDetail.OrderPackage.Count > 0 && list_product.Count == 0)
			{
				foreach (OrderPackage od in orderDetail.OrderPackage)
				{
					IList<OrderChild> list_orderChild = od.CollectFields;
					foreach (OrderChild oc in list_orderChild)
					{
						Bill_orderProduct orderProduct = new Bill_orderProduct();

						orderProduct.Photo = oc.Goods_Img;
						orderProduct.Modifytime = DateTime.Now;
						orderProduct.Nums = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.CommonUtil.DataConvert.ToDecimal(oc.Quantity));
						orderProduct.Outercode = oc.Product_Sn;
						orderProduct.Price = Renrafen.CommonUtil.DataConvert.ToDecimal(oc.Price);
						orderProduct.Productonlinekey = Renrafen.CommonUtil.DataConvert.ToString(oc.Goods_Id);
						orderProduct.Refundstate = OrderProductRefundStateConvert(oc.Refund_Status);
						if (orderProduct.Refundstate > 0)
						{
							order.Refundstate = (int)Jalrero.OrderCommon.Common.OrderRefundStateType.退款关闭;
						}
						else
						{
							orderProduct.Refundstate = -1;
						}
						if (order.State != RefundOrderState)
						{
							if (orderProduct.Refundstate == 0
						   || orderProduct.Refundstate == (int)Jalrero.OrderCommon.Common.OrderRefundStateType.买家申请退款
						   || orderProduct.Refundstate == (int)Jalrero.OrderCommon.Common.OrderRefundStateType.以退款待商家处理)
							{
								order.State = RefundOrderState;
							}
						}
						string productSellProperty = oc.Props;
						orderProduct.Productsellproperty = productSellProperty;
						orderProduct.Productname = oc.Goods_Name;
						decimal allPrice = orderProduct.Price * orderProduct.Nums;
						orderProduct.Totalprice = allPrice;
						//订单总金额累加
						totalPrice += allPrice;

						list_product.Add(orderProduct);
						if (productName.Length < 400)
						{
							productName += orderProduct.Productname + ",";
						}
						//  匹配货品简称
						if (!string.IsNullOrEmpty(orderProduct.Productonlinekey))
						{
							Bill_orderProduct prod = null;
							string str_where = "shortTitle is not null and Productonlinekey={0}";

							prod = Session.GetFristEntityByWhere<Bill_orderProduct>(str_where, orderProduct.Productonlinekey);
							if (prod != null)
							{
								orderProduct.Shorttitle = prod.Shorttitle;
							}
						}
						else
						{
							Bill_orderProduct prod = null;
							string str_where = "shortTitle is not null and productName={0}";
							prod = Session.GetFristEntityByWhere<Bill_orderProduct>(str_where, orderProduct.Productname);
							if (prod != null)
							{
								orderProduct.Shorttitle = prod.Shorttitle;
							}
						}
						outerCode += orderProduct.Outercode + ",";
						nums += orderProduct.Nums;
						productSellPropertys += orderProduct.Productsellproperty + ",";
					}
				}
			}
			// Refund records are the last fallback, and only the first inner list of OrderRefund
			// is read, so any later lists add no lines.
			if(orderDetail.OrderRefund!=null && orderDetail.OrderRefund.Count>0
				&&list_product.Count == 0)
			{
				IList<OrderRefund> list_orderRefund=orderDetail.OrderRefund[0];
				if(list_orderRefund!=null && list_orderRefund.Count>0)
				{
					foreach (OrderRefund od in list_orderRefund)
					{
						Bill_orderProduct orderProduct = new Bill_orderProduct();

						orderProduct.Photo = od.Goods_Img;
						orderProduct.Modifytime = DateTime.Now;
						orderProduct.Nums = Renrafen.CommonUtil.DataConvert.ToInt(Renrafen.CommonUtil.DataConvert.ToDecimal(od.Quantity));
						orderProduct.Outercode = od.Product_Sn;
						orderProduct.Price = Renrafen.CommonUtil.DataConvert.ToDecimal(od.Price);
						orderProduct.Productonlinekey = Renrafen.CommonUtil.DataConvert.ToString(od.Goods_Id);
						orderProduct.Refundstate = OrderProductRefundStateConvert(od.Refund_Status);
						if (orderProduct.Refundstate > 0)
						{
							order.Refundstate = (int)Jalrero.OrderCommon.Common.OrderRefundStateType.退款关闭;
						}
						else
						{
							orderProduct.Refundstate = -1;
						}
						if (order.State != RefundOrderState)
						{
							if (orderProduct.Refundstate == 0
						   || orderProduct.Refundstate == (int)Jalrero.OrderCommon.Common.OrderRefundStateType.买家申请退款
						   || orderProduct.Refundstate == (int)Jalrero.OrderCommon.Common.OrderRefundStateType.以退款待商家处理)
							{
								order.State = RefundOrderState;
							}
						}				
						string productSellProperty = od.Props;
						orderProduct.Productsellproperty = productSellProperty;
						orderProduct.Productname = od.Goods_Name;
						decimal allPrice = orderProduct.Price * orderProduct.Nums;
						orderProduct.Totalprice = allPrice;
						//订单总金额累加
						totalPrice += allPrice;

						list_product.Add(orderProduct);
						if (productName.Length < 400)
						{
							productName += orderProduct.Productname + ",";
						}
						//  匹配货品简称
						if (!string.IsNullOrEmpty(orderProduct.Productonlinekey))
						{
							Bill_orderProduct prod = null;
							string str_where = "shortTitle is not null and Productonlinekey={0}";

							prod = Session.GetFristEntityByWhere<Bill_orderProduct>(str_where, orderProduct.Productonlinekey);
							if (prod != null)
							{
								orderProduct.Shorttitle = prod.Shorttitle;
							}
						}
						else
						{
							Bill_orderProduct prod = null;
							string str_where = "shortTitle is not null and productName={0}";
							prod = Session.GetFristEntityByWhere<Bill_orderProduct>(str_where, orderProduct.Productname);
							if (prod != null)
							{
								orderProduct.Shorttitle = prod.Shorttitle;
							}
						}
						outerCode += orderProduct.Outercode + ",";
						nums += orderProduct.Nums;
						productSellPropertys += orderProduct.Productsellproperty + ",";
					}
				}
			}

			// The header total is the sum of the line totals; with no lines it is 0.
			order.Totalfee = totalPrice;

			// Several products get a prefix: "A,B," trims to "A,B", whose first comma is at index
			// 1 (> 0), giving "【多件】A,B". A single "A," has no inner comma and is stored untrimmed
			// as "A,".
			order.Productname = productName.Trim(',').IndexOf(',') <= 0 ? productName : "【多件】" + productName.Trim(',');

			// Outer codes are cut to their first 90 characters before commas are trimmed, so the
			// stored value is at most 90 characters long and can end partway through a code.
			if (outerCode.Length >= 90)
			{
				order.Outercode = outerCode.Substring(0, 90).Trim(',');
			}
			else
			{
				order.Outercode = outerCode.Trim(',');
			}

			order.Nums = nums;
			if (!string.IsNullOrEmpty(productSellPropertys))
			{
				order.ProductSellPropertys = productSellPropertys.Trim(',');
			}

			#region 物流信息
			// Every package is visited, so when several carry shipping data the last non-empty
			// tracking number and the last resolvable carrier win.
			IList<OrderPackage> list_orderpackage = orderDetail.OrderPackage;
			if (list_orderpackage != null && list_orderpackage.Count > 0)
			{
				foreach (OrderPackage orp in list_orderpackage)
				{
					if (!string.IsNullOrEmpty(orp.Logis_No))
					{
						order.Logisticsno = orp.Logis_No;
					}

					string logisticscompanyname = orp.Logis_Name;
					if (!string.IsNullOrEmpty(logisticscompanyname))
					{
						// The carrier name is mapped to the ship-company table for the current
						// system; an unmatched name leaves the company fields unchanged.
						Sys_shipCompany sc = ToolServer.BaseData.ConvertShipCompanyBySysIdAndName(
							SysHelper.CurrSysId, logisticscompanyname);
						if (sc != null)
						{
							order.Logisticscompany = sc.Name;
							order.Logisticscompanyid = sc.Id;
						}
					}
				}
			}
			#endregion


			// Address normalization and saving share this try. An exception there is logged with
			// its message only, and the method returns normally.
			try
			{

				if (orderDetail.OrderConsignerAddr != null)
				{
					order.Buyername = orderDetail.OrderConsignerAddr.Consignee;
					// Each address part prefers the consignee value, then the self-pickup store's
					// value, then an empty string.
					order.Receivername = !string.IsNullOrEmpty(orderDetail.OrderConsignerAddr.Consignee) ? orderDetail.OrderConsignerAddr.Consignee : orderDetail.OrderConsignerAddr.Selffetch_Store != null ? orderDetail.OrderConsignerAddr.Selffetch_Store.Contacts : "";
					order.Receivermobile = !string.IsNullOrEmpty(orderDetail.OrderConsignerAddr.Mobile) ? orderDetail.OrderConsignerAddr.Mobile : orderDetail.OrderConsignerAddr.Selffetch_Store != null ? orderDetail.OrderConsignerAddr.Selffetch_Store.Mobile : "";
					order.Buyerimaccount = orderDetail.OrderConsignerAddr.Consignee;
					order.Receiverzip = Renrafen.CommonUtil.DataConvert.ToString(orderDetail.OrderConsignerAddr.ZipCode);
					order.Buyerimtype = 0;
					string pronvice = !string.IsNullOrEmpty(orderDetail.OrderConsignerAddr.Province_Name) ? orderDetail.OrderConsignerAddr.Province_Name : orderDetail.OrderConsignerAddr.Selffetch_Store != null ? orderDetail.OrderConsignerAddr.Selffetch_Store.Province_Name : "";
					string city = !string.IsNullOrEmpty(orderDetail.OrderConsignerAddr.City_Name) ? orderDetail.OrderConsignerAddr.City_Name : orderDetail.OrderConsignerAddr.Selffetch_Store != null ? orderDetail.OrderConsignerAddr.Selffetch_Store.City_Name : "";
					string district = string.Empty;
					// District follows the same fallback but stays empty when neither source has
					// one.
					if (string.IsNullOrEmpty(orderDetail.OrderConsignerAddr.District_Name))
					{
						if (orderDetail.OrderConsignerAddr.Selffetch_Store != null)
						{
							district = orderDetail.OrderConsignerAddr.Selffetch_Store.District_Name;
						}
					}
					else
					{
						district = orderDetail.OrderConsignerAddr.District_Name;
					}
					// All address formatting and district-id lookup run only when both province
					// and city are known; otherwise the receiver address fields keep whatever the
					// order already held.
					if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city))
					{
						// For a city containing this name, Receiverdistrict holds only province
						// and city. The district is cut from the street text only when it appears
						// more than once, so a single occurrence stays in the street.
						if (city.Contains("东莞"))
						{
							order.Receiverdistrict = pronvice + " " + city;
							string streetaddress = !string.IsNullOrEmpty(orderDetail.OrderConsignerAddr.Address) ? orderDetail.OrderConsignerAddr.Address : orderDetail.OrderConsignerAddr.Selffetch_Store != null ? orderDetail.OrderConsignerAddr.Selffetch_Store.Address : "";
							// Regex.Matches treats the province as a pattern. With more than one
							// match, everything through the first occurrence is dropped; otherwise
							// every occurrence is removed. Example: province "Anhui" and street
							// "AnhuiAnhuiRoad 1" give "AnhuiRoad 1".
							if (System.Text.RegularExpressions.Regex.Matches(streetaddress, pronvice).Count > 1)
							{
								streetaddress = streetaddress.Substring(streetaddress.IndexOf(pronvice) + pronvice.Length, streetaddress.Length - (streetaddress.IndexOf(pronvice) + pronvice.Length));
							}
							else
							{
								streetaddress = streetaddress.Replace(pronvice, "");
							}
							// City and district occurrences are counted in the raw consignee
							// Address, not in the trimmed street or the store fallback, but the
							// cut is applied to the trimmed street.
							if (System.Text.RegularExpressions.Regex.Matches(orderDetail.OrderConsignerAddr.Address ?? "", city).Count > 1)
							{
								streetaddress = streetaddress.Substring(streetaddress.IndexOf(city) + city.Length, streetaddress.Length - (streetaddress.IndexOf(city) + city.Length));
							}
							else
							{
								streetaddress = streetaddress.Replace(city, "");
							}
							if (System.Text.RegularExpressions.Regex.Matches(orderDetail.OrderConsignerAddr.Address ?? "", district).Count > 1)
							{
								streetaddress = streetaddress.Substring(streetaddress.IndexOf(district) + district.Length, streetaddress.Length - (streetaddress.IndexOf(district) + district.Length));
							}
							order.Receiverstreetaddress = streetaddress;
						}
						else
						{
							// A city name containing 县 under this province is replaced with the
							// municipality name, so the lookups below search that municipality's
							// children.
							if (pronvice.IndexOf("重庆") >= 0 && city.IndexOf("县") >= 0)
							{
								city = "重庆市";
							}
							order.Receiverdistrict = pronvice + " " + city + " " + district;
							string streetaddress = !string.IsNullOrEmpty(orderDetail.OrderConsignerAddr.Address) ? orderDetail.OrderConsignerAddr.Address : orderDetail.OrderConsignerAddr.Selffetch_Store != null ? orderDetail.OrderConsignerAddr.Selffetch_Store.Address : "";
							if (System.Text.RegularExpressions.Regex.Matches(streetaddress, pronvice).Count > 1)
							{
								streetaddress = streetaddress.Substring(streetaddress.IndexOf(pronvice) + pronvice.Length, streetaddress.Length - (streetaddress.IndexOf(pronvice) + pronvice.Length));
							}
							else
							{
								streetaddress = streetaddress.Replace(pronvice, "");
							}
							if (System.Text.RegularExpressions.Regex.Matches(orderDetail.OrderConsignerAddr.Address ?? "", city).Count > 1)
							{
								streetaddress = streetaddress.Substring(streetaddress.IndexOf(city) + city.Length, streetaddress.Length - (streetaddress.IndexOf(city) + city.Length));
							}
							else
							{
								streetaddress = streetaddress.Replace(city, "");
							}
							if (System.Text.RegularExpressions.Regex.Matches(orderDetail.OrderConsignerAddr.Address ?? "", district).Count > 1)
							{
								streetaddress = streetaddress.Substring(streetaddress.IndexOf(district) + district.Length, streetaddress.Length - (streetaddress.IndexOf(district) + district.Length));
							}
							else
							{
								streetaddress = streetaddress.Replace(district, "");
							}
							order.Receiverstreetaddress = streetaddress;
						}

						// Four district names under this city are rewritten to their full
						// new-district form before lookup, so any district containing 坪山 becomes
						// 坪山新区.
						if (city.Contains("深圳") && district.Contains("坪山"))
						{
							district = "坪山新区";
						}
						if (city.Contains("深圳") && district.Contains("大鹏"))
						{
							district = "大鹏新区";
						}
						if (city.Contains("深圳") && district.Contains("龙华"))
						{
							district = "龙华新区";
						}
						if (city.Contains("深圳") && district.Contains("光明"))
						{
							district = "光明新区";
						}
						// With all three levels present, the city's children are searched. When
						// the district is empty, the branch further down falls back to the
						// province.
						if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city) && !string.IsNullOrEmpty(district))
						{
							IList<Sys_sysDistrict> lis_sysDistrict = ToolServer.BaseData.GetDistrictByParentName(1, city);
							if (lis_sysDistrict != null && lis_sysDistrict.Count > 0)
							{
								Sys_sysDistrict dis = ((List<Sys_sysDistrict>)lis_sysDistrict).Find(p => { return p.District == district; });

								//区名未匹配时按新旧地名匹配
								if (dis == null)
								{
									// With no exact match, the configured name table is consulted.
									// An outer key that matches the city by substring, in either
									// direction, selects an inner table. Its keys are compared
									// with the district, first as written and then with 区/县/市
									// removed. A hit picks the child whose name contains the
									// mapped value. Example: {"X市": {"A区": "B区"}} with district
									// "A区" picks the child containing "B区".
									Dictionary<string, Dictionary<string, string>> dic_oldAndNewName = GetNewNameDistrictDic();

									foreach (string oldName in dic_oldAndNewName.Keys)
									{
										if (oldName.IndexOf(city) >= 0 || city.IndexOf(oldName) >= 0)
										{
											Dictionary<string, string> oldAndNewNameDic = dic_oldAndNewName[oldName];

											System.Collections.Generic.Dictionary<string, string>.KeyCollection kc = oldAndNewNameDic.Keys;

											foreach (string newName in kc)
											{
												if (district.IndexOf(newName)
													>= 0 || newName.IndexOf(district) >= 0)
												{
													dis = ((List<Sys_sysDistrict>)lis_sysDistrict).Find(p => { return p.District.Contains(oldAndNewNameDic[newName]); });

													break;
												}
												else if (district.IndexOf(newName.Replace("区", "").Replace("县", "").Replace("市", ""))
													>= 0 || newName.IndexOf(district.Replace("区", "").Replace("县", "").Replace("市", "")) >= 0)
												{
													dis = ((List<Sys_sysDistrict>)lis_sysDistrict).Find(p => { return p.District.Contains(oldAndNewNameDic[newName]); });

													break;
												}
											}
										}

										// Stops at the first outer key that found a child. An
										// inner hit that finds no child still ends the inner loop,
										// and the search moves on to the next outer key.
										if (dis != null)
										{
											break;
										}
									}

								}

								if (dis != null)
								{
									order.Receiverdistrictid = dis.Id;
								}
								else
								{
									// If the district is still unresolved, the first city child
									// whose Parent contains the province is used, so the id refers
									// to a coarser area rather than staying 0. If that fails, the
									// city itself is looked up by name.
									Sys_sysDistrict d = ((List<Sys_sysDistrict>)lis_sysDistrict).Find(p => { return p.Parent.Contains(pronvice); });
									if (d != null)
									{
										order.Receiverdistrictid = d.Id;
									}
									else
									{
										Sys_sysDistrict s = ToolServer.BaseData.GetDistrictByName(1, city);
										if (s != null)
										{
											order.Receiverdistrictid = s.Id;
										}
									}
								}

							}
							else
							{
								// When the city has no children, the province's children are
								// searched for one whose name contains the city.
								lis_sysDistrict = ToolServer.BaseData.GetDistrictByParentName(1, pronvice);
								if (lis_sysDistrict != null && lis_sysDistrict.Count > 0)
								{
									Sys_sysDistrict dis = ((List<Sys_sysDistrict>)lis_sysDistrict).Find(p => { return p.District.Contains(city); });
									if (dis != null)
									{
										order.Receiverdistrictid = dis.Id;
									}
								}
							}
						}
						else if (!string.IsNullOrEmpty(pronvice) && !string.IsNullOrEmpty(city))
						{
							// Without a district, the province is looked up by name. Only when
							// that lookup fails is the province's first child used, and only that
							// path sets Receiverdistrictid; a province found directly leaves it
							// unchanged.
							Sys_sysDistrict d = ToolServer.BaseData.GetDistrictByName(1, pronvice);
							if (d == null)
							{
								IList<Sys_sysDistrict> list_sysDistrict = ToolServer.BaseData.GetDistrictByParentName(1, pronvice);
								if (list_sysDistrict != null && list_sysDistrict.Count > 0)
								{
									d = list_sysDistrict[0];
								}
								if (d != null)
								{
									order.Receiverdistrictid = d.Id;
								}
							}
						}
						// From here the district and street fields are rebuilt from the raw
						// address, overwriting what the branches above set.
						string streetaddress2 = !string.IsNullOrEmpty(orderDetail.OrderConsignerAddr.Address) ? orderDetail.OrderConsignerAddr.Address : orderDetail.OrderConsignerAddr.Selffetch_Store != null ? orderDetail.OrderConsignerAddr.Selffetch_Store.Address : "";

						// With no resolved id, a town-level district in either of these two cities
						// is moved to the front of the street address. The code then jumps to Flag
						// to skip the generic formatting.
						if (order.Receiverdistrictid <= 0)
						{
							if (!string.IsNullOrEmpty(district) && district.Contains("镇"))
							{
								if (city.Contains("东莞") || city.Contains("中山"))
								{
									order.Receiverdistrict = pronvice + " " + city;

									order.Receiverstreetaddress = district + streetaddress2.Replace(pronvice, "").Replace(city, "").Replace(district, "");

									goto Flag;
								}
							}
							if (string.IsNullOrEmpty(district))
							{
								order.Receiverdistrict = pronvice + " " + city;
								order.Receiverstreetaddress = streetaddress2.Replace(pronvice, "").Replace(city, "");
							}
							else
							{
								order.Receiverdistrict = pronvice + " " + city + " " + district;
								order.Receiverstreetaddress = streetaddress2.Replace(pronvice, "").Replace(city, "").Replace(district, "");

							}
						}
						else
						{
							// With a resolved id the same town handling applies, and also to
							// street-office names. Here province and city are joined without a
							// space.
							if (!string.IsNullOrEmpty(district))
							{
								if (district.Contains("镇") || district.Contains("街道"))
								{
									if (city.Contains("东莞") || city.Contains("中山"))
									{
										order.Receiverdistrict = pronvice + city;
										order.Receiverstreetaddress = district + streetaddress2.Replace(pronvice, "").Replace(city, "").Replace(district, "");

										goto Flag;
									}
								}
							}
							if (string.IsNullOrEmpty(district))
							{
								order.Receiverdistrict = pronvice + " " + city;
								order.Receiverstreetaddress = streetaddress2.Replace(pronvice, "").Replace(city, "");
							}
							else
							{
								order.Receiverdistrict = pronvice + " " + city + " " + district;
								order.Receiverstreetaddress = streetaddress2.Replace(pronvice, "").Replace(city, "").Replace(district, "");
							}
						}
					// Buyeraddress is the full address without spaces. Example: "P", "C", "D" and
					// street "PCDRoad 9" give "PCD" + "Road 9" = "PCDRoad 9".
					Flag:
						if (string.IsNullOrEmpty(district))
						{
							order.Buyeraddress = pronvice + city + streetaddress2.Replace(pronvice, "").Replace(city, "");
						}
						else
						{
							order.Buyeraddress = pronvice + city + district + streetaddress2.Replace(pronvice, "").Replace(city, "").Replace(district, "");
						}
					}
				}
				int orderId = 0;
				string ordercode = string.Empty;
				// A stored order is updated, and all of its product rows are deleted and inserted
				// again, so the lines from the API replace the old lines rather than merge with
				// them.
				if (order.Id > 0)
				{

					Session.UpdateByKey<Bill_order>(order);

					orderId = order.Id;
					ordercode = order.Ordercode;

					Session.DeleteByWhere<Bill_orderProduct>("bill_order_id ={0}", orderId);
					foreach (Bill_orderProduct orderProduct in list_product)
					{
						orderProduct.Bill_order_id = orderId;
						orderProduct.Ordercode = ordercode;
						Session.Insert(orderProduct);
					}
				}
				else
				{
					// order.Id is read after Insert and written to each line's Bill_order_id, so
					// the lines depend on Insert filling in the new key.
					Session.Insert(order);

					orderId = order.Id;
					ordercode = order.Ordercode;
					foreach (Bill_orderProduct orderProduct in list_product)
					{
						orderProduct.Bill_order_id = orderId;
						orderProduct.Ordercode = ordercode;
						Session.Insert(orderProduct);
					}
					#region 推送订单
					// Only newly inserted orders are pushed. A failure while queuing, including a
					// null consignee address, is logged in full and does not undo the inserts.
					try
					{
						string shopName = "";
						if (shop != null)
						{
							shopName = shop.Name;
						}
						// Province, city and district come straight from the consignee address,
						// while area and address are the normalized values. Phone falls back to
						// mobile only when it is exactly the empty string.
						PushOrder(SysHelper.CurrSysId, shopName, orderDetail.OrderConsignerAddr.Province_Name, orderDetail.OrderConsignerAddr.City_Name, orderDetail.OrderConsignerAddr.District_Name, order.Receiverdistrict, order.Receiverstreetaddress, order.Receiverphone == "" ? order.Receivermobile : order.Receiverphone, order.Receivername, order.Productname, order.Totalfee, order.Nums, order.Tradetime.ToString("yyyy-MM-dd HH:mm:ss"));

					}
					catch (Exception ex)
					{
						Log.WriteLog(ex);
					}
					#endregion
				}
			}
			catch (Exception ex)
			{
				Log.WriteLog(ex.Message);
			}
		}
		#endregion


		#region 其他函数

		/// <summary>
		/// Parses the NewNameDistrict setting on every call. Entries are split on ';', and each
		/// must be "key|pairs" with exactly one '|'. Pairs are split on ',', and each must be "a:b"
		/// with exactly one ':'. Example: "X|A:B,C:D" gives {X: {A: B, C: D}}. Malformed pieces are
		/// skipped, repeated keys keep their last value, and an empty setting yields an empty
		/// table.
		/// </summary>
		private Dictionary<string, Dictionary<string, string>> GetNewNameDistrictDic()
		{

			string newNameDistrictStr = ToolServer.ConfigData.GetSysConfig(
				"AppConfig", "Basic", "NewNameDistrict", "");

			Dictionary<string, Dictionary<string, string>> dic = new Dictionary<string, Dictionary<string, string>>();

			if (!string.IsNullOrEmpty(newNameDistrictStr))
			{
				string[] arry = newNameDistrictStr.Split(';');
				foreach (string oneData in arry)
				{
					string[] oneArr = oneData.Split('|');
					if (oneArr.Length == 2)
					{
						Dictionary<string, string> oldAndNewNameDic = new Dictionary<string, string>();

						string[] oldandNewName = oneArr[1].Split(',');
						foreach (string str in oldandNewName)
						{
							string[] oldandNewNameLast = str.Split(':');
							if (oldandNewNameLast.Length == 2)
							{
								oldAndNewNameDic[oldandNewNameLast[0]] = oldandNewNameLast[1];
							}
						}

						dic[oneArr[0]] = oldAndNewNameDic;

					}
				}

				return dic;
			}
			return dic;
		}

		/// <summary>
		/// Returns the id of the first ship company whose name contains the given name, or else the
		/// company named 其他, or else 0. The casts require the returned list to be a List.
		/// </summary>
		private int GetLogisticsCompanyid(string name)
		{
			IList<Sys_shipCompany> ilst_shipCompany = ToolServer.BaseData.GetShipCompanyList();
			if (ilst_shipCompany != null && ilst_shipCompany.Count > 0)
			{
				List<Sys_shipCompany> list_tmp = ((List<Sys_shipCompany>)ilst_shipCompany).FindAll(
					p => { return p.Name.Contains(name); });
				if (list_tmp != null && list_tmp.Count > 0)
				{
					return list_tmp[0].Id;
				}

				Sys_shipCompany otherSp = ((List<Sys_shipCompany>)ilst_shipCompany).Find(p => p.Name == "其他");

				if (otherSp != null)
				{
					return otherSp.Id;
				}

			}

			return 0;
		}
		#endregion

		#region 状态枚举转换
		/// <summary>
		/// 评价状态映射
		/// </summary>
		/// <param name="sellerRate"></param>
		/// <param name="buyerRate"></param>
		/// <returns></returns>
		private int AppraiseStateConvert(long sellerRate, long buyerRate)
		{

			// Code 4 counts as rated and 5 as not rated: both 4 gives 3, seller only gives 2,
			// buyer only gives 1, and any other pair, including unknown codes, gives 0.
			if (sellerRate == 4 && buyerRate == 4)
				return 3;//双方已评
			if (sellerRate == 4 && buyerRate == 5)
				return 2;//卖家已评
			if (buyerRate == 4 && sellerRate == 5)
				return 1;//买家已评
			return 0;//双方未评
		}


		/// <summary>
		/// 支付类型映射
		/// </summary>
		/// <param name="tradeType"></param>
		/// <returns></returns>
		private int PayTypeConvert(string tradeType)
		{
			//担保支付
			if (tradeType == "UNIFY")
				return 6;

			//分布付款
			if (tradeType == "STEPPAY")
				return 7;
			//货到付款
			if (tradeType == "COD")
				return 8;
			// Any other trade type, including null, maps to 9.
			return 9;
		}

		/// <summary>
		/// 配送方式转换
		/// </summary>
		/// <param name="apiShipWay"></param>
		/// <returns></returns>
		private int OrderShipWayConvert(string apiShipWay)
		{
			// Codes are trimmed and compared case-sensitively; "virtual" and unknown codes both
			// give 0, and a null argument throws on Trim.
			switch (apiShipWay.Trim())
			{
				case "free":
					return 1;
				case "post":
					return 2;
				case "express":
					return 3;
				case "ems":
					return 4;
				case "virtual":
					return 0;//虚拟宝贝
				default:
					return 0;
			}
		}

		/// <summary>
		/// 状态转换
		/// </summary>
		/// <param name="apiOrderState"></param>
		/// <returns></returns>
		private int OrderStateConvert(string apiOrderState)
		{
			// Codes 30 and 32 share the waiting-to-ship state and 10 to 13 all close the trade.
			// Any unlisted code falls through to waiting for review, the same result as 20.
			switch (apiOrderState.Trim())
			{
				case "20":
					return (int)Jalrero.OrderCommon.Common.OrderStateType.等待审核;
				//等待卖家发货,包含部分发货
				case "30":
				case "32":
					return (int)Jalrero.OrderCommon.Common.OrderStateType.等待发货;
				//卖家已发货
				case "40":
					return (int)Jalrero.OrderCommon.Common.OrderStateType.等待确认收货;
				//交易成功
				case "50":
					return (int)Jalrero.OrderCommon.Common.OrderStateType.交易成功;
				//交易取消
				case "10":
				case "11":
				case "12":
				case "13":
					return (int)Jalrero.OrderCommon.Common.OrderStateType.交易关闭;
			}
			return (int)Jalrero.OrderCommon.Common.OrderStateType.等待审核;
		}

		/// <summary>
		/// 子订单状态转换
		/// </summary>
		/// <param name="apiOrderState"></param>
		/// <returns></returns>
		private int OrderProductStateConvert(string apiOrderState)
		{
			// Accepts both text labels and a few code strings; unknown values return -1 rather
			// than an enum value.
			switch (apiOrderState.Trim())
			{
				//等待买家付款
				case "等待付款":
				case "TRADE_NO_CREATE_PAY":
					return (int)Jalrero.OrderCommon.Common.OrderStatusType.等待审核;
				//等待卖家发货
				case "等待发货":
					return (int)Jalrero.OrderCommon.Common.OrderStatusType.等待发货;
				//等待买家确认收货
				case "等待确认收货":
					return (int)Jalrero.OrderCommon.Common.OrderStatusType.等待买家收货;
				//订单已取消 
				case "交易关闭":
				case "交易关闭_BY_TAOBAO":
					return (int)Jalrero.OrderCommon.Common.OrderStatusType.交易取消;
				//交易成功
				case "TRADE_BUYER_SIGNED":
				case "交易成功":
					return (int)Jalrero.OrderCommon.Common.OrderStatusType.确认完成;
				default:
					break;
			}
			return -1;
		}
		/// <summary>
		/// 明细售后转换为系统退款状态
		/// </summary>
		/// <param name="apiRefundState"></param>
		/// <returns></returns>
		private int OrderProductRefundStateConvert(string apiRefundState)
		{
			// Unlike the other converters this one does not trim, so " 10" is unknown. A null code
			// also takes the default -1. Codes 10, 11, 20 and 30 all mean the buyer has requested
			// a refund.
			switch(apiRefundState)
			{
				case  "10":
				case "11":
				case "20":
				case "30":
					return (int)Jalrero.OrderCommon.Common.OrderRefundStateType.买家申请退款;
				case "21":
					return (int)Jalrero.OrderCommon.Common.OrderRefundStateType.卖家拒绝退款;
				case "31":
					return (int)Jalrero.OrderCommon.Common.OrderRefundStateType.以退款待商家处理;
				case "40":
					return (int)Jalrero.OrderCommon.Common.OrderRefundStateType.已退款;
				case "41":
					return (int)Jalrero.OrderCommon.Common.OrderRefundStateType.退款关闭;
				default:
					return -1;
			}
		}

		#endregion

		#region 订单推送
		/// <summary>
		/// 将订单信息加入推送列表并开启推送线程
		/// </summary>
		private void PushOrder(int sysId, string shopName, string province, string city,
			string district, string area, string address, string phone, string name, string productName, decimal totalPrice,int productNum,
			string orderTime)
		{
			// Pushing is on unless the OrderInfoPush setting converts to false; the setting is
			// read on every call.
			bool bPush = Renrafen.CommonUtil.DataConvert.ToBoolean(ToolServer.ConfigData.GetSysConfig("AppConfig", "Basic", "OrderInfoPush", "true"));
			if (!bPush)
			{
				return;
			}
		
			// The payload is built by concatenation: values go verbatim between quotes, and the
			// sysId, total and count are unquoted.
			string json = "{\"sysId\":" + sysId + ",\"shopName\":\"" + shopName + "\",\"province\":\"" + province + "\","
				+ "\"city\":\"" + city + "\",\"district\":\"" + district + "\",\"area\":\"" + area + "\",\"address\":\"" + address + "\",\"phone\":\"" + phone + "\",\"name\":\"" + name
				+ "\",\"productName\":\"" + productName + "\",\"totalPrice\":" + totalPrice + ",\"productNum\":" + productNum + ",\"orderTime\":\""
				+ orderTime + "\"}";
			// The list is created on first use under the shared lock, so concurrent callers and
			// the removal in StartPush work on one list.
			lock (_lockPush)
			{
				if (_pushOrderList != null)
				{
					_pushOrderList.Add(json);
				}
				else
				{
					_pushOrderList = new List<string>();
					_pushOrderList.Add(json);
				}
			}

			#region 开启订单推送线程
			// A thread is started only when none is recorded. StartPush clears the field once the
			// list is empty, so the next push starts a new thread.
			if (_pushOrderThread == null)
			{
				_pushOrderThread = new Thread(new ThreadStart(StartPush));
				_pushOrderThread.IsBackground = true;
				_pushOrderThread.Start();
			}
			#endregion
		}

		/// <summary>
		/// 开始推送订单信息
		/// </summary>
		private void StartPush()
		{
			// The loop keeps running while entries remain; the first time it finds the list empty
			// it pauses 500 ms and ends.
			bool bExit = true;
			try
			{
				while (bExit)
				{
					//如果推送列表中有订单则开始推送
					if (_pushOrderList != null && _pushOrderList.Count > 0)
					{
						#region  推送订单

						// The head entry is encrypted and sent, then removed whether or not the
						// service reported success, so each entry gets one attempt. If encryption
						// or the call throws, the loop ends with that entry and the rest still
						// queued, and they are sent once a later PushOrder starts a new thread.
						string startJson = _pushOrderList[0];
						RijndaelCryptThreaSafe rijndael = new RijndaelCryptThreaSafe("PLACEHOLDER_KEY_0123456789ABCDEF", "PLACEHOLDER_IV__");
						startJson = rijndael.EncryptTo(startJson);

						PushOrderInfoResponse response = KdSDK.GetKdExpressMessage.PushOrderInfo(startJson);
						if (response != null)
						{
							// Only an explicit "false", in any case, is logged; a null response is
							// ignored.
							if (response.Success.ToLower() == "false")
							{
								Log.WriteLog(response.ErrMessage);
							}
						}

						#region 删除已推送的订单信息
						lock (_lockPush)
						{
							_pushOrderList.RemoveAt(0);
						}
						#endregion
						// Short pause between consecutive sends.
						Thread.Sleep(5);
						#endregion
					}
					else
					{
						bExit = false;
						#region ################线程释放#####################
						Thread.Sleep(500);
						#endregion
					}
				}

			}
			catch (Exception ex)
			{
				Log.WriteLog(ex);
			}
			finally
			{
				// Clearing the field in finally, both on normal exit and after an exception, is
				// what lets PushOrder start the next thread.
				if (_pushOrderThread != null)
				{
					_pushOrderThread = null;
				}
			}
		}

		#endregion 

		#endregion


		#region 工具接口
		/// <summary>
		/// 获得或设置工具代码
		/// </summary>
		private string _toolCode = string.Empty;
		/// <summary>
		/// 获得或设置工具代码
		/// </summary>
		public string ToolCode
		{
			get
			{
				// An empty code falls back to "IxvonexOrderPrint". Setting it to an empty string
				// restores that default on the next read.
				if (_toolCode == string.Empty)
				{
					_toolCode = "IxvonexOrderPrint";
				}
				return _toolCode;
			}
			set
			{
				_toolCode = value;
			}
		}
		#endregion
	}


}
