/*
 * Turns one platform order (OrderInfo) into a Bill_order row and its Bill_orderProduct rows, and
 * writes them through the inherited Session. SaveOrderDetail finds any stored order with the same
 * order code and overwrites its fields from the order detail. It then calls the product-search API
 * for each item, falling back to the serial child product API, to fill the image, online key and
 * outer code. It resolves the logistics company and receiver district through ToolServer.BaseData,
 * updates or inserts the order, and writes the item rows fresh. The private converters map API
 * codes to local integers or labels, and SaveOrderDetail uses OrderInvoicNeedConvert for the
 * invoice requirement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.YHDOrderPrint.IDao;
using jalrero.YHDOrderPrint.DbEntity;
using Pop;
using Yhd.Api;
using Yhd.Api.Object.Order;
using Yhd.Api.Object.Product;
using Yhd.Api.Request;
using Yhd.Api.Response;
using Yhd.Api.Configuration;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Yhd.Api.Object.Shop;
using jalrero.YHDOrderPrint.Common;
using jalrero.Common;

namespace jalrero.YHDOrderPrint.Dao
{
	/// <summary>
	/// 读取后台的订单详细信息到数据库
	/// </summary>
	public class DownloadOfYhdOrderDetailDao : CommonBaseDao, IDownloadOfYhdOrderDetailDao
	{

		#region 字典 无法更改所以缓存
		/// <summary>
		/// 记录 当前订单中的SourceId  快递单号
		/// </summary>
		private Dictionary<string, string> dicSourceId = new Dictionary<string, string>();

		/// <summary>
		/// 记录 当前订单中的ProductId   配货码 商品负责人
		/// </summary>
		private Dictionary<string, string> dicPhoto = new Dictionary<string, string>();

		#endregion

		#region 保存订单详细信息

		/// <summary>
		/// 保存订单详细信息
		/// </summary>
		/// <param name="orderinfo">订单信息</param>
		/// <param name="shopId">商家自编号</param>
		/// <param name="isCover">是否覆盖</param>
		public void SaveOrderDetail(OrderInfo orderinfo, int shopId, bool isCover)
		{
			// A null order saves nothing and throws nothing.
			if (orderinfo != null)
			{
				OrderDetail orderdetail = orderinfo.OrderDetail;
				// This item list may be null; the item loop below is skipped in that case, and the
				// order is still saved with zero items.
				IList<OrderItem> iltOrderitem = orderinfo.OrderItemList.OrderItem;

				// The order code is the lookup key, so downloading the same order again updates
				// the stored row instead of adding a second one.
				var entityFromApi = Session.GetFristEntityByWhere<jalrero.YHDOrderPrint.DbEntity.Bill_order>("orderCode= {0}", Renrafen.CommonUtil.DataConvert.ToString(orderdetail.OrderCode));

				if (entityFromApi == null)
				{
					// A new entity keeps Id 0, and that is what later picks Insert instead of
					// UpdateByKey.
					entityFromApi = new jalrero.YHDOrderPrint.DbEntity.Bill_order();
					entityFromApi.Isdelete = 0;
				}
				else
				{
                    entityFromApi.Id = entityFromApi.Id; //已存在订单的ID
				}

                entityFromApi.Ordercode = orderdetail.OrderCode;
                entityFromApi.Orderremark = orderdetail.MerchantRemark;

               

                // A null pay service type is stored as 0; the fee fields below likewise treat null
                // as 0M.
                entityFromApi.Payacounttype = orderdetail.PayServiceType == null ? 0 : Renrafen.CommonUtil.DataConvert.ToInt(orderdetail.PayServiceType);
				// An empty date string leaves Paytime as it was, so an existing row keeps its
				// stored value. A new row keeps the entity default.
				if (!String.IsNullOrEmpty(orderdetail.OrderPaymentConfirmDate))       
                    entityFromApi.Paytime = Renrafen.CommonUtil.DataConvert.ToDateTime(orderdetail.OrderPaymentConfirmDate);
                entityFromApi.Postfee = orderdetail.OrderDeliveryFee == null ? 0M : Renrafen.CommonUtil.DataConvert.ToDecimal(orderdetail.OrderDeliveryFee);
                entityFromApi.Totalfee = orderdetail.ProductAmount == null ? 0M : Renrafen.CommonUtil.DataConvert.ToDecimal(orderdetail.ProductAmount);//在口径上不包括优惠金额(暂时如此)
                entityFromApi.Payment = orderdetail.RealAmount == null ? 0M : Renrafen.CommonUtil.DataConvert.ToDecimal(orderdetail.RealAmount);

				// The state is derived first because the cancel check below reads it.
				entityFromApi.State = OrderStateGetter.GetOrderStateByStatus(orderdetail.OrderStatus);
				// When ApplyCancel is null, Refundstate is not touched, so an existing row keeps
				// its previous refund state.
				if (orderdetail.ApplyCancel != null)
				{
					// Example: ApplyCancel 1 with state 3 gives state 5 and Refundstate 0.
					// ApplyCancel 1 with state 4, or ApplyCancel 0, gives Refundstate -1 and
					// leaves the state as mapped.
					if ((Renrafen.CommonUtil.DataConvert.ToInt(orderdetail.ApplyCancel) == 1) && (entityFromApi.State != 4)) //正在申请取消 但是 未完成状态
					{
						entityFromApi.State = 5;
						entityFromApi.Refundstate = 0;
					}
					else
					{
						entityFromApi.Refundstate = -1;
					}
				}


				entityFromApi.Buyermessage = orderdetail.DeliveryRemark;
				entityFromApi.Logisticstype = 0;
				//优惠活动
				string activity = string.Empty;
				// Only discounts above zero are added, each as "label:amount;". Example: promotion
				// 10 and merchant coupon 5 give "满立减:10;商家抵用券金额:5;".
				if ((orderdetail.OrderPromotionDiscount != null) && (Renrafen.CommonUtil.DataConvert.ToDecimal(orderdetail.OrderPromotionDiscount) > 0))
				activity = string.Format("{0}满立减:{1};", activity, orderdetail.OrderPromotionDiscount);

				if ((orderdetail.OrderPlatformDiscount != null) && (Renrafen.CommonUtil.DataConvert.ToDecimal(orderdetail.OrderPlatformDiscount) > 0))
				activity = string.Format("{0}1mall抵用券金额:{1};", activity, orderdetail.OrderPlatformDiscount);

				if ((orderdetail.OrderCouponDiscount != null) && (Renrafen.CommonUtil.DataConvert.ToDecimal(orderdetail.OrderCouponDiscount) > 0))
					activity = string.Format("{0}商家抵用券金额:{1};", activity, orderdetail.OrderCouponDiscount);


				// These three discounts are nullable. A missing discount counts as 0, so the
				// stored Discountfee is the sum of the discounts that were present.
				entityFromApi.Discountfee = Renrafen.CommonUtil.DataConvert.ToDecimal(((orderdetail.OrderPromotionDiscount ?? 0) + (orderdetail.OrderPlatformDiscount ?? 0) + (orderdetail.OrderCouponDiscount ?? 0)));//优惠金额
				// This is an empty string when no discount is above zero.
				entityFromApi.Coupons = activity;
                if (!String.IsNullOrEmpty(orderdetail.UpdateTime)) //增加处理为空的情况
                    entityFromApi.Modifytime = Renrafen.CommonUtil.DataConvert.ToDateTime(orderdetail.UpdateTime);

				entityFromApi.Invoiceinformation = orderdetail.InvoiceContent;//发票内容
				entityFromApi.Invoicename = orderdetail.InvoiceTitle;//发票抬头
				// The invoice flag is converted to an int and then labelled. Any value outside 0
				// to 3 is labelled as not needed.
				entityFromApi.Invoicerequirement = OrderInvoicNeedConvert(Renrafen.CommonUtil.DataConvert.ToInt(orderdetail.OrderNeedInvoice));
                if (!String.IsNullOrEmpty(orderdetail.ReceiveDate)) //增加处理为空的情况
                    entityFromApi.Receipttime = Renrafen.CommonUtil.DataConvert.ToDateTime(orderdetail.ReceiveDate);
                if (!String.IsNullOrEmpty(orderdetail.DeliveryDate)) //增加处理为空的情况
                    entityFromApi.Deliverytime = Renrafen.CommonUtil.DataConvert.ToDateTime(orderdetail.DeliveryDate);
                if (!String.IsNullOrEmpty(orderdetail.OrderCreateTime)) //增加处理为空的情况
                    entityFromApi.Tradetime = Renrafen.CommonUtil.DataConvert.ToDateTime(orderdetail.OrderCreateTime);

				entityFromApi.Shopid = shopId;

                //商品详细信息

				GeneralProductsSearchRequest request = new GeneralProductsSearchRequest();
				GeneralProductsSearchResponse response = new GeneralProductsSearchResponse();

				SerialChildproductsGetRequest request1 = new SerialChildproductsGetRequest();
				SerialChildproductsGetResponse response1 = new SerialChildproductsGetResponse();
				// This cache is keyed by product id. Each value is "photo,onlinekey,outercode",
				// and it lives only for this call, so an item whose product id repeats in the same
				// order does not call the API again.
				Dictionary<long, string> dicpro = new Dictionary<long, string>();


                IList<Bill_orderProduct> ilt = new List<Bill_orderProduct>();
                // These running totals fill the order's summary columns after the loop: quantity,
                // title list, outer code list and property list.
                int nums = 0; //总数量
                String strTitle = string.Empty, strPropert = string.Empty, strouter = string.Empty;
				if (iltOrderitem != null)
				{
					foreach (OrderItem proitem in iltOrderitem)
					{

						string strPhoto = string.Empty;
						string strProductonlinekey = string.Empty;     
                        Bill_orderProduct order = new Bill_orderProduct();
                        order.Price = Renrafen.CommonUtil.DataConvert.ToDecimal(proitem.OrderItemPrice);
                        order.Nums = Renrafen.CommonUtil.DataConvert.ToInt(proitem.OrderItemNum);
                        order.Productname = proitem.ProductCName;
                        // The platform item id becomes the child order code.
                        order.ChildOrderCode = proitem.Id.ToString(); 
						long productId = Renrafen.CommonUtil.DataConvert.ToLong(proitem.ProductId);

                        #region 存储商品信息
                        // On a cache hit, the cached triple is split back into its parts. The
                        // item's own OuterId, when present, wins over the cached product code.
                        if (dicpro.ContainsKey(productId)) //字典中是否包含键
                        {
                            string[] str = dicpro[productId].Split(',');
                            order.Photo = str[0];
                            order.Productonlinekey = str[1];
                            if (string.IsNullOrEmpty(proitem.OuterId)) //OuterId
                                order.Outercode = str[2];
                            else
                                order.Outercode = proitem.OuterId;
                        }
                        else //字典中不包含键
                        {
                            // The search is by name and id together; only the first product
                            // returned is used.
                            request.ProductCname = proitem.ProductCName;
                            request.ProductIdList = proitem.ProductId.ToString();
                            response = ToolServer.YHD.Order.GeneralProductsSearch(request, shopId); //通用商品信息检索API

							if (response != null)
							{
								// A null or zero TotalCount falls through to the serial child
								// product lookup in the else branch.
								if ((response.TotalCount > 0) && (response.TotalCount != null))
								{
									if (response.ProductList.Product != null)
									{

										// ProdImg is a comma-separated list of "a|url|flag"
										// entries. The url of the first entry that has exactly
										// three parts and flag "1" becomes the photo. Example:
										// "x|u1|0,y|u2|1" gives u2. With no flagged entry, Photo
										// stays unset and the cached photo is empty.
										string producturl = response.ProductList.Product[0].ProdImg;
										if (!string.IsNullOrEmpty(producturl))
										{
											string[] prodOri = producturl.Split(',');
											if (prodOri.Length > 1)//商品图片主地址不止一个
											{
												for (int i = 0; i < prodOri.Length; i++)
												{
													string[] itPhoto = prodOri[i].Split('|');
													if ((itPhoto.Length == 3) && (itPhoto[2] == "1"))
													{
														order.Photo = itPhoto[1];
														strPhoto = itPhoto[1];
														break;
													}
												}
											}
											else
											{
												// A single entry follows the same rule without the
												// loop.
												string[] itPhoto = prodOri[0].Split('|');
												if ((itPhoto.Length == 3) && (itPhoto[2] == "1"))
												{
													order.Photo = itPhoto[1];
													strPhoto = itPhoto[1];
												}
											}
										}
										string strUrl = response.ProductList.Product[0].ProdDetailUrl;
										if (!string.IsNullOrEmpty(strUrl))
										{
											string[] prodUrl = strUrl.Split('/');
											if (!string.IsNullOrEmpty(prodUrl[4]))
											{
												order.Productonlinekey = prodUrl[4]; //网络销售物品唯一码
												strProductonlinekey = prodUrl[4];
											}
										}

										// The product code is cached as-is, but the order row
										// prefers the item's own OuterId when it has one.
										string strOuterId = response.ProductList.Product[0].ProductCode;
										if (string.IsNullOrEmpty(proitem.OuterId)) //OuterId
											order.Outercode = strOuterId;
										else
											order.Outercode = proitem.OuterId;

										// Only successful lookups are cached. A later item with
										// the same product id after a failed lookup calls the API
										// again.
										dicpro.Add(productId, strPhoto + "," + strProductonlinekey + "," + strOuterId);
									}
								}
								else
								{
									//套装商品单独处理 GeneralProductsSearch  SerialChildproductsGet
									request1.ProductIdList = proitem.ProductId.ToString();
									// The serial child product lookup parses the image, online key
									// and outer code of the first child in the same way as the
									// general search above.
									response1 = ToolServer.YHD.Order.SerialChildproductsGet(request1, shopId); //套装商品明细API
									if (response1 != null)
									{
										if ((response1.TotalCount > 0) && (response1.TotalCount != null))
										{
											SerialChildsProdList serialprod = response1.SerialChildProdList;
											if ((serialprod != null) && (serialprod.SerialChildProd != null))
											{
												string producturl = serialprod.SerialChildProd[0].ProdImg;
												if (!string.IsNullOrEmpty(producturl))
												{
													string[] prodOri = producturl.Split(',');
													if (prodOri.Length > 1)//商品图片主地址不止一个
													{
														for (int i = 0; i < prodOri.Length; i++)
														{
															string[] itPhoto = prodOri[i].Split('|');
															if ((itPhoto.Length == 3) && (itPhoto[2] == "1"))
															{
																order.Photo = itPhoto[1];
																strPhoto = itPhoto[1];
																break;
															}
														}
													}
													else
													{
														string[] itPhoto = prodOri[0].Split('|');
														if ((itPhoto.Length == 3) && (itPhoto[2] == "1"))
														{
															order.Photo = itPhoto[1];
															strPhoto = itPhoto[1];
														}
													}
												}
												string strUrl = serialprod.SerialChildProd[0].ProdDetailUrl;
												if (!string.IsNullOrEmpty(strUrl))
												{
													string[] prodUrl = strUrl.Split('/');
													if (!string.IsNullOrEmpty(prodUrl[4]))
													{
														order.Productonlinekey = prodUrl[4];
														strProductonlinekey = prodUrl[4];
													}
												}


												string strOuterId = serialprod.SerialChildProd[0].ProductCode;
												if (string.IsNullOrEmpty(proitem.OuterId)) //OuterId
													order.Outercode = strOuterId;
												else
													order.Outercode = proitem.OuterId;

												// This caches the child product's values under the
												// parent product id, so repeats of the same product
												// reuse them.
												dicpro.Add(productId, strPhoto + "," + strProductonlinekey + "," + strOuterId);
											}
										}
									}
								}

							}
						}
                        #endregion

                        #region 商品简称查找 outercode
                        // The short title is copied from the first stored product row with the
                        // same outer code and a non-null short title. This keeps products with the
                        // same code under one short title.
                        if (!string.IsNullOrEmpty(order.Outercode))
                        {
                            string strWhere = "shortTitle is not null and outerCode={0}";
                            //同一个商家同一种网店同一个商品编码的商品简称保持一致
                            Bill_orderProduct product = Session.GetFristEntityByWhere<Bill_orderProduct>(strWhere, order.Outercode);
                            if (product != null)
                                order.Shorttitle = product.Shorttitle;
                        }
                        #endregion

                        order.Totalprice = Renrafen.CommonUtil.DataConvert.ToDecimal(proitem.OrderItemAmount);
                        // The check comes before appending, so the title can go past 40 characters
                        // by the length of the last name added. Example: at 38 characters, adding
                        // a 10-character name gives 49.
                        if (strTitle.Length < 40)
                            strTitle += proitem.ProductCName + ",";

                        nums += Renrafen.CommonUtil.DataConvert.ToInt(proitem.OrderItemNum);
                        //Sellerproperty
                        strouter += order.Outercode + ",";
                        strPropert += order.Productsellproperty + ",";
                        // This uses System.Convert, which throws on unparseable text, unlike the
                        // DataConvert calls used elsewhere.
                        if (!string.IsNullOrEmpty(proitem.UpdateTime))
                            order.Modifytime = System.Convert.ToDateTime(proitem.UpdateTime);
                        // This is the same nullable sum as the order discount. A missing part
                        // counts as 0.
                        order.Adjustfee = Renrafen.CommonUtil.DataConvert.ToDecimal((proitem.PromotionAmount ?? 0) + (proitem.SubsidyAmount ?? 0) + (proitem.CouponPlatformDiscount ?? 0) + (proitem.CouponAmountMerchant ?? 0) + (proitem.DeliveryFeeAmount ?? 0));//调整金额
                        // Every item takes the order-level refund state worked out above.
                        order.Refundstate = entityFromApi.Refundstate;
                        ilt.Add(order);
					}
				}
				entityFromApi.Nums = nums;//总数量 
				// Example: "A,B," trims to "A,B", which contains a comma, so it is stored as
				// "【多件】A,B". A single "A," is stored as "A".
				entityFromApi.Productname = (strTitle.Trim(',').IndexOf(',') > 0) ? "【多件】" + strTitle.Trim(',') : strTitle.Trim(','); //购买物品名称 汇总
				if (!string.IsNullOrEmpty(strPropert))
					entityFromApi.ProductSellPropertys = strPropert.Trim(',');//商品销售属性 汇总

				// The column holds 100 characters, so the joined codes are cut at 90 and trailing
				// commas removed. The cut may split a code partway.
				if (strouter.Length > 90) //数据库表 字段长度100
					entityFromApi.Outercode = strouter.Substring(0, 90).Trim(',');     //商品外部编号 汇总OuterId
				else
					entityFromApi.Outercode = strouter.Trim(',');

				// An empty express number leaves any stored logistics number in place, and that
				// number feeds DealType below.
				if (!string.IsNullOrEmpty(orderdetail.MerchantExpressNbr)) //快递单号
					entityFromApi.Logisticsno = orderdetail.MerchantExpressNbr;

				// Only a positive supplier id is looked up. If no company is found, the stored
				// logistics company fields stay as they were.
				if ((orderdetail.DeliverySupplierId != null) && (orderdetail.DeliverySupplierId > 0))
				{
					Sys_shipCompany shipobj = ToolServer.BaseData.ConvertShipCompanyBySysIdAndValue(10, orderdetail.DeliverySupplierId.ToString()); 
					if (shipobj != null)
					{
						entityFromApi.Logisticscompany = shipobj.Name;
						entityFromApi.Logisticscompanyid = shipobj.Id;
					}
				}

                entityFromApi.Receiverzip = orderdetail.GoodReceiverPostCode;
				entityFromApi.Buyername = orderdetail.GoodReceiverName; //打印标签需与Receivername一致
                entityFromApi.Receivername = orderdetail.GoodReceiverName;
                entityFromApi.Receivermobile = orderdetail.GoodReceiverMoblie;
                entityFromApi.Receiverphone = orderdetail.GoodReceiverPhone;
				if (!string.IsNullOrEmpty(orderdetail.GoodReceiverAddress))
				{
                    if (orderdetail.GoodReceiverAddress.Contains("\\"))
                        entityFromApi.Buyeraddress = orderdetail.GoodReceiverAddress.Replace('\"', '“');
                    else
                        entityFromApi.Buyeraddress = orderdetail.GoodReceiverAddress;
				}
				else
				{
					entityFromApi.Buyeraddress = orderdetail.GoodReceiverAddress;
				}
				entityFromApi.Buyerimaccount = orderdetail.GoodReceiverName;     //买家IM帐号
				entityFromApi.Buyerimtype = 0;     //买家IM帐号联系类型
                //街道、区县一致性处理
				String streetaddress=  entityFromApi.Receiverstreetaddress;
				String districtaddress = entityFromApi.Receiverdistrict;
				// The street is the full address with every occurrence of the county, city and
				// province text removed. Example: "浙江省杭州市西湖区文三路1号" with those three parts gives
				// "文三路1号".
				string street = orderdetail.GoodReceiverAddress ?? string.Empty;
				if (!String.IsNullOrEmpty(orderdetail.GoodReceiverCounty))
					street = street.Replace(orderdetail.GoodReceiverCounty, "");
				if (!String.IsNullOrEmpty(orderdetail.GoodReceiverCity))
					street = street.Replace(orderdetail.GoodReceiverCity, "");
				if (!String.IsNullOrEmpty(orderdetail.GoodReceiverProvince))
					street = street.Replace(orderdetail.GoodReceiverProvince, "");
				entityFromApi.Receiverstreetaddress = street;
                // With all three levels present, the method first looks among the city's children:
                // an exact county match, then a county substring. It then tries a child whose
                // Parent contains the province, and last the city record itself.
                if (!String.IsNullOrEmpty(orderdetail.GoodReceiverProvince) && !String.IsNullOrEmpty(orderdetail.GoodReceiverCity) && !String.IsNullOrEmpty(orderdetail.GoodReceiverCounty))
				{
					IList<Sys_sysDistrict> ilt1 = ToolServer.BaseData.GetDistrictByParentName(1,orderdetail.GoodReceiverCity);
                    if (ilt1 != null && ilt1.Count > 0)
					{
						Sys_sysDistrict district = (ilt1 as List<Sys_sysDistrict>).Find(p=>p.District==orderdetail.GoodReceiverCounty);

                        if(district==null && orderdetail.GoodReceiverCounty !=null)
						{
                            district = (ilt1 as List<Sys_sysDistrict>).Find(p => p.District.Contains(orderdetail.GoodReceiverCounty));
						}

						if (district != null)
						{
							entityFromApi.Receiverdistrictid = district.Id;
						}
						else
						{
							Sys_sysDistrict district1 = (ilt1 as List<Sys_sysDistrict>).Find(p => p.Parent.Contains(orderdetail.GoodReceiverProvince));
							if (district1 != null)
							{
								entityFromApi.Receiverdistrictid = district1.Id;
							}
							else
							{
								Sys_sysDistrict district2 = ToolServer.BaseData.GetDistrictByName(1, orderdetail.GoodReceiverCity);
								if (district2 != null)
								{
									entityFromApi.Receiverdistrictid = district2.Id;
								}
							}
						}
					}
					else
					{
						// When the city has no children, the province's children are searched for
						// a name containing the city.
						ilt1 =ToolServer.BaseData.GetDistrictByParentName(1, orderdetail.GoodReceiverProvince);
						if (ilt1 != null && ilt1.Count > 0)
						{
							Sys_sysDistrict district = (ilt1 as List<Sys_sysDistrict>).Find(p => p.District.Contains(orderdetail.GoodReceiverCity));
							if (district != null)
							{
								entityFromApi.Receiverdistrictid = district.Id;
							}
						}
					}
				}
                else if (!String.IsNullOrEmpty(orderdetail.GoodReceiverProvince) && !String.IsNullOrEmpty(orderdetail.GoodReceiverCity))
				{
					// With only province and city present, the province record is tried first,
					// then the first child of the province.
					Sys_sysDistrict district = ToolServer.BaseData.GetDistrictByName(1, orderdetail.GoodReceiverProvince);
					if (district == null)
					{
						IList<Sys_sysDistrict> ilt1 =ToolServer.BaseData.GetDistrictByParentName(1, orderdetail.GoodReceiverProvince);
						if (ilt1 != null && ilt1.Count > 0)
						{
							district = ilt1[0];
						}
					}
					if (district != null)
					{
						entityFromApi.Receiverdistrictid = district.Id;
					}
				}
				// Receiverdistrictid is never reset here, so an existing row keeps an earlier
				// resolved id. Unresolved parts are joined with spaces and resolved ones without.
				// Example: "A B C" versus "ABC".
				if (entityFromApi.Receiverdistrictid <= 0)
				{
					entityFromApi.Receiverdistrict = orderdetail.GoodReceiverProvince + " " + orderdetail.GoodReceiverCity + " " + orderdetail.GoodReceiverCounty;
				}
				else
				{
					entityFromApi.Receiverdistrict = orderdetail.GoodReceiverProvince + orderdetail.GoodReceiverCity + orderdetail.GoodReceiverCounty;
				}

				// DealType is "0" when both street and district are unchanged from the stored row,
				// or when there is no logistics number; otherwise it is "1". Example: a changed
				// street with a stored express number gives "1".
				if (streetaddress == entityFromApi.Receiverstreetaddress)
				{
					if (districtaddress == entityFromApi.Receiverdistrict)
					{
						entityFromApi.DealType = "0";//领单状态
					}
					else
					{
						if (string.IsNullOrEmpty(entityFromApi.Logisticsno))
						{
							entityFromApi.DealType = "0";//领单状态
						}
						else
						{
							entityFromApi.DealType = "1";//领单状态
						}
					}
				}
				else
				{
					if (string.IsNullOrEmpty(entityFromApi.Logisticsno))
					{
						entityFromApi.DealType = "0";//领单状态
					}
					else
					{
						entityFromApi.DealType = "1";//领单状态
					}
				}

                //将订单信息以及订单商品存储到数据库
                int billorderid = 0;
                string strordercode = string.Empty;
                // An existing order is updated and its item rows are deleted and inserted again,
                // so item rows are replaced as a whole rather than matched one by one.
                if (entityFromApi.Id > 0)
                {
                    Session.UpdateByKey<jalrero.YHDOrderPrint.DbEntity.Bill_order>(entityFromApi);
                    billorderid = entityFromApi.Id; //存在-以及详细数据清空-重新插入
                    strordercode = entityFromApi.Ordercode;
                    Session.DeleteByWhere<jalrero.YHDOrderPrint.DbEntity.Bill_orderProduct>("bill_order_id ={0}", billorderid);
                    foreach (Bill_orderProduct product in ilt)
                    {
                        product.Bill_order_id = billorderid;
                        product.Ordercode = strordercode;
                        Session.Insert(product);
                    }
                }
                else
                {
                    // The item rows take their Bill_order_id from the entity's Id as it stands
                    // after this Insert.
                    Session.Insert<jalrero.YHDOrderPrint.DbEntity.Bill_order>(entityFromApi);
                    billorderid = entityFromApi.Id; //不存在-以及详细数据以及订单一起插入
                    strordercode = entityFromApi.Ordercode;
                    foreach (Bill_orderProduct product in ilt)
                    {
                        product.Bill_order_id = billorderid;
                        product.Ordercode = strordercode;
                        Session.Insert(product);
                    }
                }
			}
		}
		#endregion


        #region 通过物流公司名称查找物流公司编号
        /// <summary>
        /// Returns the id of the first company whose name contains the given text. Failing that it
        /// returns the company named "其他", and 0 when neither exists or the list is empty.
        /// </summary>
        private int GetLogisticsCompanyid(string name)
        {
            IList<Sys_shipCompany> ilt1 =ToolServer.BaseData.GetShipCompanyList();
            if (ilt1 != null && ilt1.Count > 0)
            {
                List<Sys_shipCompany> plt1 = ilt1 as List<Sys_shipCompany>;
                List<Sys_shipCompany> plt2=  plt1.FindAll(p=>p.Name.Contains(name));
				if (plt2 != null && plt2.Count > 0)
                {
                    return plt2[0].Id;
                }
                else
                {
                    Sys_shipCompany other = (ilt1 as List<Sys_shipCompany>).Find(p => p.Name == "其他");
                    if (other != null)
                    {
                        return other.Id;
                    }
                }

            }
            return 0;
        }
        #endregion

        #region 工具ID
        private string _toolCode = string.Empty;
        /// <summary>
        /// 工具唯一ID(当前操作的工具ID)
        /// </summary>
        public string ToolCode
        {
            get
            {
                // An empty code falls back to "IxvonexOrderPrint" on first read. Setting it to
                // empty restores that default on the next read.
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


        #region 数据转换方法

        #region 订单评价状态转换
        /// <summary>
        /// 订单评价状态转换
        /// </summary>
        /// <param name="sellerRate">卖家评价</param>
        /// <param name="buyerRate">买家评价</param>
        /// <returns></returns>
        private int AppraiseStateConvert(long sellerRate, long buyerRate)
        {
            // The two ratings are mapped in pairs: both 4 gives 3, seller 4 with buyer 5 gives 2,
            // buyer 4 with seller 5 gives 1, and any other pair gives 0.
            if (sellerRate == 4 && buyerRate == 4)
                return 3; 
            if (sellerRate == 4 && buyerRate == 5)
                return 2; 
            if (buyerRate == 4 && sellerRate == 5)
                return 1; 
            return 0;
        }
        #endregion

        #region 订单物品送货方式转换
        /// <summary>
        /// 订单物品送货方式转换
        /// </summary>
        /// <param name="apiShipWay"></param>
        /// <returns></returns>
        private int OrderShipWayConvert(string apiShipWay)
        {
            // The input is trimmed before matching, so " ems " maps to 4. An unknown value maps to
            // 0, the same as "virtual", and a null input throws when Trim is called.
            switch (apiShipWay.Trim())
            { 
                case "free"://卖家包邮
                    return 1;
                case "post"://平邮
                    return 2;
                case "express"://快递
                    return 3;
                case "ems"://EMS
                    return 4;
                case "virtual"://无物流交易
                    return 0;
                default:
                    return 0;
            }
        }
        #endregion        

        #region 订单状态转换
        /// <summary>
        /// 订单状态转换
        /// </summary>
        /// <param name="apiOrderState"></param>
        /// <returns></returns>
        private int OrderStateConvert(string apiOrderState)
        {
            apiOrderState.Trim();
            return 0;
        }
        #endregion

        #region 订单程序状态转换 --废弃
        /// <summary>
        /// 订单程序状态转换
        /// </summary>
        /// <returns></returns>
        private int OrderProductStateConvert(string apiOrderState)
        {
            // Several API states share one local code, such as both closed states mapping to 8.
            // Any state not listed maps to -1.
            switch (apiOrderState.Trim())
            {
                case "WAIT_BUYER_PAY":
                    return 0; //等待买家付款
                case "TRADE_NO_CREATE_PAY":
                    return 0; //没有创建外部交易（支付宝交易）
                case "WAIT_SELLER_SEND_GOODS":
                    return 1; //等待卖家发货,即:买家已付款
                case "WAIT_BUYER_CONFIRM_GOODS":
                    return 4; //等待买家确认收货,即:卖家已发货
                case "TRADE_CLOSED":
                    return 8; // 付款以后用户退款成功，交易自动关闭
                case "TRADE_CLOSED_BY_TAOBAO":
                    return 8; //付款以前，卖家或买家主动关闭交易
                case "TRADE_BUYER_SIGNED":
                    return 5; //买家已签收,货到付款专用
                case "TRADE_FINISHED":
                    return 5; //交易成功,是指,买家确认收货,或者交易成功时间超过确认收货天数
                default:
                    return -1;
            }
        }
        #endregion




        private int RefundStateConvert(string apiRefundState)
        {
            // The refund state is trimmed and matched exactly. Any unlisted state maps to -1,
            // which is the same value SaveOrderDetail stores when no cancel is pending.
            switch (apiRefundState.Trim())
            {
                case "WAIT_SELLER_AGREE":
                    return 0; //买家已经申请退款，如等待卖家同意
                case "WAIT_BUYER_SEND":
                    return 2; //卖家已经同意退款，等待买家退货
                case "WAIT_SELLER_RECEIVE":
                    return 3; //买家已经退货，等待卖家确认收货
                case "REFUND_CLOSED":
                    return 5; //退款关闭，卖家拒绝打款
                case "REFUND_SUCCESS":
                    return 4; //退款成功
                case "WAIT_BUYER_MODIFY":
                    return 6; //卖家拒绝退款，等待买家修改
                default:
                    return -1;
            }
        }

        #region 订单发票内容开具类型
        /// <summary>
        /// 订单发票内容开具类型
        /// </summary>
        /// <param name="orderInvovic"></param>
        /// <returns></returns>
        private string OrderInvoicNeedConvert(int orderInvovic)
        {
            // Both 0 and any value not listed, for example 7, give "不需要".
            switch (orderInvovic)
            {               
                case 0://不需要
                    return "不需要";
                case 1:
                    return "旧版普通";
                case 2:
                    return "新版普通";
                case 3://增值税发票 
                    return "增值税发票";
                default:
                    return "不需要";
            }        
        }
        #endregion

        #endregion


    }
}
